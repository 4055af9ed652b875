// Stand-in for the product's mass scheduling data services, which reach its datastore server:
// here the data is one XML file, loaded at start and kept in memory, and the services compute
// their answers from it.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Qualerex.MassScheduling.Common;
using Qualerex.MassScheduling.Services.Interface;

namespace Qualerex.MassScheduling.Services
{
    /// <summary>
    /// The screening groups, their status mappings, their members and the persons, read from the
    /// data file into tables of this schema (data that does not fit it is left out).
    /// </summary>
    public class MassSchedulingData
    {
        public readonly DataSet Data = new DataSet("MassScheduling");
        public readonly DataTable Groups, Mappings, Members, Persons;

        public MassSchedulingData(string dataFile)
        {
            Groups = Table("MM_SCREEN_GROUP", "MM_SCREEN_GROUP_KEY", typeof(decimal), "SCREENING_GROUP_TYPE_KEY", typeof(decimal),
                "NAME", typeof(string), "DESCRIPTION", typeof(string), "CREATED_DATE", typeof(DateTime), "IS_ACTIVE", typeof(bool),
                "LOCKED_BY_USERID", typeof(string), "FILTER", typeof(string));
            Mappings = Table("MM_STATUS_MAPPING", "SCREENING_GROUP_TYPE_KEY", typeof(decimal), "STATUS_KEY", typeof(decimal), "COLUMN_NAME", typeof(string));
            Members = Table("MM_SCREEN_GROUP_X_PATIENT", "MM_SCREEN_GROUP_KEY", typeof(decimal), "PERSON_KEY", typeof(decimal), "STATUS_KEY", typeof(decimal));
            Persons = Table("PERSON", "PERSON_KEY", typeof(decimal), "FIRST_NAME", typeof(string), "LAST_NAME", typeof(string),
                "GENDER", typeof(string), "AGE", typeof(decimal));
            Data.ReadXml(dataFile, XmlReadMode.IgnoreSchema);
        }

        private DataTable Table(string name, params object[] columns)
        {
            DataTable table = Data.Tables.Add(name);
            for (int i = 0; i < columns.Length; i += 2)
                table.Columns.Add((string)columns[i], (Type)columns[i + 1]);
            return table;
        }

        public static IEnumerable<DataRow> Rows(DataTable table, string column, object value)
        {
            return table.Rows.Cast<DataRow>().Where(row => value.Equals(row[column])).ToList();
        }

        public DataRow Group(decimal groupKey)
        {
            return Rows(Groups, "MM_SCREEN_GROUP_KEY", groupKey).FirstOrDefault();
        }

        public IEnumerable<DataRow> MembersOf(decimal groupKey)
        {
            return Rows(Members, "MM_SCREEN_GROUP_KEY", groupKey);
        }

        /// <summary>
        /// The members of the type's active groups but the one given.
        /// </summary>
        public IEnumerable<DataRow> MembersOfOtherActiveGroups(decimal screeningGroupTypeKey, decimal groupKey)
        {
            HashSet<object> active = new HashSet<object>(Rows(Groups, "SCREENING_GROUP_TYPE_KEY", screeningGroupTypeKey)
                .Where(group => (bool)group["IS_ACTIVE"] && !groupKey.Equals(group["MM_SCREEN_GROUP_KEY"]))
                .Select(group => group["MM_SCREEN_GROUP_KEY"]));
            return Members.Rows.Cast<DataRow>().Where(member => active.Contains(member["MM_SCREEN_GROUP_KEY"]));
        }

        /// <summary>
        /// The persons in the active groups of the group's type but the group itself.
        /// </summary>
        public HashSet<object> PersonsInOtherActiveGroups(decimal groupKey)
        {
            decimal typeKey = (decimal)Group(groupKey)["SCREENING_GROUP_TYPE_KEY"];
            return new HashSet<object>(MembersOfOtherActiveGroups(typeKey, groupKey).Select(member => member["PERSON_KEY"]));
        }

