/*
 * Drives the admin screen end to end. Each test calls Screen.Run with an action on the running
 * screen, optionally with a host factory, a screening group type key and a right. The action works
 * through button clicks, menu items, grid selections, picked persons and dialog answers queued
 * with Press. Assertions read back the listed group names, grid cells, the texts of the dialogs
 * shown in order, and s.Output, which holds a line for each command the screen executed, with its
 * arguments. The expected values rest on the shared data: Alpha, Beta and Gamma are the active
 * groups of type 1, Delta is inactive, Gamma is locked by "other", and Epsilon is used under type
 * "2".
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Qualerex.CompositeUI.Common;
using Qualerex.MassScheduling.Common;
using Qualerex.MassScheduling.Services.Interface;
using Xunit;

namespace Qualerex.MassScheduling.Tests
{
    /// <summary>
    /// One test a job of the screen, started from the shell the way a user starts it.
    /// </summary>
    public class JobTests
    {
        /// <summary>
        /// The buttons that change a group or its members; the tests expect all of them disabled
        /// while inactive groups are listed and all enabled again for an active group.
        /// </summary>
        private static readonly string[] EditingActions = { "UnscheduledWorklist", "NewGroup", "EditGroup", "DeleteGroup", "AddPatientToGroup", "CheckNewPatients" };

        [Fact]
        public void Start_ShowsTheScreenInThePrimaryWorkspace()
        {
            // With the default host, the view is the first tab of the shell's primary workspace,
            // and its presenter holds the same admin groups service that the root work item
            // provides.
            Screen.Run(s =>
            {
                TabPage tab = s.Window.Workspace.TabPages[0];
                Assert.Equal("Screening Admin", tab.Text);
                Assert.Same(s.View, tab.Controls[0]);
                Assert.Same(s.Window.RootWorkItem.Services.Get<IAdminGroupsService>(), s.View.Presenter.AdminGroups);
            });
            // With a plain form as host, hiding the view and showing it again must leave it
            // visible.
            Screen.Run(() => new Form(), s =>
            {
                s.View.Hide();
                s.View.Show();
                Assert.True(s.View.Visible);
            });
            // A host that is not yet activated: the grid stays empty until ActivateElement raises
            // the activation event, and then the three active groups load.
            Screen.Run(() => new LaterElement(), s =>
            {
                Assert.Empty(s.Groups);
                ((LaterElement)s.Host).ActivateElement();
                Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, s.Groups);
            });
        }

        [Fact]
        public void ListGroups_ShowsTheActiveGroupsWithTheirStatusTotals()
        {
            // Alpha has one member with status 20 and none with status 30; the service leaves a
            // count of none null, yet the cell reads 0. Null descriptions and locks show as empty
            // text, and the duplicates button carries the number of patients found in more than
            // one active group, here 1.
            Screen.Run(s =>
            {
                Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, s.Groups);
                Assert.Equal("1", s.Cell("Alpha", "Scheduled"));
                Assert.Equal("1", s.Cell("Alpha", "20_TOTALSTATUS"));
                Assert.Equal("0", s.Cell("Alpha", "30_TOTALSTATUS"));
                Assert.Equal("Scheduled", s.Grid.Columns["Scheduled"].HeaderText);
                Assert.Equal("", s.Cell("Alpha", "DESCRIPTION"));
                Assert.Equal("", s.Cell("Alpha", "LOCKED_BY_USERID"));
                Assert.Equal("other", s.Cell("Gamma", "LOCKED_BY_USERID"));
                Assert.Equal("Duplicates Worklist(1)", s.Control<Button>("DuplicatesWorklist").Text);
            });
        }

        [Fact]
        public void ShowInactiveGroups_SwitchesTheListAndDisablesEditing()
        {
            Screen.Run(s =>
            {
                // ViewGroup is disabled at start; selecting Delta further on enables it, while
                // editing stays off.
                Assert.False(s.Control<Button>("ViewGroup").Enabled);
                s.Click("ShowActiveInactive");
                Assert.Equal(new[] { "Delta" }, s.Groups);
                Assert.Equal("Show Active Groups", s.Control<Button>("ShowActiveInactive").Text);
                // After the double click the caption reads Show Inactive Groups again, so the
                // active groups are listed, and the next Click is needed to list Delta for
                // selection.
                s.DoubleClick("ShowActiveInactive");
                Assert.Equal("Show Inactive Groups", s.Control<Button>("ShowActiveInactive").Text);
                s.Click("ShowActiveInactive");
                s.Select("Delta");
                Assert.True(s.Control<Button>("ViewGroup").Enabled);
                Assert.All(EditingActions, key => Assert.False(s.Control<Button>(key).Enabled));
                // The menu item switches the same state as the button, back to the active groups,
                // where every editing action is enabled for Alpha.
                s.Menu("ToggleInactiveGroupsMenuItem");
                Assert.Equal(new[] { "Alpha", "Beta", "Gamma" }, s.Groups);
                s.Select("Alpha");
                Assert.All(EditingActions, key => Assert.True(s.Control<Button>(key).Enabled));
            });
        }

        [Fact]
        public void UnscheduledWorklist_LocksTotalsAndOpens_UnlessLockedByAnother()
        {
            Screen.Run(s =>
            {
                // Opening Alpha's unscheduled worklist takes its lock for the current user,
                // tester, and the command carries PatientsCount=3.
                s.Select("Alpha");
                s.Click("UnscheduledWorklist");
                Assert.Contains("OpenUnscheduledViewCommand ScreeningGroupTypeKey=1 ScreeningGroupId=1 ScreeningGroupName=Alpha UserID=tester PatientsCount=3 ", s.Output);
                Assert.Equal("tester", s.Cell("Alpha", "LOCKED_BY_USERID"));
                s.Select("Gamma");
                // The double click on Gamma's row goes through the grid's own handler; since Gamma
                // is locked by other, the test expects one error dialog and no command for group
                // 3.
                DoubleClick(s, "Gamma");
                Assert.StartsWith("Cannot Open Unscheduled Worklist Window: ", Assert.Single(s.Dialogs));
                Assert.DoesNotContain("ScreeningGroupId=3", s.Output);
            });
        }

        [Fact]
        public void ScheduledWorklist_OpensTheTypesWorklist_OrGivesTheConfigurationError()
        {
            Screen.Run(s =>
            {
                // The scheduled worklist command carries the worklist and navigation bar
                // configured for type 1 and filters the worklist by the group key.
                s.Select("Alpha");
                s.Click("ScheduledWorklist");
                Assert.Contains("OpenWorkListCommand ActionParameters=Action=OpenWorkList;WorklistName=W1;NavBar=N1;FilterColumnName=HELPER_MASS_SCREEN_GROUP_KEY;FilterColumnValue=1;TabName=Scheduled Group  Alpha", s.Output);
            });
            // Under type "2", choosing Epsilon gives a configuration error dialog and no worklist
            // command.
            Screen.Run(s =>
            {
                s.Select("Epsilon");
                s.Menu("ScheduledWorklistMenuItem");
                Assert.Contains("Configuration error", Assert.Single(s.Dialogs));
                Assert.DoesNotContain("OpenWorkListCommand", s.Output);
            }, "2");
        }

        [Fact]
        public void ViewBatches_OpensTheGroupsBatches()
        {
            Screen.Run(s =>
            {
                s.Select("Beta");
                s.Menu("ViewBatchesMenuItem");
                Assert.Contains("OpenScheduledGroupBatchCommand ScreeningGroupTypeKey=1 ScreeningGroupId=2 ScreeningGroupName=Beta ", s.Output);
            });
        }

        [Fact]
        public void GroupScreens_EditHoldsTheLock_NewSelectsTheNewGroup()
        {
            Screen.Run(s =>
            {
                IAdminGroupsService groups = s.Window.RootWorkItem.Services.Get<IAdminGroupsService>();
                bool lockedWhileEditing = false;
                // The handler runs while OpenGroupCommand executes. In Edit, a lock attempt by
                // another user must fail, which proves the screen holds the lock during the edit.
                // In Add, it sets the key to 2, so the screen acts as if the group screen had
                // created Beta.
                s.Window.RootWorkItem.Commands[Commands.OpenGroupCommand].ExecuteAction += (sender, e) =>
                {
                    ScreeningGroupEventArgs args = (ScreeningGroupEventArgs)e;
                    if (args.State == DisplayState.Edit)
                        lockedWhileEditing = !groups.LockMassSchedulingGroup(args.ScreeningGroupId, "someone");
                    if (args.State == DisplayState.Add)
                        args.ScreeningGroupId = 2;
                };
                s.Select("Alpha");
                s.Click("EditGroup");
                Assert.True(lockedWhileEditing);
                // Once the edit has returned, someone else can lock Alpha, so the screen released
                // its lock.
                Assert.True(groups.LockMassSchedulingGroup(1, "someone"));
                s.Click("NewGroup");
                Assert.Contains("OpenGroupCommand ScreeningGroupTypeKey=1 ScreeningGroupId=-1 ", s.Output);
                // After NewGroup, the presenter selects the row whose key the command handed back,
                // here Beta's.
                Assert.Equal("Beta", s.Grid.CurrentRow.Cells["NAME"].Value);
                s.Menu("ViewGroupMenuItem");
                // ViewGroup passes only the key and the View state; the other fields keep their
                // defaults.
                Assert.Contains("ScreeningGroupId=2 ScreeningGroupName= UserID= PatientsCount=0 PersonKey=0 State=View GroupUpdated=False", s.Output);
                s.Select("Gamma");
                s.Menu("EditGroupMenuItem");
                // Gamma is locked by other, so editing is refused with a single dialog.
                Assert.StartsWith("Cannot Edit Screening Group: ", Assert.Single(s.Dialogs));
            });
        }

        [Fact]
        public void DeleteGroup_DeletesOnlyAnUnlockedGroupWithoutScheduledPatients()
        {
            Screen.Run(s =>
            {
                s.Select("Beta");
                // Press queues the answer to the next question, so it must come before the action.
                // Beta has no scheduled patients and is deleted.
                s.Press("Yes");
                s.Click("DeleteGroup");
                Assert.Equal(new[] { "Alpha", "Gamma" }, s.Groups);
                s.Select("Alpha");
                s.Press("Yes");
                s.Click("DeleteGroup");
                s.Select("Gamma");
                s.Press("Yes");
                s.Menu("DeleteGroupMenuItem");
                Assert.Equal(new[] { "Alpha", "Gamma" }, s.Groups);
                // A refused delete shows a confirmation and then a reason. The dialogs therefore
                // run: Beta's confirmation (0), Alpha's confirmation (1) and reason (2), Gamma's
                // confirmation (3) and reason (4).
                Assert.Contains("because it has scheduled patients", s.Dialogs[2]);
                Assert.Contains("because it is locked by another user", s.Dialogs[4]);
                // Alpha's lock is not left held after its refused delete, since another user can
                // still take it.
                Assert.True(s.Window.RootWorkItem.Services.Get<IAdminGroupsService>().LockMassSchedulingGroup(1, "someone"));
            });
        }

        [Fact]
        public void FindPatient_OpensSinglePatientScheduling_ButNotForAPersonWhoIsNoPatient()
        {
            Screen.Run(s =>
            {
                // Pick chooses the person the next action uses: person 6 is a patient and opens
                // single patient scheduling, while person 5 gets only a message and no command.
                s.Pick(6);
                s.Click("FindPatient");
                Assert.Contains("SinglePatientSchedulingCommand PatientKey=6", s.Output);
                s.Pick(5);
                s.Menu("FindPatientMenuItem");
                Assert.Contains("this person is not currently a patient", s.Dialogs.Last());
                Assert.DoesNotContain("PatientKey=5", s.Output);
            });
        }

        [Fact]
        public void AddPatient_AddsAsksForADuplicateAndReportsAFailure()
        {
            Screen.Run(s =>
            {
                s.Select("Beta");
                // Adding person 6 to Beta raises its unscheduled count from 1 to 2 and opens the
                // unscheduled worklist for that person.
                s.Pick(6);
                s.Click("AddPatientToGroup");
                Assert.Equal("2", s.Cell("Beta", "NOT_SCHEDULED"));
                Assert.Contains("OpenUnscheduledViewCommand ScreeningGroupTypeKey=0 ScreeningGroupId=2 ScreeningGroupName=Beta UserID=tester PatientsCount=0 PersonKey=6", s.Output);
                s.Select("Beta");
                // Person 1 is already in another active group of the type, so the duplicate
                // warning appears (dialog 2), and the queued Yes adds the person anyway, giving 3.
                s.Pick(1);
                s.Press("Yes");
                s.Menu("AddPatientToGroupMenuItem");
                Assert.StartsWith("Duplicate warning: ", s.Dialogs[2]);
                Assert.Equal("3", s.Cell("Beta", "NOT_SCHEDULED"));
                s.Select("Beta");
                // Person 4 already belongs to Beta: the service's error text follows the fixed
                // prefix, and the count stays at 3.
                s.Pick(4);
                s.Click("AddPatientToGroup");
                Assert.Equal("Patient Cannot Be Added to the Screening Group: The patient already belongs to this screening group.", s.Dialogs[4]);
                Assert.Equal("3", s.Cell("Beta", "NOT_SCHEDULED"));
            });
        }

        [Fact]
        public void CheckNewPatients_AddsTheFilterResultsAsAnswered_OrSaysNoneWereFound()
        {
            Screen.Run(s =>
            {
                // Beta's filter finds two persons not yet in it, one of them also in another
                // active group. Excluding duplicates adds only the other, so Beta's unscheduled
                // count goes from 1 to 2. Alpha's filter finds no one, which is only reported.
                s.Select("Beta");
                s.Press("Yes, exclude duplicates");
                s.Click("CheckNewPatients");
                Assert.Contains("2 new patients were found, one of whom", s.Dialogs[0]);
                Assert.Equal("2", s.Cell("Beta", "NOT_SCHEDULED"));
                s.Select("Alpha");
                s.Menu("CheckNewPatientsMenuItem");
                Assert.Equal(": No new patients were found.", s.Dialogs[1]);
            });
        }

        [Fact]
        public void AdminUnlock_ReleasesAnotherUsersLock_NotTheUsersOwn_AndNeedsTheRight()
        {
            Screen.Run(s =>
            {
                // Gamma's lock belongs to other, so the admin unlock clears it; the test refreshes
                // the view before reading the grid.
                s.Select("Gamma");
                s.Click("UnlockGroup");
                s.View.RefreshData();
                Assert.Equal("", s.Cell("Gamma", "LOCKED_BY_USERID"));
                s.Select("Alpha");
                s.Click("UnscheduledWorklist");
                // Alpha is now locked by tester through the worklist; an admin unlock of the
                // user's own lock is refused and leaves the lock in place.
                s.Select("Alpha");
                s.Menu("AdminUnLockGroupMenuItem");
                Assert.Contains("You cannot unlock a group which you locked for scheduling.", Assert.Single(s.Dialogs));
                s.View.RefreshData();
                Assert.Equal("tester", s.Cell("Alpha", "LOCKED_BY_USERID"));
            });
            // Run with UnlockRight leaves the unlock button hidden.
            Screen.Run(s => Assert.False(s.Control<Button>("UnlockGroup").Visible), "1", Screen.UnlockRight);
        }

        [Fact]
        public void DuplicatesWorklist_OpensWhileThereAreDuplicates()
        {
            Screen.Run(s =>
            {
                s.Click("DuplicatesWorklist");
                Assert.Contains("OpenDuplicatesCommand ScreeningGroupTypeKey=1 ", s.Output);
            });
            // Type "2" has no duplicate patients, so the duplicates button is disabled.
            Screen.Run(s => Assert.False(s.Control<Button>("DuplicatesWorklist").Enabled), "2");
        }

        [Fact]
        public void MasterFiltersAndTemplates_OpenTheirScreens_AndNeedTheirRights()
        {
            Screen.Run(s =>
            {
                s.Click("MasterFilters");
                s.Click("FilterTemplates");
                // Each button only executes its command, in click order; the output lines are
                // joined with "|" for the comparison.
                Assert.Equal("OpenMasterFiltersCommand|OpenScreeningGroupTemplatesCommand|", s.Output.Replace(System.Environment.NewLine, "|"));
            });
            // Run with FilterRight hides the master filters button while filter templates stays
            // visible.
            Screen.Run(s =>
            {
                Assert.False(s.Control<Button>("MasterFilters").Visible);
                Assert.True(s.Control<Button>("FilterTemplates").Visible);
            }, "1", Screen.FilterRight);
        }

        [Fact]
        public void F12_CyclesTheActionsPane()
        {
            Screen.Run(s =>
            {
                Control actions = s.Control<Control>("buttonsPanel");
                // 0x100 is WM_KEYDOWN. PreProcessMessage must report F12 as handled, and DoEvents
                // lets the queued work finish before the pane's visibility is read; a second F12
                // shows the pane again.
                Message key = Message.Create(s.View.Handle, 0x100, (System.IntPtr)Keys.F12, System.IntPtr.Zero);
                Assert.True(s.View.PreProcessMessage(ref key));
                Application.DoEvents();
                Assert.False(actions.Visible);
                s.View.PreProcessMessage(ref key);
                Application.DoEvents();
                Assert.True(actions.Visible);
            });
        }

        [Fact]
        public void RightClick_SelectsTheRowBeforeTheContextMenu()
        {
            Screen.Run(s =>
            {
                System.Drawing.Rectangle cell = s.Grid.GetCellDisplayRectangle(1, s.Row("Beta").Index, false);
                // Control.OnMouseDown is protected, so reflection raises a right-button press on
                // the grid's parent, two pixels inside Beta's cell in column 1. The screen must
                // then make Beta current and enable the context menu's edit item.
                typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(s.Grid.Parent, new object[] { new MouseEventArgs(MouseButtons.Right, 1, cell.X + 2, cell.Y + 2, 0) });
                Assert.Equal("Beta", s.Grid.CurrentRow.Cells["NAME"].Value);
                Assert.True(s.MenuItem("EditGroupMenuItem").Enabled);
            });
        }

        /// <summary>
        /// A host element that is activated only after the screen has loaded.
        /// </summary>
        private sealed class LaterElement : Form, ICompositElement
        {
            /// <summary>
            /// Read through ICompositElement.IsElementActivated; false until ActivateElement sets
            /// it.
            /// </summary>
            private bool activated;

            public event System.Action ElementActivatedAction;

            bool ICompositElement.IsElementActivated
            {
                get { return activated; }
            }

            bool ICompositElement.IsElementClosing
            {
                get { return false; }
            }

            public void ActivateElement()
            {
                activated = true;
                // Raises the event the screen listens to; DoEvents then lets the loading it starts
                // finish before the test reads the grid.
                ElementActivatedAction();
                Application.DoEvents();
            }
        }

        private static void DoubleClick(Screen s, string group)
        {
            // A left double click two pixels inside column 1 of the group's row.
            // OnCellMouseDoubleClick is protected, so it is invoked by reflection to run the
            // grid's handlers as a real double click would.
            DataGridViewCellMouseEventArgs click = new DataGridViewCellMouseEventArgs(1, s.Row(group).Index, 2, 2, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
            typeof(DataGridView).GetMethod("OnCellMouseDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(s.Grid, new object[] { click });
            Application.DoEvents();
        }
    }
}
