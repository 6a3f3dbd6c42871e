// Data types of the RMWSCapture web service that RMWSCapture.cs and RMWSClassDefinitions.cs name but do not
// define. Members are the ones the callers read; XML names are the property names in urn:RMWSCapture.
using System;
using System.Xml.Serialization;

namespace CybeTro.Capture.Services.Client {

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSCaptureStationRegister {
        /// <summary>
        /// Carried in the same object as the station data rather than as a fault, so one response
        /// can report a problem, return a station, or both.
        /// </summary>
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Declared long, unlike the int identifiers of the other types here; a missing element
        /// leaves it 0.
        /// </summary>
        public long StationID { get; set; }
        public string LocationCode { get; set; }
        public string LocationName { get; set; }
        /// <summary>
        /// Kept as plain text; nothing in this type checks its form.
        /// </summary>
        public string ScannerIP { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSIndex28 {
        /// <summary>
        /// With XmlSerializer, a missing element leaves the int members of this type at 0 and the
        /// bool members at false, so absent flags read as off.
        /// </summary>
        public int IndexID { get; set; }
        public string IndexCode { get; set; }
        public string IndexName { get; set; }
        public string IndexDataType { get; set; }
        public string IndexFormatMask { get; set; }
        public int IndexOrder { get; set; }
        public int IndexSize { get; set; }
        public bool IsHidden { get; set; }
        public bool IsRequired { get; set; }
        public bool IsSticky { get; set; }
        /// <summary>
        /// Same type and name as RMWSListBox.ListBoxID, the type that holds a list box's items.
        /// </summary>
        public int ListBoxID { get; set; }
        /// <summary>
        /// Same type and name as RMWSLinkedListBox.LinkedListBoxID; parent and child links between
        /// those boxes come in RMWSLinkedListBoxRelation records.
        /// </summary>
        public int LinkedListBoxID { get; set; }
        /// <summary>
        /// The only member here that starts with a lowercase letter. Element names follow property
        /// names and matching is case-sensitive, so only an element spelled exactly this way fills
        /// it; any other casing leaves it false.
        /// </summary>
        public bool isEditableCapture { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSListBoxDefinition {
        /// <summary>
        /// Each Definition type pairs an ErrorMessage with an array of records, so one response can
        /// carry a message, data, or both.
        /// </summary>
        public string ErrorMessage { get; set; }
        /// <summary>
        /// An array property stays null when its element is absent from the response, so this and
        /// the other arrays here can arrive null as well as empty.
        /// </summary>
        public RMWSListBox[] ListBoxes { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSListBox {
        public int ListBoxID { get; set; }
        public string ListBoxName { get; set; }
        /// <summary>
        /// Each item carries its own ItemOrder alongside its position in this array.
        /// </summary>
        public RMWSListBoxItem[] ListBoxItems { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSListBoxItem {
        public string ItemText { get; set; }
        public int ItemOrder { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSListBoxRequiredDefinition {
        public string ErrorMessage { get; set; }
        public RMWSListBoxRequired[] ListBoxes { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSListBoxRequired {
        /// <summary>
        /// Ties a ListBoxID to a ClassID with an Order; nothing here stops several records from
        /// naming the same list box or class.
        /// </summary>
        public int ListBoxID { get; set; }
        public int Order { get; set; }
        public int ClassID { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSLinkedListBoxDefinition {
        public string ErrorMessage { get; set; }
        public RMWSLinkedListBox[] LinkedListBoxes { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSLinkedListBox {
        public int LinkedListBoxID { get; set; }
        public string LinkedListBoxName { get; set; }
        public int LinkedListBoxHierarchy { get; set; }
        public RMWSLinkedListBoxItem[] LinkedListBoxItems { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSLinkedListBoxItem {
        /// <summary>
        /// Same int type as ParentLinkedListBoxItemID and ChildLinkedListBoxItemID in
        /// RMWSLinkedListBoxRelation; RMWSListBoxItem has no such identifier.
        /// </summary>
        public int ItemID { get; set; }
        public string ItemText { get; set; }
        public int ItemOrder { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSLinkedListBoxRelationDefinition {
        public string ErrorMessage { get; set; }
        /// <summary>
        /// The property name ends in Relation, not Relations, and the XML element has to match that
        /// spelling.
        /// </summary>
        public RMWSLinkedListBoxRelation[] LinkedListBoxesRelation { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSLinkedListBoxRelation {
        /// <summary>
        /// Four flat ints with no nesting: a parent box and item paired with a child box and item.
        /// A parent item with three child items therefore comes as three records.
        /// </summary>
        public int ParentLinkedListBoxID { get; set; }
        public int ChildLinkedListBoxID { get; set; }
        public int ParentLinkedListBoxItemID { get; set; }
        public int ChildLinkedListBoxItemID { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSSourceDefinition {
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Null when the element is absent, as with the other arrays in this file.
        /// </summary>
        public RMWSSource[] Sources { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSSource {
        /// <summary>
        /// SourceID has the same type and name as RMWSSourceClassType.SourceID.
        /// </summary>
        public int SourceID { get; set; }
        public string SourceCode { get; set; }
        public string SourceName { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSTypeDefinition {
        public string ErrorMessage { get; set; }
        public RMWSType[] Types { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSType {
        /// <summary>
        /// TypeID has the same type and name as RMWSSourceClassType.TypeID.
        /// </summary>
        public int TypeID { get; set; }
        public string TypeCode { get; set; }
        public string TypeName { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSSourceClassTypeDefinition {
        public string ErrorMessage { get; set; }
        /// <summary>
        /// Singular name though it holds an array; the element name has to match it exactly.
        /// </summary>
        public RMWSSourceClassType[] SourceClassType { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSSourceClassType {
        /// <summary>
        /// One record combines three ids: SourceID as in RMWSSource, TypeID as in RMWSType, and
        /// ClassID as in RMWSListBoxRequired. A source with several classes appears once per class.
        /// </summary>
        public int SourceID { get; set; }
        public int ClassID { get; set; }
        public int TypeID { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSModuleDefinition {
        public string ErrorMessage { get; set; }
        public RMWSModule[] Modules { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSModule {
        public int ModuleID { get; set; }
        public string ModuleName { get; set; }
        /// <summary>
        /// Kept as a string with no URL check in this type.
        /// </summary>
        public string ModuleURL { get; set; }
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class CaptureSettings {
        /// <summary>
        /// All settings come as one flat object. When their element is absent, numeric members read
        /// 0 and bool members read false, so every Allow flag is off and every interval, timeout
        /// and count is 0 unless the service sends it.
        /// </summary>
        public string ErrorMessage { get; set; }
        public string ClientURL { get; set; }
        public string ClientUpdateAddress { get; set; }
        public string ClientUpdateRepositoryAddress { get; set; }
        public string OnlineNewsTipsAddress { get; set; }
        public string OnlineChatSAC { get; set; }
        public bool SSOEnabled { get; set; }
        public string SSOURL { get; set; }
        public string PlatformAuthURL { get; set; }
        public string PlatformAuthAud { get; set; }
        public string PlatformAuthISS { get; set; }
        public string PlatformAuthSub { get; set; }
        public string PlatformAuthTenantID { get; set; }
        /// <summary>
        /// UploadInterval and BatchCreationTimeout are plain ints; this type gives them no unit.
        /// </summary>
        public int UploadInterval { get; set; }
        public int BatchCreationTimeout { get; set; }
        public int PieceFactor { get; set; }
        public int PieceDelta { get; set; }
        /// <summary>
        /// MaxLocalCount, MaxErrorCount and AlertErrorThreshold are ints with no range checked
        /// here; negative values deserialize as sent.
        /// </summary>
        public int MaxLocalCount { get; set; }
        public int MaxErrorCount { get; set; }
        public int AlertErrorThreshold { get; set; }
        public string DocumentSizeAlertMode { get; set; }
        /// <summary>
        /// This is the only long among the numeric settings. It sits next to DocumentSizeAlertMode,
        /// which is free text.
        /// </summary>
        public long DocumentSizeAlertThreshold { get; set; }
        public bool PostProcessExternalImages { get; set; }
        public bool AllowMultipleLocations { get; set; }
        public bool AllowCustomPostDefinitions { get; set; }
        public bool AllowReportButton { get; set; }
        public bool AllowPortalButton { get; set; }
        public bool AllowBiometryButton { get; set; }
        public bool AllowHelpButton { get; set; }
        public bool AllowChatButton { get; set; }
        public bool AllowOptionButton { get; set; }
        public bool AllowAttachments { get; set; }
        public bool AllowColorScan { get; set; }
        public bool AllowBWScan { get; set; }
        public bool AllowGrayScan { get; set; }
        public bool AllowWebCam { get; set; }
        public bool AllowFingerprint { get; set; }
        public bool AllowStickyBetweenClasses { get; set; }
        public string BioClientURL { get; set; }
        public string BioApiKey { get; set; }
        public string BioXLogin { get; set; }
        public string BioXPassword { get; set; }
        /// <summary>
        /// A plain int; this type gives it no unit.
        /// </summary>
        public int TokenTimeToExpire { get; set; }
        public string BioAPIVersion { get; set; }
        public string BioV3Certificate { get; set; }
        /// <summary>
        /// A single string, not an array; this type does not split it into separate extensions.
        /// </summary>
        public string AllowedExtensions { get; set; }
    }

    // Types the service contract names (as XmlInclude, array element or return of a method no caller uses)
    // and of which no member is read.

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMCloneableObject {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSClass {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSCheckItem {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSDocType {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSIndex26 {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSIndex27 {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMBatchIndex {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSClass24Definition {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSClass26Definition {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSIndexDefinition {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSIndex26Definition {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSIndex27Definition {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSIndex28Definition {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSCheckItemDefinition {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSCapLocationDefinition {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSDocTypeDefinition {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSSourceUserDefinition {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSBatchStatus {
    }

    /// <remarks/>
    [Serializable]
    [XmlType(Namespace="urn:RMWSCapture")]
    public partial class RMWSCaptureMessage {
    }
}
