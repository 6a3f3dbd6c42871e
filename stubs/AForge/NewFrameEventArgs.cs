// Stand-in for AForge.Video (video sources): the frame event of a video source (see VideoCaptureDevice).
using System;
using System.Drawing;

namespace AForge.Video
{
    public delegate void NewFrameEventHandler(object sender, NewFrameEventArgs eventArgs);

    /// <summary>A frame. It is disposed when the handlers return: clone it to keep it.</summary>
    public class NewFrameEventArgs : EventArgs
    {
        public NewFrameEventArgs(Bitmap frame)
        {
            Frame = frame;
        }

        public Bitmap Frame { get; private set; }
    }
}
