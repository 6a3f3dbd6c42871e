using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

namespace CybeTro.Capture.Services.Client {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:RMWSCapture")]
    public partial class RMWSClass31 {
        
        private int classIDField;
        
        private string classCodeField;
        
        private string classNameField;
        
        private string classTypeField;
        
        private bool isCaptureField;
        
        private bool hasImageCaptureField;
        
        private bool requiresPhotoField;
        
        private bool hasDeliveryProtocolField;

        private string deliveryProtocolConfirmIndexCodeField;

        private string sourceIndexCodeField;

        private string typeIndexCodeField;

        private int documentResolutionField;

        private int documentImageResolutionField;

        private int documentQualityField;

        private int documentImageQualityField;

        private int barcodePDFResolutionField;

        private bool batchScanField;

        private string documentPixelTypeField;

        private string documentTypeField;

        private string documentSourceField;

        private RMWSCheckItem[] checkItemsField;
        
        private RMWSDocType[] docTypesField;
        
        private RMWSIndex28[] indicesField;
        
        /// <remarks/>
        public int ClassID {
            get {
                return this.classIDField;
            }
            set {
                this.classIDField = value;
            }
        }
        
        /// <remarks/>
        public string ClassCode {
            get {
                return this.classCodeField;
            }
            set {
                this.classCodeField = value;
            }
        }
        
        /// <remarks/>
        public string ClassName {
            get {
                return this.classNameField;
            }
            set {
                this.classNameField = value;
            }
        }
        
        /// <remarks/>
        public string ClassType {
            get {
                return this.classTypeField;
            }
            set {
                this.classTypeField = value;
            }
        }
        
        /// <remarks/>
        public bool IsCapture {
            get {
                return this.isCaptureField;
            }
            set {
                this.isCaptureField = value;
            }
        }
        
        /// <remarks/>
        public bool HasImageCapture {
            get {
                return this.hasImageCaptureField;
            }
            set {
                this.hasImageCaptureField = value;
            }
        }
        
        /// <remarks/>
        public bool RequiresPhoto {
            get {
                return this.requiresPhotoField;
            }
            set {
                this.requiresPhotoField = value;
            }
        }
        
        /// <remarks/>
        public bool HasDeliveryProtocol {
            get {
                return this.hasDeliveryProtocolField;
            }
            set {
                this.hasDeliveryProtocolField = value;
            }
        }

        /// <remarks/>
        public string DeliveryProtocolConfirmIndexCode {
            get {
                return this.deliveryProtocolConfirmIndexCodeField;
            }
            set {
                this.deliveryProtocolConfirmIndexCodeField = value;
            }
        }

        /// <remarks/>
        public string SourceIndexCode {
            get {
                return this.sourceIndexCodeField;
            }
            set {
                this.sourceIndexCodeField = value;
            }
        }

        /// <remarks/>
        public string TypeIndexCode {
            get {
                return this.typeIndexCodeField;
            }
            set {
                this.typeIndexCodeField = value;
            }
        }

        /// <remarks/>
        public int DocumentResolution {
            get {
                return this.documentResolutionField;
            }
            set {
                this.documentResolutionField = value;
            }
        }

        /// <remarks/>
        public int DocumentImageResolution {
            get {
                return this.documentImageResolutionField;
            }
            set {
                this.documentImageResolutionField = value;
            }
        }

        /// <remarks/>
        public int DocumentQuality {
            get {
                return this.documentQualityField;
            }
            set {
                this.documentQualityField = value;
            }
        }

        /// <remarks/>
        public int DocumentImageQuality {
            get {
                return this.documentImageQualityField;
            }
            set {
                this.documentImageQualityField = value;
            }
        }

        /// <remarks/>
        public int BarcodePDFResolution {
            get {
                return this.barcodePDFResolutionField;
            }
            set {
                this.barcodePDFResolutionField = value;
            }
        }

