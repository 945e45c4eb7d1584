namespace _243_最长的长龙下注_Plan.ElveNix {
    using System.Runtime.Serialization;
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetUserMsgRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUserMsg", Namespace="http://tempuri.org/", Order=0)]
        public _243_最长的长龙下注_Plan.ElveNix.GetUserMsgRequestBody Body;
        
        public GetUserMsgRequest() {
        }
        
        public GetUserMsgRequest(_243_最长的长龙下注_Plan.ElveNix.GetUserMsgRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class GetUserMsgResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetUserMsgResponse", Namespace="http://tempuri.org/", Order=0)]
        public _243_最长的长龙下注_Plan.ElveNix.GetUserMsgResponseBody Body;
        
        public GetUserMsgResponse() {
        }
        
        public GetUserMsgResponse(_243_最长的长龙下注_Plan.ElveNix.GetUserMsgResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class GetUserMsgResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string GetUserMsgResult;
        
        public GetUserMsgResponseBody() {
        }
        
        public GetUserMsgResponseBody(string GetUserMsgResult) {
            this.GetUserMsgResult = GetUserMsgResult;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReplyMsgRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReplyMsg", Namespace="http://tempuri.org/", Order=0)]
        public _243_最长的长龙下注_Plan.ElveNix.ReplyMsgRequestBody Body;
        
        public ReplyMsgRequest() {
        }
        
        public ReplyMsgRequest(_243_最长的长龙下注_Plan.ElveNix.ReplyMsgRequestBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://tempuri.org/")]
    public class ReplyMsgRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public long msgId;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string u;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public string p;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string msgContent;
        
        public ReplyMsgRequestBody() {
        }
        
        public ReplyMsgRequestBody(long msgId, string u, string p, string msgContent) {
            this.msgId = msgId;
            this.u = u;
            this.p = p;
            this.msgContent = msgContent;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public class ReplyMsgResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="ReplyMsgResponse", Namespace="http://tempuri.org/", Order=0)]
        public _243_最长的长龙下注_Plan.ElveNix.ReplyMsgResponseBody Body;
        
        public ReplyMsgResponse() {
        }
        
        public ReplyMsgResponse(_243_最长的长龙下注_Plan.ElveNix.ReplyMsgResponseBody Body) {
            this.Body = Body;
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    public class ServerDataSoapClient : System.ServiceModel.ClientBase<_243_最长的长龙下注_Plan.ElveNix.ServerDataSoap>, _243_最长的长龙下注_Plan.ElveNix.ServerDataSoap {
        
        public ServerDataSoapClient() {
        }
        
        public ServerDataSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServerDataSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServerDataSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServerDataSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        _243_最长的长龙下注_Plan.ElveNix.HelloWorldResponse _243_最长的长龙下注_Plan.ElveNix.ServerDataSoap.HelloWorld(_243_最长的长龙下注_Plan.ElveNix.HelloWorldRequest request) {
            return base.Channel.HelloWorld(request);
        }
        
        public string HelloWorld() {
            _243_最长的长龙下注_Plan.ElveNix.HelloWorldRequest inValue = new _243_最长的长龙下注_Plan.ElveNix.HelloWorldRequest();
            inValue.Body = new _243_最长的长龙下注_Plan.ElveNix.HelloWorldRequestBody();
            _243_最长的长龙下注_Plan.ElveNix.HelloWorldResponse retVal = ((_243_最长的长龙下注_Plan.ElveNix.ServerDataSoap)(this)).HelloWorld(inValue);
            return retVal.Body.HelloWorldResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        _243_最长的长龙下注_Plan.ElveNix.GetOpenDataResponse _243_最长的长龙下注_Plan.ElveNix.ServerDataSoap.GetOpenData(_243_最长的长龙下注_Plan.ElveNix.GetOpenDataRequest request) {
            return base.Channel.GetOpenData(request);
        }
        
        public string GetOpenData(int GameId, System.DateTime time, string p, string u) {
            _243_最长的长龙下注_Plan.ElveNix.GetOpenDataRequest inValue = new _243_最长的长龙下注_Plan.ElveNix.GetOpenDataRequest();
            inValue.Body = new _243_最长的长龙下注_Plan.ElveNix.GetOpenDataRequestBody();
            inValue.Body.GameId = GameId;
            inValue.Body.time = time;
            inValue.Body.p = p;
            inValue.Body.u = u;
            _243_最长的长龙下注_Plan.ElveNix.GetOpenDataResponse retVal = ((_243_最长的长龙下注_Plan.ElveNix.ServerDataSoap)(this)).GetOpenData(inValue);
            return retVal.Body.GetOpenDataResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        _243_最长的长龙下注_Plan.ElveNix.GetLastResponse _243_最长的长龙下注_Plan.ElveNix.ServerDataSoap.GetLast(_243_最长的长龙下注_Plan.ElveNix.GetLastRequest request) {
            return base.Channel.GetLast(request);
        }
        
        public string GetLast(int GameId, string NowGameIndex, System.DateTime openTime, int GetNum, string u, string p) {
            _243_最长的长龙下注_Plan.ElveNix.GetLastRequest inValue = new _243_最长的长龙下注_Plan.ElveNix.GetLastRequest();
            inValue.Body = new _243_最长的长龙下注_Plan.ElveNix.GetLastRequestBody();
            inValue.Body.GameId = GameId;
            inValue.Body.NowGameIndex = NowGameIndex;
            inValue.Body.openTime = openTime;
            inValue.Body.GetNum = GetNum;
            inValue.Body.u = u;
            inValue.Body.p = p;
            _243_最长的长龙下注_Plan.ElveNix.GetLastResponse retVal = ((_243_最长的长龙下注_Plan.ElveNix.ServerDataSoap)(this)).GetLast(inValue);
            return retVal.Body.GetLastResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        _243_最长的长龙下注_Plan.ElveNix.GetNowOpenResponse _243_最长的长龙下注_Plan.ElveNix.ServerDataSoap.GetNowOpen(_243_最长的长龙下注_Plan.ElveNix.GetNowOpenRequest request) {
            return base.Channel.GetNowOpen(request);
        }
        
        public string GetNowOpen(int GameId) {
            _243_最长的长龙下注_Plan.ElveNix.GetNowOpenRequest inValue = new _243_最长的长龙下注_Plan.ElveNix.GetNowOpenRequest();
            inValue.Body = new _243_最长的长龙下注_Plan.ElveNix.GetNowOpenRequestBody();
            inValue.Body.GameId = GameId;
            _243_最长的长龙下注_Plan.ElveNix.GetNowOpenResponse retVal = ((_243_最长的长龙下注_Plan.ElveNix.ServerDataSoap)(this)).GetNowOpen(inValue);
            return retVal.Body.GetNowOpenResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        _243_最长的长龙下注_Plan.ElveNix.SeedMsgResponse _243_最长的长龙下注_Plan.ElveNix.ServerDataSoap.SeedMsg(_243_最长的长龙下注_Plan.ElveNix.SeedMsgRequest request) {
            return base.Channel.SeedMsg(request);
        }
        
        public bool SeedMsg(string u, string p, int softType, string msgContent) {
            _243_最长的长龙下注_Plan.ElveNix.SeedMsgRequest inValue = new _243_最长的长龙下注_Plan.ElveNix.SeedMsgRequest();
            inValue.Body = new _243_最长的长龙下注_Plan.ElveNix.SeedMsgRequestBody();
            inValue.Body.u = u;
            inValue.Body.p = p;
            inValue.Body.softType = softType;
            inValue.Body.msgContent = msgContent;
            _243_最长的长龙下注_Plan.ElveNix.SeedMsgResponse retVal = ((_243_最长的长龙下注_Plan.ElveNix.ServerDataSoap)(this)).SeedMsg(inValue);
            return retVal.Body.SeedMsgResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        _243_最长的长龙下注_Plan.ElveNix.GetUserMsgResponse _243_最长的长龙下注_Plan.ElveNix.ServerDataSoap.GetUserMsg(_243_最长的长龙下注_Plan.ElveNix.GetUserMsgRequest request) {
            return base.Channel.GetUserMsg(request);
        }
        
        public string GetUserMsg(string u, string p, int softType, int state) {
            _243_最长的长龙下注_Plan.ElveNix.GetUserMsgRequest inValue = new _243_最长的长龙下注_Plan.ElveNix.GetUserMsgRequest();
            inValue.Body = new _243_最长的长龙下注_Plan.ElveNix.GetUserMsgRequestBody();
            inValue.Body.u = u;
            inValue.Body.p = p;
            inValue.Body.softType = softType;
            inValue.Body.state = state;
            _243_最长的长龙下注_Plan.ElveNix.GetUserMsgResponse retVal = ((_243_最长的长龙下注_Plan.ElveNix.ServerDataSoap)(this)).GetUserMsg(inValue);
            return retVal.Body.GetUserMsgResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        _243_最长的长龙下注_Plan.ElveNix.ReplyMsgResponse _243_最长的长龙下注_Plan.ElveNix.ServerDataSoap.ReplyMsg(_243_最长的长龙下注_Plan.ElveNix.ReplyMsgRequest request) {
            return base.Channel.ReplyMsg(request);
        }
        
        public bool ReplyMsg(long msgId, string u, string p, string msgContent) {
            _243_最长的长龙下注_Plan.ElveNix.ReplyMsgRequest inValue = new _243_最长的长龙下注_Plan.ElveNix.ReplyMsgRequest();
            inValue.Body = new _243_最长的长龙下注_Plan.ElveNix.ReplyMsgRequestBody();
            inValue.Body.msgId = msgId;
            inValue.Body.u = u;
            inValue.Body.p = p;
            inValue.Body.msgContent = msgContent;
            _243_最长的长龙下注_Plan.ElveNix.ReplyMsgResponse retVal = ((_243_最长的长龙下注_Plan.ElveNix.ServerDataSoap)(this)).ReplyMsg(inValue);
            return retVal.Body.ReplyMsgResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        _243_最长的长龙下注_Plan.ElveNix.GetClResponse _243_最长的长龙下注_Plan.ElveNix.ServerDataSoap.GetCl(_243_最长的长龙下注_Plan.ElveNix.GetClRequest request) {
            return base.Channel.GetCl(request);
        }
        
        public string GetCl(int gameId, string u, string p) {
            _243_最长的长龙下注_Plan.ElveNix.GetClRequest inValue = new _243_最长的长龙下注_Plan.ElveNix.GetClRequest();
            inValue.Body = new _243_最长的长龙下注_Plan.ElveNix.GetClRequestBody();
            inValue.Body.gameId = gameId;
            inValue.Body.u = u;
            inValue.Body.p = p;
            _243_最长的长龙下注_Plan.ElveNix.GetClResponse retVal = ((_243_最长的长龙下注_Plan.ElveNix.ServerDataSoap)(this)).GetCl(inValue);
            return retVal.Body.GetClResult;
        }
    }
}
