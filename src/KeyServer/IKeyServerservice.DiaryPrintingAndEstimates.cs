/*
 * Client-side SOAP proxy operations that send RPC-encoded calls to the remote key server for car
 * images, diary entries, notes, stage lists, printing, SMS, clock options, sheet updates and
 * estimates. Each operation has a blocking method that calls Invoke and unpacks the returned
 * object array, plus Async overloads that call InvokeAsync and report back through a completion
 * event. The Async path uses one cached SendOrPostCallback field per operation, created on first
 * use and reused afterwards. The private On...OperationCompleted handler turns the raw
 * InvokeCompletedEventArgs into the event's argument type. Nothing reaches the caller
 * asynchronously unless a handler is attached to the matching Completed event before the call
 * finishes.
 */
namespace uk.co.RenbeFen.KeyServer {

    public partial class IKeyServerservice : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <summary>
        /// Completion handler for the print-workshop-image call, run through that operation's
        /// cached callback when InvokeAsync finishes. The operation returns nothing, so the event
        /// gets a plain AsyncCompletedEventArgs with only the error, cancellation flag and caller's
        /// userState.
        /// </summary>
        private void OnPrintWorkshopImageOperationCompleted(object arg) {
            if ((this.PrintWorkshopImageCompleted != null)) {
                // InvokeAsync hands its callback an InvokeCompletedEventArgs boxed as object; this
                // cast recovers Error, Cancelled and UserState, plus Results for value-returning
                // calls.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // A failed call does not throw here; the exception travels in Error, so a
                // subscriber must check it before trusting the outcome.
                this.PrintWorkshopImageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// RPC/encoded style: the SOAP action and the request and response namespaces must match
        /// what the server publishes, or the message is not routed. The return element name tells
        /// the serializer which response part to place at results[0].
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#GetCCarImages", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetCCarImages() {
            // The argument array is empty because the remote operation takes no parameters; Invoke
            // serializes the request, waits for the reply and throws on a SOAP fault or transport
            // error.
            object[] results = this.Invoke("GetCCarImages", new object[0]);
            // results[0] holds the element named "return"; a reference cast of a nil value yields
            // null, so callers should expect null as well as empty text.
            return ((string)(results[0]));
        }

        /// <summary>
        /// This overload passes null as userState, so the completion event cannot tell concurrent
        /// calls apart by their state object.
        /// </summary>
        public void GetCCarImagesAsync() {
            this.GetCCarImagesAsync(null);
        }

        /// <summary>
        /// Starts the call without blocking; userState comes back unchanged in the completion event
        /// args, so a caller can match each response to its request.
        /// </summary>
        public void GetCCarImagesAsync(object userState) {
            // The delegate is built once per proxy instance and stored in the field, so repeated
            // calls reuse the same callback instead of allocating a new one each time.
            if ((this.GetCCarImagesOperationCompleted == null)) {
                this.GetCCarImagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCCarImagesOperationCompleted);
            }
            // InvokeAsync returns at once. When the response arrives, the cached callback runs
            // through the synchronization context captured when the call was started, which in a
            // UI application is the UI thread.
            this.InvokeAsync("GetCCarImages", new object[0], this.GetCCarImagesOperationCompleted, userState);
        }

