/*
 * Tests AdminPresenter's rules without a screen or data file: the test class itself serves as the
 * view, the filter service and the duplicates service. Every notification is added to notes;
 * yes/no questions get the prefix "yes/no " and are answered with yesNo, and multi-button
 * questions get "choices " and are answered with choice. ReRunGroupFilter records its flag in
 * excluded, which stays null when the filter is not rerun. xUnit creates a new instance for each
 * case, so these fields start fresh every time.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Qualerex.CompositeUI.Common;
using Qualerex.MassScheduling.Admin;
using Qualerex.MassScheduling.Common;
using Qualerex.MassScheduling.Services.Interface;
using Xunit;

namespace Qualerex.MassScheduling.Tests
{
    /// <summary>
    /// The presenter's rules, with the view and the data services answering as each case needs.
    /// </summary>
    public class RuleTests : IAdminView, IFilterData, IDuplicatesData
    {
        private readonly List<string> notes = new List<string>();
        private DialogResult yesNo;
        private string choice;
        private int newPatients, duplicates;
        private bool? excluded;

        [Theory]
        [InlineData(3, 0, "Yes", "yes/no 3 new patients were found. Would", false)]
        [InlineData(1, 0, "No", "yes/no One new patient was found. Would", null)]
        [InlineData(1, 1, "Yes", "yes/no One new patient was found. This patient already belongs", false)]
        [InlineData(3, 3, "Yes", "yes/no 3 new patients were found, all of whom", false)]
        [InlineData(5, 1, "Include Duplicates", "choices 5 new patients were found, one of whom", false)]
        [InlineData(5, 2, "Exclude Duplicates", "choices 5 new patients were found, 2 of whom", true)]
        [InlineData(5, 2, "No", "choices 5 new patients were found, 2 of whom", null)]
        [InlineData(0, 0, null, "No new patients were found.", null)]
        public void CheckNewPatients_AsksAsTheCountsRequireAndAddsAsAnswered(int found, int foundDuplicates, string answer, string asked, bool? excludeDuplicates)
        {
            newPatients = found;
            duplicates = foundDuplicates;
            // Only the answer "Yes" gives DialogResult.Yes; any other answer, including the choice
            // captions, counts as No to a yes/no question.
            yesNo = answer == "Yes" ? DialogResult.Yes : DialogResult.No;
            choice = answer;
            // The presenter reads only the group key from the row, so a one-column table with key
            // 7 is enough.
            DataTable groups = new DataTable();
            groups.Columns.Add(MassSchedulingConstants.MM_SCREEN_GROUP_KEY, typeof(decimal));

            new AdminPresenter { View = this, FilterService = this }.CheckGroupForNewPatients(groups.Rows.Add(7m));

            // Each case expects exactly one notification. Choices are offered only when some but
            // not all new patients are duplicates: for 5 found with 2 duplicates, "Exclude
            // Duplicates" reruns the filter with exclusion on. All or no duplicates give a yes/no
            // question, and 0 found only informs.
            Assert.StartsWith(asked, Assert.Single(notes));
            Assert.Equal(excludeDuplicates, excluded);
        }

        [Fact]
        public void DuplicateCount_WhenTheServiceFails_IsReportedAndZero()
        {
            // The count starts at 4 so the test can see the failure reset it to 0.
            AdminPresenter presenter = new AdminPresenter { View = this, DuplicatesService = this, DuplicatePatientsCount = 4 };

            Assert.Equal(0, presenter.GetUniqueDuplicatePatientsCount());
            Assert.Equal(0, presenter.DuplicatePatientsCount);
            Assert.Equal(new[] { "Error retrieving number of duplicates" }, notes);
        }

        int IDuplicatesData.GetUniqueDuplicatePatientsCount(decimal screeningGroupTypeKey)
        {
            // Makes the duplicates count fail as a datastore error would.
            throw new InvalidOperationException("datastore down");
        }

        int IFilterData.GetNumberOfNewPatientsInMammographyFilter(decimal groupKey, out int duplicateCount)
        {
            duplicateCount = duplicates;
            return newPatients;
        }

        DataSet IFilterData.ReRunGroupFilter(decimal groupKey, bool excludeDuplicates)
        {
            excluded = excludeDuplicates;
            return new DataSet();
        }

        /// <summary>
        /// Left empty because the tests check only the flag the rerun received.
        /// </summary>
        void IFilterData.UpdateScreenGroupXPatientTable(decimal groupKey, DataSet filterResults)
        {
        }

        bool IFilterData.AddPatientToGroup(AddPatientToGroupEventArgs args, ref bool duplicatePatients, ref string errorMessage)
        {
            // Checking for new patients is not expected to add a single patient; a call here fails
            // the test.
            throw new NotSupportedException();
        }

        void ICustomView.RefreshData()
        {
        }

        void IAdminView.SelectGroup(decimal groupKey)
        {
        }

        void IUserNotification.UserNotification(string text)
        {
            notes.Add(text);
        }

        void IUserNotification.UserNotification(string title, string body)
        {
            notes.Add(body);
        }

        /// <summary>
        /// Records the body and answers with the case's yes/no result.
        /// </summary>
        DialogResult IUserNotification.UserNotification(string title, string body, MessageBoxButtons buttons, MessageBoxIcon icon, bool localize)
        {
            notes.Add("yes/no " + body);
            return yesNo;
        }

        string IUserNotification.UserNotification(string title, string message, string[] buttonsCaptions, string[] buttonsValues)
        {
            // Records the message and returns the answer text as the chosen button value.
            notes.Add("choices " + message);
            return choice;
        }
    }
}
