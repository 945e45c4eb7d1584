namespace _243_最长的长龙下注_Plan.ElveNix {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute()]
    public class HelloWorldRequestBody {
        
        public HelloWorldRequestBody() {
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetOpenDataResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetOpenDataResult;
        
        public GetOpenDataResponseBody() {
        }
        
        public GetOpenDataResponseBody(string GetOpenDataResult) {
            this.GetOpenDataResult = GetOpenDataResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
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
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetLastResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLastResponse", Namespace="http://tempuri.org/", Order=0)]
        public _243_最长的长龙下注_Plan.ElveNix.GetLastResponseBody Body;
        
        public GetLastResponse() {
        }
        
        public GetLastResponse(_243_最长的长龙下注_Plan.ElveNix.GetLastResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetNowOpenRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNowOpen", Namespace="http://tempuri.org/", Order=0)]
        public _243_最长的长龙下注_Plan.ElveNix.GetNowOpenRequestBody Body;
        
        public GetNowOpenRequest() {
        }
        
        public GetNowOpenRequest(_243_最长的长龙下注_Plan.ElveNix.GetNowOpenRequestBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetNowOpenResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetNowOpenResult;
        
        public GetNowOpenResponseBody() {
        }
        
        public GetNowOpenResponseBody(string GetNowOpenResult) {
            this.GetNowOpenResult = GetNowOpenResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetNowOpenResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetNowOpenResponse", Namespace="http://tempuri.org/", Order=0)]
        public _243_最长的长龙下注_Plan.ElveNix.GetNowOpenResponseBody Body;
        
        public GetNowOpenResponse() {
        }
        
        public GetNowOpenResponse(_243_最长的长龙下注_Plan.ElveNix.GetNowOpenResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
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
