/*
 * Loads the member kinds and member introduction methods from the business layer on a thread-pool
 * thread. On the UI thread it wraps each one in a view model and stores them in ConsoleWindowVm's
 * static lists. The singleton's success flag is raised only after the dispatcher update returns
 * without an exception. Errors are logged and shown in an error dialog.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Threading;
using Zennenex.POS.BusinessLogic.Console.Member;
using Zennenex.POS.Console.ViewModel.Member;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.Utility;
using LogManager = Zennenex.Utility.LogManager;

namespace Zennenex.POS.Console.ViewModel.ConsoleWindow
{
    class MemberRequirements
    {
        /// <summary>
        /// Because the method is async void, callers cannot await it;
        /// IsLoadMemberDependenciesSuccessfully is the only sign that loading finished.
        /// </summary>
        public static async void LoadMemberDependencies(Dispatcher dispatcher)
        {
            var memberRequirementsDTO = await Task.Run(() =>

                {
                    try
                    {
                        return new MemberRequirementsDTO()
                        {
                            MemberKindModels = BusinessLogic.Console.Member.Member.GetAllMemberKind(),
                            MemberIntroductionMethodModels = BusinessLogic.Console.Member.Member.GetAllMemberIntroductionMethod(),
                        };
                    }
                    catch (System.Exception e)
                    {

                        LogManager.Logger.SaveError(e, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType
                            , System.Reflection.MethodBase.GetCurrentMethod());
                        DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", e, Tools.MessageBoxButton.OK, MessageBoxImage.Error));

                        // The code after the await receives null when a query has failed.
                        return null;
                    }
                }
            );
            try
            {
                dispatcher.Invoke(
                    () =>
                    {
                        // MemberKinds is replaced with a new list on each run, while entries are
                        // appended in place to the existing MemberIntroductionMethods collection.
                        ConsoleWindowVm.MemberKinds = new List<MemberTitleVm>();
                        foreach (var memberKindModel in memberRequirementsDTO.MemberKindModels)
                        {
                            ConsoleWindowVm.MemberKinds.Add(new MemberTitleVm(memberKindModel));
                        }

                        foreach (var memberIntroductionMethodModel in memberRequirementsDTO.MemberIntroductionMethodModels)
                        {
                            ConsoleWindowVm.MemberIntroductionMethods.Add(new MemberAcquaintanceVm(memberIntroductionMethodModel));
                        }
                    }
                    , DispatcherPriority.Background);


                // Reached only when Invoke returns normally, because Invoke waits for the UI
                // thread and rethrows any exception raised there.
                ConsoleWindowVm.Instance.IsLoadMemberDependenciesSuccessfully = true;

            }
            catch (System.Exception ex)
            {

                LogManager.Logger.SaveError(ex, System.Reflection.MethodBase.GetCurrentMethod().DeclaringType
                    , System.Reflection.MethodBase.GetCurrentMethod());
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", ex, Tools.MessageBoxButton.OK, MessageBoxImage.Error));


            }

        }

        /// <summary>
        /// Bundles the two query results so that one Task.Run can return both.
        /// </summary>
        class MemberRequirementsDTO
        {
            public IEnumerable<MemberKind> MemberKindModels;
            public IEnumerable<MemberIntroductionMethod> MemberIntroductionMethodModels;

        }
    }
}
