/*
 * Lists mass-scheduling screening groups in a grid and routes every user action, whether from a
 * docked explorer bar, a grid context menu or a shortcut key, to AdminPresenter, usually passing
 * the DataRow behind the active grid row. Setup runs in a fixed order: the constructor builds the
 * controls and sets tooltips, Load applies permission checks, hooks the host's activation event
 * and translates captions, and later activation or visibility changes call RefreshData.
 * RefreshData loads data only while the shared formActivated flag is true. It then re-derives
 * which items are enabled from the selected row, the active/inactive toggle state and the
 * presenter's duplicate count. Bar items and groups are found by the names of the two private
 * enums, which must equal the Key strings given in InitializeComponent.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Qualerex.MassScheduling.Common;
using Velneto.RISr2.r2Common;
using Velneto.RISr2.r2Common.Utils;
using Velneto.RISr2.UI.Utils;
using Velneto.RISr2.r2Common.Login;
using Qualerex.CompositeUI.Common;
using Microsoft.Practices.CompositeUI.SmartParts;
using Microsoft.Practices.CompositeUI.WinForms;
using Microsoft.Practices.ObjectBuilder;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinExplorerBar;
using Infragistics.Win.UltraWinDock;
using Velneto.RISr2.r2Common.ControlIntercept;

namespace Qualerex.MassScheduling.Admin
{
	/// <summary>
	/// View for the Admin module - main work area for current user
	/// </summary>
	public class AdminView : UserControl, IAdminView, ICustomView, IUserNotification, ISmartPartInfoProvider
	{
		/// <summary>
		/// Gate for RefreshData: data is reloaded only while this is true. It is written only from
		/// parentElement.IsElementActivated. So when the control is not hosted in an
		/// ICompositElement it stays false and the grid is never filled.
		/// </summary>
		bool formActivated = false;
		/// <summary>
		/// Wraps ultraToolTipManager, so it can only be built after InitializeComponent has created
		/// that manager.
		/// </summary>
		Velneto.RISr2.r2Common.Controls.UltraToolTipR2 toolTipper;
		/// <summary>
		/// HIDE lists active groups and SHOW lists inactive ones; set to HIDE in Load and flipped
		/// by toggleInactiveGroups_Click. Besides choosing the data in RefreshData, it decides
		/// which edit actions EnableButtonsAndMenuItems allows and whether a double-click does
		/// anything.
		/// </summary>
		private InactiveGroupState inactiveGroupState;
		/// <summary>
		/// Hosting form found in Load; null when the parent form is not an ICompositElement, in
		/// which case the activation and closing checks are skipped.
		/// </summary>
		ICompositElement parentElement;
		/// <summary>
		/// Tab caption for the smart part; it is created in InitializeComponent and exposed through
		/// infoProvider.
		/// </summary>
		TabSmartPartInfo tabInfo;
		/// <summary>
		/// Key of the grid's active group, written in groupsUltraGrid_AfterRowActivate; null when
		/// no usable data row is active.
		/// </summary>
		decimal? activeGroupKey = null;

		/// <summary>
		/// Each name, via ToString, is the Key of an explorer bar group in InitializeComponent;
		/// renaming one without the designer Key breaks the Groups[...] lookups.
		/// </summary>
		private enum BarGroups {ScrGrpEdit, ScrGrpCreation, Filters, Patient, Admin};
		/// <summary>
		/// Each name, via ToString, is the Key of an explorer bar item and matches a case label in
		/// ultraExplorerBar1_ItemClick; the two must be kept in step.
		/// </summary>
		private enum BarItems {UnscheduledWorklist, ScheduledWorklist, DuplicatesWorklist, ViewBatches, NewGroup, ViewGroup, EditGroup, DeleteGroup
			, ShowActiveInactive, MasterFilters, FilterTemplates, FindPatient, AddPatientToGroup, CheckNewPatients, UnlockGroup}

		/// <summary>
		/// Object Builder creates a new presenter and injects it after construction, so the
		/// constructor must not use it; RefreshData and every action handler depend on it.
		/// </summary>
		[CreateNew]
		public AdminPresenter Presenter { get; set; }

		/// <summary>
		/// Constructor. Set up controls etc.
		/// </summary>
		public AdminView()
		{
			// Must come first: every control used below, including ultraToolTipManager and the bar
			// items, is created here.
			InitializeComponent();
			toolTipper = new Velneto.RISr2.r2Common.Controls.UltraToolTipR2(ultraToolTipManager);
			// Tooltip texts are translated as they are set, so they are not handled again in
			// ApplyTranslation.
			SetToolTips();

			// The tab title is translated here rather than in ApplyTranslation, so it is ready
			// before Load runs.
			tabInfo.Title = GUIIntercept.ApplyTranslation(tabInfo.Title);
			// A single chained assignment keeps the context menu item, the bar item and the whole
			// Admin group visible together, and only for users allowed to unlock screen groups.
			// DisableAllButtonsAndMenuItems and EnableButtonsAndMenuItems check this visibility
			// before touching the bar item.
			AdminUnLockGroupMenuItem.Visible = ultraExplorerBar1.GetItemByKey(BarItems.UnlockGroup.ToString()).Visible = ultraExplorerBar1.Groups[BarGroups.Admin.ToString()].Visible =
				AuthorizationManager.GetAuthLevelCurrentUser("UI.MassScheduling.UnLockScreenGroup") == AuthLevelEnum.ALLOW;
		}

		/// <summary>
		/// F12 toggles the docked Actions pane. Index 0 is used because InitializeComponent defines
		/// a single dockable control pane, the one that holds buttonsPanel.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			if (keyData == Keys.F12)
			{
				// The key is consumed (returns true) even when no pane is found, so F12 never
				// reaches the base handler.
				if (null != ultraDockManager1.ControlPanes[0])
				{
					// A pinned pane is unpinned, which turns it into an auto-hide tab rather than
					// closing it.
					if (ultraDockManager1.ControlPanes[0].Pinned)
					{
						ultraDockManager1.ControlPanes[0].Pinned = false;
					}
					else if (ultraDockManager1.ControlPanes[0].IsInView)
					{
						// An unpinned pane that is currently flown out is hidden again without
						// pinning it.
						ultraDockManager1.FlyIn(false);
					}
					else
					{
						// An unpinned pane that is out of view is activated first and then pinned,
						// so F12 on a hidden pane makes it permanently docked.
						ultraDockManager1.ControlPanes[0].Activate();
						ultraDockManager1.ControlPanes[0].Pin();
					}
				}
				return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// localize strings used in code
		/// </summary>
		private void ApplyTranslation()
		{
			// Each caption is passed back through GUIIntercept.ApplyTranslation using its designer
			// text as the lookup, so this must run once only; Load is its sole caller. The
			// DuplicatesWorklist bar item is not handled here because UpdateDuplicateButton
			// rebuilds its text on each refresh.
			this.Text = GUIIntercept.ApplyTranslation(this.Text);
			ultraExplorerBar1.Groups[BarGroups.ScrGrpEdit.ToString()].Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.Groups[BarGroups.ScrGrpEdit.ToString()].Text);
			ultraExplorerBar1.Groups[BarGroups.ScrGrpCreation.ToString()].Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.Groups[BarGroups.ScrGrpCreation.ToString()].Text);
			ultraExplorerBar1.Groups[BarGroups.Filters.ToString()].Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.Groups[BarGroups.Filters.ToString()].Text);
			ultraExplorerBar1.Groups[BarGroups.Patient.ToString()].Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.Groups[BarGroups.Patient.ToString()].Text);
			ultraExplorerBar1.Groups[BarGroups.Admin.ToString()].Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.Groups[BarGroups.Admin.ToString()].Text);
			ultraExplorerBar1.GetItemByKey(BarItems.UnscheduledWorklist.ToString()).Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.GetItemByKey(BarItems.UnscheduledWorklist.ToString()).Text);
			ultraExplorerBar1.GetItemByKey(BarItems.ScheduledWorklist.ToString()).Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.GetItemByKey(BarItems.ScheduledWorklist.ToString()).Text);
			ultraExplorerBar1.GetItemByKey(BarItems.ViewBatches.ToString()).Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.GetItemByKey(BarItems.ViewBatches.ToString()).Text);
			ultraExplorerBar1.GetItemByKey(BarItems.NewGroup.ToString()).Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.GetItemByKey(BarItems.NewGroup.ToString()).Text);
			ultraExplorerBar1.GetItemByKey(BarItems.ViewGroup.ToString()).Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.GetItemByKey(BarItems.ViewGroup.ToString()).Text);
			ultraExplorerBar1.GetItemByKey(BarItems.EditGroup.ToString()).Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.GetItemByKey(BarItems.EditGroup.ToString()).Text);
			ultraExplorerBar1.GetItemByKey(BarItems.DeleteGroup.ToString()).Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.GetItemByKey(BarItems.DeleteGroup.ToString()).Text);
			ultraExplorerBar1.GetItemByKey(BarItems.ShowActiveInactive.ToString()).Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.GetItemByKey(BarItems.ShowActiveInactive.ToString()).Text);
			ultraExplorerBar1.GetItemByKey(BarItems.FindPatient.ToString()).Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.GetItemByKey(BarItems.FindPatient.ToString()).Text);
			ultraExplorerBar1.GetItemByKey(BarItems.AddPatientToGroup.ToString()).Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.GetItemByKey(BarItems.AddPatientToGroup.ToString()).Text);
			ultraExplorerBar1.GetItemByKey(BarItems.CheckNewPatients.ToString()).Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.GetItemByKey(BarItems.CheckNewPatients.ToString()).Text);
			ultraExplorerBar1.GetItemByKey(BarItems.UnlockGroup.ToString()).Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.GetItemByKey(BarItems.UnlockGroup.ToString()).Text);
			ultraExplorerBar1.GetItemByKey(BarItems.FilterTemplates.ToString()).Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.GetItemByKey(BarItems.FilterTemplates.ToString()).Text);
			ultraExplorerBar1.GetItemByKey(BarItems.MasterFilters.ToString()).Text = GUIIntercept.ApplyTranslation(ultraExplorerBar1.GetItemByKey(BarItems.MasterFilters.ToString()).Text);
			UnscheduledWorklistMenuItem.Text = GUIIntercept.ApplyTranslation(UnscheduledWorklistMenuItem.Text);
			ScheduledWorklistMenuItem.Text = GUIIntercept.ApplyTranslation(ScheduledWorklistMenuItem.Text);
			ViewBatchesMenuItem.Text = GUIIntercept.ApplyTranslation(ViewBatchesMenuItem.Text);
			NewGroupMenuItem.Text = GUIIntercept.ApplyTranslation(NewGroupMenuItem.Text);
			ViewGroupMenuItem.Text = GUIIntercept.ApplyTranslation(ViewGroupMenuItem.Text);
			EditGroupMenuItem.Text = GUIIntercept.ApplyTranslation(EditGroupMenuItem.Text);
			DeleteGroupMenuItem.Text = GUIIntercept.ApplyTranslation(DeleteGroupMenuItem.Text);
			ToggleInactiveGroupsMenuItem.Text = GUIIntercept.ApplyTranslation(ToggleInactiveGroupsMenuItem.Text);
			FindPatientMenuItem.Text = GUIIntercept.ApplyTranslation(FindPatientMenuItem.Text);
			AddPatientToGroupMenuItem.Text = GUIIntercept.ApplyTranslation(AddPatientToGroupMenuItem.Text);
			CheckNewPatientsMenuItem.Text = GUIIntercept.ApplyTranslation(CheckNewPatientsMenuItem.Text);
			AdminUnLockGroupMenuItem.Text = GUIIntercept.ApplyTranslation(AdminUnLockGroupMenuItem.Text);
		}

		#region ISmartPartInfoProvider Members
		/// <summary>
		/// Hands the composite UI the tabInfo held by infoProvider, so the tab title shown is the
		/// one translated in the constructor.
		/// </summary>
		public ISmartPartInfo GetSmartPartInfo(Type smartPartInfoType)
		{
			return infoProvider.GetSmartPartInfo(smartPartInfoType);
		}
		#endregion

		/// <summary>
		/// Perform data intialisation for first viewing
		/// </summary>
		private void AdminView_Load(object sender, EventArgs e)
		{
            // Colour comes from the shared ColourManager instance, so all views pick up the same
            // background.
            this.BackColor = ColourManager.getInstance().BackColour;

			// Any auth level other than ALLOW hides the item.
			if (AuthorizationManager.GetAuthLevelCurrentUser("UI.MassScheduling.OpenFilter") != AuthLevelEnum.ALLOW)
			   ultraExplorerBar1.GetItemByKey(BarItems.MasterFilters.ToString()).Visible = false;
			// Same rule as the line above for the Templates item: anything other than ALLOW hides
			// it.
			if (AuthorizationManager.GetAuthLevelCurrentUser("UI.MassScheduling.OpenTemplate") != AuthLevelEnum.ALLOW)
			   ultraExplorerBar1.GetItemByKey(BarItems.FilterTemplates.ToString()).Visible = false;
			// The Filters group holds only these two items, so it is hidden when neither survives
			// the permission checks.
			if(!ultraExplorerBar1.GetItemByKey(BarItems.MasterFilters.ToString()).Visible && 
				!ultraExplorerBar1.GetItemByKey(BarItems.FilterTemplates.ToString()).Visible)
			{
			   ultraExplorerBar1.Groups[BarGroups.Filters.ToString()].Visible = false;
			}

			if (AdminWorkItem.Logger.IsDebugEnabled) AdminWorkItem.Logger.Debug(string.Format("AdminView_Load"));

			// Every load starts with inactive groups hidden, matching the designer caption "Show
			// Inactive Groups".
			inactiveGroupState = InactiveGroupState.HIDE;
			// The handler below is attached once per load. On each activation it refreshes with
			// the buttons disabled during the reload; when deactivated it only re-enables items,
			// because formActivated is then false.
			parentElement = CompositElementHelper.FindParentForm(this) as ICompositElement;
			if (null != parentElement)
			{
				parentElement.ElementActivatedAction += delegate
				{
					formActivated = parentElement.IsElementActivated;
					RefreshData();
				};
				// Takes the current state at once, since the activation event may already have
				// fired before this control loaded.
				formActivated = parentElement.IsElementActivated;
			}
			ApplyTranslation();
			// Band-wide empty cells show "0"; RefreshData overrides this with an empty string for
			// LOCKED_BY_USERID and DESCRIPTION.
			groupsUltraGrid.DisplayLayout.Bands[0].Override.NullText = "0";
		}
        private void AdminView_VisibleChanged(object sender, System.EventArgs e)
        {
			// No reload while the host is closing or inactive, because RefreshData would otherwise
			// run against a view the user cannot see.
			if (null != parentElement && (parentElement.IsElementClosing || !parentElement.IsElementActivated))
				return;
			if (AdminWorkItem.Logger.IsDebugEnabled) AdminWorkItem.Logger.Debug(string.Format("AdminView_VisibleChanged"));
			
			// refresh data
			if (null != parentElement) 
				formActivated = parentElement.IsElementActivated;
			// Refreshes without first disabling the items, unlike the activation path, which uses
			// the parameterless overload.
			RefreshData(false);
        }

        /// <summary>
        /// Default refresh disables all items while loading; used by activation and by the
        /// active/inactive toggle.
        /// </summary>
        public void RefreshData()
        {
            RefreshData(true);
        }

		/// <summary>
		/// fills the ultragrid with the required data
		/// </summary>
        public void RefreshData(bool disableButtons)
		{
			// Whatever formActivated holds, EnableButtonsAndMenuItems runs at the end, so the item
			// states always match the current selection even when no data is loaded.
			if (AdminWorkItem.Logger.IsDebugEnabled) AdminWorkItem.Logger.Debug(string.Format("AdminView_RefreshData"));
			
			// If this interface is not currently displaying, don't let it do anything.
			if (formActivated)
			{
                if (disableButtons)
				    DisableAllButtonsAndMenuItems();
                
                // Data flows in three steps: the presenter fetches the active groups for its
                // ScreeningGroupTypeKey, GetRelevantActiveGroups narrows them according to
                // inactiveGroupState, and RenameGroupColumns adjusts the column names before
                // binding. Only table 0 is displayed.
                DataSet dsMassSchedulingGroups = Presenter.AdminGroups.GetRelevantActiveGroups(
					Presenter.AdminGroups.ActiveMassSchedulingGroupsDataSet(Presenter.ScreeningGroupTypeKey), inactiveGroupState);
				Presenter.RenameGroupColumns(dsMassSchedulingGroups);
				// The binding source sits between the table and the grid, so later refreshes
				// replace only its DataSource.
				groupsBindingSource.DataSource = dsMassSchedulingGroups.Tables[0];
				if (AdminWorkItem.Logger.IsDebugEnabled) AdminWorkItem.Logger.Debug(string.Format("Get MassSchedulingGroupsDataSet '{0}' rows", dsMassSchedulingGroups.Tables[0].Rows.Count));

				// Set the datasource, refresh grid and set any header titles
				groupsUltraGrid.DataSource = groupsBindingSource;

				// false means bound controls reread the list values but not its schema.
				groupsBindingSource.ResetBindings(false);
				// Passed by ref so the helper can change the grid's headers in place; this must
				// follow the binding so the columns exist.
				Velneto.RISr2.UI.Utils.UtilsLib.ModifyGridHeaders(ref groupsUltraGrid);

				// These names must exist in the table after RenameGroupColumns; they override the
				// band-wide "0" set in Load.
				groupsUltraGrid.DisplayLayout.Bands[0].Columns["LOCKED_BY_USERID"].NullText = "";
				groupsUltraGrid.DisplayLayout.Bands[0].Columns["DESCRIPTION"].NullText = "";

				// Sizes columns to the visible rows only, which bounds the cost on large lists.
				groupsUltraGrid.DisplayLayout.Bands[0].PerformAutoResizeColumns(false, PerformAutoSizeType.VisibleRows);
                // Must come before EnableButtonsAndMenuItems, which reads the duplicate count this
                // refreshes.
                UpdateDuplicateButton();
			}
            EnableButtonsAndMenuItems();
		}

		private void UpdateDuplicateButton()
		{
			if (AdminWorkItem.Logger.IsDebugEnabled) AdminWorkItem.Logger.Debug(string.Format("AdminView.UpdateDuplicateButton()"));

			// The return value is not used; the count is read next from
			// Presenter.DuplicatePatientsCount.
			Presenter.GetUniqueDuplicatePatientsCount();

			// Example: with a count of 3 the text becomes the translated "Duplicates Worklist"
			// followed by "(3)", with no space; with 0 or less the plain translated text is kept.
			String buttonText = GUIIntercept.ApplyTranslation("Duplicates Worklist");
			if (Presenter.DuplicatePatientsCount > 0)
			{
				buttonText = buttonText + "(" + Presenter.DuplicatePatientsCount.ToString() + ")";
			}

			ultraExplorerBar1.GetItemByKey(BarItems.DuplicatesWorklist.ToString()).Text = buttonText;
		}

		/// <summary>
		/// Selects a new group if available
		/// </summary>
		/// <param name="groupKey" type="decimal">
		///   <para>
		///      A key value of a screening group
		///   </para>
		/// </param>
		public void SelectGroup(decimal groupKey)
		{
			// Linear scan of the top-level rows; the first match becomes active and the scan
			// stops. When nothing matches, the active row is left as it was. The cell value is
			// converted to Int32 before being compared with the decimal key.
			foreach (UltraGridRow groupRow in groupsUltraGrid.Rows)
			{
				if (Convert.ToInt32(groupRow.Cells["MM_SCREEN_GROUP_KEY"].Value) == groupKey)
				{
					groupsUltraGrid.ActiveRow = groupRow;
					break;
				}
			}
		}
		/// <summary>
		/// determines whether a filter row is selected, if so, prevent any action from occuring
		/// </summary>
		/// <returns></returns>
		private bool isFilterRowSelected()
		{
			// True only for the grid's filter row (FilterUIType.FilterRow); a null ActiveRow gives
			// false. The View_ methods check only this and rely on their items being enabled only
			// when a row is active.
			return groupsUltraGrid.ActiveRow is UltraGridFilterRow;
		}
		/// <summary>
		/// gets key of active group
		/// </summary>
		private void groupsUltraGrid_AfterRowActivate(object sender, EventArgs e)
		{
			// Any failure, such as a null active row, a list object that is not a DataRowView, or
			// a key value that is not a boxed decimal, lands in the catch and clears the key.
			try 
			{
				DataRow dataRow = (groupsUltraGrid.ActiveRow.ListObject as DataRowView).Row;
				activeGroupKey = (decimal)dataRow["MM_SCREEN_GROUP_KEY"];
			}
			catch (Exception)
			{
				activeGroupKey = null;
			}
			// Runs on every activation, so the enabled items follow the selection.
			EnableButtonsAndMenuItems();
		}

		/// <summary>
		/// Disables all action buttons
		/// </summary>
		private void DisableAllButtonsAndMenuItems()
		{
			// Used while RefreshData reloads. The toggle is disabled too, so the state cannot be
			// flipped mid-load; EnableButtonsAndMenuItems restores it.
			ultraExplorerBar1.GetItemByKey(BarItems.ShowActiveInactive.ToString()).Settings.Enabled = DefaultableBoolean.False;
			ultraExplorerBar1.GetItemByKey(BarItems.ScheduledWorklist.ToString()).Settings.Enabled = 
			ultraExplorerBar1.GetItemByKey(BarItems.ViewBatches.ToString()).Settings.Enabled = 
			ultraExplorerBar1.GetItemByKey(BarItems.ViewGroup.ToString()).Settings.Enabled = DefaultableBoolean.False;
			ScheduledWorklistMenuItem.Enabled = ViewBatchesMenuItem.Enabled = ViewGroupMenuItem.Enabled = false;

			ultraExplorerBar1.GetItemByKey(BarItems.NewGroup.ToString()).Settings.Enabled =
			ultraExplorerBar1.GetItemByKey(BarItems.UnscheduledWorklist.ToString()).Settings.Enabled =
			ultraExplorerBar1.GetItemByKey(BarItems.EditGroup.ToString()).Settings.Enabled =
			ultraExplorerBar1.GetItemByKey(BarItems.DeleteGroup.ToString()).Settings.Enabled =
			ultraExplorerBar1.GetItemByKey(BarItems.AddPatientToGroup.ToString()).Settings.Enabled =
			ultraExplorerBar1.GetItemByKey(BarItems.CheckNewPatients.ToString()).Settings.Enabled = DefaultableBoolean.False;
			NewGroupMenuItem.Enabled = false;
			DuplicatesWorklistMenuItem.Enabled = false;
			UnscheduledWorklistMenuItem.Enabled = EditGroupMenuItem.Enabled = DeleteGroupMenuItem.Enabled
				= AddPatientToGroupMenuItem.Enabled 	= CheckNewPatientsMenuItem.Enabled 
				= AdminUnLockGroupMenuItem.Enabled = false;
			// The unlock bar item is only touched while visible; the constructor hides it for
			// users without the unlock permission.
			if(ultraExplorerBar1.GetItemByKey(BarItems.UnlockGroup.ToString()).Visible)
			{
				ultraExplorerBar1.GetItemByKey(BarItems.UnlockGroup.ToString()).Settings.Enabled = DefaultableBoolean.False;
			}
		}

		/// <summary>
		/// Enables all action buttons
		/// </summary>
		private void EnableButtonsAndMenuItems()
		{
			// A real data row must be active; the filter row does not count.
			bool groupSelected = groupsUltraGrid.ActiveRow != null && !isFilterRowSelected();
			ultraExplorerBar1.GetItemByKey(BarItems.ShowActiveInactive.ToString()).Settings.Enabled = DefaultableBoolean.True;
			// Read-only actions need only a selected row, so they stay available while inactive
			// groups are listed.
			ScheduledWorklistMenuItem.Enabled = groupSelected;
			ViewGroupMenuItem.Enabled = groupSelected;
			ViewBatchesMenuItem.Enabled = groupSelected;
			ultraExplorerBar1.GetItemByKey(BarItems.ScheduledWorklist.ToString()).Settings.Enabled =
			ultraExplorerBar1.GetItemByKey(BarItems.ViewGroup.ToString()).Settings.Enabled = 
			ultraExplorerBar1.GetItemByKey(BarItems.ViewBatches.ToString()).Settings.Enabled = 
				groupSelected ? DefaultableBoolean.True : DefaultableBoolean.False;

			// New Group is offered only while active groups are listed, and does not need a
			// selection.
			NewGroupMenuItem.Enabled = inactiveGroupState == InactiveGroupState.HIDE;
			ultraExplorerBar1.GetItemByKey(BarItems.NewGroup.ToString()).Settings.Enabled = NewGroupMenuItem.Enabled ?
				DefaultableBoolean.True : DefaultableBoolean.False;

			// Changing actions need both a selected row and the active list. Example: with
			// inactive groups shown and a row selected, only Scheduled Worklist, View Group, View
			// Batches and the toggle are enabled, plus Duplicates Worklist when the count is above
			// zero.
			ultraExplorerBar1.GetItemByKey(BarItems.UnscheduledWorklist.ToString()).Settings.Enabled =
			ultraExplorerBar1.GetItemByKey(BarItems.EditGroup.ToString()).Settings.Enabled =
			ultraExplorerBar1.GetItemByKey(BarItems.DeleteGroup.ToString()).Settings.Enabled =
			ultraExplorerBar1.GetItemByKey(BarItems.AddPatientToGroup.ToString()).Settings.Enabled =
			ultraExplorerBar1.GetItemByKey(BarItems.CheckNewPatients.ToString()).Settings.Enabled =
				(groupSelected && inactiveGroupState == InactiveGroupState.HIDE) ? DefaultableBoolean.True : DefaultableBoolean.False;
			UnscheduledWorklistMenuItem.Enabled = groupSelected && inactiveGroupState == InactiveGroupState.HIDE;
			EditGroupMenuItem.Enabled = groupSelected && inactiveGroupState == InactiveGroupState.HIDE;
			DeleteGroupMenuItem.Enabled = groupSelected && inactiveGroupState == InactiveGroupState.HIDE;
			AddPatientToGroupMenuItem.Enabled = groupSelected && inactiveGroupState == InactiveGroupState.HIDE;
			CheckNewPatientsMenuItem.Enabled = groupSelected && inactiveGroupState == InactiveGroupState.HIDE;
			AdminUnLockGroupMenuItem.Enabled = groupSelected && inactiveGroupState == InactiveGroupState.HIDE;

			// Uses the count as last fetched by UpdateDuplicateButton; it does not fetch it again.
			bool state = Presenter.DuplicatePatientsCount > 0;
			ultraExplorerBar1.GetItemByKey(BarItems.DuplicatesWorklist.ToString()).Settings.Enabled = state ? DefaultableBoolean.True : DefaultableBoolean.False;
			DuplicatesWorklistMenuItem.Enabled = state;
			// The unlock bar item mirrors its menu item, but only when the permission check left
			// it visible.
			if (ultraExplorerBar1.GetItemByKey(BarItems.UnlockGroup.ToString()).Visible)
			{
				ultraExplorerBar1.GetItemByKey(BarItems.UnlockGroup.ToString()).Settings.Enabled =
					AdminUnLockGroupMenuItem.Enabled ? DefaultableBoolean.True : DefaultableBoolean.False;
			}
		}

		/// <summary>
		/// Sets tooltips used in control
		/// </summary>
		private void SetToolTips()
		{
			// Each text is translated as it is set. These group keys and item keys must exist in
			// the bar, because each lookup goes straight to a property.
			ultraExplorerBar1.Groups[BarGroups.ScrGrpEdit.ToString()].ToolTipText = GUIIntercept.ApplyTranslation("Screening Group relevant actions.");
			ultraExplorerBar1.GetItemByKey(BarItems.UnscheduledWorklist.ToString()).ToolTipText = GUIIntercept.ApplyTranslation("Opens the Unscheduled Worklist for patient scheduling.");
			ultraExplorerBar1.GetItemByKey(BarItems.ScheduledWorklist.ToString()).ToolTipText = GUIIntercept.ApplyTranslation("Opens the Scheduled Worklist for showing the scheduled patients.");
			ultraExplorerBar1.GetItemByKey(BarItems.ViewBatches.ToString()).ToolTipText = GUIIntercept.ApplyTranslation("Opens the Batches Screen for showing the scheduled batches of patients.");
			ultraExplorerBar1.Groups[BarGroups.ScrGrpCreation.ToString()].ToolTipText = GUIIntercept.ApplyTranslation("Screening Group Creation relevant actions.");
			ultraExplorerBar1.GetItemByKey(BarItems.NewGroup.ToString()).ToolTipText = GUIIntercept.ApplyTranslation("Opens the screen for new screening group creation.");
			ultraExplorerBar1.GetItemByKey(BarItems.ViewGroup.ToString()).ToolTipText = GUIIntercept.ApplyTranslation("Opens the View Group screen.");
			ultraExplorerBar1.GetItemByKey(BarItems.EditGroup.ToString()).ToolTipText = GUIIntercept.ApplyTranslation("Opens the Edit Group screen.");
			ultraExplorerBar1.GetItemByKey(BarItems.DeleteGroup.ToString()).ToolTipText = GUIIntercept.ApplyTranslation("Delete a screening group."); 
			ultraExplorerBar1.GetItemByKey(BarItems.ShowActiveInactive.ToString()).ToolTipText = GUIIntercept.ApplyTranslation("Toggles between the Active and Inactive screening groups.");
			ultraExplorerBar1.Groups[BarGroups.Filters.ToString()].ToolTipText = GUIIntercept.ApplyTranslation("Screening Group Filters relevant actions.");
			ultraExplorerBar1.GetItemByKey(BarItems.MasterFilters.ToString()).ToolTipText = GUIIntercept.ApplyTranslation("Open the Master Filters window to add, edit, and delete the master filter currently used by the filter template.");
			ultraExplorerBar1.GetItemByKey(BarItems.FilterTemplates.ToString()).ToolTipText = GUIIntercept.ApplyTranslation("Open the Screening Group Filter Templates window to add, edit, and delete  filter templates. The filter template is a set of search parameters for setting up a screening group.");
			ultraExplorerBar1.Groups[BarGroups.Patient.ToString()].ToolTipText = GUIIntercept.ApplyTranslation("Patient driven relevant actions.");
			ultraExplorerBar1.GetItemByKey(BarItems.FindPatient.ToString()).ToolTipText = GUIIntercept.ApplyTranslation("M20 Search for a specific patient.");
			ultraExplorerBar1.GetItemByKey(BarItems.AddPatientToGroup.ToString()).ToolTipText = GUIIntercept.ApplyTranslation("Add a patient to the screening group.");
			ultraExplorerBar1.GetItemByKey(BarItems.CheckNewPatients.ToString()).ToolTipText = GUIIntercept.ApplyTranslation("Checks for new relevant patients for the screening group.");
			ultraExplorerBar1.Groups[BarGroups.Admin.ToString()].ToolTipText = GUIIntercept.ApplyTranslation("Administrator relevant actions.");
			ultraExplorerBar1.GetItemByKey(BarItems.UnlockGroup.ToString()).ToolTipText = GUIIntercept.ApplyTranslation("Unlocks the screening group.");
		}

		private void View_DuplicatesWorklist()
		{
			// No row is needed; the duplicates worklist is not tied to the selected group.
			Presenter.DuplicatesWorklist();
		}

		/// <summary>
		/// Opens Unscheduled worklist for selected group
		/// </summary>
		private void View_UnscheduledWorklist()
		{
			if (!isFilterRowSelected())
			{
				// Assumes ActiveRow is not null; the item is only enabled when a data row is
				// active.
				DataRow selectedRow = (groupsUltraGrid.ActiveRow.ListObject as DataRowView).Row;
				Presenter.UnscheduledWorklist(selectedRow);
			}
		}
		/// <summary>
		/// Opens Unscheduled worklist for selected group
		/// </summary>
		private void UnscheduledWorklist_Click(object sender, EventArgs e)
		{
			View_UnscheduledWorklist();
		}
		/// <summary>
		/// Opens Duplicates worklist 
		/// </summary>
		private void DuplicatesWorklist_Click(object sender, EventArgs e)
		{
			View_DuplicatesWorklist();
		}
		/// <summary>
		/// Opens Unscheduled worklist stepper for double-clicked group
		/// </summary>
		private void groupsUltraGrid_DoubleClickRow(object sender, DoubleClickRowEventArgs e)
		{
			// Matches the disabled Unscheduled Worklist item: nothing happens while inactive
			// groups are listed.
			if (inactiveGroupState == InactiveGroupState.SHOW)
				return;

			View_UnscheduledWorklist();
		}
		/// <summary>
		/// Opens Scheduled worklist stepper for selected group
		/// </summary>
		private void View_ScheduledWorklist()
		{
			if (!isFilterRowSelected())
			{
				// Like the unscheduled case, this relies on item enabling to guarantee an active
				// data row.
				DataRow selectedRow = (groupsUltraGrid.ActiveRow.ListObject as DataRowView).Row;
				Presenter.ScheduledWorklist(selectedRow);
			}
		}
		/// <summary>
		/// Opens Scheduled worklist stepper for selected group
		/// </summary>
		private void ScheduledWorklist_Click(object sender, EventArgs e)
		{
			View_ScheduledWorklist();
		}
		/// <summary>
		/// Opens Batches screen for selected group
		/// </summary>
		private void View_ViewBatches()
		{
			if (!isFilterRowSelected())
			{
				DataRow selectedRow = (groupsUltraGrid.ActiveRow.ListObject as DataRowView).Row;
				Presenter.ViewBatches(selectedRow);
			}
		}
		/// <summary>
		/// Opens Batches screen for selected group
		/// </summary>
		private void viewBatches_Click(object sender, EventArgs e)
		{
			View_ViewBatches();
		}

		private void GroupAction(DisplayState state)
		{
			// Unlike the View_ methods, this handles a missing or filter row itself and passes
			// null. That lets New Group run with no selection; whether View and Edit accept null
			// is left to the presenter.
			DataRow dataRow = null;
			if (groupsUltraGrid.ActiveRow != null && !isFilterRowSelected())
			{
				dataRow = (groupsUltraGrid.ActiveRow.ListObject as DataRowView).Row;
			}
			Presenter.GroupAction(state, dataRow);
		}

		/// <summary>
		/// Starts a New Group stepper
		/// </summary>
		private void newGroup_Click(object sender, EventArgs e)
		{
			GroupAction(DisplayState.Add);
		}

		/// <summary>
		/// Opens View Group screen
		/// </summary>
		private void viewGroup_Click(object sender, EventArgs e)
		{
			GroupAction(DisplayState.View);
		}

		/// <summary>
		/// Opens Edit Group screen
		/// </summary>
		private void editGroup_Click(object sender, EventArgs e)
		{
			GroupAction(DisplayState.Edit);
		}
		private void View_DeleteGroup()
		{
			if (AdminWorkItem.Logger.IsDebugEnabled) AdminWorkItem.Logger.Debug("AdminView.View_DeleteGroup");
			// The user confirms before the row is checked, so confirming with no active row simply
			// returns without deleting.
			if (Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show("Are you sure you want to delete this group?", "Delete Group",
				MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				if (groupsUltraGrid.ActiveRow == null)
				{
					return;
				}

				// Pick up the active rows data for passing across to the Presenter
				DataRow group = (groupsUltraGrid.ActiveRow.ListObject as DataRowView).Row;

				// The presenter receives the DataRow itself, not a key, and the grid is not
				// refreshed here.
				Presenter.DeleteGroup(group);
			}
		}

		/// <summary>
		/// Starts Delete Group stepper
		/// </summary>
		private void deleteGroup_Click(object sender, EventArgs e)
		{
			View_DeleteGroup();
		}

		/// <summary>
		/// Calls the Presenter's FindPatient method
		/// </summary>
		private void findPatient_Click(object sender, EventArgs e)
		{
			// No row is needed, which is why the Find Patient items are never disabled.
			Presenter.FindPatient();
		}
		private void View_AddPatient()
		{
			if (!isFilterRowSelected())
			{
				DataRow selectedRow = (groupsUltraGrid.ActiveRow.ListObject as DataRowView).Row;
				// Only reached from items enabled with a selected row in the active list.
				Presenter.AddPatient(selectedRow);
			}
		}
		/// <summary>
		/// Calls the Prsenter's AddPatient method for the selected group
		/// </summary>
		private void addPatient_Click(object sender, EventArgs e)
		{
			View_AddPatient();
		}
		/// <summary>
		/// Calls the Prsenter's CheckNewPatients method for the selected group
		/// </summary>
		private void View_CheckNewPatients()
		{
			if (!isFilterRowSelected())
			{
				DataRow selectedRow = (groupsUltraGrid.ActiveRow.ListObject as DataRowView).Row;
				// Same precondition as View_AddPatient: an active data row in the active list.
				Presenter.CheckGroupForNewPatients(selectedRow);
			}
		}
		private void checkNewPatients_Click(object sender, EventArgs e)
		{
			View_CheckNewPatients();
		}

		private void adminUnLock_Click(object sender, EventArgs e)
		{
			// Shared by the bar item and the context menu item; the menu item is also used for the
			// Ctrl+L shortcut.
			if(!isFilterRowSelected())
			{
				DataRow selectedRow = (groupsUltraGrid.ActiveRow.ListObject as DataRowView).Row;
				Presenter.AdminUnLockGroup(selectedRow);
			}
		}

		/// <summary>
		/// Handle format of columns in the group display grid
		/// </summary>
		private void groupsUltraGrid_InitializeLayout(object sender, InitializeLayoutEventArgs e)
		{
			// Runs when the grid lays out its bound data, so the CREATED_DATE column must be
			// present in the table.
			e.Layout.AutoFitStyle = AutoFitStyle.ResizeAllColumns;
			// "g" is the general short date plus short time pattern, taken from the current
			// culture set on the next line.
			e.Layout.Bands[0].Columns["CREATED_DATE"].Format = "g";
			e.Layout.Bands[0].Columns["CREATED_DATE"].FormatInfo = System.Globalization.CultureInfo.CurrentCulture;
			// Edit mask pairing a date with a time, matching the display format above.
			e.Layout.Bands[0].Columns["CREATED_DATE"].MaskInput = "{date} {time}";
		}

		#region IUserNotification Members

		/// <summary>
		/// These overloads let the presenter reach the user through this view; each forwards to
		/// MessageBoxCS.
		/// </summary>
		public void UserNotification(string text)
		{
			Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show(text);
		}
		public void UserNotification(string title, string body)
		{
			Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show(body, title);
		}
		/// <summary>
		/// localize is passed through to the message box unchanged, and the button the user picked
		/// is returned.
		/// </summary>
		public DialogResult UserNotification(string title, string body, MessageBoxButtons buttons, MessageBoxIcon icon, bool localize)
		{
			return Velneto.RISr2.r2Common.Controls.MessageBoxCS.Show(body, title, buttons, icon, localize);
		}

		public string UserNotification(string title, string message, string[] buttonsCaptions, string[] buttonsValues)
		{
			// Captions and values are paired by index, so buttonsValues must be at least as long
			// as buttonsCaptions. Example: captions {"Yes","No"} with values {"Y","N"} adds two
			// buttons; whatever string mbox.Show() returns is passed back.
			Velneto.RISr2.r2Common.Controls.MessageBoxCS mbox = new Velneto.RISr2.r2Common.Controls.MessageBoxCS();
			for (int i = 0; i < buttonsCaptions.Length; ++i)
			{
				mbox.AddButton(buttonsCaptions[i], buttonsValues[i]);
			}
			mbox.Text = message;
			mbox.Caption = title;
			return mbox.Show();
		}

		#endregion

		/// <summary>
		/// Context Menu Unscheduled Worklist clicked - pass on the Unscheduled Worklist method
		/// </summary>
		private void UnscheduledWorklistMenuItem_Click(object sender, EventArgs e)
		{
			View_UnscheduledWorklist();
		}

		/// <summary>
		/// Context Menu Scheduled Worklist clicked - pass on the Scheduled Worklist method
		/// </summary>
		private void ScheduledWorklistMenuItem_Click(object sender, EventArgs e)
		{
			View_ScheduledWorklist();
		}

		/// <summary>
		/// Context Menu Scheduled Worklist clicked - pass on the View BAtches method
		/// </summary>
		private void ViewBatchesMenuItem_Click(object sender, EventArgs e)
		{
			View_ViewBatches();
		}

		/// <summary>
		/// Context Menu New Group clicked - pass on the New Group method
		/// </summary>
		private void NewGroupMenuItem_Click(object sender, EventArgs e)
		{
			GroupAction(DisplayState.Add);
		}

		/// <summary>
		/// Context Menu View Group clicked - pass on the View Group method
		/// </summary>
		private void ViewGroupMenuItem_Click(object sender, EventArgs e)
		{
			GroupAction(DisplayState.View);
		}

		/// <summary>
		/// Context Menu Edit Group clicked - pass on the Edit Group method
		/// </summary>
		private void EditGroupMenuItem_Click(object sender, EventArgs e)
		{
			GroupAction(DisplayState.Edit);
		}

		/// <summary>
		/// Context Menu Delete Group clicked - pass on the Delete Group method
		/// </summary>
		private void DeleteGroupMenuItem_Click(object sender, EventArgs e)
		{
			View_DeleteGroup();
		}

		/// <summary>
		/// Context Menu Toggle Inactive Groups clicked - pass on the toggleInactiveGroups_Click method
		/// </summary>
		private void ToggleInactiveGroupsMenuItem_Click(object sender, EventArgs e)
		{
			// Shares the bar handler so the caption, state flip and refresh stay in one place.
			toggleInactiveGroups_Click(sender, e);
		}

		/// <summary>
		/// Context Menu Find Patient clicked - pass on the Find Patient method
		/// </summary>
		private void FindPatientMenuItem_Click(object sender, EventArgs e)
		{
			Presenter.FindPatient();
		}

		/// <summary>
		/// Context Menu Add Patient To Group clicked - pass on the Add Patient method
		/// </summary>
		private void AddPatientToGroupMenuItem_Click(object sender, EventArgs e)
		{
			View_AddPatient();
		}

		/// <summary>
		/// Context Menu Check New Patients clicked - pass on the Check New Patients method
		/// </summary>
		private void CheckNewPatientsMenuItem_Click(object sender, EventArgs e)
		{
			View_CheckNewPatients();
		}

		/// <summary>
		/// Context Menu Admin UnLock Group clicked - pass on the Admin Unlock group method
		/// </summary>
		private void AdminUnLockGroupMenuItem_Click(object sender, EventArgs e)
		{
			// Delegates to the bar handler so both entry points apply the same filter-row check.
			adminUnLock_Click(sender, e);
		}

		/// <summary>
		/// Toggles inactive status, re-draws buttons and grid view
		/// </summary>
		private void toggleInactiveGroups_Click(object sender, EventArgs e)
		{
			// The caption is built from the state before it flips: while inactive groups are hidden
			// the button changes to "Show Active Groups" and then the state becomes SHOW. The order
			// of these two steps matters.
			ultraExplorerBar1.GetItemByKey(BarItems.ShowActiveInactive.ToString()).Text =
			ToggleInactiveGroupsMenuItem.Text = GUIIntercept.ApplyTranslation(string.Format("Show {0} Groups", inactiveGroupState == InactiveGroupState.HIDE ? "Active" : "Inactive"));
			// The flip multiplies by -1, so it works only while the two InactiveGroupState values
			// are each other's negatives.
			inactiveGroupState = (InactiveGroupState)((int)inactiveGroupState * -1);    // toggle state
			// The parameterless overload disables the items, reloads for the new state, then
			// enables them with the new HIDE/SHOW rules.
			RefreshData();
		}

		/// <summary>
		/// Calls the Presenter's ScreeningGroupTemplatesAction 
		/// </summary>
		private void btnOpenTemplates_Click(object sender, EventArgs e)
		{
			// No group row is passed; templates are opened independently of the grid selection.
			Presenter.ScreeningGroupTemplatesAction();
		}

		/// <summary>
		/// Calls the Presenter's MasterFiltersAction 
		/// </summary>
		private void btnOpenMasterFilters_Click(object sender, EventArgs e)
		{
			Presenter.MasterFiltersAction();
		}

		/// <summary>
		/// Calls the Presenter's ScreeningGroupTemplatesAction 
		/// </summary>
		private void screeningGroupTemplatesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Presenter.ScreeningGroupTemplatesAction();
		}

		/// <summary>
		/// Calls the Presenter's MasterFiltersAction 
		/// </summary>
		private void screeningGroupMasterFilterToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Presenter.MasterFiltersAction();
		}

		private void ultraExplorerBar1_ItemClick(object sender, ItemEventArgs e)
		{
			// The cases must match the Key strings set in InitializeComponent and the BarItems
			// names. An unmatched key is ignored.
			switch (e.Item.Key)
			{
				// Handlers are called with null sender and arguments, which they ignore; each one
				// then does its own row and filter-row checks.
				case "UnscheduledWorklist":
					UnscheduledWorklist_Click(null, null);
					break;
				case "ScheduledWorklist":
					ScheduledWorklist_Click(null, null);
					break;
                case "ViewBatches":
					viewBatches_Click(null, null);
					break;
				case "NewGroup":
					newGroup_Click(null, null);
					break;
				case "ViewGroup":
					viewGroup_Click(null, null);
					break;
                case "EditGroup":
					editGroup_Click(null, null);
					break;
				case "DeleteGroup":
					deleteGroup_Click(null, null);
					break;
				case "ShowActiveInactive":
					toggleInactiveGroups_Click(null,null);
					break;
				case "MasterFilters":
					btnOpenMasterFilters_Click(null, null);
					break;
				case "FilterTemplates":
					btnOpenTemplates_Click(null, null);
					break;
				case "FindPatient":
					findPatient_Click(null, null);
					break;
				case "AddPatientToGroup":
					addPatient_Click(null, null);
					break;
                case "CheckNewPatients":
					checkNewPatients_Click(null, null);
					break;
                // Reached only when the item is visible and enabled, which needs the unlock
                // permission and a selected active group.
                case "UnlockGroup":
					adminUnLock_Click(null, null);
					break;
				// Enabled only when the last fetched duplicate count is above zero.
				case "DuplicatesWorklist":
					DuplicatesWorklist_Click(null,null);
					break;
			}
		}
		/// <summary>
		/// With a right-click over a row that is not selected, the selection is cleared and that
		/// row becomes active and selected. The context menu therefore acts on the row under the
		/// pointer. Clicks on header elements are ignored.
		/// </summary>
		private void groupsUltraGrid_MouseDown(object sender, MouseEventArgs e)
		{
			Point loc = e.Location;

			// Hit-tests the grid's UI element tree at the mouse location.
			UIElement element = ((UltraGrid)sender).DisplayLayout.UIElement.ElementFromPoint(loc);

			if (element != null && !(element.Parent is HeaderUIElement))
			{
				// Resolves the row that owns the element hit, such as a cell inside that row.
				UltraGridRow selected = element.GetContext(typeof(UltraGridRow)) as UltraGridRow;

				if (e.Button == MouseButtons.Right)
				{
					if (selected != null && !selected.Selected)
					{
						this.groupsUltraGrid.Selected.Rows.Clear();
						// Setting ActiveRow also updates activeGroupKey and the enabled items
						// through groupsUltraGrid_AfterRowActivate.
						groupsUltraGrid.ActiveRow = selected;
						selected.Selected = true;
					}
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components holds the tooltip, dock manager, context menu and binding source created
			// with it in InitializeComponent.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// Designer-built layout. The Key strings set here must match the BarGroups and BarItems
		/// names, and the ItemClick switch. A single dockable control pane holds buttonsPanel,
		/// which ProcessCmdKey reaches as ControlPanes[0]. The context menu items carry Ctrl
		/// shortcut keys that fire only while the item is enabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup2 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem5 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem6 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem7 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem8 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem9 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance9 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup3 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem10 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem11 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup4 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem12 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance12 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem13 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem14 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance14 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup ultraExplorerBarGroup5 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup();
			Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem ultraExplorerBarItem15 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem();
			Infragistics.Win.Appearance appearance15 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinScrollBar.ScrollBarLook scrollBarLook1 = new Infragistics.Win.UltraWinScrollBar.ScrollBarLook();
			Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinDock.DockAreaPane dockAreaPane1 = new Infragistics.Win.UltraWinDock.DockAreaPane(Infragistics.Win.UltraWinDock.DockedLocation.DockedRight, new System.Guid("ccfcd4fd-4f76-4fc0-9017-ace33f468e1b"));
			Infragistics.Win.UltraWinDock.DockableControlPane dockableControlPane1 = new Infragistics.Win.UltraWinDock.DockableControlPane(new System.Guid("496e22f9-d5aa-4e4c-91c3-a584397c50bc"), new System.Guid("00000000-0000-0000-0000-000000000000"), -1, new System.Guid("ccfcd4fd-4f76-4fc0-9017-ace33f468e1b"), -1);
			this.buttonsPanel = new System.Windows.Forms.Panel();
			this.ultraExplorerBar1 = new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar();
			this.tabInfo = new Microsoft.Practices.CompositeUI.WinForms.TabSmartPartInfo();
			this.infoProvider = new Microsoft.Practices.CompositeUI.SmartParts.SmartPartInfoProvider();
			this.groupsUltraGrid = new Infragistics.Win.UltraWinGrid.UltraGrid();
			this.groupsContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.UnscheduledWorklistMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ScheduledWorklistMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DuplicatesWorklistMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewBatchesMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.NewGroupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ViewGroupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.EditGroupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DeleteGroupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.ToggleInactiveGroupsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.FindPatientMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.AddPatientToGroupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CheckNewPatientsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.AdminUnLockGroupMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gridPanel = new System.Windows.Forms.Panel();
			this.ultraToolTipManager = new Infragistics.Win.UltraWinToolTip.UltraToolTipManager(this.components);
			this.ultraDockManager1 = new Infragistics.Win.UltraWinDock.UltraDockManager(this.components);
			this._AdminViewUnpinnedTabAreaLeft = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._AdminViewUnpinnedTabAreaRight = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._AdminViewUnpinnedTabAreaTop = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._AdminViewUnpinnedTabAreaBottom = new Infragistics.Win.UltraWinDock.UnpinnedTabArea();
			this._AdminViewAutoHideControl = new Infragistics.Win.UltraWinDock.AutoHideControl();
			this.windowDockingArea1 = new Infragistics.Win.UltraWinDock.WindowDockingArea();
			this.dockableWindow1 = new Infragistics.Win.UltraWinDock.DockableWindow();
			this.groupsBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.buttonsPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraExplorerBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupsUltraGrid)).BeginInit();
			this.groupsContextMenu.SuspendLayout();
			this.gridPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).BeginInit();
			this.windowDockingArea1.SuspendLayout();
			this.dockableWindow1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.groupsBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonsPanel
			// 
			this.buttonsPanel.BackColor = System.Drawing.Color.Transparent;
			this.buttonsPanel.Controls.Add(this.ultraExplorerBar1);
			this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Right;
			this.buttonsPanel.Location = new System.Drawing.Point(0, 18);
			this.buttonsPanel.Name = "buttonsPanel";
			this.buttonsPanel.Size = new System.Drawing.Size(184, 582);
			this.buttonsPanel.TabIndex = 1;
			// 
			// ultraExplorerBar1
			// 
			this.ultraExplorerBar1.ColumnSpacing = 0;
			this.ultraExplorerBar1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.ultraExplorerBar1.Font = new System.Drawing.Font("Segoe UI", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(177)));
			ultraExplorerBarItem1.Key = "UnscheduledWorklist";
			appearance1.Image = global::Qualerex.MassScheduling.Admin.Properties.Resources.ShowUnScheduledPatients;
			ultraExplorerBarItem1.Settings.AppearancesSmall.Appearance = appearance1;
			ultraExplorerBarItem1.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarItem1.Text = "Unscheduled Worklist";
			ultraExplorerBarItem2.Key = "ScheduledWorklist";
			appearance2.Image = global::Qualerex.MassScheduling.Admin.Properties.Resources.ShowScheduledPatients;
			ultraExplorerBarItem2.Settings.AppearancesSmall.Appearance = appearance2;
			ultraExplorerBarItem2.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarItem2.Text = "Scheduled Worklist";
			ultraExplorerBarItem3.Key = "DuplicatesWorklist";
			appearance3.Image = global::Qualerex.MassScheduling.Admin.Properties.Resources.Duplicate;
			ultraExplorerBarItem3.Settings.AppearancesSmall.Appearance = appearance3;
			ultraExplorerBarItem3.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarItem3.Text = "Duplicates Worklist";
			ultraExplorerBarItem4.Key = "ViewBatches";
			appearance4.Image = global::Qualerex.MassScheduling.Admin.Properties.Resources.ScheduleBatch;
			ultraExplorerBarItem4.Settings.AppearancesSmall.Appearance = appearance4;
			ultraExplorerBarItem4.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarItem4.Text = "View Batches";
			ultraExplorerBarGroup1.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
			ultraExplorerBarItem1,
			ultraExplorerBarItem2,
			ultraExplorerBarItem3,
			ultraExplorerBarItem4});
			ultraExplorerBarGroup1.Key = "ScrGrpEdit";
			ultraExplorerBarGroup1.Text = "Screening Group Editing";
			ultraExplorerBarItem5.Key = "NewGroup";
			appearance5.Image = global::Qualerex.MassScheduling.Admin.Properties.Resources.CreateNewScreeningGroup;
			ultraExplorerBarItem5.Settings.AppearancesSmall.Appearance = appearance5;
			ultraExplorerBarItem5.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarItem5.Text = "New Group";
			ultraExplorerBarItem6.Key = "ViewGroup";
			appearance6.Image = global::Qualerex.MassScheduling.Admin.Properties.Resources.ViewScreeningGroup;
			ultraExplorerBarItem6.Settings.AppearancesSmall.Appearance = appearance6;
			ultraExplorerBarItem6.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarItem6.Text = "View Group";
			ultraExplorerBarItem7.Key = "EditGroup";
			appearance7.Image = global::Qualerex.MassScheduling.Admin.Properties.Resources.EditScreeningGroup;
			ultraExplorerBarItem7.Settings.AppearancesSmall.Appearance = appearance7;
			ultraExplorerBarItem7.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarItem7.Text = "Edit Group";
			ultraExplorerBarItem8.Key = "DeleteGroup";
			appearance8.Image = global::Qualerex.MassScheduling.Admin.Properties.Resources.DeleteScreeningGroup;
			ultraExplorerBarItem8.Settings.AppearancesSmall.Appearance = appearance8;
			ultraExplorerBarItem8.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarItem8.Text = "Delete Group";
			ultraExplorerBarItem9.Key = "ShowActiveInactive";
			appearance9.Image = global::Qualerex.MassScheduling.Admin.Properties.Resources.ShowInactiveScreeningGroup;
			ultraExplorerBarItem9.Settings.AppearancesSmall.Appearance = appearance9;
			ultraExplorerBarItem9.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarItem9.Text = "Show Inactive Groups";
			ultraExplorerBarGroup2.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
			ultraExplorerBarItem5,
			ultraExplorerBarItem6,
			ultraExplorerBarItem7,
			ultraExplorerBarItem8,
			ultraExplorerBarItem9});
			ultraExplorerBarGroup2.Key = "ScrGrpCreation";
			ultraExplorerBarGroup2.Text = "Screening Group Creation";
			ultraExplorerBarItem10.Key = "MasterFilters";
			appearance10.Image = global::Qualerex.MassScheduling.Admin.Properties.Resources.ShowMasterFilter;
			ultraExplorerBarItem10.Settings.AppearancesSmall.Appearance = appearance10;
			ultraExplorerBarItem10.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarItem10.Text = "Master Filters";
			ultraExplorerBarItem11.Key = "FilterTemplates";
			appearance11.Image = global::Qualerex.MassScheduling.Admin.Properties.Resources.ScreeningGroupTemplate;
			ultraExplorerBarItem11.Settings.AppearancesSmall.Appearance = appearance11;
			ultraExplorerBarItem11.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarItem11.Text = "Templates";
			ultraExplorerBarGroup3.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
			ultraExplorerBarItem10,
			ultraExplorerBarItem11});
			ultraExplorerBarGroup3.Key = "Filters";
			ultraExplorerBarGroup3.Text = "Filters";
			ultraExplorerBarItem12.Key = "FindPatient";
			appearance12.Image = global::Qualerex.MassScheduling.Admin.Properties.Resources.FindPatient;
			ultraExplorerBarItem12.Settings.AppearancesSmall.Appearance = appearance12;
			ultraExplorerBarItem12.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarItem12.Text = "Find Patient";
			ultraExplorerBarItem13.Key = "AddPatientToGroup";
			appearance13.Image = global::Qualerex.MassScheduling.Admin.Properties.Resources.AddPatient;
			ultraExplorerBarItem13.Settings.AppearancesSmall.Appearance = appearance13;
			ultraExplorerBarItem13.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarItem13.Text = "Add Patient To Group";
			ultraExplorerBarItem14.Key = "CheckNewPatients";
			appearance14.Image = global::Qualerex.MassScheduling.Admin.Properties.Resources.CheckForNewPatient;
			ultraExplorerBarItem14.Settings.AppearancesSmall.Appearance = appearance14;
			ultraExplorerBarItem14.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarItem14.Text = "Check New Patients";
			ultraExplorerBarGroup4.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
			ultraExplorerBarItem12,
			ultraExplorerBarItem13,
			ultraExplorerBarItem14});
			ultraExplorerBarGroup4.Key = "Patient";
			ultraExplorerBarGroup4.Text = "Patient Actions";
			ultraExplorerBarItem15.Key = "UnlockGroup";
			appearance15.Image = global::Qualerex.MassScheduling.Admin.Properties.Resources.UnlockScreeningGroup;
			ultraExplorerBarItem15.Settings.AppearancesSmall.Appearance = appearance15;
			ultraExplorerBarItem15.Settings.Style = Infragistics.Win.UltraWinExplorerBar.ItemStyle.Button;
			ultraExplorerBarItem15.Text = "Admin Unlock Group";
			ultraExplorerBarGroup5.Items.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarItem[] {
			ultraExplorerBarItem15});
			ultraExplorerBarGroup5.Key = "Admin";
			ultraExplorerBarGroup5.Text = "Admin Options";
			this.ultraExplorerBar1.Groups.AddRange(new Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarGroup[] {
			ultraExplorerBarGroup1,
			ultraExplorerBarGroup2,
			ultraExplorerBarGroup3,
			ultraExplorerBarGroup4,
			ultraExplorerBarGroup5});
			this.ultraExplorerBar1.GroupSpacing = 25;
			this.ultraExplorerBar1.Location = new System.Drawing.Point(0, 0);
			this.ultraExplorerBar1.Margin = new System.Windows.Forms.Padding(1);
			this.ultraExplorerBar1.Name = "ultraExplorerBar1";
			appearance16.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
			scrollBarLook1.Appearance = appearance16;
			this.ultraExplorerBar1.ScrollBarLook = scrollBarLook1;
			this.ultraExplorerBar1.ShowDefaultContextMenu = false;
			this.ultraExplorerBar1.Size = new System.Drawing.Size(184, 582);
			this.ultraExplorerBar1.Style = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarStyle.VisualStudio2005Toolbox;
			this.ultraExplorerBar1.TabIndex = 16;
			this.ultraExplorerBar1.UseOsThemes = Infragistics.Win.DefaultableBoolean.True;
			this.ultraExplorerBar1.ViewStyle = Infragistics.Win.UltraWinExplorerBar.UltraExplorerBarViewStyle.VisualStudio2005;
			this.ultraExplorerBar1.ItemClick += new Infragistics.Win.UltraWinExplorerBar.ItemClickEventHandler(this.ultraExplorerBar1_ItemClick);
			// 
			// tabInfo
			// 
			this.tabInfo.Description = "";
			this.tabInfo.Position = Microsoft.Practices.CompositeUI.WinForms.TabPosition.Top;
			this.tabInfo.Title = "Screening Admin";
			// 
			// infoProvider
			// 
			this.infoProvider.Items.Add(this.tabInfo);
			// 
			// groupsUltraGrid
			// 
			this.groupsUltraGrid.ContextMenuStrip = this.groupsContextMenu;
			this.groupsUltraGrid.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			this.groupsUltraGrid.DisplayLayout.Override.AllowUpdate = Infragistics.Win.DefaultableBoolean.False;
			this.groupsUltraGrid.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.groupsUltraGrid.DisplayLayout.Override.FilterUIType = Infragistics.Win.UltraWinGrid.FilterUIType.FilterRow;
			this.groupsUltraGrid.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			this.groupsUltraGrid.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.groupsUltraGrid.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.groupsUltraGrid.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.groupsUltraGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupsUltraGrid.Location = new System.Drawing.Point(0, 0);
			this.groupsUltraGrid.Name = "groupsUltraGrid";
			this.groupsUltraGrid.Size = new System.Drawing.Size(611, 600);
			this.groupsUltraGrid.TabIndex = 0;
			this.groupsUltraGrid.InitializeLayout += new Infragistics.Win.UltraWinGrid.InitializeLayoutEventHandler(this.groupsUltraGrid_InitializeLayout);
			this.groupsUltraGrid.AfterRowActivate += new System.EventHandler(this.groupsUltraGrid_AfterRowActivate);
			this.groupsUltraGrid.DoubleClickRow += new Infragistics.Win.UltraWinGrid.DoubleClickRowEventHandler(this.groupsUltraGrid_DoubleClickRow);
			this.groupsUltraGrid.MouseDown += new System.Windows.Forms.MouseEventHandler(this.groupsUltraGrid_MouseDown);
			// 
			// groupsContextMenu
			// 
			this.groupsContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.UnscheduledWorklistMenuItem,
			this.ScheduledWorklistMenuItem,
			this.DuplicatesWorklistMenuItem,
			this.ViewBatchesMenuItem,
			this.toolStripMenuItem1,
			this.NewGroupMenuItem,
			this.ViewGroupMenuItem,
			this.EditGroupMenuItem,
			this.DeleteGroupMenuItem,
			this.ToggleInactiveGroupsMenuItem,
			this.toolStripMenuItem2,
			this.FindPatientMenuItem,
			this.AddPatientToGroupMenuItem,
			this.CheckNewPatientsMenuItem,
			this.toolStripSeparator1,
			this.AdminUnLockGroupMenuItem});
			this.groupsContextMenu.Name = "groupsContextMenu";
			this.groupsContextMenu.Size = new System.Drawing.Size(232, 308);
			// 
			// UnscheduledWorklistMenuItem
			// 
			this.UnscheduledWorklistMenuItem.Name = "UnscheduledWorklistMenuItem";
			this.UnscheduledWorklistMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.U)));
			this.UnscheduledWorklistMenuItem.Size = new System.Drawing.Size(231, 22);
			this.UnscheduledWorklistMenuItem.Text = "Unscheduled Worklist";
			this.UnscheduledWorklistMenuItem.Click += new System.EventHandler(this.UnscheduledWorklistMenuItem_Click);
			// 
			// ScheduledWorklistMenuItem
			// 
			this.ScheduledWorklistMenuItem.Name = "ScheduledWorklistMenuItem";
			this.ScheduledWorklistMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
			this.ScheduledWorklistMenuItem.Size = new System.Drawing.Size(231, 22);
			this.ScheduledWorklistMenuItem.Text = "Scheduled Worklist";
			this.ScheduledWorklistMenuItem.Click += new System.EventHandler(this.ScheduledWorklistMenuItem_Click);
			// 
			// DuplicatesWorklistMenuItem
			// 
			this.DuplicatesWorklistMenuItem.Name = "DuplicatesWorklistMenuItem";
			this.DuplicatesWorklistMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
			this.DuplicatesWorklistMenuItem.Size = new System.Drawing.Size(231, 22);
			this.DuplicatesWorklistMenuItem.Text = "Duplicates Worklist";
			this.DuplicatesWorklistMenuItem.Click += new System.EventHandler(this.DuplicatesWorklist_Click);
			// 
			// ViewBatchesMenuItem
			// 
			this.ViewBatchesMenuItem.Name = "ViewBatchesMenuItem";
			this.ViewBatchesMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.B)));
			this.ViewBatchesMenuItem.Size = new System.Drawing.Size(231, 22);
			this.ViewBatchesMenuItem.Text = "View Batches";
			this.ViewBatchesMenuItem.Click += new System.EventHandler(this.ViewBatchesMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new System.Drawing.Size(228, 6);
			// 
			// NewGroupMenuItem
			// 
			this.NewGroupMenuItem.Name = "NewGroupMenuItem";
			this.NewGroupMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
			this.NewGroupMenuItem.Size = new System.Drawing.Size(231, 22);
			this.NewGroupMenuItem.Text = "New Group";
			this.NewGroupMenuItem.Click += new System.EventHandler(this.NewGroupMenuItem_Click);
			// 
			// ViewGroupMenuItem
			// 
			this.ViewGroupMenuItem.Name = "ViewGroupMenuItem";
			this.ViewGroupMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.V)));
			this.ViewGroupMenuItem.Size = new System.Drawing.Size(231, 22);
			this.ViewGroupMenuItem.Text = "View Group";
			this.ViewGroupMenuItem.Click += new System.EventHandler(this.ViewGroupMenuItem_Click);
			// 
			// EditGroupMenuItem
			// 
			this.EditGroupMenuItem.Name = "EditGroupMenuItem";
			this.EditGroupMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.E)));
			this.EditGroupMenuItem.Size = new System.Drawing.Size(231, 22);
			this.EditGroupMenuItem.Text = "Edit Group";
			this.EditGroupMenuItem.Click += new System.EventHandler(this.EditGroupMenuItem_Click);
			// 
			// DeleteGroupMenuItem
			// 
			this.DeleteGroupMenuItem.Name = "DeleteGroupMenuItem";
			this.DeleteGroupMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.D)));
			this.DeleteGroupMenuItem.Size = new System.Drawing.Size(231, 22);
			this.DeleteGroupMenuItem.Text = "Delete Group";
			this.DeleteGroupMenuItem.Click += new System.EventHandler(this.DeleteGroupMenuItem_Click);
			// 
			// ToggleInactiveGroupsMenuItem
			// 
			this.ToggleInactiveGroupsMenuItem.Name = "ToggleInactiveGroupsMenuItem";
			this.ToggleInactiveGroupsMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.I)));
			this.ToggleInactiveGroupsMenuItem.Size = new System.Drawing.Size(231, 22);
			this.ToggleInactiveGroupsMenuItem.Text = "Show Inactive Groups";
			this.ToggleInactiveGroupsMenuItem.Click += new System.EventHandler(this.ToggleInactiveGroupsMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			this.toolStripMenuItem2.Size = new System.Drawing.Size(228, 6);
			// 
			// FindPatientMenuItem
			// 
			this.FindPatientMenuItem.Name = "FindPatientMenuItem";
			this.FindPatientMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
			this.FindPatientMenuItem.Size = new System.Drawing.Size(231, 22);
			this.FindPatientMenuItem.Text = "Find Patient";
			this.FindPatientMenuItem.Click += new System.EventHandler(this.FindPatientMenuItem_Click);
			// 
			// AddPatientToGroupMenuItem
			// 
			this.AddPatientToGroupMenuItem.Name = "AddPatientToGroupMenuItem";
			this.AddPatientToGroupMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
			this.AddPatientToGroupMenuItem.Size = new System.Drawing.Size(231, 22);
			this.AddPatientToGroupMenuItem.Text = "Add Patient to Group";
			this.AddPatientToGroupMenuItem.Click += new System.EventHandler(this.AddPatientToGroupMenuItem_Click);
			// 
			// CheckNewPatientsMenuItem
			// 
			this.CheckNewPatientsMenuItem.Name = "CheckNewPatientsMenuItem";
			this.CheckNewPatientsMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.K)));
			this.CheckNewPatientsMenuItem.Size = new System.Drawing.Size(231, 22);
			this.CheckNewPatientsMenuItem.Text = "Check New Patients";
			this.CheckNewPatientsMenuItem.Click += new System.EventHandler(this.CheckNewPatientsMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(228, 6);
			// 
			// AdminUnLockGroupMenuItem
			// 
			this.AdminUnLockGroupMenuItem.Name = "AdminUnLockGroupMenuItem";
			this.AdminUnLockGroupMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.L)));
			this.AdminUnLockGroupMenuItem.Size = new System.Drawing.Size(231, 22);
			this.AdminUnLockGroupMenuItem.Text = "Admin UnLock Group";
			this.AdminUnLockGroupMenuItem.Click += new System.EventHandler(this.AdminUnLockGroupMenuItem_Click);
			// 
			// gridPanel
			// 
			this.gridPanel.BackColor = System.Drawing.Color.Transparent;
			this.gridPanel.Controls.Add(this.groupsUltraGrid);
			this.gridPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gridPanel.Location = new System.Drawing.Point(0, 0);
			this.gridPanel.Name = "gridPanel";
			this.gridPanel.Size = new System.Drawing.Size(611, 600);
			this.gridPanel.TabIndex = 7;
			// 
			// ultraToolTipManager
			// 
			this.ultraToolTipManager.ContainingControl = this;
			// 
			// ultraDockManager1
			// 
			this.ultraDockManager1.CompressUnpinnedTabs = false;
			dockAreaPane1.ChildPaneStyle = Infragistics.Win.UltraWinDock.ChildPaneStyle.HorizontalSplit;
			dockableControlPane1.Control = this.buttonsPanel;
			dockableControlPane1.FlyoutSize = new System.Drawing.Size(202, -1);
			dockableControlPane1.OriginalControlBounds = new System.Drawing.Rectangle(588, 0, 212, 600);
			dockableControlPane1.Size = new System.Drawing.Size(100, 100);
			dockableControlPane1.Text = "Actions";
			dockAreaPane1.Panes.AddRange(new Infragistics.Win.UltraWinDock.DockablePaneBase[] {
			dockableControlPane1});
			dockAreaPane1.Size = new System.Drawing.Size(184, 576);
			this.ultraDockManager1.DockAreas.AddRange(new Infragistics.Win.UltraWinDock.DockAreaPane[] {
			dockAreaPane1});
			this.ultraDockManager1.HostControl = this;
			this.ultraDockManager1.WindowStyle = Infragistics.Win.UltraWinDock.WindowStyle.VisualStudio2005;
			// 
			// _AdminViewUnpinnedTabAreaLeft
			// 
			this._AdminViewUnpinnedTabAreaLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this._AdminViewUnpinnedTabAreaLeft.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._AdminViewUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 0);
			this._AdminViewUnpinnedTabAreaLeft.Name = "_AdminViewUnpinnedTabAreaLeft";
			this._AdminViewUnpinnedTabAreaLeft.Owner = this.ultraDockManager1;
			this._AdminViewUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 600);
			this._AdminViewUnpinnedTabAreaLeft.TabIndex = 8;
			// 
			// _AdminViewUnpinnedTabAreaRight
			// 
			this._AdminViewUnpinnedTabAreaRight.Dock = System.Windows.Forms.DockStyle.Right;
			this._AdminViewUnpinnedTabAreaRight.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._AdminViewUnpinnedTabAreaRight.Location = new System.Drawing.Point(800, 0);
			this._AdminViewUnpinnedTabAreaRight.Name = "_AdminViewUnpinnedTabAreaRight";
			this._AdminViewUnpinnedTabAreaRight.Owner = this.ultraDockManager1;
			this._AdminViewUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 600);
			this._AdminViewUnpinnedTabAreaRight.TabIndex = 9;
			// 
			// _AdminViewUnpinnedTabAreaTop
			// 
			this._AdminViewUnpinnedTabAreaTop.Dock = System.Windows.Forms.DockStyle.Top;
			this._AdminViewUnpinnedTabAreaTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._AdminViewUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 0);
			this._AdminViewUnpinnedTabAreaTop.Name = "_AdminViewUnpinnedTabAreaTop";
			this._AdminViewUnpinnedTabAreaTop.Owner = this.ultraDockManager1;
			this._AdminViewUnpinnedTabAreaTop.Size = new System.Drawing.Size(800, 0);
			this._AdminViewUnpinnedTabAreaTop.TabIndex = 10;
			// 
			// _AdminViewUnpinnedTabAreaBottom
			// 
			this._AdminViewUnpinnedTabAreaBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this._AdminViewUnpinnedTabAreaBottom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._AdminViewUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 600);
			this._AdminViewUnpinnedTabAreaBottom.Name = "_AdminViewUnpinnedTabAreaBottom";
			this._AdminViewUnpinnedTabAreaBottom.Owner = this.ultraDockManager1;
			this._AdminViewUnpinnedTabAreaBottom.Size = new System.Drawing.Size(800, 0);
			this._AdminViewUnpinnedTabAreaBottom.TabIndex = 11;
			// 
			// _AdminViewAutoHideControl
			// 
			this._AdminViewAutoHideControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._AdminViewAutoHideControl.Location = new System.Drawing.Point(572, 0);
			this._AdminViewAutoHideControl.Name = "_AdminViewAutoHideControl";
			this._AdminViewAutoHideControl.Owner = this.ultraDockManager1;
			this._AdminViewAutoHideControl.Size = new System.Drawing.Size(207, 600);
			this._AdminViewAutoHideControl.TabIndex = 12;
			// 
			// windowDockingArea1
			// 
			this.windowDockingArea1.Controls.Add(this.dockableWindow1);
			this.windowDockingArea1.Dock = System.Windows.Forms.DockStyle.Right;
			this.windowDockingArea1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.windowDockingArea1.Location = new System.Drawing.Point(611, 0);
			this.windowDockingArea1.Name = "windowDockingArea1";
			this.windowDockingArea1.Owner = this.ultraDockManager1;
			this.windowDockingArea1.Size = new System.Drawing.Size(189, 600);
			this.windowDockingArea1.TabIndex = 13;
			// 
			// dockableWindow1
			// 
			this.dockableWindow1.Controls.Add(this.buttonsPanel);
			this.dockableWindow1.Location = new System.Drawing.Point(5, 0);
			this.dockableWindow1.Name = "dockableWindow1";
			this.dockableWindow1.Owner = this.ultraDockManager1;
			this.dockableWindow1.Size = new System.Drawing.Size(184, 600);
			this.dockableWindow1.TabIndex = 14;
			// 
			// AdminView
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._AdminViewAutoHideControl);
			this.Controls.Add(this.gridPanel);
			this.Controls.Add(this.windowDockingArea1);
			this.Controls.Add(this._AdminViewUnpinnedTabAreaBottom);
			this.Controls.Add(this._AdminViewUnpinnedTabAreaTop);
			this.Controls.Add(this._AdminViewUnpinnedTabAreaRight);
			this.Controls.Add(this._AdminViewUnpinnedTabAreaLeft);
			this.Name = "AdminView";
			this.Size = new System.Drawing.Size(800, 600);
			this.Load += new System.EventHandler(this.AdminView_Load);
			this.VisibleChanged += new System.EventHandler(this.AdminView_VisibleChanged);
			this.buttonsPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraExplorerBar1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupsUltraGrid)).EndInit();
			this.groupsContextMenu.ResumeLayout(false);
			this.gridPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).EndInit();
			this.windowDockingArea1.ResumeLayout(false);
			this.dockableWindow1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.groupsBindingSource)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		/// <summary>
		/// Owns the components created with it, and is disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Infragistics.Win.UltraWinGrid.UltraGrid groupsUltraGrid;
		private System.Windows.Forms.Panel buttonsPanel;
		private System.Windows.Forms.Panel gridPanel;
		/// <summary>
		/// Bound to table 0 of the groups DataSet by RefreshData, and used as the grid's data
		/// source.
		/// </summary>
		private System.Windows.Forms.BindingSource groupsBindingSource;
		private System.Windows.Forms.ContextMenuStrip groupsContextMenu;
		private System.Windows.Forms.ToolStripMenuItem UnscheduledWorklistMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ScheduledWorklistMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ViewBatchesMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem NewGroupMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ViewGroupMenuItem;
		private System.Windows.Forms.ToolStripMenuItem EditGroupMenuItem;
		private System.Windows.Forms.ToolStripMenuItem DeleteGroupMenuItem;
		private System.Windows.Forms.ToolStripMenuItem ToggleInactiveGroupsMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem FindPatientMenuItem;
		private System.Windows.Forms.ToolStripMenuItem AddPatientToGroupMenuItem;
		private System.Windows.Forms.ToolStripMenuItem CheckNewPatientsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem AdminUnLockGroupMenuItem;
		private Infragistics.Win.UltraWinToolTip.UltraToolTipManager ultraToolTipManager;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		/// <summary>
		/// Action bar whose groups and items are looked up by key throughout this class.
		/// </summary>
		private Infragistics.Win.UltraWinExplorerBar.UltraExplorerBar ultraExplorerBar1;
		private Infragistics.Win.UltraWinDock.AutoHideControl _AdminViewAutoHideControl;
		private Infragistics.Win.UltraWinDock.UltraDockManager ultraDockManager1;
		private Infragistics.Win.UltraWinDock.WindowDockingArea windowDockingArea1;
		private Infragistics.Win.UltraWinDock.DockableWindow dockableWindow1;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _AdminViewUnpinnedTabAreaBottom;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _AdminViewUnpinnedTabAreaTop;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _AdminViewUnpinnedTabAreaRight;
		private Infragistics.Win.UltraWinDock.UnpinnedTabArea _AdminViewUnpinnedTabAreaLeft;
		private System.Windows.Forms.ToolStripMenuItem DuplicatesWorklistMenuItem;
		/// <summary>
		/// Holds tabInfo and answers GetSmartPartInfo for the composite UI.
		/// </summary>
		private Microsoft.Practices.CompositeUI.SmartParts.SmartPartInfoProvider infoProvider;
  }
}
