/*
 * Client-side SOAP proxy calls to a remote service: each remote operation has a blocking method,
 * two asynchronous starters and a private completion callback. The blocking method hands its
 * arguments to Invoke, which sends one RPC/encoded request and returns an object array. Slot 0 of
 * that array holds the return value, and the later slots hold the out values in declaration order.
 * Each async starter builds its SendOrPostCallback once, keeps it in a per-operation field reused
 * by later calls of that operation, and passes the arguments and userState to InvokeAsync. When
 * the reply arrives, the callback wraps the framework's InvokeCompletedEventArgs in the
 * operation's own event-args type and raises the matching Completed event, or drops the reply if
 * no handler is attached.
 */
namespace uk.co.RenbeFen.KeyServer {
    public partial class IKeyServerservice : global::System.Web.Services.Protocols.SoapHttpClientProtocol {
        /// <remarks/>
                private void OngetactivityOperationCompleted(object arg) {
            // The null check keeps an event with no subscribers from throwing
            // NullReferenceException. When nobody listens, the result and any Error carried in arg
            // are dropped without notice.
            if ((this.getactivityCompleted != null)) {
                // The cast assumes arg is the InvokeCompletedEventArgs that InvokeAsync passes to
                // its callback. Any other object would throw InvalidCastException here.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                // Results, Error, Cancelled and UserState are copied unchanged, and this proxy is
                // passed as sender. A handler should check Error and Cancelled before it relies on
                // the result.
                this.getactivityCompleted(this, new getactivityCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getactivity2", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("return")]
        public string getactivity2() {
            // Blocking call: Invoke sends a request with no parameters and waits for the reply. A
            // SOAP fault or a transport failure comes back as an exception thrown here, not as a
            // return value.
            object[] results = this.Invoke("getactivity2", new object[0]);
            // Slot 0 holds the response part named return by the attribute above. A null element
            // gives null, since a cast to string accepts null.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getactivity2Async() {
            // This overload passes a null userState, so a completion handler cannot tell
            // overlapping getactivity2 calls apart. Use the other overload to tag each call.
            this.getactivity2Async(null);
        }
        
        /// <remarks/>
        public void getactivity2Async(object userState) {
            // The delegate is created on first use and then reused for every later getactivity2
            // call on this instance, so all such calls report through the same callback.
            if ((this.getactivity2OperationCompleted == null)) {
                this.getactivity2OperationCompleted = new System.Threading.SendOrPostCallback(this.Ongetactivity2OperationCompleted);
            }
            // InvokeAsync returns at once. The reply comes later through
            // getactivity2OperationCompleted, which is posted on the synchronization context
            // captured when the call started, so in a UI application the handler runs on the
            // thread that began the call.
            this.InvokeAsync("getactivity2", new object[0], this.getactivity2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion side of getactivity2Async. It turns the framework's outcome into
        /// getactivity2CompletedEventArgs and raises getactivity2Completed if a handler is
        /// attached.
        /// </summary>
        private void Ongetactivity2OperationCompleted(object arg) {
            if ((this.getactivity2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getactivity2Completed(this, new getactivity2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getbookings", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("booklist")]
        public string[][] getbookings(string Ajob) {
            // Ajob is the only RPC parameter. It goes to the serializer exactly as given, with no
            // null or empty check in this method.
            object[] results = this.Invoke("getbookings", new object[] {
                        Ajob});
            // The booklist part must deserialize as a jagged array of string rows. Any other shape
            // makes the cast throw InvalidCastException, and a null element yields null rather
            // than an empty array.
            return ((string[][])(results[0]));
        }
        
        /// <remarks/>
        public void getbookingsAsync(string Ajob) {
            // Same lazy-callback path as getactivity2Async, with a null userState.
            this.getbookingsAsync(Ajob, null);
        }
        
        /// <remarks/>
        public void getbookingsAsync(string Ajob, object userState) {
            // The shared getbookingsOperationCompleted field is filled only once, so later calls
            // do not allocate a new delegate.
            if ((this.getbookingsOperationCompleted == null)) {
                this.getbookingsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetbookingsOperationCompleted);
            }
            // Ajob is placed in the argument array now. Because strings are immutable, later
            // changes to the caller's variable cannot alter this request.
            this.InvokeAsync("getbookings", new object[] {
                        Ajob}, this.getbookingsOperationCompleted, userState);
        }
        
        /// <summary>
        /// A failed or cancelled getbookings call still arrives here and raises
        /// getbookingsCompleted. Handlers must check Error before reading the booking rows.
        /// </summary>
        private void OngetbookingsOperationCompleted(object arg) {
            if ((this.getbookingsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getbookingsCompleted(this, new getbookingsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getparts", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("partslist")]
        public string[][] getparts(string Ajob) {
            // Same request shape as getbookings: one job string goes out, and the reply is read
            // from the partslist part.
            object[] results = this.Invoke("getparts", new object[] {
                        Ajob});
            // As with getbookings, the cast needs a string[][]. A null element passes through as
            // null.
            return ((string[][])(results[0]));
        }
        
        /// <remarks/>
        public void getpartsAsync(string Ajob) {
            // Null userState again, so concurrent getparts calls share one untagged completion
            // path.
            this.getpartsAsync(Ajob, null);
        }
        
        /// <remarks/>
        public void getpartsAsync(string Ajob, object userState) {
            if ((this.getpartsOperationCompleted == null)) {
                this.getpartsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetpartsOperationCompleted);
            }
            // Completion goes through getpartsOperationCompleted, a field shared by every pending
            // getparts call on this instance.
            this.InvokeAsync("getparts", new object[] {
                        Ajob}, this.getpartsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises getpartsCompleted with the raw outcome. Any exception from the call is carried in
        /// Error, not thrown.
        /// </summary>
        private void OngetpartsOperationCompleted(object arg) {
            if ((this.getpartsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getpartsCompleted(this, new getpartsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#gettimes", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("timeslist")]
        public string[][] gettimes(string Aman, [global::System.Xml.Serialization.SoapElementAttribute(DataType="date")] System.DateTime Astart, [global::System.Xml.Serialization.SoapElementAttribute(DataType="date")] System.DateTime Aend) {
            // Astart and Aend carry DataType date, so the serializer writes only the calendar date
            // as xsd:date and drops any time of day. Element names come from the parameter names,
            // so renaming Aman, Astart or Aend changes the message.
            object[] results = this.Invoke("gettimes", new object[] {
                        Aman,
                        Astart,
                        Aend});
            // The timeslist part is cast to string[][], as with bookings. The range is sent as
            // given, and the ordering of Astart and Aend is left to the server.
            return ((string[][])(results[0]));
        }
        
        /// <remarks/>
        public void gettimesAsync(string Aman, System.DateTime Astart, System.DateTime Aend) {
            // Delegates with a null userState.
            this.gettimesAsync(Aman, Astart, Aend, null);
        }
        
        /// <remarks/>
        public void gettimesAsync(string Aman, System.DateTime Astart, System.DateTime Aend, object userState) {
            // The callback is created once per instance and reused by later gettimes calls.
            if ((this.gettimesOperationCompleted == null)) {
                this.gettimesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngettimesOperationCompleted);
            }
            // InvokeAsync finds the method by the name gettimes. The date-only encoding declared
            // on the blocking method's parameters therefore applies here too, even though this
            // overload's parameters carry no attribute.
            this.InvokeAsync("gettimes", new object[] {
                        Aman,
                        Astart,
                        Aend}, this.gettimesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises gettimesCompleted. Nothing happens when no handler is attached.
        /// </summary>
        private void OngettimesOperationCompleted(object arg) {
            if ((this.gettimesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.gettimesCompleted(this, new gettimesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#gettimes2", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("return")]
        public string gettimes2(string Aman, [global::System.Xml.Serialization.SoapElementAttribute(DataType="date")] System.DateTime Astart, [global::System.Xml.Serialization.SoapElementAttribute(DataType="date")] System.DateTime Aend) {
            // Same inputs and date-only encoding as gettimes, but the reply is a single string
            // from the return part rather than rows. Any structure inside that string is for the
            // caller to parse.
            object[] results = this.Invoke("gettimes2", new object[] {
                        Aman,
                        Astart,
                        Aend});
            // A null return element gives null.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void gettimes2Async(string Aman, System.DateTime Astart, System.DateTime Aend) {
            // Delegates with a null userState.
            this.gettimes2Async(Aman, Astart, Aend, null);
        }
        
        /// <remarks/>
        public void gettimes2Async(string Aman, System.DateTime Astart, System.DateTime Aend, object userState) {
            if ((this.gettimes2OperationCompleted == null)) {
                this.gettimes2OperationCompleted = new System.Threading.SendOrPostCallback(this.Ongettimes2OperationCompleted);
            }
            // The date-only encoding again comes from the blocking gettimes2 method's attributes,
            // found through the operation name passed here.
            this.InvokeAsync("gettimes2", new object[] {
                        Aman,
                        Astart,
                        Aend}, this.gettimes2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Completion callback for gettimes2. It wraps the raw outcome and raises
        /// gettimes2Completed for any listener.
        /// </summary>
        private void Ongettimes2OperationCompleted(object arg) {
            if ((this.gettimes2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.gettimes2Completed(this, new gettimes2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#gettimes3", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("return")]
        public string gettimes3(string Aman, int AstartDay, int AstartMonth, int AstartYear, int AendDay, int AendMonth, int AendYear) {
            // The dates go out as six separate ints, so nothing on the client checks that they
            // form a real date: day 31 with month 2 is sent unchanged. The order is start day,
            // month and year, then end day, month and year, as in the parameter list.
            object[] results = this.Invoke("gettimes3", new object[] {
                        Aman,
                        AstartDay,
                        AstartMonth,
                        AstartYear,
                        AendDay,
                        AendMonth,
                        AendYear});
            // Single string reply from the return part. A null element gives null.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void gettimes3Async(string Aman, int AstartDay, int AstartMonth, int AstartYear, int AendDay, int AendMonth, int AendYear) {
            // Delegates with a null userState.
            this.gettimes3Async(Aman, AstartDay, AstartMonth, AstartYear, AendDay, AendMonth, AendYear, null);
        }
        
        /// <remarks/>
        public void gettimes3Async(string Aman, int AstartDay, int AstartMonth, int AstartYear, int AendDay, int AendMonth, int AendYear, object userState) {
            if ((this.gettimes3OperationCompleted == null)) {
                this.gettimes3OperationCompleted = new System.Threading.SendOrPostCallback(this.Ongettimes3OperationCompleted);
            }
            // Sends the same seven values in the same order as the blocking gettimes3, through the
            // shared gettimes3OperationCompleted callback.
            this.InvokeAsync("gettimes3", new object[] {
                        Aman,
                        AstartDay,
                        AstartMonth,
                        AstartYear,
                        AendDay,
                        AendMonth,
                        AendYear}, this.gettimes3OperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises gettimes3Completed. Errors travel inside the event args.
        /// </summary>
        private void Ongettimes3OperationCompleted(object arg) {
            if ((this.gettimes3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.gettimes3Completed(this, new gettimes3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#GetTimesIOS", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetTimesIOS(string Aman, int AstartDay, int AstartMonth, int AstartYear, int AendDay, int AendMonth, int AendYear) {
            // Same seven-value request and string reply as gettimes3, sent under the separate
            // operation name GetTimesIOS. Its callback field and event are separate from those of
            // gettimes3.
            object[] results = this.Invoke("GetTimesIOS", new object[] {
                        Aman,
                        AstartDay,
                        AstartMonth,
                        AstartYear,
                        AendDay,
                        AendMonth,
                        AendYear});
            // A null return element gives null.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetTimesIOSAsync(string Aman, int AstartDay, int AstartMonth, int AstartYear, int AendDay, int AendMonth, int AendYear) {
            // Delegates with a null userState.
            this.GetTimesIOSAsync(Aman, AstartDay, AstartMonth, AstartYear, AendDay, AendMonth, AendYear, null);
        }
        
        /// <remarks/>
        public void GetTimesIOSAsync(string Aman, int AstartDay, int AstartMonth, int AstartYear, int AendDay, int AendMonth, int AendYear, object userState) {
            // The GetTimesIOS callback is created on first use and reused afterwards.
            if ((this.GetTimesIOSOperationCompleted == null)) {
                this.GetTimesIOSOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetTimesIOSOperationCompleted);
            }
            this.InvokeAsync("GetTimesIOS", new object[] {
                        Aman,
                        AstartDay,
                        AstartMonth,
                        AstartYear,
                        AendDay,
                        AendMonth,
                        AendYear}, this.GetTimesIOSOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetTimesIOSCompleted if a handler is attached. Otherwise the reply is dropped.
        /// </summary>
        private void OnGetTimesIOSOperationCompleted(object arg) {
            if ((this.GetTimesIOSCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetTimesIOSCompleted(this, new GetTimesIOSCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#Getjobinfo", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("JobNo")]
        public string Getjobinfo(string injobno, out string Customer, out string RegNo, out string Make, out string Model, out string KeyTag, out string DueOutDate, out string DueOutTime, out string Comments, out string Notes, out string Reqd_1, out string Booked_1, out string Reqd_2, out string Booked_2, out string Reqd_3, out string Booked_3, out string Reqd_4, out string Booked_4, out string Reqd_5, out string Booked_5, out string DueInDate, out string Completed, out string Collected, out string Invoiced, out string Confirmed, out string OnSite, out string UseEarly, out string Location) {
            // Only injobno is sent. All 27 out values come back in the same response.
            object[] results = this.Invoke("Getjobinfo", new object[] {
                        injobno});
            // results[0] holds the JobNo return, so the out parameters start at slot 1 and follow
            // declaration order, from Customer at 1 to Location at 27. Inserting or reordering an
            // out parameter shifts every later index. Each cast to string leaves a missing element
            // as null.
            Customer = ((string)(results[1]));
            RegNo = ((string)(results[2]));
            Make = ((string)(results[3]));
            Model = ((string)(results[4]));
            KeyTag = ((string)(results[5]));
            DueOutDate = ((string)(results[6]));
            DueOutTime = ((string)(results[7]));
            Comments = ((string)(results[8]));
            Notes = ((string)(results[9]));
            Reqd_1 = ((string)(results[10]));
            Booked_1 = ((string)(results[11]));
            Reqd_2 = ((string)(results[12]));
            Booked_2 = ((string)(results[13]));
            Reqd_3 = ((string)(results[14]));
            Booked_3 = ((string)(results[15]));
            Reqd_4 = ((string)(results[16]));
            Booked_4 = ((string)(results[17]));
            Reqd_5 = ((string)(results[18]));
            Booked_5 = ((string)(results[19]));
            DueInDate = ((string)(results[20]));
            Completed = ((string)(results[21]));
            Collected = ((string)(results[22]));
            Invoiced = ((string)(results[23]));
            Confirmed = ((string)(results[24]));
            OnSite = ((string)(results[25]));
            UseEarly = ((string)(results[26]));
            Location = ((string)(results[27]));
            // The return value is read last but lives in slot 0. All outs are assigned before
            // returning. If Invoke throws, none of them is set for the caller.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetjobinfoAsync(string injobno) {
            // Delegates with a null userState.
            this.GetjobinfoAsync(injobno, null);
        }
        
        /// <remarks/>
        public void GetjobinfoAsync(string injobno, object userState) {
            if ((this.GetjobinfoOperationCompleted == null)) {
                this.GetjobinfoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetjobinfoOperationCompleted);
            }
            // The async form does not fill out parameters. The full Results array, with the same
            // slot layout, is handed to GetjobinfoCompletedEventArgs in the callback below.
            this.InvokeAsync("Getjobinfo", new object[] {
                        injobno}, this.GetjobinfoOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetjobinfoCompleted with the raw Results array and any Error.
        /// </summary>
        private void OnGetjobinfoOperationCompleted(object arg) {
            if ((this.GetjobinfoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetjobinfoCompleted(this, new GetjobinfoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#Getjobinfo2", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("c1")]
        public string Getjobinfo2(string injobno, out string c2, out string c3, out string c4, out string c5, out string c6, out string c7, out string c8, out string c9, out string c10, out string s1, out string s2, out string s3, out string s4, out string s5, out string s6, out string s7, out string s8, out string s9, out string s10, out string r1, out string r2, out string r3, out string r4, out string r5, out string r6, out string r7, out string r8, out string r9, out string r10) {
            // Only injobno is sent. The reply carries 30 strings: the returned c1 and 29 outs.
            object[] results = this.Invoke("Getjobinfo2", new object[] {
                        injobno});
            // The returned c1 takes slot 0, so c2 to c10 fill slots 1 to 9. s1 lands at 10 because
            // nine c outs come before it, and r1 lands at 20 after the ten s outs, which puts r10
            // at 29.
            c2 = ((string)(results[1]));
            c3 = ((string)(results[2]));
            c4 = ((string)(results[3]));
            c5 = ((string)(results[4]));
            c6 = ((string)(results[5]));
            c7 = ((string)(results[6]));
            c8 = ((string)(results[7]));
            c9 = ((string)(results[8]));
            c10 = ((string)(results[9]));
            s1 = ((string)(results[10]));
            s2 = ((string)(results[11]));
            s3 = ((string)(results[12]));
            s4 = ((string)(results[13]));
            s5 = ((string)(results[14]));
            s6 = ((string)(results[15]));
            s7 = ((string)(results[16]));
            s8 = ((string)(results[17]));
            s9 = ((string)(results[18]));
            s10 = ((string)(results[19]));
            r1 = ((string)(results[20]));
            r2 = ((string)(results[21]));
            r3 = ((string)(results[22]));
            r4 = ((string)(results[23]));
            r5 = ((string)(results[24]));
            r6 = ((string)(results[25]));
            r7 = ((string)(results[26]));
            r8 = ((string)(results[27]));
            r9 = ((string)(results[28]));
            r10 = ((string)(results[29]));
            // c1 comes back as the return value. The other 29 strings are already assigned by this
            // point.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void Getjobinfo2Async(string injobno) {
            // Delegates with a null userState.
            this.Getjobinfo2Async(injobno, null);
        }
        
        /// <remarks/>
        public void Getjobinfo2Async(string injobno, object userState) {
            if ((this.Getjobinfo2OperationCompleted == null)) {
                this.Getjobinfo2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetjobinfo2OperationCompleted);
            }
            // As with Getjobinfo, the async form returns everything only through the Results array
            // passed to Getjobinfo2CompletedEventArgs.
            this.InvokeAsync("Getjobinfo2", new object[] {
                        injobno}, this.Getjobinfo2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises Getjobinfo2Completed if a handler is attached.
        /// </summary>
        private void OnGetjobinfo2OperationCompleted(object arg) {
            if ((this.Getjobinfo2Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Getjobinfo2Completed(this, new Getjobinfo2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#Getjobinfo3", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("return")]
        public string Getjobinfo3(string injobno, int dept) {
            // dept is sent as an int together with the job number. Unlike Getjobinfo and
            // Getjobinfo2, the whole answer comes back as one string in the return part.
            object[] results = this.Invoke("Getjobinfo3", new object[] {
                        injobno,
                        dept});
            // A null return element gives null.
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void Getjobinfo3Async(string injobno, int dept) {
            // Delegates with a null userState.
            this.Getjobinfo3Async(injobno, dept, null);
        }
        
        /// <remarks/>
        public void Getjobinfo3Async(string injobno, int dept, object userState) {
            if ((this.Getjobinfo3OperationCompleted == null)) {
                this.Getjobinfo3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetjobinfo3OperationCompleted);
            }
            // Sends injobno and dept in the same order as the blocking call.
            this.InvokeAsync("Getjobinfo3", new object[] {
                        injobno,
                        dept}, this.Getjobinfo3OperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises Getjobinfo3Completed with the raw outcome.
        /// </summary>
        private void OnGetjobinfo3OperationCompleted(object arg) {
            if ((this.Getjobinfo3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Getjobinfo3Completed(this, new Getjobinfo3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#GetControl", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetControl() {
            // No parameters. The reply is one string from the return part.
            object[] results = this.Invoke("GetControl", new object[0]);
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetControlAsync() {
            // Delegates with a null userState.
            this.GetControlAsync(null);
        }
        
        /// <remarks/>
        public void GetControlAsync(object userState) {
            if ((this.GetControlOperationCompleted == null)) {
                this.GetControlOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetControlOperationCompleted);
            }
            // Returns at once. The result arrives through GetControlOperationCompleted.
            this.InvokeAsync("GetControl", new object[0], this.GetControlOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetControlCompleted. Errors travel in the event args.
        /// </summary>
        private void OnGetControlOperationCompleted(object arg) {
            if ((this.GetControlCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetControlCompleted(this, new GetControlCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#server_valid", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("can_run")]
        public bool server_valid(string MachineName, string UserName, out string Company, out string msg, out bool load, out ushort day, out ushort month, out ushort year, out ushort hours, out ushort mins, out ushort secs, out int clleft, out int cltop, out int clwide, out int clhigh, out int srvcol, out int titlecol, out int buttoncol, out int highcol, out int textcol, out int backcol) {
            // MachineName and UserName are the only inputs. Nineteen out values and the can_run
            // flag come back together.
            object[] results = this.Invoke("server_valid", new object[] {
                        MachineName,
                        UserName});
            // String outs accept null, but from load onward every slot is unboxed into a value
            // type. A null element throws NullReferenceException, and an element of another type,
            // such as an int where a ushort is expected, throws InvalidCastException before the
            // remaining outs are assigned.
            Company = ((string)(results[1]));
            msg = ((string)(results[2]));
            load = ((bool)(results[3]));
            // day, month, year, hours, mins and secs arrive as separate ushort parts. They are not
            // combined into a DateTime here, so no validity check happens on this side.
            day = ((ushort)(results[4]));
            month = ((ushort)(results[5]));
            year = ((ushort)(results[6]));
            hours = ((ushort)(results[7]));
            mins = ((ushort)(results[8]));
            secs = ((ushort)(results[9]));
            // clleft, cltop, clwide, clhigh and the six values ending in col are copied through as
            // plain ints, with no range checks.
            clleft = ((int)(results[10]));
            cltop = ((int)(results[11]));
            clwide = ((int)(results[12]));
            clhigh = ((int)(results[13]));
            srvcol = ((int)(results[14]));
            titlecol = ((int)(results[15]));
            buttoncol = ((int)(results[16]));
            highcol = ((int)(results[17]));
            textcol = ((int)(results[18]));
            backcol = ((int)(results[19]));
            // can_run in slot 0 is unboxed last. Treat the outs as meaningful only when this
            // method returns normally.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void server_validAsync(string MachineName, string UserName) {
            // Delegates with a null userState.
            this.server_validAsync(MachineName, UserName, null);
        }
        
        /// <remarks/>
        public void server_validAsync(string MachineName, string UserName, object userState) {
            if ((this.server_validOperationCompleted == null)) {
                this.server_validOperationCompleted = new System.Threading.SendOrPostCallback(this.Onserver_validOperationCompleted);
            }
            // The async form delivers can_run and all outs only inside the Results array given to
            // server_validCompletedEventArgs.
            this.InvokeAsync("server_valid", new object[] {
                        MachineName,
                        UserName}, this.server_validOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises server_validCompleted if a handler is attached.
        /// </summary>
        private void Onserver_validOperationCompleted(object arg) {
            if ((this.server_validCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.server_validCompleted(this, new server_validCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#IOSserver_valid", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("can_run")]
        public bool IOSserver_valid(string MacAdd, string DeviceName, out string Company, out string msg, out bool load, out ushort day, out ushort month, out ushort year, out ushort hours, out ushort mins, out ushort secs, out int clleft, out int cltop, out int clwide, out int clhigh, out int srvcol, out int titlecol, out int buttoncol, out int highcol, out int textcol, out int backcol, out bool DocServerInst, out bool IsBusMngr) {
            // Slots 0 to 19 have the same layout as server_valid. MacAdd and DeviceName are the
            // inputs, and two extra bools follow.
            object[] results = this.Invoke("IOSserver_valid", new object[] {
                        MacAdd,
                        DeviceName});
            // Slots 1 to 19 are cast exactly as in server_valid, so the same unboxing rules apply.
            Company = ((string)(results[1]));
            msg = ((string)(results[2]));
            load = ((bool)(results[3]));
            day = ((ushort)(results[4]));
            month = ((ushort)(results[5]));
            year = ((ushort)(results[6]));
            hours = ((ushort)(results[7]));
            mins = ((ushort)(results[8]));
            secs = ((ushort)(results[9]));
            clleft = ((int)(results[10]));
            cltop = ((int)(results[11]));
            clwide = ((int)(results[12]));
            clhigh = ((int)(results[13]));
            srvcol = ((int)(results[14]));
            titlecol = ((int)(results[15]));
            buttoncol = ((int)(results[16]));
            highcol = ((int)(results[17]));
            textcol = ((int)(results[18]));
            backcol = ((int)(results[19]));
            // DocServerInst and IsBusMngr extend the layout at slots 20 and 21. A missing part
            // cannot default to false here, because unboxing anything other than a boxed bool
            // throws.
            DocServerInst = ((bool)(results[20]));
            IsBusMngr = ((bool)(results[21]));
            // can_run is returned from slot 0 once all 21 outs are set.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void IOSserver_validAsync(string MacAdd, string DeviceName) {
            // Delegates with a null userState.
            this.IOSserver_validAsync(MacAdd, DeviceName, null);
        }
        
        /// <remarks/>
        public void IOSserver_validAsync(string MacAdd, string DeviceName, object userState) {
            if ((this.IOSserver_validOperationCompleted == null)) {
                this.IOSserver_validOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIOSserver_validOperationCompleted);
            }
            // All 22 values reach the handler only through the Results array passed to
            // IOSserver_validCompletedEventArgs.
            this.InvokeAsync("IOSserver_valid", new object[] {
                        MacAdd,
                        DeviceName}, this.IOSserver_validOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises IOSserver_validCompleted if a handler is attached.
        /// </summary>
        private void OnIOSserver_validOperationCompleted(object arg) {
            if ((this.IOSserver_validCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IOSserver_validCompleted(this, new IOSserver_validCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [global::System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#IOSserver_valid1_1", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: global::System.Xml.Serialization.SoapElementAttribute("can_run")]
        public bool IOSserver_valid1_1(string MacAdd, string DeviceName, out string Company, out string msg, out bool load, out ushort day, out ushort month, out ushort year, out ushort hours, out ushort mins, out ushort secs, out int clleft, out int cltop, out int clwide, out int clhigh, out int srvcol, out int titlecol, out int buttoncol, out int highcol, out int textcol, out int backcol, out bool DocServerInst, out bool IsBusMngr, out string ConfigSettings, out float MileageLimit, out float MileageRate) {
            // Same inputs as IOSserver_valid. The reply has 25 slots: can_run and 24 outs.
            object[] results = this.Invoke("IOSserver_valid1_1", new object[] {
                        MacAdd,
                        DeviceName});
            // Slots 1 to 21 are cast exactly as in IOSserver_valid, so code reading either reply
            // can share one index map for those fields.
            Company = ((string)(results[1]));
            msg = ((string)(results[2]));
            load = ((bool)(results[3]));
            day = ((ushort)(results[4]));
            month = ((ushort)(results[5]));
            year = ((ushort)(results[6]));
            hours = ((ushort)(results[7]));
            mins = ((ushort)(results[8]));
            secs = ((ushort)(results[9]));
            clleft = ((int)(results[10]));
            cltop = ((int)(results[11]));
            clwide = ((int)(results[12]));
            clhigh = ((int)(results[13]));
            srvcol = ((int)(results[14]));
            titlecol = ((int)(results[15]));
            buttoncol = ((int)(results[16]));
            highcol = ((int)(results[17]));
            textcol = ((int)(results[18]));
            backcol = ((int)(results[19]));
            DocServerInst = ((bool)(results[20]));
            IsBusMngr = ((bool)(results[21]));
            // ConfigSettings at 22 and the two float values at 23 and 24 extend the
            // IOSserver_valid layout. MileageLimit and MileageRate must come back boxed as float,
            // since unboxing a boxed double into float throws InvalidCastException.
            ConfigSettings = ((string)(results[22]));
            MileageLimit = ((float)(results[23]));
            MileageRate = ((float)(results[24]));
            // can_run is returned from slot 0 after all 24 outs are assigned.
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void IOSserver_valid1_1Async(string MacAdd, string DeviceName) {
            // Delegates with a null userState.
            this.IOSserver_valid1_1Async(MacAdd, DeviceName, null);
        }
        
        /// <remarks/>
        public void IOSserver_valid1_1Async(string MacAdd, string DeviceName, object userState) {
            if ((this.IOSserver_valid1_1OperationCompleted == null)) {
                this.IOSserver_valid1_1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIOSserver_valid1_1OperationCompleted);
            }
            // Every value arrives only in the Results array handed to
            // IOSserver_valid1_1CompletedEventArgs.
            this.InvokeAsync("IOSserver_valid1_1", new object[] {
                        MacAdd,
                        DeviceName}, this.IOSserver_valid1_1OperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises IOSserver_valid1_1Completed, or drops the reply, including any Error, when no
        /// handler is attached.
        /// </summary>
        private void OnIOSserver_valid1_1OperationCompleted(object arg) {
            if ((this.IOSserver_valid1_1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IOSserver_valid1_1Completed(this, new IOSserver_valid1_1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}
