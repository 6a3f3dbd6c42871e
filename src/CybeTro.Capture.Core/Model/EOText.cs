using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace CybeTro.Capture.Core.Model
{
    /// <summary>
    /// One text value of a device capability, such as a pixel type or a "W; H" frame size.
    /// </summary>
    [Serializable]
    [XmlRoot("Text")]
    public class EOText : EntityObjectBase
    {
        private string _text;

        public EOText()
            : this(string.Empty)
        {
        }

        public EOText(string text)
        {
            _text = text;
        }

        [XmlText]
        public string Text
        {
            get { return _text; }
            set
            {
                if (_text != value)
                {
                    _text = value;
                    this.NotifyPropertyChanged("Text");
                }
            }
        }

        public override string ToString()
        {
            return _text;
        }
    }

    [Serializable]
    public class EOTextList : EntityObjectListBase<EOText>
    {
        public EOTextList()
        {
        }

        /// <summary>
        /// The items are copied, so the list can grow even when it is built from an array.
        /// </summary>
        public EOTextList(IList<EOText> list)
            : base(new List<EOText>(list))
        {
        }
    }
}
