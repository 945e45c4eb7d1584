// The GetCl response of the ServerData client proxy, which this folder lacked: GetClResponseBody is the one 177_243Plan
// holds, in this namespace; GetClResponse, defined nowhere, follows the pattern of the generated classes beside it.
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
    public class GetClResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetClResponse", Namespace="http://tempuri.org/", Order=0)]
        public _251_长龙排名下注_Plan.ElveNix.GetClResponseBody Body;
        
        public GetClResponse() {
        }
        
        public GetClResponse(_251_长龙排名下注_Plan.ElveNix.GetClResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetClResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetClResult;
        
        public GetClResponseBody() {
        }
        
        public GetClResponseBody(string GetClResult) {
            this.GetClResult = GetClResult;
        }
    }
}
