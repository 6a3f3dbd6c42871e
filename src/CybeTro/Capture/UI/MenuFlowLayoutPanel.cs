/*
 * Builds a vertical tab strip from a fixed number of stacked item panels, each with a background
 * tab image, a floating image and a small overlap image at its top-right corner. The strip keeps
 * one selected index. The mouse enter, leave and click handlers swap an item's tab image together
 * with the overlap image of the item below it, so one tab's look is split across two panels. The
 * last item is never wired to handlers and only carries the overlap piece for the item above it,
 * which keeps every "index + 1" in the handlers in range. The chosen index is published through
 * Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace CybeTro.Capture.UI
{
    public class MenuFlowLayoutPanel  : FlowLayoutPanel
    {
        /// <summary>
        /// Number of item panels created by populateMenu; the last one is a non-clickable trailer,
        /// so there is one selectable tab fewer than this count.
        /// </summary>
        private int _MENU_ITEMS = 2;
        /// <summary>
        /// Index of the selected item, starting at the first item; it must stay below
        /// MenuItems.Count - 1, because the item after it receives the selected overlap image.
        /// </summary>
        private int _selectedIndex = 0;

        private Image _tabImage;
        public Image TabImage
        {
            get {
                return _tabImage;
            }

            // Applies the plain tab image to every item except the last, the selected one
            // included, so TabSelectedImage should be set after this to keep the selection
            // visible.
            set {
                _tabImage = value;
                
                foreach(MenuFlowItemPanel mfp in this.MenuItems)
                {                    
                    if (this.MenuItems.IndexOf(mfp) <
                                this.MenuItems.Count - 1)
                        mfp.BackgroundImage = value;
                }
            }
        }

        private Image _tabSelectedImage;
        public Image TabSelectedImage
        {
            get {
                return _tabSelectedImage;
            }

            set {
                _tabSelectedImage = value;
                // Only the currently selected item is updated here; later selections pick up the
                // stored image in MenuItem_MouseClick.
                this.MenuItems[this._selectedIndex].BackgroundImage = value;
            }
        }

        private Image _tabOverImage;
        /// <summary>
        /// Stored only; MenuItem_MouseEnter puts it on an unselected item while the pointer is over
        /// it.
        /// </summary>
        public Image TabOverImage
        {
            get {
                return _tabOverImage;
            }

            set {
                _tabOverImage = value;
            }
        }

        private Image _overlapImage;
        public Image OverlapImage
        {
            get {
                return _overlapImage;
            }

            // Every item except the first gets this image, since an item's overlap box changes
            // together with the tab above it; set OverlapSelectedImage afterwards to restore the
            // piece under the selection.
            set {
                _overlapImage = value;

                foreach (MenuFlowItemPanel mfp in this.MenuItems)
                {                    
                    if (this.MenuItems.IndexOf(mfp) > 0)
                        mfp.OverlapImage = value;
                }
            }
        }

        private Image _overlapSelectedImage;
        public Image OverlapSelectedImage
        {
            get {
                return _overlapSelectedImage;
            }

            set {
                _overlapSelectedImage = value;
                // Goes on the item after the selection, where the selected tab's overlap piece
                // lives; with selection 0 that is item 1.
                this.MenuItems[this._selectedIndex + 1].OverlapImage = value;
            }
        }

        private Image _overlapOverImage;
        /// <summary>
        /// Stored only; MenuItem_MouseEnter puts it on the item below a hovered tab.
        /// </summary>
        public Image OverlapOverImage
        {
            get {
                return _overlapOverImage;
            }

            set {
                _overlapOverImage = value;
            }
        }

        /// <summary>
        /// Items in display order, filled once by populateMenu in the constructor and added to
        /// Controls in the same order, so a list index matches the item's flow position.
        /// </summary>
        public List<MenuFlowItemPanel> MenuItems;

        /// <summary>
        /// Constructor
        /// </summary>
        public MenuFlowLayoutPanel()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.ResizeRedraw |
                          ControlStyles.AllPaintingInWmPaint, true);

            InitializeComponent();

            this.MenuItems = new List<MenuFlowItemPanel>();
            this.populateMenu();

            // The selected item and the last item show the default cursor because clicking them
            // changes nothing; all other items keep the hand cursor set by MenuFlowItemPanel.
            this.MenuItems[this._selectedIndex].Cursor = Cursors.Default;
            this.MenuItems[this._selectedIndex].overlapImagePictureBox.Cursor = Cursors.Default;
            this.MenuItems[this._selectedIndex].floatingImagePictureBox.Cursor = Cursors.Default;

            this.MenuItems[this.MenuItems.Count - 1].Cursor = Cursors.Default;
            this.MenuItems[this.MenuItems.Count - 1].overlapImagePictureBox.Cursor = Cursors.Default;
            this.MenuItems[this.MenuItems.Count - 1].floatingImagePictureBox.Cursor = Cursors.Default;

            foreach (MenuFlowItemPanel mfp in this.MenuItems)
            {
                // Only items before the last get handlers, hooked on the panel and on both picture
                // boxes, because a child picture box receives mouse events for the area it covers
                // instead of the item panel.
                if (this.MenuItems.IndexOf(mfp) <
                                this.MenuItems.Count - 1)
                {
                    mfp.MouseEnter += new EventHandler(MenuItem_MouseEnter);
                    mfp.MouseLeave += new EventHandler(MenuItem_MouseLeave);
                    mfp.MouseClick += new MouseEventHandler(MenuItem_MouseClick);

                    mfp.floatingImagePictureBox.MouseEnter += new EventHandler(MenuItem_MouseEnter);
                    mfp.floatingImagePictureBox.MouseLeave += new EventHandler(MenuItem_MouseLeave);
                    mfp.floatingImagePictureBox.MouseClick += new MouseEventHandler(MenuItem_MouseClick);

                    mfp.overlapImagePictureBox.MouseEnter += new EventHandler(MenuItem_MouseEnter);
                    mfp.overlapImagePictureBox.MouseLeave += new EventHandler(MenuItem_MouseLeave);
                    mfp.overlapImagePictureBox.MouseClick += new MouseEventHandler(MenuItem_MouseClick);
                }

                // Every item, the last included, is added to Controls so the flow layout stacks
                // them.
                this.Controls.Add(mfp);
            }
        }

        /// <summary>
        /// Add Menu Items to the MenuItems list
        /// </summary>
        public void populateMenu()
        {
            // Appends _MENU_ITEMS new items to the list; only the constructor adds them to
            // Controls and wires them.
            for (int i = 0; i < this._MENU_ITEMS; i++)
            {
                this.MenuItems.Add(new MenuFlowItemPanel());
            }
        }

        #region EventHandlers

        private void MenuItem_MouseEnter(Object sender, EventArgs e)
        {
            int senderIndex = 0;

            // Resolves the item index whether the event came from the item panel itself, whose
            // Parent is this strip, or from one of its picture boxes, whose Parent is the item.
            if (((Control)sender).Parent == this)
                senderIndex = this.MenuItems.IndexOf((MenuFlowItemPanel)sender);
            else
                senderIndex = this.MenuItems.IndexOf((MenuFlowItemPanel)((PictureBox)sender).Parent);
            

            // IndexOf returns -1 for a control not in the list; the selected item keeps its
            // selected look while hovered.
            if ((senderIndex > -1) && (senderIndex != this._selectedIndex))
            {
                this.MenuItems[senderIndex].BackgroundImage = this._tabOverImage;

                // Skipped when the next item is the selection, whose own overlap box
                // MenuItem_MouseClick keeps empty.
                if ((senderIndex + 1) != this._selectedIndex)
                    this.MenuItems[senderIndex + 1].OverlapImage = this._overlapOverImage;
            }
        }

        private void MenuItem_MouseLeave(Object sender, EventArgs e)
        {
            int senderIndex = 0;

            if (((Control)sender).Parent == this)
                senderIndex = this.MenuItems.IndexOf((MenuFlowItemPanel)sender);
            else
                senderIndex = this.MenuItems.IndexOf((MenuFlowItemPanel)((PictureBox)sender).Parent);


            // Mirrors MenuItem_MouseEnter, putting back the plain tab and overlap images instead
            // of the hover ones.
            if ((senderIndex > -1) && (senderIndex != this._selectedIndex))
            {
                this.MenuItems[senderIndex].BackgroundImage = this._tabImage;

                if ((senderIndex + 1) != this._selectedIndex)
                    this.MenuItems[senderIndex + 1].OverlapImage = this._overlapImage;
            }
        }

        private void MenuItem_MouseClick(Object sender, EventArgs e)
        {
            int senderIndex = 0;

            if (((Control)sender).Parent == this)
                senderIndex = this.MenuItems.IndexOf((MenuFlowItemPanel)sender);
            else
                senderIndex = this.MenuItems.IndexOf((MenuFlowItemPanel)((PictureBox)sender).Parent);
     
            if ((senderIndex > -1) && (senderIndex != this._selectedIndex))
            {
                // Returns the old selection to the plain look: its tab image, its own overlap box
                // (skipped for the first item, which never gets one) and the overlap piece in the
                // item below it.
                this.MenuItems[this._selectedIndex].BackgroundImage = this._tabImage;

                if (this._selectedIndex > 0)
                    this.MenuItems[this._selectedIndex].OverlapImage = this._overlapImage;

                this.MenuItems[this._selectedIndex + 1].OverlapImage = this._overlapImage;

                // The old selection becomes clickable again, so it gets the hand cursor back.
                this.MenuItems[this._selectedIndex].Cursor = Cursors.Hand;
                this.MenuItems[this._selectedIndex].overlapImagePictureBox.Cursor = Cursors.Hand;
                this.MenuItems[this._selectedIndex].floatingImagePictureBox.Cursor = Cursors.Hand;

                // For example, moving from 0 to 1 in a longer strip: item 0 gets TabImage, item
                // 1's overlap is reset and then cleared, item 1 gets TabSelectedImage, and item 2
                // gets OverlapSelectedImage.
                this._selectedIndex = senderIndex;
                this.MenuItems[senderIndex].BackgroundImage = this._tabSelectedImage;
                // The new selection's own overlap box is cleared so nothing is drawn over its
                // top-right corner.
                this.MenuItems[this._selectedIndex].OverlapImage = null;
                this.MenuItems[senderIndex + 1].OverlapImage = this._overlapSelectedImage;

                this.MenuItems[this._selectedIndex].Cursor = Cursors.Default;
                this.MenuItems[this._selectedIndex].overlapImagePictureBox.Cursor = Cursors.Default;
                this.MenuItems[this._selectedIndex].floatingImagePictureBox.Cursor = Cursors.Default;

                // Tag carries the new index, boxed as an int, for code outside the strip to read.
                this.Tag = this._selectedIndex;
            }
        }
        #endregion EventHandlers

        #region Designed Elements
        /// <summary>
        /// Component Intializer
        /// </summary>
        private void InitializeComponent()
        {

            this.BackColor = Color.FromArgb(212, 222, 244);
            this.Size = new Size(33,485);
        }

        #endregion Designed Elements
    }

    /// <summary>
    /// One tab of the strip. The panel's background is the tab image, a floating picture box sits
    /// at FloatingImageOffset, and an overlap picture box is pinned to the top-right corner and
    /// kept in front.
    /// </summary>
    public class MenuFlowItemPanel : Panel
    {
        public PictureBox floatingImagePictureBox;

        public Image FloatingImage
        {
            get { 
                return this.floatingImagePictureBox.Image;
            }

            // A non-null image resizes the box to the image's size; null leaves the previous size.
            set {
                this.floatingImagePictureBox.Image = value;

                if (value != null)
                {
                    floatingImagePictureBox.Size = value.Size;
                    this.Invalidate();
                }
            }
        }

        private Point _FLOATING_IMAGE_OFFSET = new Point(0, 0);

        public PictureBox overlapImagePictureBox;

        public Image OverlapImage
        {
            get {
                return this.overlapImagePictureBox.Image;
            }

            // A non-null image must be a Bitmap or the cast below throws; pixels of
            // TransparencyColor are made transparent in that bitmap.
            set {
                this.overlapImagePictureBox.Image = value;

                if (value != null)
                {  
                    ((Bitmap)this.overlapImagePictureBox.Image).MakeTransparent(this._transparencyColor);
                    this.Invalidate();
                }                
            }
        }

        /// <summary>
        /// Default key colour; changing it re-keys the overlap and background images, and pixels
        /// already made transparent stay transparent.
        /// </summary>
        private Color _transparencyColor = Color.Magenta;
        public Color TransparencyColor
        {
            get {
                return this._transparencyColor;
            }

            set {
                this._transparencyColor = value;
                
                if(this.overlapImagePictureBox.Image != null)
                ((Bitmap)this.overlapImagePictureBox.Image).MakeTransparent(this._transparencyColor);

                if(this.BackgroundImage != null)
                ((Bitmap)this.BackgroundImage).MakeTransparent(this._transparencyColor);

                this.Invalidate();
            }
        }

        public Point FloatingImageOffset
        {
            get {
                return this.floatingImagePictureBox.Location;
            }

            set {
                this.floatingImagePictureBox.Location = value;
                this.Invalidate();
            }
        }

        public override Image BackgroundImage
        {
            get {
                return base.BackgroundImage;
            }

            // Same rule as OverlapImage: a non-null image must be a Bitmap, and it is keyed with
            // TransparencyColor.
            set {
                base.BackgroundImage = value;

                if(value != null)
                ((Bitmap)base.BackgroundImage).MakeTransparent(this._transparencyColor);

                this.Invalidate();
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public MenuFlowItemPanel()
        {
            this.DoubleBuffered = true;
            this.SetStyle(ControlStyles.ResizeRedraw |
                          ControlStyles.AllPaintingInWmPaint, true);

            this.InitializeComponent();

            this.BackColor = Color.Transparent;
            // InitializeComponent must run first, because this placement uses the sizes it sets:
            // 33 - 10 = 23, so the overlap box sits at (23, 0).
            this.floatingImagePictureBox.Location = this._FLOATING_IMAGE_OFFSET;
            this.overlapImagePictureBox.Location = new Point(this.Width - this.overlapImagePictureBox.Width, 0);

            this.Controls.Add(this.floatingImagePictureBox);
            this.Controls.Add(this.overlapImagePictureBox);

            // Keeps the overlap box drawn above the floating image where the two meet.
            this.overlapImagePictureBox.BringToFront();
        }

        #region Designed Elements

        private void InitializeComponent()
        {
            this.floatingImagePictureBox = new PictureBox();
            this.overlapImagePictureBox = new PictureBox();
            ((System.ComponentModel.ISupportInitialize)this.floatingImagePictureBox).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.overlapImagePictureBox).BeginInit();
            this.SuspendLayout();
            this.floatingImagePictureBox.BackColor = Color.Transparent;
            this.floatingImagePictureBox.Cursor = Cursors.Hand;
            this.floatingImagePictureBox.Location = new Point(0, 0);
            this.floatingImagePictureBox.Name = "floatingImagePictureBox";
            this.floatingImagePictureBox.Size = new Size(60, 30);
            this.floatingImagePictureBox.TabIndex = 0;
            this.floatingImagePictureBox.TabStop = false;
            this.overlapImagePictureBox.BackColor = Color.Transparent;
            this.overlapImagePictureBox.Cursor = Cursors.Hand;
            this.overlapImagePictureBox.Location = new Point(0, 0);
            this.overlapImagePictureBox.Name = "overlapImagePictureBox";
            this.overlapImagePictureBox.Size = new Size(10, 10);
            this.overlapImagePictureBox.TabIndex = 0;
            this.overlapImagePictureBox.TabStop = false;
            this.Cursor = Cursors.Hand;
            this.Margin = new Padding(0);
            this.Size = new Size(33,47);
            ((System.ComponentModel.ISupportInitialize)this.floatingImagePictureBox).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.overlapImagePictureBox).EndInit();
            this.ResumeLayout(false);
        }
        #endregion Designed Elements
    }


}
