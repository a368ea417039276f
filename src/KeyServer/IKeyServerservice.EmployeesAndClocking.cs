#pragma warning disable 1591

namespace uk.co.RenbeFen.KeyServer {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class IKeyServerservice : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <summary>
        /// Sends MacAdd and DeviceName and reads back 26 values. Element 0 ("can_run") is the
        /// return value, and elements 1 to 25 fill the out parameters. The date and time come back
        /// as six separate ushort parts. The clock rectangle and the colours come back as ints.
        /// Invoke blocks the calling thread for the whole round trip, and a SOAP fault from the
        /// server reaches the caller as an exception, before any out parameter is set.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#IOSserver_valid1_2", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("can_run")]
        public bool IOSserver_valid1_2(string MacAdd, string DeviceName, out string Company, out string msg, out bool load, out ushort day, out ushort month, out ushort year, out ushort hours, out ushort mins, out ushort secs, out int clleft, out int cltop, out int clwide, out int clhigh, out int srvcol, out int titlecol, out int buttoncol, out int highcol, out int textcol, out int backcol, out bool DocServerInst, out bool IsBusMngr, out string ConfigSettings, out float MileageLimit, out float MileageRate, out string WkLcXML) {
            // The string passed to Invoke must match this C# method's name, because the protocol
            // class uses it to find this method's SOAP attributes and parameter layout. If the
            // method is renamed without changing the string, every call fails.
            object[] results = this.Invoke("IOSserver_valid1_2", new object[] {
                        MacAdd,
                        DeviceName});
            // Reading starts at index 1 because index 0 is the can_run return value. Each cast
            // must match the type the reply carries: a bool sent where an int is expected throws
            // InvalidCastException here, and the remaining out parameters are never set.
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
            ConfigSettings = ((string)(results[22]));
            MileageLimit = ((float)(results[23]));
            MileageRate = ((float)(results[24]));
            WkLcXML = ((string)(results[25]));
            // The return value is read last, but it sits at index 0 of the same array, so the
            // order of these reads has no effect on the result.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// Overload with no userState; it passes null, so the completion event gets null in
        /// UserState.
        /// </summary>
        public void IOSserver_valid1_2Async(string MacAdd, string DeviceName) {
            this.IOSserver_valid1_2Async(MacAdd, DeviceName, null);
        }
        
        /// <summary>
        /// Starts the same request without blocking. userState is handed back unchanged in the
        /// completion event args, so a caller with several requests in flight can tell which reply
        /// is which.
        /// </summary>
        public void IOSserver_valid1_2Async(string MacAdd, string DeviceName, object userState) {
            // The callback delegate is created only on the first call and then kept in the field,
            // so repeated calls reuse one delegate instead of allocating a new one each time.
            if ((this.IOSserver_valid1_2OperationCompleted == null)) {
                this.IOSserver_valid1_2OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIOSserver_valid1_2OperationCompleted);
            }
            // InvokeAsync returns at once. When the call finishes, the stored callback runs with
            // an InvokeCompletedEventArgs that holds the raw reply array, any error, and the
            // cancel flag.
            this.InvokeAsync("IOSserver_valid1_2", new object[] {
                        MacAdd,
                        DeviceName}, this.IOSserver_valid1_2OperationCompleted, userState);
        }
        