        /// <summary>
        /// Handler for the car-images response. Unlike the handlers for void operations, it passes
        /// invokeArgs.Results on, so the typed event args can expose the returned string.
        /// </summary>
        private void OnGetCCarImagesOperationCompleted(object arg) {
            if ((this.GetCCarImagesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // GetCCarImagesCompletedEventArgs receives the whole Results array; reading the
                // string out of that array is left to that type.
                this.GetCCarImagesCompleted(this, new GetCCarImagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// There is no return attribute because the operation has no return value; the server reply
        /// is examined only for a fault.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#IOSRemovePushID", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        public void IOSRemovePushID(string PushID) {
            // PushID is the only RPC parameter; its position in the array sets its position in the
            // encoded request.
            this.Invoke("IOSRemovePushID", new object[] {
                        PushID});
        }

        /// <summary>
        /// Forwards to the state-taking overload with a null userState.
        /// </summary>
        public void IOSRemovePushIDAsync(string PushID) {
            this.IOSRemovePushIDAsync(PushID, null);
        }

        public void IOSRemovePushIDAsync(string PushID, object userState) {
            if ((this.IOSRemovePushIDOperationCompleted == null)) {
                this.IOSRemovePushIDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIOSRemovePushIDOperationCompleted);
            }
            this.InvokeAsync("IOSRemovePushID", new object[] {
                        PushID}, this.IOSRemovePushIDOperationCompleted, userState);
        }

        /// <summary>
        /// Void operation, so Results is dropped and only the error, cancellation flag and state
        /// reach subscribers.
        /// </summary>
        private void OnIOSRemovePushIDOperationCompleted(object arg) {
            if ((this.IOSRemovePushIDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IOSRemovePushIDCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Three positional string parameters. The serializer pairs array entries with the
        /// signature's parameters by position, so the array below must keep the order ID, Name,
        /// USER.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#IOSAddImageViewedComment", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        public void IOSAddImageViewedComment(string ID, string Name, string USER) {
            this.Invoke("IOSAddImageViewedComment", new object[] {
                        ID,
                        Name,
                        USER});
        }

        public void IOSAddImageViewedCommentAsync(string ID, string Name, string USER) {
            this.IOSAddImageViewedCommentAsync(ID, Name, USER, null);
        }

        /// <summary>
        /// Same lazy-callback pattern: the first async call fills the field, and later calls
        /// through either overload share it.
        /// </summary>
        public void IOSAddImageViewedCommentAsync(string ID, string Name, string USER, object userState) {
            if ((this.IOSAddImageViewedCommentOperationCompleted == null)) {
                this.IOSAddImageViewedCommentOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIOSAddImageViewedCommentOperationCompleted);
            }
            this.InvokeAsync("IOSAddImageViewedComment", new object[] {
                        ID,
                        Name,
                        USER}, this.IOSAddImageViewedCommentOperationCompleted, userState);
        }

        private void OnIOSAddImageViewedCommentOperationCompleted(object arg) {
            if ((this.IOSAddImageViewedCommentCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IOSAddImageViewedCommentCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Returns all diary entries as one string; the proxy does no parsing, so any structure in
        /// the text is for the caller to decode.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#IOSAllDiaryEntries", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string IOSAllDiaryEntries() {
            object[] results = this.Invoke("IOSAllDiaryEntries", new object[0]);
            return ((string)(results[0]));
        }

        public void IOSAllDiaryEntriesAsync() {
            this.IOSAllDiaryEntriesAsync(null);
        }

        public void IOSAllDiaryEntriesAsync(object userState) {
            if ((this.IOSAllDiaryEntriesOperationCompleted == null)) {
                this.IOSAllDiaryEntriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIOSAllDiaryEntriesOperationCompleted);
            }
            this.InvokeAsync("IOSAllDiaryEntries", new object[0], this.IOSAllDiaryEntriesOperationCompleted, userState);
        }

        /// <summary>
        /// Typed args are used here because this operation returns a value, unlike the void IOS
        /// operations above.
        /// </summary>
        private void OnIOSAllDiaryEntriesOperationCompleted(object arg) {
            if ((this.IOSAllDiaryEntriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results carries the diary string at index 0 into
                // IOSAllDiaryEntriesCompletedEventArgs.
                this.IOSAllDiaryEntriesCompleted(this, new IOSAllDiaryEntriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Parameterless, like IOSAllDiaryEntries, and also returns a single string element named
        /// "return".
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#IOSManualDiaryEntries", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string IOSManualDiaryEntries() {
            object[] results = this.Invoke("IOSManualDiaryEntries", new object[0]);
            return ((string)(results[0]));
        }

        public void IOSManualDiaryEntriesAsync() {
            this.IOSManualDiaryEntriesAsync(null);
        }

        /// <summary>
        /// Uses its own cached callback field, separate from the all-entries operation, so each
        /// completion event fires only for calls to its own operation.
        /// </summary>
        public void IOSManualDiaryEntriesAsync(object userState) {
            if ((this.IOSManualDiaryEntriesOperationCompleted == null)) {
                this.IOSManualDiaryEntriesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIOSManualDiaryEntriesOperationCompleted);
            }
            this.InvokeAsync("IOSManualDiaryEntries", new object[0], this.IOSManualDiaryEntriesOperationCompleted, userState);
        }

        private void OnIOSManualDiaryEntriesOperationCompleted(object arg) {
            if ((this.IOSManualDiaryEntriesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IOSManualDiaryEntriesCompleted(this, new IOSManualDiaryEntriesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// CCarRegList is passed through unchanged as one string; any separator or format inside it
        /// is set by the caller and server, not checked here.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#IOSGetCCarNotes", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string IOSGetCCarNotes(string CCarRegList) {
            // One-element argument array; the notes come back as a single string at index 0.
            object[] results = this.Invoke("IOSGetCCarNotes", new object[] {
                        CCarRegList});
            return ((string)(results[0]));
        }

        public void IOSGetCCarNotesAsync(string CCarRegList) {
            this.IOSGetCCarNotesAsync(CCarRegList, null);
        }

        public void IOSGetCCarNotesAsync(string CCarRegList, object userState) {
            if ((this.IOSGetCCarNotesOperationCompleted == null)) {
                this.IOSGetCCarNotesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIOSGetCCarNotesOperationCompleted);
            }
            this.InvokeAsync("IOSGetCCarNotes", new object[] {
                        CCarRegList}, this.IOSGetCCarNotesOperationCompleted, userState);
        }

        private void OnIOSGetCCarNotesOperationCompleted(object arg) {
            if ((this.IOSGetCCarNotesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IOSGetCCarNotesCompleted(this, new IOSGetCCarNotesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// No request parameters; the stage list is returned as one string whose format the proxy
        /// does not interpret.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#IOSGetDefaultStageList", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string IOSGetDefaultStageList() {
            object[] results = this.Invoke("IOSGetDefaultStageList", new object[0]);
            return ((string)(results[0]));
        }

        public void IOSGetDefaultStageListAsync() {
            this.IOSGetDefaultStageListAsync(null);
        }

        public void IOSGetDefaultStageListAsync(object userState) {
            if ((this.IOSGetDefaultStageListOperationCompleted == null)) {
                this.IOSGetDefaultStageListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIOSGetDefaultStageListOperationCompleted);
            }
            this.InvokeAsync("IOSGetDefaultStageList", new object[0], this.IOSGetDefaultStageListOperationCompleted, userState);
        }

        private void OnIOSGetDefaultStageListOperationCompleted(object arg) {
            if ((this.IOSGetDefaultStageListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IOSGetDefaultStageListCompleted(this, new IOSGetDefaultStageListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// No parameters and a string result. The blocking form throws if the server cannot be
        /// reached, while the async form reports the same failure through Error in the completion
        /// event.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#IOSTestDocServer", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string IOSTestDocServer() {
            object[] results = this.Invoke("IOSTestDocServer", new object[0]);
            return ((string)(results[0]));
        }

        public void IOSTestDocServerAsync() {
            this.IOSTestDocServerAsync(null);
        }

        public void IOSTestDocServerAsync(object userState) {
            if ((this.IOSTestDocServerOperationCompleted == null)) {
                this.IOSTestDocServerOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIOSTestDocServerOperationCompleted);
            }
            this.InvokeAsync("IOSTestDocServer", new object[0], this.IOSTestDocServerOperationCompleted, userState);
        }

        private void OnIOSTestDocServerOperationCompleted(object arg) {
            if ((this.IOSTestDocServerCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IOSTestDocServerCompleted(this, new IOSTestDocServerCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Eight RPC parameters, one of them a bool. Image travels as a plain string, so any binary
        /// content must already be turned into text by the caller.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#UploadImageResult", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string UploadImageResult(string Job, string Category, string Name, string Caption, string Image, string FileName, bool IsAJob, string user) {
            // The order Job, Category, Name, Caption, Image, FileName, IsAJob, user must match the
            // signature; IsAJob is boxed into the object array and serialized as an encoded
            // boolean.
            object[] results = this.Invoke("UploadImageResult", new object[] {
                        Job,
                        Category,
                        Name,
                        Caption,
                        Image,
                        FileName,
                        IsAJob,
                        user});
            return ((string)(results[0]));
        }

        public void UploadImageResultAsync(string Job, string Category, string Name, string Caption, string Image, string FileName, bool IsAJob, string user) {
            this.UploadImageResultAsync(Job, Category, Name, Caption, Image, FileName, IsAJob, user, null);
        }

        /// <summary>
        /// Same parameters as the blocking call, plus userState. The argument array below must keep
        /// exactly the same order as the one in UploadImageResult.
        /// </summary>
        public void UploadImageResultAsync(string Job, string Category, string Name, string Caption, string Image, string FileName, bool IsAJob, string user, object userState) {
            if ((this.UploadImageResultOperationCompleted == null)) {
                this.UploadImageResultOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadImageResultOperationCompleted);
            }
            this.InvokeAsync("UploadImageResult", new object[] {
                        Job,
                        Category,
                        Name,
                        Caption,
                        Image,
                        FileName,
                        IsAJob,
                        user}, this.UploadImageResultOperationCompleted, userState);
        }

        /// <summary>
        /// Passes Results on so UploadImageResultCompletedEventArgs can expose the server's string
        /// reply.
        /// </summary>
        private void OnUploadImageResultOperationCompleted(object arg) {
            if ((this.UploadImageResultCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadImageResultCompleted(this, new UploadImageResultCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Page is an int sent as-is; the proxy does no range check, so zero or negative values
        /// reach the server unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#PrintDoc", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string PrintDoc(string Job, int Page) {
            object[] results = this.Invoke("PrintDoc", new object[] {
                        Job,
                        Page});
            return ((string)(results[0]));
        }

        public void PrintDocAsync(string Job, int Page) {
            this.PrintDocAsync(Job, Page, null);
        }

        /// <summary>
        /// Job and Page go into the array in signature order; the cached PrintDoc callback is
        /// created on the first async call only.
        /// </summary>
        public void PrintDocAsync(string Job, int Page, object userState) {
            if ((this.PrintDocOperationCompleted == null)) {
                this.PrintDocOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPrintDocOperationCompleted);
            }
            this.InvokeAsync("PrintDoc", new object[] {
                        Job,
                        Page}, this.PrintDocOperationCompleted, userState);
        }

        private void OnPrintDocOperationCompleted(object arg) {
            if ((this.PrintDocCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PrintDocCompleted(this, new PrintDocCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The server's main result element is named "Reply" and becomes the method's return value.
        /// A second response part named "return" comes back as the out parameter.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#SendSMS", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("Reply")]
        public string SendSMS(string Details, out bool @return) {
            // Only Details is sent; out values exist only in the response, so they are not part of
            // the request array.
            object[] results = this.Invoke("SendSMS", new object[] {
                        Details});
            // Invoke puts the return value at index 0 and out parameters after it in signature
            // order, so index 1 is the boolean out value.
            @return = ((bool)(results[1]));
            // The Reply string is read last, after the out parameter has been assigned.
            return ((string)(results[0]));
        }

        public void SendSMSAsync(string Details) {
            this.SendSMSAsync(Details, null);
        }

        /// <summary>
        /// The async form has no out parameter; both the Reply string and the boolean must be read
        /// from SendSMSCompletedEventArgs.
        /// </summary>
        public void SendSMSAsync(string Details, object userState) {
            if ((this.SendSMSOperationCompleted == null)) {
                this.SendSMSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSendSMSOperationCompleted);
            }
            this.InvokeAsync("SendSMS", new object[] {
                        Details}, this.SendSMSOperationCompleted, userState);
        }

        private void OnSendSMSOperationCompleted(object arg) {
            if ((this.SendSMSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results still holds both response parts, the Reply string at index 0 and the
                // boolean at index 1, and the typed args receive the whole array.
                this.SendSMSCompleted(this, new SendSMSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Returns a bool rather than a string, so results[0] is unboxed instead of cast to a
        /// reference type.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#CanPrintTS", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public bool CanPrintTS() {
            object[] results = this.Invoke("CanPrintTS", new object[0]);
            // The unboxing cast needs the response element to deserialize as a boolean; a value of
            // any other type raises InvalidCastException.
            return ((bool)(results[0]));
        }

        public void CanPrintTSAsync() {
            this.CanPrintTSAsync(null);
        }

        public void CanPrintTSAsync(object userState) {
            if ((this.CanPrintTSOperationCompleted == null)) {
                this.CanPrintTSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCanPrintTSOperationCompleted);
            }
            this.InvokeAsync("CanPrintTS", new object[0], this.CanPrintTSOperationCompleted, userState);
        }

        private void OnCanPrintTSOperationCompleted(object arg) {
            if ((this.CanPrintTSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.CanPrintTSCompleted(this, new CanPrintTSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// The date range goes as six separate integers rather than a DateTime, so the proxy never
        /// validates them; a day of 31 with a month of 2 would be passed on unchanged.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#PrintTS", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string PrintTS(string Aman, int AstartDay, int AstartMonth, int AstartYear, int AendDay, int AendMonth, int AendYear) {
            // The array order is Aman, then start day, month and year, then end day, month and
            // year; swapping day and month here would silently send a different date range.
            object[] results = this.Invoke("PrintTS", new object[] {
                        Aman,
                        AstartDay,
                        AstartMonth,
                        AstartYear,
                        AendDay,
                        AendMonth,
                        AendYear});
            return ((string)(results[0]));
        }

        public void PrintTSAsync(string Aman, int AstartDay, int AstartMonth, int AstartYear, int AendDay, int AendMonth, int AendYear) {
            this.PrintTSAsync(Aman, AstartDay, AstartMonth, AstartYear, AendDay, AendMonth, AendYear, null);
        }

        /// <summary>
        /// The async array must mirror the blocking call's seven-value order exactly, because the
        /// fields are told apart only by position.
        /// </summary>
        public void PrintTSAsync(string Aman, int AstartDay, int AstartMonth, int AstartYear, int AendDay, int AendMonth, int AendYear, object userState) {
            if ((this.PrintTSOperationCompleted == null)) {
                this.PrintTSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPrintTSOperationCompleted);
            }
            this.InvokeAsync("PrintTS", new object[] {
                        Aman,
                        AstartDay,
                        AstartMonth,
                        AstartYear,
                        AendDay,
                        AendMonth,
                        AendYear}, this.PrintTSOperationCompleted, userState);
        }

        /// <summary>
        /// PrintTSCompletedEventArgs receives Results so the string reply can be read from the
        /// event.
        /// </summary>
        private void OnPrintTSOperationCompleted(object arg) {
            if ((this.PrintTSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.PrintTSCompleted(this, new PrintTSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Parameterless; the printer list comes back as one string whose format the proxy does not
        /// interpret.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#GetPrinters", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetPrinters() {
            object[] results = this.Invoke("GetPrinters", new object[0]);
            return ((string)(results[0]));
        }

        public void GetPrintersAsync() {
            this.GetPrintersAsync(null);
        }

        public void GetPrintersAsync(object userState) {
            if ((this.GetPrintersOperationCompleted == null)) {
                this.GetPrintersOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetPrintersOperationCompleted);
            }
            this.InvokeAsync("GetPrinters", new object[0], this.GetPrintersOperationCompleted, userState);
        }

        private void OnGetPrintersOperationCompleted(object arg) {
            if ((this.GetPrintersCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetPrintersCompleted(this, new GetPrintersCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Three booleans come back: BreakTime is the method result, and LunchTime and OnsiteTime
        /// are out parameters.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#GetClockOptions", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("BreakTime")]
        public bool GetClockOptions(out bool LunchTime, out bool OnsiteTime) {
            // Nothing is sent; all three values arrive in one response.
            object[] results = this.Invoke("GetClockOptions", new object[0]);
            // Out values follow the return value in Results in signature order: index 1 is
            // LunchTime and index 2 is OnsiteTime.
            LunchTime = ((bool)(results[1]));
            OnsiteTime = ((bool)(results[2]));
            // If Invoke throws, control leaves before any of these assignments, so the out values
            // are set only when the call succeeds.
            return ((bool)(results[0]));
        }

        public void GetClockOptionsAsync() {
            this.GetClockOptionsAsync(null);
        }

        /// <summary>
        /// The async path does not split the three flags out; GetClockOptionsCompletedEventArgs
        /// receives the whole Results array, with BreakTime at index 0.
        /// </summary>
        public void GetClockOptionsAsync(object userState) {
            if ((this.GetClockOptionsOperationCompleted == null)) {
                this.GetClockOptionsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetClockOptionsOperationCompleted);
            }
            this.InvokeAsync("GetClockOptions", new object[0], this.GetClockOptionsOperationCompleted, userState);
        }

        private void OnGetClockOptionsOperationCompleted(object arg) {
            if ((this.GetClockOptionsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetClockOptionsCompleted(this, new GetClockOptionsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// XMLToCheck is sent as a plain string; the proxy neither parses nor validates it, so the
        /// server sees exactly what the caller built.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#UpdateSheetsDetails", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string UpdateSheetsDetails(string XMLToCheck) {
            // A single-parameter call whose string reply is read from index 0.
            object[] results = this.Invoke("UpdateSheetsDetails", new object[] {
                        XMLToCheck});
            return ((string)(results[0]));
        }

        public void UpdateSheetsDetailsAsync(string XMLToCheck) {
            this.UpdateSheetsDetailsAsync(XMLToCheck, null);
        }

        public void UpdateSheetsDetailsAsync(string XMLToCheck, object userState) {
            if ((this.UpdateSheetsDetailsOperationCompleted == null)) {
                this.UpdateSheetsDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateSheetsDetailsOperationCompleted);
            }
            this.InvokeAsync("UpdateSheetsDetails", new object[] {
                        XMLToCheck}, this.UpdateSheetsDetailsOperationCompleted, userState);
        }

        private void OnUpdateSheetsDetailsOperationCompleted(object arg) {
            if ((this.UpdateSheetsDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateSheetsDetailsCompleted(this, new UpdateSheetsDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// No parameters; the estimate list returns as one string at index 0, with the same
        /// blocking and async split as the other operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#GetIOSEstimateList", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetIOSEstimateList() {
            object[] results = this.Invoke("GetIOSEstimateList", new object[0]);
            return ((string)(results[0]));
        }

        public void GetIOSEstimateListAsync() {
            this.GetIOSEstimateListAsync(null);
        }

        public void GetIOSEstimateListAsync(object userState) {
            if ((this.GetIOSEstimateListOperationCompleted == null)) {
                this.GetIOSEstimateListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIOSEstimateListOperationCompleted);
            }
            this.InvokeAsync("GetIOSEstimateList", new object[0], this.GetIOSEstimateListOperationCompleted, userState);
        }

        private void OnGetIOSEstimateListOperationCompleted(object arg) {
            if ((this.GetIOSEstimateListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetIOSEstimateListCompleted(this, new GetIOSEstimateListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        /// <summary>
        /// Three strings, a job number, an estimate number and an XML payload of new details,
        /// travel as separate RPC parameters in that order.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#UploadEstimateDetails", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string UploadEstimateDetails(string JobNumber, string EstNumber, string NewDetailsXML) {
            // The argument order must match the signature; the server's string reply is read from
            // index 0 once the upload returns.
            object[] results = this.Invoke("UploadEstimateDetails", new object[] {
                        JobNumber,
                        EstNumber,
                        NewDetailsXML});
            return ((string)(results[0]));
        }

        /// <summary>
        /// Passes a null userState to the fuller overload, which takes the same three values in the
        /// same order.
        /// </summary>
        public void UploadEstimateDetailsAsync(string JobNumber, string EstNumber, string NewDetailsXML) {
            this.UploadEstimateDetailsAsync(JobNumber, EstNumber, NewDetailsXML, null);
        }
    }
}
