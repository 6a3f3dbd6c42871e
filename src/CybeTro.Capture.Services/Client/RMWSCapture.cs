namespace CybeTro.Capture.Services.Client {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.9032.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RMCloneableObject))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RMWSClass))]
    [System.Web.Services.WebServiceBindingAttribute(Name="RMWSCaptureSoap", Namespace="urn:RMWSCapture")]
    public class RMWSCapture : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ConnectivityTestOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback ValidateUserAndVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback StationLogMessageOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterStationInformationOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetIndexByBatchArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLocationNameFromUserOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterStationOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegisterStationWithVersionOperationCompleted;
        
        private System.Threading.SendOrPostCallback CaptureVersionCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback CaptureDefinitionCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback CaptureMaintenanceCheckOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetClass24DefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetClass26DefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetClass27DefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetClass28DefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetClass29DefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetClass30DefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetClass31DefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSourceDefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSourceClassTypeDefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetTypeDefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetIndexDefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListBoxDefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetListBoxRequiredDefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLinkedListBoxDefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLinkedListBoxRelationDefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetIndex26DefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetIndex27DefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetIndex28DefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCheckItemDefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetCapLocationDefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetDocTypeDefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetUsersDefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetModulesDefinitionOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetSettingsOperationCompleted;
        
        private System.Threading.SendOrPostCallback NewBatchOperationCompleted;
        
        private System.Threading.SendOrPostCallback QueueBatchOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckStatusOperationCompleted;
        
        private System.Threading.SendOrPostCallback CheckStatusArrayOperationCompleted;
        
        private System.Threading.SendOrPostCallback GetLocationMessageOperationCompleted;
        
        private System.Threading.SendOrPostCallback NewDeliveryProtocolOperationCompleted;
        
        private System.Threading.SendOrPostCallback NewBatchAndObjectOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;

        /// <remarks/>
        public RMWSCapture() {
            this.Url = global::CybeTro.Capture.Services.Properties.Settings.Default.CybeTro_Capture_Services_Client_RMWSCapture;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }

        /// <remarks/>
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }

        /// <remarks/>
        public event ConnectivityTestCompletedEventHandler ConnectivityTestCompleted;

        /// <remarks/>
        public event ValidateUserCompletedEventHandler ValidateUserCompleted;

        /// <remarks/>
        public event ValidateUserAndVersionCompletedEventHandler ValidateUserAndVersionCompleted;

        /// <remarks/>
        public event StationLogMessageCompletedEventHandler StationLogMessageCompleted;

        /// <remarks/>
        public event RegisterStationInformationCompletedEventHandler RegisterStationInformationCompleted;

        /// <remarks/>
        public event GetIndexByBatchArrayCompletedEventHandler GetIndexByBatchArrayCompleted;

        /// <remarks/>
        public event GetLocationNameFromUserCompletedEventHandler GetLocationNameFromUserCompleted;

        /// <remarks/>
        public event RegisterStationCompletedEventHandler RegisterStationCompleted;

        /// <remarks/>
        public event RegisterStationWithVersionCompletedEventHandler RegisterStationWithVersionCompleted;

        /// <remarks/>
        public event CaptureVersionCheckCompletedEventHandler CaptureVersionCheckCompleted;

        /// <remarks/>
        public event CaptureDefinitionCheckCompletedEventHandler CaptureDefinitionCheckCompleted;

        /// <remarks/>
        public event CaptureMaintenanceCheckCompletedEventHandler CaptureMaintenanceCheckCompleted;

        /// <remarks/>
        public event GetClass24DefinitionCompletedEventHandler GetClass24DefinitionCompleted;

        /// <remarks/>
        public event GetClass26DefinitionCompletedEventHandler GetClass26DefinitionCompleted;

        /// <remarks/>
        public event GetClass27DefinitionCompletedEventHandler GetClass27DefinitionCompleted;

        /// <remarks/>
        public event GetClass28DefinitionCompletedEventHandler GetClass28DefinitionCompleted;

        /// <remarks/>
        public event GetClass29DefinitionCompletedEventHandler GetClass29DefinitionCompleted;

        /// <remarks/>
        public event GetClass30DefinitionCompletedEventHandler GetClass30DefinitionCompleted;

        /// <remarks/>
        public event GetClass31DefinitionCompletedEventHandler GetClass31DefinitionCompleted;

        /// <remarks/>
        public event GetSourceDefinitionCompletedEventHandler GetSourceDefinitionCompleted;

        /// <remarks/>
        public event GetSourceClassTypeDefinitionCompletedEventHandler GetSourceClassTypeDefinitionCompleted;

        /// <remarks/>
        public event GetTypeDefinitionCompletedEventHandler GetTypeDefinitionCompleted;

        /// <remarks/>
        public event GetIndexDefinitionCompletedEventHandler GetIndexDefinitionCompleted;

        /// <remarks/>
        public event GetListBoxDefinitionCompletedEventHandler GetListBoxDefinitionCompleted;

        /// <remarks/>
        public event GetListBoxRequiredDefinitionCompletedEventHandler GetListBoxRequiredDefinitionCompleted;

        /// <remarks/>
        public event GetLinkedListBoxDefinitionCompletedEventHandler GetLinkedListBoxDefinitionCompleted;

        /// <remarks/>
        public event GetLinkedListBoxRelationDefinitionCompletedEventHandler GetLinkedListBoxRelationDefinitionCompleted;

        /// <remarks/>
        public event GetIndex26DefinitionCompletedEventHandler GetIndex26DefinitionCompleted;

        /// <remarks/>
        public event GetIndex27DefinitionCompletedEventHandler GetIndex27DefinitionCompleted;

        /// <remarks/>
        public event GetIndex28DefinitionCompletedEventHandler GetIndex28DefinitionCompleted;

        /// <remarks/>
        public event GetCheckItemDefinitionCompletedEventHandler GetCheckItemDefinitionCompleted;

        /// <remarks/>
        public event GetCapLocationDefinitionCompletedEventHandler GetCapLocationDefinitionCompleted;

        /// <remarks/>
        public event GetDocTypeDefinitionCompletedEventHandler GetDocTypeDefinitionCompleted;

        /// <remarks/>
        public event GetUsersDefinitionCompletedEventHandler GetUsersDefinitionCompleted;

        /// <remarks/>
        public event GetModulesDefinitionCompletedEventHandler GetModulesDefinitionCompleted;

        /// <remarks/>
        public event GetSettingsCompletedEventHandler GetSettingsCompleted;

        /// <remarks/>
        public event NewBatchCompletedEventHandler NewBatchCompleted;

        /// <remarks/>
        public event QueueBatchCompletedEventHandler QueueBatchCompleted;

        /// <remarks/>
        public event CheckStatusCompletedEventHandler CheckStatusCompleted;

        /// <remarks/>
        public event CheckStatusArrayCompletedEventHandler CheckStatusArrayCompleted;

        /// <remarks/>
        public event GetLocationMessageCompletedEventHandler GetLocationMessageCompleted;

        /// <remarks/>
        public event NewDeliveryProtocolCompletedEventHandler NewDeliveryProtocolCompleted;

        /// <remarks/>
        public event NewBatchAndObjectCompletedEventHandler NewBatchAndObjectCompleted;
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/ConnectivityTest", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ConnectivityTest(string message) {
            object[] results = this.Invoke("ConnectivityTest", new object[] {
                        message});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ConnectivityTestAsync(string message) {
            this.ConnectivityTestAsync(message, null);
        }
        
        /// <remarks/>
        public void ConnectivityTestAsync(string message, object userState) {
            if ((this.ConnectivityTestOperationCompleted == null)) {
                this.ConnectivityTestOperationCompleted = new System.Threading.SendOrPostCallback(this.OnConnectivityTestOperationCompleted);
            }
            this.InvokeAsync("ConnectivityTest", new object[] {
                        message}, this.ConnectivityTestOperationCompleted, userState);
        }
        
        private void OnConnectivityTestOperationCompleted(object arg) {
            if ((this.ConnectivityTestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ConnectivityTestCompleted(this, new ConnectivityTestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/ValidateUser", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ValidateUser(string userName, string userPWD) {
            object[] results = this.Invoke("ValidateUser", new object[] {
                        userName,
                        userPWD});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ValidateUserAsync(string userName, string userPWD) {
            this.ValidateUserAsync(userName, userPWD, null);
        }
        
        /// <remarks/>
        public void ValidateUserAsync(string userName, string userPWD, object userState) {
            if ((this.ValidateUserOperationCompleted == null)) {
                this.ValidateUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateUserOperationCompleted);
            }
            this.InvokeAsync("ValidateUser", new object[] {
                        userName,
                        userPWD}, this.ValidateUserOperationCompleted, userState);
        }
        
        private void OnValidateUserOperationCompleted(object arg) {
            if ((this.ValidateUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateUserCompleted(this, new ValidateUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/ValidateUserAndVersion", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string ValidateUserAndVersion(string userName, string userPWD, string version) {
            object[] results = this.Invoke("ValidateUserAndVersion", new object[] {
                        userName,
                        userPWD,
                        version});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void ValidateUserAndVersionAsync(string userName, string userPWD, string version) {
            this.ValidateUserAndVersionAsync(userName, userPWD, version, null);
        }
        
        /// <remarks/>
        public void ValidateUserAndVersionAsync(string userName, string userPWD, string version, object userState) {
            if ((this.ValidateUserAndVersionOperationCompleted == null)) {
                this.ValidateUserAndVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnValidateUserAndVersionOperationCompleted);
            }
            this.InvokeAsync("ValidateUserAndVersion", new object[] {
                        userName,
                        userPWD,
                        version}, this.ValidateUserAndVersionOperationCompleted, userState);
        }
        
        private void OnValidateUserAndVersionOperationCompleted(object arg) {
            if ((this.ValidateUserAndVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ValidateUserAndVersionCompleted(this, new ValidateUserAndVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/StationLogMessage", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string StationLogMessage(long stationID, int messageID, string message) {
            object[] results = this.Invoke("StationLogMessage", new object[] {
                        stationID,
                        messageID,
                        message});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void StationLogMessageAsync(long stationID, int messageID, string message) {
            this.StationLogMessageAsync(stationID, messageID, message, null);
        }
        
        /// <remarks/>
        public void StationLogMessageAsync(long stationID, int messageID, string message, object userState) {
            if ((this.StationLogMessageOperationCompleted == null)) {
                this.StationLogMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnStationLogMessageOperationCompleted);
            }
            this.InvokeAsync("StationLogMessage", new object[] {
                        stationID,
                        messageID,
                        message}, this.StationLogMessageOperationCompleted, userState);
        }
        
        private void OnStationLogMessageOperationCompleted(object arg) {
            if ((this.StationLogMessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.StationLogMessageCompleted(this, new StationLogMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/RegisterStationInformation", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string RegisterStationInformation(string userName, string userPWD, long stationID, string serialNumber, string deviceName, string version, string encryptionVersion) {
            object[] results = this.Invoke("RegisterStationInformation", new object[] {
                        userName,
                        userPWD,
                        stationID,
                        serialNumber,
                        deviceName,
                        version,
                        encryptionVersion});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterStationInformationAsync(string userName, string userPWD, long stationID, string serialNumber, string deviceName, string version, string encryptionVersion) {
            this.RegisterStationInformationAsync(userName, userPWD, stationID, serialNumber, deviceName, version, encryptionVersion, null);
        }
        
        /// <remarks/>
        public void RegisterStationInformationAsync(string userName, string userPWD, long stationID, string serialNumber, string deviceName, string version, string encryptionVersion, object userState) {
            if ((this.RegisterStationInformationOperationCompleted == null)) {
                this.RegisterStationInformationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterStationInformationOperationCompleted);
            }
            this.InvokeAsync("RegisterStationInformation", new object[] {
                        userName,
                        userPWD,
                        stationID,
                        serialNumber,
                        deviceName,
                        version,
                        encryptionVersion}, this.RegisterStationInformationOperationCompleted, userState);
        }
        
        private void OnRegisterStationInformationOperationCompleted(object arg) {
            if ((this.RegisterStationInformationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterStationInformationCompleted(this, new RegisterStationInformationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetIndexByBatchArray", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMBatchIndex[] GetIndexByBatchArray(string userName, string userPWD, string[] indexCodes, long[] batchIDs) {
            object[] results = this.Invoke("GetIndexByBatchArray", new object[] {
                        userName,
                        userPWD,
                        indexCodes,
                        batchIDs});
            return ((RMBatchIndex[])(results[0]));
        }
        
        /// <remarks/>
        public void GetIndexByBatchArrayAsync(string userName, string userPWD, string[] indexCodes, long[] batchIDs) {
            this.GetIndexByBatchArrayAsync(userName, userPWD, indexCodes, batchIDs, null);
        }
        
        /// <remarks/>
        public void GetIndexByBatchArrayAsync(string userName, string userPWD, string[] indexCodes, long[] batchIDs, object userState) {
            if ((this.GetIndexByBatchArrayOperationCompleted == null)) {
                this.GetIndexByBatchArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIndexByBatchArrayOperationCompleted);
            }
            this.InvokeAsync("GetIndexByBatchArray", new object[] {
                        userName,
                        userPWD,
                        indexCodes,
                        batchIDs}, this.GetIndexByBatchArrayOperationCompleted, userState);
        }
        
        private void OnGetIndexByBatchArrayOperationCompleted(object arg) {
            if ((this.GetIndexByBatchArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetIndexByBatchArrayCompleted(this, new GetIndexByBatchArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetLocationNameFromUser", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string GetLocationNameFromUser(string userName, string userPWD) {
            object[] results = this.Invoke("GetLocationNameFromUser", new object[] {
                        userName,
                        userPWD});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetLocationNameFromUserAsync(string userName, string userPWD) {
            this.GetLocationNameFromUserAsync(userName, userPWD, null);
        }
        
        /// <remarks/>
        public void GetLocationNameFromUserAsync(string userName, string userPWD, object userState) {
            if ((this.GetLocationNameFromUserOperationCompleted == null)) {
                this.GetLocationNameFromUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLocationNameFromUserOperationCompleted);
            }
            this.InvokeAsync("GetLocationNameFromUser", new object[] {
                        userName,
                        userPWD}, this.GetLocationNameFromUserOperationCompleted, userState);
        }
        
        private void OnGetLocationNameFromUserOperationCompleted(object arg) {
            if ((this.GetLocationNameFromUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLocationNameFromUserCompleted(this, new GetLocationNameFromUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/RegisterStation", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSCaptureStationRegister RegisterStation(string userName, string userPWD, string macAddress, string stationName, int hasWebCam) {
            object[] results = this.Invoke("RegisterStation", new object[] {
                        userName,
                        userPWD,
                        macAddress,
                        stationName,
                        hasWebCam});
            return ((RMWSCaptureStationRegister)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterStationAsync(string userName, string userPWD, string macAddress, string stationName, int hasWebCam) {
            this.RegisterStationAsync(userName, userPWD, macAddress, stationName, hasWebCam, null);
        }
        
        /// <remarks/>
        public void RegisterStationAsync(string userName, string userPWD, string macAddress, string stationName, int hasWebCam, object userState) {
            if ((this.RegisterStationOperationCompleted == null)) {
                this.RegisterStationOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterStationOperationCompleted);
            }
            this.InvokeAsync("RegisterStation", new object[] {
                        userName,
                        userPWD,
                        macAddress,
                        stationName,
                        hasWebCam}, this.RegisterStationOperationCompleted, userState);
        }
        
        private void OnRegisterStationOperationCompleted(object arg) {
            if ((this.RegisterStationCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterStationCompleted(this, new RegisterStationCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/RegisterStationWithVersion", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSCaptureStationRegister RegisterStationWithVersion(string userName, string userPWD, string macAddress, string stationName, int hasWebCam, string versionCode) {
            object[] results = this.Invoke("RegisterStationWithVersion", new object[] {
                        userName,
                        userPWD,
                        macAddress,
                        stationName,
                        hasWebCam,
                        versionCode});
            return ((RMWSCaptureStationRegister)(results[0]));
        }
        
        /// <remarks/>
        public void RegisterStationWithVersionAsync(string userName, string userPWD, string macAddress, string stationName, int hasWebCam, string versionCode) {
            this.RegisterStationWithVersionAsync(userName, userPWD, macAddress, stationName, hasWebCam, versionCode, null);
        }
        
        /// <remarks/>
        public void RegisterStationWithVersionAsync(string userName, string userPWD, string macAddress, string stationName, int hasWebCam, string versionCode, object userState) {
            if ((this.RegisterStationWithVersionOperationCompleted == null)) {
                this.RegisterStationWithVersionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegisterStationWithVersionOperationCompleted);
            }
            this.InvokeAsync("RegisterStationWithVersion", new object[] {
                        userName,
                        userPWD,
                        macAddress,
                        stationName,
                        hasWebCam,
                        versionCode}, this.RegisterStationWithVersionOperationCompleted, userState);
        }
        
        private void OnRegisterStationWithVersionOperationCompleted(object arg) {
            if ((this.RegisterStationWithVersionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegisterStationWithVersionCompleted(this, new RegisterStationWithVersionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/CaptureVersionCheck", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CaptureVersionCheck(long stationID, string versionCode) {
            object[] results = this.Invoke("CaptureVersionCheck", new object[] {
                        stationID,
                        versionCode});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CaptureVersionCheckAsync(long stationID, string versionCode) {
            this.CaptureVersionCheckAsync(stationID, versionCode, null);
        }
        
        /// <remarks/>
        public void CaptureVersionCheckAsync(long stationID, string versionCode, object userState) {
            if ((this.CaptureVersionCheckOperationCompleted == null)) {
                this.CaptureVersionCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCaptureVersionCheckOperationCompleted);
            }
            this.InvokeAsync("CaptureVersionCheck", new object[] {
                        stationID,
                        versionCode}, this.CaptureVersionCheckOperationCompleted, userState);
        }
        
        private void OnCaptureVersionCheckOperationCompleted(object arg) {
            if ((this.CaptureVersionCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CaptureVersionCheckCompleted(this, new CaptureVersionCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/CaptureDefinitionCheck", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CaptureDefinitionCheck(long stationID, int definitionID) {
            object[] results = this.Invoke("CaptureDefinitionCheck", new object[] {
                        stationID,
                        definitionID});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void CaptureDefinitionCheckAsync(long stationID, int definitionID) {
            this.CaptureDefinitionCheckAsync(stationID, definitionID, null);
        }
        
        /// <remarks/>
        public void CaptureDefinitionCheckAsync(long stationID, int definitionID, object userState) {
            if ((this.CaptureDefinitionCheckOperationCompleted == null)) {
                this.CaptureDefinitionCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCaptureDefinitionCheckOperationCompleted);
            }
            this.InvokeAsync("CaptureDefinitionCheck", new object[] {
                        stationID,
                        definitionID}, this.CaptureDefinitionCheckOperationCompleted, userState);
        }
        
        private void OnCaptureDefinitionCheckOperationCompleted(object arg) {
            if ((this.CaptureDefinitionCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CaptureDefinitionCheckCompleted(this, new CaptureDefinitionCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/CaptureMaintenanceCheck", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public int CaptureMaintenanceCheck(long stationID, int definitionID) {
            object[] results = this.Invoke("CaptureMaintenanceCheck", new object[] {
                        stationID,
                        definitionID});
            return ((int)(results[0]));
        }
        
        /// <remarks/>
        public void CaptureMaintenanceCheckAsync(long stationID, int definitionID) {
            this.CaptureMaintenanceCheckAsync(stationID, definitionID, null);
        }
        
        /// <remarks/>
        public void CaptureMaintenanceCheckAsync(long stationID, int definitionID, object userState) {
            if ((this.CaptureMaintenanceCheckOperationCompleted == null)) {
                this.CaptureMaintenanceCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCaptureMaintenanceCheckOperationCompleted);
            }
            this.InvokeAsync("CaptureMaintenanceCheck", new object[] {
                        stationID,
                        definitionID}, this.CaptureMaintenanceCheckOperationCompleted, userState);
        }
        
        private void OnCaptureMaintenanceCheckOperationCompleted(object arg) {
            if ((this.CaptureMaintenanceCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CaptureMaintenanceCheckCompleted(this, new CaptureMaintenanceCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetClass24Definition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSClass24Definition GetClass24Definition(string userName, string userPWD, string classCode) {
            object[] results = this.Invoke("GetClass24Definition", new object[] {
                        userName,
                        userPWD,
                        classCode});
            return ((RMWSClass24Definition)(results[0]));
        }
        
        /// <remarks/>
        public void GetClass24DefinitionAsync(string userName, string userPWD, string classCode) {
            this.GetClass24DefinitionAsync(userName, userPWD, classCode, null);
        }
        
        /// <remarks/>
        public void GetClass24DefinitionAsync(string userName, string userPWD, string classCode, object userState) {
            if ((this.GetClass24DefinitionOperationCompleted == null)) {
                this.GetClass24DefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClass24DefinitionOperationCompleted);
            }
            this.InvokeAsync("GetClass24Definition", new object[] {
                        userName,
                        userPWD,
                        classCode}, this.GetClass24DefinitionOperationCompleted, userState);
        }
        
        private void OnGetClass24DefinitionOperationCompleted(object arg) {
            if ((this.GetClass24DefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClass24DefinitionCompleted(this, new GetClass24DefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetClass26Definition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSClass26Definition GetClass26Definition(string userName, string userPWD, string classCode) {
            object[] results = this.Invoke("GetClass26Definition", new object[] {
                        userName,
                        userPWD,
                        classCode});
            return ((RMWSClass26Definition)(results[0]));
        }
        
        /// <remarks/>
        public void GetClass26DefinitionAsync(string userName, string userPWD, string classCode) {
            this.GetClass26DefinitionAsync(userName, userPWD, classCode, null);
        }
        
        /// <remarks/>
        public void GetClass26DefinitionAsync(string userName, string userPWD, string classCode, object userState) {
            if ((this.GetClass26DefinitionOperationCompleted == null)) {
                this.GetClass26DefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClass26DefinitionOperationCompleted);
            }
            this.InvokeAsync("GetClass26Definition", new object[] {
                        userName,
                        userPWD,
                        classCode}, this.GetClass26DefinitionOperationCompleted, userState);
        }
        
        private void OnGetClass26DefinitionOperationCompleted(object arg) {
            if ((this.GetClass26DefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClass26DefinitionCompleted(this, new GetClass26DefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetClass27Definition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSClass27Definition GetClass27Definition(string userName, string userPWD, string classCode) {
            object[] results = this.Invoke("GetClass27Definition", new object[] {
                        userName,
                        userPWD,
                        classCode});
            return ((RMWSClass27Definition)(results[0]));
        }
        
        /// <remarks/>
        public void GetClass27DefinitionAsync(string userName, string userPWD, string classCode) {
            this.GetClass27DefinitionAsync(userName, userPWD, classCode, null);
        }
        
        /// <remarks/>
        public void GetClass27DefinitionAsync(string userName, string userPWD, string classCode, object userState) {
            if ((this.GetClass27DefinitionOperationCompleted == null)) {
                this.GetClass27DefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClass27DefinitionOperationCompleted);
            }
            this.InvokeAsync("GetClass27Definition", new object[] {
                        userName,
                        userPWD,
                        classCode}, this.GetClass27DefinitionOperationCompleted, userState);
        }
        
        private void OnGetClass27DefinitionOperationCompleted(object arg) {
            if ((this.GetClass27DefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClass27DefinitionCompleted(this, new GetClass27DefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetClass28Definition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSClass28Definition GetClass28Definition(string userName, string userPWD, string classCode) {
            object[] results = this.Invoke("GetClass28Definition", new object[] {
                        userName,
                        userPWD,
                        classCode});
            return ((RMWSClass28Definition)(results[0]));
        }
        
        /// <remarks/>
        public void GetClass28DefinitionAsync(string userName, string userPWD, string classCode) {
            this.GetClass28DefinitionAsync(userName, userPWD, classCode, null);
        }
        
        /// <remarks/>
        public void GetClass28DefinitionAsync(string userName, string userPWD, string classCode, object userState) {
            if ((this.GetClass28DefinitionOperationCompleted == null)) {
                this.GetClass28DefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClass28DefinitionOperationCompleted);
            }
            this.InvokeAsync("GetClass28Definition", new object[] {
                        userName,
                        userPWD,
                        classCode}, this.GetClass28DefinitionOperationCompleted, userState);
        }
        
        private void OnGetClass28DefinitionOperationCompleted(object arg) {
            if ((this.GetClass28DefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClass28DefinitionCompleted(this, new GetClass28DefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetClass29Definition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSClass29Definition GetClass29Definition(string userName, string userPWD, string classCode) {
            object[] results = this.Invoke("GetClass29Definition", new object[] {
                        userName,
                        userPWD,
                        classCode});
            return ((RMWSClass29Definition)(results[0]));
        }
        
        /// <remarks/>
        public void GetClass29DefinitionAsync(string userName, string userPWD, string classCode) {
            this.GetClass29DefinitionAsync(userName, userPWD, classCode, null);
        }
        
        /// <remarks/>
        public void GetClass29DefinitionAsync(string userName, string userPWD, string classCode, object userState) {
            if ((this.GetClass29DefinitionOperationCompleted == null)) {
                this.GetClass29DefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClass29DefinitionOperationCompleted);
            }
            this.InvokeAsync("GetClass29Definition", new object[] {
                        userName,
                        userPWD,
                        classCode}, this.GetClass29DefinitionOperationCompleted, userState);
        }
        
        private void OnGetClass29DefinitionOperationCompleted(object arg) {
            if ((this.GetClass29DefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClass29DefinitionCompleted(this, new GetClass29DefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetClass30Definition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSClass30Definition GetClass30Definition(string userName, string userPWD, string classCode) {
            object[] results = this.Invoke("GetClass30Definition", new object[] {
                        userName,
                        userPWD,
                        classCode});
            return ((RMWSClass30Definition)(results[0]));
        }
        
        /// <remarks/>
        public void GetClass30DefinitionAsync(string userName, string userPWD, string classCode) {
            this.GetClass30DefinitionAsync(userName, userPWD, classCode, null);
        }
        
        /// <remarks/>
        public void GetClass30DefinitionAsync(string userName, string userPWD, string classCode, object userState) {
            if ((this.GetClass30DefinitionOperationCompleted == null)) {
                this.GetClass30DefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClass30DefinitionOperationCompleted);
            }
            this.InvokeAsync("GetClass30Definition", new object[] {
                        userName,
                        userPWD,
                        classCode}, this.GetClass30DefinitionOperationCompleted, userState);
        }
        
        private void OnGetClass30DefinitionOperationCompleted(object arg) {
            if ((this.GetClass30DefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClass30DefinitionCompleted(this, new GetClass30DefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetClass31Definition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSClass31Definition GetClass31Definition(string userName, string userPWD, string classCode) {
            object[] results = this.Invoke("GetClass31Definition", new object[] {
                        userName,
                        userPWD,
                        classCode});
            return ((RMWSClass31Definition)(results[0]));
        }
        
        /// <remarks/>
        public void GetClass31DefinitionAsync(string userName, string userPWD, string classCode) {
            this.GetClass31DefinitionAsync(userName, userPWD, classCode, null);
        }
        
        /// <remarks/>
        public void GetClass31DefinitionAsync(string userName, string userPWD, string classCode, object userState) {
            if ((this.GetClass31DefinitionOperationCompleted == null)) {
                this.GetClass31DefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClass31DefinitionOperationCompleted);
            }
            this.InvokeAsync("GetClass31Definition", new object[] {
                        userName,
                        userPWD,
                        classCode}, this.GetClass31DefinitionOperationCompleted, userState);
        }
        
        private void OnGetClass31DefinitionOperationCompleted(object arg) {
            if ((this.GetClass31DefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClass31DefinitionCompleted(this, new GetClass31DefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetSourceDefinition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSSourceDefinition GetSourceDefinition(string userName, string userPWD, string sourceCode) {
            object[] results = this.Invoke("GetSourceDefinition", new object[] {
                        userName,
                        userPWD,
                        sourceCode});
            return ((RMWSSourceDefinition)(results[0]));
        }
        
        /// <remarks/>
        public void GetSourceDefinitionAsync(string userName, string userPWD, string sourceCode) {
            this.GetSourceDefinitionAsync(userName, userPWD, sourceCode, null);
        }
        
        /// <remarks/>
        public void GetSourceDefinitionAsync(string userName, string userPWD, string sourceCode, object userState) {
            if ((this.GetSourceDefinitionOperationCompleted == null)) {
                this.GetSourceDefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSourceDefinitionOperationCompleted);
            }
            this.InvokeAsync("GetSourceDefinition", new object[] {
                        userName,
                        userPWD,
                        sourceCode}, this.GetSourceDefinitionOperationCompleted, userState);
        }
        
        private void OnGetSourceDefinitionOperationCompleted(object arg) {
            if ((this.GetSourceDefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSourceDefinitionCompleted(this, new GetSourceDefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetSourceClassTypeDefinition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSSourceClassTypeDefinition GetSourceClassTypeDefinition(string userName, string userPWD) {
            object[] results = this.Invoke("GetSourceClassTypeDefinition", new object[] {
                        userName,
                        userPWD});
            return ((RMWSSourceClassTypeDefinition)(results[0]));
        }
        
        /// <remarks/>
        public void GetSourceClassTypeDefinitionAsync(string userName, string userPWD) {
            this.GetSourceClassTypeDefinitionAsync(userName, userPWD, null);
        }
        
        /// <remarks/>
        public void GetSourceClassTypeDefinitionAsync(string userName, string userPWD, object userState) {
            if ((this.GetSourceClassTypeDefinitionOperationCompleted == null)) {
                this.GetSourceClassTypeDefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSourceClassTypeDefinitionOperationCompleted);
            }
            this.InvokeAsync("GetSourceClassTypeDefinition", new object[] {
                        userName,
                        userPWD}, this.GetSourceClassTypeDefinitionOperationCompleted, userState);
        }
        
        private void OnGetSourceClassTypeDefinitionOperationCompleted(object arg) {
            if ((this.GetSourceClassTypeDefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSourceClassTypeDefinitionCompleted(this, new GetSourceClassTypeDefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetTypeDefinition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSTypeDefinition GetTypeDefinition(string userName, string userPWD, string typeCode) {
            object[] results = this.Invoke("GetTypeDefinition", new object[] {
                        userName,
                        userPWD,
                        typeCode});
            return ((RMWSTypeDefinition)(results[0]));
        }
        
        /// <remarks/>
        public void GetTypeDefinitionAsync(string userName, string userPWD, string typeCode) {
            this.GetTypeDefinitionAsync(userName, userPWD, typeCode, null);
        }
        
        /// <remarks/>
        public void GetTypeDefinitionAsync(string userName, string userPWD, string typeCode, object userState) {
            if ((this.GetTypeDefinitionOperationCompleted == null)) {
                this.GetTypeDefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTypeDefinitionOperationCompleted);
            }
            this.InvokeAsync("GetTypeDefinition", new object[] {
                        userName,
                        userPWD,
                        typeCode}, this.GetTypeDefinitionOperationCompleted, userState);
        }
        
        private void OnGetTypeDefinitionOperationCompleted(object arg) {
            if ((this.GetTypeDefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTypeDefinitionCompleted(this, new GetTypeDefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetIndexDefinition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSIndexDefinition GetIndexDefinition(string userName, string userPWD, string indexCode) {
            object[] results = this.Invoke("GetIndexDefinition", new object[] {
                        userName,
                        userPWD,
                        indexCode});
            return ((RMWSIndexDefinition)(results[0]));
        }
        
        /// <remarks/>
        public void GetIndexDefinitionAsync(string userName, string userPWD, string indexCode) {
            this.GetIndexDefinitionAsync(userName, userPWD, indexCode, null);
        }
        
        /// <remarks/>
        public void GetIndexDefinitionAsync(string userName, string userPWD, string indexCode, object userState) {
            if ((this.GetIndexDefinitionOperationCompleted == null)) {
                this.GetIndexDefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIndexDefinitionOperationCompleted);
            }
            this.InvokeAsync("GetIndexDefinition", new object[] {
                        userName,
                        userPWD,
                        indexCode}, this.GetIndexDefinitionOperationCompleted, userState);
        }
        
        private void OnGetIndexDefinitionOperationCompleted(object arg) {
            if ((this.GetIndexDefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetIndexDefinitionCompleted(this, new GetIndexDefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetListBoxDefinition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSListBoxDefinition GetListBoxDefinition(string userName, string userPWD, int listBoxID) {
            object[] results = this.Invoke("GetListBoxDefinition", new object[] {
                        userName,
                        userPWD,
                        listBoxID});
            return ((RMWSListBoxDefinition)(results[0]));
        }
        
        /// <remarks/>
        public void GetListBoxDefinitionAsync(string userName, string userPWD, int listBoxID) {
            this.GetListBoxDefinitionAsync(userName, userPWD, listBoxID, null);
        }
        
        /// <remarks/>
        public void GetListBoxDefinitionAsync(string userName, string userPWD, int listBoxID, object userState) {
            if ((this.GetListBoxDefinitionOperationCompleted == null)) {
                this.GetListBoxDefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListBoxDefinitionOperationCompleted);
            }
            this.InvokeAsync("GetListBoxDefinition", new object[] {
                        userName,
                        userPWD,
                        listBoxID}, this.GetListBoxDefinitionOperationCompleted, userState);
        }
        
        private void OnGetListBoxDefinitionOperationCompleted(object arg) {
            if ((this.GetListBoxDefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListBoxDefinitionCompleted(this, new GetListBoxDefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetListBoxRequiredDefinition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSListBoxRequiredDefinition GetListBoxRequiredDefinition(string userName, string userPWD) {
            object[] results = this.Invoke("GetListBoxRequiredDefinition", new object[] {
                        userName,
                        userPWD});
            return ((RMWSListBoxRequiredDefinition)(results[0]));
        }
        
        /// <remarks/>
        public void GetListBoxRequiredDefinitionAsync(string userName, string userPWD) {
            this.GetListBoxRequiredDefinitionAsync(userName, userPWD, null);
        }
        
        /// <remarks/>
        public void GetListBoxRequiredDefinitionAsync(string userName, string userPWD, object userState) {
            if ((this.GetListBoxRequiredDefinitionOperationCompleted == null)) {
                this.GetListBoxRequiredDefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetListBoxRequiredDefinitionOperationCompleted);
            }
            this.InvokeAsync("GetListBoxRequiredDefinition", new object[] {
                        userName,
                        userPWD}, this.GetListBoxRequiredDefinitionOperationCompleted, userState);
        }
        
        private void OnGetListBoxRequiredDefinitionOperationCompleted(object arg) {
            if ((this.GetListBoxRequiredDefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetListBoxRequiredDefinitionCompleted(this, new GetListBoxRequiredDefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetLinkedListBoxDefinition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSLinkedListBoxDefinition GetLinkedListBoxDefinition(string userName, string userPWD, int linkedListBoxID) {
            object[] results = this.Invoke("GetLinkedListBoxDefinition", new object[] {
                        userName,
                        userPWD,
                        linkedListBoxID});
            return ((RMWSLinkedListBoxDefinition)(results[0]));
        }
        
        /// <remarks/>
        public void GetLinkedListBoxDefinitionAsync(string userName, string userPWD, int linkedListBoxID) {
            this.GetLinkedListBoxDefinitionAsync(userName, userPWD, linkedListBoxID, null);
        }
        
        /// <remarks/>
        public void GetLinkedListBoxDefinitionAsync(string userName, string userPWD, int linkedListBoxID, object userState) {
            if ((this.GetLinkedListBoxDefinitionOperationCompleted == null)) {
                this.GetLinkedListBoxDefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLinkedListBoxDefinitionOperationCompleted);
            }
            this.InvokeAsync("GetLinkedListBoxDefinition", new object[] {
                        userName,
                        userPWD,
                        linkedListBoxID}, this.GetLinkedListBoxDefinitionOperationCompleted, userState);
        }
        
        private void OnGetLinkedListBoxDefinitionOperationCompleted(object arg) {
            if ((this.GetLinkedListBoxDefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLinkedListBoxDefinitionCompleted(this, new GetLinkedListBoxDefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetLinkedListBoxRelationDefinition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSLinkedListBoxRelationDefinition GetLinkedListBoxRelationDefinition(string userName, string userPWD, int relationID) {
            object[] results = this.Invoke("GetLinkedListBoxRelationDefinition", new object[] {
                        userName,
                        userPWD,
                        relationID});
            return ((RMWSLinkedListBoxRelationDefinition)(results[0]));
        }
        
        /// <remarks/>
        public void GetLinkedListBoxRelationDefinitionAsync(string userName, string userPWD, int relationID) {
            this.GetLinkedListBoxRelationDefinitionAsync(userName, userPWD, relationID, null);
        }
        
        /// <remarks/>
        public void GetLinkedListBoxRelationDefinitionAsync(string userName, string userPWD, int relationID, object userState) {
            if ((this.GetLinkedListBoxRelationDefinitionOperationCompleted == null)) {
                this.GetLinkedListBoxRelationDefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLinkedListBoxRelationDefinitionOperationCompleted);
            }
            this.InvokeAsync("GetLinkedListBoxRelationDefinition", new object[] {
                        userName,
                        userPWD,
                        relationID}, this.GetLinkedListBoxRelationDefinitionOperationCompleted, userState);
        }
        
        private void OnGetLinkedListBoxRelationDefinitionOperationCompleted(object arg) {
            if ((this.GetLinkedListBoxRelationDefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLinkedListBoxRelationDefinitionCompleted(this, new GetLinkedListBoxRelationDefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetIndex26Definition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSIndex26Definition GetIndex26Definition(string userName, string userPWD, string indexCode) {
            object[] results = this.Invoke("GetIndex26Definition", new object[] {
                        userName,
                        userPWD,
                        indexCode});
            return ((RMWSIndex26Definition)(results[0]));
        }
        
        /// <remarks/>
        public void GetIndex26DefinitionAsync(string userName, string userPWD, string indexCode) {
            this.GetIndex26DefinitionAsync(userName, userPWD, indexCode, null);
        }
        
        /// <remarks/>
        public void GetIndex26DefinitionAsync(string userName, string userPWD, string indexCode, object userState) {
            if ((this.GetIndex26DefinitionOperationCompleted == null)) {
                this.GetIndex26DefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIndex26DefinitionOperationCompleted);
            }
            this.InvokeAsync("GetIndex26Definition", new object[] {
                        userName,
                        userPWD,
                        indexCode}, this.GetIndex26DefinitionOperationCompleted, userState);
        }
        
        private void OnGetIndex26DefinitionOperationCompleted(object arg) {
            if ((this.GetIndex26DefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetIndex26DefinitionCompleted(this, new GetIndex26DefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetIndex27Definition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSIndex27Definition GetIndex27Definition(string userName, string userPWD, string indexCode) {
            object[] results = this.Invoke("GetIndex27Definition", new object[] {
                        userName,
                        userPWD,
                        indexCode});
            return ((RMWSIndex27Definition)(results[0]));
        }
        
        /// <remarks/>
        public void GetIndex27DefinitionAsync(string userName, string userPWD, string indexCode) {
            this.GetIndex27DefinitionAsync(userName, userPWD, indexCode, null);
        }
        
        /// <remarks/>
        public void GetIndex27DefinitionAsync(string userName, string userPWD, string indexCode, object userState) {
            if ((this.GetIndex27DefinitionOperationCompleted == null)) {
                this.GetIndex27DefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIndex27DefinitionOperationCompleted);
            }
            this.InvokeAsync("GetIndex27Definition", new object[] {
                        userName,
                        userPWD,
                        indexCode}, this.GetIndex27DefinitionOperationCompleted, userState);
        }
        
        private void OnGetIndex27DefinitionOperationCompleted(object arg) {
            if ((this.GetIndex27DefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetIndex27DefinitionCompleted(this, new GetIndex27DefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetIndex28Definition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSIndex28Definition GetIndex28Definition(string userName, string userPWD, string indexCode) {
            object[] results = this.Invoke("GetIndex28Definition", new object[] {
                        userName,
                        userPWD,
                        indexCode});
            return ((RMWSIndex28Definition)(results[0]));
        }
        
        /// <remarks/>
        public void GetIndex28DefinitionAsync(string userName, string userPWD, string indexCode) {
            this.GetIndex28DefinitionAsync(userName, userPWD, indexCode, null);
        }
        
        /// <remarks/>
        public void GetIndex28DefinitionAsync(string userName, string userPWD, string indexCode, object userState) {
            if ((this.GetIndex28DefinitionOperationCompleted == null)) {
                this.GetIndex28DefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIndex28DefinitionOperationCompleted);
            }
            this.InvokeAsync("GetIndex28Definition", new object[] {
                        userName,
                        userPWD,
                        indexCode}, this.GetIndex28DefinitionOperationCompleted, userState);
        }
        
        private void OnGetIndex28DefinitionOperationCompleted(object arg) {
            if ((this.GetIndex28DefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetIndex28DefinitionCompleted(this, new GetIndex28DefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetCheckItemDefinition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSCheckItemDefinition GetCheckItemDefinition(string userName, string userPWD, string checkItemCode) {
            object[] results = this.Invoke("GetCheckItemDefinition", new object[] {
                        userName,
                        userPWD,
                        checkItemCode});
            return ((RMWSCheckItemDefinition)(results[0]));
        }
        
        /// <remarks/>
        public void GetCheckItemDefinitionAsync(string userName, string userPWD, string checkItemCode) {
            this.GetCheckItemDefinitionAsync(userName, userPWD, checkItemCode, null);
        }
        
        /// <remarks/>
        public void GetCheckItemDefinitionAsync(string userName, string userPWD, string checkItemCode, object userState) {
            if ((this.GetCheckItemDefinitionOperationCompleted == null)) {
                this.GetCheckItemDefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCheckItemDefinitionOperationCompleted);
            }
            this.InvokeAsync("GetCheckItemDefinition", new object[] {
                        userName,
                        userPWD,
                        checkItemCode}, this.GetCheckItemDefinitionOperationCompleted, userState);
        }
        
        private void OnGetCheckItemDefinitionOperationCompleted(object arg) {
            if ((this.GetCheckItemDefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCheckItemDefinitionCompleted(this, new GetCheckItemDefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetCapLocationDefinition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSCapLocationDefinition GetCapLocationDefinition(string userName, string userPWD, bool includeCaptureWeb) {
            object[] results = this.Invoke("GetCapLocationDefinition", new object[] {
                        userName,
                        userPWD,
                        includeCaptureWeb});
            return ((RMWSCapLocationDefinition)(results[0]));
        }
        
        /// <remarks/>
        public void GetCapLocationDefinitionAsync(string userName, string userPWD, bool includeCaptureWeb) {
            this.GetCapLocationDefinitionAsync(userName, userPWD, includeCaptureWeb, null);
        }
        
        /// <remarks/>
        public void GetCapLocationDefinitionAsync(string userName, string userPWD, bool includeCaptureWeb, object userState) {
            if ((this.GetCapLocationDefinitionOperationCompleted == null)) {
                this.GetCapLocationDefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCapLocationDefinitionOperationCompleted);
            }
            this.InvokeAsync("GetCapLocationDefinition", new object[] {
                        userName,
                        userPWD,
                        includeCaptureWeb}, this.GetCapLocationDefinitionOperationCompleted, userState);
        }
        
        private void OnGetCapLocationDefinitionOperationCompleted(object arg) {
            if ((this.GetCapLocationDefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCapLocationDefinitionCompleted(this, new GetCapLocationDefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetDocTypeDefinition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSDocTypeDefinition GetDocTypeDefinition(string userName, string userPWD, string docTypeCode) {
            object[] results = this.Invoke("GetDocTypeDefinition", new object[] {
                        userName,
                        userPWD,
                        docTypeCode});
            return ((RMWSDocTypeDefinition)(results[0]));
        }
        
        /// <remarks/>
        public void GetDocTypeDefinitionAsync(string userName, string userPWD, string docTypeCode) {
            this.GetDocTypeDefinitionAsync(userName, userPWD, docTypeCode, null);
        }
        
        /// <remarks/>
        public void GetDocTypeDefinitionAsync(string userName, string userPWD, string docTypeCode, object userState) {
            if ((this.GetDocTypeDefinitionOperationCompleted == null)) {
                this.GetDocTypeDefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetDocTypeDefinitionOperationCompleted);
            }
            this.InvokeAsync("GetDocTypeDefinition", new object[] {
                        userName,
                        userPWD,
                        docTypeCode}, this.GetDocTypeDefinitionOperationCompleted, userState);
        }
        
        private void OnGetDocTypeDefinitionOperationCompleted(object arg) {
            if ((this.GetDocTypeDefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetDocTypeDefinitionCompleted(this, new GetDocTypeDefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetUsersDefinition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSSourceUserDefinition GetUsersDefinition(string userName, string userPWD, long stationID) {
            object[] results = this.Invoke("GetUsersDefinition", new object[] {
                        userName,
                        userPWD,
                        stationID});
            return ((RMWSSourceUserDefinition)(results[0]));
        }
        
        /// <remarks/>
        public void GetUsersDefinitionAsync(string userName, string userPWD, long stationID) {
            this.GetUsersDefinitionAsync(userName, userPWD, stationID, null);
        }
        
        /// <remarks/>
        public void GetUsersDefinitionAsync(string userName, string userPWD, long stationID, object userState) {
            if ((this.GetUsersDefinitionOperationCompleted == null)) {
                this.GetUsersDefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetUsersDefinitionOperationCompleted);
            }
            this.InvokeAsync("GetUsersDefinition", new object[] {
                        userName,
                        userPWD,
                        stationID}, this.GetUsersDefinitionOperationCompleted, userState);
        }
        
        private void OnGetUsersDefinitionOperationCompleted(object arg) {
            if ((this.GetUsersDefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetUsersDefinitionCompleted(this, new GetUsersDefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetModulesDefinition", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSModuleDefinition GetModulesDefinition(string userName, string userPWD, string moduleURL) {
            object[] results = this.Invoke("GetModulesDefinition", new object[] {
                        userName,
                        userPWD,
                        moduleURL});
            return ((RMWSModuleDefinition)(results[0]));
        }
        
        /// <remarks/>
        public void GetModulesDefinitionAsync(string userName, string userPWD, string moduleURL) {
            this.GetModulesDefinitionAsync(userName, userPWD, moduleURL, null);
        }
        
        /// <remarks/>
        public void GetModulesDefinitionAsync(string userName, string userPWD, string moduleURL, object userState) {
            if ((this.GetModulesDefinitionOperationCompleted == null)) {
                this.GetModulesDefinitionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetModulesDefinitionOperationCompleted);
            }
            this.InvokeAsync("GetModulesDefinition", new object[] {
                        userName,
                        userPWD,
                        moduleURL}, this.GetModulesDefinitionOperationCompleted, userState);
        }
        
        private void OnGetModulesDefinitionOperationCompleted(object arg) {
            if ((this.GetModulesDefinitionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetModulesDefinitionCompleted(this, new GetModulesDefinitionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetSettings", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public CaptureSettings GetSettings(string userName, string userPWD) {
            object[] results = this.Invoke("GetSettings", new object[] {
                        userName,
                        userPWD});
            return ((CaptureSettings)(results[0]));
        }
        
        /// <remarks/>
        public void GetSettingsAsync(string userName, string userPWD) {
            this.GetSettingsAsync(userName, userPWD, null);
        }
        
        /// <remarks/>
        public void GetSettingsAsync(string userName, string userPWD, object userState) {
            if ((this.GetSettingsOperationCompleted == null)) {
                this.GetSettingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSettingsOperationCompleted);
            }
            this.InvokeAsync("GetSettings", new object[] {
                        userName,
                        userPWD}, this.GetSettingsOperationCompleted, userState);
        }
        
        private void OnGetSettingsOperationCompleted(object arg) {
            if ((this.GetSettingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetSettingsCompleted(this, new GetSettingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/NewBatch", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long NewBatch(string userName, string userPWD, long stationID, int classID) {
            object[] results = this.Invoke("NewBatch", new object[] {
                        userName,
                        userPWD,
                        stationID,
                        classID});
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void NewBatchAsync(string userName, string userPWD, long stationID, int classID) {
            this.NewBatchAsync(userName, userPWD, stationID, classID, null);
        }
        
        /// <remarks/>
        public void NewBatchAsync(string userName, string userPWD, long stationID, int classID, object userState) {
            if ((this.NewBatchOperationCompleted == null)) {
                this.NewBatchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNewBatchOperationCompleted);
            }
            this.InvokeAsync("NewBatch", new object[] {
                        userName,
                        userPWD,
                        stationID,
                        classID}, this.NewBatchOperationCompleted, userState);
        }
        
        private void OnNewBatchOperationCompleted(object arg) {
            if ((this.NewBatchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NewBatchCompleted(this, new NewBatchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/QueueBatch", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string QueueBatch(string userName, string userPWD, long batchID) {
            object[] results = this.Invoke("QueueBatch", new object[] {
                        userName,
                        userPWD,
                        batchID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void QueueBatchAsync(string userName, string userPWD, long batchID) {
            this.QueueBatchAsync(userName, userPWD, batchID, null);
        }
        
        /// <remarks/>
        public void QueueBatchAsync(string userName, string userPWD, long batchID, object userState) {
            if ((this.QueueBatchOperationCompleted == null)) {
                this.QueueBatchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQueueBatchOperationCompleted);
            }
            this.InvokeAsync("QueueBatch", new object[] {
                        userName,
                        userPWD,
                        batchID}, this.QueueBatchOperationCompleted, userState);
        }
        
        private void OnQueueBatchOperationCompleted(object arg) {
            if ((this.QueueBatchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.QueueBatchCompleted(this, new QueueBatchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/CheckStatus", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public string CheckStatus(string userName, string userPWD, long batchID) {
            object[] results = this.Invoke("CheckStatus", new object[] {
                        userName,
                        userPWD,
                        batchID});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void CheckStatusAsync(string userName, string userPWD, long batchID) {
            this.CheckStatusAsync(userName, userPWD, batchID, null);
        }
        
        /// <remarks/>
        public void CheckStatusAsync(string userName, string userPWD, long batchID, object userState) {
            if ((this.CheckStatusOperationCompleted == null)) {
                this.CheckStatusOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckStatusOperationCompleted);
            }
            this.InvokeAsync("CheckStatus", new object[] {
                        userName,
                        userPWD,
                        batchID}, this.CheckStatusOperationCompleted, userState);
        }
        
        private void OnCheckStatusOperationCompleted(object arg) {
            if ((this.CheckStatusCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckStatusCompleted(this, new CheckStatusCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/CheckStatusArray", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSBatchStatus[] CheckStatusArray(string userName, string userPWD, long[] batchIDs) {
            object[] results = this.Invoke("CheckStatusArray", new object[] {
                        userName,
                        userPWD,
                        batchIDs});
            return ((RMWSBatchStatus[])(results[0]));
        }
        
        /// <remarks/>
        public void CheckStatusArrayAsync(string userName, string userPWD, long[] batchIDs) {
            this.CheckStatusArrayAsync(userName, userPWD, batchIDs, null);
        }
        
        /// <remarks/>
        public void CheckStatusArrayAsync(string userName, string userPWD, long[] batchIDs, object userState) {
            if ((this.CheckStatusArrayOperationCompleted == null)) {
                this.CheckStatusArrayOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCheckStatusArrayOperationCompleted);
            }
            this.InvokeAsync("CheckStatusArray", new object[] {
                        userName,
                        userPWD,
                        batchIDs}, this.CheckStatusArrayOperationCompleted, userState);
        }
        
        private void OnCheckStatusArrayOperationCompleted(object arg) {
            if ((this.CheckStatusArrayCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CheckStatusArrayCompleted(this, new CheckStatusArrayCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/GetLocationMessage", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public RMWSCaptureMessage GetLocationMessage(long stationID) {
            object[] results = this.Invoke("GetLocationMessage", new object[] {
                        stationID});
            return ((RMWSCaptureMessage)(results[0]));
        }
        
        /// <remarks/>
        public void GetLocationMessageAsync(long stationID) {
            this.GetLocationMessageAsync(stationID, null);
        }
        
        /// <remarks/>
        public void GetLocationMessageAsync(long stationID, object userState) {
            if ((this.GetLocationMessageOperationCompleted == null)) {
                this.GetLocationMessageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetLocationMessageOperationCompleted);
            }
            this.InvokeAsync("GetLocationMessage", new object[] {
                        stationID}, this.GetLocationMessageOperationCompleted, userState);
        }
        
        private void OnGetLocationMessageOperationCompleted(object arg) {
            if ((this.GetLocationMessageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetLocationMessageCompleted(this, new GetLocationMessageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/NewDeliveryProtocol", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long NewDeliveryProtocol(string userName, string userPWD, long stationID, string batchIDs) {
            object[] results = this.Invoke("NewDeliveryProtocol", new object[] {
                        userName,
                        userPWD,
                        stationID,
                        batchIDs});
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void NewDeliveryProtocolAsync(string userName, string userPWD, long stationID, string batchIDs) {
            this.NewDeliveryProtocolAsync(userName, userPWD, stationID, batchIDs, null);
        }
        
        /// <remarks/>
        public void NewDeliveryProtocolAsync(string userName, string userPWD, long stationID, string batchIDs, object userState) {
            if ((this.NewDeliveryProtocolOperationCompleted == null)) {
                this.NewDeliveryProtocolOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNewDeliveryProtocolOperationCompleted);
            }
            this.InvokeAsync("NewDeliveryProtocol", new object[] {
                        userName,
                        userPWD,
                        stationID,
                        batchIDs}, this.NewDeliveryProtocolOperationCompleted, userState);
        }
        
        private void OnNewDeliveryProtocolOperationCompleted(object arg) {
            if ((this.NewDeliveryProtocolCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NewDeliveryProtocolCompleted(this, new NewDeliveryProtocolCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("urn:RMWSCapture/NewBatchAndObject", RequestNamespace="urn:RMWSCapture", ResponseNamespace="urn:RMWSCapture", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        public long NewBatchAndObject(string userName, string userPWD, long stationID, int classID, string indices) {
            object[] results = this.Invoke("NewBatchAndObject", new object[] {
                        userName,
                        userPWD,
                        stationID,
                        classID,
                        indices});
            return ((long)(results[0]));
        }
        
        /// <remarks/>
        public void NewBatchAndObjectAsync(string userName, string userPWD, long stationID, int classID, string indices) {
            this.NewBatchAndObjectAsync(userName, userPWD, stationID, classID, indices, null);
        }
        
        /// <remarks/>
        public void NewBatchAndObjectAsync(string userName, string userPWD, long stationID, int classID, string indices, object userState) {
            if ((this.NewBatchAndObjectOperationCompleted == null)) {
                this.NewBatchAndObjectOperationCompleted = new System.Threading.SendOrPostCallback(this.OnNewBatchAndObjectOperationCompleted);
            }
            this.InvokeAsync("NewBatchAndObject", new object[] {
                        userName,
                        userPWD,
                        stationID,
                        classID,
                        indices}, this.NewBatchAndObjectOperationCompleted, userState);
        }
        
        private void OnNewBatchAndObjectOperationCompleted(object arg) {
            if ((this.NewBatchAndObjectCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.NewBatchAndObjectCompleted(this, new NewBatchAndObjectCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
}
