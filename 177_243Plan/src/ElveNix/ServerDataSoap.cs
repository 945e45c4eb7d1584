namespace _243_最长的长龙下注_Plan.ElveNix {
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ElveNix.ServerDataSoap")]
    public interface ServerDataSoap {
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://tempuri.org/) of message HelloWorldRequest does not match the default value (http://tempuri.org/HelloWorld)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/HelloWorld", ReplyAction="*")]
        HelloWorldResponse HelloWorld(HelloWorldRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://tempuri.org/) of message GetOpenDataRequest does not match the default value (http://tempuri.org/GetOpenData)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetOpenData", ReplyAction="*")]
        GetOpenDataResponse GetOpenData(GetOpenDataRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://tempuri.org/) of message GetLastRequest does not match the default value (http://tempuri.org/GetLast)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetLast", ReplyAction="*")]
        GetLastResponse GetLast(GetLastRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://tempuri.org/) of message GetNowOpenRequest does not match the default value (http://tempuri.org/GetNowOpen)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetNowOpen", ReplyAction="*")]
        GetNowOpenResponse GetNowOpen(GetNowOpenRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://tempuri.org/) of message SeedMsgRequest does not match the default value (http://tempuri.org/SeedMsg)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/SeedMsg", ReplyAction="*")]
        SeedMsgResponse SeedMsg(SeedMsgRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://tempuri.org/) of message GetUserMsgRequest does not match the default value (http://tempuri.org/GetUserMsg)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUserMsg", ReplyAction="*")]
        GetUserMsgResponse GetUserMsg(GetUserMsgRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://tempuri.org/) of message ReplyMsgRequest does not match the default value (http://tempuri.org/ReplyMsg)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ReplyMsg", ReplyAction="*")]
        ReplyMsgResponse ReplyMsg(ReplyMsgRequest request);
        
        // CODEGEN: Generating message contract since the wrapper namespace (http://tempuri.org/) of message GetClRequest does not match the default value (http://tempuri.org/GetCl)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetCl", ReplyAction="*")]
        GetClResponse GetCl(GetClRequest request);
    }
}
