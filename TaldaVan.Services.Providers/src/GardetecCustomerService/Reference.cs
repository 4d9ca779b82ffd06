namespace TaldaVan.Services.Providers.GardetecCustomerService {
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class CustomerAddRecipientRequestBody {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string customerUserName;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string customerCompanyName;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string recipientName;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string recipientFaxNum;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CustomerGetRecipientsRequestBody {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string gardetecUserName;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string gardetecPassword;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CustomerExpireRecipientCookiesRequestBody {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string gardetecUserName;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string gardetecPassword;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CustomerGetDefaultRecipientsRequestBody {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string gardetecUserName;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string gardetecPassword;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CustomerAddRecipientRequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CustomerAddRecipientRequestBody Body;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class CustomerGetRecipientsRequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CustomerGetRecipientsRequestBody Body;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class CustomerExpireRecipientCookiesRequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CustomerExpireRecipientCookiesRequestBody Body;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class CustomerGetDefaultRecipientsRequest {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CustomerGetDefaultRecipientsRequestBody Body;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class CustomerAddRecipientResponse {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class CustomerExpireRecipientCookiesResponse {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class CustomerGetRecipientsResponseBody {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Xml.XmlElement CustomerGetRecipientsResult;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class CustomerGetDefaultRecipientsResponseBody {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public System.Xml.XmlElement CustomerGetDefaultRecipientsResult;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class CustomerGetRecipientsResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CustomerGetRecipientsResponseBody Body;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://tempuri.org/")]
    public partial class CustomerGetDefaultRecipientsResponse {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public CustomerGetDefaultRecipientsResponseBody Body;
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://tempuri.org/", ConfigurationName="GardetecCustomerService.GardetecCustomerWSSoap")]
    public interface GardetecCustomerWSSoap {
        
        // CODEGEN: Generating message contract since element name customerUserName from namespace http://tempuri.org/ is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CustomerAddRecipient", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CustomerAddRecipientResponse CustomerAddRecipient(CustomerAddRecipientRequest request);
        
        // CODEGEN: Generating message contract since element name gardetecUserName from namespace http://tempuri.org/ is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CustomerGetRecipients", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CustomerGetRecipientsResponse CustomerGetRecipients(CustomerGetRecipientsRequest request);
        
        // CODEGEN: Generating message contract since element name gardetecUserName from namespace http://tempuri.org/ is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CustomerExpireRecipientCookies", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CustomerExpireRecipientCookiesResponse CustomerExpireRecipientCookies(CustomerExpireRecipientCookiesRequest request);
        
        // CODEGEN: Generating message contract since element name gardetecUserName from namespace http://tempuri.org/ is not marked nillable
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/CustomerGetDefaultRecipients", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        CustomerGetDefaultRecipientsResponse CustomerGetDefaultRecipients(CustomerGetDefaultRecipientsRequest request);
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class GardetecCustomerWSSoapClient : System.ServiceModel.ClientBase<GardetecCustomerWSSoap>, GardetecCustomerWSSoap {
        
        /// <remarks/>
        public GardetecCustomerWSSoapClient() {
        }
        
        /// <remarks/>
        public GardetecCustomerWSSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public GardetecCustomerWSSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public GardetecCustomerWSSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public GardetecCustomerWSSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CustomerAddRecipientResponse GardetecCustomerService.GardetecCustomerWSSoap.CustomerAddRecipient(CustomerAddRecipientRequest request) {
            return base.Channel.CustomerAddRecipient(request);
        }
        
        /// <remarks/>
        public void CustomerAddRecipient(string customerUserName, string customerCompanyName, string recipientName, string recipientFaxNum) {
            CustomerAddRecipientRequest inValue = new CustomerAddRecipientRequest();
            inValue.Body = new CustomerAddRecipientRequestBody();
            inValue.Body.customerUserName = customerUserName;
            inValue.Body.customerCompanyName = customerCompanyName;
            inValue.Body.recipientName = recipientName;
            inValue.Body.recipientFaxNum = recipientFaxNum;
            CustomerAddRecipientResponse retVal = ((GardetecCustomerService.GardetecCustomerWSSoap)(this)).CustomerAddRecipient(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CustomerGetRecipientsResponse GardetecCustomerService.GardetecCustomerWSSoap.CustomerGetRecipients(CustomerGetRecipientsRequest request) {
            return base.Channel.CustomerGetRecipients(request);
        }
        
        /// <remarks/>
        public System.Xml.XmlElement CustomerGetRecipients(string gardetecUserName, string gardetecPassword) {
            CustomerGetRecipientsRequest inValue = new CustomerGetRecipientsRequest();
            inValue.Body = new CustomerGetRecipientsRequestBody();
            inValue.Body.gardetecUserName = gardetecUserName;
            inValue.Body.gardetecPassword = gardetecPassword;
            CustomerGetRecipientsResponse retVal = ((GardetecCustomerService.GardetecCustomerWSSoap)(this)).CustomerGetRecipients(inValue);
            return retVal.Body.CustomerGetRecipientsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CustomerExpireRecipientCookiesResponse GardetecCustomerService.GardetecCustomerWSSoap.CustomerExpireRecipientCookies(CustomerExpireRecipientCookiesRequest request) {
            return base.Channel.CustomerExpireRecipientCookies(request);
        }
        
        /// <remarks/>
        public void CustomerExpireRecipientCookies(string gardetecUserName, string gardetecPassword) {
            CustomerExpireRecipientCookiesRequest inValue = new CustomerExpireRecipientCookiesRequest();
            inValue.Body = new CustomerExpireRecipientCookiesRequestBody();
            inValue.Body.gardetecUserName = gardetecUserName;
            inValue.Body.gardetecPassword = gardetecPassword;
            CustomerExpireRecipientCookiesResponse retVal = ((GardetecCustomerService.GardetecCustomerWSSoap)(this)).CustomerExpireRecipientCookies(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CustomerGetDefaultRecipientsResponse GardetecCustomerService.GardetecCustomerWSSoap.CustomerGetDefaultRecipients(CustomerGetDefaultRecipientsRequest request) {
            return base.Channel.CustomerGetDefaultRecipients(request);
        }
        
        /// <remarks/>
        public System.Xml.XmlElement CustomerGetDefaultRecipients(string gardetecUserName, string gardetecPassword) {
            CustomerGetDefaultRecipientsRequest inValue = new CustomerGetDefaultRecipientsRequest();
            inValue.Body = new CustomerGetDefaultRecipientsRequestBody();
            inValue.Body.gardetecUserName = gardetecUserName;
            inValue.Body.gardetecPassword = gardetecPassword;
            CustomerGetDefaultRecipientsResponse retVal = ((GardetecCustomerService.GardetecCustomerWSSoap)(this)).CustomerGetDefaultRecipients(inValue);
            return retVal.Body.CustomerGetDefaultRecipientsResult;
        }
    }
}
