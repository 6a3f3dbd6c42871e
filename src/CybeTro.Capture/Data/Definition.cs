/*
 * Holds the whole set of capture definitions (sources, classes, types, list boxes, their links,
 * source-class-type combinations, delivery protocols and modules) as one object that maps to an
 * XML document with a "Definitions" root. Each collection becomes a wrapper element whose items
 * use the listed element names.
 */
using System;
using System.Xml.Serialization;
using CybeTro.Capture.Core.Model;

namespace CybeTro.Capture.Data {
    [Serializable]
    [XmlRoot("Definitions")]
    public class Definition {

        /// <summary>
        /// Every collection starts empty rather than null, so callers can add items at once and a
        /// fresh instance serializes with empty wrapper elements.
        /// </summary>
        public Definition() {
            // Set from local time when the object is built, not when it is saved.
            LastUpdate = DateTime.Now;
            Sources = new EOSourceList();
            Classes = new EOClassList();
            Types = new EOTypeList();
            ListBoxes = new EOListBoxList();
            LinkedListBoxes = new EOLinkedListBoxList();
            LinkedListBoxesRelations = new EOLinkedListBoxRelationList();
            SourceClassType = new EOSourceClassTypeList();
            DeliveryProtocolClasses = new EODeliveryProtocolList();
            Modules = new EOModuleList();
        }

        /// <summary>
        /// Written as an attribute of the root element, not as a child element.
        /// </summary>
        [XmlAttribute("LastUpdate")]
        public DateTime LastUpdate { get; set; }

        [XmlArray("Sources")]
        [XmlArrayItem("Source", typeof(EOSource))]
        public EOSourceList Sources { get; set; }

        [XmlArray("Classes")]
        [XmlArrayItem("Class", typeof(EOClass))]
        public EOClassList Classes { get; set; }

        [XmlArray("Types")]
        [XmlArrayItem("Type", typeof(EOType))]
        public EOTypeList Types { get; set; }

        [XmlArray("ListBoxes")]
        [XmlArrayItem("ListBox", typeof(EOListBox))]
        public EOListBoxList ListBoxes { get; set; }

        [XmlArray("LinkedListBoxes")]
        [XmlArrayItem("LinkedListBox", typeof(EOLinkedListBox))]
        public EOLinkedListBoxList LinkedListBoxes { get; set; }

        [XmlArray("LinkedListBoxesRelations")]
        [XmlArrayItem("LinkedListBoxRelation", typeof(EOLinkedListBoxRelation))]
        public EOLinkedListBoxRelationList LinkedListBoxesRelations { get; set; }

        /// <summary>
        /// The XML names differ from the property name, so changing these strings breaks reading
        /// files that were already saved.
        /// </summary>
        [XmlArray("Combinations")]
        [XmlArrayItem("SourceClassType", typeof(EOSourceClassType))]
        public EOSourceClassTypeList SourceClassType { get; set; }

        /// <summary>
        /// Each item inside the "DeliveryProtocols" element is named "Classes" and maps to
        /// EODeliveryProtocol.
        /// </summary>
        [XmlArray("DeliveryProtocols")]
        [XmlArrayItem("Classes", typeof(EODeliveryProtocol))]
        public EODeliveryProtocolList DeliveryProtocolClasses { get; set; }

        [XmlArray("Modules")]
        [XmlArrayItem("Module", typeof(EOModule))]
        public EOModuleList Modules { get; set; }
    }
}
