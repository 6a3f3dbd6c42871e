// Proxy of the portal's file upload web service: a batch's data file goes up in pieces (Upload) that the
// service then joins into one file (Merge). Both answer "OK" on success. Callers set Url to the upload
// service's address.
namespace CybeTro.Capture.Services.ClientUpload {
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="RMFileUploadWSSoap", Namespace="urn:RMFileUploadWS")]
    public class RMFileUploadWS : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMFileUploadWS/Upload", RequestNamespace="urn:RMFileUploadWS", ResponseNamespace="urn:RMFileUploadWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Upload(string fileName, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] byte[] buffer) {
            object[] results = this.Invoke("Upload", new object[] {
                        fileName,
                        buffer});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMFileUploadWS/Merge", RequestNamespace="urn:RMFileUploadWS", ResponseNamespace="urn:RMFileUploadWS", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string Merge(string[] pieces, string fileName) {
            object[] results = this.Invoke("Merge", new object[] {
                        pieces,
                        fileName});
            return ((string)(results[0]));
        }
    }
}
