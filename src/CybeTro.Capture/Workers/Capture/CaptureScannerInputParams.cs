/*
 * Carries the settings for one scanner capture run: image folder, device, file, pixel and source
 * types, resolution, quality and processing flags, all taken from the constructor. The
 * extended-log flag and device log path are not passed in. They are read once at construction from
 * the global log severity and application path, so later changes to either are not seen by an
 * existing instance.
 */
using System.IO;
using CybeTro.Capture.Core.Log;
using CybeTro.Capture.Core.Model;

namespace CybeTro.Capture.Workers.Capture
{
    internal class CaptureScannerInputParams : IWorkerInputParams
    {
        #region Properties

        public string ImageFolder { get; set; }

        public EODeviceScanner Device { get; set; }

        public EODeviceSupportedFileTypes FileType { get; set; }

        public EODeviceSupportedPixelTypes PixelType { get; set; }

        public EODeviceSupportedSourceTypes SourceType { get; set; }

        public int Resolution { get; set; }

        public int Quality { get; set; }

        public bool RawImageEnabled { get; set; }

        public bool FiltersEnabled { get; set; }

        public bool RedefineDeviceColorSettings { get; set; }

        public bool ExtendedLogEnabled { get; private set; }

        public string ExtendedLogFileName { get; private set; }
        #endregion
        #region Ctor
        public CaptureScannerInputParams(string imageFolder, EODeviceScanner device, EODeviceSupportedFileTypes fileType,
            EODeviceSupportedPixelTypes pixelType, EODeviceSupportedSourceTypes sourceType,
            int resolution, int quality, bool rawImageEnabled, bool filtersEnabled, bool redefineDeviceColorSettings)
        {
            // True only when the current log severity is exactly Extended; the value is fixed for
            // the life of this instance.
            ExtendedLogEnabled = Log.Severity == LogSeverity.Extended;
            // The device log lands in the Log subfolder of the application path, written with a
            // backslash separator.
            ExtendedLogFileName = Path.Combine(Settings.ApplicationPath,"Log\\Device.log");

            ImageFolder = imageFolder;
            Device = device;
            FileType = fileType;
            PixelType = pixelType;
            SourceType = sourceType;
            Resolution = resolution;
            Quality = quality;
            RawImageEnabled = rawImageEnabled;
            FiltersEnabled = filtersEnabled;
            RedefineDeviceColorSettings = redefineDeviceColorSettings;
        }
        #endregion
    }
}
