/*
 * Client-side proxy methods that send RPC-encoded SOAP requests to a remote key server and return
 * each reply as a single string. The operations cover jobs, users and employees, job stages and
 * notes, reminders, and event data. Every operation has the same shape. A blocking method packs
 * its arguments into an object array in signature order and calls Invoke. Async overloads lazily
 * create a cached completion callback and call InvokeAsync, and a private handler turns the raw
 * completion arguments into an operation-specific Completed event. Those callback fields and
 * events are per-instance state, shared by every asynchronous call of the same operation.
 */
namespace uk.co.RenbeFen.KeyServer
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    public partial class IKeyServerservice : System.Web.Services.Protocols.SoapHttpClientProtocol {
                
        /// <remarks/>
        public void getIOSjobAsync(string job) {
            // Forwards a null userState, so the completion event carries no caller token. Callers
            // that need to tell overlapping requests apart, or to cancel one through CancelAsync,
            // should use the overload that takes userState.
            this.getIOSjobAsync(job, null);
        }
        
        /// <remarks/>
        public void getIOSjobAsync(string job, object userState) {
            // The delegate is built on the first asynchronous call and cached in the field. Later
            // calls reuse it rather than allocating a new one, and the same field serves every
            // getIOSjob request made through this instance.
            if ((this.getIOSjobOperationCompleted == null)) {
                this.getIOSjobOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIOSjobOperationCompleted);
            }
            // InvokeAsync sends the request without blocking and posts the completion to the
            // synchronization context that was current at this call, so a call started on a UI
            // thread has its handler run on that thread. The operation name must match a method of
            // this class carrying the SOAP attribute, because the framework finds the
            // serialization mapping by that name.
            this.InvokeAsync("getIOSjob", new object[] {
                        job}, this.getIOSjobOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs once the asynchronous request ends, whether it succeeded, failed or was cancelled.
        /// The framework hands it an InvokeCompletedEventArgs, which is why the cast below is
        /// expected to hold.
        /// </summary>
        private void OngetIOSjobOperationCompleted(object arg) {
            // With no subscriber, the reply and any error are dropped without notice. Code that
            // needs the result must attach to getIOSjobCompleted before starting the call.
            if ((this.getIOSjobCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied unchanged into the typed
                // arguments. A transport or SOAP fault therefore reaches subscribers through Error
                // instead of being thrown on this thread.
                this.getIOSjobCompleted(this, new getIOSjobCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#updIOSjob", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string updIOSjob(string job, string Jobtype, string CustomerTitle, string CustomerForename, string CustomerSurname, string CompanyName, string CustomerPhone, string CustomerWork, string CustomerFax, string CustomerMobile, string CustomerEMail, string CustomerAddr1, string CustomerAddr2, string CustomerAddr3, string CustomerAddr4, string CustomerPostcode, string KeyTag, string VehicleModel, string VehicleRegNo, string VehicleVIN, string user) {
            // The twenty-one values go out in exactly the order of the method's parameters, which
            // is how RPC encoding pairs each value with its parameter element. Swapping two
            // entries would, for example, send the forename under the surname element with no
            // error raised. Null strings are handed to the serializer as they are.
            object[] results = this.Invoke("updIOSjob", new object[] {
                        job,
                        Jobtype,
                        CustomerTitle,
                        CustomerForename,
                        CustomerSurname,
                        CompanyName,
                        CustomerPhone,
                        CustomerWork,
                        CustomerFax,
                        CustomerMobile,
                        CustomerEMail,
                        CustomerAddr1,
                        CustomerAddr2,
                        CustomerAddr3,
                        CustomerAddr4,
                        CustomerPostcode,
                        KeyTag,
                        VehicleModel,
                        VehicleRegNo,
                        VehicleVIN,
                        user});
            // The reply is the first element of the results array, the one named return by the
            // attribute above. A null return element gives null, and a non-string value would make
            // the cast throw InvalidCastException.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void updIOSjobAsync(string job, string Jobtype, string CustomerTitle, string CustomerForename, string CustomerSurname, string CompanyName, string CustomerPhone, string CustomerWork, string CustomerFax, string CustomerMobile, string CustomerEMail, string CustomerAddr1, string CustomerAddr2, string CustomerAddr3, string CustomerAddr4, string CustomerPostcode, string KeyTag, string VehicleModel, string VehicleRegNo, string VehicleVIN, string user) {
            // Passes the same twenty-one arguments in the same order as the blocking call, plus a
            // null userState.
            this.updIOSjobAsync(job, Jobtype, CustomerTitle, CustomerForename, CustomerSurname, CompanyName, CustomerPhone, CustomerWork, CustomerFax, CustomerMobile, CustomerEMail, CustomerAddr1, CustomerAddr2, CustomerAddr3, CustomerAddr4, CustomerPostcode, KeyTag, VehicleModel, VehicleRegNo, VehicleVIN, user, null);
        }
        
        /// <remarks/>
        public void updIOSjobAsync(string job, string Jobtype, string CustomerTitle, string CustomerForename, string CustomerSurname, string CompanyName, string CustomerPhone, string CustomerWork, string CustomerFax, string CustomerMobile, string CustomerEMail, string CustomerAddr1, string CustomerAddr2, string CustomerAddr3, string CustomerAddr4, string CustomerPostcode, string KeyTag, string VehicleModel, string VehicleRegNo, string VehicleVIN, string user, object userState) {
            // Lazily creates and caches the completion delegate for updIOSjob, shared by every
            // asynchronous update made through this instance.
            if ((this.updIOSjobOperationCompleted == null)) {
                this.updIOSjobOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdIOSjobOperationCompleted);
            }
            // The argument order must stay in step with the blocking updIOSjob. Both calls use
            // that method's parameter layout, looked up by the operation name, to build the
            // encoded message.
            this.InvokeAsync("updIOSjob", new object[] {
                        job,
                        Jobtype,
                        CustomerTitle,
                        CustomerForename,
                        CustomerSurname,
                        CompanyName,
                        CustomerPhone,
                        CustomerWork,
                        CustomerFax,
                        CustomerMobile,
                        CustomerEMail,
                        CustomerAddr1,
                        CustomerAddr2,
                        CustomerAddr3,
                        CustomerAddr4,
                        CustomerPostcode,
                        KeyTag,
                        VehicleModel,
                        VehicleRegNo,
                        VehicleVIN,
                        user}, this.updIOSjobOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for asynchronous updIOSjob calls, invoked by the framework on the
        /// captured synchronization context.
        /// </summary>
        private void OnupdIOSjobOperationCompleted(object arg) {
            // Skips all work when nothing is subscribed, so an update's reply or failure is lost
            // unless a handler is attached beforehand.
            if ((this.updIOSjobCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw results in the update-specific event arguments so subscribers can
                // read the server's reply string with its Error and Cancelled state.
                this.updIOSjobCompleted(this, new updIOSjobCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getUserslist", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getUserslist() {
            // An empty argument array is passed because the operation has no parameters; the
            // request carries only the operation element.
            object[] results = this.Invoke("getUserslist", new object[0]);
            // Returns the server's reply unchanged. The client does no parsing, so any structure
            // inside the string is for the caller to interpret.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getUserslistAsync() {
            // Delegates with a null userState, leaving the completion event without a caller
            // token.
            this.getUserslistAsync(null);
        }
        
        /// <remarks/>
        public void getUserslistAsync(object userState) {
            // Creates the getUserslist completion delegate only once per instance and reuses it
            // afterwards.
            if ((this.getUserslistOperationCompleted == null)) {
                this.getUserslistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetUserslistOperationCompleted);
            }
            // Starts the parameterless request in the background. Control returns at once, and the
            // outcome arrives later through getUserslistCompleted.
            this.InvokeAsync("getUserslist", new object[0], this.getUserslistOperationCompleted, userState);
        }
        
        /// <summary>
        /// Framework callback for asynchronous getUserslist calls.
        /// </summary>
        private void OngetUserslistOperationCompleted(object arg) {
            // Raising the event is conditional, so an unsubscribed call completes without any
            // visible effect.
            if ((this.getUserslistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the completion details through unchanged, including any error, inside
                // getUserslist-specific arguments.
                this.getUserslistCompleted(this, new getUserslistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getIOSEmployeeslist", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getIOSEmployeeslist() {
            // Blocks the calling thread until the server replies or the proxy's Timeout elapses. A
            // SOAP fault surfaces as a SoapException and a transport failure as a WebException.
            object[] results = this.Invoke("getIOSEmployeeslist", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getIOSEmployeeslistAsync() {
            // Forwards to the full overload with a null userState.
            this.getIOSEmployeeslistAsync(null);
        }
        
        /// <remarks/>
        public void getIOSEmployeeslistAsync(object userState) {
            // Lazily builds the cached delegate for asynchronous getIOSEmployeeslist completions.
            if ((this.getIOSEmployeeslistOperationCompleted == null)) {
                this.getIOSEmployeeslistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIOSEmployeeslistOperationCompleted);
            }
            // Sends the request with no arguments; the result is delivered to
            // getIOSEmployeeslistCompleted.
            this.InvokeAsync("getIOSEmployeeslist", new object[0], this.getIOSEmployeeslistOperationCompleted, userState);
        }
        
        /// <summary>
        /// Invoked when an asynchronous getIOSEmployeeslist request finishes, fails or is
        /// cancelled.
        /// </summary>
        private void OngetIOSEmployeeslistOperationCompleted(object arg) {
            if ((this.getIOSEmployeeslistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Only subscribers attached at this moment receive the result; handlers added
                // later miss it.
                this.getIOSEmployeeslistCompleted(this, new getIOSEmployeeslistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getIOSEmployeeslistExtra", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getIOSEmployeeslistExtra() {
            // This is a different operation name from getIOSEmployeeslist, so the server handles
            // it as a separate call even though the client side is identical: no arguments and a
            // string reply.
            object[] results = this.Invoke("getIOSEmployeeslistExtra", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getIOSEmployeeslistExtraAsync() {
            // Uses a null userState, so simultaneous calls cannot be distinguished in the
            // completion event.
            this.getIOSEmployeeslistExtraAsync(null);
        }
        
        /// <remarks/>
        public void getIOSEmployeeslistExtraAsync(object userState) {
            // Caches the completion delegate for this operation on first use.
            if ((this.getIOSEmployeeslistExtraOperationCompleted == null)) {
                this.getIOSEmployeeslistExtraOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIOSEmployeeslistExtraOperationCompleted);
            }
            // Dispatches the parameterless request in the background and returns immediately.
            this.InvokeAsync("getIOSEmployeeslistExtra", new object[0], this.getIOSEmployeeslistExtraOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for getIOSEmployeeslistExtra, receiving the framework's completion
        /// arguments.
        /// </summary>
        private void OngetIOSEmployeeslistExtraOperationCompleted(object arg) {
            if ((this.getIOSEmployeeslistExtraCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Rewraps the results into the event arguments specific to this operation before
                // raising the event.
                this.getIOSEmployeeslistExtraCompleted(this, new getIOSEmployeeslistExtraCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getIOSEmployeeslistWS", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getIOSEmployeeslistWS(string WS) {
            // WS is the only argument and is sent as-is. The client does no checking of its value,
            // so null or empty strings reach the server unchanged.
            object[] results = this.Invoke("getIOSEmployeeslistWS", new object[] {
                        WS});
            // Takes the single return value as the reply string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getIOSEmployeeslistWSAsync(string WS) {
            // Passes WS through with a null userState.
            this.getIOSEmployeeslistWSAsync(WS, null);
        }
        
        /// <remarks/>
        public void getIOSEmployeeslistWSAsync(string WS, object userState) {
            // Creates the completion delegate for getIOSEmployeeslistWS on the first asynchronous
            // call and reuses it afterwards.
            if ((this.getIOSEmployeeslistWSOperationCompleted == null)) {
                this.getIOSEmployeeslistWSOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIOSEmployeeslistWSOperationCompleted);
            }
            // WS is wrapped in a one-element array, matching the single parameter of the blocking
            // method whose mapping the framework uses.
            this.InvokeAsync("getIOSEmployeeslistWS", new object[] {
                        WS}, this.getIOSEmployeeslistWSOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the outcome of an asynchronous getIOSEmployeeslistWS request.
        /// </summary>
        private void OngetIOSEmployeeslistWSOperationCompleted(object arg) {
            if ((this.getIOSEmployeeslistWSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Any error stays inside the event arguments rather than being thrown here.
                this.getIOSEmployeeslistWSCompleted(this, new getIOSEmployeeslistWSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getIOSEmployeeslistExtraWS", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getIOSEmployeeslistExtraWS(string WS) {
            // Same single-argument layout as getIOSEmployeeslistWS, but under its own operation
            // name and SOAP action, so the server treats it as a distinct request.
            object[] results = this.Invoke("getIOSEmployeeslistExtraWS", new object[] {
                        WS});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getIOSEmployeeslistExtraWSAsync(string WS) {
            // Forwards WS with no caller token.
            this.getIOSEmployeeslistExtraWSAsync(WS, null);
        }
        
        /// <remarks/>
        public void getIOSEmployeeslistExtraWSAsync(string WS, object userState) {
            // Initialises the cached completion delegate for this operation only when it is still
            // null.
            if ((this.getIOSEmployeeslistExtraWSOperationCompleted == null)) {
                this.getIOSEmployeeslistExtraWSOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIOSEmployeeslistExtraWSOperationCompleted);
            }
            // Sends WS in the background; the reply is raised on
            // getIOSEmployeeslistExtraWSCompleted.
            this.InvokeAsync("getIOSEmployeeslistExtraWS", new object[] {
                        WS}, this.getIOSEmployeeslistExtraWSOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for asynchronous getIOSEmployeeslistExtraWS calls.
        /// </summary>
        private void OngetIOSEmployeeslistExtraWSOperationCompleted(object arg) {
            if ((this.getIOSEmployeeslistExtraWSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps Results, Error, Cancelled and UserState for subscribers.
                this.getIOSEmployeeslistExtraWSCompleted(this, new getIOSEmployeeslistExtraWSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getIOSEmployeeDets", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getIOSEmployeeDets(string LoginName) {
            // Sends LoginName as the operation's single parameter. Its value is passed through
            // without trimming or validation.
            object[] results = this.Invoke("getIOSEmployeeDets", new object[] {
                        LoginName});
            // Returns the first result as the employee details string, with no parsing on the
            // client.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getIOSEmployeeDetsAsync(string LoginName) {
            // Forwards LoginName with a null userState.
            this.getIOSEmployeeDetsAsync(LoginName, null);
        }
        
        /// <remarks/>
        public void getIOSEmployeeDetsAsync(string LoginName, object userState) {
            // Lazily creates and stores the delegate shared by all asynchronous getIOSEmployeeDets
            // calls.
            if ((this.getIOSEmployeeDetsOperationCompleted == null)) {
                this.getIOSEmployeeDetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIOSEmployeeDetsOperationCompleted);
            }
            // Dispatches the lookup in the background and returns to the caller at once.
            this.InvokeAsync("getIOSEmployeeDets", new object[] {
                        LoginName}, this.getIOSEmployeeDetsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when an asynchronous getIOSEmployeeDets request ends.
        /// </summary>
        private void OngetIOSEmployeeDetsOperationCompleted(object arg) {
            if ((this.getIOSEmployeeDetsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the raw completion data to subscribers inside the typed arguments.
                this.getIOSEmployeeDetsCompleted(this, new getIOSEmployeeDetsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getIOSStages", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getIOSStages(string job) {
            // Sends job as the single parameter of the getIOSStages operation.
            object[] results = this.Invoke("getIOSStages", new object[] {
                        job});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getIOSStagesAsync(string job) {
            // Delegates with a null userState.
            this.getIOSStagesAsync(job, null);
        }
        
        /// <remarks/>
        public void getIOSStagesAsync(string job, object userState) {
            // Builds the getIOSStages completion delegate on first use.
            if ((this.getIOSStagesOperationCompleted == null)) {
                this.getIOSStagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIOSStagesOperationCompleted);
            }
            // Starts the stages request asynchronously; getIOSStagesCompleted reports the reply.
            this.InvokeAsync("getIOSStages", new object[] {
                        job}, this.getIOSStagesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for asynchronous getIOSStages calls.
        /// </summary>
        private void OngetIOSStagesOperationCompleted(object arg) {
            if ((this.getIOSStagesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Copies the completion state unchanged into getIOSStages-specific arguments.
                this.getIOSStagesCompleted(this, new getIOSStagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getIOSStages_1", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getIOSStages_1(string job) {
            // getIOSStages_1 is a distinct operation with its own action header and callback
            // field. The client takes the same job argument but does not relate its reply to that
            // of getIOSStages.
            object[] results = this.Invoke("getIOSStages_1", new object[] {
                        job});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getIOSStages_1Async(string job) {
            // Forwards job with a null userState.
            this.getIOSStages_1Async(job, null);
        }
        
        /// <remarks/>
        public void getIOSStages_1Async(string job, object userState) {
            // Caches a separate delegate, so completions of getIOSStages_1 never reach the
            // getIOSStages event.
            if ((this.getIOSStages_1OperationCompleted == null)) {
                this.getIOSStages_1OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIOSStages_1OperationCompleted);
            }
            // Sends job asynchronously under the suffixed operation name.
            this.InvokeAsync("getIOSStages_1", new object[] {
                        job}, this.getIOSStages_1OperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the completion of a getIOSStages_1 request.
        /// </summary>
        private void OngetIOSStages_1OperationCompleted(object arg) {
            if ((this.getIOSStages_1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises getIOSStages_1Completed with the raw results wrapped.
                this.getIOSStages_1Completed(this, new getIOSStages_1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getJobNotes", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getJobNotes(string job) {
            // Fetches the notes for job as a single string reply.
            object[] results = this.Invoke("getJobNotes", new object[] {
                        job});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getJobNotesAsync(string job) {
            // Uses a null userState for the notes request.
            this.getJobNotesAsync(job, null);
        }
        
        /// <remarks/>
        public void getJobNotesAsync(string job, object userState) {
            // Lazily creates the delegate for getJobNotes completions.
            if ((this.getJobNotesOperationCompleted == null)) {
                this.getJobNotesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetJobNotesOperationCompleted);
            }
            // Issues the notes request in the background.
            this.InvokeAsync("getJobNotes", new object[] {
                        job}, this.getJobNotesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for asynchronous getJobNotes calls.
        /// </summary>
        private void OngetJobNotesOperationCompleted(object arg) {
            if ((this.getJobNotesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards any error or cancellation to subscribers rather than throwing.
                this.getJobNotesCompleted(this, new getJobNotesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getJobNotes_1", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getJobNotes_1(string job) {
            // getJobNotes_1 is a separate operation from getJobNotes; both send only job, but each
            // has its own SOAP action.
            object[] results = this.Invoke("getJobNotes_1", new object[] {
                        job});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getJobNotes_1Async(string job) {
            // Forwards job with a null userState.
            this.getJobNotes_1Async(job, null);
        }
        
        /// <remarks/>
        public void getJobNotes_1Async(string job, object userState) {
            // Keeps its own cached delegate, separate from the one for getJobNotes.
            if ((this.getJobNotes_1OperationCompleted == null)) {
                this.getJobNotes_1OperationCompleted = new System.Threading.SendOrPostCallback(this.OngetJobNotes_1OperationCompleted);
            }
            // Sends the suffixed notes request asynchronously.
            this.InvokeAsync("getJobNotes_1", new object[] {
                        job}, this.getJobNotes_1OperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the outcome of a getJobNotes_1 request.
        /// </summary>
        private void OngetJobNotes_1OperationCompleted(object arg) {
            if ((this.getJobNotes_1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the completion data for getJobNotes_1Completed subscribers.
                this.getJobNotes_1Completed(this, new getJobNotes_1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#addJobNotes", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string addJobNotes(string job, string user, string note) {
            // The order is job, user, note, matching the parameters. Reordering them would attach
            // the note text to the wrong element without any error.
            object[] results = this.Invoke("addJobNotes", new object[] {
                        job,
                        user,
                        note});
            // Returns the server's reply to the added note as a string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void addJobNotesAsync(string job, string user, string note) {
            // Forwards the three values with a null userState.
            this.addJobNotesAsync(job, user, note, null);
        }
        
        /// <remarks/>
        public void addJobNotesAsync(string job, string user, string note, object userState) {
            // Creates the addJobNotes completion delegate once per instance.
            if ((this.addJobNotesOperationCompleted == null)) {
                this.addJobNotesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnaddJobNotesOperationCompleted);
            }
            // Keeps the same job, user, note order as the blocking call.
            this.InvokeAsync("addJobNotes", new object[] {
                        job,
                        user,
                        note}, this.addJobNotesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for asynchronous addJobNotes calls.
        /// </summary>
        private void OnaddJobNotesOperationCompleted(object arg) {
            if ((this.addJobNotesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Subscribers must check Error to learn whether the note was accepted, because
                // failures are not thrown here.
                this.addJobNotesCompleted(this, new addJobNotesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getUserReminders", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getUserReminders(string user) {
            // Requests the reminders for user and returns them as one string.
            object[] results = this.Invoke("getUserReminders", new object[] {
                        user});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getUserRemindersAsync(string user) {
            // Delegates with no caller token.
            this.getUserRemindersAsync(user, null);
        }
        
        /// <remarks/>
        public void getUserRemindersAsync(string user, object userState) {
            // Builds the cached delegate for getUserReminders on first use.
            if ((this.getUserRemindersOperationCompleted == null)) {
                this.getUserRemindersOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetUserRemindersOperationCompleted);
            }
            // Sends user asynchronously; the reply comes through getUserRemindersCompleted.
            this.InvokeAsync("getUserReminders", new object[] {
                        user}, this.getUserRemindersOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when an asynchronous getUserReminders request finishes.
        /// </summary>
        private void OngetUserRemindersOperationCompleted(object arg) {
            if ((this.getUserRemindersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises the reminders event with the wrapped completion data.
                this.getUserRemindersCompleted(this, new getUserRemindersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#setReminderDone", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string setReminderDone(string reminder, string user) {
            // The reminder identifier is sent first and user second, in parameter order; swapping
            // them would mark the wrong item.
            object[] results = this.Invoke("setReminderDone", new object[] {
                        reminder,
                        user});
            // Returns the server's reply to the completion request.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void setReminderDoneAsync(string reminder, string user) {
            // Forwards reminder and user with a null userState.
            this.setReminderDoneAsync(reminder, user, null);
        }
        
        /// <remarks/>
        public void setReminderDoneAsync(string reminder, string user, object userState) {
            // Lazily creates the delegate for setReminderDone completions.
            if ((this.setReminderDoneOperationCompleted == null)) {
                this.setReminderDoneOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetReminderDoneOperationCompleted);
            }
            // Preserves the reminder-then-user order in the asynchronous request.
            this.InvokeAsync("setReminderDone", new object[] {
                        reminder,
                        user}, this.setReminderDoneOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for asynchronous setReminderDone calls.
        /// </summary>
        private void OnsetReminderDoneOperationCompleted(object arg) {
            if ((this.setReminderDoneCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the completion state for setReminderDoneCompleted.
                this.setReminderDoneCompleted(this, new setReminderDoneCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#setNewReminder", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string setNewReminder(string reminduser, string setbyuser, string note, string rtype, string ident, bool escalate, string showfrom) {
            // escalate is the only non-string argument in this file and is encoded as an XML
            // Schema boolean rather than as text. showfrom is sent as a plain string, so whatever
            // date format it carries is the caller's to choose.
            object[] results = this.Invoke("setNewReminder", new object[] {
                        reminduser,
                        setbyuser,
                        note,
                        rtype,
                        ident,
                        escalate,
                        showfrom});
            // Returns the server's reply for the new reminder as a string.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void setNewReminderAsync(string reminduser, string setbyuser, string note, string rtype, string ident, bool escalate, string showfrom) {
            // Forwards all seven values in order with a null userState.
            this.setNewReminderAsync(reminduser, setbyuser, note, rtype, ident, escalate, showfrom, null);
        }
        
        /// <remarks/>
        public void setNewReminderAsync(string reminduser, string setbyuser, string note, string rtype, string ident, bool escalate, string showfrom, object userState) {
            // Caches the setNewReminder completion delegate after the first asynchronous call.
            if ((this.setNewReminderOperationCompleted == null)) {
                this.setNewReminderOperationCompleted = new System.Threading.SendOrPostCallback(this.OnsetNewReminderOperationCompleted);
            }
            // The seven values must keep the blocking method's order, including escalate sixth,
            // for the encoding to match.
            this.InvokeAsync("setNewReminder", new object[] {
                        reminduser,
                        setbyuser,
                        note,
                        rtype,
                        ident,
                        escalate,
                        showfrom}, this.setNewReminderOperationCompleted, userState);
        }
        
        /// <summary>
        /// Receives the outcome of an asynchronous setNewReminder request.
        /// </summary>
        private void OnsetNewReminderOperationCompleted(object arg) {
            if ((this.setNewReminderCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raises setNewReminderCompleted with the wrapped results.
                this.setNewReminderCompleted(this, new setNewReminderCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#uploadeventdata", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string uploadeventdata(string persistantdata_xml) {
            // The whole payload travels as one string parameter. If it holds XML, the serializer
            // escapes its markup characters, so it arrives as text inside the parameter element
            // rather than as nested elements.
            object[] results = this.Invoke("uploadeventdata", new object[] {
                        persistantdata_xml});
            // Returns the server's reply to the upload.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void uploadeventdataAsync(string persistantdata_xml) {
            // Forwards the payload with a null userState.
            this.uploadeventdataAsync(persistantdata_xml, null);
        }
        
        /// <remarks/>
        public void uploadeventdataAsync(string persistantdata_xml, object userState) {
            // Lazily creates the delegate for uploadeventdata completions.
            if ((this.uploadeventdataOperationCompleted == null)) {
                this.uploadeventdataOperationCompleted = new System.Threading.SendOrPostCallback(this.OnuploadeventdataOperationCompleted);
            }
            // Uploads the payload in the background; the outcome is raised on
            // uploadeventdataCompleted.
            this.InvokeAsync("uploadeventdata", new object[] {
                        persistantdata_xml}, this.uploadeventdataOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for asynchronous uploadeventdata calls.
        /// </summary>
        private void OnuploadeventdataOperationCompleted(object arg) {
            if ((this.uploadeventdataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes any upload error through to subscribers inside the event arguments.
                this.uploadeventdataCompleted(this, new uploadeventdataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#downloadjobeventdata", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string downloadjobeventdata(string job) {
            // Blocks until the server replies or the proxy's Timeout elapses, sending job as the
            // single parameter. A SOAP fault surfaces as a SoapException.
            object[] results = this.Invoke("downloadjobeventdata", new object[] {
                        job});
            // Returns the event data for the job as one string, for the caller to interpret.
            return ((string)(results[0]));
        }
    }
}
