#pragma warning disable 1591

namespace uk.co.RenbeFen.KeyServer {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    
    
    public partial class IKeyServerservice : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        public void UploadEstimateDetailsAsync(string JobNumber, string EstNumber, string NewDetailsXML, object userState) {
            if ((this.UploadEstimateDetailsOperationCompleted == null)) {
                this.UploadEstimateDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnUploadEstimateDetailsOperationCompleted);
            }
            this.InvokeAsync("UploadEstimateDetails", new object[] {
                        JobNumber,
                        EstNumber,
                        NewDetailsXML}, this.UploadEstimateDetailsOperationCompleted, userState);
        }
        
        private void OnUploadEstimateDetailsOperationCompleted(object arg) {
            if ((this.UploadEstimateDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.UploadEstimateDetailsCompleted(this, new UploadEstimateDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#updIOSvehicle", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string updIOSvehicle(string job, string est, string Reg, string Model, string VIN, string Roadworthy, string EstMileage, string YearOfM, string Bodystyle, string Trans, string Engine, string Colour, string ColCode, string Painttype, string DateReg, string Mouldings, string RadioCode, string TrimCode, string FuelType, string YN01, string YN02, string YN03, string YN04, string YN05, string YN06, string YN07, string YN08, string YN09, string YN10, string YN11, string YN12, string YN13, string YN14, string YN15, string YN16, string user) {
            object[] results = this.Invoke("updIOSvehicle", new object[] {
                        job,
                        est,
                        Reg,
                        Model,
                        VIN,
                        Roadworthy,
                        EstMileage,
                        YearOfM,
                        Bodystyle,
                        Trans,
                        Engine,
                        Colour,
                        ColCode,
                        Painttype,
                        DateReg,
                        Mouldings,
                        RadioCode,
                        TrimCode,
                        FuelType,
                        YN01,
                        YN02,
                        YN03,
                        YN04,
                        YN05,
                        YN06,
                        YN07,
                        YN08,
                        YN09,
                        YN10,
                        YN11,
                        YN12,
                        YN13,
                        YN14,
                        YN15,
                        YN16,
                        user});
            return ((string)(results[0]));
        }
        
        public void updIOSvehicleAsync(string job, string est, string Reg, string Model, string VIN, string Roadworthy, string EstMileage, string YearOfM, string Bodystyle, string Trans, string Engine, string Colour, string ColCode, string Painttype, string DateReg, string Mouldings, string RadioCode, string TrimCode, string FuelType, string YN01, string YN02, string YN03, string YN04, string YN05, string YN06, string YN07, string YN08, string YN09, string YN10, string YN11, string YN12, string YN13, string YN14, string YN15, string YN16, string user) {
            this.updIOSvehicleAsync(job, est, Reg, Model, VIN, Roadworthy, EstMileage, YearOfM, Bodystyle, Trans, Engine, Colour, ColCode, Painttype, DateReg, Mouldings, RadioCode, TrimCode, FuelType, YN01, YN02, YN03, YN04, YN05, YN06, YN07, YN08, YN09, YN10, YN11, YN12, YN13, YN14, YN15, YN16, user, null);
        }
        
        public void updIOSvehicleAsync(string job, string est, string Reg, string Model, string VIN, string Roadworthy, string EstMileage, string YearOfM, string Bodystyle, string Trans, string Engine, string Colour, string ColCode, string Painttype, string DateReg, string Mouldings, string RadioCode, string TrimCode, string FuelType, string YN01, string YN02, string YN03, string YN04, string YN05, string YN06, string YN07, string YN08, string YN09, string YN10, string YN11, string YN12, string YN13, string YN14, string YN15, string YN16, string user, object userState) {
            if ((this.updIOSvehicleOperationCompleted == null)) {
                this.updIOSvehicleOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdIOSvehicleOperationCompleted);
            }
            this.InvokeAsync("updIOSvehicle", new object[] {
                        job,
                        est,
                        Reg,
                        Model,
                        VIN,
                        Roadworthy,
                        EstMileage,
                        YearOfM,
                        Bodystyle,
                        Trans,
                        Engine,
                        Colour,
                        ColCode,
                        Painttype,
                        DateReg,
                        Mouldings,
                        RadioCode,
                        TrimCode,
                        FuelType,
                        YN01,
                        YN02,
                        YN03,
                        YN04,
                        YN05,
                        YN06,
                        YN07,
                        YN08,
                        YN09,
                        YN10,
                        YN11,
                        YN12,
                        YN13,
                        YN14,
                        YN15,
                        YN16,
                        user}, this.updIOSvehicleOperationCompleted, userState);
        }
        
        private void OnupdIOSvehicleOperationCompleted(object arg) {
            if ((this.updIOSvehicleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updIOSvehicleCompleted(this, new updIOSvehicleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#updIOSvehicle_TD", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string updIOSvehicle_TD(string job, string est, string Reg, string Model, string VIN, string Roadworthy, string EstMileage, string YearOfM, string Bodystyle, string Trans, string Engine, string Colour, string ColCode, string Painttype, string DateReg, string Mouldings, string RadioCode, string TrimCode, string FuelType, string YN01, string YN02, string YN03, string YN04, string YN05, string YN06, string YN07, string YN08, string YN09, string YN10, string YN11, string YN12, string YN13, string YN14, string YN15, string YN16, double RHF, double LHF, double RHR, double LHR, double RHRO, double LHRO, double Spare, string PreAccCondition, string TyreCondition, string user) {
            object[] results = this.Invoke("updIOSvehicle_TD", new object[] {
                        job,
                        est,
                        Reg,
                        Model,
                        VIN,
                        Roadworthy,
                        EstMileage,
                        YearOfM,
                        Bodystyle,
                        Trans,
                        Engine,
                        Colour,
                        ColCode,
                        Painttype,
                        DateReg,
                        Mouldings,
                        RadioCode,
                        TrimCode,
                        FuelType,
                        YN01,
                        YN02,
                        YN03,
                        YN04,
                        YN05,
                        YN06,
                        YN07,
                        YN08,
                        YN09,
                        YN10,
                        YN11,
                        YN12,
                        YN13,
                        YN14,
                        YN15,
                        YN16,
                        RHF,
                        LHF,
                        RHR,
                        LHR,
                        RHRO,
                        LHRO,
                        Spare,
                        PreAccCondition,
                        TyreCondition,
                        user});
            return ((string)(results[0]));
        }
        
        public void updIOSvehicle_TDAsync(string job, string est, string Reg, string Model, string VIN, string Roadworthy, string EstMileage, string YearOfM, string Bodystyle, string Trans, string Engine, string Colour, string ColCode, string Painttype, string DateReg, string Mouldings, string RadioCode, string TrimCode, string FuelType, string YN01, string YN02, string YN03, string YN04, string YN05, string YN06, string YN07, string YN08, string YN09, string YN10, string YN11, string YN12, string YN13, string YN14, string YN15, string YN16, double RHF, double LHF, double RHR, double LHR, double RHRO, double LHRO, double Spare, string PreAccCondition, string TyreCondition, string user) {
            this.updIOSvehicle_TDAsync(job, est, Reg, Model, VIN, Roadworthy, EstMileage, YearOfM, Bodystyle, Trans, Engine, Colour, ColCode, Painttype, DateReg, Mouldings, RadioCode, TrimCode, FuelType, YN01, YN02, YN03, YN04, YN05, YN06, YN07, YN08, YN09, YN10, YN11, YN12, YN13, YN14, YN15, YN16, RHF, LHF, RHR, LHR, RHRO, LHRO, Spare, PreAccCondition, TyreCondition, user, null);
        }
        
        public void updIOSvehicle_TDAsync(string job, string est, string Reg, string Model, string VIN, string Roadworthy, string EstMileage, string YearOfM, string Bodystyle, string Trans, string Engine, string Colour, string ColCode, string Painttype, string DateReg, string Mouldings, string RadioCode, string TrimCode, string FuelType, string YN01, string YN02, string YN03, string YN04, string YN05, string YN06, string YN07, string YN08, string YN09, string YN10, string YN11, string YN12, string YN13, string YN14, string YN15, string YN16, double RHF, double LHF, double RHR, double LHR, double RHRO, double LHRO, double Spare, string PreAccCondition, string TyreCondition, string user, object userState) {
            if ((this.updIOSvehicle_TDOperationCompleted == null)) {
                this.updIOSvehicle_TDOperationCompleted = new System.Threading.SendOrPostCallback(this.OnupdIOSvehicle_TDOperationCompleted);
            }
            this.InvokeAsync("updIOSvehicle_TD", new object[] {
                        job,
                        est,
                        Reg,
                        Model,
                        VIN,
                        Roadworthy,
                        EstMileage,
                        YearOfM,
                        Bodystyle,
                        Trans,
                        Engine,
                        Colour,
                        ColCode,
                        Painttype,
                        DateReg,
                        Mouldings,
                        RadioCode,
                        TrimCode,
                        FuelType,
                        YN01,
                        YN02,
                        YN03,
                        YN04,
                        YN05,
                        YN06,
                        YN07,
                        YN08,
                        YN09,
                        YN10,
                        YN11,
                        YN12,
                        YN13,
                        YN14,
                        YN15,
                        YN16,
                        RHF,
                        LHF,
                        RHR,
                        LHR,
                        RHRO,
                        LHRO,
                        Spare,
                        PreAccCondition,
                        TyreCondition,
                        user}, this.updIOSvehicle_TDOperationCompleted, userState);
        }
        
        private void OnupdIOSvehicle_TDOperationCompleted(object arg) {
            if ((this.updIOSvehicle_TDCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.updIOSvehicle_TDCompleted(this, new updIOSvehicle_TDCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getIOSvehicle", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("YN01")]
        public string getIOSvehicle(out string YN02, out string YN03, out string YN04, out string YN05, out string YN06, out string YN07, out string YN08, out string YN09, out string YN10, out string YN11, out string YN12, out string YN13, out string YN14, out string YN15, out string YN16) {
            object[] results = this.Invoke("getIOSvehicle", new object[0]);
            YN02 = ((string)(results[1]));
            YN03 = ((string)(results[2]));
            YN04 = ((string)(results[3]));
            YN05 = ((string)(results[4]));
            YN06 = ((string)(results[5]));
            YN07 = ((string)(results[6]));
            YN08 = ((string)(results[7]));
            YN09 = ((string)(results[8]));
            YN10 = ((string)(results[9]));
            YN11 = ((string)(results[10]));
            YN12 = ((string)(results[11]));
            YN13 = ((string)(results[12]));
            YN14 = ((string)(results[13]));
            YN15 = ((string)(results[14]));
            YN16 = ((string)(results[15]));
            return ((string)(results[0]));
        }
        
        public void getIOSvehicleAsync() {
            this.getIOSvehicleAsync(null);
        }
        
        public void getIOSvehicleAsync(object userState) {
            if ((this.getIOSvehicleOperationCompleted == null)) {
                this.getIOSvehicleOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetIOSvehicleOperationCompleted);
            }
            this.InvokeAsync("getIOSvehicle", new object[0], this.getIOSvehicleOperationCompleted, userState);
        }
        
        private void OngetIOSvehicleOperationCompleted(object arg) {
            if ((this.getIOSvehicleCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getIOSvehicleCompleted(this, new getIOSvehicleCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#DownloadCSVText", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string DownloadCSVText(string kindcommajoblist) {
            object[] results = this.Invoke("DownloadCSVText", new object[] {
                        kindcommajoblist});
            return ((string)(results[0]));
        }
        
        public void DownloadCSVTextAsync(string kindcommajoblist) {
            this.DownloadCSVTextAsync(kindcommajoblist, null);
        }
        
        public void DownloadCSVTextAsync(string kindcommajoblist, object userState) {
            if ((this.DownloadCSVTextOperationCompleted == null)) {
                this.DownloadCSVTextOperationCompleted = new System.Threading.SendOrPostCallback(this.OnDownloadCSVTextOperationCompleted);
            }
            this.InvokeAsync("DownloadCSVText", new object[] {
                        kindcommajoblist}, this.DownloadCSVTextOperationCompleted, userState);
        }
        
        private void OnDownloadCSVTextOperationCompleted(object arg) {
            if ((this.DownloadCSVTextCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.DownloadCSVTextCompleted(this, new DownloadCSVTextCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#GetIOSImgListUplCheck", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string GetIOSImgListUplCheck(string CheckList) {
            object[] results = this.Invoke("GetIOSImgListUplCheck", new object[] {
                        CheckList});
            return ((string)(results[0]));
        }
        
        public void GetIOSImgListUplCheckAsync(string CheckList) {
            this.GetIOSImgListUplCheckAsync(CheckList, null);
        }
        
        public void GetIOSImgListUplCheckAsync(string CheckList, object userState) {
            if ((this.GetIOSImgListUplCheckOperationCompleted == null)) {
                this.GetIOSImgListUplCheckOperationCompleted = new System.Threading.SendOrPostCallback(this.OnGetIOSImgListUplCheckOperationCompleted);
            }
            this.InvokeAsync("GetIOSImgListUplCheck", new object[] {
                        CheckList}, this.GetIOSImgListUplCheckOperationCompleted, userState);
        }
        
        private void OnGetIOSImgListUplCheckOperationCompleted(object arg) {
            if ((this.GetIOSImgListUplCheckCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.GetIOSImgListUplCheckCompleted(this, new GetIOSImgListUplCheckCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#IOSUpdateJobWks", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("ErrorMsg")]
        public string IOSUpdateJobWks(string JobID, string Man, int NewWks, bool HrsChecked, out bool @return) {
            object[] results = this.Invoke("IOSUpdateJobWks", new object[] {
                        JobID,
                        Man,
                        NewWks,
                        HrsChecked});
            @return = ((bool)(results[1]));
            return ((string)(results[0]));
        }
        
        public void IOSUpdateJobWksAsync(string JobID, string Man, int NewWks, bool HrsChecked) {
            this.IOSUpdateJobWksAsync(JobID, Man, NewWks, HrsChecked, null);
        }
        
        public void IOSUpdateJobWksAsync(string JobID, string Man, int NewWks, bool HrsChecked, object userState) {
            if ((this.IOSUpdateJobWksOperationCompleted == null)) {
                this.IOSUpdateJobWksOperationCompleted = new System.Threading.SendOrPostCallback(this.OnIOSUpdateJobWksOperationCompleted);
            }
            this.InvokeAsync("IOSUpdateJobWks", new object[] {
                        JobID,
                        Man,
                        NewWks,
                        HrsChecked}, this.IOSUpdateJobWksOperationCompleted, userState);
        }
        
        private void OnIOSUpdateJobWksOperationCompleted(object arg) {
            if ((this.IOSUpdateJobWksCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.IOSUpdateJobWksCompleted(this, new IOSUpdateJobWksCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#ETRAC2ClockDetails", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("ClockStyle")]
        public int ETRAC2ClockDetails(out int ClockHandStyle, out int HandMovement, out bool ShowSecondHand, out double ClockTop, out double ClockLeft, out double ClockHeight, out double ClockWidth, out double ClockTransparency, out string Image, out string WorkshopPrinter, out string error, out bool @return) {
            object[] results = this.Invoke("ETRAC2ClockDetails", new object[0]);
            ClockHandStyle = ((int)(results[1]));
            HandMovement = ((int)(results[2]));
            ShowSecondHand = ((bool)(results[3]));
            ClockTop = ((double)(results[4]));
            ClockLeft = ((double)(results[5]));
            ClockHeight = ((double)(results[6]));
            ClockWidth = ((double)(results[7]));
            ClockTransparency = ((double)(results[8]));
            Image = ((string)(results[9]));
            WorkshopPrinter = ((string)(results[10]));
            error = ((string)(results[11]));
            @return = ((bool)(results[12]));
            return ((int)(results[0]));
        }
        
        public void ETRAC2ClockDetailsAsync() {
            this.ETRAC2ClockDetailsAsync(null);
        }
        
        public void ETRAC2ClockDetailsAsync(object userState) {
            if ((this.ETRAC2ClockDetailsOperationCompleted == null)) {
                this.ETRAC2ClockDetailsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnETRAC2ClockDetailsOperationCompleted);
            }
            this.InvokeAsync("ETRAC2ClockDetails", new object[0], this.ETRAC2ClockDetailsOperationCompleted, userState);
        }
        
        private void OnETRAC2ClockDetailsOperationCompleted(object arg) {
            if ((this.ETRAC2ClockDetailsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ETRAC2ClockDetailsCompleted(this, new ETRAC2ClockDetailsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("urn:nevrona.com/indysoap/v1/encodedTypes#getGDPRMessages", RequestNamespace="urn:nevrona.com/indysoap/v1/encodedTypes", ResponseNamespace="urn:nevrona.com/indysoap/v1/encodedTypes")]
        [return: System.Xml.Serialization.SoapElementAttribute("return")]
        public string getGDPRMessages() {
            object[] results = this.Invoke("getGDPRMessages", new object[0]);
            return ((string)(results[0]));
        }
        
        public void getGDPRMessagesAsync() {
            this.getGDPRMessagesAsync(null);
        }
        
        public void getGDPRMessagesAsync(object userState) {
            if ((this.getGDPRMessagesOperationCompleted == null)) {
                this.getGDPRMessagesOperationCompleted = new System.Threading.SendOrPostCallback(this.OngetGDPRMessagesOperationCompleted);
            }
            this.InvokeAsync("getGDPRMessages", new object[0], this.getGDPRMessagesOperationCompleted, userState);
        }
        
        private void OngetGDPRMessagesOperationCompleted(object arg) {
            if ((this.getGDPRMessagesCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.getGDPRMessagesCompleted(this, new getGDPRMessagesCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:KeyServerInterface")]
    public class TKeyInformation {
        
        private string nameField;
        
        private int startKeyField;
        
        private int nextKeyField;
        
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        public int StartKey {
            get {
                return this.startKeyField;
            }
            set {
                this.startKeyField = value;
            }
        }
        
        public int NextKey {
            get {
                return this.nextKeyField;
            }
            set {
                this.nextKeyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3761.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="urn:KeyServerInterface")]
    public class TJobInformation {
        
        private string jobNoField;
        
        private string customerField;
        
        private string regNoField;
        
        private string makeField;
        
        private string modelField;
        
        private string keyTagField;
        
        private string dueOutDateField;
        
        private string dueOutTimeField;
        
        private string commentsField;
        
        private string notesField;
        
        private string reqd_1Field;
        
        private string booked_1Field;
        
        private string reqd_2Field;
        
        private string booked_2Field;
        
        private string reqd_3Field;
        
        private string booked_3Field;
        
        private string reqd_4Field;
        
        private string booked_4Field;
        
        private string reqd_5Field;
        
        private string booked_5Field;
        
        private string dueInDateField;
        
        private string completedField;

        private string collectedField;

        private string invoicedField;

        private string confirmedField;

        private string onSiteField;

        private string useEarlyField;
        
        private string locationField;
        
        public string JobNo {
            get {
                return this.jobNoField;
            }
            set {
                this.jobNoField = value;
            }
        }
        
        public string Customer {
            get {
                return this.customerField;
            }
            set {
                this.customerField = value;
            }
        }
        
        public string RegNo {
            get {
                return this.regNoField;
            }
            set {
                this.regNoField = value;
            }
        }
        
        public string Make {
            get {
                return this.makeField;
            }
            set {
                this.makeField = value;
            }
        }
        
        public string Model {
            get {
                return this.modelField;
            }
            set {
                this.modelField = value;
            }
        }
        
        public string KeyTag {
            get {
                return this.keyTagField;
            }
            set {
                this.keyTagField = value;
            }
        }
        
        public string DueOutDate {
            get {
                return this.dueOutDateField;
            }
            set {
                this.dueOutDateField = value;
            }
        }
        
        public string DueOutTime {
            get {
                return this.dueOutTimeField;
            }
            set {
                this.dueOutTimeField = value;
            }
        }
        
        public string Comments {
            get {
                return this.commentsField;
            }
            set {
                this.commentsField = value;
            }
        }
        
        public string Notes {
            get {
                return this.notesField;
            }
            set {
                this.notesField = value;
            }
        }
        
        public string Reqd_1 {
            get {
                return this.reqd_1Field;
            }
            set {
                this.reqd_1Field = value;
            }
        }
        
        public string Booked_1 {
            get {
                return this.booked_1Field;
            }
            set {
                this.booked_1Field = value;
            }
        }
        
        public string Reqd_2 {
            get {
                return this.reqd_2Field;
            }
            set {
                this.reqd_2Field = value;
            }
        }
        
        public string Booked_2 {
            get {
                return this.booked_2Field;
            }
            set {
                this.booked_2Field = value;
            }
        }
        
        public string Reqd_3 {
            get {
                return this.reqd_3Field;
            }
            set {
                this.reqd_3Field = value;
            }
        }
        
        public string Booked_3 {
            get {
                return this.booked_3Field;
            }
            set {
                this.booked_3Field = value;
            }
        }
        
        public string Reqd_4 {
            get {
                return this.reqd_4Field;
            }
            set {
                this.reqd_4Field = value;
            }
        }
        
        public string Booked_4 {
            get {
                return this.booked_4Field;
            }
            set {
                this.booked_4Field = value;
            }
        }
        
        public string Reqd_5 {
            get {
                return this.reqd_5Field;
            }
            set {
                this.reqd_5Field = value;
            }
        }
        
        public string Booked_5 {
            get {
                return this.booked_5Field;
            }
            set {
                this.booked_5Field = value;
            }
        }
        
        public string DueInDate {
            get {
                return this.dueInDateField;
            }
            set {
                this.dueInDateField = value;
            }
        }
        
        public string Completed {
            get {
                return this.completedField;
            }
            set {
                this.completedField = value;
            }
        }
        
        public string Collected
        {
            get
            {
                return this.collectedField;
            }
            set
            {
                this.collectedField = value;
            }
        }

        public string Invoiced
        {
            get
            {
                return this.invoicedField;
            }
            set
            {
                this.invoicedField = value;
            }
        }

        public string Confirmed
        {
            get
            {
                return this.confirmedField;
            }
            set
            {
                this.confirmedField = value;
            }
        }

        public string OnSite
        {
            get
            {
                return this.onSiteField;
            }
            set
            {
                this.onSiteField = value;
            }
        }

        public string UseEarly
        {
            get
            {
                return this.useEarlyField;
            }
            set
            {
                this.useEarlyField = value;
            }
        }

        public string Location {
            get {
                return this.locationField;
            }
            set {
                this.locationField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetNextKeyCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetNextKeyCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public int Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ListKeysCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ListKeysCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public TKeyInformation[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((TKeyInformation[])(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetDeptCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetDeptCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class GetLocnCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal GetLocnCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public string[] Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string[])(this.results[0]));
            }
        }
    }
}

#pragma warning restore 1591
