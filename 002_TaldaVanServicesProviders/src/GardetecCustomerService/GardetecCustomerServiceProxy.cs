namespace TaldaVan.Services.Providers.GardetecCustomerService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class CustomerAddRecipientRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="CustomerAddRecipient", Namespace="http://tempuri.org/", Order=0)]
        public TaldaVan.Services.Providers.GardetecCustomerService.CustomerAddRecipientRequestBody Body;
        
        public CustomerAddRecipientRequest() {
        }
        
        public CustomerAddRecipientRequest(TaldaVan.Services.Providers.GardetecCustomerService.CustomerAddRecipientRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public partial class CustomerAddRecipientRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string customerUserName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string customerCompanyName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string recipientName;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string recipientFaxNum;

        public CustomerAddRecipientRequestBody() {
        }
        
        public CustomerAddRecipientRequestBody(string customerUserName, string customerCompanyName, string recipientName, string recipientFaxNum) {
            this.customerUserName = customerUserName;
            this.customerCompanyName = customerCompanyName;
            this.recipientName = recipientName;
            this.recipientFaxNum = recipientFaxNum;
        }
    }
}
