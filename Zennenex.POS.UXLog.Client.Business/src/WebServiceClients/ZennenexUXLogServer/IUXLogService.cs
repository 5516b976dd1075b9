namespace Zennenex.POS.UXLog.Client.Business.WebServiceClients.ZennenexUXLogServer {
    using System;
    using Zennenex.POS.Model.UXLog.EntityModels;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WebServiceClients.ZennenexUXLogServer.IUXLogService")]
    public interface IUXLogService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUXLogService/SaveUsageRecord", ReplyAction="http://tempuri.org/IUXLogService/SaveUsageRecordResponse")]
        void SaveUsageRecord(Zennenex.POS.Model.UXLog.EntityModels.UsageRecord entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IUXLogService/SaveUsageRecord", ReplyAction="http://tempuri.org/IUXLogService/SaveUsageRecordResponse")]
        System.Threading.Tasks.Task SaveUsageRecordAsync(Zennenex.POS.Model.UXLog.EntityModels.UsageRecord entity);
    }
}
