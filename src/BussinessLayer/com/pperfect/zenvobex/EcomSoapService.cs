namespace BussinessLayer.com.pperfect.zenvobex {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.SoapTypeAttribute(Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    public class Auth_getSecureToken_Request {
        
        private string emailField;
        
        private string passwordField;
        
        public string email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
            }
        }
        
        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.8.3752.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="EcomSoapServiceBinding", Namespace="http://zenvobex.pperfect.com/soap/EcomSoapService")]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Collection_submitCompoundCollection_Results))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Collection_submitCompoundCollection_Request_Tracks))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Collection_submitCompoundCollection_Request_Wayrefs))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Collection_submitCompoundCollection_Request_Contents))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Collection_submitCompoundCollection_Request_Waybills))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Collection_quoteToCollection_Results))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Collection_submitCollection_Results))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Collection_submitCollection_Request_Contents))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Quote_getDefItems_Results))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Quote_getPlacesByPostcode_Results))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Quote_getPlacesByName_Results))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Quote_quoteToWaybill_Results))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Quote_updateService_Results))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Quote_requestQuote_Response_Rates))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Quote_requestQuote_Results))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Quote_requestQuote_Request_Tracks))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Quote_requestQuote_Request_Wayrefs))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Quote_requestQuote_Request_Contents))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Waybill_getSingleWaybill_Results_Wayrefs))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Waybill_getSingleWaybill_Results_Tracks))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Waybill_getSingleWaybill_Results_Contents))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Waybill_getSingleWaybill_Results))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Auth_expireToken_Results))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Auth_getSalt_Results))]
    [System.Xml.Serialization.SoapIncludeAttribute(typeof(Auth_getSecureToken_Results))]
    public class EcomSoapService : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback Auth_getSecureTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback Auth_getSaltOperationCompleted;
        
        private System.Threading.SendOrPostCallback Auth_expireTokenOperationCompleted;
        
        private System.Threading.SendOrPostCallback Waybill_getSingleWaybillOperationCompleted;
        
        private System.Threading.SendOrPostCallback Quote_requestQuoteOperationCompleted;
        
        private System.Threading.SendOrPostCallback Quote_updateServiceOperationCompleted;
        
        private System.Threading.SendOrPostCallback Quote_quoteToWaybillOperationCompleted;
        
        private System.Threading.SendOrPostCallback Quote_getPlacesByNameOperationCompleted;
        
        private System.Threading.SendOrPostCallback Quote_getPlacesByPostcodeOperationCompleted;
        
        private System.Threading.SendOrPostCallback Quote_getDefItemsOperationCompleted;
        
        private System.Threading.SendOrPostCallback Collection_submitCollectionOperationCompleted;
        
        private System.Threading.SendOrPostCallback Collection_quoteToCollectionOperationCompleted;
        
        private System.Threading.SendOrPostCallback Collection_submitCompoundCollectionOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public EcomSoapService() {
            this.Url = global::BussinessLayer.Properties.Settings.Default.BussinessLayer_com_pperfect_zenvobex_EcomSoapService;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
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
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event Auth_getSecureTokenCompletedEventHandler Auth_getSecureTokenCompleted;
        
        public event Auth_getSaltCompletedEventHandler Auth_getSaltCompleted;
        
        public event Auth_expireTokenCompletedEventHandler Auth_expireTokenCompleted;
        
        public event Waybill_getSingleWaybillCompletedEventHandler Waybill_getSingleWaybillCompleted;
        
        public event Quote_requestQuoteCompletedEventHandler Quote_requestQuoteCompleted;
        
        public event Quote_updateServiceCompletedEventHandler Quote_updateServiceCompleted;
        
        public event Quote_quoteToWaybillCompletedEventHandler Quote_quoteToWaybillCompleted;
        
        public event Quote_getPlacesByNameCompletedEventHandler Quote_getPlacesByNameCompleted;
        
        public event Quote_getPlacesByPostcodeCompletedEventHandler Quote_getPlacesByPostcodeCompleted;
        
        public event Quote_getDefItemsCompletedEventHandler Quote_getDefItemsCompleted;
        
        public event Collection_submitCollectionCompletedEventHandler Collection_submitCollectionCompleted;
        
        public event Collection_quoteToCollectionCompletedEventHandler Collection_quoteToCollectionCompleted;
        
        public event Collection_submitCompoundCollectionCompletedEventHandler Collection_submitCompoundCollectionCompleted;
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://zenvobex.pperfect.com/ecomService/v17/Soap/index.php/Auth_getSecureToken", RequestNamespace="http://example.org/PPS", ResponseNamespace="http://example.org/PPS")]
        [return: System.Xml.Serialization.SoapElementAttribute("response")]
        public Auth_getSecureToken_Response Auth_getSecureToken(Auth_getSecureToken_Request @params) {
            object[] results = this.Invoke("Auth_getSecureToken", new object[] {
                        @params});
            return ((Auth_getSecureToken_Response)(results[0]));
        }
        
        public void Auth_getSecureTokenAsync(Auth_getSecureToken_Request @params) {
            this.Auth_getSecureTokenAsync(@params, null);
        }
        
        public void Auth_getSecureTokenAsync(Auth_getSecureToken_Request @params, object userState) {
            if ((this.Auth_getSecureTokenOperationCompleted == null)) {
                this.Auth_getSecureTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAuth_getSecureTokenOperationCompleted);
            }
            this.InvokeAsync("Auth_getSecureToken", new object[] {
                        @params}, this.Auth_getSecureTokenOperationCompleted, userState);
        }
        
        private void OnAuth_getSecureTokenOperationCompleted(object arg) {
            if ((this.Auth_getSecureTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Auth_getSecureTokenCompleted(this, new Auth_getSecureTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://zenvobex.pperfect.com/ecomService/v17/Soap/index.php/Auth_getSalt", RequestNamespace="http://example.org/PPS", ResponseNamespace="http://example.org/PPS")]
        [return: System.Xml.Serialization.SoapElementAttribute("response")]
        public Auth_getSalt_Response Auth_getSalt(Auth_getSalt_Request @params) {
            object[] results = this.Invoke("Auth_getSalt", new object[] {
                        @params});
            return ((Auth_getSalt_Response)(results[0]));
        }
        
        public void Auth_getSaltAsync(Auth_getSalt_Request @params) {
            this.Auth_getSaltAsync(@params, null);
        }
        
        public void Auth_getSaltAsync(Auth_getSalt_Request @params, object userState) {
            if ((this.Auth_getSaltOperationCompleted == null)) {
                this.Auth_getSaltOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAuth_getSaltOperationCompleted);
            }
            this.InvokeAsync("Auth_getSalt", new object[] {
                        @params}, this.Auth_getSaltOperationCompleted, userState);
        }
        
        private void OnAuth_getSaltOperationCompleted(object arg) {
            if ((this.Auth_getSaltCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Auth_getSaltCompleted(this, new Auth_getSaltCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://zenvobex.pperfect.com/ecomService/v17/Soap/index.php/Auth_expireToken", RequestNamespace="http://example.org/PPS", ResponseNamespace="http://example.org/PPS")]
        [return: System.Xml.Serialization.SoapElementAttribute("response")]
        public Auth_expireToken_Response Auth_expireToken(string token_id) {
            object[] results = this.Invoke("Auth_expireToken", new object[] {
                        token_id});
            return ((Auth_expireToken_Response)(results[0]));
        }
        
        public void Auth_expireTokenAsync(string token_id) {
            this.Auth_expireTokenAsync(token_id, null);
        }
        
        public void Auth_expireTokenAsync(string token_id, object userState) {
            if ((this.Auth_expireTokenOperationCompleted == null)) {
                this.Auth_expireTokenOperationCompleted = new System.Threading.SendOrPostCallback(this.OnAuth_expireTokenOperationCompleted);
            }
            this.InvokeAsync("Auth_expireToken", new object[] {
                        token_id}, this.Auth_expireTokenOperationCompleted, userState);
        }
        
        private void OnAuth_expireTokenOperationCompleted(object arg) {
            if ((this.Auth_expireTokenCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Auth_expireTokenCompleted(this, new Auth_expireTokenCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://zenvobex.pperfect.com/ecomService/v17/Soap/index.php/Waybill_getSingleWaybill", RequestNamespace="http://example.org/PPS", ResponseNamespace="http://example.org/PPS")]
        [return: System.Xml.Serialization.SoapElementAttribute("response")]
        public Waybill_getSingleWaybill_Response Waybill_getSingleWaybill(string token_id, Waybill_getSingleWaybill_Request @params) {
            object[] results = this.Invoke("Waybill_getSingleWaybill", new object[] {
                        token_id,
                        @params});
            return ((Waybill_getSingleWaybill_Response)(results[0]));
        }
        
        public void Waybill_getSingleWaybillAsync(string token_id, Waybill_getSingleWaybill_Request @params) {
            this.Waybill_getSingleWaybillAsync(token_id, @params, null);
        }
        
        public void Waybill_getSingleWaybillAsync(string token_id, Waybill_getSingleWaybill_Request @params, object userState) {
            if ((this.Waybill_getSingleWaybillOperationCompleted == null)) {
                this.Waybill_getSingleWaybillOperationCompleted = new System.Threading.SendOrPostCallback(this.OnWaybill_getSingleWaybillOperationCompleted);
            }
            this.InvokeAsync("Waybill_getSingleWaybill", new object[] {
                        token_id,
                        @params}, this.Waybill_getSingleWaybillOperationCompleted, userState);
        }
        
        private void OnWaybill_getSingleWaybillOperationCompleted(object arg) {
            if ((this.Waybill_getSingleWaybillCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Waybill_getSingleWaybillCompleted(this, new Waybill_getSingleWaybillCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://zenvobex.pperfect.com/ecomService/v17/Soap/index.php/Quote_requestQuote", RequestNamespace="http://example.org/PPS", ResponseNamespace="http://example.org/PPS")]
        [return: System.Xml.Serialization.SoapElementAttribute("response")]
        public Quote_requestQuote_Response Quote_requestQuote(string token_id, Quote_requestQuote_Request @params) {
            object[] results = this.Invoke("Quote_requestQuote", new object[] {
                        token_id,
                        @params});
            return ((Quote_requestQuote_Response)(results[0]));
        }
        
        public void Quote_requestQuoteAsync(string token_id, Quote_requestQuote_Request @params) {
            this.Quote_requestQuoteAsync(token_id, @params, null);
        }
        
        public void Quote_requestQuoteAsync(string token_id, Quote_requestQuote_Request @params, object userState) {
            if ((this.Quote_requestQuoteOperationCompleted == null)) {
                this.Quote_requestQuoteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuote_requestQuoteOperationCompleted);
            }
            this.InvokeAsync("Quote_requestQuote", new object[] {
                        token_id,
                        @params}, this.Quote_requestQuoteOperationCompleted, userState);
        }
        
        private void OnQuote_requestQuoteOperationCompleted(object arg) {
            if ((this.Quote_requestQuoteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Quote_requestQuoteCompleted(this, new Quote_requestQuoteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://zenvobex.pperfect.com/ecomService/v17/Soap/index.php/Quote_updateService", RequestNamespace="http://example.org/PPS", ResponseNamespace="http://example.org/PPS")]
        [return: System.Xml.Serialization.SoapElementAttribute("response")]
        public Quote_updateService_Response Quote_updateService(string token_id, Quote_updateService_Request @params) {
            object[] results = this.Invoke("Quote_updateService", new object[] {
                        token_id,
                        @params});
            return ((Quote_updateService_Response)(results[0]));
        }
        
        public void Quote_updateServiceAsync(string token_id, Quote_updateService_Request @params) {
            this.Quote_updateServiceAsync(token_id, @params, null);
        }
        
        public void Quote_updateServiceAsync(string token_id, Quote_updateService_Request @params, object userState) {
            if ((this.Quote_updateServiceOperationCompleted == null)) {
                this.Quote_updateServiceOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuote_updateServiceOperationCompleted);
            }
            this.InvokeAsync("Quote_updateService", new object[] {
                        token_id,
                        @params}, this.Quote_updateServiceOperationCompleted, userState);
        }
        
        private void OnQuote_updateServiceOperationCompleted(object arg) {
            if ((this.Quote_updateServiceCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Quote_updateServiceCompleted(this, new Quote_updateServiceCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://zenvobex.pperfect.com/ecomService/v17/Soap/index.php/Quote_quoteToWaybill", RequestNamespace="http://example.org/PPS", ResponseNamespace="http://example.org/PPS")]
        [return: System.Xml.Serialization.SoapElementAttribute("response")]
        public Quote_quoteToWaybill_Response Quote_quoteToWaybill(string token_id, Quote_quoteToWaybill_Request @params) {
            object[] results = this.Invoke("Quote_quoteToWaybill", new object[] {
                        token_id,
                        @params});
            return ((Quote_quoteToWaybill_Response)(results[0]));
        }
        
        public void Quote_quoteToWaybillAsync(string token_id, Quote_quoteToWaybill_Request @params) {
            this.Quote_quoteToWaybillAsync(token_id, @params, null);
        }
        
        public void Quote_quoteToWaybillAsync(string token_id, Quote_quoteToWaybill_Request @params, object userState) {
            if ((this.Quote_quoteToWaybillOperationCompleted == null)) {
                this.Quote_quoteToWaybillOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuote_quoteToWaybillOperationCompleted);
            }
            this.InvokeAsync("Quote_quoteToWaybill", new object[] {
                        token_id,
                        @params}, this.Quote_quoteToWaybillOperationCompleted, userState);
        }
        
        private void OnQuote_quoteToWaybillOperationCompleted(object arg) {
            if ((this.Quote_quoteToWaybillCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Quote_quoteToWaybillCompleted(this, new Quote_quoteToWaybillCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://zenvobex.pperfect.com/ecomService/v17/Soap/index.php/Quote_getPlacesByName", RequestNamespace="http://example.org/PPS", ResponseNamespace="http://example.org/PPS")]
        [return: System.Xml.Serialization.SoapElementAttribute("response")]
        public Quote_getPlacesByName_Response Quote_getPlacesByName(string token_id, Quote_getPlacesByName_Request @params) {
            object[] results = this.Invoke("Quote_getPlacesByName", new object[] {
                        token_id,
                        @params});
            return ((Quote_getPlacesByName_Response)(results[0]));
        }
        
        public void Quote_getPlacesByNameAsync(string token_id, Quote_getPlacesByName_Request @params) {
            this.Quote_getPlacesByNameAsync(token_id, @params, null);
        }
        
        public void Quote_getPlacesByNameAsync(string token_id, Quote_getPlacesByName_Request @params, object userState) {
            if ((this.Quote_getPlacesByNameOperationCompleted == null)) {
                this.Quote_getPlacesByNameOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuote_getPlacesByNameOperationCompleted);
            }
            this.InvokeAsync("Quote_getPlacesByName", new object[] {
                        token_id,
                        @params}, this.Quote_getPlacesByNameOperationCompleted, userState);
        }
        
        private void OnQuote_getPlacesByNameOperationCompleted(object arg) {
            if ((this.Quote_getPlacesByNameCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Quote_getPlacesByNameCompleted(this, new Quote_getPlacesByNameCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://zenvobex.pperfect.com/ecomService/v17/Soap/index.php/Quote_getPlacesByPostcode", RequestNamespace="http://example.org/PPS", ResponseNamespace="http://example.org/PPS")]
        [return: System.Xml.Serialization.SoapElementAttribute("response")]
        public Quote_getPlacesByPostcode_Response Quote_getPlacesByPostcode(string token_id, Quote_getPlacesByPostcode_Request @params) {
            object[] results = this.Invoke("Quote_getPlacesByPostcode", new object[] {
                        token_id,
                        @params});
            return ((Quote_getPlacesByPostcode_Response)(results[0]));
        }
        
        public void Quote_getPlacesByPostcodeAsync(string token_id, Quote_getPlacesByPostcode_Request @params) {
            this.Quote_getPlacesByPostcodeAsync(token_id, @params, null);
        }
        
        public void Quote_getPlacesByPostcodeAsync(string token_id, Quote_getPlacesByPostcode_Request @params, object userState) {
            if ((this.Quote_getPlacesByPostcodeOperationCompleted == null)) {
                this.Quote_getPlacesByPostcodeOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuote_getPlacesByPostcodeOperationCompleted);
            }
            this.InvokeAsync("Quote_getPlacesByPostcode", new object[] {
                        token_id,
                        @params}, this.Quote_getPlacesByPostcodeOperationCompleted, userState);
        }
        
        private void OnQuote_getPlacesByPostcodeOperationCompleted(object arg) {
            if ((this.Quote_getPlacesByPostcodeCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Quote_getPlacesByPostcodeCompleted(this, new Quote_getPlacesByPostcodeCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://zenvobex.pperfect.com/ecomService/v17/Soap/index.php/Quote_getDefItems", RequestNamespace="http://example.org/PPS", ResponseNamespace="http://example.org/PPS")]
        [return: System.Xml.Serialization.SoapElementAttribute("response")]
        public Quote_getDefItems_Response Quote_getDefItems(string token_id, Quote_getDefItems_Request @params) {
            object[] results = this.Invoke("Quote_getDefItems", new object[] {
                        token_id,
                        @params});
            return ((Quote_getDefItems_Response)(results[0]));
        }
        
        public void Quote_getDefItemsAsync(string token_id, Quote_getDefItems_Request @params) {
            this.Quote_getDefItemsAsync(token_id, @params, null);
        }
        
        public void Quote_getDefItemsAsync(string token_id, Quote_getDefItems_Request @params, object userState) {
            if ((this.Quote_getDefItemsOperationCompleted == null)) {
                this.Quote_getDefItemsOperationCompleted = new System.Threading.SendOrPostCallback(this.OnQuote_getDefItemsOperationCompleted);
            }
            this.InvokeAsync("Quote_getDefItems", new object[] {
                        token_id,
                        @params}, this.Quote_getDefItemsOperationCompleted, userState);
        }
        
        private void OnQuote_getDefItemsOperationCompleted(object arg) {
            if ((this.Quote_getDefItemsCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Quote_getDefItemsCompleted(this, new Quote_getDefItemsCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://zenvobex.pperfect.com/ecomService/v17/Soap/index.php/Collection_submitCollection", RequestNamespace="http://example.org/PPS", ResponseNamespace="http://example.org/PPS")]
        [return: System.Xml.Serialization.SoapElementAttribute("response")]
        public Collection_submitCollection_Response Collection_submitCollection(string token_id, Collection_submitCollection_Request @params) {
            object[] results = this.Invoke("Collection_submitCollection", new object[] {
                        token_id,
                        @params});
            return ((Collection_submitCollection_Response)(results[0]));
        }
        
        public void Collection_submitCollectionAsync(string token_id, Collection_submitCollection_Request @params) {
            this.Collection_submitCollectionAsync(token_id, @params, null);
        }
        
        public void Collection_submitCollectionAsync(string token_id, Collection_submitCollection_Request @params, object userState) {
            if ((this.Collection_submitCollectionOperationCompleted == null)) {
                this.Collection_submitCollectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCollection_submitCollectionOperationCompleted);
            }
            this.InvokeAsync("Collection_submitCollection", new object[] {
                        token_id,
                        @params}, this.Collection_submitCollectionOperationCompleted, userState);
        }
        
        private void OnCollection_submitCollectionOperationCompleted(object arg) {
            if ((this.Collection_submitCollectionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Collection_submitCollectionCompleted(this, new Collection_submitCollectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://zenvobex.pperfect.com/ecomService/v17/Soap/index.php/Collection_quoteToCollection", RequestNamespace="http://example.org/PPS", ResponseNamespace="http://example.org/PPS")]
        [return: System.Xml.Serialization.SoapElementAttribute("response")]
        public Collection_quoteToCollection_Response Collection_quoteToCollection(string token_id, Collection_quoteToCollection_Request @params) {
            object[] results = this.Invoke("Collection_quoteToCollection", new object[] {
                        token_id,
                        @params});
            return ((Collection_quoteToCollection_Response)(results[0]));
        }
        
        public void Collection_quoteToCollectionAsync(string token_id, Collection_quoteToCollection_Request @params) {
            this.Collection_quoteToCollectionAsync(token_id, @params, null);
        }
        
        public void Collection_quoteToCollectionAsync(string token_id, Collection_quoteToCollection_Request @params, object userState) {
            if ((this.Collection_quoteToCollectionOperationCompleted == null)) {
                this.Collection_quoteToCollectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCollection_quoteToCollectionOperationCompleted);
            }
            this.InvokeAsync("Collection_quoteToCollection", new object[] {
                        token_id,
                        @params}, this.Collection_quoteToCollectionOperationCompleted, userState);
        }
        
        private void OnCollection_quoteToCollectionOperationCompleted(object arg) {
            if ((this.Collection_quoteToCollectionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Collection_quoteToCollectionCompleted(this, new Collection_quoteToCollectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapRpcMethodAttribute("https://zenvobex.pperfect.com/ecomService/v17/Soap/index.php/Collection_submitCompoundCollection", RequestNamespace="http://example.org/PPS", ResponseNamespace="http://example.org/PPS")]
        [return: System.Xml.Serialization.SoapElementAttribute("response")]
        public Collection_submitCompoundCollection_Response Collection_submitCompoundCollection(string token_id, Collection_submitCompoundCollection_Request @params) {
            object[] results = this.Invoke("Collection_submitCompoundCollection", new object[] {
                        token_id,
                        @params});
            return ((Collection_submitCompoundCollection_Response)(results[0]));
        }
        
        public void Collection_submitCompoundCollectionAsync(string token_id, Collection_submitCompoundCollection_Request @params) {
            this.Collection_submitCompoundCollectionAsync(token_id, @params, null);
        }
        
        public void Collection_submitCompoundCollectionAsync(string token_id, Collection_submitCompoundCollection_Request @params, object userState) {
            if ((this.Collection_submitCompoundCollectionOperationCompleted == null)) {
                this.Collection_submitCompoundCollectionOperationCompleted = new System.Threading.SendOrPostCallback(this.OnCollection_submitCompoundCollectionOperationCompleted);
            }
            this.InvokeAsync("Collection_submitCompoundCollection", new object[] {
                        token_id,
                        @params}, this.Collection_submitCompoundCollectionOperationCompleted, userState);
        }
        
        private void OnCollection_submitCompoundCollectionOperationCompleted(object arg) {
            if ((this.Collection_submitCompoundCollectionCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.Collection_submitCompoundCollectionCompleted(this, new Collection_submitCompoundCollectionCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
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
}
