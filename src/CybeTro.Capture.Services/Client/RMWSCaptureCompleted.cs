// Async plumbing that the web-service proxy in RMWSCapture.cs declares: one completion delegate and one
// event-args class per web method, in the pattern the proxy generator writes beside a proxy.
namespace CybeTro.Capture.Services.Client {

    /// <remarks/>
    public delegate void ConnectivityTestCompletedEventHandler(object sender, ConnectivityTestCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ConnectivityTestCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Holds the call's reply values in the order the service returned them; Result reads only
        /// element 0, so any further elements are ignored.
        /// </summary>
        private object[] results;
        
        /// <summary>
        /// Internal, so only code in this assembly can create it. The exception, cancelled flag and
        /// userState go to AsyncCompletedEventArgs, which exposes them as Error, Cancelled and
        /// UserState.
        /// </summary>
        internal ConnectivityTestCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            // Stores the caller's array reference itself, not a copy, so that same array backs
            // Result for as long as these args live.
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                // Throws a TargetInvocationException wrapping Error when the call failed, or an
                // InvalidOperationException when it was cancelled, so results is read only after a
                // normal completion.
                this.RaiseExceptionIfNecessary();
                // A cast of null to string succeeds, so a null reply surfaces as a null Result; an
                // element of any other type throws InvalidCastException.
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void ValidateUserCompletedEventHandler(object sender, ValidateUserCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ValidateUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Uses the same one-slot layout as ConnectivityTestCompletedEventArgs: index 0 carries the
        /// string the service returned.
        /// </summary>
        private object[] results;
        
        internal ValidateUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            // Each read runs the error check again, so reading Result after a failed validation
            // throws every time. Test Error and Cancelled first to branch without exceptions.
            get {
                this.RaiseExceptionIfNecessary();
                // The string is returned exactly as received, with no trimming and no substitution
                // for null.
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void ValidateUserAndVersionCompletedEventHandler(object sender, ValidateUserAndVersionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class ValidateUserAndVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Takes the same four arguments as the other completion args. A null results array is
        /// accepted here and fails only when Result later indexes it, with a
        /// NullReferenceException.
        /// </summary>
        internal ValidateUserAndVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                // Error is checked before cancellation, so a call that both failed and was
                // cancelled reports the failure. With neither set, the check returns and index 0
                // is read.
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void StationLogMessageCompletedEventHandler(object sender, StationLogMessageCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class StationLogMessageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Private and read only by the Result getter below, so handlers never see the raw array.
        /// </summary>
        private object[] results;
        
        internal StationLogMessageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                // A cancelled log call throws InvalidOperationException here even though Error is
                // null.
                this.RaiseExceptionIfNecessary();
                // Returns whatever string sits first in the reply, which may be null.
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void RegisterStationInformationCompletedEventHandler(object sender, RegisterStationInformationCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RegisterStationInformationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Nothing is validated when these args are built; a failure carried in exception surfaces
        /// only when Result is read.
        /// </summary>
        internal RegisterStationInformationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                // The throw happens before the cast below, so a failed request never reaches the
                // indexing of an array that may be null or empty.
                this.RaiseExceptionIfNecessary();
                // Null passes through the reference cast unchanged.
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetIndexByBatchArrayCompletedEventHandler(object sender, GetIndexByBatchArrayCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetIndexByBatchArrayCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Element 0 holds a whole RMBatchIndex array, stored as a single object inside the outer
        /// object array.
        /// </summary>
        private object[] results;
        
        internal GetIndexByBatchArrayCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMBatchIndex[] Result {
            get {
                // Failure and cancellation are raised before the array is touched, so this getter
                // returns either the stored array or an exception.
                this.RaiseExceptionIfNecessary();
                // The inner array is handed out as stored, not copied. Every read returns the same
                // instance, so edits made by one handler are seen by the next, and a null or
                // zero-length array is passed through unchanged.
                return ((RMBatchIndex[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetLocationNameFromUserCompletedEventHandler(object sender, GetLocationNameFromUserCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetLocationNameFromUserCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// userState is passed on untouched, so a caller running several requests at once can match
        /// this completion to the request that started it.
        /// </summary>
        internal GetLocationNameFromUserCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                this.RaiseExceptionIfNecessary();
                // If element 0 is null, Result is null, not an empty string.
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void RegisterStationCompletedEventHandler(object sender, RegisterStationCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RegisterStationCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Element 0 holds one RMWSCaptureStationRegister object rather than a primitive value.
        /// </summary>
        private object[] results;
        
        internal RegisterStationCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSCaptureStationRegister Result {
            get {
                // Failure and cancellation are checked on every access, not once when the args are
                // built.
                this.RaiseExceptionIfNecessary();
                // A reference cast, so the object is returned as stored and all readers share it;
                // a null element yields null.
                return ((RMWSCaptureStationRegister)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void RegisterStationWithVersionCompletedEventHandler(object sender, RegisterStationWithVersionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class RegisterStationWithVersionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Built the same way as RegisterStationCompletedEventArgs and yields the same result type;
        /// only the delegate and class names differ.
        /// </summary>
        internal RegisterStationWithVersionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSCaptureStationRegister Result {
            get {
                this.RaiseExceptionIfNecessary();
                // Returns the shared RMWSCaptureStationRegister instance from index 0, or null if
                // that slot is null.
                return ((RMWSCaptureStationRegister)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void CaptureVersionCheckCompletedEventHandler(object sender, CaptureVersionCheckCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CaptureVersionCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Keeps the array and passes the error, cancel flag and state to the base class, like
        /// every other completion args in this namespace.
        /// </summary>
        internal CaptureVersionCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                // Reading Result on a failed version check throws, so a handler that only needs to
                // know whether the call worked should test Error instead.
                this.RaiseExceptionIfNecessary();
                // A string reply read from index 0; an element of another type throws
                // InvalidCastException.
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void CaptureDefinitionCheckCompletedEventHandler(object sender, CaptureDefinitionCheckCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CaptureDefinitionCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Element 0 is expected to be a boxed int.
        /// </summary>
        private object[] results;
        
        internal CaptureDefinitionCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public int Result {
            get {
                // Runs before the unbox, so a failed call throws TargetInvocationException instead
                // of failing in the unbox below.
                this.RaiseExceptionIfNecessary();
                // This is unboxing, not conversion. A null element throws NullReferenceException
                // and a boxed long or short throws InvalidCastException; a boxed int 3 gives 3,
                // but a boxed 3L does not.
                return ((int)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void CaptureMaintenanceCheckCompletedEventHandler(object sender, CaptureMaintenanceCheckCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CaptureMaintenanceCheckCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Same layout as the definition check: results carries one boxed int at index 0.
        /// </summary>
        internal CaptureMaintenanceCheckCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                // The result is a value type, so there is no null case: a missing or null reply
                // cannot come back as a value and throws instead.
                return ((int)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetClass24DefinitionCompletedEventHandler(object sender, GetClass24DefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetClass24DefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Like every constructor in this namespace, it stores the reply array and forwards the
        /// rest to AsyncCompletedEventArgs.
        /// </summary>
        internal GetClass24DefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSClass24Definition Result {
            get {
                // Throws before the read on failure or cancellation, so a returned reference
                // always comes from a completed call.
                this.RaiseExceptionIfNecessary();
                // Returns the RMWSClass24Definition reference at index 0 without copying; null
                // stays null.
                return ((RMWSClass24Definition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetClass26DefinitionCompletedEventHandler(object sender, GetClass26DefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetClass26DefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// The same constructor shape as the other Class definition args; only the cast in Result
        /// differs.
        /// </summary>
        internal GetClass26DefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSClass26Definition Result {
            get {
                // A cancelled request throws InvalidOperationException here rather than returning
                // null.
                this.RaiseExceptionIfNecessary();
                // Handlers receive the very RMWSClass26Definition object held in results, so a
                // change made by one is seen by any later reader.
                return ((RMWSClass26Definition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetClass27DefinitionCompletedEventHandler(object sender, GetClass27DefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetClass27DefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Nothing here checks that results has an element; an empty array fails with
        /// IndexOutOfRangeException when Result is read.
        /// </summary>
        internal GetClass27DefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSClass27Definition Result {
            get {
                // Error wins over Cancelled; only when both are clear is index 0 read.
                this.RaiseExceptionIfNecessary();
                // A reference cast of index 0 to RMWSClass27Definition; an element of another type
                // throws InvalidCastException.
                return ((RMWSClass27Definition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetClass28DefinitionCompletedEventHandler(object sender, GetClass28DefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetClass28DefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// One-element reply holder, read through Result only.
        /// </summary>
        private object[] results;
        
        internal GetClass28DefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSClass28Definition Result {
            get {
                // The check runs on every read, so each access to Result of a failed request
                // throws a new exception.
                this.RaiseExceptionIfNecessary();
                // Returns the stored RMWSClass28Definition, or null when index 0 is null.
                return ((RMWSClass28Definition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetClass29DefinitionCompletedEventHandler(object sender, GetClass29DefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetClass29DefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// userState travels unchanged to UserState so a handler can tell apart overlapping
        /// requests.
        /// </summary>
        internal GetClass29DefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSClass29Definition Result {
            get {
                // Guards the read below by raising the stored Error, wrapped, or a cancellation
                // exception.
                this.RaiseExceptionIfNecessary();
                // Returns the RMWSClass29Definition at index 0 without copying.
                return ((RMWSClass29Definition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetClass30DefinitionCompletedEventHandler(object sender, GetClass30DefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetClass30DefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Stores the array reference; later writes to that array by its creator would show through
        /// Result.
        /// </summary>
        internal GetClass30DefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSClass30Definition Result {
            get {
                // Raises on failure or cancellation before touching results.
                this.RaiseExceptionIfNecessary();
                // Cast to RMWSClass30Definition; null passes, another type throws
                // InvalidCastException.
                return ((RMWSClass30Definition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetClass31DefinitionCompletedEventHandler(object sender, GetClass31DefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetClass31DefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Built like the other Class definition args, with the reply array kept as given.
        /// </summary>
        internal GetClass31DefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSClass31Definition Result {
            get {
                // Reading Result on a failed call throws, so check Error first when failure is
                // expected.
                this.RaiseExceptionIfNecessary();
                // Returns the shared RMWSClass31Definition instance, or null.
                return ((RMWSClass31Definition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetSourceDefinitionCompletedEventHandler(object sender, GetSourceDefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSourceDefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Element 0 carries one RMWSSourceDefinition object.
        /// </summary>
        private object[] results;
        
        internal GetSourceDefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSSourceDefinition Result {
            get {
                // No value is returned at all unless the call completed without error or
                // cancellation.
                this.RaiseExceptionIfNecessary();
                // A reference cast, so a null reply gives null and every reader shares the same
                // object.
                return ((RMWSSourceDefinition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetSourceClassTypeDefinitionCompletedEventHandler(object sender, GetSourceClassTypeDefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSourceClassTypeDefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Forwards error, cancellation and state to the base class; only the reply array stays
        /// here.
        /// </summary>
        internal GetSourceClassTypeDefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSSourceClassTypeDefinition Result {
            get {
                // On failure the exception thrown wraps the original Error as its InnerException.
                this.RaiseExceptionIfNecessary();
                // Returns the stored RMWSSourceClassTypeDefinition reference unchanged.
                return ((RMWSSourceClassTypeDefinition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetTypeDefinitionCompletedEventHandler(object sender, GetTypeDefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetTypeDefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Internal constructor, like the rest: handlers can read these args but cannot create
        /// them.
        /// </summary>
        internal GetTypeDefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSTypeDefinition Result {
            get {
                // A cancelled request throws InvalidOperationException rather than returning a
                // partial definition.
                this.RaiseExceptionIfNecessary();
                // Casts index 0 to RMWSTypeDefinition; null stays null.
                return ((RMWSTypeDefinition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetIndexDefinitionCompletedEventHandler(object sender, GetIndexDefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetIndexDefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Keeps the reply array by reference; only its first slot matters.
        /// </summary>
        internal GetIndexDefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSIndexDefinition Result {
            get {
                // Runs on every access, so caching Result in a local avoids repeated checks and
                // exceptions.
                this.RaiseExceptionIfNecessary();
                // Returns the RMWSIndexDefinition from index 0 without copying.
                return ((RMWSIndexDefinition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetListBoxDefinitionCompletedEventHandler(object sender, GetListBoxDefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetListBoxDefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Same construction as the other definition args; nothing is checked until Result is read.
        /// </summary>
        internal GetListBoxDefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSListBoxDefinition Result {
            get {
                // Throws before the cast when the call failed or was cancelled.
                this.RaiseExceptionIfNecessary();
                // An element of the wrong type throws InvalidCastException here; null passes as
                // null.
                return ((RMWSListBoxDefinition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetListBoxRequiredDefinitionCompletedEventHandler(object sender, GetListBoxRequiredDefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetListBoxRequiredDefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Stores the reply array; Result reads only element 0 of it.
        /// </summary>
        internal GetListBoxRequiredDefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSListBoxRequiredDefinition Result {
            get {
                // Error is checked first, then Cancelled; with both clear the read goes ahead.
                this.RaiseExceptionIfNecessary();
                // Returns the stored RMWSListBoxRequiredDefinition, shared with any other reader.
                return ((RMWSListBoxRequiredDefinition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetLinkedListBoxDefinitionCompletedEventHandler(object sender, GetLinkedListBoxDefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetLinkedListBoxDefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Reply array kept as given, with no length check at construction.
        /// </summary>
        internal GetLinkedListBoxDefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSLinkedListBoxDefinition Result {
            get {
                // Guarantees that a failed or cancelled call never yields a value from this
                // getter.
                this.RaiseExceptionIfNecessary();
                // A reference cast to RMWSLinkedListBoxDefinition; a null element gives null.
                return ((RMWSLinkedListBoxDefinition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetLinkedListBoxRelationDefinitionCompletedEventHandler(object sender, GetLinkedListBoxRelationDefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetLinkedListBoxRelationDefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Forwards exception, cancelled and userState to AsyncCompletedEventArgs.
        /// </summary>
        internal GetLinkedListBoxRelationDefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSLinkedListBoxRelationDefinition Result {
            get {
                // A failure surfaces as TargetInvocationException with the original error inside.
                this.RaiseExceptionIfNecessary();
                // Returns the RMWSLinkedListBoxRelationDefinition at index 0 as stored.
                return ((RMWSLinkedListBoxRelationDefinition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetIndex26DefinitionCompletedEventHandler(object sender, GetIndex26DefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetIndex26DefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// The Index26, 27 and 28 args share this exact shape and differ only in the cast type.
        /// </summary>
        internal GetIndex26DefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSIndex26Definition Result {
            get {
                // Throws on failure or cancellation before index 0 is read.
                this.RaiseExceptionIfNecessary();
                // Returns the RMWSIndex26Definition reference, or null.
                return ((RMWSIndex26Definition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetIndex27DefinitionCompletedEventHandler(object sender, GetIndex27DefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetIndex27DefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Stores the reply array reference unchanged.
        /// </summary>
        internal GetIndex27DefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSIndex27Definition Result {
            get {
                // Every read checks again, so a failed call throws on every access to Result.
                this.RaiseExceptionIfNecessary();
                // Cast to RMWSIndex27Definition; an element of the wrong type throws
                // InvalidCastException.
                return ((RMWSIndex27Definition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetIndex28DefinitionCompletedEventHandler(object sender, GetIndex28DefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetIndex28DefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Same construction as the neighbouring Index args.
        /// </summary>
        internal GetIndex28DefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSIndex28Definition Result {
            get {
                // Cancelled requests throw InvalidOperationException here.
                this.RaiseExceptionIfNecessary();
                // Returns the stored RMWSIndex28Definition without copying.
                return ((RMWSIndex28Definition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetCheckItemDefinitionCompletedEventHandler(object sender, GetCheckItemDefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetCheckItemDefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Reply array kept by reference, with element 0 holding the definition object.
        /// </summary>
        internal GetCheckItemDefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSCheckItemDefinition Result {
            get {
                // No definition is returned unless the call finished normally.
                this.RaiseExceptionIfNecessary();
                // A null element passes the reference cast as null.
                return ((RMWSCheckItemDefinition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetCapLocationDefinitionCompletedEventHandler(object sender, GetCapLocationDefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetCapLocationDefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Forwards the failure, cancel flag and user state to the base class.
        /// </summary>
        internal GetCapLocationDefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSCapLocationDefinition Result {
            get {
                // Throws the wrapped Error or a cancellation exception before any read.
                this.RaiseExceptionIfNecessary();
                // Returns the RMWSCapLocationDefinition at index 0, shared with other readers.
                return ((RMWSCapLocationDefinition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetDocTypeDefinitionCompletedEventHandler(object sender, GetDocTypeDefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetDocTypeDefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Internal constructor; the reply array is stored as given.
        /// </summary>
        internal GetDocTypeDefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSDocTypeDefinition Result {
            get {
                // Reading Result after a failure throws, so test Error to avoid exception-driven
                // flow.
                this.RaiseExceptionIfNecessary();
                // Cast to RMWSDocTypeDefinition; null stays null.
                return ((RMWSDocTypeDefinition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetUsersDefinitionCompletedEventHandler(object sender, GetUsersDefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetUsersDefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Element 0 carries one RMWSSourceUserDefinition object.
        /// </summary>
        internal GetUsersDefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSSourceUserDefinition Result {
            get {
                // Guards the read on failure or cancellation.
                this.RaiseExceptionIfNecessary();
                // Returns the stored object without copying, so edits are visible to every reader.
                return ((RMWSSourceUserDefinition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetModulesDefinitionCompletedEventHandler(object sender, GetModulesDefinitionCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetModulesDefinitionCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Same layout as the other definition args: one object in results.
        /// </summary>
        internal GetModulesDefinitionCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSModuleDefinition Result {
            get {
                // A failed call throws TargetInvocationException wrapping Error.
                this.RaiseExceptionIfNecessary();
                // Cast to RMWSModuleDefinition; an element of the wrong type throws
                // InvalidCastException.
                return ((RMWSModuleDefinition)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetSettingsCompletedEventHandler(object sender, GetSettingsCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetSettingsCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Reply array stored by reference; element 0 is the settings object.
        /// </summary>
        internal GetSettingsCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public CaptureSettings Result {
            get {
                // Settings are read only after a normal completion; otherwise this throws.
                this.RaiseExceptionIfNecessary();
                // Returns the CaptureSettings instance as stored, or null, shared by all readers.
                return ((CaptureSettings)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void NewBatchCompletedEventHandler(object sender, NewBatchCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class NewBatchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        /// <summary>
        /// Element 0 is expected to be a boxed long.
        /// </summary>
        private object[] results;
        
        internal NewBatchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public long Result {
            get {
                // Runs before the unbox, so a failed call throws TargetInvocationException instead
                // of failing in the unbox.
                this.RaiseExceptionIfNecessary();
                // Unboxing needs an exact long: a boxed 42L returns 42, while a boxed int 42
                // throws InvalidCastException and null throws NullReferenceException.
                return ((long)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void QueueBatchCompletedEventHandler(object sender, QueueBatchCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class QueueBatchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Same one-string layout as the other string-returning args.
        /// </summary>
        internal QueueBatchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                // A cancelled queue request throws InvalidOperationException here.
                this.RaiseExceptionIfNecessary();
                // Returns the string at index 0 unchanged, possibly null.
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void CheckStatusCompletedEventHandler(object sender, CheckStatusCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CheckStatusCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// The reply array is kept as given; only element 0 is read.
        /// </summary>
        internal CheckStatusCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public string Result {
            get {
                // The check runs on every access, so a failed status call throws on every read of
                // Result.
                this.RaiseExceptionIfNecessary();
                // A null element yields a null Result; a non-string element throws
                // InvalidCastException.
                return ((string)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void CheckStatusArrayCompletedEventHandler(object sender, CheckStatusArrayCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CheckStatusArrayCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Element 0 holds an array of RMWSBatchStatus, nested inside results.
        /// </summary>
        internal CheckStatusArrayCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSBatchStatus[] Result {
            get {
                // Failure or cancellation is raised before the inner array is returned.
                this.RaiseExceptionIfNecessary();
                // The array is returned without copying, so all readers share it. The cast also
                // accepts an array whose element type derives from RMWSBatchStatus, and a null or
                // empty array passes through as is.
                return ((RMWSBatchStatus[])(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void GetLocationMessageCompletedEventHandler(object sender, GetLocationMessageCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class GetLocationMessageCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Stores the reply array; element 0 carries one RMWSCaptureMessage.
        /// </summary>
        internal GetLocationMessageCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public RMWSCaptureMessage Result {
            get {
                // Throws before the read if the call failed or was cancelled.
                this.RaiseExceptionIfNecessary();
                // Returns the stored RMWSCaptureMessage reference, or null.
                return ((RMWSCaptureMessage)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void NewDeliveryProtocolCompletedEventHandler(object sender, NewDeliveryProtocolCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class NewDeliveryProtocolCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Same boxed-long layout as NewBatchCompletedEventArgs.
        /// </summary>
        internal NewDeliveryProtocolCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public long Result {
            get {
                // Raises the stored failure or cancellation before unboxing.
                this.RaiseExceptionIfNecessary();
                // Needs an exact boxed long at index 0; a null element or a boxed int throws
                // instead of converting.
                return ((long)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    public delegate void NewBatchAndObjectCompletedEventHandler(object sender, NewBatchAndObjectCompletedEventArgs e);
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class NewBatchAndObjectCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        /// <summary>
        /// Keeps the reply array; element 0 is expected to be a boxed long.
        /// </summary>
        internal NewBatchAndObjectCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public long Result {
            get {
                // A failure or cancellation is raised here, before the unbox below can run.
                this.RaiseExceptionIfNecessary();
                // Unboxes to long, so an element of another numeric type throws
                // InvalidCastException rather than being widened.
                return ((long)(this.results[0]));
            }
        }
    }
    
}
