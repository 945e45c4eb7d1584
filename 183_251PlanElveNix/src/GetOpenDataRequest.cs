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
    public class GetOpenDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetOpenData", Namespace="http://tempuri.org/", Order=0)]
        public _251_长龙排名下注_Plan.ElveNix.GetOpenDataRequestBody Body;
        
        public GetOpenDataRequest() {
        }
        
        public GetOpenDataRequest(_251_长龙排名下注_Plan.ElveNix.GetOpenDataRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetOpenDataRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int GameId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public System.DateTime time;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string p;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string u;
        
        public GetOpenDataRequestBody() {
        }
        
        public GetOpenDataRequestBody(int GameId, System.DateTime time, string p, string u) {
            this.GameId = GameId;
            this.time = time;
            this.p = p;
            this.u = u;
        }
    }
}
