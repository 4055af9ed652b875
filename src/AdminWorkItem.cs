/*
 * When the work item starts, it creates an AdminView stored under the key "AdminView", links the
 * view to its own presenter, hands on this work item's screening group type key and row, and shows
 * the view in the primary workspace.
 */
using Qualerex.MassScheduling.Common;
using log4net;
using Microsoft.Practices.CompositeUI.Collections;

namespace Qualerex.MassScheduling.Admin
{
    public class AdminWorkItem : MassSchedulingWorkItem
    {
        public static readonly new ILog Logger = LogManager.GetLogger("Vue RIS");
        private string viewId = "AdminView";

        protected override void OnRunStarted()
        {
            if (Logger.IsDebugEnabled)
                Logger.Debug(string.Format("AdminWorkItem_RunStarted"));

            base.OnRunStarted();

            AdminView theAdminView = Items.AddNew<AdminView>(viewId);
            theAdminView.Presenter.View = theAdminView;
            theAdminView.Presenter.ScreeningGroupTypeKey = ScreeningGroupTypeKey;
            theAdminView.Presenter.ScreeningGroupTypeRow = ScreeningGroupTypeRow;
            // The view is shown only after its presenter has been given the view, key and row.
            Workspaces[WorkspaceNames.PrimaryWorkspace].Show(theAdminView);
        }
    }
}
