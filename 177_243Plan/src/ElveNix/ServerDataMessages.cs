// The classes of the ServerData client proxy that this folder lacked. HelloWorldResponse, GetOpenDataRequest,
// GetOpenDataResponse, SeedMsgRequest and SeedMsgResponse are the ones 183_251PlanElveNix holds, in this namespace;
// the rest follow the pattern of the generated classes beside them.
namespace _243_最长的长龙下注_Plan.ElveNix {
    using System.Runtime.Serialization;
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class HelloWorldResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="HelloWorldResponse", Namespace="http://tempuri.org/", Order=0)]
        public _243_最长的长龙下注_Plan.ElveNix.HelloWorldResponseBody Body;
        
        public HelloWorldResponse() {
        }
        
        public HelloWorldResponse(_243_最长的长龙下注_Plan.ElveNix.HelloWorldResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetOpenDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetOpenData", Namespace="http://tempuri.org/", Order=0)]
        public _243_最长的长龙下注_Plan.ElveNix.GetOpenDataRequestBody Body;
        
        public GetOpenDataRequest() {
        }
        
        public GetOpenDataRequest(_243_最长的长龙下注_Plan.ElveNix.GetOpenDataRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetOpenDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetOpenDataResponse", Namespace="http://tempuri.org/", Order=0)]
        public _243_最长的长龙下注_Plan.ElveNix.GetOpenDataResponseBody Body;
        
        public GetOpenDataResponse() {
        }
        
        public GetOpenDataResponse(_243_最长的长龙下注_Plan.ElveNix.GetOpenDataResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SeedMsgRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SeedMsg", Namespace="http://tempuri.org/", Order=0)]
        public _243_最长的长龙下注_Plan.ElveNix.SeedMsgRequestBody Body;
        
        public SeedMsgRequest() {
        }
        
        public SeedMsgRequest(_243_最长的长龙下注_Plan.ElveNix.SeedMsgRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class SeedMsgResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="SeedMsgResponse", Namespace="http://tempuri.org/", Order=0)]
        public _243_最长的长龙下注_Plan.ElveNix.SeedMsgResponseBody Body;
        
        public SeedMsgResponse() {
        }
        
        public SeedMsgResponse(_243_最长的长龙下注_Plan.ElveNix.SeedMsgResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class HelloWorldRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="HelloWorld", Namespace="http://tempuri.org/", Order=0)]
        public _243_最长的长龙下注_Plan.ElveNix.HelloWorldRequestBody Body;
        
        public HelloWorldRequest() {
        }
        
        public HelloWorldRequest(_243_最长的长龙下注_Plan.ElveNix.HelloWorldRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class HelloWorldResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string HelloWorldResult;
        
        public HelloWorldResponseBody() {
        }
        
        public HelloWorldResponseBody(string HelloWorldResult) {
            this.HelloWorldResult = HelloWorldResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetLastRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetLast", Namespace="http://tempuri.org/", Order=0)]
        public _243_最长的长龙下注_Plan.ElveNix.GetLastRequestBody Body;
        
        public GetLastRequest() {
        }
        
        public GetLastRequest(_243_最长的长龙下注_Plan.ElveNix.GetLastRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetLastResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetLastResult;
        
        public GetLastResponseBody() {
        }
        
        public GetLastResponseBody(string GetLastResult) {
            this.GetLastResult = GetLastResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetNowOpenRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public int GameId;
        
        public GetNowOpenRequestBody() {
        }
        
        public GetNowOpenRequestBody(int GameId) {
            this.GameId = GameId;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class ReplyMsgResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool ReplyMsgResult;
        
        public ReplyMsgResponseBody() {
        }
        
        public ReplyMsgResponseBody(bool ReplyMsgResult) {
            this.ReplyMsgResult = ReplyMsgResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetClRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetCl", Namespace="http://tempuri.org/", Order=0)]
        public _243_最长的长龙下注_Plan.ElveNix.GetClRequestBody Body;
        
        public GetClRequest() {
        }
        
        public GetClRequest(_243_最长的长龙下注_Plan.ElveNix.GetClRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetClResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetClResponse", Namespace="http://tempuri.org/", Order=0)]
        public _243_最长的长龙下注_Plan.ElveNix.GetClResponseBody Body;
        
        public GetClResponse() {
        }
        
        public GetClResponse(_243_最长的长龙下注_Plan.ElveNix.GetClResponseBody Body) {
            this.Body = Body;
        }
    }
}
