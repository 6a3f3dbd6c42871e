// Stand-in for the Manina ImageListView item collections (Manina ImageListView, not served): the list's items, each
// change reported to the list (ItemCollectionChanged), and the selected ones.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;

namespace Manina.Windows.Forms
{
    /// <summary>
    /// Offers outside code only enumeration, Count, a read-only indexer, Add, RemoveAt and Clear,
    /// whereas ImageListView's own item collection implements IList&lt;ImageListViewItem&gt; with
    /// Remove, Contains and IndexOf.
    /// </summary>
    public class ImageListViewItemCollection : IEnumerable<ImageListViewItem>
    {
        private readonly ImageListView _owner;
        private readonly List<ImageListViewItem> _items = new List<ImageListViewItem>();

        internal ImageListViewItemCollection(ImageListView owner)
        {
            _owner = owner;
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public ImageListViewItem this[int index]
        {
            get { return _items[index]; }
        }

        public void Add(ImageListViewItem item, ImageListView.ImageListViewItemAdaptor adaptor)
        {
            Insert(_items.Count, item, adaptor);
        }

        public void RemoveAt(int index)
        {
            ImageListViewItem item = _items[index];
            _items.RemoveAt(index);
            item.ReleaseThumbnail();
            _owner.OnItemsChanged(CollectionChangeAction.Remove, item.Selected);
        }

        public void Clear()
        {
            bool selectionChanged = _items.Any(i => i.Selected);
            foreach (ImageListViewItem item in _items)
            {
                item.ReleaseThumbnail();
            }
            _items.Clear();
            _owner.OnItemsChanged(CollectionChangeAction.Refresh, selectionChanged);
        }

        internal void Insert(int index, ImageListViewItem item, ImageListView.ImageListViewItemAdaptor adaptor)
        {
            item.Adaptor = adaptor;
            _items.Insert(index, item);
            _owner.OnItemsChanged(CollectionChangeAction.Add, false);
        }

        /// <summary>
        /// Moves the items to the insertion place index (counted before the move), keeping their order.
        /// </summary>
        internal void Move(IList<ImageListViewItem> items, int index)
        {
            foreach (ImageListViewItem item in items)
            {
                int from = _items.IndexOf(item);
                if (from < index)
                {
                    index--;
                }
                _items.RemoveAt(from);
                _owner.OnItemsChanged(CollectionChangeAction.Remove, false);
            }
            foreach (ImageListViewItem item in items)
            {
                _items.Insert(index++, item);
                _owner.OnItemsChanged(CollectionChangeAction.Add, false);
            }
        }

        internal int IndexOf(ImageListViewItem item)
        {
            return _items.IndexOf(item);
        }

        public IEnumerator<ImageListViewItem> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class ImageListViewSelectedItemCollection : IEnumerable<ImageListViewItem>
    {
        private readonly ImageListViewItemCollection _items;

        internal ImageListViewSelectedItemCollection(ImageListViewItemCollection items)
        {
            _items = items;
        }

        public int Count
        {
            get { return _items.Count(i => i.Selected); }
        }

        public IEnumerator<ImageListViewItem> GetEnumerator()
        {
            return _items.Where(i => i.Selected).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
