// The start: the shortest shell that does the host's part for the module. It makes the root work
// item with the data services, a window with the primary workspace and the screening group type,
// stands in for the other modules' screens, and loads the module.
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Practices.CompositeUI;
using Microsoft.Practices.CompositeUI.WinForms;
using Qualerex.CompositeUI.Common;
using Qualerex.MassScheduling.Admin;
using Qualerex.MassScheduling.Common;
using Qualerex.MassScheduling.Services;
using Qualerex.MassScheduling.Services.Interface;
using Velneto.RISr2.Datastore.WebReference;

namespace Qualerex.MassScheduling.Shell
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            Application.EnableVisualStyles();
            Application.Run(Start(ConfigurationManager.AppSettings));
        }

        /// <summary>
        /// Builds the shell from its settings (DataFile, UserID, ScreeningGroupTypeKey) and loads
        /// the module into it; the window is returned to be shown.
        /// </summary>
        public static ShellWindow Start(NameValueCollection settings)
        {
            string dataFile = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, settings["DataFile"]);
            WorkItem root = new WorkItem();
            MassSchedulingData data = new MassSchedulingData(dataFile);
            root.Services.Add<IAdminGroupsService>(new AdminGroupsService(data, settings["UserID"]));
            root.Services.Add<IDuplicatesData>(new DuplicatesData(data));
            root.Services.Add<IFilterData>(new FilterData(data));

            ShellWindow window = new ShellWindow(root);
            root.Workspaces.Add(window.Workspace, WorkspaceNames.PrimaryWorkspace);

            decimal typeKey = decimal.Parse(settings["ScreeningGroupTypeKey"]);
            MassScreeningType types = new MassScreeningType();
            types.ReadXml(dataFile, XmlReadMode.IgnoreSchema);
            root.State["ScreeningGroupTypeKey"] = typeKey;
            root.State["ScreeningGroupTypeRow"] = types.MASS_SCREENING_GROUP_TYPE.Rows.Cast<DataRow>().First(row => typeKey.Equals(row["SCREENING_GROUP_TYPE_KEY"]));

            foreach (string command in typeof(Commands).GetFields().Select(field => (string)field.GetValue(null)))
            {
                string name = command;
                root.Commands[name].ExecuteAction += (sender, args) => Console.WriteLine(name + Describe(args));
            }
            root.Commands[Commands.OpenPatientSearchFormCommand].ExecuteAction += (sender, args) => PatientSearch.Show((PatientSearchEventArgs)args, dataFile);

            ((AdminModuleInit)root.BuildNew(typeof(AdminModuleInit))).Load();
            return window;
        }

        private static string Describe(EventArgs args)
        {
            if (args == null)
                return "";
            return string.Concat(args.GetType().GetProperties().Where(property => property.PropertyType != typeof(DataRow))
                .Select(property => " " + property.Name + "=" + property.GetValue(args, null)));
        }
    }

    /// <summary>
    /// The shell's only element: activated until it closes; each return to it from another window
    /// is announced.
    /// </summary>
    public class ShellWindow : Form, ICompositElement
    {
        private bool deactivated;

        public ShellWindow(WorkItem rootWorkItem)
        {
            RootWorkItem = rootWorkItem;
            Text = "Mass Scheduling";
            Size = new System.Drawing.Size(1100, 650);
            Workspace = new TabWorkspace { Dock = DockStyle.Fill };
            Controls.Add(Workspace);
        }

        public WorkItem RootWorkItem { get; private set; }
        public TabWorkspace Workspace { get; private set; }
        public event Action ElementActivatedAction;

        public bool IsElementActivated
        {
            get { return !IsElementClosing; }
        }

        public bool IsElementClosing { get; private set; }

        protected override void OnDeactivate(EventArgs e)
        {
            deactivated = true;
            base.OnDeactivate(e);
        }

        protected override void OnActivated(EventArgs e)
        {
            base.OnActivated(e);
            if (deactivated && ElementActivatedAction != null)
                ElementActivatedAction();
            deactivated = false;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            IsElementClosing = true;
            base.OnFormClosing(e);
        }
    }

    /// <summary>
    /// Stand-in for the patient search screen: lists the data file's persons; choosing one hands
    /// its key and details to the caller, and the screen closes if the caller lets it.
    /// </summary>
    public static class PatientSearch
    {
        public static void Show(PatientSearchEventArgs args, string dataFile)
        {
            PatientDetail persons = new PatientDetail();
            persons.ReadXml(dataFile, XmlReadMode.IgnoreSchema);
            using (Form form = new Form { Text = "Patient Search", Size = new System.Drawing.Size(360, 300) })
            {
                ListBox list = new ListBox { Dock = DockStyle.Fill, Name = "Persons" };
                foreach (PatientDetail.PERSONRow person in persons.PERSON.Rows)
                    list.Items.Add(person.PERSON_KEY + "  " + person["LAST_NAME"] + ", " + person["FIRST_NAME"]);
                Button select = new Button { Text = "Select", Dock = DockStyle.Bottom };
                select.Click += delegate
                {
                    if (list.SelectedIndex < 0)
                        return;
                    PatientDetail.PERSONRow person = persons.PERSON[list.SelectedIndex];
                    PatientDetail detail = new PatientDetail();
                    detail.PERSON.ImportRow(person);
                    foreach (DataRow id in MassSchedulingData.Rows(persons.PATIENT_ID_LIST, "PERSON_KEY", person.PERSON_KEY))
                        detail.PATIENT_ID_LIST.ImportRow(id);
                    args.AfterPatientSelected(person.PERSON_KEY, new DataSetContainer { patientDetail = detail });
                    if (args.ClosePatientSearchFormAfterSelection)
                        form.Close();
                };
                form.Controls.Add(list);
                form.Controls.Add(select);
                form.ShowDialog();
            }
        }
    }
}
