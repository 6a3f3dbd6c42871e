/*
 * Same backup-and-fallback persistence as XmlFileSerializer, but the XML is encrypted on write and
 * decrypted on read through SecureStreamWriter and SecureStreamReader using the key passed to the
 * constructor. Main file and .bak are both written with that key, so loading either needs it. The
 * static lock is this class's own, so it does not coordinate with XmlFileSerializer.
 */
using System;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using CybeTro.Capture.Core.Security;

namespace CybeTro.Capture.Core.Serialization
{
    public class XmlSecureFileSerializer : IXmlFileSerializer
    {
        /// <summary>
        /// Must be a key length Rijndael accepts, otherwise creating the encryptor or decryptor
        /// throws inside Load or Save.
        /// </summary>
        private byte[] Key { get; set; }

        public XmlSecureFileSerializer(byte[] key)
        {
            Key = key;
        }

        private static readonly object _locker = new object();//lock para gravação de arquivo

        public T Load<T>(string fileName)
        {
            T obj = default(T);

            if (File.Exists(fileName))
            {
                try
                {
                    lock (_locker)
                    {
                        using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                        {
                            using (SecureStreamReader secureStreamReader = new SecureStreamReader(fileStream, Key))
                            {
                                XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));

                                using (XmlTextReader reader = new XmlTextReader(secureStreamReader))
                                {
                                    reader.DtdProcessing = DtdProcessing.Prohibit;
                                    obj = (T)xmlSerializer.Deserialize(reader);
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // A wrong key or damaged ciphertext fails while decrypting or parsing; that
                    // failure is swallowed here and the .bak is tried next.
                    obj = default(T);
                }
            }

            // For a value-type T this is never true, so only reference types fall back to the
            // backup.
            if (obj == null)
            {
                // The .bak sits beside the main file with the extension replaced, e.g.
                // data/state.dat becomes data/state.bak.
                string fileNameBak = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + ".bak");

                if (File.Exists(fileNameBak))
                {
                    try
                    {
                        lock (_locker)
                        {
                            using (FileStream fileStream = new FileStream(fileNameBak, FileMode.Open, FileAccess.Read))
                            {
                                using (SecureStreamReader secureStreamReader = new SecureStreamReader(fileStream, Key))                                
                                {
                                    XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));

                                    using (XmlTextReader reader = new XmlTextReader(secureStreamReader))
                                    {
                                        reader.DtdProcessing = DtdProcessing.Prohibit;
                                        obj = (T)xmlSerializer.Deserialize(reader);
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        // A backup failure is not swallowed: it is rethrown with the backup path
                        // under this Data key.
                        e.Data.Add("XmlSecureFileSerializer::Load", fileNameBak);
                        throw;
                    }
                }
            }

            return obj;
        }

        public bool Save<T>(string fileName, T obj)
        {
            bool status = true;

            if (!Directory.Exists(Path.GetDirectoryName(fileName)))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(fileName));
            }

            try
            {
                string fileNameBak = Path.Combine(Path.GetDirectoryName(fileName), Path.GetFileNameWithoutExtension(fileName) + ".bak");

                lock (_locker)
                {
                    if (File.Exists(fileName))
                    {
                        if (File.Exists(fileNameBak))
                        {
                            File.Delete(fileNameBak);
                        }

                        // Moved, not copied: if the encrypted write fails, the old content
                        // survives only in the .bak.
                        File.Move(fileName, fileNameBak);
                    }

                    using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None, 0x1024, FileOptions.WriteThrough))
                    {
                        // Nesting order matters: closing the XmlTextWriter flushes the XML into
                        // the crypto stream, and closing the crypto stream writes the final padded
                        // block before the file closes, so the file is complete only after these
                        // using blocks end.
                        using (SecureStreamWriter secureStreamWriter = new SecureStreamWriter(fileStream, Key))
                        {
                            XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));

                            using (XmlTextWriter writer = new XmlTextWriter(secureStreamWriter, Encoding.UTF8))
                            {
                                writer.Formatting = Formatting.Indented;

                                xmlSerializer.Serialize(writer, obj);
                            }
                        }
                    }

                    // Deleted only after the encrypted file has been fully written and closed, so
                    // a failed write leaves the backup for Load.
                    if (File.Exists(fileNameBak))
                    {
                        File.Delete(fileNameBak);
                    }
                }
            }
            catch (Exception e)
            {
                // Rethrows with the file name attached under this Data key; Save either returns
                // true or throws.
                e.Data.Add("XmlSecureFileSerializer::Save", fileName);
                throw;
            }

            return status;
        }
    }
}