        /// <summary>
        /// Runs when the asynchronous call completes. If nobody has subscribed to the Completed
        /// event, the reply, and any error in it, is dropped without notice.
        /// </summary>
        private void OnIOSserver_valid1_2OperationCompleted(object arg) {
            if ((this.IOSserver_valid1_2Completed != null)) {
                // The framework passes the result as object, so it is cast back to
                // InvokeCompletedEventArgs before Results, Error, Cancelled and UserState can be
                // read.
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IOSserver_valid1_2Completed(this, new IOSserver_valid1_2CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Later variant of the validation call. Indices 0 to 25 carry exactly the same values as
        /// IOSserver_valid1_2, and four more strings follow at 26 to 29. Code moving from the older
        /// call can keep its existing index handling and just add the four new outputs.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#IOSserver_valid1_3", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("can_run")]
        public bool IOSserver_valid1_3(string MacAdd, string DeviceName, out string Company, out string msg, out bool load, out ushort day, out ushort month, out ushort year, out ushort hours, out ushort mins, out ushort secs, out int clleft, out int cltop, out int clwide, out int clhigh, out int srvcol, out int titlecol, out int buttoncol, out int highcol, out int textcol, out int backcol, out bool DocServerInst, out bool IsBusMngr, out string ConfigSettings, out float MileageLimit, out float MileageRate, out string WkLcXML, out string RMCat, out string AACat, out string GI, out string Distance) {
            // Uses the operation name "IOSserver_valid1_3". The request still sends only MacAdd
            // and DeviceName, so the two versions differ only in the shape of the reply.
            object[] results = this.Invoke("IOSserver_valid1_3", new object[] {
                        MacAdd,
                        DeviceName});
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
            ConfigSettings = ((string)(results[22]));
            MileageLimit = ((float)(results[23]));
            MileageRate = ((float)(results[24]));
            WkLcXML = ((string)(results[25]));
            // The four values added in this version come from the end of the array, after WkLcXML
            // at index 25. A server that returns the shorter version-1_2 reply makes this index go
            // out of range.
            RMCat = ((string)(results[26]));
            AACat = ((string)(results[27]));
            GI = ((string)(results[28]));
            Distance = ((string)(results[29]));
            // As in the older version, the can_run flag sits at index 0 and is returned after all
            // out parameters are filled.
            return ((bool)(results[0]));
        }
        
        public void IOSserver_valid1_3Async(string MacAdd, string DeviceName) {
            this.IOSserver_valid1_3Async(MacAdd, DeviceName, null);
        }
        
        public void IOSserver_valid1_3Async(string MacAdd, string DeviceName, object userState) {
            if ((this.IOSserver_valid1_3OperationCompleted == null)) {
                this.IOSserver_valid1_3OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIOSserver_valid1_3OperationCompleted);
            }
            this.InvokeAsync("IOSserver_valid1_3", new object[] {
                        MacAdd,
                        DeviceName}, this.IOSserver_valid1_3OperationCompleted, userState);
        }
        
        private void OnIOSserver_valid1_3OperationCompleted(object arg) {
            if ((this.IOSserver_valid1_3Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IOSserver_valid1_3Completed(this, new IOSserver_valid1_3CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends an empty request and reads nine values back. Element 0 ("cldigital") is the bool
        /// return value. Elements 1 to 8 are the 24-hour flag, four ints for position and size, a
        /// colour, an alpha value and a show value.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#DigitalClock", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("cldigital")]
        public bool DigitalClock(out bool cl24hr, out int cleft, out int ctop, out int cwide, out int chigh, out int clcol, out int clalpha, out int show) {
            // new object[0] is passed because the operation takes no inputs. The reply still
            // carries one return value plus eight out values.
            object[] results = this.Invoke("DigitalClock", new object[0]);
            cl24hr = ((bool)(results[1]));
            cleft = ((int)(results[2]));
            ctop = ((int)(results[3]));
            cwide = ((int)(results[4]));
            chigh = ((int)(results[5]));
            clcol = ((int)(results[6]));
            clalpha = ((int)(results[7]));
            show = ((int)(results[8]));
            // The cldigital flag is returned only after all eight out parameters are set, so the
            // caller gets the full settings whichever way the flag goes.
            return ((bool)(results[0]));
        }
        
        /// <summary>
        /// No-argument overload; it starts the call with a null userState.
        /// </summary>
        public void DigitalClockAsync() {
            this.DigitalClockAsync(null);
        }
        
        /// <summary>
        /// Same lazy, cached callback setup as the other Async methods. The request carries no
        /// parameters.
        /// </summary>
        public void DigitalClockAsync(object userState) {
            if ((this.DigitalClockOperationCompleted == null)) {
                this.DigitalClockOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDigitalClockOperationCompleted);
            }
            this.InvokeAsync("DigitalClock", new object[0], this.DigitalClockOperationCompleted, userState);
        }
        
        /// <summary>
        /// Wraps the raw reply in DigitalClockCompletedEventArgs, which the event's subscribers
        /// read instead of the bare object array.
        /// </summary>
        private void OnDigitalClockOperationCompleted(object arg) {
            if ((this.DigitalClockCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DigitalClockCompleted(this, new DigitalClockCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// A one-way style call: no inputs and no declared return value. The blocking version still
        /// waits for the server's reply and throws if the server reports a fault.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#UpdateDigitalClock", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        public void UpdateDigitalClock() {
            // The reply array from Invoke is discarded because there are no out parameters to
            // fill.
            this.Invoke("UpdateDigitalClock", new object[0]);
        }
        
        public void UpdateDigitalClockAsync() {
            this.UpdateDigitalClockAsync(null);
        }
        
        /// <summary>
        /// Async start for UpdateDigitalClock. The only thing a subscriber learns is success, error
        /// or cancellation.
        /// </summary>
        public void UpdateDigitalClockAsync(object userState) {
            if ((this.UpdateDigitalClockOperationCompleted == null)) {
                this.UpdateDigitalClockOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUpdateDigitalClockOperationCompleted);
            }
            this.InvokeAsync("UpdateDigitalClock", new object[0], this.UpdateDigitalClockOperationCompleted, userState);
        }
        
        /// <summary>
        /// This handler differs from the others. The operation returns nothing, so it raises the
        /// event with a plain AsyncCompletedEventArgs built from Error, Cancelled and UserState,
        /// and the Results array is never passed on.
        /// </summary>
        private void OnUpdateDigitalClockOperationCompleted(object arg) {
            if ((this.UpdateDigitalClockCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UpdateDigitalClockCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes no input and returns one jagged string array under the element name
        /// "EmployeeDets". The outer array holds the rows, and each inner array holds that row's
        /// fields, so the inner arrays can have different lengths.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#GetEmployees", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("EmployeeDets")]
        public string[][] GetEmployees() {
            object[] results = this.Invoke("GetEmployees", new object[0]);
            // The cast takes the whole jagged array at index 0. If the server sends a differently
            // shaped array, the cast throws instead of converting it.
            return ((string[][])(results[0]));
        }
        
        public void GetEmployeesAsync() {
            this.GetEmployeesAsync(null);
        }
        
        /// <summary>
        /// Starts the employee list request in the background. The result reaches subscribers
        /// through GetEmployeesCompletedEventArgs.
        /// </summary>
        public void GetEmployeesAsync(object userState) {
            if ((this.GetEmployeesOperationCompleted == null)) {
                this.GetEmployeesOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetEmployeesOperationCompleted);
            }
            this.InvokeAsync("GetEmployees", new object[0], this.GetEmployeesOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises GetEmployeesCompleted only if the event has a subscriber. Otherwise the returned
        /// list is dropped.
        /// </summary>
        private void OnGetEmployeesOperationCompleted(object arg) {
            if ((this.GetEmployeesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetEmployeesCompleted(this, new GetEmployeesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends the man value and gets back 32 strings. The method returns void, so the reply has
        /// no return slot: index 0 holds man passed back by ref, and name through cansupp fill
        /// indices 1 to 31 in declaration order.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#EmployeeDets", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("name")]
        public void EmployeeDets(ref string man, out string name, out string Department, out string current_job, out string Status, out string CanNonRev, out string effic, out string current_stage, out string next_stage, out string next_job, out string non_prod, out string time_started, out string time_remaining, out string prevJob1, out string prevJob2, out string prevJob3, out string prevJob4, out string prevJob5, out string jd1, out string jd2, out string jd3, out string jd4, out string jd5, out string tsheetpwd, out string clockpwd, out string nstage, out string canwholejob, out string canctrl, out string canfinish, out string canready, out string canvalet, out string cansupp) {
            // man is passed in the parameter array because it is a ref parameter: its value goes
            // to the server and its new value comes back in the reply.
            object[] results = this.Invoke("EmployeeDets", new object[] {
                        man});
            // Overwrites the caller's man variable with the value the server returned at index 0.
            // A caller that needs the value it sent must copy it before the call.
            man = ((string)(results[0]));
            Department = ((string)(results[2]));
            current_job = ((string)(results[3]));
            Status = ((string)(results[4]));
            CanNonRev = ((string)(results[5]));
            effic = ((string)(results[6]));
            current_stage = ((string)(results[7]));
            next_stage = ((string)(results[8]));
            next_job = ((string)(results[9]));
            non_prod = ((string)(results[10]));
            time_started = ((string)(results[11]));
            time_remaining = ((string)(results[12]));
            prevJob1 = ((string)(results[13]));
            prevJob2 = ((string)(results[14]));
            prevJob3 = ((string)(results[15]));
            prevJob4 = ((string)(results[16]));
            prevJob5 = ((string)(results[17]));
            jd1 = ((string)(results[18]));
            jd2 = ((string)(results[19]));
            jd3 = ((string)(results[20]));
            jd4 = ((string)(results[21]));
            jd5 = ((string)(results[22]));
            tsheetpwd = ((string)(results[23]));
            clockpwd = ((string)(results[24]));
            nstage = ((string)(results[25]));
            canwholejob = ((string)(results[26]));
            canctrl = ((string)(results[27]));
            canfinish = ((string)(results[28]));
            canready = ((string)(results[29]));
            canvalet = ((string)(results[30]));
            cansupp = ((string)(results[31]));
            // name belongs at index 1, just after man. It is assigned last, but all values come
            // from the same array, so moving this line does not change any result.
            name = ((string)(results[1]));
        }
        
        public void EmployeeDetsAsync(string man) {
            this.EmployeeDetsAsync(man, null);
        }
        
        /// <summary>
        /// Async form of EmployeeDets. Only the input value of man is sent. The updated man and all
        /// other outputs arrive inside EmployeeDetsCompletedEventArgs and are not written back to
        /// the caller's variable.
        /// </summary>
        public void EmployeeDetsAsync(string man, object userState) {
            if ((this.EmployeeDetsOperationCompleted == null)) {
                this.EmployeeDetsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEmployeeDetsOperationCompleted);
            }
            this.InvokeAsync("EmployeeDets", new object[] {
                        man}, this.EmployeeDetsOperationCompleted, userState);
        }
        
        /// <summary>
        /// Hands the whole reply array to EmployeeDetsCompletedEventArgs. The index layout
        /// described for the blocking call applies there too.
        /// </summary>
        private void OnEmployeeDetsOperationCompleted(object arg) {
            if ((this.EmployeeDetsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EmployeeDetsCompleted(this, new EmployeeDetsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Same request and the same first 32 reply values as EmployeeDets, followed by five bools
        /// at indices 32 to 36. A caller can switch between the two operations without changing how
        /// it reads indices 0 to 31.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#EmployeeDets_Highlight", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("name")]
        public void EmployeeDets_Highlight(ref string man, out string name, out string Department, out string current_job, out string Status, out string CanNonRev, out string effic, out string current_stage, out string next_stage, out string next_job, out string non_prod, out string time_started, out string time_remaining, out string prevJob1, out string prevJob2, out string prevJob3, out string prevJob4, out string prevJob5, out string jd1, out string jd2, out string jd3, out string jd4, out string jd5, out string tsheetpwd, out string clockpwd, out string nstage, out string canwholejob, out string canctrl, out string canfinish, out string canready, out string canvalet, out string cansupp, out bool hp1, out bool hp2, out bool hp3, out bool hp4, out bool hp5) {
            // Uses the operation name "EmployeeDets_Highlight" with the same single man argument
            // as EmployeeDets.
            object[] results = this.Invoke("EmployeeDets_Highlight", new object[] {
                        man});
            man = ((string)(results[0]));
            Department = ((string)(results[2]));
            current_job = ((string)(results[3]));
            Status = ((string)(results[4]));
            CanNonRev = ((string)(results[5]));
            effic = ((string)(results[6]));
            current_stage = ((string)(results[7]));
            next_stage = ((string)(results[8]));
            next_job = ((string)(results[9]));
            non_prod = ((string)(results[10]));
            time_started = ((string)(results[11]));
            time_remaining = ((string)(results[12]));
            prevJob1 = ((string)(results[13]));
            prevJob2 = ((string)(results[14]));
            prevJob3 = ((string)(results[15]));
            prevJob4 = ((string)(results[16]));
            prevJob5 = ((string)(results[17]));
            jd1 = ((string)(results[18]));
            jd2 = ((string)(results[19]));
            jd3 = ((string)(results[20]));
            jd4 = ((string)(results[21]));
            jd5 = ((string)(results[22]));
            tsheetpwd = ((string)(results[23]));
            clockpwd = ((string)(results[24]));
            nstage = ((string)(results[25]));
            canwholejob = ((string)(results[26]));
            canctrl = ((string)(results[27]));
            canfinish = ((string)(results[28]));
            canready = ((string)(results[29]));
            canvalet = ((string)(results[30]));
            cansupp = ((string)(results[31]));
            // The five flags added by this operation are read from the end of the array. Each one
            // pairs by number with prevJob1 to prevJob5 and jd1 to jd5 in the parameter list.
            hp1 = ((bool)(results[32]));
            hp2 = ((bool)(results[33]));
            hp3 = ((bool)(results[34]));
            hp4 = ((bool)(results[35]));
            hp5 = ((bool)(results[36]));
            // As in EmployeeDets, name is read from index 1 after all other outputs are set.
            name = ((string)(results[1]));
        }
        
        public void EmployeeDets_HighlightAsync(string man) {
            this.EmployeeDets_HighlightAsync(man, null);
        }
        
        /// <summary>
        /// Async start for the highlight variant. Its results come back through
        /// EmployeeDets_HighlightCompletedEventArgs.
        /// </summary>
        public void EmployeeDets_HighlightAsync(string man, object userState) {
            if ((this.EmployeeDets_HighlightOperationCompleted == null)) {
                this.EmployeeDets_HighlightOperationCompleted = new System.Threading.SendOrPostCallback(this.OnEmployeeDets_HighlightOperationCompleted);
            }
            this.InvokeAsync("EmployeeDets_Highlight", new object[] {
                        man}, this.EmployeeDets_HighlightOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises EmployeeDets_HighlightCompleted only when there is a subscriber.
        /// </summary>
        private void OnEmployeeDets_HighlightOperationCompleted(object arg) {
            if ((this.EmployeeDets_HighlightCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.EmployeeDets_HighlightCompleted(this, new EmployeeDets_HighlightCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends six strings in a fixed order (Man, TJob, FJob, Compl, Active, Note) and returns
        /// the server's single string reply from element "return". Everything is sent as text,
        /// including values that look like flags.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#Clockon", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string Clockon(string Man, string TJob, string FJob, string Compl, string Active, string Note) {
            // The order of the parameter array must match the parameter order declared in the
            // method signature, because the protocol serialises the parameters by position.
            object[] results = this.Invoke("Clockon", new object[] {
                        Man,
                        TJob,
                        FJob,
                        Compl,
                        Active,
                        Note});
            return ((string)(results[0]));
        }
        
        public void ClockonAsync(string Man, string TJob, string FJob, string Compl, string Active, string Note) {
            this.ClockonAsync(Man, TJob, FJob, Compl, Active, Note, null);
        }
        
        /// <summary>
        /// Async Clockon sends the same six values in the same order. The reply string reaches
        /// subscribers through ClockonCompletedEventArgs.
        /// </summary>
        public void ClockonAsync(string Man, string TJob, string FJob, string Compl, string Active, string Note, object userState) {
            if ((this.ClockonOperationCompleted == null)) {
                this.ClockonOperationCompleted = new System.Threading.SendOrPostCallback(this.OnClockonOperationCompleted);
            }
            this.InvokeAsync("Clockon", new object[] {
                        Man,
                        TJob,
                        FJob,
                        Compl,
                        Active,
                        Note}, this.ClockonOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ClockonCompleted if it has a subscriber; otherwise the server's reply string is
        /// dropped.
        /// </summary>
        private void OnClockonOperationCompleted(object arg) {
            if ((this.ClockonCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ClockonCompleted(this, new ClockonCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends four strings (man, job, types, request) and returns the server's single string
        /// reply.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#supp_request", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string supp_request(string man, string job, string types, string request) {
            object[] results = this.Invoke("supp_request", new object[] {
                        man,
                        job,
                        types,
                        request});
            // The reply is one string at index 0. No out parameters are filled.
            return ((string)(results[0]));
        }
        
        public void supp_requestAsync(string man, string job, string types, string request) {
            this.supp_requestAsync(man, job, types, request, null);
        }
        
        /// <summary>
        /// Async supp_request reuses its cached callback after the first call, just like the other
        /// operations.
        /// </summary>
        public void supp_requestAsync(string man, string job, string types, string request, object userState) {
            if ((this.supp_requestOperationCompleted == null)) {
                this.supp_requestOperationCompleted = new System.Threading.SendOrPostCallback(this.Onsupp_requestOperationCompleted);
            }
            this.InvokeAsync("supp_request", new object[] {
                        man,
                        job,
                        types,
                        request}, this.supp_requestOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises supp_requestCompleted only when someone has subscribed.
        /// </summary>
        private void Onsupp_requestOperationCompleted(object arg) {
            if ((this.supp_requestCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.supp_requestCompleted(this, new supp_requestCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a job, a man and three bool flags and returns a string. The bools go out as SOAP
        /// booleans, not as text.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#upd_frv", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string upd_frv(string job, string man, bool finished, bool ready, bool valeted) {
            object[] results = this.Invoke("upd_frv", new object[] {
                        job,
                        man,
                        finished,
                        ready,
                        valeted});
            // Single string reply at index 0.
            return ((string)(results[0]));
        }
        
        public void upd_frvAsync(string job, string man, bool finished, bool ready, bool valeted) {
            this.upd_frvAsync(job, man, finished, ready, valeted, null);
        }
        
        /// <summary>
        /// Async form with the same five arguments in the same order.
        /// </summary>
        public void upd_frvAsync(string job, string man, bool finished, bool ready, bool valeted, object userState) {
            if ((this.upd_frvOperationCompleted == null)) {
                this.upd_frvOperationCompleted = new System.Threading.SendOrPostCallback(this.Onupd_frvOperationCompleted);
            }
            this.InvokeAsync("upd_frv", new object[] {
                        job,
                        man,
                        finished,
                        ready,
                        valeted}, this.upd_frvOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises upd_frvCompleted only when someone has subscribed.
        /// </summary>
        private void Onupd_frvOperationCompleted(object arg) {
            if ((this.upd_frvCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.upd_frvCompleted(this, new upd_frvCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Takes the same arguments in the same order and returns the same string as upd_frv, but
        /// calls a separate server operation named "ios_upd_frv". Choosing between the two methods
        /// chooses which server-side operation runs.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#ios_upd_frv", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string ios_upd_frv(string job, string man, bool finished, bool ready, bool valeted) {
            object[] results = this.Invoke("ios_upd_frv", new object[] {
                        job,
                        man,
                        finished,
                        ready,
                        valeted});
            // Single string reply at index 0, the same as upd_frv.
            return ((string)(results[0]));
        }
        
        public void ios_upd_frvAsync(string job, string man, bool finished, bool ready, bool valeted) {
            this.ios_upd_frvAsync(job, man, finished, ready, valeted, null);
        }
        
        /// <summary>
        /// Async form of ios_upd_frv with its own callback field, so its completions never go
        /// through upd_frv's handler.
        /// </summary>
        public void ios_upd_frvAsync(string job, string man, bool finished, bool ready, bool valeted, object userState) {
            if ((this.ios_upd_frvOperationCompleted == null)) {
                this.ios_upd_frvOperationCompleted = new System.Threading.SendOrPostCallback(this.Onios_upd_frvOperationCompleted);
            }
            this.InvokeAsync("ios_upd_frv", new object[] {
                        job,
                        man,
                        finished,
                        ready,
                        valeted}, this.ios_upd_frvOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises ios_upd_frvCompleted only when someone has subscribed.
        /// </summary>
        private void Onios_upd_frvOperationCompleted(object arg) {
            if ((this.ios_upd_frvCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ios_upd_frvCompleted(this, new ios_upd_frvCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends a job, a man and an int locn and returns a string. locn is the only int input
        /// among these operations.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#upd_locn", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string upd_locn(string job, string man, int locn) {
            // The three values are sent in the order job, man, locn. Note that Clockon and
            // supp_request put the man value first.
            object[] results = this.Invoke("upd_locn", new object[] {
                        job,
                        man,
                        locn});
            return ((string)(results[0]));
        }
        
        public void upd_locnAsync(string job, string man, int locn) {
            this.upd_locnAsync(job, man, locn, null);
        }
        
        /// <summary>
        /// Async upd_locn sends the same three values in the same order.
        /// </summary>
        public void upd_locnAsync(string job, string man, int locn, object userState) {
            if ((this.upd_locnOperationCompleted == null)) {
                this.upd_locnOperationCompleted = new System.Threading.SendOrPostCallback(this.Onupd_locnOperationCompleted);
            }
            this.InvokeAsync("upd_locn", new object[] {
                        job,
                        man,
                        locn}, this.upd_locnOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises upd_locnCompleted only when someone has subscribed.
        /// </summary>
        private void Onupd_locnOperationCompleted(object arg) {
            if ((this.upd_locnCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.upd_locnCompleted(this, new upd_locnCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends three strings (Job, Reg, Key) and returns a jagged string array under the element
        /// "Search". As with GetEmployees, each inner array is one row and the rows can differ in
        /// length.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#Search", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("Search")]
        public string[][] Search(string Job, string Reg, string Key) {
            object[] results = this.Invoke("Search", new object[] {
                        Job,
                        Reg,
                        Key});
            // The whole reply is taken from index 0 as string[][]. A reply of a different shape
            // makes the cast throw.
            return ((string[][])(results[0]));
        }
        
        public void SearchAsync(string Job, string Reg, string Key) {
            this.SearchAsync(Job, Reg, Key, null);
        }
        
        /// <summary>
        /// Async Search returns its rows through SearchCompletedEventArgs.
        /// </summary>
        public void SearchAsync(string Job, string Reg, string Key, object userState) {
            if ((this.SearchOperationCompleted == null)) {
                this.SearchOperationCompleted = new System.Threading.SendOrPostCallback(this.OnSearchOperationCompleted);
            }
            this.InvokeAsync("Search", new object[] {
                        Job,
                        Reg,
                        Key}, this.SearchOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises SearchCompleted only when someone has subscribed.
        /// </summary>
        private void OnSearchOperationCompleted(object arg) {
            if ((this.SearchCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.SearchCompleted(this, new SearchCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <summary>
        /// Sends man, joboff and jobon and gets back three strings. The return value "cangoon" is
        /// at index 0, and the two out parameters cangooff and line are at indices 1 and 2.
        /// </summary>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#can_clock", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("cangoon")]
        public string can_clock(string man, string joboff, string jobon, out string cangooff, out string line) {
            // Only the three inputs are sent. The out parameters are filled only from the reply.
            object[] results = this.Invoke("can_clock", new object[] {
                        man,
                        joboff,
                        jobon});
            // Index 1 goes to cangooff and index 2 to line, the same order as the out parameters
            // in the signature.
            cangooff = ((string)(results[1]));
            line = ((string)(results[2]));
            return ((string)(results[0]));
        }
        
        public void can_clockAsync(string man, string joboff, string jobon) {
            this.can_clockAsync(man, joboff, jobon, null);
        }
        
        /// <summary>
        /// Async can_clock. The three reply values reach subscribers together in
        /// can_clockCompletedEventArgs.
        /// </summary>
        public void can_clockAsync(string man, string joboff, string jobon, object userState) {
            if ((this.can_clockOperationCompleted == null)) {
                this.can_clockOperationCompleted = new System.Threading.SendOrPostCallback(this.Oncan_clockOperationCompleted);
            }
            this.InvokeAsync("can_clock", new object[] {
                        man,
                        joboff,
                        jobon}, this.can_clockOperationCompleted, userState);
        }
        
        /// <summary>
        /// Raises can_clockCompleted only when someone has subscribed; otherwise the reply is
        /// dropped.
        /// </summary>
        private void Oncan_clockOperationCompleted(object arg) {
            if ((this.can_clockCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.can_clockCompleted(this, new can_clockCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
    }
}

#pragma warning restore 1591
