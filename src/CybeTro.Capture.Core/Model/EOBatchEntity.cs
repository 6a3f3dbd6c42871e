/*
 * Holds the id, code and name that batch header entities inherit. Each sits behind a setter that
 * calls NotifyPropertyChanged with the property name only when the new value differs from the
 * stored one.
 */
using System;

namespace CybeTro.Capture.Core.Model {
    /// <summary>
    /// Id, code and name shared by the source, class and type of a batch header.
    /// </summary>
    [Serializable]
    public abstract class EOBatchEntity : EntityObjectBase {
        private int _id;
        private string _code;
        private string _name;

        public int Id {
            get { return _id; }
            set {
                if(_id != value) {
                    _id = value;
                    NotifyPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// Strings compare by value here, so null and empty count as different and assigning one
        /// over the other notifies.
        /// </summary>
        public string Code {
            get { return _code; }
            set {
                if(_code != value) {
                    _code = value;
                    NotifyPropertyChanged("Code");
                }
            }
        }

        public string Name {
            get { return _name; }
            set {
                if(_name != value) {
                    _name = value;
                    NotifyPropertyChanged("Name");
                }
            }
        }
    }
}
