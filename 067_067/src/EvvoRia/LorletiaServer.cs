namespace _067_模拟不理智.EvvoRia {
    using System.Runtime.Serialization;
    
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetUserListResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUserListResponse", Namespace="http://tempuri.org/", Order=0)]
        public _067_模拟不理智.EvvoRia.GetUserListResponseBody Body;
        
        public GetUserListResponse() {
        }
        
        public GetUserListResponse(_067_模拟不理智.EvvoRia.GetUserListResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetUserBetRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUserBet", Namespace="http://tempuri.org/", Order=0)]
        public _067_模拟不理智.EvvoRia.GetUserBetRequestBody Body;
        
        public GetUserBetRequest() {
        }
        
        public GetUserBetRequest(_067_模拟不理智.EvvoRia.GetUserBetRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class GetUserBetResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUserBetResponse", Namespace="http://tempuri.org/", Order=0)]
        public _067_模拟不理智.EvvoRia.GetUserBetResponseBody Body;
        
        public GetUserBetResponse() {
        }
        
        public GetUserBetResponse(_067_模拟不理智.EvvoRia.GetUserBetResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class AddBetRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string addkey;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string betUser;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string betKey;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string gameIndex;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string betContet_a;
        
        public AddBetRequestBody() {
        }
        
        public AddBetRequestBody(string addkey, string betUser, string betKey, string gameIndex, string betContet_a) {
            this.addkey = addkey;
            this.betUser = betUser;
            this.betKey = betKey;
            this.gameIndex = gameIndex;
            this.betContet_a = betContet_a;
        }
    }
}
