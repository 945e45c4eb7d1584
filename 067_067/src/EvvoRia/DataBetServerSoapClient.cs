// The classes of the DataBetServer client proxy that this folder lacked, with only the AddBet call that PlanInfo makes.
// DataBetServerSoapClient, AddBetRequest, AddBetResponseBody and GetUserListResponseBody are the ones 114_139 holds, in
// this namespace; the rest, defined nowhere, follow the pattern of the generated classes beside them.
namespace _067_模拟不理智.EvvoRia {
    using System.Runtime.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="EvvoRia.DataBetServerSoap")]
    public interface DataBetServerSoap {
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://tempuri.org/) of message AddBetRequest does not match the default value (http://tempuri.org/AddBet)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AddBet", ReplyAction="*")]
        _067_模拟不理智.EvvoRia.AddBetResponse AddBet(_067_模拟不理智.EvvoRia.AddBetRequest request);
    }
    
    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DataBetServerSoapClient : System.ServiceModel.ClientBase<_067_模拟不理智.EvvoRia.DataBetServerSoap>, _067_模拟不理智.EvvoRia.DataBetServerSoap {
        
        public DataBetServerSoapClient() {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        _067_模拟不理智.EvvoRia.AddBetResponse _067_模拟不理智.EvvoRia.DataBetServerSoap.AddBet(_067_模拟不理智.EvvoRia.AddBetRequest request) {
            return base.Channel.AddBet(request);
        }
        
        public string AddBet(string addkey, string betUser, string betKey, string gameIndex, string betContet_a) {
            _067_模拟不理智.EvvoRia.AddBetRequest inValue = new _067_模拟不理智.EvvoRia.AddBetRequest();
            inValue.Body = new _067_模拟不理智.EvvoRia.AddBetRequestBody();
            inValue.Body.addkey = addkey;
            inValue.Body.betUser = betUser;
            inValue.Body.betKey = betKey;
            inValue.Body.gameIndex = gameIndex;
            inValue.Body.betContet_a = betContet_a;
            _067_模拟不理智.EvvoRia.AddBetResponse retVal = ((_067_模拟不理智.EvvoRia.DataBetServerSoap)(this)).AddBet(inValue);
            return retVal.Body.AddBetResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddBetRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AddBet", Namespace="http://tempuri.org/", Order=0)]
        public _067_模拟不理智.EvvoRia.AddBetRequestBody Body;
        
        public AddBetRequest() {
        }
        
        public AddBetRequest(_067_模拟不理智.EvvoRia.AddBetRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class AddBetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="AddBetResponse", Namespace="http://tempuri.org/", Order=0)]
        public _067_模拟不理智.EvvoRia.AddBetResponseBody Body;
        
        public AddBetResponse() {
        }
        
        public AddBetResponse(_067_模拟不理智.EvvoRia.AddBetResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class AddBetResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string AddBetResult;
        
        public AddBetResponseBody() {
        }
        
        public AddBetResponseBody(string AddBetResult) {
            this.AddBetResult = AddBetResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetUserListResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetUserListResult;
        
        public GetUserListResponseBody() {
        }
        
        public GetUserListResponseBody(string GetUserListResult) {
            this.GetUserListResult = GetUserListResult;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetUserBetRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string user;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string key;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string gameIndex;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string TargetUser_a;
        
        public GetUserBetRequestBody() {
        }
        
        public GetUserBetRequestBody(string user, string key, string gameIndex, string TargetUser_a) {
            this.user = user;
            this.key = key;
            this.gameIndex = gameIndex;
            this.TargetUser_a = TargetUser_a;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetUserBetResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetUserBetResult;
        
        public GetUserBetResponseBody() {
        }
        
        public GetUserBetResponseBody(string GetUserBetResult) {
            this.GetUserBetResult = GetUserBetResult;
        }
    }
}
