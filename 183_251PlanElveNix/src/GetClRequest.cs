// The GetCl request of the ServerData client proxy, which this folder lacked: GetClRequestBody is the one 177_243Plan
// holds, in this namespace; GetClRequest, defined nowhere, follows the pattern of the generated classes beside it.
namespace _251_长龙排名下注_Plan.ElveNix {
    using System;
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetClRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCl", Namespace="http://tempuri.org/", Order=0)]
        public _251_长龙排名下注_Plan.ElveNix.GetClRequestBody Body;
        
        public GetClRequest() {
        }
        
        public GetClRequest(_251_长龙排名下注_Plan.ElveNix.GetClRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetClRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int gameId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string u;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string p;
        
        public GetClRequestBody() {
        }
        
        public GetClRequestBody(int gameId, string u, string p) {
            this.gameId = gameId;
            this.u = u;
            this.p = p;
        }
    }
}
