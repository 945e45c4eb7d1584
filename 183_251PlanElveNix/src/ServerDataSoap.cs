// A class of the ServerData client proxy that this folder lacked: the one 177_243Plan holds, in this namespace, with
// only the GetCl call that PlanInfo makes.
namespace _251_长龙排名下注_Plan.ElveNix {
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ElveNix.ServerDataSoap")]
    public interface ServerDataSoap {
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://tempuri.org/) of message GetClRequest does not match the default value (http://tempuri.org/GetCl)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCl", ReplyAction="*")]
        GetClResponse GetCl(GetClRequest request);
    }
}