        public void AddMember(decimal groupKey, object personKey)
        {
            Members.Rows.Add(groupKey, personKey, DBNull.Value);
        }
    }

    public class AdminGroupsService : IAdminGroupsService
    {
        private readonly MassSchedulingData data;

        public AdminGroupsService(MassSchedulingData data, string userId)
        {
            this.data = data;
            UserID = userId;
        }

        public string UserID { get; private set; }

        /// <summary>
        /// The type's groups, active or not, each with its count of unscheduled patients
        /// (NOT_SCHEDULED) and of patients in each status ("&lt;status&gt;_TOTALSTATUS"), for the
        /// type's mapped statuses and those its members have. A count of none is left null.
        /// </summary>
        public DataSet ActiveMassSchedulingGroupsDataSet(decimal screeningGroupTypeKey)
        {
            IEnumerable<DataRow> groups = MassSchedulingData.Rows(data.Groups, "SCREENING_GROUP_TYPE_KEY", screeningGroupTypeKey);
            IEnumerable<object> statuses = MassSchedulingData.Rows(data.Mappings, "SCREENING_GROUP_TYPE_KEY", screeningGroupTypeKey)
                .Concat(groups.SelectMany(group => data.MembersOf((decimal)group["MM_SCREEN_GROUP_KEY"])))
                .Where(row => !row.IsNull("STATUS_KEY")).Select(row => row["STATUS_KEY"]).Distinct().OrderBy(key => key);

            DataSet result = new DataSet();
            DataTable table = result.Tables.Add("MM_SCREEN_GROUP");
            foreach (string column in new[] { "MM_SCREEN_GROUP_KEY", "NAME", "DESCRIPTION", "CREATED_DATE", "LOCKED_BY_USERID", "IS_ACTIVE" })
                table.Columns.Add(column, data.Groups.Columns[column].DataType);
            table.Columns.Add("NOT_SCHEDULED", typeof(decimal));
            foreach (object status in statuses)
                table.Columns.Add(status + "_TOTALSTATUS", typeof(decimal));

            foreach (DataRow group in groups)
            {
                DataRow row = table.NewRow();
                for (int i = 0; i < 6; i++)
                    row[i] = group[table.Columns[i].ColumnName];
                foreach (DataRow member in data.MembersOf((decimal)group["MM_SCREEN_GROUP_KEY"]))
                {
                    string column = member.IsNull("STATUS_KEY") ? "NOT_SCHEDULED" : member["STATUS_KEY"] + "_TOTALSTATUS";
                    row[column] = (row.IsNull(column) ? 0m : (decimal)row[column]) + 1;
                }
                table.Rows.Add(row);
            }
            return result;
        }

        /// <summary>
        /// The active groups when inactive ones are hidden, else the inactive ones.
        /// </summary>
        public DataSet GetRelevantActiveGroups(DataSet groups, InactiveGroupState state)
        {
            DataSet result = groups.Clone();
            foreach (DataRow row in groups.Tables[0].Rows)
            {
                if ((bool)row["IS_ACTIVE"] == (state == InactiveGroupState.HIDE))
                    result.Tables[0].ImportRow(row);
            }
            result.Tables[0].Columns.Remove("IS_ACTIVE");
            return result;
        }

        public DataTable GetMMColumnMappings(decimal screeningGroupTypeKey)
        {
            DataTable mappings = data.Mappings.Clone();
            foreach (DataRow row in MassSchedulingData.Rows(data.Mappings, "SCREENING_GROUP_TYPE_KEY", screeningGroupTypeKey))
                mappings.ImportRow(row);
            return mappings;
        }

        /// <summary>
        /// Takes the group's lock for the user; refused while another user holds it.
        /// </summary>
        public bool LockMassSchedulingGroup(decimal groupKey, string userName)
        {
            DataRow group = data.Group(groupKey);
            if (group == null || !(group.IsNull("LOCKED_BY_USERID") || (string)group["LOCKED_BY_USERID"] == "" || (string)group["LOCKED_BY_USERID"] == userName))
                return false;
            group["LOCKED_BY_USERID"] = userName;
            return true;
        }

