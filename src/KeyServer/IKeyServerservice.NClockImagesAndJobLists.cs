/*
 * Client proxy for a remote key server, reached as SOAP RPC/encoded calls over HTTP, covering
 * clocking on and off jobs, bookings, bookable items, images, image notes, allocations,
 * supplementary lookups and job lists. Every synchronous method packs its inputs into an object
 * array in declared parameter order, passes them to the inherited Invoke, and unpacks the returned
 * array by fixed slot indexes into a return value and out or ref parameters. Each Async pair
 * funnels into InvokeAsync with a per-operation SendOrPostCallback that is built on first use and
 * cached in a field. A private handler then converts the raw InvokeCompletedEventArgs into an
 * operation-specific Completed event. Endpoint, credentials and timeout all come from the
 * inherited SoapHttpClientProtocol state shared by every call.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;

#pragma warning disable 1591

namespace uk.co.RenbeFen.KeyServer {
    public partial class IKeyServerservice : System.Web.Services.Protocols.SoapHttpClientProtocol {

        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#nclockoff", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("out_Man")]
        public string nclockoff(string man, string job, string stage, string seq, string par, string answer, string sql, string note, string ostages, out string out_job, out string out_Seq, out string out_Stage, out string out_msg, out string out_Typ, out string out_Sql, out string out_Note, out string out_OStages) {
            // Invoke looks up this call's SOAP metadata by the name "nclockoff", so the string
            // must equal the method name. Each parameter name becomes a request element name, so
            // renaming a parameter changes what the server receives. The array has to list the
            // nine inputs in declared parameter order. A server fault is thrown as SoapException
            // and a transport failure as WebException before any out parameter is set.
            object[] results = this.Invoke("nclockoff", new object[] {
                        man,
                        job,
                        stage,
                        seq,
                        par,
                        answer,
                        sql,
                        note,
                        ostages});
            // The response array holds the return element in slot 0 and then the eight out
            // parameters in declared order, so out_job is slot 1 and out_OStages is slot 8. Adding
            // or reordering an out parameter shifts every later index.
            out_job = ((string)(results[1]));
            out_Seq = ((string)(results[2]));
            out_Stage = ((string)(results[3]));
            // A missing element comes back as null and the cast passes it through as null. An
            // element of another type throws InvalidCastException.
            out_msg = ((string)(results[4]));
            out_Typ = ((string)(results[5]));
            out_Sql = ((string)(results[6]));
            out_Note = ((string)(results[7]));
            out_OStages = ((string)(results[8]));
            // The return attribute names this element out_Man, so the method's string result
            // carries that element rather than an out parameter of the same name.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void nclockoffAsync(string man, string job, string stage, string seq, string par, string answer, string sql, string note, string ostages) {
            // Passes null userState, so the Completed handler cannot tell overlapping calls apart.
            // Use the userState overload when more than one call may be in flight.
            this.nclockoffAsync(man, job, stage, seq, par, answer, sql, note, ostages, null);
        }
        
        /// <remarks/>
        public void nclockoffAsync(string man, string job, string stage, string seq, string par, string answer, string sql, string note, string ostages, object userState) {
            // The delegate is created on the first async call and then reused for every later
            // nclockoff call on this proxy instance.
            if ((this.nclockoffOperationCompleted == null)) {
                // Binds to the private handler below, which InvokeAsync schedules when the
                // response or failure arrives.
                this.nclockoffOperationCompleted = new System.Threading.SendOrPostCallback(this.OnnclockoffOperationCompleted);
            }
            // Returns at once. The values that the synchronous form returns through out parameters
            // arrive instead inside the completion Results array, in the same slot order (slot 0
            // is out_Man, slot 1 is out_job, and so on).
            this.InvokeAsync("nclockoff", new object[] {
                        man,
                        job,
                        stage,
                        seq,
                        par,
                        answer,
                        sql,
                        note,
                        ostages}, this.nclockoffOperationCompleted, userState);
        }
        
        /// <summary>
        /// The base class posts this through the synchronization context captured when InvokeAsync
        /// was called, so on a UI thread it runs back on that thread.
        /// </summary>
        private void OnnclockoffOperationCompleted(object arg) {
            // With no subscriber, the result is discarded without notice, and so is any error.
            if ((this.nclockoffCompleted != null)) {
                // The inherited async machinery always hands this callback an
                // InvokeCompletedEventArgs, so the cast holds.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error, Cancelled and UserState pass through unchanged. Results is the raw array,
                // indexed like the synchronous unpacking.
                this.nclockoffCompleted(this, new nclockoffCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#nclockon", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string nclockon(string man, string job, string s1, string s2, string s3, string s4, string s5, string s6, string s7, string s8, string s9, string s10, string warned) {
            // Thirteen inputs in fixed order: man, job, the ten slots s1 to s10, then warned.
            // Moving warned or any slot would send values under the wrong element names.
            object[] results = this.Invoke("nclockon", new object[] {
                        man,
                        job,
                        s1,
                        s2,
                        s3,
                        s4,
                        s5,
                        s6,
                        s7,
                        s8,
                        s9,
                        s10,
                        warned});
            // Only a return element is read. No out parameters exist, so only slot 0 is used.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void nclockonAsync(string man, string job, string s1, string s2, string s3, string s4, string s5, string s6, string s7, string s8, string s9, string s10, string warned) {
            // Same as the overload below with null userState.
            this.nclockonAsync(man, job, s1, s2, s3, s4, s5, s6, s7, s8, s9, s10, warned, null);
        }
        
        /// <remarks/>
        public void nclockonAsync(string man, string job, string s1, string s2, string s3, string s4, string s5, string s6, string s7, string s8, string s9, string s10, string warned, object userState) {
            // Lazily builds and caches the callback so repeated nclockon calls share one delegate.
            if ((this.nclockonOperationCompleted == null)) {
                this.nclockonOperationCompleted = new System.Threading.SendOrPostCallback(this.OnnclockonOperationCompleted);
            }
            // The input order must match the synchronous nclockon exactly. The single string
            // result arrives as Results slot 0 in the completion args.
            this.InvokeAsync("nclockon", new object[] {
                        man,
                        job,
                        s1,
                        s2,
                        s3,
                        s4,
                        s5,
                        s6,
                        s7,
                        s8,
                        s9,
                        s10,
                        warned}, this.nclockonOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured synchronization context when the call finishes or fails.
        /// </summary>
        private void OnnclockonOperationCompleted(object arg) {
            // Without a subscriber to nclockonCompleted, the outcome is ignored.
            if ((this.nclockonCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the raw Results array together with the error, cancellation flag and
                // caller state.
                this.nclockonCompleted(this, new nclockonCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#nclock", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("onresult")]
        public string nclock(string man, string offjob, string s1, string s2, string s3, string s4, string s5, string s6, string s7, string s8, string s9, string s10, string s11, string s12, string s13, string s14, string s15, string s16, string s17, string s18, string s19, string s20, string s21, string s22, string s23, string s24, string warned, string ontojob, string stage, string seq, string par, string answer, string sql, string note, string ostages, out string out_Man, out string out_job, out string out_Seq, out string out_Stage, out string out_msg, out string out_Typ, out string out_Sql, out string out_Note, out string out_OStages) {
            // Sends 35 inputs in this order: man, offjob, s1 to s24, warned, ontojob, stage, seq,
            // par, answer, sql, note, ostages. The list joins nclockon's shape (person, job,
            // numbered slots, warned) with nclockoff's (stage through ostages) in one round trip,
            // but it has 24 slots instead of 10 and splits the job into offjob and ontojob.
            object[] results = this.Invoke("nclock", new object[] {
                        man,
                        offjob,
                        s1,
                        s2,
                        s3,
                        s4,
                        s5,
                        s6,
                        s7,
                        s8,
                        s9,
                        s10,
                        s11,
                        s12,
                        s13,
                        s14,
                        s15,
                        s16,
                        s17,
                        s18,
                        s19,
                        s20,
                        s21,
                        s22,
                        s23,
                        s24,
                        warned,
                        ontojob,
                        stage,
                        seq,
                        par,
                        answer,
                        sql,
                        note,
                        ostages});
            // Unlike nclockoff, out_Man here is a real out parameter, so every later value sits
            // one slot higher. out_Man is slot 1, out_job slot 2, and so on up to out_OStages in
            // slot 9.
            out_Man = ((string)(results[1]));
            out_job = ((string)(results[2]));
            out_Seq = ((string)(results[3]));
            out_Stage = ((string)(results[4]));
            // out_msg is slot 5 here but slot 4 in nclockoff. Code shared between the two calls
            // must not reuse their indexes.
            out_msg = ((string)(results[5]));
            out_Typ = ((string)(results[6]));
            out_Sql = ((string)(results[7]));
            out_Note = ((string)(results[8]));
            out_OStages = ((string)(results[9]));
            // Slot 0 is the element named onresult by the return attribute.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void nclockAsync(string man, string offjob, string s1, string s2, string s3, string s4, string s5, string s6, string s7, string s8, string s9, string s10, string s11, string s12, string s13, string s14, string s15, string s16, string s17, string s18, string s19, string s20, string s21, string s22, string s23, string s24, string warned, string ontojob, string stage, string seq, string par, string answer, string sql, string note, string ostages) {
            // Null userState. A handler cannot distinguish concurrent nclock calls made through
            // this overload.
            this.nclockAsync(man, offjob, s1, s2, s3, s4, s5, s6, s7, s8, s9, s10, s11, s12, s13, s14, s15, s16, s17, s18, s19, s20, s21, s22, s23, s24, warned, ontojob, stage, seq, par, answer, sql, note, ostages, null);
        }
        
        /// <remarks/>
        public void nclockAsync(string man, string offjob, string s1, string s2, string s3, string s4, string s5, string s6, string s7, string s8, string s9, string s10, string s11, string s12, string s13, string s14, string s15, string s16, string s17, string s18, string s19, string s20, string s21, string s22, string s23, string s24, string warned, string ontojob, string stage, string seq, string par, string answer, string sql, string note, string ostages, object userState) {
            // Created once per proxy instance and reused by all later nclockAsync calls.
            if ((this.nclockOperationCompleted == null)) {
                this.nclockOperationCompleted = new System.Threading.SendOrPostCallback(this.OnnclockOperationCompleted);
            }
            // The 35 inputs must stay in the same order as in the synchronous nclock. The
            // completion Results array then holds onresult in slot 0 and the nine out values in
            // slots 1 to 9.
            this.InvokeAsync("nclock", new object[] {
                        man,
                        offjob,
                        s1,
                        s2,
                        s3,
                        s4,
                        s5,
                        s6,
                        s7,
                        s8,
                        s9,
                        s10,
                        s11,
                        s12,
                        s13,
                        s14,
                        s15,
                        s16,
                        s17,
                        s18,
                        s19,
                        s20,
                        s21,
                        s22,
                        s23,
                        s24,
                        warned,
                        ontojob,
                        stage,
                        seq,
                        par,
                        answer,
                        sql,
                        note,
                        ostages}, this.nclockOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs through the posted callback after nclock completes, errors or is cancelled.
        /// </summary>
        private void OnnclockOperationCompleted(object arg) {
            // Nothing is raised when no handler is attached, so failures go unseen.
            if ((this.nclockCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The typed args receive the untouched Results array, so the slot layout matches
                // the synchronous method.
                this.nclockCompleted(this, new nclockCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getbookable", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getbookable(string job, string dept) {
            // Two inputs, job then dept, both strings. Swapping them would send each value under
            // the other's element name.
            object[] results = this.Invoke("getbookable", new object[] {
                        job,
                        dept});
            // The whole answer is one string from slot 0. Any structure inside it is left to the
            // caller to parse.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getbookableAsync(string job, string dept) {
            // Delegates with null userState.
            this.getbookableAsync(job, dept, null);
        }
        
        /// <remarks/>
        public void getbookableAsync(string job, string dept, object userState) {
            // Lazily creates the shared callback for getbookable.
            if ((this.getbookableOperationCompleted == null)) {
                this.getbookableOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetbookableOperationCompleted);
            }
            // Sends the same two inputs in the same order as the synchronous form.
            this.InvokeAsync("getbookable", new object[] {
                        job,
                        dept}, this.getbookableOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the async getbookable finishes.
        /// </summary>
        private void OngetbookableOperationCompleted(object arg) {
            // No subscriber means the result is dropped.
            if ((this.getbookableCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw results so the handler reads slot 0 as the string answer.
                this.getbookableCompleted(this, new getbookableCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getbookings2", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getbookings2(string job) {
            // Single job input. The parameter name job is the request element name.
            object[] results = this.Invoke("getbookings2", new object[] {
                        job});
            // Returns slot 0 as a string, null if the server omitted it.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getbookings2Async(string job) {
            // Passes null userState to the full overload.
            this.getbookings2Async(job, null);
        }
        
        /// <remarks/>
        public void getbookings2Async(string job, object userState) {
            // Builds the callback on the first async call only.
            if ((this.getbookings2OperationCompleted == null)) {
                this.getbookings2OperationCompleted = new System.Threading.SendOrPostCallback(this.Ongetbookings2OperationCompleted);
            }
            // Starts the request and returns without waiting.
            this.InvokeAsync("getbookings2", new object[] {
                        job}, this.getbookings2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Invoked on the captured context once the response is in.
        /// </summary>
        private void Ongetbookings2OperationCompleted(object arg) {
            // Skips work when no handler is attached.
            if ((this.getbookings2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Error is carried through, so handlers must check it before using Results.
                this.getbookings2Completed(this, new getbookings2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getBookingsIOS", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getBookingsIOS(string Job) {
            // The parameter is spelled Job with a capital J, and that spelling becomes the request
            // element name. Renaming it to job would change the message.
            object[] results = this.Invoke("getBookingsIOS", new object[] {
                        Job});
            // The single string result is taken from slot 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getBookingsIOSAsync(string Job) {
            // Null userState overload.
            this.getBookingsIOSAsync(Job, null);
        }
        
        /// <remarks/>
        public void getBookingsIOSAsync(string Job, object userState) {
            // Creates and caches the completion callback the first time.
            if ((this.getBookingsIOSOperationCompleted == null)) {
                this.getBookingsIOSOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetBookingsIOSOperationCompleted);
            }
            // The async form sends the same single Job value.
            this.InvokeAsync("getBookingsIOS", new object[] {
                        Job}, this.getBookingsIOSOperationCompleted, userState);
        }
        
        /// <summary>
        /// Called back after getBookingsIOS completes.
        /// </summary>
        private void OngetBookingsIOSOperationCompleted(object arg) {
            // Ignored when no handler subscribed.
            if ((this.getBookingsIOSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Hands the raw Results, Error, Cancelled and UserState to the typed args.
                this.getBookingsIOSCompleted(this, new getBookingsIOSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getimages", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getimages(string job) {
            // One job input. The returned value is a single string, so any image data comes
            // encoded inside that string.
            object[] results = this.Invoke("getimages", new object[] {
                        job});
            // Slot 0 holds the return element.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getimagesAsync(string job) {
            // Defaults userState to null.
            this.getimagesAsync(job, null);
        }
        
        /// <remarks/>
        public void getimagesAsync(string job, object userState) {
            // The callback is allocated only once for this operation.
            if ((this.getimagesOperationCompleted == null)) {
                this.getimagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetimagesOperationCompleted);
            }
            // Fire-and-forget request. The result is delivered through getimagesCompleted.
            this.InvokeAsync("getimages", new object[] {
                        job}, this.getimagesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the synchronization context of the caller that started the request.
        /// </summary>
        private void OngetimagesOperationCompleted(object arg) {
            // No subscriber, no notification.
            if ((this.getimagesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes along the raw results array and status.
                this.getimagesCompleted(this, new getimagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getallocated", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("alloc1")]
        public void getallocated(ref string man, out string alloc1, out string alloc2, out string alloc3, out string desc1, out string desc2, out string desc3) {
            // Only man is sent. It is a ref parameter, so its current value goes out and a new
            // value from the response replaces it.
            object[] results = this.Invoke("getallocated", new object[] {
                        man});
            // Here man comes from slot 0 and alloc1 from slot 1, alloc2 and alloc3 from slots 2
            // and 3, and desc1 to desc3 from slots 4 to 6. Seven slots are read in all.
            man = ((string)(results[0]));
            alloc2 = ((string)(results[2]));
            alloc3 = ((string)(results[3]));
            desc1 = ((string)(results[4]));
            desc2 = ((string)(results[5]));
            desc3 = ((string)(results[6]));
            // alloc1 is assigned last but still reads slot 1. The order of these assignments has
            // no effect; only the indexes matter.
            alloc1 = ((string)(results[1]));
        }
        
        /// <remarks/>
        public void getallocatedAsync(string man) {
            // Sends only man with null userState. The updated man and the allocation values come
            // back in the completion Results.
            this.getallocatedAsync(man, null);
        }
        
        /// <remarks/>
        public void getallocatedAsync(string man, object userState) {
            // Lazily creates the getallocated callback.
            if ((this.getallocatedOperationCompleted == null)) {
                this.getallocatedOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetallocatedOperationCompleted);
            }
            // Only the input value of man is sent. The async form has no ref or out parameters to
            // write back into.
            this.InvokeAsync("getallocated", new object[] {
                        man}, this.getallocatedOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the async getallocated finishes.
        /// </summary>
        private void OngetallocatedOperationCompleted(object arg) {
            // Dropped when unsubscribed.
            if ((this.getallocatedCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // The handler reads the same slot layout as the synchronous method: slot 0 man,
                // slot 1 alloc1, and so on.
                this.getallocatedCompleted(this, new getallocatedCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getallocated2", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("alloc1")]
        public string getallocated2(ref string man, out string alloc2, out string alloc3, out string alloc4, out string alloc5, out string desc1, out string desc2, out string desc3, out string desc4, out string desc5) {
            // Same single man input as getallocated, but the response is laid out differently, as
            // the unpacking below shows.
            object[] results = this.Invoke("getallocated2", new object[] {
                        man});
            // In this call the return element alloc1 takes slot 0 and man comes back in slot 1,
            // the reverse of getallocated. For a response [A, M, ...], the method returns A and
            // man becomes M.
            man = ((string)(results[1]));
            // alloc2 to alloc5 are read from slots 2 to 5.
            alloc2 = ((string)(results[2]));
            alloc3 = ((string)(results[3]));
            alloc4 = ((string)(results[4]));
            alloc5 = ((string)(results[5]));
            // desc1 to desc5 are read from slots 6 to 10, eleven slots in total.
            desc1 = ((string)(results[6]));
            desc2 = ((string)(results[7]));
            desc3 = ((string)(results[8]));
            desc4 = ((string)(results[9]));
            desc5 = ((string)(results[10]));
            // Slot 0 is the alloc1 element, returned as the method result.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getallocated2Async(string man) {
            // Null userState overload for getallocated2.
            this.getallocated2Async(man, null);
        }
        
        /// <remarks/>
        public void getallocated2Async(string man, object userState) {
            // Callback created once and cached.
            if ((this.getallocated2OperationCompleted == null)) {
                this.getallocated2OperationCompleted = new System.Threading.SendOrPostCallback(this.Ongetallocated2OperationCompleted);
            }
            // Only man is sent. In the completion Results, slot 0 is alloc1 and slot 1 is man.
            this.InvokeAsync("getallocated2", new object[] {
                        man}, this.getallocated2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for getallocated2.
        /// </summary>
        private void Ongetallocated2OperationCompleted(object arg) {
            // Does nothing without a subscriber.
            if ((this.getallocated2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raw results are passed on with their eleven-slot layout intact.
                this.getallocated2Completed(this, new getallocated2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getallocated2_highlight", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("alloc1")]
        public void getallocated2_highlight(ref string man, out string alloc1, out string alloc2, out string alloc3, out string alloc4, out string alloc5, out string desc1, out string desc2, out string desc3, out string desc4, out string desc5, out bool highl1, out bool highl2, out bool highl3, out bool highl4, out bool highl5) {
            // Sends only man. The response carries sixteen slots: five allocations, five
            // descriptions and five highlight flags, plus man.
            object[] results = this.Invoke("getallocated2_highlight", new object[] {
                        man});
            // Like getallocated and unlike getallocated2, man is slot 0 and alloc1 is slot 1.
            man = ((string)(results[0]));
            alloc2 = ((string)(results[2]));
            alloc3 = ((string)(results[3]));
            alloc4 = ((string)(results[4]));
            alloc5 = ((string)(results[5]));
            // desc1 to desc5 occupy slots 6 to 10.
            desc1 = ((string)(results[6]));
            desc2 = ((string)(results[7]));
            desc3 = ((string)(results[8]));
            desc4 = ((string)(results[9]));
            desc5 = ((string)(results[10]));
            // These are unboxing casts to bool. A null element throws NullReferenceException and a
            // non-bool element throws InvalidCastException, so there is no null passthrough as
            // with the string casts.
            highl1 = ((bool)(results[11]));
            highl2 = ((bool)(results[12]));
            highl3 = ((bool)(results[13]));
            highl4 = ((bool)(results[14]));
            highl5 = ((bool)(results[15]));
            // alloc1 is assigned last from slot 1. Assignment order is irrelevant.
            alloc1 = ((string)(results[1]));
        }
        
        /// <remarks/>
        public void getallocated2_highlightAsync(string man) {
            // Null userState overload.
            this.getallocated2_highlightAsync(man, null);
        }
        
        /// <remarks/>
        public void getallocated2_highlightAsync(string man, object userState) {
            // Lazily builds the callback for the highlight variant.
            if ((this.getallocated2_highlightOperationCompleted == null)) {
                this.getallocated2_highlightOperationCompleted = new System.Threading.SendOrPostCallback(this.Ongetallocated2_highlightOperationCompleted);
            }
            // Sends only man. The handler receives the sixteen-slot array, with the five flags in
            // slots 11 to 15.
            this.InvokeAsync("getallocated2_highlight", new object[] {
                        man}, this.getallocated2_highlightOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for getallocated2_highlight.
        /// </summary>
        private void Ongetallocated2_highlightOperationCompleted(object arg) {
            // Skipped when no handler is attached.
            if ((this.getallocated2_highlightCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the raw results unchanged to the typed args.
                this.getallocated2_highlightCompleted(this, new getallocated2_highlightCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#Getjobinfo4", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string Getjobinfo4(string injobno, string man, int dept) {
            // Three inputs in order injobno, man, dept. dept is an int, so the encoded request
            // types it as an integer rather than a string.
            object[] results = this.Invoke("Getjobinfo4", new object[] {
                        injobno,
                        man,
                        dept});
            // The job information comes back as a single string in slot 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void Getjobinfo4Async(string injobno, string man, int dept) {
            // Null userState overload.
            this.Getjobinfo4Async(injobno, man, dept, null);
        }
        
        /// <remarks/>
        public void Getjobinfo4Async(string injobno, string man, int dept, object userState) {
            // Creates the Getjobinfo4 callback on first use.
            if ((this.Getjobinfo4OperationCompleted == null)) {
                this.Getjobinfo4OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetjobinfo4OperationCompleted);
            }
            // Same three inputs and order as the synchronous call.
            this.InvokeAsync("Getjobinfo4", new object[] {
                        injobno,
                        man,
                        dept}, this.Getjobinfo4OperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when Getjobinfo4 completes.
        /// </summary>
        private void OnGetjobinfo4OperationCompleted(object arg) {
            // No subscriber means the result is discarded.
            if ((this.Getjobinfo4Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the results for the typed Completed event.
                this.Getjobinfo4Completed(this, new Getjobinfo4CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#GetSuppMan", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetSuppMan(string man) {
            // One man input, one string result.
            object[] results = this.Invoke("GetSuppMan", new object[] {
                        man});
            // Slot 0 is the return element.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetSuppManAsync(string man) {
            // Null userState overload.
            this.GetSuppManAsync(man, null);
        }
        
        /// <remarks/>
        public void GetSuppManAsync(string man, object userState) {
            // Callback built once per proxy instance.
            if ((this.GetSuppManOperationCompleted == null)) {
                this.GetSuppManOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSuppManOperationCompleted);
            }
            // Starts GetSuppMan asynchronously.
            this.InvokeAsync("GetSuppMan", new object[] {
                        man}, this.GetSuppManOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for GetSuppMan.
        /// </summary>
        private void OnGetSuppManOperationCompleted(object arg) {
            // Does nothing when unsubscribed.
            if ((this.GetSuppManCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards results, error, cancellation and state.
                this.GetSuppManCompleted(this, new GetSuppManCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#GetSuppJob", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetSuppJob(string job) {
            // One job input, one string result.
            object[] results = this.Invoke("GetSuppJob", new object[] {
                        job});
            // Returns slot 0, null if the element is missing.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetSuppJobAsync(string job) {
            // Null userState overload.
            this.GetSuppJobAsync(job, null);
        }
        
        /// <remarks/>
        public void GetSuppJobAsync(string job, object userState) {
            // Lazily caches the GetSuppJob callback.
            if ((this.GetSuppJobOperationCompleted == null)) {
                this.GetSuppJobOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetSuppJobOperationCompleted);
            }
            // Sends job without waiting.
            this.InvokeAsync("GetSuppJob", new object[] {
                        job}, this.GetSuppJobOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs on the captured context after GetSuppJob.
        /// </summary>
        private void OnGetSuppJobOperationCompleted(object arg) {
            // Skipped with no handler.
            if ((this.GetSuppJobCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Raw results go to the typed args.
                this.GetSuppJobCompleted(this, new GetSuppJobCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#GetImageNotes", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetImageNotes(string man, string job, string image) {
            // Three string inputs in order man, job, image.
            object[] results = this.Invoke("GetImageNotes", new object[] {
                        man,
                        job,
                        image});
            // The notes arrive as one string in slot 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetImageNotesAsync(string man, string job, string image) {
            // Null userState overload.
            this.GetImageNotesAsync(man, job, image, null);
        }
        
        /// <remarks/>
        public void GetImageNotesAsync(string man, string job, string image, object userState) {
            // Callback created on the first async call.
            if ((this.GetImageNotesOperationCompleted == null)) {
                this.GetImageNotesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetImageNotesOperationCompleted);
            }
            // Same three inputs and order as the synchronous form.
            this.InvokeAsync("GetImageNotes", new object[] {
                        man,
                        job,
                        image}, this.GetImageNotesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for GetImageNotes.
        /// </summary>
        private void OnGetImageNotesOperationCompleted(object arg) {
            // No subscriber, nothing raised.
            if ((this.GetImageNotesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Passes the results through unchanged.
                this.GetImageNotesCompleted(this, new GetImageNotesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getIOSjoblist", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getIOSjoblist() {
            // The operation takes no inputs, but Invoke still needs an array, so an empty one is
            // passed.
            object[] results = this.Invoke("getIOSjoblist", new object[0]);
            // The whole job list is a single string in slot 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getIOSjoblistAsync() {
            // Null userState overload.
            this.getIOSjoblistAsync(null);
        }
        
        /// <remarks/>
        public void getIOSjoblistAsync(object userState) {
            // Caches the getIOSjoblist callback on first use.
            if ((this.getIOSjoblistOperationCompleted == null)) {
                this.getIOSjoblistOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIOSjoblistOperationCompleted);
            }
            // Sends an empty argument array, matching the synchronous call.
            this.InvokeAsync("getIOSjoblist", new object[0], this.getIOSjoblistOperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the job list request completes.
        /// </summary>
        private void OngetIOSjoblistOperationCompleted(object arg) {
            // Ignored without a handler.
            if ((this.getIOSjoblistCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Wraps the raw results for the typed event.
                this.getIOSjoblistCompleted(this, new getIOSjoblistCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getIOSjoblistWS", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getIOSjoblistWS(int WorkShop) {
            // WorkShop is an int and is sent under the capitalised element name WorkShop.
            object[] results = this.Invoke("getIOSjoblistWS", new object[] {
                        WorkShop});
            // Returns the list string from slot 0.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getIOSjoblistWSAsync(int WorkShop) {
            // Null userState overload.
            this.getIOSjoblistWSAsync(WorkShop, null);
        }
        
        /// <remarks/>
        public void getIOSjoblistWSAsync(int WorkShop, object userState) {
            // Lazily creates the getIOSjoblistWS callback.
            if ((this.getIOSjoblistWSOperationCompleted == null)) {
                this.getIOSjoblistWSOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIOSjoblistWSOperationCompleted);
            }
            // Sends the single WorkShop value asynchronously.
            this.InvokeAsync("getIOSjoblistWS", new object[] {
                        WorkShop}, this.getIOSjoblistWSOperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion handler for getIOSjoblistWS.
        /// </summary>
        private void OngetIOSjoblistWSOperationCompleted(object arg) {
            // Nothing happens when no handler is attached.
            if ((this.getIOSjoblistWSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Forwards the raw results and status to the typed event args.
                this.getIOSjoblistWSCompleted(this, new getIOSjoblistWSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getIOSjob", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getIOSjob(string job) {
            // One job input, sent under the element name job.
            object[] results = this.Invoke("getIOSjob", new object[] {
                        job});
            // The job data comes back as one string in slot 0.
            return ((string)(results[0]));
        }
    }
}

#pragma warning restore 1591
