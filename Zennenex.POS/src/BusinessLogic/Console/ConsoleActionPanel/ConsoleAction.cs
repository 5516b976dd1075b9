/*
 * Exposes console action and default action records to the business layer by resolving a service
 * from Controller on each call and passing the work straight to it. Reads return the service
 * results unchanged. Writes loop over the given entities, making one service call per entity. Step
 * lists are replaced by deleting the existing steps before adding the new ones, and a default
 * action is removed only after its steps. Every method catches any exception, logs it with
 * ClassName and a method label, and rethrows an ApplicationException that carries only the
 * message.
 */
using System;
using System.Collections.Generic;

using Zennenex.POS.Model.Sales.EntityModels;
using ConsoleActionEntity = Zennenex.POS.Model.Sales.EntityModels.ConsoleAction;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.Infrastructure.DependencyInjection;

namespace Zennenex.POS.BusinessLogic.Console.ConsoleActionPanel
{
    /// <summary>
    /// Holds no instance state, so the instance methods work the same on any new ConsoleAction;
    /// they differ from the static ones only in how they are called.
    /// </summary>
    public class ConsoleAction
    {
        /// <summary>
        /// Passed to Logger.SaveError as the source name for every error logged in this class.
        /// </summary>
        private const string ClassName = "Zennenex.POS.BusinessLogic.Console.ConsoleActionPanel.ConsoleAction";

        public static List<ConsoleActionEntity> GetAllActions()
        {
            try
            {
                IConsoleActionService consoleActionService = Controller.GetService<IConsoleActionService>();
                return consoleActionService.GetAllConsoleActions();
            }
            catch (Exception ex)
            {

                Zennenex.Infrastructure.LogManager.Logger.SaveError(ex, ClassName, "GetAllActions");
                // ApplicationException is built from ex.Message alone, so the caller gets neither
                // the original exception type nor its stack trace; only the log entry written
                // above keeps them.
                throw new ApplicationException(ex.Message);
            }
        }

        public List<ConsoleDefaultAction> GetAllDefaultActions()
        {
            try
            {
                IConsoleDefaultActionService consoleDefaultActionService = Controller.GetService<IConsoleDefaultActionService>();
                return consoleDefaultActionService.GetAll();
            }
            catch (Exception ex)
            {

                Zennenex.Infrastructure.LogManager.Logger.SaveError(ex, ClassName, "GetAllDefaultActions");
                throw new ApplicationException(ex.Message);
            }
        }


