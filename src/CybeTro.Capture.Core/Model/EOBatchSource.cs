/*
 * Batch source lookup entity holding only id, code and name; the default constructor gives 0 and
 * empty strings.
 */
namespace CybeTro.Capture.Core.Model {
    public class EOBatchSource : EOBatchEntity{
        public EOBatchSource() : this(0, string.Empty, string.Empty) {}
        public EOBatchSource(int id, string code, string name) {
            Id = id;
            Code = code;
            Name = name;
        }
    }
}
