/*
 * Keeps one button per active caller-ID line in step with phone calls reported by DatabaseMonitor.
 * The constructor builds the buttons from DataService's active lines, then Start subscribes to the
 * monitor's events and starts it. Each batch of call events is applied on the dispatcher thread
 * through ChangeTitleWhenCalling, which looks up a member by phone number and sets the button's
 * title, status and stored call info. On Finished it resets the line and clears the delivery
 * page's selected member. Clicking a button that is Answered runs AnswerSelectedCall, which
 * selects or creates the caller's member on the delivery page and records the answer.
 */
using Zennenex.CallerId.Business;
using Zennenex.CallerId.Business.SqlServer;
using Zennenex.CallerId.Model;
using Zennenex.POS.BusinessLogic.Console.Member;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Member;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.SettingController.Business;
using Zennenex.POS.ViewModel;
using Zennenex.Utility.LogManager;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using MessageBoxButton = Zennenex.POS.Console.ViewModel.Tools.MessageBoxButton;
using MessageBoxImage = Zennenex.POS.Console.ViewModel.Tools.MessageBoxImage;
using Services = Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.Console.ViewModel.CallerId
{
    public class CallerIdVm : DependencyObject
    {
        #region Private Field
        /// <summary>
        /// Bound list of line buttons, filled once in the constructor in the order of
        /// activeCallerIdLines; events find a button by its LineNumber.
        /// </summary>
        private readonly ObservableCollection<CallerIdButtonVm> _buttons = new ObservableCollection<CallerIdButtonVm>();
        private int userId;
        /// <summary>
        /// Active lines as returned at construction; an entry's position here, plus one, is the
        /// number shown in that line's idle title and FilterText.
        /// </summary>
        private List<LineEventArgs> activeCallerIdLines;
        /// <summary>
        /// Resource text read when the instance is created; FindResource throws if the key is
        /// missing, so construction fails without it.
        /// </summary>
        private string TitleLine = Application.Current.FindResource("callerId_en_line").ToString();
        /// <summary>
        /// Holds the result of the latest member lookup in ChangeTitleWhenCalling; only the Ringing
        /// and InProgress cases use it to set a title.
        /// </summary>
        private Zennenex.POS.Model.Members.EntityModels.Member _memberModel;
        #endregion


        #region Constractor

        public CallerIdVm()
        {
            activeCallerIdLines = DataService.GetActiveCallerIdLines();
            userId = Services.CurrentSettings.CurrentUser.UserId;
            foreach (var item in activeCallerIdLines)
            {
                CallerIdButtonVm button = new CallerIdButtonVm();
                button.LineNumber = item.Line;
                // The title is the resource text, a space and the 1-based position, e.g. the third
                // active line gets the text followed by " 3".
                button.Title = TitleLine + " " + Convert.ToInt16((activeCallerIdLines.IndexOf(item) + 1)).ToString();
                button.Status = Status.Default;
                // button is declared inside the loop body, so each command's closure captures its
                // own button rather than the last one built.
                button.Command = new AlwaysOnCommand(() => OkAction(button));
                button.LineEventArgs = item;
                Buttons.Add(button);
            }
            // Subscribing only after every button exists means the first events already find a
            // button for their line.
            Start();
        }

        private void ClearSelectedMember()
        {
            ConsoleWindowVm.Instance.DeliveryPage.SearchMember.ClearSelectedMember();
        }

        private void Instance_PhoneCallsFound_ManshorSimin(CallerIdInfo e, string message)
        {
            CallerIdButtonVm button = null;
            Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    if (!string.IsNullOrEmpty(message))
                    {
                        ConsoleWindow.DialogBoxHelper.ShowDialog(new MessageBoxVm("هشدار", new Exception(message), MessageBoxButton.OK, MessageBoxImage.Information));
                        if (e == null)
                        {
                            return;
                        }
                    }
                    var callerIdInfo = e;
                    {
                        switch (callerIdInfo.Status)
                        {
                            case CallStatus.Ringing:
                                button = Buttons.FirstOrDefault(f => f.LineNumber == callerIdInfo.LineNumber);
                                ChangeTitleWhenCalling(button, callerIdInfo);
                                if (!string.IsNullOrEmpty(callerIdInfo.PhoneNumber) && e.Id == 0)
                                {
                                    e.Id = Queries.InsertNew_IncomingPhoneCall(1, callerIdInfo.LineNumber, callerIdInfo.PhoneNumber);
                                }
                                break;
                            case CallStatus.InProgress:
                                button = Buttons.FirstOrDefault(f => f.LineNumber == callerIdInfo.LineNumber);
                                ChangeTitleWhenCalling(button, callerIdInfo);
                                Queries.UpdateAnswerPhoneCall(e.Id, 1, callerIdInfo.LineNumber);
                                break;
                            case CallStatus.Finished:
                                button = Buttons.FirstOrDefault(f => f.LineNumber == callerIdInfo.LineNumber);
                                ChangeTitleWhenCalling(button, callerIdInfo);
                                Queries.FinishPhoneCall(e.Id, 1, callerIdInfo.LineNumber, callerIdInfo.CallDurationSeconds);
                                break;
                            case CallStatus.Missed:
                                button = Buttons.FirstOrDefault(f => f.Status == Status.Incoming);
                                if (button != null)
                                {
                                    button.callerIdInfo.Status = CallStatus.Missed;
                                    ChangeTitleWhenCalling(button, button.callerIdInfo);
                                    Queries.UpdateMissPhoneCall(e.Id, 1, callerIdInfo.LineNumber);
                                }
                                break;
                            case CallStatus.AutoAnswer:
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                    throw ex;
                }
            }));

        }

        /// <summary>
        /// Command behind each line button: only a button in Answered state reacts, and clicks in
        /// any other state do nothing. Errors are logged and rethrown as an ApplicationException
        /// carrying only the message.
        /// </summary>
        private void OkAction(CallerIdButtonVm button)
        {
            Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    if (button.Status == Status.Answered)
                    {
                        this.AnswerSelectedCall(button);
                    }
                }
                catch (Exception ex)
                {
                    Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                    throw new ApplicationException(ex.Message);
                }
            }));
        }

        #endregion

        #region Public Properties

        public ObservableCollection<CallerIdButtonVm> Buttons
        {
            get { return _buttons; }
        }

        #endregion

        #region Const
        private void Start()
        {
            DatabaseMonitor.Instance.PhoneCallsFound += Instance_PhoneCallsFound;
            DatabaseMonitor.Instance.ErrorFound += Instance_ErrorFound;
            DatabaseMonitor.Instance.Start();
        }

        /// <summary>
        /// Detaches both handlers; HasInstance is checked first so DatabaseMonitor.Instance is read
        /// only when a monitor exists.
        /// </summary>
        public void stop()
        {
            if (DatabaseMonitor.HasInstance)
            {
                DatabaseMonitor.Instance.PhoneCallsFound -= Instance_PhoneCallsFound;
                DatabaseMonitor.Instance.ErrorFound -= Instance_ErrorFound;
            }
        }

        /// <summary>
        /// Monitor errors arrive as text and are logged wrapped in an Exception; nothing is shown
        /// to the user.
        /// </summary>
        private void Instance_ErrorFound(object sender, string e)
        {
            Logger.SaveError(new Exception(e), GetType(), MethodBase.GetCurrentMethod());
        }
        private void Instance_PhoneCallsFound(object sender, List<CallerIdInfo> e)
        {
            // Dispatcher.Invoke runs the work on the thread that owns this object, where the bound
            // Buttons and their properties may be changed, and blocks until it is done.
            Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    if (!e.Any())
                    {
                        return;
                    }
                    // Entries are applied from last to first, so when one batch holds several
                    // events for a line, the one nearest the front wins: for [Finished, Ringing]
                    // with the same Id, Ringing is applied first, then Finished resets the button.
                    for (var i = e.Count - 1; i >= 0; i--)
                    {
                        var callerIdInfo = e[i];
                        switch (callerIdInfo.Status)
                        {
                            case CallStatus.AutoAnswer:
                                break;
                            case CallStatus.Ringing:
                                // Ringing and InProgress take over the line's button regardless of
                                // which call it held before.
                                ChangeTitleWhenCalling(
                                    Buttons.FirstOrDefault(f => f.LineNumber == callerIdInfo.LineNumber), callerIdInfo);
                                break;
                            case CallStatus.InProgress:
                                ChangeTitleWhenCalling(
                                    Buttons.FirstOrDefault(f => f.LineNumber == callerIdInfo.LineNumber), callerIdInfo);
                                break;
                            case CallStatus.Finished:
                                // A finish is applied only if the line's button still holds a call
                                // with the same Id, so a late Finished for an earlier call cannot
                                // reset a line now showing a newer one; the LineNumber test comes
                                // first, so callerIdInfo is only read on buttons of that line.
                                if (Buttons.FirstOrDefault(b => b.LineNumber == callerIdInfo.LineNumber)?.callerIdInfo !=
                                    null &&
                                    Buttons.Any(
                                        f => f.LineNumber == callerIdInfo.LineNumber && f.callerIdInfo.Id == callerIdInfo.Id))
                                {
                                    ChangeTitleWhenCalling(
                                        Buttons.FirstOrDefault(
                                            f => f.LineNumber == callerIdInfo.LineNumber && f.callerIdInfo.Id == callerIdInfo.Id),
                                        callerIdInfo);
                                }
                                break;
                            case CallStatus.Missed:
                                if (Buttons.FirstOrDefault(b => b.LineNumber == callerIdInfo.LineNumber)?.callerIdInfo != null)
                                {
                                    var newButton =
                                        Buttons.FirstOrDefault(
                                            f => f.LineNumber == callerIdInfo.LineNumber && f.callerIdInfo.Id == callerIdInfo.Id);
                                    // A missed event updates a button only while it holds the
                                    // same call Id and is not Answered. This check keeps it
                                    // from overwriting a line that has been answered.
                                    if (newButton != null && newButton.Status != Status.Answered)
                                    {
                                        ChangeTitleWhenCalling(newButton, callerIdInfo);
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {

                    Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                    throw ex;
                }
            }));
        }

        /// <summary>
        /// Sets a button's look from one call event. Ringing and InProgress show the matching
        /// member's name, or the phone number when none is found, put the line label in FilterText
        /// and store the event in callerIdInfo for AnswerSelectedCall and the Id checks above.
        /// Finished and Missed clear callerIdInfo, so later Finished or Missed events for that line
        /// fail the null check in Instance_PhoneCallsFound.
        /// </summary>
        public void ChangeTitleWhenCalling(CallerIdButtonVm button, CallerIdInfo callerIdInfo)
        {
            // Set for every status, AutoAnswer included, before the switch.
            button.IsEnabled = true;
            switch (callerIdInfo.Status)
            {
                case CallStatus.AutoAnswer:
                    break;
                case CallStatus.Ringing:
                    // Only the first result of the member search is used for the title.
                    _memberModel = Zennenex.POS.BusinessLogic.Console.Member.Member.SearchMembers(callerIdInfo.PhoneNumber, true, true, true, true, true, true, 0, 1).FirstOrDefault();
                    if (_memberModel != null)
                    {
                        button.Title = _memberModel.Name;
                    }
                    else
                    {
                        button.Title = callerIdInfo.PhoneNumber;
                    }
                    // IndexOf finds the LineEventArgs stored on the button at construction, giving
                    // the same 1-based position as its idle title.
                    button.FilterText = TitleLine + Convert.ToInt16((activeCallerIdLines.IndexOf(button.LineEventArgs) + 1)).ToString();
                    // The cast maps CallStatus to Status by numeric value, so the two enums must
                    // keep matching values for Ringing, Finished and Missed.
                    button.Status = (Status)callerIdInfo.Status;
                    button.callerIdInfo = callerIdInfo;
                    break;
                case CallStatus.InProgress:
                    _memberModel = Zennenex.POS.BusinessLogic.Console.Member.Member.SearchMembers(callerIdInfo.PhoneNumber, true, true, true, true, true, true, 0, 1).FirstOrDefault();
                    if (_memberModel != null)
                    {
                        button.Title = _memberModel.Name;
                    }
                    else
                    {
                        button.Title = callerIdInfo.PhoneNumber;
                    }
                    button.FilterText = TitleLine + Convert.ToInt16((activeCallerIdLines.IndexOf(button.LineEventArgs) + 1)).ToString();
                    // InProgress becomes Answered, the only state in which OkAction acts on a
                    // click.
                    button.Status = Status.Answered;
                    button.callerIdInfo = callerIdInfo;
                    break;
                case CallStatus.Finished:
                    _memberModel = Zennenex.POS.BusinessLogic.Console.Member.Member.SearchMembers(callerIdInfo.PhoneNumber, true, true, true, true, true, true, 0, 1).FirstOrDefault();
                    // Finished puts the idle line label back as the title, empties FilterText and
                    // clears the delivery page's selected member.
                    button.Title = TitleLine + Convert.ToInt16((activeCallerIdLines.IndexOf(button.LineEventArgs) + 1)).ToString();
                    button.FilterText = "";
                    ClearSelectedMember();
                    button.Status = (Status)callerIdInfo.Status;
                    button.callerIdInfo = null;
                    break;
                case CallStatus.Missed:
                    _memberModel = Zennenex.POS.BusinessLogic.Console.Member.Member.SearchMembers(callerIdInfo.PhoneNumber, true, true, true, true, true, true, 0, 1).FirstOrDefault();
                    // Missed leaves the title as the caller's name or number and drops the stored
                    // call.
                    button.FilterText = TitleLine + Convert.ToInt16((activeCallerIdLines.IndexOf(button.LineEventArgs) + 1)).ToString();
                    button.Status = (Status)callerIdInfo.Status;
                    button.callerIdInfo = null;
                    break;
                default:
                    break;
            }

        }

        /// <summary>
        /// Runs when an Answered button is clicked and proceeds only if the stored call is
        /// InProgress. The delivery page's member search is reloaded with the caller's number and
        /// the first match is selected; with no match a new-member editor opens with the number
        /// prefilled. Either way the answer is then recorded for the current user.
        /// </summary>
        public void AnswerSelectedCall(CallerIdButtonVm button)
        {
            button.Status = Status.Answered;
            // The Id is read before any dialog opens, so the answer at the end is recorded for
            // this call even if callerIdInfo is replaced or cleared meanwhile.
            var callerId = button.callerIdInfo.Id;
            if (button.callerIdInfo.Status == Zennenex.CallerId.Model.CallStatus.InProgress)
            {
                ConsoleWindowVm.Instance.DeliveryPage.SearchMember.ReloadMembers(button.callerIdInfo.PhoneNumber);
                if (ConsoleWindowVm.Instance.DeliveryPage.SearchMember.FilterResults.Count > 0)
                {
                    ConsoleWindowVm.Instance.DeliveryPage.SelectMember(
                        ConsoleWindowVm.Instance.DeliveryPage.SearchMember.FilterResults.First());
                }
                else
                {
                    var memberVm = new MemberEditorVm(new MemberVm());
                    memberVm.SetDefaultRegion(memberVm.AddressEditor);
                    // button.Title is the phone number when ChangeTitleWhenCalling found no member
                    // for it; otherwise it is that member's name.
                    memberVm.EditorNumberPhone = button.Title;
                    bool? dialogResult = ConsoleWindow.DialogBoxHelper.ShowDialog<MemberEditorVm>(memberVm);
                    // The title is replaced with the new member's name only on OK and only while
                    // the button still holds a call.
                    if ((dialogResult == true) && (button.callerIdInfo != null))
                    {
                        button.Title = memberVm.Member.MemberName;
                    }
                }
                CallOperationDataService.AnswerPhoneCallByCallId(callerId, Services.CurrentSettings.CurrentUser.UserId);
            }
        }
        #endregion
    }
}
