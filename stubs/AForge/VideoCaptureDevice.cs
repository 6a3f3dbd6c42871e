// Stand-in for AForge.Video.DirectShow.VideoCaptureDevice (a DirectShow webcam): a webcam whose pictures are the
// image files (.bmp .gif .jpg .jpeg .png .tif .tiff) of the folder its moniker string names (see
// FilterInfoCollection). Its frame and snapshot sizes are the sizes of those pictures, each once, smallest first.
// Once started it shows the pictures one after another in name order, over and over, raising NewFrame ten times a
// second on its own thread with the picture scaled to VideoResolution; SimulateTrigger raises SnapshotFrame with
// the picture on show scaled to SnapshotResolution. With no resolution chosen a picture keeps its own size.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;

namespace AForge.Video.DirectShow
{
    public class VideoCaptureDevice
    {
        private static readonly string[] ImageExtensions = { ".bmp", ".gif", ".jpg", ".jpeg", ".png", ".tif", ".tiff" };
        private const int FrameInterval = 100;

        private readonly string _folder;
        private readonly ManualResetEvent _stopEvent = new ManualResetEvent(false);
        private Thread _thread;
        private volatile bool _snapshotRequested;

        public VideoCaptureDevice(string deviceMoniker)
        {
            if (string.IsNullOrEmpty(deviceMoniker) || !Directory.Exists(deviceMoniker))
                throw new ArgumentException(string.Format("No webcam has the moniker '{0}'.", deviceMoniker), "deviceMoniker");
            _folder = deviceMoniker;

            List<Size> sizes = new List<Size>();
            foreach (string fileName in PictureFiles())
            {
                using (FileStream stream = File.OpenRead(fileName))
                using (Image picture = Image.FromStream(stream, false, false))
                {
                    if (!sizes.Contains(picture.Size)) sizes.Add(picture.Size);
                }
            }
            VideoCapabilities = sizes.OrderBy(size => size.Width * size.Height).Select(size => new VideoCapabilities(size)).ToArray();
            SnapshotCapabilities = sizes.OrderBy(size => size.Width * size.Height).Select(size => new VideoCapabilities(size)).ToArray();
        }

        /// <summary>Raised on the webcam's thread; the frame is disposed when the handlers return.</summary>
        public event AForge.Video.NewFrameEventHandler NewFrame;

        /// <summary>Raised on the webcam's thread after SimulateTrigger; the frame is disposed when the handlers return.</summary>
        public event AForge.Video.NewFrameEventHandler SnapshotFrame;

        public VideoCapabilities[] VideoCapabilities { get; private set; }

        public VideoCapabilities[] SnapshotCapabilities { get; private set; }

        public VideoCapabilities VideoResolution { get; set; }

        public VideoCapabilities SnapshotResolution { get; set; }

        public bool IsRunning
        {
            get { return _thread != null && _thread.IsAlive; }
        }

        /// <summary>Starts showing the pictures. A webcam whose folder holds no picture cannot start.</summary>
        public void Start()
        {
            if (IsRunning) return;

            List<Bitmap> pictures = new List<Bitmap>();
            foreach (string fileName in PictureFiles())
            {
                using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(fileName)))
                using (Image picture = Image.FromStream(stream))
                {
                    pictures.Add(new Bitmap(picture));
                }
            }
            if (pictures.Count == 0) throw new InvalidOperationException(string.Format("The webcam '{0}' has no picture to show.", _folder));

            _stopEvent.Reset();
            _snapshotRequested = false;
            _thread = new Thread(() => Run(pictures));
            _thread.IsBackground = true;
            _thread.Name = "Webcam " + Path.GetFileName(_folder);
            _thread.Start();
        }

        public void SignalToStop()
        {
            _stopEvent.Set();
        }

        public void WaitForStop()
        {
            if (_thread == null) return;
            _stopEvent.Set();
            _thread.Join();
            _thread = null;
        }

        /// <summary>Asks for a snapshot of the picture on show; it comes with the next frame.</summary>
        public void SimulateTrigger()
        {
            _snapshotRequested = true;
        }

        private void Run(List<Bitmap> pictures)
        {
            try
            {
                for (int index = 0; !_stopEvent.WaitOne(FrameInterval); index = (index + 1) % pictures.Count)
                {
                    Bitmap picture = pictures[index];
                    Raise(NewFrame, picture, VideoResolution);
                    if (_snapshotRequested)
                    {
                        _snapshotRequested = false;
                        Raise(SnapshotFrame, picture, SnapshotResolution);
                    }
                }
            }
            finally
            {
                foreach (Bitmap picture in pictures) picture.Dispose();
            }
        }

        private void Raise(AForge.Video.NewFrameEventHandler handler, Bitmap picture, VideoCapabilities resolution)
        {
            if (handler == null) return;
            Size size = resolution != null ? resolution.FrameSize : picture.Size;
            using (Bitmap frame = new Bitmap(picture, size))
            {
                handler(this, new AForge.Video.NewFrameEventArgs(frame));
            }
        }

        private IEnumerable<string> PictureFiles()
        {
            return Directory.GetFiles(_folder)
                .Where(fileName => ImageExtensions.Contains(Path.GetExtension(fileName).ToLowerInvariant()))
                .OrderBy(fileName => Path.GetFileName(fileName), StringComparer.OrdinalIgnoreCase);
        }
    }

    public class VideoCapabilities
    {
        internal VideoCapabilities(Size frameSize)
        {
            FrameSize = frameSize;
        }

        public Size FrameSize { get; private set; }
    }
}
