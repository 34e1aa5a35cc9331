namespace velteNex.ServiceReference1 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.Crawler.Syrevik.com/", ConfigurationName="ServiceReference1.CrawlerWSSoap")]
    public interface CrawlerWSSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://www.Crawler.Syrevik.com/RegisterUser", ReplyAction="*")]
        velteNex.ServiceReference1.RegisterUserResponse RegisterUser(velteNex.ServiceReference1.RegisterUserRequest request);
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "3.0.0.0")]
    public partial class CrawlerWSSoapClient : System.ServiceModel.ClientBase<velteNex.ServiceReference1.CrawlerWSSoap>, velteNex.ServiceReference1.CrawlerWSSoap {
        
        public CrawlerWSSoapClient() {
        }
        
        velteNex.ServiceReference1.RegisterUserResponse velteNex.ServiceReference1.CrawlerWSSoap.RegisterUser(velteNex.ServiceReference1.RegisterUserRequest request) {
            return base.Channel.RegisterUser(request);
        }
        
        public string RegisterUser(int app_id, string RegCode, string email, string macAddress, string fname, string lname, string address, string city, string state, string zip) {
            velteNex.ServiceReference1.RegisterUserRequest inValue = new velteNex.ServiceReference1.RegisterUserRequest();
            inValue.Body = new velteNex.ServiceReference1.RegisterUserRequestBody(app_id, RegCode, email, macAddress, fname, lname, address, city, state, zip);
            velteNex.ServiceReference1.RegisterUserResponse retVal = ((velteNex.ServiceReference1.CrawlerWSSoap)(this)).RegisterUser(inValue);
            return retVal.Body.RegisterUserResult;
        }
    }
}