        public void AdminUnLockMassSchedulingGroup(decimal groupKey)
        {
            data.Group(groupKey)["LOCKED_BY_USERID"] = DBNull.Value;
        }

        /// <summary>
        /// Deletes the group and its members; refused while it has scheduled patients (members
        /// with a status).
        /// </summary>
        public bool DeleteMassSchedulingGroup(decimal groupKey, string userName)
        {
            List<DataRow> members = data.MembersOf(groupKey).ToList();
            if (members.Any(member => !member.IsNull("STATUS_KEY")))
                return false;
            members.ForEach(member => member.Delete());
            data.Group(groupKey).Delete();
            data.Data.AcceptChanges();
            return true;
        }
    }

    public class DuplicatesData : IDuplicatesData
    {
        private readonly MassSchedulingData data;

        public DuplicatesData(MassSchedulingData data)
        {
            this.data = data;
        }

        /// <summary>
        /// The number of patients who are in more than one of the type's active groups.
        /// </summary>
        public int GetUniqueDuplicatePatientsCount(decimal screeningGroupTypeKey)
        {
            return data.MembersOfOtherActiveGroups(screeningGroupTypeKey, -1)
                .GroupBy(member => member["PERSON_KEY"])
                .Count(person => person.Select(member => member["MM_SCREEN_GROUP_KEY"]).Distinct().Count() > 1);
        }
    }

    public class FilterData : IFilterData
    {
        private readonly MassSchedulingData data;

        public FilterData(MassSchedulingData data)
        {
            this.data = data;
        }

        public bool AddPatientToGroup(AddPatientToGroupEventArgs args, ref bool duplicatePatients, ref string errorMessage)
        {
            duplicatePatients = false;
            if (data.MembersOf(args.ScreenGroupId).Any(member => args.PatientKey.Equals(member["PERSON_KEY"])))
            {
                errorMessage = "The patient already belongs to this screening group.";
                return false;
            }
            if (!args.ignoreDuplicates && data.PersonsInOtherActiveGroups(args.ScreenGroupId).Contains(args.PatientKey))
            {
                duplicatePatients = true;
                return false;
            }
            data.AddMember(args.ScreenGroupId, args.PatientKey);
            return true;
        }

        /// <summary>
        /// The persons whom the group's filter selects and who are not in the group yet.
        /// </summary>
        private List<DataRow> NewPatients(decimal groupKey)
        {
            HashSet<object> members = new HashSet<object>(data.MembersOf(groupKey).Select(member => member["PERSON_KEY"]));
            return data.Persons.Select((string)data.Group(groupKey)["FILTER"])
                .Where(person => !members.Contains(person["PERSON_KEY"])).ToList();
        }

        public int GetNumberOfNewPatientsInMammographyFilter(decimal groupKey, out int duplicateCount)
        {
            List<DataRow> patients = NewPatients(groupKey);
            HashSet<object> inOtherGroups = data.PersonsInOtherActiveGroups(groupKey);
            duplicateCount = patients.Count(person => inOtherGroups.Contains(person["PERSON_KEY"]));
            return patients.Count;
        }

        public DataSet ReRunGroupFilter(decimal groupKey, bool excludeDuplicates)
        {
            DataSet result = new DataSet();
            DataTable table = result.Tables.Add("PERSON");
            table.Columns.Add("PERSON_KEY", typeof(decimal));
            HashSet<object> inOtherGroups = data.PersonsInOtherActiveGroups(groupKey);
            foreach (DataRow person in NewPatients(groupKey))
            {
                if (!excludeDuplicates || !inOtherGroups.Contains(person["PERSON_KEY"]))
                    table.Rows.Add(person["PERSON_KEY"]);
            }
            return result;
        }

        public void UpdateScreenGroupXPatientTable(decimal groupKey, DataSet filterResults)
        {
            foreach (DataRow person in filterResults.Tables[0].Rows)
                data.AddMember(groupKey, person["PERSON_KEY"]);
        }
    }
}
