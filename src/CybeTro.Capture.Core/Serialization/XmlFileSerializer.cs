/*
 * Persists objects as indented UTF-8 XML with a single backup generation. Save renames the current
 * file to a .bak beside it, writes the new file and deletes the .bak only once that write
 * succeeds; Load reads the main file and falls back to the .bak when that yields nothing. One
 * static lock serializes every load and save made through this class within the process.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Serialization
{
    public class XmlFileSerializer : IXmlFileSerializer
    {
        private static readonly object _locker = new object();//lock para gravação de arquivo

        public T Load<T>( string fileName )
        {
            T obj = default(T);

            // Any failure reading the main file, such as truncated XML, is swallowed so the backup
            // gets a chance.
            if( File.Exists( fileName ) )
            {
                try
                {
                    lock( _locker )
                    {
                        using( FileStream fileStream = new FileStream( fileName, FileMode.Open ) )
                        {
                            XmlSerializer xmlSerializer = new XmlSerializer( typeof( T ) );

                            using( XmlTextReader reader = new XmlTextReader( fileStream ) )
                            {
                                reader.DtdProcessing = DtdProcessing.Prohibit;
                                obj = (T)xmlSerializer.Deserialize( reader );
                            }
                        }
                    }
                }
                catch( Exception )
                {
                    obj = default(T);
                }
            }

            // For a value-type T, obj is never null, so the backup is consulted only for reference
            // types.
            if( obj == null )
            {
                string fileNameBak = Path.Combine( Path.GetDirectoryName( fileName ), Path.GetFileNameWithoutExtension( fileName ) + ".bak" );

                if( File.Exists( fileNameBak ) )
                {
                    try
                    {
                        lock( _locker )
                        {
                            using( FileStream fileStream = new FileStream( fileNameBak, FileMode.Open ) )
                            {
                                XmlSerializer xmlSerializer = new XmlSerializer( typeof( T ) );

                                using( XmlTextReader reader = new XmlTextReader( fileStream ) )
                                {
                                    reader.DtdProcessing = DtdProcessing.Prohibit;
                                    obj = (T)xmlSerializer.Deserialize( reader );
                                }
                            }
                        }
                    }
                    catch( Exception e )
                    {
                        // Unlike the main file, a backup failure is rethrown with the backup path
                        // under this Data key; with neither file present Load returns default(T).
                        e.Data.Add( "XmlFileSerializer::Load", fileNameBak );
                        throw;
                    }
                }
            }

            return obj;
        }

        public bool Save<T>( string fileName, T obj )
        {
            bool status = true;

            if( !Directory.Exists( Path.GetDirectoryName( fileName ) ) )
            {
                Directory.CreateDirectory( Path.GetDirectoryName( fileName ) );
            }

            try
            {
                string fileNameBak = Path.Combine( Path.GetDirectoryName( fileName ), Path.GetFileNameWithoutExtension( fileName ) + ".bak" );

                lock( _locker )
                {
                    if( File.Exists( fileName ) )
                    {
                        if( File.Exists( fileNameBak ) )
                        {
                            File.Delete( fileNameBak );
                        }

                        // Moved, not copied: if the write below fails, the previous content
                        // survives only as the .bak, which Load then falls back to.
                        File.Move( fileName, fileNameBak );
                    }

                    // FileShare.None keeps other handles out while writing, and WriteThrough asks
                    // the system to push writes to disk rather than leave them cached.
                    using( FileStream fileStream = new FileStream( fileName, FileMode.Create, FileAccess.Write, FileShare.None, 0x1024, FileOptions.WriteThrough ) )
                    {
                        XmlSerializer xmlSerializer = new XmlSerializer( typeof( T ) );

                        using( XmlTextWriter writer = new XmlTextWriter( fileStream, Encoding.UTF8 ) )
                        {
                            writer.Formatting = Formatting.Indented;

                            xmlSerializer.Serialize( writer, obj );
                        }
                    }

                    // Reached only after the new file has been fully written and closed.
                    if( File.Exists( fileNameBak ) )
                    {
                        File.Delete( fileNameBak );
                    }
                }
            }
            catch( Exception e )
            {
                // The original exception is rethrown with the file name attached; Save never
                // returns false.
                e.Data.Add( "XmlFileSerializer::Save", fileName );
                throw;
            }

            return status;
        }
    }
}
