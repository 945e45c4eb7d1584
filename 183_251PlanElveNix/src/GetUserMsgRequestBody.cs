// A class of the ServerData client proxy that this folder lacked: the one 177_243Plan holds, in this namespace.
namespace _251_长龙排名下注_Plan.ElveNix {
    using System;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetUserMsgRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string u;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string p;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int softType;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int state;
        
        public GetUserMsgRequestBody() {
        }
        
        public GetUserMsgRequestBody(string u, string p, int softType, int state) {
            this.u = u;
            this.p = p;
            this.softType = softType;
            this.state = state;
        }
    }
}
