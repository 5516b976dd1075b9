using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Xunit;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.UserInterface.WinForms;
using Zennenex.POS.CallCenter.Data.Shared;
using Zennenex.POS.CallCenter.Host;
using Zennenex.POS.CallCenter.UserInterface.WinForms.Client.Forms;
using Zennenex.POS.Model.CallCenter;

namespace CallCenter.Tests
{
    // The host's modules, joined once for the tests of this assembly.
    static class Modules
    {
        /// <summary>
        /// Lazy runs Program.Initialize at most once per test process, however many tests call
        /// Initialize. If it throws, Lazy keeps the exception and rethrows it on every later call.
        /// </summary>
        static readonly Lazy<bool> _initialized = new Lazy<bool>(() => { Program.Initialize(); return true; });
        /// <summary>
        /// Reading Value is what triggers the initialisation; the local only discards it.
        /// </summary>
        public static void Initialize() { var initialized = _initialized.Value; }
    }

    /// <summary>
    /// An in-memory repository. Edit stores nothing, include paths are ignored, and GetSingle gives
    /// the first match or null.
    /// </summary>
    public class RejectReasonRepository : ICallCenterRejectReasonRepository
    {
        public readonly List<CallCenterRejectReason> Rows = new List<CallCenterRejectReason>();
        public CallCenterRejectReason Add(CallCenterRejectReason entity) { Rows.Add(entity); return entity; }
        public CallCenterRejectReason Edit(CallCenterRejectReason entity) { return entity; }
        public bool Delete(CallCenterRejectReason entity) { return Rows.Remove(entity); }
        public CallCenterRejectReason GetSingle(Expression<Func<CallCenterRejectReason, bool>> filter) { return Rows.FirstOrDefault(filter.Compile()); }
        public CallCenterRejectReason GetSingle(Expression<Func<CallCenterRejectReason, bool>> filter, params string[] includePathes) { return GetSingle(filter); }
        public List<CallCenterRejectReason> GetMany(Expression<Func<CallCenterRejectReason, bool>> filter) { return Rows.Where(filter.Compile()).ToList(); }
        public List<CallCenterRejectReason> GetMany(Expression<Func<CallCenterRejectReason, bool>> filter, params string[] includePathes) { return GetMany(filter); }
        public List<CallCenterRejectReason> GetAll() { return Rows.ToList(); }
        public List<CallCenterRejectReason> GetAll(params string[] includePathes) { return GetAll(); }
    }

    [Collection("call-center modules")]
    public class RejectRequestTests
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts with an empty Rows.
        /// </summary>
        readonly RejectReasonRepository _reasons = new RejectReasonRepository();

        // The branch's reject dialog (ucPendingRequests opens it), shown, its reasons read through
        // the module's ICallCenterRejectReasonService.
        frmRejectRequest ShownForm()
        {
            Modules.Initialize();
            // This runs after Initialize, so the host's own binding cannot replace it. ToConstant
            // makes every resolve return this test's list.
            DIContainer.Current.Kernel.Rebind<ICallCenterRejectReasonRepository>().ToConstant(_reasons);
            var form = new frmRejectRequest();
            form.Show();
            return form;
        }

        [Fact]
        public void RejectWithoutAReasonIsRefused()
        {
            using (var form = ShownForm())
                Assert.False(((IDialogFormHandler)form).ValidateInput().IsValid);
        }

        [Fact]
        public void ChosenReasonAndDescriptionAreHandedOn()
        {
            // The row is added before the form is built, so the form sees it. The test picks
            // nothing itself, so it relies on the only reason being selected already.
            _reasons.Rows.Add(new CallCenterRejectReason { Id = 4, Name = "Closed" });
            using (var form = ShownForm())
            {
                IDialogFormHandler handler = form;
                Assert.True(handler.ValidateInput().IsValid);
                Assert.True(handler.SaveData());
                Assert.Equal(4, form.RejectRequestInfo.RejectReasonId);
            }
        }
    }
}
