/*
 * Turns user actions on the screening-group admin screen into composite UI commands executed on
 * the root work item, passing group data through event args. Most actions take a row of the groups
 * table and read its group key from it. Edit, delete and unscheduled-worklist actions first lock
 * the group for the current user, write that user into the row's LOCKED_BY_USERID and release the
 * lock through UnLockGroup on some exit paths. ScreeningGroupTypeKey and ScreeningGroupTypeRow are
 * state shared by every method and copied into most command args. RenameGroupColumns keeps each
 * original status column name in Caption, which UnscheduledWorklist later relies on to find those
 * columns.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.ObjectBuilder;
using Qualerex.CompositeUI.Common;
using Qualerex.MassScheduling.Common;
using Qualerex.MassScheduling.Services.Interface;
using Velneto.RISr2.Datastore.WebReference;
using Velneto.RISr2.r2Common.ControlIntercept;
using Velneto.RISr2.r2Common.Controls;

namespace Qualerex.MassScheduling.Admin
{
	/// <summary>
	/// View carries no dependency attribute, so it must be assigned before the actions that notify
	/// the user or refresh data are called.
	/// </summary>
	public class AdminPresenter : Controller
	{
		
		public IAdminView View
		{
			get;
			set;
		}
		

		/// <summary>
		/// The service properties are injected by the composite UI builder; AdminGroups supplies
		/// the user ID, locking, deletion and status column mappings.
		/// </summary>
		[ServiceDependency]
        public IAdminGroupsService AdminGroups
		{
			get;
			set;
		}

		[ServiceDependency]
		public IDuplicatesData DuplicatesService
		{
			get;
			set;
		}

		[ServiceDependency]
		public IFilterData FilterService
		{
			get;
			set;
		}

        /// <summary>
        /// Identifies the screening group type being administered; it selects the status mappings
        /// and duplicate counts and is copied into command args.
        /// </summary>
        public decimal ScreeningGroupTypeKey
        {
            get;
            set;
        }

        /// <summary>
        /// ScheduledWorklist reads worklist settings from this row only when it is a
        /// MASS_SCREENING_GROUP_TYPERow; any other row type is treated as a configuration error
        /// there.
        /// </summary>
        public DataRow ScreeningGroupTypeRow
        {
            get;
            set;
        }
		
		public object MessageBoxCs
		{
			get;
			private set;
		}

		/// <summary>
		/// Holds the last value fetched by GetUniqueDuplicatePatientsCount, or 0 after that call
		/// fails.
		/// </summary>
		public int DuplicatePatientsCount
		{
			get;
			set;
		}

		/// <summary>
		/// Renames each status total column of the first table to its display name from the type's
		/// mappings. For example, a column "12_TOTALSTATUS" is matched with the filter STATUS_KEY
		/// =12 and, if exactly one mapping row matches, takes that row's COLUMN_NAME value as its
		/// new name.
		/// </summary>
		public void RenameGroupColumns(DataSet groups)
		{
            // rename all "status" columns to their translated values:
            DataTable mmStatus = AdminGroups.GetMMColumnMappings(ScreeningGroupTypeKey);

            foreach (DataColumn col in groups.Tables[0].Columns)
            {
                if (col.ColumnName.EndsWith("_TOTALSTATUS"))
                {
                    int totalKeyPos = col.ColumnName.IndexOf("_TOTALSTATUS");
                    // The text before _TOTALSTATUS is the status key, and it is inserted as-is
                    // into the Select filter expression.
                    string statKey = col.ColumnName.Substring(0, totalKeyPos);
                    DataRow[] mmCols = mmStatus.Select("STATUS_KEY =" + statKey);
                    // When there are no matches or several, the column keeps its name.
                    if (mmCols != null && mmCols.Length == 1)
                    {
                        string displayName = (string)mmCols[0][MassSchedulingConstants.COLUMN_NAME];

                        // Caption must be set before the rename, because an unset Caption returns
                        // the current ColumnName and would otherwise follow the new name.
                        col.Caption = col.ColumnName;
                        col.ColumnName = displayName;
                    }
                }
            }
		}

		/// <summary>
		/// Opens the duplicates view for the current group type; no row or lock is involved.
		/// </summary>
		public void DuplicatesWorklist()
		{
			if(AdminWorkItem.Logger.IsDebugEnabled)
				AdminWorkItem.Logger.Debug(String.Format("AdminPresenter.DuplicatesWorklist() screeningGroupTypeKey'{0}' ", ScreeningGroupTypeKey));

			ScreeningGroupEventArgs args = new ScreeningGroupEventArgs ();
            args.ScreeningGroupTypeKey = ScreeningGroupTypeKey;
            args.ScreeningGroupTypeRow = ScreeningGroupTypeRow;

			CustomCommandHelper.Execute(WorkItem.RootWorkItem, Commands.OpenDuplicatesCommand, args);
		}

		
		/// <summary>
		/// Locks the group for the current user, sums its patient counts and opens the unscheduled
		/// view; the lock is released only if opening the view throws.
		/// </summary>
		public void UnscheduledWorklist(DataRow row)
		{
			decimal  groupKey = (decimal)row[MassSchedulingConstants.MM_SCREEN_GROUP_KEY];
            string userName = AdminGroups.UserID;

			if(AdminWorkItem.Logger.IsDebugEnabled)
                AdminWorkItem.Logger.Debug(String.Format("AdminPresenter_UnscheduledWorklist user '{0}' groupKey {1}", userName, groupKey));

			if(AdminGroups.LockMassSchedulingGroup (groupKey, userName) )
			{
				// Mirrors the lock in the local row, so the row shows the locker without a data
				// reload.
				row [MassSchedulingConstants.LOCKED_BY_USERID] = userName;

				// Sums NOT_SCHEDULED and every status total column, matched by Caption so renamed
				// columns still count, and skips null cells. For example, NOT_SCHEDULED 5 with
				// totals 3 and null gives 8.
				decimal patientsCount = 0;
				foreach (DataColumn col in row.Table.Columns)
				{
					if (col.Caption == "NOT_SCHEDULED" || col.Caption.EndsWith("_TOTALSTATUS"))
					{
						if (!row.IsNull(col))
							patientsCount += (decimal)row[col];
					}
				}

				ScreeningGroupEventArgs args = new ScreeningGroupEventArgs();
				args.ScreeningGroupId  = groupKey;
                args.ScreeningGroupTypeKey = ScreeningGroupTypeKey;
                args.ScreeningGroupTypeRow = ScreeningGroupTypeRow;
				args.ScreeningGroupName = (string)row["NAME"];
				args.UserID = userName;
				args.PatientsCount = patientsCount;

				// On success the group stays locked after this method returns.
				try
				{
					CustomCommandHelper.Execute(WorkItem.RootWorkItem.Commands[Commands.OpenUnscheduledViewCommand], args);
				}
				catch (Exception ex)
				{
					if(AdminWorkItem.Logger.IsDebugEnabled)
						AdminWorkItem.Logger.Debug (String.Format("UnscheduledWorklist() for group key :{0}", groupKey), ex);
					UnLockGroup(row);
				}
			}
			else
			{
				// A failed lock is reported as the group being held by another user.
				View.UserNotification ("Cannot Open Unscheduled Worklist Window",
					"Cannot open the Unscheduled Worklist window because the screening group is locked by another user.");
			}
		}

		/// <summary>
		/// Opens the generic worklist for this group, using the worklist and navigation bar names
		/// configured on the group type row; no lock is taken.
		/// </summary>
		public void ScheduledWorklist(DataRow row)
		{
			decimal  groupKey = (decimal)row[MassSchedulingConstants.MM_SCREEN_GROUP_KEY];
            if (AdminWorkItem.Logger.IsDebugEnabled)
                AdminWorkItem.Logger.Debug(String.Format("ScheduledWorklist_UnscheduledWorklist groupKey {0}", groupKey));

			// The tab title is the translated label followed by two spaces and the group name.
			string tabName = "TabName=" + GUIIntercept.ApplyTranslation ("Scheduled Group") +"  "+ row["NAME"];

			string worklistName = null;
			string navigationAction = null;

            // Take the worklist and navigation bar from the screening group type
			MassScreeningType.MASS_SCREENING_GROUP_TYPERow groupTypeRow = ScreeningGroupTypeRow as MassScreeningType.MASS_SCREENING_GROUP_TYPERow ;
			if (groupTypeRow != null)
			{
				worklistName     = groupTypeRow.WORKLIST_NAME;
				navigationAction = groupTypeRow.NAVBAR_NAME;
			}

			// A missing type row or either null name is reported as a configuration error, and no
			// worklist opens.
			if (worklistName != null && navigationAction != null)
			{
				ShellActionEventArgs shellActionArgs = new ShellActionEventArgs();
				// The parameters form one semicolon-separated key=value string naming
				// HELPER_MASS_SCREEN_GROUP_KEY as the filter column and the group key as its
				// value, e.g. FilterColumnValue=42; the tab pair comes last with no trailing
				// semicolon.
				shellActionArgs.ActionParameters = 
					"Action=OpenWorkList;" + 
					"WorklistName=" + worklistName + ";" + 
					"NavBar=" + navigationAction + ";" + 
					"FilterColumnName=HELPER_MASS_SCREEN_GROUP_KEY;" +  
					"FilterColumnValue=" + groupKey + ";" +  
					tabName;

				CustomCommandHelper.Execute(WorkItem.RootWorkItem.Commands[Commands.OpenWorkListCommand], shellActionArgs);
			}
			else
			{
				AdminWorkItem.Logger.Error(String.Format("ScheduledWorklist.UnscheduledWorklist() configuration error", groupKey));
				View.UserNotification ("Cannot open scheduled work list - Configuration error. Please contact administrator");
			}
		}
		/// <summary>
		/// Opens the batch view of a group by its key and name, without locking it.
		/// </summary>
		public void ViewBatches(DataRow row)
		{
			decimal  groupKey = (decimal)row[MassSchedulingConstants.MM_SCREEN_GROUP_KEY];
			string name = (string)row["NAME"];

			if(AdminWorkItem.Logger.IsDebugEnabled)
				AdminWorkItem.Logger.Debug(String.Format("AdminPresenter_ViewBatches groupKey '{0}' groupName {1}", groupKey, name));

			ScreeningGroupEventArgs args = new ScreeningGroupEventArgs();
            args.ScreeningGroupTypeKey = ScreeningGroupTypeKey;
            args.ScreeningGroupTypeRow = ScreeningGroupTypeRow;
			args.ScreeningGroupId = groupKey;
			args.ScreeningGroupName = name;

			CustomCommandHelper.Execute(WorkItem.RootWorkItem, Commands.OpenScheduledGroupBatchCommand, args);
		}
		/// <summary>
		/// Opens the group dialog in the given state; in Edit state the group is locked first and
		/// unlocked after the command returns.
		/// </summary>
		public void GroupAction(DisplayState state, DataRow row)
		{
            // In Add state -1 is passed as the group id, and row is never read, so it may be null.
            decimal groupKey = -1;

			if (state != DisplayState.Add)
				groupKey = (decimal)row[MassSchedulingConstants.MM_SCREEN_GROUP_KEY];

			if(AdminWorkItem.Logger.IsDebugEnabled)
				AdminWorkItem.Logger.Debug(String.Format("AdminPresenter_GroupAction groupKey '{0}' state {1}", groupKey, state));

			string userName;
			// If another user holds the lock, the edit stops before any command runs.
			if (state == DisplayState.Edit)
			{
                userName = AdminGroups.UserID;
				bool isLocked = AdminGroups.LockMassSchedulingGroup (groupKey, userName);

				if (!isLocked)
				{
					View.UserNotification("Cannot Edit Screening Group",
						"Cannot edit the selected screening group because it is locked by another user.");
					return;
				}
				row[MassSchedulingConstants.LOCKED_BY_USERID] = userName;
			}

			ScreeningGroupEventArgs args= new ScreeningGroupEventArgs();
			args.ScreeningGroupId = groupKey;
            args.ScreeningGroupTypeKey = ScreeningGroupTypeKey;
            args.ScreeningGroupTypeRow = ScreeningGroupTypeRow;
			args.State = state;
			// args is read again after the command, so GroupUpdated and ScreeningGroupId reflect
			// whatever the command left in them.
			args.GroupUpdated = ( state != DisplayState.View);

			CustomCommandHelper.Execute(WorkItem.RootWorkItem, Commands.OpenGroupCommand, args);
			
			if (state == DisplayState.Edit)
			{
				UnLockGroup(row);
			}
			// Data reloads only if GroupUpdated is still true.
			if (args.GroupUpdated)
			{
				View.RefreshData ();
			}
			if (state == DisplayState.Add)
			{
				// After Add, the group is selected using the id the command wrote back into args.
				View.SelectGroup(args.ScreeningGroupId);
			}
		}

		/// <summary>
		/// Opens master filters with null args, so no group or type data is passed.
		/// </summary>
		public void MasterFiltersAction ()
		{
			if(AdminWorkItem.Logger.IsDebugEnabled)
				AdminWorkItem.Logger.Debug(String.Format("AdminPresenter_MasterFilterAction"));
			CustomCommandHelper.Execute(WorkItem.RootWorkItem, Commands.OpenMasterFiltersCommand, null);
		}

		/// <summary>
		/// Opens the group templates with null args.
		/// </summary>
		public void ScreeningGroupTemplatesAction()
		{
			if(AdminWorkItem.Logger.IsDebugEnabled)
				AdminWorkItem.Logger.Debug(String.Format("AdminPresenter_ScreeningGroupTemplatesAction"));
			CustomCommandHelper.Execute(WorkItem.RootWorkItem, Commands.OpenScreeningGroupTemplatesCommand, null);
		}
		/// <summary>
		/// Deletes a screening group.
		/// </summary>
		/// <param name="row">A DataRow defining the group.</param>
		public void DeleteGroup(DataRow row)
		{
			if(AdminWorkItem.Logger.IsDebugEnabled)
				AdminWorkItem.Logger.Debug(String.Format("AdminPresenter.DeleteGroup()"));

			if(row == null)
			{
				if(AdminWorkItem.Logger.IsErrorEnabled)
					AdminWorkItem.Logger.Error(String.Format("AdminPresenter.DeleteGroup() called with null row"));
				return;
			}

			bool groupLocked = false;

			decimal groupKey = (decimal)row[MassSchedulingConstants.MM_SCREEN_GROUP_KEY];
            string userName = AdminGroups.UserID;

			if(AdminWorkItem.Logger.IsDebugEnabled)
				AdminWorkItem.Logger.Debug(String.Format("AdminPresenter_DeleteGroup user '{0}' groupKey {1}", userName, groupKey));

			// Deletion requires the lock: if the lock fails, nothing is deleted.
			groupLocked = AdminGroups.LockMassSchedulingGroup(groupKey, userName);

			if (groupLocked == false)
			{
				if(AdminWorkItem.Logger.IsDebugEnabled)
					AdminWorkItem.Logger.Debug("AdminPresenter_DeleteGroup Cannot delete the screening group because it is locked by another user");

				View.UserNotification("Cannot Delete Screening Group",
					"Cannot delete the screening group because it is locked by another user.");
			}
			else
			{
				// A false result is reported as the group having scheduled patients, and the lock
				// is then released; on success the data reloads.
				bool deleteSuccess = AdminGroups.DeleteMassSchedulingGroup (groupKey,userName);
				if (deleteSuccess == false)
				{
					if(AdminWorkItem.Logger.IsDebugEnabled)
						AdminWorkItem.Logger.Debug("AdminPresenter_DeleteGroup Cannot delete the screening group because it has scheduled patients");

					View.UserNotification("Cannot Delete Screening Group",
						"Cannot delete the screening group because it has scheduled patients.");
					UnLockGroup(row);
				}
				else
				{
					View.RefreshData ();
				}
				if(AdminWorkItem.Logger.IsDebugEnabled)
					AdminWorkItem.Logger.Debug("AdminPresenter_DeleteGroup finished");
			}
		}

		/// <summary>
		/// Opens patient search with a callback that runs on each selection and adds the selected
		/// patient to the group through the filter service.
		/// </summary>
		public void AddPatient(DataRow row)
		{
			decimal groupKey = (decimal)row[MassSchedulingConstants.MM_SCREEN_GROUP_KEY];
			// patientAdded and errorMessage are captured by the callback, so each selection made
			// in the same search form shares them.
			bool patientAdded = false;
			string errorMessage = "";

			PatientSearchEventArgs searchArgs = new PatientSearchEventArgs();
			searchArgs.AfterPatientSelected += 
				delegate (decimal patientKey, DataSetContainer dsc)
				{
					if(AdminWorkItem.Logger.IsDebugEnabled)
						AdminWorkItem.Logger.Debug(String.Format("AdminPresenter_AddPatient groupKey '{0}' patientKey {1}", groupKey, patientKey));

					AddPatientToGroupEventArgs  addPatientArgs = new AddPatientToGroupEventArgs ();
					addPatientArgs.ScreenGroupId = groupKey;
					addPatientArgs.PatientKey= patientKey;
					addPatientArgs.ignoreDuplicates = false;
                    addPatientArgs.screeningGroupTypeKey = ScreeningGroupTypeKey;
					bool duplicatePatients = false;
					// The service fills duplicatePatients and errorMessage; a false return with
					// the duplicate flag leads to the "already belongs" prompt, and any other
					// false return shows errorMessage.
					patientAdded= FilterService.AddPatientToGroup (addPatientArgs, ref duplicatePatients, ref errorMessage);

					if (patientAdded)
					{
						if(AdminWorkItem.Logger.IsDebugEnabled)
							AdminWorkItem.Logger.Debug(String.Format("AdminPresenter.CheckGroupForNewPatients() duplicated is {0}", duplicatePatients));

						// ClosePatientSearchFormAfterSelection is true only when the patient was
						// added, and false on every failure path, so another patient can be
						// picked.
						searchArgs.ClosePatientSearchFormAfterSelection = true;
						View.RefreshData();

						//lock group and open single patient scheduling
						ScreeningGroupEventArgs  singleGroupArgs  =  new ScreeningGroupEventArgs ();
						singleGroupArgs.ScreeningGroupId=groupKey;
						singleGroupArgs.ScreeningGroupName=(string) row["NAME"];
						singleGroupArgs.UserID = AdminGroups.UserID;
						singleGroupArgs.PatientsCount = 0;
						singleGroupArgs.PersonKey = patientKey;
						// The unscheduled view opens for this single person, with PatientsCount 0,
						// only if the group can be locked; a failed lock gives no message.
						if (AdminGroups.LockMassSchedulingGroup (groupKey, AdminGroups.UserID))
						{
							CustomCommandHelper.Execute(WorkItem.RootWorkItem.Commands[Commands.OpenUnscheduledViewCommand], singleGroupArgs);
						}
					}
					else
					{
						if (duplicatePatients)
						{
							
							DialogResult dialogRes =
								View.UserNotification ("Duplicate warning", 
								"This patient already belongs to another active screening group. Do you want to add this patient to the current group?", 
								MessageBoxButtons.YesNo, 
								MessageBoxIcon.Question, 
								true);

							if (dialogRes == DialogResult.Yes)
							{
								// The retry reuses the same args and changes only
								// ignoreDuplicates.
								addPatientArgs.ignoreDuplicates = true;
								patientAdded= FilterService.AddPatientToGroup (addPatientArgs, ref duplicatePatients, ref errorMessage);
								if (patientAdded)
								{
									if(AdminWorkItem.Logger.IsDebugEnabled)
										AdminWorkItem.Logger.Debug ("AdminPresenter.AddPatient() patient was successfully added to group");

									searchArgs.ClosePatientSearchFormAfterSelection = true;
									View.RefreshData();
									//lock group and open single patient scheduling
									ScreeningGroupEventArgs  singleGroupArgs  =  new ScreeningGroupEventArgs ();
									singleGroupArgs.ScreeningGroupId=groupKey;
									singleGroupArgs.ScreeningGroupName=(string) row["NAME"];
									singleGroupArgs.UserID = AdminGroups.UserID;
									singleGroupArgs.PatientsCount = 0;
									singleGroupArgs.PersonKey = patientKey;
									if (AdminGroups.LockMassSchedulingGroup (groupKey, AdminGroups.UserID))
									{
										CustomCommandHelper.Execute(WorkItem.RootWorkItem.Commands[Commands.OpenUnscheduledViewCommand], singleGroupArgs);
									}
								}
								else
								{
									searchArgs.ClosePatientSearchFormAfterSelection = false;
									View.UserNotification ("Patient Cannot Be Added to the Screening Group", 
										errorMessage, 
										MessageBoxButtons.OK, 
										MessageBoxIcon.Asterisk, 
										true);
								}
							}
							else
							{
								// Answering No leaves the search form open and shows no message.
								searchArgs.ClosePatientSearchFormAfterSelection = false;
							}
						}
						else // not duplicates but the patient was still not added, this is error scenario, let the user to search for new patient
						{
							searchArgs.ClosePatientSearchFormAfterSelection = false;
							View.UserNotification ("Patient Cannot Be Added to the Screening Group", 
								errorMessage, 
								MessageBoxButtons.OK, 
								MessageBoxIcon.Asterisk, 
								true);
						}
					}
				};
			CustomCommandHelper.Execute(WorkItem.RootWorkItem.Commands[Commands.OpenPatientSearchFormCommand], searchArgs);
		}

		/// <summary>
		/// Opens patient search and, for the selected person, opens single-patient scheduling; the
		/// data reloads after the search command call returns.
		/// </summary>
		public void FindPatient()
		{
			PatientSearchEventArgs searchArgs= new PatientSearchEventArgs ();
			searchArgs.AfterPatientSelected += 
				delegate (decimal patientKey, DataSetContainer aDSC)
				{
					if(AdminWorkItem.Logger.IsDebugEnabled)
						AdminWorkItem.Logger.Debug( String.Format("AdminPresenter_FindPatient patientKey {0}", patientKey));

					if (aDSC != null && aDSC.patientDetail != null)
					{
						// A person with a key other than -1 but no patient ID entries is refused;
						// null details or an empty PERSON table skip this check.
						if ( aDSC.patientDetail.PERSON.Count > 0 && aDSC.patientDetail.PERSON[0].PERSON_KEY != -1 && aDSC.patientDetail.PATIENT_ID_LIST.Count == 0)
						{
							MessageBoxCS.Show("Can't open patient screnning list since this person is not currently a patient." );
							return;
						}
					}
	
					FindPatientEventArgs args = new FindPatientEventArgs() ;
					args.PatientKey = patientKey;
					CustomCommandHelper.Execute(WorkItem.RootWorkItem, Commands.SinglePatientSchedulingCommand, args);
				};
            CustomCommandHelper.Execute(WorkItem.RootWorkItem.Commands[Commands.OpenPatientSearchFormCommand], searchArgs);
			View.RefreshData();
		}

		public void CheckGroupForNewPatients(DataRow row)
		{
			// Counts the patients the group's filter would add now, asks the user and, if the user
			// agrees, reruns the filter and stores the result for the group.
			decimal groupKey = (decimal)row[MassSchedulingConstants.MM_SCREEN_GROUP_KEY];

			if(AdminWorkItem.Logger.IsDebugEnabled)
				AdminWorkItem.Logger.Debug(String.Format("AdminPresenter_CheckGroupForNewPatients groupKey '{0}' ", groupKey));

			int duplicateCount;
			int newPatientsCount = FilterService.GetNumberOfNewPatientsInMammographyFilter(groupKey, out duplicateCount);
			
			if(AdminWorkItem.Logger.IsDebugEnabled)
				AdminWorkItem.Logger.Debug(String.Format("AdminPresenter_CheckGroupForNewPatients newPatientsCount = {0}, duplicateCount = {1} ", newPatientsCount, duplicateCount));

			// A duplicate count above the new-patient count is only logged, and processing
			// continues with both values.
			if (duplicateCount > newPatientsCount)
			{
				if(AdminWorkItem.Logger.IsErrorEnabled)
					AdminWorkItem.Logger.Error (String.Format("AdminPresenter_CheckGroupForNewPatients(). Number of duplicates exceeds number of new patients !!! Strange :-( "));
			}

			if (newPatientsCount > 0)
			{
				bool excludeDuplicates;
				// excludeDuplicates can be true only after the three-button prompt; e.g. 5 new
				// with 2 duplicates and "Yes, exclude duplicates" reruns the filter with
				// exclusion.
				if (PromptUserBeforeAddingPatients(newPatientsCount, duplicateCount, out excludeDuplicates))
				{
					DataSet filterResults = FilterService.ReRunGroupFilter(groupKey, excludeDuplicates);
					// The filter result is produced first and then written to the group-patient
					// table before the view reloads.
					FilterService.UpdateScreenGroupXPatientTable(groupKey, filterResults);
					View.RefreshData();
				}
			}
			else
			{
				// notify user that no new patients were found
				View.UserNotification (GUIIntercept.ApplyTranslation("No new patients were found."));
			}
		}

		/// <summary>
		/// Releases the lock through the admin unlock call, which takes no user, and sets the row's
		/// locker to an empty string.
		/// </summary>
		public void UnLockGroup (DataRow row)
		{
			decimal groupKey = (decimal) row [MassSchedulingConstants.MM_SCREEN_GROUP_KEY];
			AdminGroups.AdminUnLockMassSchedulingGroup (groupKey);
			row[MassSchedulingConstants.LOCKED_BY_USERID] ="";
		}

		/// <summary>
		/// Releases a lock held by someone else; if the current user holds the lock, it refuses and
		/// changes nothing.
		/// </summary>
		public void AdminUnLockGroup (DataRow row)
		{
			if (AdminGroups.UserID == row[MassSchedulingConstants.LOCKED_BY_USERID].ToString())
			{
				this.View.UserNotification("Vue RIS", "You cannot unlock a group which you locked for scheduling.");
				return;
			}

			decimal groupKey = (decimal) row [MassSchedulingConstants.MM_SCREEN_GROUP_KEY];
			AdminGroups.AdminUnLockMassSchedulingGroup (groupKey);
			row[MassSchedulingConstants.LOCKED_BY_USERID] ="";
		}

		/// <summary>
		/// Fetches the number of distinct duplicate patients for the current type into
		/// DuplicatePatientsCount; any exception is logged and shown, and the count becomes 0.
		/// </summary>
		public int GetUniqueDuplicatePatientsCount ()
		{
			try
			{
                DuplicatePatientsCount = DuplicatesService.GetUniqueDuplicatePatientsCount(ScreeningGroupTypeKey);
                return DuplicatePatientsCount;
			}
			catch (Exception ex)
			{
                AdminWorkItem.Logger.Error(String.Format("AdminPresenter.GetUniqueDuplicatePatientsCount() failed retrieving number of duplicates for screen group type {0}", ScreeningGroupTypeKey), ex);
				View.UserNotification(GUIIntercept.ApplyTranslation ("Error retrieving number of duplicates"));
				DuplicatePatientsCount = 0;
				return 0;
			}
		}

		/// <summary>
		/// Picks the prompt from the counts. No duplicates, two or more new patients who are all
		/// duplicates, or one new patient who is a duplicate get a Yes/No box with
		/// excludeDuplicates false. A mix gets three buttons so duplicates can be excluded. It
		/// returns true only when the user agreed.
		/// </summary>
		private bool PromptUserBeforeAddingPatients(int newPatientsCount, int duplicatesCount, out bool excludeDuplicates)
		{
			if (AdminWorkItem.Logger.IsDebugEnabled)
			{
				AdminWorkItem.Logger.Debug(String.Format("EditScreeningGroup.PromptUserBeforeGroupCreation() started, newPatientsCount = {0}, duplicatesCount = {1}", newPatientsCount, duplicatesCount));
			}

			string msgTitle = GUIIntercept.ApplyTranslation("Create Screening Group");

			string msgBody = string.Empty;

			if (duplicatesCount == 0)
			{
				// A count of 0 would also take the plural text; CheckGroupForNewPatients calls
				// this method only with a positive count.
				if (newPatientsCount == 1)
				{
					msgBody = GUIIntercept.ApplyTranslation("One new patient was found. Would you like to add this patient to the current screening group?");
				}
				else //(newPatientsCount > 1)
				{
					msgBody = String.Format(GUIIntercept.ApplyTranslation("{0} new patients were found. Would you like to add them to the screening group?"), newPatientsCount);
				}

				DialogResult answer = View.UserNotification(msgTitle, msgBody, MessageBoxButtons.YesNo, MessageBoxIcon.Question, false);
				if (answer == DialogResult.Yes)
				{
					excludeDuplicates = false;
					return true;
				}
				else
				{
					excludeDuplicates = false;
					return false;
				}
			}
			else if (duplicatesCount > 0)
			{
				// Example: 3 new and 3 duplicates gives Yes/No, while 3 new and 2 duplicates falls
				// through to the three-button choice.
				if (duplicatesCount > 1 && duplicatesCount == newPatientsCount)
				{
					msgBody = String.Format(GUIIntercept.ApplyTranslation("{0} new patients were found, all of whom already belong to other active screening groups. Would you like to add these patinets to the current screening group?"), newPatientsCount);

					DialogResult answer = View.UserNotification(msgTitle, msgBody, MessageBoxButtons.YesNo, MessageBoxIcon.Question, false);
					if (answer == DialogResult.Yes)
					{
						excludeDuplicates = false;
						return true;
					}
					else
					{
						excludeDuplicates = false;
						return false;
					}
				}
				else
				{
					if (duplicatesCount == 1)
					{
						if (newPatientsCount == 1)
						{
							msgBody = GUIIntercept.ApplyTranslation("One new patient was found. This patient already belongs to another active screening group. Would you like to add the patient to the current screening group?");

							DialogResult answer = View.UserNotification(msgTitle, msgBody, MessageBoxButtons.YesNo, MessageBoxIcon.Question, false);
							if (answer == DialogResult.Yes)
							{
								excludeDuplicates = false;
								return true;
							}
							else
							{
								excludeDuplicates = false;
								return false;
							}
						}
						else //(newPatientsCount > 1)
						{
							msgBody = String.Format(GUIIntercept.ApplyTranslation("{0} new patients were found, one of whom already belongs to another active screening group. Would you like to add these patients to the current screening group?"), newPatientsCount);
						}
					}
					// Reached for counts above 1 that differ from newPatientsCount, including more
					// duplicates than new patients.
					if (duplicatesCount > 1)
					{
						msgBody = String.Format(GUIIntercept.ApplyTranslation("{0} new patients were found, {1} of whom belong to other active screening groups. Would you like to add these patients to the current screening group?"), newPatientsCount, duplicatesCount);
					}

					String[] buttonValues = { "Yes, include duplicates", "Yes, exclude duplicates", "No" };
					String[] retValues = { "Include Duplicates", "Exclude Duplicates", "No" };

					// The dialog returns the retValues entry of the pressed button; any other
					// result is handled as No.
					String choice = View.UserNotification(msgTitle, msgBody, buttonValues, retValues);
					if (choice == "Include Duplicates")
					{
						excludeDuplicates = false;
						return true;
					}
					else if (choice == "Exclude Duplicates")
					{
						excludeDuplicates = true;
						return true;
					}
					else
					{
						excludeDuplicates = false;
						return false;
					}
				}
			}
			else
			{
				// A negative duplicate count returns false without asking.
				excludeDuplicates = false;
				return false;
			}
		}

	}
}
