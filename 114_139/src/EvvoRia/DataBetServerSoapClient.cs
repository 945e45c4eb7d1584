namespace _139_高级自定义路子_阶段.EvvoRia {
    
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DataBetServerSoapClient : System.ServiceModel.ClientBase<DataBetServerSoap>, DataBetServerSoap {
        
        public DataBetServerSoapClient() {
        }
        
        public DataBetServerSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public DataBetServerSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DataBetServerSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public DataBetServerSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        LoginResponse DataBetServerSoap.Login(LoginRequest request) {
            return base.Channel.Login(request);
        }
        
        public string Login(string user, string pwd) {
            LoginRequest inValue = new LoginRequest();
            inValue.Body = new LoginRequestBody();
            inValue.Body.user = user;
            inValue.Body.pwd = pwd;
            LoginResponse retVal = ((DataBetServerSoap)(this)).Login(inValue);
            return retVal.Body.LoginResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserListResponse DataBetServerSoap.GetUserList(GetUserListRequest request) {
            return base.Channel.GetUserList(request);
        }
        
        public string GetUserList(string user, string key) {
            GetUserListRequest inValue = new GetUserListRequest();
            inValue.Body = new GetUserListRequestBody();
            inValue.Body.user = user;
            inValue.Body.key = key;
            GetUserListResponse retVal = ((DataBetServerSoap)(this)).GetUserList(inValue);
            return retVal.Body.GetUserListResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUserBetResponse DataBetServerSoap.GetUserBet(GetUserBetRequest request) {
            return base.Channel.GetUserBet(request);
        }
        
        public string GetUserBet(string user, string key, string gameIndex, string TargetUser_a) {
            GetUserBetRequest inValue = new GetUserBetRequest();
            inValue.Body = new GetUserBetRequestBody();
            inValue.Body.user = user;
            inValue.Body.key = key;
            inValue.Body.gameIndex = gameIndex;
            inValue.Body.TargetUser_a = TargetUser_a;
            GetUserBetResponse retVal = ((DataBetServerSoap)(this)).GetUserBet(inValue);
            return retVal.Body.GetUserBetResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AddBetResponse DataBetServerSoap.AddBet(AddBetRequest request) {
            return base.Channel.AddBet(request);
        }
        
        public string AddBet(string addkey, string betUser, string betKey, string gameIndex, string betContet_a) {
            AddBetRequest inValue = new AddBetRequest();
            inValue.Body = new AddBetRequestBody();
            inValue.Body.addkey = addkey;
            inValue.Body.betUser = betUser;
            inValue.Body.betKey = betKey;
            inValue.Body.gameIndex = gameIndex;
            inValue.Body.betContet_a = betContet_a;
            AddBetResponse retVal = ((DataBetServerSoap)(this)).AddBet(inValue);
            return retVal.Body.AddBetResult;
        }
    }
}
