using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    /// <summary>
    /// Base of the bindable entities: raises PropertyChanged and marks the entity dirty on each change.
    /// </summary>
    [Serializable]
    public abstract class EntityObjectBase : INotifyPropertyChanged
    {
        [field: NonSerialized]
        public event PropertyChangedEventHandler PropertyChanged;

        [XmlIgnore]
        public bool IsDirty { get; set; }

        protected void NotifyPropertyChanged(string propertyName)
        {
            IsDirty = true;
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null)
                handler(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
