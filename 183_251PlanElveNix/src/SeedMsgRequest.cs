namespace _251_长龙排名下注_Plan.ElveNix {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SeedMsgRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SeedMsg", Namespace="http://tempuri.org/", Order=0)]
        public _251_长龙排名下注_Plan.ElveNix.SeedMsgRequestBody Body;
        
        public SeedMsgRequest() {
        }
        
        public SeedMsgRequest(_251_长龙排名下注_Plan.ElveNix.SeedMsgRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class SeedMsgRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string u;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string p;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int softType;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string msgContent;
        
        public SeedMsgRequestBody() {
        }
        
        public SeedMsgRequestBody(string u, string p, int softType, string msgContent) {
            this.u = u;
            this.p = p;
            this.softType = softType;
            this.msgContent = msgContent;
        }
    }
}
