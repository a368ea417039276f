namespace uk.co.RenbeFen.KeyServer {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3761.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class IOSserver_validCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        private object[] results;
        
        internal IOSserver_validCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[0]));
            }
        }
        
        public string Company {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[1]));
            }
        }
        
        public string msg {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
        
        public bool load {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[3]));
            }
        }
        
        public ushort day {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ushort)(this.results[4]));
            }
        }
        
        public ushort month {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ushort)(this.results[5]));
            }
        }
        
        public ushort year {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ushort)(this.results[6]));
            }
        }
        
        public ushort hours {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ushort)(this.results[7]));
            }
        }
        
        public ushort mins {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ushort)(this.results[8]));
            }
        }
        
        public ushort secs {
            get {
                this.RaiseExceptionIfNecessary();
                return ((ushort)(this.results[9]));
            }
        }
        
        public int clleft {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[10]));
            }
        }
        
        public int cltop {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[11]));
            }
        }
        
        public int clwide {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[12]));
            }
        }
        
        public int clhigh {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[13]));
            }
        }
        
        public int srvcol {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[14]));
            }
        }
        
        public int titlecol {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[15]));
            }
        }
        
        public int buttoncol {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[16]));
            }
        }
        
        public int highcol {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[17]));
            }
        }
        
        public int textcol {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[18]));
            }
        }
        
        public int backcol {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[19]));
            }
        }
        
        public bool DocServerInst {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[20]));
            }
        }
        
        public bool IsBusMngr {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[21]));
            }
        }
    }
}