        /// <summary>
        /// Saves each action with its own Edit call in list order. An empty list does nothing. If
        /// one Edit throws, the actions before it have already been handed to the service.
        /// </summary>
        public static void UpdateActions(List<ConsoleActionEntity> actions)
        {
            try
            {
                IConsoleActionService consoleActionService = Controller.GetService<IConsoleActionService>();
                foreach (var action in actions)
                {
                    consoleActionService.Edit(action);
                }
            }
            catch (Exception ex)
            {
                Zennenex.Infrastructure.LogManager.Logger.SaveError(ex, ClassName, "UpdateActions");
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Replaces the whole step table: every stored step of every default action is deleted
        /// before the given steps are added, so an empty list leaves no steps at all.
        /// </summary>
        public void UpdateActionsteps(List<ConsoleDefaultActionStep> actionSteps)
        {
            try
            {
                IConsoleDefaultActionStepService consoleDefaultActionStepService = Controller.GetService<IConsoleDefaultActionStepService>();
                List<ConsoleDefaultActionStep> consoleDefaultActionSteps = consoleDefaultActionStepService.GetAll();
                foreach (var actionStep in consoleDefaultActionSteps)
                {
                    consoleDefaultActionStepService.Delete(actionStep);
                }
                foreach (var step in actionSteps)
                {
                    consoleDefaultActionStepService.Add(step);
                }
            }
            catch (Exception ex)
            {
                Zennenex.Infrastructure.LogManager.Logger.SaveError(ex, ClassName, "UpdateActionsteps");
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Replaces only the steps of one default action. Steps whose DefaultActionID matches are
        /// deleted, then the given steps are added as they are. The method does not set
        /// DefaultActionID on the new steps, so the caller must have set it.
        /// </summary>
        public static void EditActionsteps(List<ConsoleDefaultActionStep> actionSteps, int defaultActionID)
        {
            try
            {
                IConsoleDefaultActionStepService consoleDefaultActionStepService = Controller.GetService<IConsoleDefaultActionStepService>();
                List<ConsoleDefaultActionStep> deleteSteps = consoleDefaultActionStepService.GetMany(a => a.DefaultActionID == defaultActionID);

                foreach (var delSteps in deleteSteps)
                {
                    consoleDefaultActionStepService.Delete(delSteps);
                }
                foreach (var step in actionSteps)
                {
                    consoleDefaultActionStepService.Add(step);
                }
            }
            catch (Exception ex)
            {
                Zennenex.Infrastructure.LogManager.Logger.SaveError(ex, ClassName, "EditActionsteps");
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Adds steps without clearing anything first, unlike EditActionsteps and
        /// UpdateActionsteps.
        /// </summary>
        public static void AddActionsteps(List<ConsoleDefaultActionStep> actionSteps)
        {
            try
            {
                IConsoleDefaultActionStepService consoleDefaultActionStepService = Controller.GetService<IConsoleDefaultActionStepService>();
                foreach (var step in actionSteps)
                {
                    consoleDefaultActionStepService.Add(step);
                }
            }
            catch (Exception ex)
            {
                Zennenex.Infrastructure.LogManager.Logger.SaveError(ex, ClassName, "AddActionsteps");
                throw new ApplicationException(ex.Message);
            }
        }

        public static void AddDefaultAction(ConsoleDefaultAction defaultAction)
        {
            try
            {
                Controller.GetService<IConsoleDefaultActionService>().Add(defaultAction);
            }
            catch (Exception ex)
            {
                Zennenex.Infrastructure.LogManager.Logger.SaveError(ex, ClassName, "AddDefaultAction");
                throw new ApplicationException(ex.Message);
            }
        }

        public static void EditDefaultAction(ConsoleDefaultAction defaultAction)
        {
            try
            {
                Controller.GetService<IConsoleDefaultActionService>().Edit(defaultAction);
            }
            catch (Exception ex)
            {
                Zennenex.Infrastructure.LogManager.Logger.SaveError(ex, ClassName, "EditDefaultAction");
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Returns only the steps filtered by DefaultActionID; the default action itself is not
        /// fetched.
        /// </summary>
        public static List<ConsoleDefaultActionStep> GetActionStepsByDefaultActionID(int defaultActionID)
        {
            try
            {
                return Controller.GetService<IConsoleDefaultActionStepService>().GetMany(a => a.DefaultActionID == defaultActionID);
            }
            catch (Exception ex)
            {

                Zennenex.Infrastructure.LogManager.Logger.SaveError(ex, ClassName, "GetActionStepsByDefaultActionID");
                throw new ApplicationException(ex.Message);
            }
        }

        public static ConsoleDefaultAction GetDefaultActionByID(int defaultActionID)
        {

            try
            {
                IConsoleDefaultActionService service = Controller.GetService<IConsoleDefaultActionService>();
                // Unlike GetActionStepsByDefaultActionID, this fetches the action itself, passing
                // the name ConsoleDefaultActionSteps to GetSingle along with the ID filter.
                return service.GetSingle(a => a.DefaultActionID == defaultActionID, "ConsoleDefaultActionSteps");
            }
            catch (Exception ex)
            {
                Zennenex.Infrastructure.LogManager.Logger.SaveError(ex, ClassName, "GetDefaultActioByID");
                throw new ApplicationException(ex.Message);
            }
        }

        public static List<ConsoleDefaultAction> GetAllConsoleDefaultAction()
        {
            try
            {
                // The list of default actions is fetched through the step service, not through
                // IConsoleDefaultActionService.
                return Controller.GetService<IConsoleDefaultActionStepService>().GetAllConsoleDefaultAction();
            }
            catch (Exception ex)
            {

                Zennenex.Infrastructure.LogManager.Logger.SaveError(ex, ClassName, "GetAllConsoleDefaultAction");
                throw new ApplicationException(ex.Message);
            }
        }

        public static void DeleteDefaultAction(int defaultActionId)
        {
            try
            {
                IConsoleDefaultActionStepService consoleDefaultActionStepService = Controller.GetService<IConsoleDefaultActionStepService>();
                IConsoleDefaultActionService consoleDefaultActionService = Controller.GetService<IConsoleDefaultActionService>();
                // The steps are deleted first and the action last, so no stored step is left with
                // a DefaultActionID whose action is gone.
                List<ConsoleDefaultActionStep> consoleDefaultActionSteps = consoleDefaultActionStepService.GetMany(a => a.DefaultActionID == defaultActionId);

                foreach (var consoleDefaultActionStep in consoleDefaultActionSteps)
                {
                    consoleDefaultActionStepService.Delete(consoleDefaultActionStep);
                }
                // Only the ID is given, so the action is looked up with GetSingle before it can be
                // passed to Delete.
                consoleDefaultActionService.Delete(consoleDefaultActionService.GetSingle(a => a.DefaultActionID == defaultActionId));
            }
            catch (Exception ex)
            {
                Zennenex.Infrastructure.LogManager.Logger.SaveError(ex, ClassName, "DeleteDefaultAction");
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
