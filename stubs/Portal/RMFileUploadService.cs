// Stand-in for the capture portal's SOAP upload service RMFileUploadWS (document/literal, namespace
// urn:RMFileUploadWS): stores the pieces of a batch's data file and joins them into the batch's file.
// Errors start with "ER:" (the client logs the text after those three characters).
using System.ServiceModel;

namespace CybeTro.Capture.Stubs.Portal
{
    [ServiceContract(Namespace = "urn:RMFileUploadWS")]
    public sealed class RMFileUploadService
    {
        private readonly PortalState _portal;

        internal RMFileUploadService(PortalState portal)
        {
            _portal = portal;
        }

        // fileName: "<batchId>.<piece number>", e.g. "57.0003".
        [OperationContract(Action = "urn:RMFileUploadWS/Upload")]
        public string Upload(string fileName, byte[] buffer)
        {
            lock (_portal.Sync)
            {
                if (_portal.BatchOfFile(fileName) == null)
                    return "ER:Unknown batch for piece " + fileName + ".";
                File.WriteAllBytes(Path.Combine(_portal.PiecesFolder, Path.GetFileName(fileName)), buffer ?? new byte[0]);
                return "OK";
            }
        }

        // Joins the pieces in the order given into "<batchId>.<ext>" and drops them.
        [OperationContract(Action = "urn:RMFileUploadWS/Merge")]
        public string Merge(string[] pieces, string fileName)
        {
            lock (_portal.Sync)
            {
                var batch = _portal.BatchOfFile(fileName);
                if (batch == null)
                    return "ER:Unknown batch for file " + fileName + ".";
                var paths = (pieces ?? new string[0]).Select(p => Path.Combine(_portal.PiecesFolder, Path.GetFileName(p))).ToList();
                var missing = paths.FirstOrDefault(p => !File.Exists(p));
                if (missing != null)
                    return "ER:Piece " + Path.GetFileName(missing) + " was not uploaded.";
                using (var target = File.Create(Path.Combine(_portal.FilesFolder, Path.GetFileName(fileName))))
                {
                    foreach (var path in paths)
                        using (var piece = File.OpenRead(path))
                            piece.CopyTo(target);
                }
                paths.ForEach(File.Delete);
                batch.FileName = Path.GetFileName(fileName);
                _portal.Save();
                return "OK";
            }
        }
    }
}
