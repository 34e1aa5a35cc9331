namespace velteNex.ServiceReference1 {
    using System.Runtime.Serialization;
    
    
    /// <summary>
    /// Message class for operation RegisterUserRequest.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RegisterUserRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegisterUser", Namespace="http://www.Crawler.Syrevik.com/", Order=0)]
        public velteNex.ServiceReference1.RegisterUserRequestBody Body;
        
        public RegisterUserRequest() {
        }
        
        public RegisterUserRequest(velteNex.ServiceReference1.RegisterUserRequestBody Body) {
            this.Body = Body;
        }
    }
    
    /// <summary>
    /// Message class for operation RegisterUserResponse.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class RegisterUserResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RegisterUserResponse", Namespace="http://www.Crawler.Syrevik.com/", Order=0)]
        public velteNex.ServiceReference1.RegisterUserResponseBody Body;
        
        public RegisterUserResponse() {
        }
        
        public RegisterUserResponse(velteNex.ServiceReference1.RegisterUserResponseBody Body) {
            this.Body = Body;
        }
    }
    
    /// <summary>
    /// Message class for operation RegisterUserRequest.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.Crawler.Syrevik.com/")]
    public partial class RegisterUserRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int app_id;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1, EmitDefaultValue=false)]
        public string RegCode;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2, EmitDefaultValue=false)]
        public string email;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3, EmitDefaultValue=false)]
        public string macAddress;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4, EmitDefaultValue=false)]
        public string fname;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5, EmitDefaultValue=false)]
        public string lname;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6, EmitDefaultValue=false)]
        public string address;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7, EmitDefaultValue=false)]
        public string city;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8, EmitDefaultValue=false)]
        public string state;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=9, EmitDefaultValue=false)]
        public string zip;
        
        public RegisterUserRequestBody() {
        }
        
        public RegisterUserRequestBody(int app_id, string RegCode, string email, string macAddress, string fname, string lname, string address, string city, string state, string zip) {
            this.app_id = app_id;
            this.RegCode = RegCode;
            this.email = email;
            this.macAddress = macAddress;
            this.fname = fname;
            this.lname = lname;
            this.address = address;
            this.city = city;
            this.state = state;
            this.zip = zip;
        }
    }
    
    /// <summary>
    /// Message class for operation RegisterUserResponse.
    /// </summary>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.Crawler.Syrevik.com/")]
    public partial class RegisterUserResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string RegisterUserResult;
        
        public RegisterUserResponseBody() {
        }
        
        public RegisterUserResponseBody(string RegisterUserResult) {
            this.RegisterUserResult = RegisterUserResult;
        }
    }
}
