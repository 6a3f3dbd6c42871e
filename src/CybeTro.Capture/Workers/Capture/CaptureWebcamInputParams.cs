using CybeTro.Capture.Core.Model;

namespace CybeTro.Capture.Workers.Capture
{
    /// <summary>
    /// Input parameters passed into <see cref="CaptureWebcamWorker"/> class.
    /// </summary>
    internal class CaptureWebcamInputParams : IWorkerInputParams
    {
        #region Properties

        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        public EODeviceWebcam Device
        {
            get;
            set;
        }

        /// <summary>
        /// The folder to contain pages generated out of the capture.
        /// </summary>
        public string ImageFolder
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the size of the frame.
        /// </summary>
        /// <value>
        /// The size of the frame.
        /// </value>
        public EOText FrameSize
        {
            get;
            set;
        }

        /// <summary>
        /// Gets or sets the size of the snapshot.
        /// </summary>
        /// <value>
        /// The size of the snapshot.
        /// </value>
        public EOText SnapshotSize
        {
            get;
            set;
        }


        #endregion


        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CaptureWebcamInputParams" /> class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="imageFolder">The image folder.</param>
        public CaptureWebcamInputParams(EODeviceWebcam device, string imageFolder)
            : this(device, new EOText("640; 480"), new EOText("640; 480;"), imageFolder)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CaptureWebcamInputParams" /> class.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="frameSize">Size of the frame.</param>
        /// <param name="snapshotSize">Size of the snapshot.</param>        
        /// <param name="imageFolder">The image folder.</param>
        public CaptureWebcamInputParams(EODeviceWebcam device, EOText frameSize, EOText snapshotSize, string imageFolder)
        {
            // The values are stored as given. Null checks are not performed here.
            Device = device;
            FrameSize = frameSize;
            SnapshotSize = snapshotSize;

            // ImageFolder is the folder where the captured pages are written.
            ImageFolder = imageFolder;
        }

        #endregion
    }
}
