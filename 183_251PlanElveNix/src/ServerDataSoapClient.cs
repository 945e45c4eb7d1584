// A class of the ServerData client proxy that this folder lacked: the one 177_243Plan holds, in this namespace, with
// only the GetCl call that PlanInfo makes.
namespace _251_长龙排名下注_Plan.ElveNix {
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThrough()]
    public class ServerDataSoapClient : System.ServiceModel.ClientBase<_251_长龙排名下注_Plan.ElveNix.ServerDataSoap>, _251_长龙排名下注_Plan.ElveNix.ServerDataSoap {
        
        public ServerDataSoapClient() {
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        _251_长龙排名下注_Plan.ElveNix.GetClResponse _251_长龙排名下注_Plan.ElveNix.ServerDataSoap.GetCl(_251_长龙排名下注_Plan.ElveNix.GetClRequest request) {
            return base.Channel.GetCl(request);
        }
        
        public string GetCl(int gameId, string u, string p) {
            _251_长龙排名下注_Plan.ElveNix.GetClRequest inValue = new _251_长龙排名下注_Plan.ElveNix.GetClRequest();
            inValue.Body = new _251_长龙排名下注_Plan.ElveNix.GetClRequestBody();
            inValue.Body.gameId = gameId;
            inValue.Body.u = u;
            inValue.Body.p = p;
            _251_长龙排名下注_Plan.ElveNix.GetClResponse retVal = ((_251_长龙排名下注_Plan.ElveNix.ServerDataSoap)(this)).GetCl(inValue);
            return retVal.Body.GetClResult;
        }
    }
}
