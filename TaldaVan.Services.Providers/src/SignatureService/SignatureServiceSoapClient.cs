namespace TaldaVan.Services.Providers.SignatureService {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class SignatureServiceSoapClient : System.ServiceModel.ClientBase<SignatureServiceSoap>, SignatureServiceSoap {
        /// <remarks/>
        public SignatureServiceSoapClient() {
        }
        
        /// <remarks/>
        public SignatureServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public SignatureServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public SignatureServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public SignatureServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        HelloWorldResponse SignatureServiceSoap.HelloWorld(HelloWorldRequest request) {
            return base.Channel.HelloWorld(request);
        }
        
        /// <remarks/>
        public string HelloWorld() {
            HelloWorldRequest inValue = new HelloWorldRequest();
            inValue.Body = new HelloWorldRequestBody();
            HelloWorldResponse retVal = ((SignatureServiceSoap)(this)).HelloWorld(inValue);
            return retVal.Body.HelloWorldResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SignDocumentAndGetInfoResponse SignatureServiceSoap.SignDocumentAndGetInfo(SignDocumentAndGetInfoRequest request) {
            return base.Channel.SignDocumentAndGetInfo(request);
        }
        
        /// <remarks/>
        public System.Xml.XmlElement SignDocumentAndGetInfo(long userID, byte[] originalDocumentData) {
            SignDocumentAndGetInfoRequest inValue = new SignDocumentAndGetInfoRequest();
            inValue.Body = new SignDocumentAndGetInfoRequestBody();
            inValue.Body.userID = userID;
            inValue.Body.originalDocumentData = originalDocumentData;
            SignDocumentAndGetInfoResponse retVal = ((SignatureServiceSoap)(this)).SignDocumentAndGetInfo(inValue);
            return retVal.Body.SignDocumentAndGetInfoResult;
        }
    }
}
