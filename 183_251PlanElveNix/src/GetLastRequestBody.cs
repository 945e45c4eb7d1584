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
    public class GetLastRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int GameId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string NowGameIndex;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public System.DateTime openTime;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int GetNum;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public string u;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string p;
        
        public GetLastRequestBody() {
        }
        
        public GetLastRequestBody(int GameId, string NowGameIndex, System.DateTime openTime, int GetNum, string u, string p) {
            this.GameId = GameId;
            this.NowGameIndex = NowGameIndex;
            this.openTime = openTime;
            this.GetNum = GetNum;
            this.u = u;
            this.p = p;
        }
    }
}
