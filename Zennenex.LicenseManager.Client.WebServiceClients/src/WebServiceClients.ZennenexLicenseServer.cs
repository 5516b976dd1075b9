namespace Zennenex.LicenseManager.Client.WebServiceClients.ZennenexLicenseServer {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WebServiceClients.ZennenexLicenseServer.ILicenseManagerService")]
    public interface ILicenseManagerService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseManagerService/GetCustomerId", ReplyAction="http://tempuri.org/ILicenseManagerService/GetCustomerIdResponse")]
        Response GetCustomerId();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseManagerService/GetCustomerId", ReplyAction="http://tempuri.org/ILicenseManagerService/GetCustomerIdResponse")]
        System.Threading.Tasks.Task<Response> GetCustomerIdAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseManagerService/GetLockId", ReplyAction="http://tempuri.org/ILicenseManagerService/GetLockIdResponse")]
        Response GetLockId();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseManagerService/GetLockId", ReplyAction="http://tempuri.org/ILicenseManagerService/GetLockIdResponse")]
        System.Threading.Tasks.Task<Response> GetLockIdAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseManagerService/GetDeviceId", ReplyAction="http://tempuri.org/ILicenseManagerService/GetDeviceIdResponse")]
        Response GetDeviceId();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseManagerService/GetDeviceId", ReplyAction="http://tempuri.org/ILicenseManagerService/GetDeviceIdResponse")]
        System.Threading.Tasks.Task<Response> GetDeviceIdAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseManagerService/GetRegistrationKey", ReplyAction="http://tempuri.org/ILicenseManagerService/GetRegistrationKeyResponse")]
        Response GetRegistrationKey();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseManagerService/GetRegistrationKey", ReplyAction="http://tempuri.org/ILicenseManagerService/GetRegistrationKeyResponse")]
        System.Threading.Tasks.Task<Response> GetRegistrationKeyAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseManagerService/GetActivationKey", ReplyAction="http://tempuri.org/ILicenseManagerService/GetActivationKeyResponse")]
        Response GetActivationKey();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseManagerService/GetActivationKey", ReplyAction="http://tempuri.org/ILicenseManagerService/GetActivationKeyResponse")]
        System.Threading.Tasks.Task<Response> GetActivationKeyAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseManagerService/SetActivationKey", ReplyAction="http://tempuri.org/ILicenseManagerService/SetActivationKeyResponse")]
        Response SetActivationKey(string activationKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseManagerService/SetActivationKey", ReplyAction="http://tempuri.org/ILicenseManagerService/SetActivationKeyResponse")]
        System.Threading.Tasks.Task<Response> SetActivationKeyAsync(string activationKey);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseManagerService/GetStatus", ReplyAction="http://tempuri.org/ILicenseManagerService/GetStatusResponse")]
        Status GetStatus();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseManagerService/GetStatus", ReplyAction="http://tempuri.org/ILicenseManagerService/GetStatusResponse")]
        System.Threading.Tasks.Task<Status> GetStatusAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseManagerService/IsClientValid", ReplyAction="http://tempuri.org/ILicenseManagerService/IsClientValidResponse")]
        Response IsClientValid(string message);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ILicenseManagerService/IsClientValid", ReplyAction="http://tempuri.org/ILicenseManagerService/IsClientValidResponse")]
        System.Threading.Tasks.Task<Response> IsClientValidAsync(string message);
    }
}
