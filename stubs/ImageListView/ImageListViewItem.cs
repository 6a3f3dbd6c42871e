// Stand-in for Manina.Windows.Forms.ImageListViewItem (Manina ImageListView, not served): one file of the list, with
// the thumbnail its adaptor made, made again when the thumbnail size or the file's write time changes.
using System;
using System.Drawing;
using System.IO;

namespace Manina.Windows.Forms
{
    public class ImageListViewItem
    {
        private Image _thumbnail;
        private Size _thumbnailSize;
        private DateTime _thumbnailFileTime;

        public ImageListViewItem(string fileName)
        {
            FileName = fileName;
        }

        public string FileName { get; private set; }

        internal ImageListView.ImageListViewItemAdaptor Adaptor { get; set; }

        internal bool Selected { get; set; }

        internal Image GetThumbnail(Size size)
        {
            DateTime fileTime = File.Exists(FileName) ? File.GetLastWriteTimeUtc(FileName) : DateTime.MinValue;
            if (_thumbnail == null || _thumbnailSize != size || _thumbnailFileTime != fileTime)
            {
                ReleaseThumbnail();
                _thumbnail = (Adaptor ?? new ImageListViewItemAdaptors.FileSystemAdaptor()).GetThumbnail(FileName, size);
                _thumbnailSize = size;
                _thumbnailFileTime = fileTime;
            }
            return _thumbnail;
        }

        internal void ReleaseThumbnail()
        {
            if (_thumbnail != null)
            {
                _thumbnail.Dispose();
                _thumbnail = null;
            }
        }
    }
}
