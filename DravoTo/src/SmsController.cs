/*
 * Wraps one concrete SMS provider, chosen once in the constructor from a ServiceProviderType, and
 * forwards every ISmsController call to it. The constructor passes each provider only the
 * credentials it takes, so arguments a provider does not take are ignored. Send checks that a
 * provider was chosen before delegating. The balance, delivery status and authentication methods
 * call straight through to the provider.
 */
namespace DravoTo
{
    //********************************************************************
    public class SmsController : ISmsController
    {
        /// <summary>
        /// The delegate that receives every call. It stays null when the constructor's switch has
        /// no case for the given ServiceProviderType value.
        /// </summary>
        private ISmsController controller = null;

        //============================================
        public SmsController(ServiceProviderType serviceProvider,
                             string username,
                             string password,
                             string domain,
                             string senderPhoneNumber,
                             string companyId,
                             string batchId,
                             string portNumber)
        {
            // None is rejected with an exception here, before the switch could leave the
            // controller unset.
            if (serviceProvider == ServiceProviderType.None)
                throw new System.Exception("Sms Controller: Service Provider is not specified.");

            // Each case builds one provider from its own subset of the arguments. For example, Gsm
            // uses only portNumber, and SahandSamaneh takes a username and sender number but no
            // password.
            switch (serviceProvider)
            {
                case ServiceProviderType.Atieh:
                    controller = new SmsControllerAtieh(username, password, senderPhoneNumber);
                    break;
                case ServiceProviderType.Gsm:
                    controller = new SmsControllerGsm(portNumber);
                    break;
                case ServiceProviderType.Magfa:
                    controller = new SmsControllerMagfa(username, password, senderPhoneNumber, domain);
                    break;
                case ServiceProviderType.RahyabPayamGostar:
                    controller = new SmsControllerRahyabPayamGostar(username, password, senderPhoneNumber);
                    break;
                case ServiceProviderType.RahyabRayanehGostar:
                    controller = new SmsControllerRahyabRayanehGostar(username, password, senderPhoneNumber, companyId, batchId);
                    break;
                case ServiceProviderType.SahandSamaneh:
                    controller = new SmsControllerSahandSamaneh(username, senderPhoneNumber);
                    break;
                case ServiceProviderType.Ghasedak:
                    controller = new SmsControllerGhasedak(username, password, senderPhoneNumber);
                    break;
            }
        }
        //============================================
        public SendResultType Send(Sms sendingSms)
        {
            // A null controller means no switch case matched, so Send returns a status instead of
            // delegating.
            if (controller == null)
            {
                return SendResultType.ServiceNotConfigured;
            }

            return controller.Send(sendingSms);
        }

        //============================================
        public double GetBallance()
        {
            // The balance is whatever the selected provider reports, returned unchanged.
            return controller.GetBallance();
        }

        //============================================
        public DeliveryStatusType GetDeliveryStatus(string serverId)
        {
            return controller.GetDeliveryStatus(serverId);
        }

        //============================================
        public bool IsAuthenticated()
        {
            return controller.IsAuthenticated();
        }
    }
}
