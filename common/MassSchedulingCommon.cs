/*
 * Shared vocabulary of the mass scheduling module: a work item type that reads its screening group
 * type from State, string keys for commands, the workspace and data columns, the event args passed
 * through commands, and the data service interfaces. The shell puts the type key and row into its
 * root work item's State before it builds the module. A MassSchedulingWorkItem reads them from its
 * direct parent only, so it must be built as a child of the work item that holds them. Commands
 * are looked up by these names, and the args object itself reaches their handlers, so values a
 * handler sets are read back by the caller. The shell registers the service implementations in the
 * root work item, and child work items find them by walking up to it.
 */
using System;
using System.Data;
using log4net;
using Microsoft.Practices.CompositeUI;
using Velneto.RISr2.Datastore.WebReference;

namespace Qualerex.MassScheduling.Common
{
    /// <summary>
    /// Work item of a mass scheduling module. The screening group type that it works on is the one
    /// that the shell put in its parent's State.
    /// </summary>
    public class MassSchedulingWorkItem : WorkItem
    {
        /// <summary>
        /// Static, so every instance and every subclass logs through the one logger named after
        /// this type.
        /// </summary>
        public static readonly ILog Logger = LogManager.GetLogger(typeof(MassSchedulingWorkItem));

        /// <summary>
        /// The cast unboxes, so the State entry must be a boxed decimal; the shell stores the
        /// result of decimal.Parse. A value stored as an int would throw InvalidCastException, and
        /// so would a work item without a parent (NullReferenceException).
        /// </summary>
        public decimal ScreeningGroupTypeKey
        {
            get { return (decimal)Parent.State["ScreeningGroupTypeKey"]; }
        }

        /// <summary>
        /// The shell stores the MASS_SCREENING_GROUP_TYPE row whose SCREENING_GROUP_TYPE_KEY equals
        /// ScreeningGroupTypeKey, so the two properties describe the same type.
        /// </summary>
        public DataRow ScreeningGroupTypeRow
        {
            get { return (DataRow)Parent.State["ScreeningGroupTypeRow"]; }
        }
    }

    /// <summary>
    /// Each value equals its name and is a column key; grid headers are made from keys, so
    /// LOCKED_BY_USERID is shown as "Locked By Userid".
    /// </summary>
    public static class MassSchedulingConstants
    {
        public const string MM_SCREEN_GROUP_KEY = "MM_SCREEN_GROUP_KEY";
        public const string LOCKED_BY_USERID = "LOCKED_BY_USERID";
        public const string COLUMN_NAME = "COLUMN_NAME";
    }

    /// <summary>
    /// Each value equals its field name. The shell reads every public field here by reflection and
    /// casts its value to string to log the command, so any field added must be a string.
    /// </summary>
    public static class Commands
    {
        public const string OpenDuplicatesCommand = "OpenDuplicatesCommand";
        public const string OpenUnscheduledViewCommand = "OpenUnscheduledViewCommand";
        public const string OpenWorkListCommand = "OpenWorkListCommand";
        public const string OpenScheduledGroupBatchCommand = "OpenScheduledGroupBatchCommand";
        public const string OpenGroupCommand = "OpenGroupCommand";
        public const string OpenMasterFiltersCommand = "OpenMasterFiltersCommand";
        public const string OpenScreeningGroupTemplatesCommand = "OpenScreeningGroupTemplatesCommand";
        public const string OpenPatientSearchFormCommand = "OpenPatientSearchFormCommand";
        public const string SinglePatientSchedulingCommand = "SinglePatientSchedulingCommand";
    }

    public static class WorkspaceNames
    {
        /// <summary>
        /// The name under which the shell registers its tab workspace on the root work item; a
        /// child work item's Workspaces lookup walks up to it.
        /// </summary>
        public const string PrimaryWorkspace = "PrimaryWorkspace";
    }

    public enum DisplayState
    {
        Add,
        Edit,
        View
    }

