namespace uk.co.RenbeFen.KeyServer {
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    
    
    public partial class IKeyServerservice : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public void downloadjobeventdataAsync(string job) {
            this.downloadjobeventdataAsync(job, null);
        }
        
        /// <remarks/>
        public void downloadjobeventdataAsync(string job, object userState) {
            if ((this.downloadjobeventdataOperationCompleted == null)) {
                this.downloadjobeventdataOperationCompleted = new System.Threading.SendOrPostCallback(this.OndownloadjobeventdataOperationCompleted);
            }
            this.InvokeAsync("downloadjobeventdata", new object[] {
                        job}, this.downloadjobeventdataOperationCompleted, userState);
        }
        
        private void OndownloadjobeventdataOperationCompleted(object arg) {
            if ((this.downloadjobeventdataCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.downloadjobeventdataCompleted(this, new downloadjobeventdataCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#UploadImage", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        public void UploadImage(string Job, string Category, string Name, string Caption, string Image, string FileName, bool IsAJob, string user) {
            this.Invoke("UploadImage", new object[] {
                        Job,
                        Category,
                        Name,
                        Caption,
                        Image,
                        FileName,
                        IsAJob,
                        user});
        }
        
        /// <remarks/>
        public void UploadImageAsync(string Job, string Category, string Name, string Caption, string Image, string FileName, bool IsAJob, string user) {
            this.UploadImageAsync(Job, Category, Name, Caption, Image, FileName, IsAJob, user, null);
        }
        
        /// <remarks/>
        public void UploadImageAsync(string Job, string Category, string Name, string Caption, string Image, string FileName, bool IsAJob, string user, object userState) {
            if ((this.UploadImageOperationCompleted == null)) {
                this.UploadImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadImageOperationCompleted);
            }
            this.InvokeAsync("UploadImage", new object[] {
                        Job,
                        Category,
                        Name,
                        Caption,
                        Image,
                        FileName,
                        IsAJob,
                        user}, this.UploadImageOperationCompleted, userState);
        }
        
        private void OnUploadImageOperationCompleted(object arg) {
            if ((this.UploadImageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadImageCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#UploadCCPDF", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        public void UploadCCPDF(string JobNumber, string PDF, string XML, string FileName, string Caption, string Category) {
            this.Invoke("UploadCCPDF", new object[] {
                        JobNumber,
                        PDF,
                        XML,
                        FileName,
                        Caption,
                        Category});
        }
        
        /// <remarks/>
        public void UploadCCPDFAsync(string JobNumber, string PDF, string XML, string FileName, string Caption, string Category) {
            this.UploadCCPDFAsync(JobNumber, PDF, XML, FileName, Caption, Category, null);
        }
        
        /// <remarks/>
        public void UploadCCPDFAsync(string JobNumber, string PDF, string XML, string FileName, string Caption, string Category, object userState) {
            if ((this.UploadCCPDFOperationCompleted == null)) {
                this.UploadCCPDFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadCCPDFOperationCompleted);
            }
            this.InvokeAsync("UploadCCPDF", new object[] {
                        JobNumber,
                        PDF,
                        XML,
                        FileName,
                        Caption,
                        Category}, this.UploadCCPDFOperationCompleted, userState);
        }
        
        private void OnUploadCCPDFOperationCompleted(object arg) {
            if ((this.UploadCCPDFCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadCCPDFCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#GetCCPDF", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("PDF")]
        public string GetCCPDF(string JobNumber, string CCarReg, out string XML) {
            object[] results = this.Invoke("GetCCPDF", new object[] {
                        JobNumber,
                        CCarReg});
            XML = ((string)(results[1]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetCCPDFAsync(string JobNumber, string CCarReg) {
            this.GetCCPDFAsync(JobNumber, CCarReg, null);
        }
        
        /// <remarks/>
        public void GetCCPDFAsync(string JobNumber, string CCarReg, object userState) {
            if ((this.GetCCPDFOperationCompleted == null)) {
                this.GetCCPDFOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetCCPDFOperationCompleted);
            }
            this.InvokeAsync("GetCCPDF", new object[] {
                        JobNumber,
                        CCarReg}, this.GetCCPDFOperationCompleted, userState);
        }
        
        private void OnGetCCPDFOperationCompleted(object arg) {
            if ((this.GetCCPDFCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetCCPDFCompleted(this, new GetCCPDFCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#GetImageConfig", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("JobCategoryList")]
        public string GetImageConfig(out string EstCategoryList, out bool AutoName, out string CCarCategory) {
            object[] results = this.Invoke("GetImageConfig", new object[0]);
            EstCategoryList = ((string)(results[1]));
            AutoName = ((bool)(results[2]));
            CCarCategory = ((string)(results[3]));
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetImageConfigAsync() {
            this.GetImageConfigAsync(null);
        }
        
        /// <remarks/>
        public void GetImageConfigAsync(object userState) {
            if ((this.GetImageConfigOperationCompleted == null)) {
                this.GetImageConfigOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetImageConfigOperationCompleted);
            }
            this.InvokeAsync("GetImageConfig", new object[0], this.GetImageConfigOperationCompleted, userState);
        }
        
        private void OnGetImageConfigOperationCompleted(object arg) {
            if ((this.GetImageConfigCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetImageConfigCompleted(this, new GetImageConfigCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#GetIOSImageList", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetIOSImageList(string job, bool LoggedOn) {
            object[] results = this.Invoke("GetIOSImageList", new object[] {
                        job,
                        LoggedOn});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetIOSImageListAsync(string job, bool LoggedOn) {
            this.GetIOSImageListAsync(job, LoggedOn, null);
        }
        
        /// <remarks/>
        public void GetIOSImageListAsync(string job, bool LoggedOn, object userState) {
            if ((this.GetIOSImageListOperationCompleted == null)) {
                this.GetIOSImageListOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIOSImageListOperationCompleted);
            }
            this.InvokeAsync("GetIOSImageList", new object[] {
                        job,
                        LoggedOn}, this.GetIOSImageListOperationCompleted, userState);
        }
        
        private void OnGetIOSImageListOperationCompleted(object arg) {
            if ((this.GetIOSImageListCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetIOSImageListCompleted(this, new GetIOSImageListCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#GetIOSImageListNT", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetIOSImageListNT(string job, bool LoggedOn) {
            object[] results = this.Invoke("GetIOSImageListNT", new object[] {
                        job,
                        LoggedOn});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void GetIOSImageListNTAsync(string job, bool LoggedOn) {
            this.GetIOSImageListNTAsync(job, LoggedOn, null);
        }
        
        /// <remarks/>
        public void GetIOSImageListNTAsync(string job, bool LoggedOn, object userState) {
            if ((this.GetIOSImageListNTOperationCompleted == null)) {
                this.GetIOSImageListNTOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIOSImageListNTOperationCompleted);
            }
            this.InvokeAsync("GetIOSImageListNT", new object[] {
                        job,
                        LoggedOn}, this.GetIOSImageListNTOperationCompleted, userState);
        }
        
        private void OnGetIOSImageListNTOperationCompleted(object arg) {
            if ((this.GetIOSImageListNTCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetIOSImageListNTCompleted(this, new GetIOSImageListNTCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#validateIOSUser", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string validateIOSUser(string user, string pass, string PushID, string MacAdd, string DeviceName) {
            object[] results = this.Invoke("validateIOSUser", new object[] {
                        user,
                        pass,
                        PushID,
                        MacAdd,
                        DeviceName});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void validateIOSUserAsync(string user, string pass, string PushID, string MacAdd, string DeviceName) {
            this.validateIOSUserAsync(user, pass, PushID, MacAdd, DeviceName, null);
        }
        
        /// <remarks/>
        public void validateIOSUserAsync(string user, string pass, string PushID, string MacAdd, string DeviceName, object userState) {
            if ((this.validateIOSUserOperationCompleted == null)) {
                this.validateIOSUserOperationCompleted = new System.Threading.SendOrPostCallback(this.OnvalidateIOSUserOperationCompleted);
            }
            this.InvokeAsync("validateIOSUser", new object[] {
                        user,
                        pass,
                        PushID,
                        MacAdd,
                        DeviceName}, this.validateIOSUserOperationCompleted, userState);
        }
        
        private void OnvalidateIOSUserOperationCompleted(object arg) {
            if ((this.validateIOSUserCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.validateIOSUserCompleted(this, new validateIOSUserCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#updIOSJobHours", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string updIOSJobHours(string user, string job, int dept, double reqdhrs) {
            object[] results = this.Invoke("updIOSJobHours", new object[] {
                        user,
                        job,
                        dept,
                        reqdhrs});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void updIOSJobHoursAsync(string user, string job, int dept, double reqdhrs) {
            this.updIOSJobHoursAsync(user, job, dept, reqdhrs, null);
        }
        
        /// <remarks/>
        public void updIOSJobHoursAsync(string user, string job, int dept, double reqdhrs, object userState) {
            if ((this.updIOSJobHoursOperationCompleted == null)) {
                this.updIOSJobHoursOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdIOSJobHoursOperationCompleted);
            }
            this.InvokeAsync("updIOSJobHours", new object[] {
                        user,
                        job,
                        dept,
                        reqdhrs}, this.updIOSJobHoursOperationCompleted, userState);
        }
        
        private void OnupdIOSJobHoursOperationCompleted(object arg) {
            if ((this.updIOSJobHoursCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updIOSJobHoursCompleted(this, new updIOSJobHoursCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#updIOSJobStage", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string updIOSJobStage(string user, string job, string stagename, int stage, double reqdhrs, string Alloc, string Dept, string Status, string Warning, bool Used, bool CanContinue) {
            object[] results = this.Invoke("updIOSJobStage", new object[] {
                        user,
                        job,
                        stagename,
                        stage,
                        reqdhrs,
                        Alloc,
                        Dept,
                        Status,
                        Warning,
                        Used,
                        CanContinue});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void updIOSJobStageAsync(string user, string job, string stagename, int stage, double reqdhrs, string Alloc, string Dept, string Status, string Warning, bool Used, bool CanContinue) {
            this.updIOSJobStageAsync(user, job, stagename, stage, reqdhrs, Alloc, Dept, Status, Warning, Used, CanContinue, null);
        }
        
        /// <remarks/>
        public void updIOSJobStageAsync(string user, string job, string stagename, int stage, double reqdhrs, string Alloc, string Dept, string Status, string Warning, bool Used, bool CanContinue, object userState) {
            if ((this.updIOSJobStageOperationCompleted == null)) {
                this.updIOSJobStageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdIOSJobStageOperationCompleted);
            }
            this.InvokeAsync("updIOSJobStage", new object[] {
                        user,
                        job,
                        stagename,
                        stage,
                        reqdhrs,
                        Alloc,
                        Dept,
                        Status,
                        Warning,
                        Used,
                        CanContinue}, this.updIOSJobStageOperationCompleted, userState);
        }
        
        private void OnupdIOSJobStageOperationCompleted(object arg) {
            if ((this.updIOSJobStageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updIOSJobStageCompleted(this, new updIOSJobStageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#updIOSJobStage_1", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string updIOSJobStage_1(string user, string job, string stagename, int stage, double reqdhrs, string Alloc, string Dept, string Status, string Warning, bool Used, bool CanContinue, bool Locked) {
            object[] results = this.Invoke("updIOSJobStage_1", new object[] {
                        user,
                        job,
                        stagename,
                        stage,
                        reqdhrs,
                        Alloc,
                        Dept,
                        Status,
                        Warning,
                        Used,
                        CanContinue,
                        Locked});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void updIOSJobStage_1Async(string user, string job, string stagename, int stage, double reqdhrs, string Alloc, string Dept, string Status, string Warning, bool Used, bool CanContinue, bool Locked) {
            this.updIOSJobStage_1Async(user, job, stagename, stage, reqdhrs, Alloc, Dept, Status, Warning, Used, CanContinue, Locked, null);
        }
        
        /// <remarks/>
        public void updIOSJobStage_1Async(string user, string job, string stagename, int stage, double reqdhrs, string Alloc, string Dept, string Status, string Warning, bool Used, bool CanContinue, bool Locked, object userState) {
            if ((this.updIOSJobStage_1OperationCompleted == null)) {
                this.updIOSJobStage_1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdIOSJobStage_1OperationCompleted);
            }
            this.InvokeAsync("updIOSJobStage_1", new object[] {
                        user,
                        job,
                        stagename,
                        stage,
                        reqdhrs,
                        Alloc,
                        Dept,
                        Status,
                        Warning,
                        Used,
                        CanContinue,
                        Locked}, this.updIOSJobStage_1OperationCompleted, userState);
        }
        
        private void OnupdIOSJobStage_1OperationCompleted(object arg) {
            if ((this.updIOSJobStage_1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updIOSJobStage_1Completed(this, new updIOSJobStage_1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#downloadText", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string downloadText(string kind, string job) {
            object[] results = this.Invoke("downloadText", new object[] {
                        kind,
                        job});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void downloadTextAsync(string kind, string job) {
            this.downloadTextAsync(kind, job, null);
        }
        
        /// <remarks/>
        public void downloadTextAsync(string kind, string job, object userState) {
            if ((this.downloadTextOperationCompleted == null)) {
                this.downloadTextOperationCompleted = new System.Threading.SendOrPostCallback(this.OndownloadTextOperationCompleted);
            }
            this.InvokeAsync("downloadText", new object[] {
                        kind,
                        job}, this.downloadTextOperationCompleted, userState);
        }
        
        private void OndownloadTextOperationCompleted(object arg) {
            if ((this.downloadTextCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.downloadTextCompleted(this, new downloadTextCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#downloadImage", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string downloadImage(string kind, string job) {
            object[] results = this.Invoke("downloadImage", new object[] {
                        kind,
                        job});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void downloadImageAsync(string kind, string job) {
            this.downloadImageAsync(kind, job, null);
        }
        
        /// <remarks/>
        public void downloadImageAsync(string kind, string job, object userState) {
            if ((this.downloadImageOperationCompleted == null)) {
                this.downloadImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OndownloadImageOperationCompleted);
            }
            this.InvokeAsync("downloadImage", new object[] {
                        kind,
                        job}, this.downloadImageOperationCompleted, userState);
        }
        
        private void OndownloadImageOperationCompleted(object arg) {
            if ((this.downloadImageCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.downloadImageCompleted(this, new downloadImageCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getIOSParts", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getIOSParts(string job) {
            object[] results = this.Invoke("getIOSParts", new object[] {
                        job});
            return ((string)(results[0]));
        }
        
        /// <remarks/>
        public void getIOSPartsAsync(string job) {
            this.getIOSPartsAsync(job, null);
        }
        
        /// <remarks/>
        public void getIOSPartsAsync(string job, object userState) {
            if ((this.getIOSPartsOperationCompleted == null)) {
                this.getIOSPartsOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIOSPartsOperationCompleted);
            }
            this.InvokeAsync("getIOSParts", new object[] {
                        job}, this.getIOSPartsOperationCompleted, userState);
        }
        
        private void OngetIOSPartsOperationCompleted(object arg) {
            if ((this.getIOSPartsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getIOSPartsCompleted(this, new getIOSPartsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#IOSUpdateContactedDate", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public bool IOSUpdateContactedDate(string Job, string man, bool UpdateJob) {
            object[] results = this.Invoke("IOSUpdateContactedDate", new object[] {
                        Job,
                        man,
                        UpdateJob});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void IOSUpdateContactedDateAsync(string Job, string man, bool UpdateJob) {
            this.IOSUpdateContactedDateAsync(Job, man, UpdateJob, null);
        }
        
        /// <remarks/>
        public void IOSUpdateContactedDateAsync(string Job, string man, bool UpdateJob, object userState) {
            if ((this.IOSUpdateContactedDateOperationCompleted == null)) {
                this.IOSUpdateContactedDateOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIOSUpdateContactedDateOperationCompleted);
            }
            this.InvokeAsync("IOSUpdateContactedDate", new object[] {
                        Job,
                        man,
                        UpdateJob}, this.IOSUpdateContactedDateOperationCompleted, userState);
        }
        
        private void OnIOSUpdateContactedDateOperationCompleted(object arg) {
            if ((this.IOSUpdateContactedDateCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IOSUpdateContactedDateCompleted(this, new IOSUpdateContactedDateCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#IOSUpdateContactedDate1_1", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public bool IOSUpdateContactedDate1_1(string Job, string man, string ContactType, string ContactDesc, string ContactDest, string ContactDate, bool UpdateJob) {
            object[] results = this.Invoke("IOSUpdateContactedDate1_1", new object[] {
                        Job,
                        man,
                        ContactType,
                        ContactDesc,
                        ContactDest,
                        ContactDate,
                        UpdateJob});
            return ((bool)(results[0]));
        }
        
        /// <remarks/>
        public void IOSUpdateContactedDate1_1Async(string Job, string man, string ContactType, string ContactDesc, string ContactDest, string ContactDate, bool UpdateJob) {
            this.IOSUpdateContactedDate1_1Async(Job, man, ContactType, ContactDesc, ContactDest, ContactDate, UpdateJob, null);
        }
        
        /// <remarks/>
        public void IOSUpdateContactedDate1_1Async(string Job, string man, string ContactType, string ContactDesc, string ContactDest, string ContactDate, bool UpdateJob, object userState) {
            if ((this.IOSUpdateContactedDate1_1OperationCompleted == null)) {
                this.IOSUpdateContactedDate1_1OperationCompleted = new System.Threading.SendOrPostCallback(this.OnIOSUpdateContactedDate1_1OperationCompleted);
            }
            this.InvokeAsync("IOSUpdateContactedDate1_1", new object[] {
                        Job,
                        man,
                        ContactType,
                        ContactDesc,
                        ContactDest,
                        ContactDate,
                        UpdateJob}, this.IOSUpdateContactedDate1_1OperationCompleted, userState);
        }
        
        private void OnIOSUpdateContactedDate1_1OperationCompleted(object arg) {
            if ((this.IOSUpdateContactedDate1_1Completed != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IOSUpdateContactedDate1_1Completed(this, new IOSUpdateContactedDate1_1CompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        /// <remarks/>
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#PrintWorkshopImage", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        public void PrintWorkshopImage(string ID, string URL) {
            this.Invoke("PrintWorkshopImage", new object[] {
                        ID,
                        URL});
        }
        
        /// <remarks/>
        public void PrintWorkshopImageAsync(string ID, string URL) {
            this.PrintWorkshopImageAsync(ID, URL, null);
        }
        
        /// <remarks/>
        public void PrintWorkshopImageAsync(string ID, string URL, object userState) {
            if ((this.PrintWorkshopImageOperationCompleted == null)) {
                this.PrintWorkshopImageOperationCompleted = new System.Threading.SendOrPostCallback(this.OnPrintWorkshopImageOperationCompleted);
            }
            this.InvokeAsync("PrintWorkshopImage", new object[] {
                        ID,
                        URL}, this.PrintWorkshopImageOperationCompleted, userState);
        }
    }
}
