using System;
using System.IO;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;

using AForge.Video;
using AForge.Video.DirectShow;

using CybeTro.Capture.Core.Async.Worker;
using CybeTro.Capture.Core.Globalization;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Model;

namespace CybeTro.Capture.Workers.Capture
{
    /// <summary>
    /// Worker class for webcam capture.
    /// </summary>
    internal sealed class CaptureWebcamWorker : WorkerBase<CaptureWebcamInputParams, CaptureWebcamWorkerProgress, CaptureWebcamWorkerResult>
    {
        #region Fields

        /// <summary>
        /// Acquired file names.
        /// </summary>
        private List<string> AcquiredFileNames
        {
            get;
            set;
        }

        /// <summary>
        /// Last frame received from the webcam and not yet reported.
        /// </summary>
        private Bitmap _frame;

        /// <summary>
        /// Snapshot received from the webcam and not yet saved.
        /// </summary>
        private Bitmap _snapshot;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CaptureWebcamWorker"/> class.
        /// </summary>
        /// <param name="inputParams">The input params.</param>
        public CaptureWebcamWorker(CaptureWebcamInputParams inputParams)
            : base(inputParams)
        {
            AcquiredFileNames = new List<string>();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Called on the webcam thread for each frame. The frame is disposed by the webcam when the
        /// handler returns, so a copy is kept; a copy not reported yet is replaced by the newer one.
        /// </summary>
        private void NewFrameEventHandlerImpl(object sender, NewFrameEventArgs e)
        {
            Bitmap old = Interlocked.Exchange(ref _frame, (Bitmap)e.Frame.Clone());
            if (old != null) old.Dispose();
        }

        /// <summary>
        /// Called on the webcam thread with the snapshot.
        /// </summary>
        private void SnapshotFrameEventHandlerImpl(object sender, NewFrameEventArgs e)
        {
            Bitmap old = Interlocked.Exchange(ref _snapshot, (Bitmap)e.Frame.Clone());
            if (old != null) old.Dispose();
        }

        /// <summary>
        /// Finds the capability of the size given as "W; H" (a trailing ';' is accepted), or null
        /// to leave the device's default.
        /// </summary>
        private static VideoCapabilities FindCapabilities(VideoCapabilities[] capabilities, EOText size)
        {
            if (size == null) return null;
            string[] values = size.Text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            int width, height;
            if (values.Length < 2 || !int.TryParse(values[0].Trim(), out width) || !int.TryParse(values[1].Trim(), out height)) return null;
            return capabilities.FirstOrDefault(p => p.FrameSize.Width == width && p.FrameSize.Height == height);
        }

        #endregion


        #region Worker members

        /// <summary>
        /// Opens the webcam at the frame size, reports its frames, takes a snapshot at the snapshot
        /// size and saves it in the image folder. An interruption stops it without a file.
        /// </summary>
        /// <returns>
        /// <see cref="CaptureWebcamWorkerResult"/> instance.
        /// </returns>
        protected override
        CaptureWebcamWorkerResult DoWork(CaptureWebcamInputParams inputParams)
        {
            // raise progress event
            WorkerProgressSignal(new CaptureWebcamWorkerProgress(Strings.GetString("Inicializando webcam..."), 0, null));

            VideoCaptureDevice device = null;
            try
            {
                Log.WriteTrace(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Opening webcam '{0}'...", inputParams.Device.Name));
                device = new VideoCaptureDevice(inputParams.Device.MonikerString);
                device.VideoResolution = FindCapabilities(device.VideoCapabilities, inputParams.FrameSize);
                device.SnapshotResolution = FindCapabilities(device.SnapshotCapabilities, inputParams.SnapshotSize);
                device.NewFrame += NewFrameEventHandlerImpl;
                device.SnapshotFrame += SnapshotFrameEventHandlerImpl;
                device.Start();

                bool triggered = false;
                while (!InterruptionRequested)
                {
                    // Frames are reported here, on the worker thread, so the webcam thread never
                    // waits for the progress handler.
                    Bitmap frame = Interlocked.Exchange(ref _frame, null);
                    if (frame != null)
                    {
                        WorkerProgressSignal(new CaptureWebcamWorkerProgress(Strings.GetString("Capturando imagem..."), 50, frame));
                        if (!triggered)
                        {
                            device.SimulateTrigger();
                            triggered = true;
                        }
                    }

                    Bitmap snapshot = Interlocked.Exchange(ref _snapshot, null);
                    if (snapshot != null)
                    {
                        string fileName = ProgramFileUtils.GetNextFileName(Path.Combine(inputParams.ImageFolder, "{0:000}.jpg"));
                        using (snapshot)
                        {
                            ProgramFileUtils.SaveImage(fileName, snapshot, 0, 0, EODeviceSupportedPixelTypes.Color);
                        }
                        AcquiredFileNames.Add(fileName);
                        Log.WriteInfo(Instances.InstancesLoad.InstanceSelected.InstanceName, string.Format("Image acquired: '{0}'", fileName));
                        break;
                    }

                    Thread.Sleep(50);
                }
            }
            catch (Exception ex)
            {
                Log.WriteError(Instances.InstancesLoad.InstanceSelected.InstanceName, "Webcam error", ex);
                throw new CaptureWebcamWorkerException(Strings.GetString("Não foi possível capturar a imagem da webcam."), ex);
            }
            finally
            {
                // raise progress event
                WorkerProgressSignal(new CaptureWebcamWorkerProgress(Strings.GetString("Finalizando webcam..."), 100, null));

                if (device != null)
                {
                    device.SignalToStop();
                    device.WaitForStop();
                    device.NewFrame -= NewFrameEventHandlerImpl;
                    device.SnapshotFrame -= SnapshotFrameEventHandlerImpl;
                }
                Bitmap left = Interlocked.Exchange(ref _frame, null);
                if (left != null) left.Dispose();
                left = Interlocked.Exchange(ref _snapshot, null);
                if (left != null) left.Dispose();
            }

            return new CaptureWebcamWorkerResult(AcquiredFileNames);
        }

        #endregion
    }
}