    /// <summary>
    /// Whether inactive groups are hidden (the active ones are listed) or shown. The two values are
    /// numeric opposites, so that multiplying by -1 toggles.
    /// </summary>
    public enum InactiveGroupState
    {
        HIDE = 1,
        SHOW = -1
    }

    /// <summary>
    /// Commands hand this object itself to their handlers, so a property a handler sets, such as
    /// GroupUpdated, is what the caller reads after Execute returns.
    /// </summary>
    public class ScreeningGroupEventArgs : EventArgs
    {
        public decimal ScreeningGroupTypeKey { get; set; }
        public DataRow ScreeningGroupTypeRow { get; set; }
        public decimal ScreeningGroupId { get; set; }
        public string ScreeningGroupName { get; set; }
        public string UserID { get; set; }
        public decimal PatientsCount { get; set; }
        public decimal PersonKey { get; set; }
        public DisplayState State { get; set; }
        public bool GroupUpdated { get; set; }
    }

    public class AddPatientToGroupEventArgs : EventArgs
    {
        public decimal ScreenGroupId { get; set; }
        public decimal PatientKey { get; set; }
        public bool ignoreDuplicates { get; set; }
        public decimal screeningGroupTypeKey { get; set; }
    }

    public class FindPatientEventArgs : EventArgs
    {
        public decimal PatientKey { get; set; }
    }

    /// <summary>
    /// The search screen calls this with the chosen person's key and a container whose
    /// patientDetail holds that person's row and patient ids.
    /// </summary>
    public delegate void PatientSelectedHandler(decimal patientKey, DataSetContainer dataSetContainer);

    /// <summary>
    /// Handed to the patient search screen, which calls AfterPatientSelected with the chosen patient
    /// and closes after the selection unless a handler cleared ClosePatientSearchFormAfterSelection.
    /// </summary>
    public class PatientSearchEventArgs : EventArgs
    {
        /// <summary>
        /// A plain field holding a delegate: the search screen invokes it without a null check, so
        /// it must be set before the screen is opened, or clicking Select throws.
        /// </summary>
        public PatientSelectedHandler AfterPatientSelected;

        public PatientSearchEventArgs()
        {
            // Defaults to true, and the screen checks it only after AfterPatientSelected returns,
            // so a handler can keep the screen open by clearing it during the callback.
            ClosePatientSearchFormAfterSelection = true;
        }

        public bool ClosePatientSearchFormAfterSelection { get; set; }
    }
}

namespace Qualerex.MassScheduling.Services.Interface
{
    using Qualerex.MassScheduling.Common;

    /// <summary>
    /// Implemented by the data services that the shell adds to the root work item's Services; the
    /// module gets them through [ServiceDependency] properties.
    /// </summary>
    public interface IAdminGroupsService
    {
        string UserID { get; }
        DataSet ActiveMassSchedulingGroupsDataSet(decimal screeningGroupTypeKey);
        DataSet GetRelevantActiveGroups(DataSet groups, InactiveGroupState state);
        DataTable GetMMColumnMappings(decimal screeningGroupTypeKey);
        bool LockMassSchedulingGroup(decimal groupKey, string userName);
        void AdminUnLockMassSchedulingGroup(decimal groupKey);
        bool DeleteMassSchedulingGroup(decimal groupKey, string userName);
    }

    public interface IDuplicatesData
    {
        int GetUniqueDuplicatePatientsCount(decimal screeningGroupTypeKey);
    }

    public interface IFilterData
    {
        bool AddPatientToGroup(AddPatientToGroupEventArgs args, ref bool duplicatePatients, ref string errorMessage);
        int GetNumberOfNewPatientsInMammographyFilter(decimal groupKey, out int duplicateCount);
        DataSet ReRunGroupFilter(decimal groupKey, bool excludeDuplicates);
        void UpdateScreenGroupXPatientTable(decimal groupKey, DataSet filterResults);
    }
}
