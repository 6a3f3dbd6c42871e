// Stand-in for Manina.Windows.Forms.ImageListView (Manina ImageListView, not served): a scrolling grid of thumbnails
// with the file name under each.
// - Mouse: a click selects an item (Ctrl adds or takes it away, Shift selects the range from the last clicked one,
//   a click on no item clears the selection); a double click raises ItemDoubleClick. Keys: the arrows, Home and End
//   move the selection, Ctrl+A selects all; every key is first raised as KeyDown for the owner.
// - AllowDrag: dragging the selected items hands on their file names as FileDrop data.
// - AllowDrop: FileDrop data dropped at a place between items. When every dropped file is already an item of this
//   list (its own items dragged back onto it) they are moved there, raised as Remove then Add in
//   ItemCollectionChanged; other files raise DropFiles with that place as Index and are added there unless the
//   handler sets Cancel.
// - Items: each change raises ItemCollectionChanged; a change of selection raises SelectionChanged.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Manina.Windows.Forms
{
    public class ImageListView : Control
    {
        private const int CellPadding = 3;
        private readonly VScrollBar _scrollBar = new VScrollBar();
        private BorderStyle _borderStyle = BorderStyle.Fixed3D;
        private Size _thumbnailSize = new Size(96, 96);
        private int _anchorIndex = -1;
        private int _focusIndex = -1;
        private int _dropIndex = -1;
        private Point _mouseDownLocation;
        private bool _mouseDownOnSelected;
        private bool _mouseDragging;

        /// <summary>
        /// Makes the thumbnail of an item's file.
        /// </summary>
        public abstract class ImageListViewItemAdaptor
        {
            internal abstract Image GetThumbnail(string fileName, Size size);
        }

        public ImageListView()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint
                     | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            BackColor = SystemColors.Window;
            Items = new ImageListViewItemCollection(this);
            SelectedItems = new ImageListViewSelectedItemCollection(Items);
            _scrollBar.Dock = DockStyle.Right;
            _scrollBar.Visible = false;
            _scrollBar.ValueChanged += delegate { Invalidate(); };
            Controls.Add(_scrollBar);
        }

        public event DropFilesEventHandler DropFiles;

        public event ItemDoubleClickEventHandler ItemDoubleClick;

        public event EventHandler SelectionChanged;

        public event ItemCollectionChangedEventHandler ItemCollectionChanged;

        public ImageListViewItemCollection Items { get; private set; }

        public ImageListViewSelectedItemCollection SelectedItems { get; private set; }

        public bool AllowDrag { get; set; }

        /// <summary>
        /// Only stored: nothing in this stub reads it, while ImageListView turns each thumbnail by
        /// the Exif orientation of its image when this is set.
        /// </summary>
        public bool AutoRotateThumbnails { get; set; }

        /// <summary>
        /// Only stored, as is GroupHeaderFont: this stub draws no column or group headers, which
        /// ImageListView draws in these fonts.
        /// </summary>
        public Font ColumnHeaderFont { get; set; }

        public Font GroupHeaderFont { get; set; }

        /// <summary>
        /// Only stored, as is PersistentCacheSize: this stub keeps no thumbnail cache on disk,
        /// while ImageListView keeps thumbnails in a persistent cache bounded by
        /// PersistentCacheSize.
        /// </summary>
        public string PersistentCacheFile { get; set; }

        public long PersistentCacheSize { get; set; }

        /// <summary>
        /// Only stored: nothing here loads a thumbnail again after a failure, while ImageListView
        /// retries a failed thumbnail when this is set.
        /// </summary>
        public bool RetryOnError { get; set; }

        public BorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; PerformLayout(); Invalidate(); }
        }

        public Size ThumbnailSize
        {
            get { return _thumbnailSize; }
            set
            {
                if (_thumbnailSize != value)
                {
                    _thumbnailSize = value;
                    UpdateScrollBar();
                    Invalidate();
                }
            }
        }

        private int BorderWidth
        {
            get { return _borderStyle == BorderStyle.None ? 0 : 1; }
        }

        private Rectangle ItemArea
        {
            get
            {
                Rectangle area = ClientRectangle;
                area.Inflate(-BorderWidth, -BorderWidth);
                if (_scrollBar.Visible)
                {
                    area.Width -= _scrollBar.Width;
                }
                return area;
            }
        }

        private Size CellSize
        {
            get { return new Size(_thumbnailSize.Width + 2 * CellPadding, _thumbnailSize.Height + Font.Height + 3 * CellPadding); }
        }

        private int Columns
        {
            get { return Math.Max(1, ItemArea.Width / CellSize.Width); }
        }

        private Rectangle GetCellBounds(int index)
        {
            Rectangle area = ItemArea;
            Size cell = CellSize;
            int columns = Columns;
            return new Rectangle(area.X + (index % columns) * cell.Width, area.Y + (index / columns) * cell.Height - _scrollBar.Value, cell.Width, cell.Height);
        }

        private int HitTest(Point location)
        {
            for (int i = 0; i < Items.Count; i++)
            {
                if (GetCellBounds(i).Contains(location))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// The place between items nearest to the point: before the item whose left half it is in.
        /// </summary>
        private int InsertionIndex(Point location)
        {
            Rectangle area = ItemArea;
            Size cell = CellSize;
            int columns = Columns;
            int row = Math.Max(0, (location.Y - area.Y + _scrollBar.Value) / cell.Height);
            int column = Math.Max(0, Math.Min(columns, (location.X - area.X + cell.Width / 2) / cell.Width));
            return Math.Max(0, Math.Min(Items.Count, row * columns + column));
        }

        internal void OnItemsChanged(CollectionChangeAction action, bool selectionChanged)
        {
            if (action == CollectionChangeAction.Refresh || _focusIndex >= Items.Count)
            {
                _anchorIndex = -1;
                _focusIndex = -1;
            }
            UpdateScrollBar();
            Invalidate();

            ItemCollectionChangedEventHandler handler = ItemCollectionChanged;
            if (handler != null)
            {
                handler(this, new ItemCollectionChangedEventArgs(action));
            }
            if (selectionChanged)
            {
                OnSelectionChanged();
            }
        }

        private void OnSelectionChanged()
        {
            Invalidate();
            EventHandler handler = SelectionChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void SelectOnly(int index)
        {
            bool changed = false;
            for (int i = 0; i < Items.Count; i++)
            {
                bool selected = i == index;
                if (Items[i].Selected != selected)
                {
                    Items[i].Selected = selected;
                    changed = true;
                }
            }
            _focusIndex = index;
            if (changed)
            {
                OnSelectionChanged();
            }
        }

        private void SelectRange(int from, int to)
        {
            int low = Math.Min(from, to);
            int high = Math.Max(from, to);
            for (int i = 0; i < Items.Count; i++)
            {
                Items[i].Selected = i >= low && i <= high;
            }
            _focusIndex = to;
            OnSelectionChanged();
        }

        private void UpdateScrollBar()
        {
            Rectangle client = ClientRectangle;
            client.Inflate(-BorderWidth, -BorderWidth);
            int width = client.Width;
            int columns = Math.Max(1, width / CellSize.Width);
            int contentHeight = ((Items.Count + columns - 1) / columns) * CellSize.Height;
            if (contentHeight > client.Height && client.Height > 0)
            {
                columns = Math.Max(1, (width - _scrollBar.Width) / CellSize.Width);
                contentHeight = ((Items.Count + columns - 1) / columns) * CellSize.Height;
                _scrollBar.Maximum = contentHeight;
                _scrollBar.LargeChange = Math.Max(1, client.Height);
                _scrollBar.SmallChange = Math.Max(1, CellSize.Height / 2);
                _scrollBar.Value = Math.Min(_scrollBar.Value, Math.Max(0, contentHeight - client.Height));
                _scrollBar.Visible = true;
            }
            else
            {
                _scrollBar.Value = 0;
                _scrollBar.Visible = false;
            }
        }

        private void EnsureVisible(int index)
        {
            if (!_scrollBar.Visible || index < 0)
            {
                return;
            }
            Rectangle cell = GetCellBounds(index);
            Rectangle area = ItemArea;
            if (cell.Top < area.Top)
            {
                _scrollBar.Value = Math.Max(0, _scrollBar.Value - (area.Top - cell.Top));
            }
            else if (cell.Bottom > area.Bottom)
            {
                _scrollBar.Value = Math.Min(_scrollBar.Maximum - _scrollBar.LargeChange + 1, _scrollBar.Value + (cell.Bottom - area.Bottom));
            }
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            UpdateScrollBar();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            Rectangle area = ItemArea;
            g.SetClip(area);
            for (int i = 0; i < Items.Count; i++)
            {
                Rectangle cell = GetCellBounds(i);
                if (!cell.IntersectsWith(e.ClipRectangle) || !cell.IntersectsWith(area))
                {
                    continue;
                }
                DrawItem(g, Items[i], cell, i == _focusIndex && Focused);
            }
            if (_dropIndex >= 0)
            {
                Rectangle place = _dropIndex < Items.Count ? GetCellBounds(_dropIndex) : GetCellBounds(Math.Max(0, Items.Count - 1));
                int x = _dropIndex < Items.Count || Items.Count == 0 ? place.Left : place.Right - 1;
                using (Pen pen = new Pen(SystemColors.Highlight, 2))
                {
                    g.DrawLine(pen, x, place.Top + 2, x, place.Bottom - 2);
                }
            }
            g.ResetClip();
            if (_borderStyle != BorderStyle.None)
            {
                ControlPaint.DrawBorder(g, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid);
            }
        }

        private void DrawItem(Graphics g, ImageListViewItem item, Rectangle cell, bool focused)
        {
            Rectangle inner = Rectangle.Inflate(cell, -1, -1);
            if (item.Selected)
            {
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(96, SystemColors.Highlight)))
                {
                    g.FillRectangle(brush, inner);
                }
                g.DrawRectangle(SystemPens.Highlight, inner.X, inner.Y, inner.Width - 1, inner.Height - 1);
            }
            // The thumbnail is asked for on the painting thread for every visible item at each
            // paint, whereas ImageListView makes thumbnails on a background thread and draws a
            // placeholder until each one is ready.
            Image thumbnail = item.GetThumbnail(_thumbnailSize);
            g.DrawImage(thumbnail, cell.X + CellPadding, cell.Y + CellPadding, thumbnail.Width, thumbnail.Height);

            Rectangle text = new Rectangle(cell.X + CellPadding, cell.Y + 2 * CellPadding + _thumbnailSize.Height, _thumbnailSize.Width, Font.Height);
            TextRenderer.DrawText(g, Path.GetFileName(item.FileName), Font, text, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix | TextFormatFlags.SingleLine);
            if (focused)
            {
                ControlPaint.DrawFocusRectangle(g, inner);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            base.OnMouseDown(e);
            _mouseDownLocation = e.Location;
            _mouseDragging = false;
            int index = HitTest(e.Location);
            _mouseDownOnSelected = index >= 0 && Items[index].Selected && ModifierKeys == Keys.None;
            if (index < 0)
            {
                if (e.Button == MouseButtons.Left)
                {
                    SelectOnly(-1);
                }
                return;
            }

            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                Items[index].Selected = !Items[index].Selected;
                _focusIndex = index;
                _anchorIndex = index;
                OnSelectionChanged();
            }
            else if ((ModifierKeys & Keys.Shift) == Keys.Shift && _anchorIndex >= 0)
            {
                SelectRange(_anchorIndex, index);
            }
            else if (!_mouseDownOnSelected)
            {
                // A click on a selected item keeps the selection, so it can be dragged; the mouse up narrows it.
                SelectOnly(index);
                _anchorIndex = index;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button != MouseButtons.Left || !AllowDrag || _mouseDragging)
            {
                return;
            }
            Size drag = SystemInformation.DragSize;
            if (Math.Abs(e.X - _mouseDownLocation.X) < drag.Width && Math.Abs(e.Y - _mouseDownLocation.Y) < drag.Height)
            {
                return;
            }
            string[] files = SelectedItems.Select(i => i.FileName).ToArray();
            if (files.Length == 0)
            {
                return;
            }
            _mouseDragging = true;
            DoDragDrop(new DataObject(DataFormats.FileDrop, files), DragDropEffects.Copy | DragDropEffects.Move);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_mouseDownOnSelected && !_mouseDragging && e.Button == MouseButtons.Left)
            {
                int index = HitTest(e.Location);
                if (index >= 0)
                {
                    SelectOnly(index);
                    _anchorIndex = index;
                }
            }
            _mouseDownOnSelected = false;
            _mouseDragging = false;
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            int index = HitTest(e.Location);
            ItemDoubleClickEventHandler handler = ItemDoubleClick;
            if (index >= 0 && handler != null)
            {
                handler(this, new ItemClickEventArgs(Items[index]));
            }
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (_scrollBar.Visible)
            {
                int value = _scrollBar.Value - e.Delta / 120 * _scrollBar.SmallChange;
                _scrollBar.Value = Math.Max(0, Math.Min(_scrollBar.Maximum - _scrollBar.LargeChange + 1, value));
            }
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled || Items.Count == 0)
            {
                return;
            }

            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
            {
                foreach (ImageListViewItem item in Items)
                {
                    item.Selected = true;
                }
                OnSelectionChanged();
                return;
            }
            // Any modifier other than the Ctrl+A case ends here, so Shift or Ctrl with the arrows,
            // Home or End does nothing in this stub, whereas ImageListView extends or moves the
            // selection with them.
            if (e.Modifiers != Keys.None)
            {
                return;
            }

            int index = _focusIndex;
            switch (e.KeyCode)
            {
                case Keys.Left: index = index < 0 ? 0 : index - 1; break;
                case Keys.Right: index = index + 1; break;
                case Keys.Up: index = index < 0 ? 0 : index - Columns; break;
                case Keys.Down: index = index < 0 ? 0 : index + Columns; break;
                case Keys.Home: index = 0; break;
                case Keys.End: index = Items.Count - 1; break;
                default: return;
            }
            index = Math.Max(0, Math.Min(Items.Count - 1, index));
            SelectOnly(index);
            _anchorIndex = index;
            EnsureVisible(index);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            if (!AllowDrop || !e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            e.Effect = OwnItems((string[])e.Data.GetData(DataFormats.FileDrop)) != null ? DragDropEffects.Move : DragDropEffects.Copy;
            int index = InsertionIndex(PointToClient(new Point(e.X, e.Y)));
            if (index != _dropIndex)
            {
                _dropIndex = index;
                Invalidate();
            }
        }

        protected override void OnDragLeave(EventArgs e)
        {
            base.OnDragLeave(e);
            _dropIndex = -1;
            Invalidate();
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(e);
            _dropIndex = -1;
            Invalidate();
            if (!AllowDrop || !e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                return;
            }

            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop);
            int index = InsertionIndex(PointToClient(new Point(e.X, e.Y)));
            List<ImageListViewItem> own = OwnItems(files);
            if (own != null)
            {
                Items.Move(own, index);
                return;
            }

            DropFileEventArgs args = new DropFileEventArgs(index, files);
            DropFilesEventHandler handler = DropFiles;
            if (handler != null)
            {
                handler(this, args);
            }
            if (!args.Cancel)
            {
                ImageListViewItemAdaptor adaptor = new ImageListViewItemAdaptors.FileSystemAdaptor();
                foreach (string file in files)
                {
                    Items.Insert(index++, new ImageListViewItem(file), adaptor);
                }
            }
        }

        /// <summary>
        /// This list's items for the files, in the list's order, when every file is one of them; otherwise null.
        /// </summary>
        private List<ImageListViewItem> OwnItems(string[] files)
        {
            if (files == null || files.Length == 0)
            {
                return null;
            }
            List<ImageListViewItem> own = new List<ImageListViewItem>();
            foreach (string file in files)
            {
                ImageListViewItem item = Items.FirstOrDefault(i => string.Equals(i.FileName, file, StringComparison.Ordinal));
                if (item == null)
                {
                    return null;
                }
                own.Add(item);
            }
            return own.OrderBy(i => Items.IndexOf(i)).Distinct().ToList();
        }
    }
}
