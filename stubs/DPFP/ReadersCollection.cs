// Stand-in for the DigitalPersona One Touch SDK (DPFP.Capture, fingerprint readers): the list of attached readers.
// The environment variable CYBETRO_FINGERPRINT_FOLDER names a folder; while it exists one reader is attached,
// named after the folder, with a serial number made from that name ("{GUID}", the same on every run).
// No variable, or no such folder: no reader. A capture from the reader (the finger's sample) is the first image
// file, by name, in that folder.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DPFP.Capture
{
    public class ReadersCollection
    {
        private const string FolderVariable = "CYBETRO_FINGERPRINT_FOLDER";

        private readonly List<ReaderDescription> _readers = new List<ReaderDescription>();

        public IEnumerable<ReaderDescription> Values
        {
            get { return _readers.AsReadOnly(); }
        }

        /// <summary>Reads the attached readers again.</summary>
        public void Refresh()
        {
            _readers.Clear();
            string folder = Environment.GetEnvironmentVariable(FolderVariable);
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) return;

            string name = Path.GetFileName(Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar));
            using (MD5 md5 = MD5.Create())
            {
                _readers.Add(new ReaderDescription(name, new Guid(md5.ComputeHash(Encoding.UTF8.GetBytes(name))).ToString("B").ToUpperInvariant(), folder));
            }
        }
    }

    public class ReaderDescription
    {
        private static readonly string[] ImageExtensions = { ".bmp", ".png", ".jpg", ".jpeg", ".tif", ".tiff", ".gif" };
        private readonly string _folder;

        internal ReaderDescription(string productName, string serialNumber, string folder)
        {
            ProductName = productName;
            SerialNumber = serialNumber;
            _folder = folder;
        }

        public string ProductName { get; private set; }

        public string SerialNumber { get; private set; }

        /// <summary>A finger's sample: the first image in the reader's folder. None there: InvalidOperationException.</summary>
        public Bitmap CaptureSample()
        {
            string file = Directory.Exists(_folder)
                ? Directory.GetFiles(_folder).Where(f => ImageExtensions.Contains(Path.GetExtension(f).ToLowerInvariant())).OrderBy(f => f, StringComparer.Ordinal).FirstOrDefault()
                : null;
            if (file == null)
                throw new InvalidOperationException(string.Format("The reader '{0}' took no sample.", ProductName));
            using (Image image = Image.FromFile(file))
                return new Bitmap(image);
        }
    }
}
