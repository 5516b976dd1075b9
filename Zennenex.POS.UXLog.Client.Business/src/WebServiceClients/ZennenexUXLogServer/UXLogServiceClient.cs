namespace Zennenex.POS.UXLog.Client.Business.WebServiceClients.ZennenexUXLogServer {
    using Zennenex.POS.Model.UXLog.EntityModels;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class UXLogServiceClient : System.ServiceModel.ClientBase<IUXLogService>, IUXLogService {
        
        public UXLogServiceClient() {
        }
        
        public UXLogServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public UXLogServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UXLogServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public UXLogServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public void SaveUsageRecord(UsageRecord entity) {
            base.Channel.SaveUsageRecord(entity);
        }
        
        public System.Threading.Tasks.Task SaveUsageRecordAsync(UsageRecord entity) {
            return base.Channel.SaveUsageRecordAsync(entity);
        }
    }
}
