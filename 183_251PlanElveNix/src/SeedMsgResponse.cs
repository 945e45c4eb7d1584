namespace _251_长龙排名下注_Plan.ElveNix {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SeedMsgResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SeedMsgResponse", Namespace="http://tempuri.org/", Order=0)]
        public _251_长龙排名下注_Plan.ElveNix.SeedMsgResponseBody Body;
        
        public SeedMsgResponse() {
        }
        
        public SeedMsgResponse(_251_长龙排名下注_Plan.ElveNix.SeedMsgResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class SeedMsgResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool SeedMsgResult;
        
        public SeedMsgResponseBody() {
        }
        
        public SeedMsgResponseBody(bool SeedMsgResult) {
            this.SeedMsgResult = SeedMsgResult;
        }
    }
}