        /// <remarks/>
        public bool BatchScan {
            get {
                return this.batchScanField;
            }
            set {
                this.batchScanField = value;
            }
        }

        /// <remarks/>
        public string DocumentPixelType {
            get {
                return this.documentPixelTypeField;
            }
            set {
                this.documentPixelTypeField = value;
            }
        }

        /// <remarks/>
        public string DocumentType {
            get {
                return this.documentTypeField;
            }
            set {
                this.documentTypeField = value;
            }
        }

        /// <remarks/>
        public string DocumentSource {
            get {
                return this.documentSourceField;
            }
            set {
                this.documentSourceField = value;
            }
        }

        /// <remarks/>
        public RMWSCheckItem[] CheckItems {
            get {
                return this.checkItemsField;
            }
            set {
                this.checkItemsField = value;
            }
        }
        
        /// <remarks/>
        public RMWSDocType[] DocTypes {
            get {
                return this.docTypesField;
            }
            set {
                this.docTypesField = value;
            }
        }
        
        /// <remarks/>
        public RMWSIndex28[] Indices {
            get {
                return this.indicesField;
            }
            set {
                this.indicesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:RMWSCapture")]
    public partial class RMWSClass31Definition {
        
        private string errorMessageField;
        
        private int numClassesField;
        
        private RMWSClass31[] classesField;
        
        /// <remarks/>
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        /// <remarks/>
        public int numClasses {
            get {
                return this.numClassesField;
            }
            set {
                this.numClassesField = value;
            }
        }
        
        /// <remarks/>
        public RMWSClass31[] Classes {
            get {
                return this.classesField;
            }
            set {
                this.classesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:RMWSCapture")]
    public partial class RMWSClass30 {
        
        private int classIDField;
        
        private string classCodeField;
        
        private string classNameField;
        
        private string classTypeField;
        
        private bool isCaptureField;
        
        private bool hasImageCaptureField;
        
        private bool requiresPhotoField;
        
        private bool hasDeliveryProtocolField;
        
        private string deliveryProtocolConfirmIndexCodeField;

        private string sourceIndexCodeField;

        private string typeIndexCodeField;

        private RMWSCheckItem[] checkItemsField;
        
        private RMWSDocType[] docTypesField;
        
        private RMWSIndex28[] indicesField;
        
        /// <remarks/>
        public int ClassID {
            get {
                return this.classIDField;
            }
            set {
                this.classIDField = value;
            }
        }
        
        /// <remarks/>
        public string ClassCode {
            get {
                return this.classCodeField;
            }
            set {
                this.classCodeField = value;
            }
        }
        
        /// <remarks/>
        public string ClassName {
            get {
                return this.classNameField;
            }
            set {
                this.classNameField = value;
            }
        }
        
        /// <remarks/>
        public string ClassType {
            get {
                return this.classTypeField;
            }
            set {
                this.classTypeField = value;
            }
        }
        
        /// <remarks/>
        public bool IsCapture {
            get {
                return this.isCaptureField;
            }
            set {
                this.isCaptureField = value;
            }
        }
        
        /// <remarks/>
        public bool HasImageCapture {
            get {
                return this.hasImageCaptureField;
            }
            set {
                this.hasImageCaptureField = value;
            }
        }
        
        /// <remarks/>
        public bool RequiresPhoto {
            get {
                return this.requiresPhotoField;
            }
            set {
                this.requiresPhotoField = value;
            }
        }
        
        /// <remarks/>
        public bool HasDeliveryProtocol {
            get {
                return this.hasDeliveryProtocolField;
            }
            set {
                this.hasDeliveryProtocolField = value;
            }
        }
        
        /// <remarks/>
        public string DeliveryProtocolConfirmIndexCode {
            get {
                return this.deliveryProtocolConfirmIndexCodeField;
            }
            set {
                this.deliveryProtocolConfirmIndexCodeField = value;
            }
        }

        /// <remarks/>
        public string SourceIndexCode {
            get {
                return this.sourceIndexCodeField;
            }
            set {
                this.sourceIndexCodeField = value;
            }
        }

        /// <remarks/>
        public string TypeIndexCode {
            get {
                return this.typeIndexCodeField;
            }
            set {
                this.typeIndexCodeField = value;
            }
        }

        /// <remarks/>
        public RMWSCheckItem[] CheckItems {
            get {
                return this.checkItemsField;
            }
            set {
                this.checkItemsField = value;
            }
        }
        
        /// <remarks/>
        public RMWSDocType[] DocTypes {
            get {
                return this.docTypesField;
            }
            set {
                this.docTypesField = value;
            }
        }
        
        /// <remarks/>
        public RMWSIndex28[] Indices {
            get {
                return this.indicesField;
            }
            set {
                this.indicesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:RMWSCapture")]
    public partial class RMWSClass30Definition {
        
        private string errorMessageField;
        
        private int numClassesField;
        
        private RMWSClass30[] classesField;
        
        /// <remarks/>
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        /// <remarks/>
        public int numClasses {
            get {
                return this.numClassesField;
            }
            set {
                this.numClassesField = value;
            }
        }
        
        /// <remarks/>
        public RMWSClass30[] Classes {
            get {
                return this.classesField;
            }
            set {
                this.classesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:RMWSCapture")]
    public partial class RMWSClass29 {
        
        private int classIDField;
        
        private string classCodeField;
        
        private string classNameField;
        
        private string classTypeField;
        
        private bool isCaptureField;
        
        private bool hasImageCaptureField;
        
        private bool requiresPhotoField;
        
        private bool hasDeliveryProtocolField;
        
        private string deliveryProtocolConfirmIndexCodeField;

        private string sourceIndexCodeField;

        private string typeIndexCodeField;

        private RMWSCheckItem[] checkItemsField;
        
        private RMWSDocType[] docTypesField;
        
        private RMWSIndex27[] indicesField;
        
        /// <remarks/>
        public int ClassID {
            get {
                return this.classIDField;
            }
            set {
                this.classIDField = value;
            }
        }
        
        /// <remarks/>
        public string ClassCode {
            get {
                return this.classCodeField;
            }
            set {
                this.classCodeField = value;
            }
        }
        
        /// <remarks/>
        public string ClassName {
            get {
                return this.classNameField;
            }
            set {
                this.classNameField = value;
            }
        }
        
        /// <remarks/>
        public string ClassType {
            get {
                return this.classTypeField;
            }
            set {
                this.classTypeField = value;
            }
        }
        
        /// <remarks/>
        public bool IsCapture {
            get {
                return this.isCaptureField;
            }
            set {
                this.isCaptureField = value;
            }
        }
        
        /// <remarks/>
        public bool HasImageCapture {
            get {
                return this.hasImageCaptureField;
            }
            set {
                this.hasImageCaptureField = value;
            }
        }
        
        /// <remarks/>
        public bool RequiresPhoto {
            get {
                return this.requiresPhotoField;
            }
            set {
                this.requiresPhotoField = value;
            }
        }
        
        /// <remarks/>
        public bool HasDeliveryProtocol {
            get {
                return this.hasDeliveryProtocolField;
            }
            set {
                this.hasDeliveryProtocolField = value;
            }
        }
        
        /// <remarks/>
        public string DeliveryProtocolConfirmIndexCode {
            get {
                return this.deliveryProtocolConfirmIndexCodeField;
            }
            set {
                this.deliveryProtocolConfirmIndexCodeField = value;
            }
        }

        /// <remarks/>
        public string SourceIndexCode {
            get {
                return this.sourceIndexCodeField;
            }
            set {
                this.sourceIndexCodeField = value;
            }
        }

        /// <remarks/>
        public string TypeIndexCode {
            get {
                return this.typeIndexCodeField;
            }
            set {
                this.typeIndexCodeField = value;
            }
        }

        /// <remarks/>
        public RMWSCheckItem[] CheckItems {
            get {
                return this.checkItemsField;
            }
            set {
                this.checkItemsField = value;
            }
        }
        
        /// <remarks/>
        public RMWSDocType[] DocTypes {
            get {
                return this.docTypesField;
            }
            set {
                this.docTypesField = value;
            }
        }
        
        /// <remarks/>
        public RMWSIndex27[] Indices {
            get {
                return this.indicesField;
            }
            set {
                this.indicesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:RMWSCapture")]
    public partial class RMWSClass29Definition {
        
        private string errorMessageField;
        
        private int numClassesField;
        
        private RMWSClass29[] classesField;
        
        /// <remarks/>
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        /// <remarks/>
        public int numClasses {
            get {
                return this.numClassesField;
            }
            set {
                this.numClassesField = value;
            }
        }
        
        /// <remarks/>
        public RMWSClass29[] Classes {
            get {
                return this.classesField;
            }
            set {
                this.classesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:RMWSCapture")]
    public partial class RMWSClass28 {
        
        private int classIDField;
        
        private string classCodeField;
        
        private string classNameField;
        
        private string classTypeField;
        
        private bool isCaptureField;
        
        private bool hasImageCaptureField;
        
        private bool requiresPhotoField;
        
        private bool hasDeliveryProtocolField;
        
        private string deliveryProtocolConfirmIndexCodeField;

        private string sourceIndexCodeField;

        private string typeIndexCodeField;
        
        private RMWSCheckItem[] checkItemsField;
        
        private RMWSDocType[] docTypesField;
        
        private RMWSIndex26[] indicesField;
        
        /// <remarks/>
        public int ClassID {
            get {
                return this.classIDField;
            }
            set {
                this.classIDField = value;
            }
        }
        
        /// <remarks/>
        public string ClassCode {
            get {
                return this.classCodeField;
            }
            set {
                this.classCodeField = value;
            }
        }
        
        /// <remarks/>
        public string ClassName {
            get {
                return this.classNameField;
            }
            set {
                this.classNameField = value;
            }
        }
        
        /// <remarks/>
        public string ClassType {
            get {
                return this.classTypeField;
            }
            set {
                this.classTypeField = value;
            }
        }
        
        /// <remarks/>
        public bool IsCapture {
            get {
                return this.isCaptureField;
            }
            set {
                this.isCaptureField = value;
            }
        }
        
        /// <remarks/>
        public bool HasImageCapture {
            get {
                return this.hasImageCaptureField;
            }
            set {
                this.hasImageCaptureField = value;
            }
        }
        
        /// <remarks/>
        public bool RequiresPhoto {
            get {
                return this.requiresPhotoField;
            }
            set {
                this.requiresPhotoField = value;
            }
        }
        
        /// <remarks/>
        public bool HasDeliveryProtocol {
            get {
                return this.hasDeliveryProtocolField;
            }
            set {
                this.hasDeliveryProtocolField = value;
            }
        }
        
        /// <remarks/>
        public string DeliveryProtocolConfirmIndexCode {
            get {
                return this.deliveryProtocolConfirmIndexCodeField;
            }
            set {
                this.deliveryProtocolConfirmIndexCodeField = value;
            }
        }

        /// <remarks/>
        public string SourceIndexCode {
            get {
                return this.sourceIndexCodeField;
            }
            set {
                this.sourceIndexCodeField = value;
            }
        }

        /// <remarks/>
        public string TypeIndexCode {
            get {
                return this.typeIndexCodeField;
            }
            set {
                this.typeIndexCodeField = value;
            }
        }

        /// <remarks/>
        public RMWSCheckItem[] CheckItems {
            get {
                return this.checkItemsField;
            }
            set {
                this.checkItemsField = value;
            }
        }
        
        /// <remarks/>
        public RMWSDocType[] DocTypes {
            get {
                return this.docTypesField;
            }
            set {
                this.docTypesField = value;
            }
        }
        
        /// <remarks/>
        public RMWSIndex26[] Indices {
            get {
                return this.indicesField;
            }
            set {
                this.indicesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:RMWSCapture")]
    public partial class RMWSClass28Definition {
        
        private string errorMessageField;
        
        private int numClassesField;
        
        private RMWSClass28[] classesField;
        
        /// <remarks/>
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        /// <remarks/>
        public int numClasses {
            get {
                return this.numClassesField;
            }
            set {
                this.numClassesField = value;
            }
        }
        
        /// <remarks/>
        public RMWSClass28[] Classes {
            get {
                return this.classesField;
            }
            set {
                this.classesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:RMWSCapture")]
    public partial class RMWSClass27 {
        
        private int classIDField;
        
        private string classCodeField;
        
        private string classNameField;
        
        private string classTypeField;
        
        private bool isCaptureField;
        
        private bool hasImageCaptureField;
        
        private bool requiresPhotoField;
        
        private bool hasDeliveryProtocolField;
        
        private string deliveryProtocolConfirmIndexCodeField;
        
        private RMWSCheckItem[] checkItemsField;
        
        private RMWSDocType[] docTypesField;
        
        private RMWSIndex26[] indicesField;
        
        /// <remarks/>
        public int ClassID {
            get {
                return this.classIDField;
            }
            set {
                this.classIDField = value;
            }
        }
        
        /// <remarks/>
        public string ClassCode {
            get {
                return this.classCodeField;
            }
            set {
                this.classCodeField = value;
            }
        }
        
        /// <remarks/>
        public string ClassName {
            get {
                return this.classNameField;
            }
            set {
                this.classNameField = value;
            }
        }
        
        /// <remarks/>
        public string ClassType {
            get {
                return this.classTypeField;
            }
            set {
                this.classTypeField = value;
            }
        }
        
        /// <remarks/>
        public bool IsCapture {
            get {
                return this.isCaptureField;
            }
            set {
                this.isCaptureField = value;
            }
        }
        
        /// <remarks/>
        public bool HasImageCapture {
            get {
                return this.hasImageCaptureField;
            }
            set {
                this.hasImageCaptureField = value;
            }
        }
        
        /// <remarks/>
        public bool RequiresPhoto {
            get {
                return this.requiresPhotoField;
            }
            set {
                this.requiresPhotoField = value;
            }
        }
        
        /// <remarks/>
        public bool HasDeliveryProtocol {
            get {
                return this.hasDeliveryProtocolField;
            }
            set {
                this.hasDeliveryProtocolField = value;
            }
        }
        
        /// <remarks/>
        public string DeliveryProtocolConfirmIndexCode {
            get {
                return this.deliveryProtocolConfirmIndexCodeField;
            }
            set {
                this.deliveryProtocolConfirmIndexCodeField = value;
            }
        }
        
        /// <remarks/>
        public RMWSCheckItem[] CheckItems {
            get {
                return this.checkItemsField;
            }
            set {
                this.checkItemsField = value;
            }
        }
        
        /// <remarks/>
        public RMWSDocType[] DocTypes {
            get {
                return this.docTypesField;
            }
            set {
                this.docTypesField = value;
            }
        }
        
        /// <remarks/>
        public RMWSIndex26[] Indices {
            get {
                return this.indicesField;
            }
            set {
                this.indicesField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.9032.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="urn:RMWSCapture")]
    public partial class RMWSClass27Definition {
        
        private string errorMessageField;
        
        private int numClassesField;
        
        private RMWSClass27[] classesField;
        
        /// <remarks/>
        public string ErrorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
        
        /// <remarks/>
        public int numClasses {
            get {
                return this.numClassesField;
            }
            set {
                this.numClassesField = value;
            }
        }
        
        /// <remarks/>
        public RMWSClass27[] Classes {
            get {
                return this.classesField;
            }
            set {
                this.classesField = value;
            }
        }
    }
}
