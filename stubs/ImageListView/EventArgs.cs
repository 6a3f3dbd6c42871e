// Stand-in for the Manina ImageListView events (Manina ImageListView, not served): what the list tells its owner
// when files are dropped on it, an item is double-clicked, or its items change.
using System;
using System.ComponentModel;

namespace Manina.Windows.Forms
{
    public delegate void DropFilesEventHandler(object sender, DropFileEventArgs e);

    public delegate void ItemDoubleClickEventHandler(object sender, ItemClickEventArgs e);

    public delegate void ItemCollectionChangedEventHandler(object sender, ItemCollectionChangedEventArgs e);

    /// <summary>
    /// Files dropped at Index (the insertion place). With Cancel set the list adds nothing itself.
    /// </summary>
    public class DropFileEventArgs : EventArgs
    {
        internal DropFileEventArgs(int index, string[] fileNames)
        {
            Index = index;
            FileNames = fileNames;
        }

        public bool Cancel { get; set; }

        public int Index { get; private set; }

        public string[] FileNames { get; private set; }
    }

    public class ItemClickEventArgs : EventArgs
    {
        internal ItemClickEventArgs(ImageListViewItem item)
        {
            Item = item;
        }

        public ImageListViewItem Item { get; private set; }
    }

    /// <summary>
    /// Add or Remove of one item (a move by dragging is a Remove then an Add), Refresh when the list was cleared.
    /// </summary>
    public class ItemCollectionChangedEventArgs : EventArgs
    {
        internal ItemCollectionChangedEventArgs(CollectionChangeAction action)
        {
            Action = action;
        }

        public CollectionChangeAction Action { get; private set; }
    }
}
