/*
 * Queues automatic text messages for delivery hand-off, member creation and ready orders, and
 * offers a general send used by the console. Each automatic path builds its text from a settings
 * template by lowercasing it and replacing # tags. It then saves an SMSGroup holding the subject,
 * the text and a send window that runs from now to now plus a per-kind minute limit. Last, it
 * saves one SMS row that points at the saved group's Id, with status not sent. Services are
 * fetched from the DI Controller on each call, and failures are logged under the class logger and
 * rethrown as ApplicationException carrying only the message.
 */
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Setting;
using Zennenex.POS.Model.SMS.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using System;
namespace Zennenex.POS.BusinessLogic.Console.SMS
{
    public class SMSService
    {
        /// <summary>
        /// Read once when the type initializes. Logger below is built from it at that point, so
        /// reassigning this public field later does not change which logger is used.
        /// </summary>
        public static string LogAppenderName = Settings.LogAppenderName;

        static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(LogAppenderName);

        public static Model.SMS.EntityModels.SMS AddSMS(Model.SMS.EntityModels.SMS entity)
        {
            try
            {
                ISMSService smsservice = Controller.GetService<ISMSService>();
                // Returns the entity that Add gives back, and the callers in this class keep that
                // one instead of the one they passed in.
                return smsservice.Add(entity);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                // The wrapper keeps only the message, so the original exception type and stack
                // trace appear only in the log.
                throw new ApplicationException(ex.Message);
            }
        }
        public static SMSGroup AddSMSGroup(SMSGroup entity)
        {
            try
            {
                ISMSGroupService smsService = Controller.GetService<ISMSGroupService>();
                // The returned group must carry its stored Id, because every caller copies
                // sMSGroup.Id into the message's GroupId.
                return smsService.Add(entity);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        public static void AddSMSDelivery(int memberId, string memberName, string memberMobileNumber, int facturePrice, string factureOutputName)
        {
            try
            {
                // Nothing is queued unless delivery messages are switched on in settings, the
                // member id is not 1 and a mobile number is present; otherwise the method returns
                // without doing anything.
                if (Zennenex.POS.SettingController.Business.Services.CurrentSettings.IsDelivery && memberId != 1
                    && memberMobileNumber != null && memberMobileNumber != "")
                {
                    // Lowercasing first lets tags such as #NAME match, but the template's own text
                    // is sent in lowercase too. The values put in afterwards keep their own case.
                    string storedValue = Zennenex.POS.SettingController.Business.Services.CurrentSettings.DeliverySMSContent.ToLower();
                    // #title is removed, not filled. For example, the template "#Title Dear #Name,
                    // total #price" with memberName "A" and facturePrice 120 ends as " dear A,
                    // total 120".
                    storedValue = storedValue.Replace("#title", "");
                    storedValue = storedValue.Replace("#name", memberName);
                    storedValue = storedValue.Replace("#code", memberId.ToString());
                    storedValue = storedValue.Replace("#price", facturePrice.ToString());
                    storedValue = storedValue.Replace("#pname", factureOutputName);
                    storedValue = storedValue.Replace("#rname", Zennenex.POS.SettingController.Business.Services.CurrentSettings.RestaurantName);

                    SMSGroup sMSGroup = new SMSGroup();
                    sMSGroup.Date = DateTime.Now;
                    sMSGroup.Subject = "تحویل به پیک";
                    sMSGroup.Content = storedValue;
                    sMSGroup.SourceId = -1;
                    sMSGroup.SourceIn = (int)Zennenex.POS.SettingController.Model.SMSSourceInType.Delivery;
                    sMSGroup.Status = (int)Zennenex.POS.SettingController.Model.SMSStatusType.Active;
                    sMSGroup.StartDate = DateTime.Now;
                    // The send window closes TimeLimitSendSMSDelivery minutes after now, so a
                    // setting of 30 gives a 30-minute window.
                    sMSGroup.EndDate = DateTime.Now.AddMinutes(Zennenex.POS.SettingController.Business.Services.CurrentSettings.TimeLimitSendSMSDelivery);
                    // Saving the group first gives it the Id that the message row below points to.
                    sMSGroup = AddSMSGroup(sMSGroup);
                    Model.SMS.EntityModels.SMS entity = new Model.SMS.EntityModels.SMS();
                    entity.MemberId = memberId;
                    entity.Receiver = memberMobileNumber;
                    entity.DeliveryStatus = (int)Zennenex.POS.SettingController.Model.SMSDeliveryStatusType.NotSend;
                    entity.GroupId = sMSGroup.Id;
                    entity.IsAutomatic = true;
                    // ServerId "-1" with SendResult SpecialCondition is the starting state of a
                    // queued automatic message here. The other two automatic paths set the same
                    // pair, while SendSMS sets only ServerId.
                    entity.ServerId = "-1";
                    entity.SendResult = (int)Zennenex.POS.SettingController.Model.SMSSendResultType.SpecialCondition;
                    entity = AddSMS(entity);
                }
            }
            catch (Exception ex)
            {
                // Failures inside AddSMSGroup or AddSMS are already logged and wrapped there, so
                // here they are logged again and wrapped a second time.
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        public static void AddSMSCreateMember(int memberId, string memberName, string memberMobileNumber)
        {
            try
            {
                // Same guards as the delivery path, but under the member-creation switch. Only
                // #name, #code and #rname are filled, so any other tag stays in the lowercased
                // text.
                if (Zennenex.POS.SettingController.Business.Services.CurrentSettings.MemberCreationIsActive && memberId != 1
                    && memberMobileNumber != null && memberMobileNumber != "")
                {
                    string storedValue = Zennenex.POS.SettingController.Business.Services.CurrentSettings.MemberCreationTemplate.ToLower();

                    // any specific tags
                    storedValue = storedValue.Replace("#name", memberName);
                    storedValue = storedValue.Replace("#code", memberId.ToString());
                    storedValue = storedValue.Replace("#rname", Zennenex.POS.SettingController.Business.Services.CurrentSettings.RestaurantName);

                    SMSGroup sMSGroup = new SMSGroup();
                    sMSGroup.Date = DateTime.Now;
                    sMSGroup.Subject = "ایجاد اشتراک";
                    sMSGroup.Content = storedValue;
                    sMSGroup.SourceId = -1;
                    sMSGroup.SourceIn = (int)Zennenex.POS.SettingController.Model.SMSSourceInType.MemberCreation;
                    sMSGroup.Status = (int)Zennenex.POS.SettingController.Model.SMSStatusType.Active;
                    sMSGroup.StartDate = DateTime.Now;
                    sMSGroup.EndDate = DateTime.Now.AddMinutes(Zennenex.POS.SettingController.Business.Services.CurrentSettings.TimeLimitSendSMSMemberCreation);
                    sMSGroup = AddSMSGroup(sMSGroup);
                    Model.SMS.EntityModels.SMS entity = new Model.SMS.EntityModels.SMS();
                    entity.MemberId = memberId;
                    entity.Receiver = memberMobileNumber;
                    entity.DeliveryStatus = (int)Zennenex.POS.SettingController.Model.SMSDeliveryStatusType.NotSend;
                    entity.GroupId = sMSGroup.Id;
                    entity.IsAutomatic = true;
                    entity.ServerId = "-1";
                    entity.SendResult = (int)Zennenex.POS.SettingController.Model.SMSSendResultType.SpecialCondition;
                    entity = AddSMS(entity);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Unlike its neighbours, this is an instance method, and its only guard is the mobile
        /// number: there is no settings switch and no member id test.
        /// </summary>
        public void AddSMSOrderIsReady(string memberMobileNumber, int memberId, int factureId, DateTime factureDate)
        {
            try
            {
                if (memberMobileNumber != null && memberMobileNumber != "")
                {
                    // The only tag filled is #facture, with the value GetDailyFactureId returns
                    // for factureId and factureDate, not factureId itself.
                    string storedValue = Zennenex.POS.SettingController.Business.Services.CurrentSettings.FactureReadySmsContent.ToLower();

                    // any specific tags
                    storedValue = storedValue.Replace("#facture", Zennenex.POS.SettingController.Business.Services.CurrentSettings.GetDailyFactureId(factureId, factureDate).ToString());

                    SMSGroup sMSGroup = new SMSGroup();
                    sMSGroup.Date = DateTime.Now;
                    sMSGroup.Subject = "حاضر شدن فاکتور";
                    sMSGroup.Content = storedValue;
                    sMSGroup.SourceId = -1;
                    sMSGroup.SourceIn = (int)Zennenex.POS.SettingController.Model.SMSSourceInType.FactureReady;
                    sMSGroup.Status = (int)Zennenex.POS.SettingController.Model.SMSStatusType.Active;
                    sMSGroup.StartDate = DateTime.Now;
                    sMSGroup.EndDate = DateTime.Now.AddMinutes(Zennenex.POS.SettingController.Business.Services.CurrentSettings.TimeLimitSendSMSFactureReadySms);
                    sMSGroup = AddSMSGroup(sMSGroup);
                    Model.SMS.EntityModels.SMS entity = new Model.SMS.EntityModels.SMS();
                    entity.MemberId = memberId;
                    entity.Receiver = memberMobileNumber;
                    entity.DeliveryStatus = (int)Zennenex.POS.SettingController.Model.SMSDeliveryStatusType.NotSend;
                    entity.GroupId = sMSGroup.Id;
                    entity.IsAutomatic = true;
                    entity.ServerId = "-1";
                    entity.SendResult = (int)Zennenex.POS.SettingController.Model.SMSSendResultType.SpecialCondition;
                    entity = AddSMS(entity);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
            /// <summary>
        /// Queues one message to a mobile number, as the other Add methods do: a group with the
        /// subject and text, open from date for timeLimitMinutes, and the message in it.
        /// </summary>
        public static void SendSMS(string mobile, byte sourceIn, string subject, string text, int timeLimitMinutes, DateTime date, int? memberId = null)
        {
            // There is no try/catch here, because AddSMSGroup and AddSMS log their own failures
            // and pass them on as ApplicationException.
            SMSGroup sMSGroup = new SMSGroup();
            sMSGroup.Date = date;
            sMSGroup.Subject = subject;
            sMSGroup.Content = text;
            sMSGroup.SourceId = -1;
            sMSGroup.SourceIn = sourceIn;
            sMSGroup.Status = (int)Zennenex.POS.SettingController.Model.SMSStatusType.Active;
            sMSGroup.StartDate = date;
            // The window starts at the caller's date, not at now. A date T with timeLimitMinutes
            // 15 gives StartDate T and EndDate T plus 15 minutes.
            sMSGroup.EndDate = date.AddMinutes(timeLimitMinutes);
            sMSGroup = AddSMSGroup(sMSGroup);
            Model.SMS.EntityModels.SMS entity = new Model.SMS.EntityModels.SMS();
            // A null memberId leaves the message without a member, and SendResult keeps its
            // default here.
            entity.MemberId = memberId;
            entity.Receiver = mobile;
            entity.DeliveryStatus = (int)Zennenex.POS.SettingController.Model.SMSDeliveryStatusType.NotSend;
            entity.GroupId = sMSGroup.Id;
            entity.IsAutomatic = true;
            entity.ServerId = "-1";
            AddSMS(entity);
        }

        /// <summary>A message to a member (the console's ready-order message): entered by hand, kept with the member.</summary>
        public static void SendSMS(string mobile, int memberId, string subject, string text, int timeLimitMinutes, DateTime date)
        {
            // Manual is cast to byte so the call binds to the general overload, with memberId
            // passed as its optional last argument.
            SendSMS(mobile, (byte)Zennenex.POS.SettingController.Model.SMSSourceInType.Manual, subject, text, timeLimitMinutes, date, memberId);
        }
    }
}
