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
    public class GetNowOpenResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNowOpenResponse", Namespace="http://tempuri.org/", Order=0)]
        public _251_长龙排名下注_Plan.ElveNix.GetNowOpenResponseBody Body;
        
        public GetNowOpenResponse() {
        }
        
        public GetNowOpenResponse(_251_长龙排名下注_Plan.ElveNix.GetNowOpenResponseBody Body) {
            this.Body = Body;
        }
    }
}
