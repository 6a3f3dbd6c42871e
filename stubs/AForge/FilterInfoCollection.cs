// Stand-in for AForge.Video.DirectShow (DirectShow webcams): the device list. There is no DirectShow here: the
// webcams are folders. The environment variable CYBETRO_WEBCAM_FOLDER names a folder; each subfolder of it is one
// webcam, named after the subfolder, whose moniker string is the subfolder's full path and whose pictures are the
// image files in it (see VideoCaptureDevice). No variable, or no such folder: no webcam.
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace AForge.Video.DirectShow
{
    public enum FilterCategory
    {
        VideoInputDevice
    }

    public class FilterInfo
    {
        internal FilterInfo(string name, string monikerString)
        {
            Name = name;
            MonikerString = monikerString;
        }

        public string Name { get; private set; }

        public string MonikerString { get; private set; }
    }

    public class FilterInfoCollection : ReadOnlyCollection<FilterInfo>
    {
        private const string FolderVariable = "CYBETRO_WEBCAM_FOLDER";

        public FilterInfoCollection(FilterCategory category)
            : base(Find())
        {
        }

        private static FilterInfo[] Find()
        {
            string folder = Environment.GetEnvironmentVariable(FolderVariable);
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder)) return new FilterInfo[0];

            return Directory.GetDirectories(folder)
                .OrderBy(camera => Path.GetFileName(camera), StringComparer.OrdinalIgnoreCase)
                .Select(camera => new FilterInfo(Path.GetFileName(camera), Path.GetFullPath(camera)))
                .ToArray();
        }
    }
}
