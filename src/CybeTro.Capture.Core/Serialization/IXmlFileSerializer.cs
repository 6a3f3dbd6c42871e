/*
 * Reads and writes objects of type T at a file path.
 */
namespace CybeTro.Capture.Core.Serialization
{
    public interface IXmlFileSerializer
    {
        T Load<T>(string path);
        bool Save<T>(string path, T obj);
    }
}
