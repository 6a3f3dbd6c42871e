using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Serialization;
using CybeTro.Capture.Core.Model;
using CybeTro.Capture.Core.Serialization;

namespace CybeTro.Capture
{
    /// <summary>
    /// Lote local: o pacote <c>&lt;chave&gt;.xml</c> (lote, etapa, situação, tentativas e blocos de envio) e o
    /// arquivo de dados <c>&lt;chave&gt;.zip</c> com os arquivos capturados. As etapas Local, Upload, Queue e
    /// Import ficam na pasta de fila do usuário; Protocol, Archive e Error nas suas pastas.
    /// </summary>
    [Serializable]
    [XmlRoot("BatchPackage")]
    public class BatchPackage
    {
        public enum StepInfo
        {
            Local,
            Upload,
            Queue,
            Import,
            Protocol,
            Archive,
            Error
        }

        /// <summary>
        /// Situação do lote; os valores negativos são os códigos de erro do portal.
        /// </summary>
        public enum StatusCodes
        {
            DeliveryProtocolFailed = -7,
            GeneralError = -6,
            InvalidStation = -5,
            InvalidLogin = -4,
            InvalidBatches = -3,
            InvalidPassword = -2,
            InvalidUser = -1,
            None = 0,
            InvalidBatchData = 1,
            BatchNotFound = 2,
            BatchFileNotFound = 3,
            ImportFailed = 4,
            Unknown = 5
        }

        /// <summary>
        /// Parte do arquivo de dados enviada de uma vez.
        /// </summary>
        [Serializable]
        public class Block
        {
            [XmlAttribute]
            public long Offset { get; set; }

            [XmlAttribute]
            public int Size { get; set; }

            [XmlAttribute]
            public bool IsUploaded { get; set; }
        }

        private int _savedSendAttempts;

        public BatchPackage()
            : this(new EOBatch(), null)
        {
        }

        public BatchPackage(EOBatch batch, UserProfile profile)
        {
            Batch = batch;
            Profile = profile;
            Step = StepInfo.Local;
            StatusCode = StatusCodes.None;
            Blocks = new List<Block>();
        }

        public EOBatch Batch { get; set; }
        public StatusCodes StatusCode { get; set; }
        public StepInfo Step { get; set; }
        public int SendAttempts { get; set; }

        /// <summary>
        /// Data da última tentativa de envio que falhou.
        /// </summary>
        public DateTime LastSendAttempt { get; set; }

        [XmlArrayItem("Block")]
        public List<Block> Blocks { get; set; }

        [XmlIgnore]
        public UserProfile Profile { get; set; }

        /// <summary>
        /// Cria o lote na fila do usuário: compacta os arquivos, na ordem dada, no arquivo de dados e
        /// o divide em blocos do tamanho de envio (PieceFactor, em KB).
        /// </summary>
        public static BatchPackage Create(EOBatch batch, IList<string> files, UserProfile profile)
        {
            var package = new BatchPackage(batch, profile);
            if (files.Count > 0)
            {
                string dataFile = Path.Combine(package.GetPackagePath(), package.GetPackageDataFileName());
                using (ZipArchive zip = ZipFile.Open(dataFile, ZipArchiveMode.Create))
                {
                    for (int i = 0; i < files.Count; i++)
                        zip.CreateEntryFromFile(files[i], string.Format("{0:000}_{1}", i + 1, Path.GetFileName(files[i])));
                }
                long length = new FileInfo(dataFile).Length;
                int blockSize = Math.Max(1, Settings.Instance.Upload.PieceFactor) * 1024;
                for (long offset = 0; offset < length; offset += blockSize)
                    package.Blocks.Add(new Block { Offset = offset, Size = blockSize });
            }
            package.Save();
            return package;
        }

        /// <summary>
        /// Lê o pacote, ou null quando o arquivo não pode ser lido.
        /// </summary>
        public static BatchPackage Load(string fileName, UserProfile profile)
        {
            BatchPackage package = new XmlFileSerializer().Load<BatchPackage>(fileName);
            if (package != null)
            {
                package.Profile = profile;
                package._savedSendAttempts = package.SendAttempts;
            }
            return package;
        }

        /// <summary>
        /// Grava o pacote na pasta da etapa atual; uma tentativa de envio a mais marca a sua data.
        /// </summary>
        public void Save()
        {
            if (SendAttempts > _savedSendAttempts)
                LastSendAttempt = DateTime.Now;
            _savedSendAttempts = SendAttempts;
            new XmlFileSerializer().Save(Path.Combine(GetPackagePath(), GetPackageFileName()), this);
        }

        /// <summary>
        /// Passa o lote para a etapa, movendo o pacote e o arquivo de dados para a pasta dela.
        /// </summary>
        public void Save(StepInfo step)
        {
            string oldPath = GetPackagePath();
            Step = step;
            string newPath = GetPackagePath();
            if (!string.Equals(oldPath, newPath))
            {
                foreach (string name in new[] { GetPackageFileName(), GetPackageDataFileName() })
                {
                    string destination = Path.Combine(newPath, name);
                    if (File.Exists(destination))
                        File.Delete(destination);
                    if (File.Exists(Path.Combine(oldPath, name)))
                        File.Move(Path.Combine(oldPath, name), destination);
                }
            }
            Save();
        }

        public string GetPackagePath()
        {
            switch (Step)
            {
                case StepInfo.Protocol:
                    return Profile.ImageProtocolFolder;
                case StepInfo.Archive:
                    return Profile.ImageArchiveFolder;
                case StepInfo.Error:
                    return Profile.ImageErrorFolder;
                default:
                    return Profile.ImageQueueFolder;
            }
        }

        public string GetPackageFileName()
        {
            return Batch.Key + ".xml";
        }

        public string GetPackageDataFileName()
        {
            return Batch.Key + ".zip";
        }
    }
}
