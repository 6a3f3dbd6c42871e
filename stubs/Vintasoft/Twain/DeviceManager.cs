// Stand-in for the VintaSoft TWAIN .NET SDK (Vintasoft.Twain): the device manager and its device list.
// There is no TWAIN here: the scanners are folders. The environment variable CYBETRO_SCANNER_FOLDER names a
// folder; each subfolder of it is one scanner, named after the subfolder, whose sheets are the image files in it
// (see Device). TWAIN counts as available when the variable names a folder that exists.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Vintasoft.Twain
{
    public sealed class DeviceManager : IDisposable
    {
        private const string FolderVariable = "CYBETRO_SCANNER_FOLDER";

        private DeviceCollection _devices;

        public string ApplicationProductName { get; set; }

        public bool IsTwain2Compatible { get; set; }

        /// <summary>The folder of scanners (the value of CYBETRO_SCANNER_FOLDER), or empty.</summary>
        public string TwainDllPath
        {
            get { return Environment.GetEnvironmentVariable(FolderVariable) ?? string.Empty; }
        }

        public bool IsTwainAvailable
        {
            get { return TwainDllPath.Length > 0 && Directory.Exists(TwainDllPath); }
        }

        public DeviceCollection Devices
        {
            get
            {
                if (_devices == null) throw new TwainInvalidStateException("Device manager is not open.");
                return _devices;
            }
        }

        internal bool IsOpen
        {
            get { return _devices != null; }
        }

        public void Open()
        {
            if (_devices != null) throw new TwainInvalidStateException("Device manager is already open.");
            if (!IsTwainAvailable) throw new TwainInvalidStateException(string.Format("TWAIN is not available: {0} names no folder.", FolderVariable));

            _devices = new DeviceCollection(Directory.GetDirectories(TwainDllPath)
                .OrderBy(folder => Path.GetFileName(folder), StringComparer.OrdinalIgnoreCase)
                .Select(folder => new Device(this, folder))
                .ToList());
            TwainEnvironment.WriteDebug(string.Format("Device manager opened: {0} device(s) in '{1}'", _devices.Count, TwainDllPath));
        }

        public void Close()
        {
            if (_devices == null) return;
            for (int i = 0; i < _devices.Count; i++)
            {
                _devices[i].Close();
            }
            _devices = null;
            TwainEnvironment.WriteDebug("Device manager closed");
        }

        public void Dispose()
        {
            Close();
        }
    }

    public sealed class DeviceCollection
    {
        private readonly List<Device> _devices;

        internal DeviceCollection(List<Device> devices)
        {
            _devices = devices;
        }

        public int Count
        {
            get { return _devices.Count; }
        }

        public Device this[int index]
        {
            get { return _devices[index]; }
        }

        /// <summary>The device with this product name, or null.</summary>
        public Device Find(string productName)
        {
            return _devices.FirstOrDefault(device => device.Info.ProductName == productName);
        }
    }
}
