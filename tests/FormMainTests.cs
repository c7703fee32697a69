/*
 * Exercises FormMain end to end on the farm file that SPFarm.Local reads through SPFARM. The tests
 * check which controls are enabled at each step, what the report grid shows, which site objects
 * get disposed and what the link handlers start. Each test builds a form that is never shown,
 * reads its private controls with Field and invokes its private handlers with Call. OpenSite and
 * View replay the usual sequence: pick a web application, then a site, then tick info types and
 * click View, then read the grid back. Tests run one at a time because they share SPFARM and one
 * test clears it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.SharePoint;
using SPSiteStorageInformation;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SPSiteStorageInformation.Tests
{
    /// <summary>
    /// Drives FormMain as the program builds it, on the farm in farm.xml; its private controls and
    /// handlers are reached by reflection, since a form that is never shown takes no clicks.
    /// </summary>
    public class FormMainTests
    {
        /// <summary>
        /// The path is resolved beside the test assembly, so farm.xml has to be copied to the
        /// output folder.
        /// </summary>
        private static readonly string FarmPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "farm.xml");

        /// <summary>
        /// xUnit makes a new instance for each test, so this sets SPFARM again before every test,
        /// undoing the test that clears it. SPFarm.Local rereads the variable on each call.
        /// </summary>
        public FormMainTests()
        {
            Environment.SetEnvironmentVariable("SPFARM", FarmPath);
        }

        /// <summary>
        /// A misspelt name makes GetField return null, and the call then throws
        /// NullReferenceException.
        /// </summary>
        private static T Field<T>(FormMain form, string name)
        {
            return (T)typeof(FormMain).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// An exception thrown inside the handler arrives wrapped in TargetInvocationException.
        /// </summary>
        private static void Call(FormMain form, string name, params object[] args)
        {
            typeof(FormMain).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        /// <summary>
        /// GetItemText gives the text the combo box displays, so the checks compare names and URLs
        /// rather than the objects behind them.
        /// </summary>
        private static List<string> Texts(ComboBox comboBox)
        {
            return comboBox.Items.Cast<object>().Select(comboBox.GetItemText).ToList();
        }

        /// <summary>
        /// Opens the form and chooses the first web application and its first site collection.
        /// </summary>
        private static FormMain OpenSite()
        {
            FormMain form = new FormMain();
            // Choosing a web application is what fills cbSites, so the site index can be set only
            // after this line.
            Field<ComboBox>(form, "cbWebApplications").SelectedIndex = 0;
            Field<ComboBox>(form, "cbSites").SelectedIndex = 0;
            return form;
        }

        /// <summary>
        /// Checks the info types, clicks View and returns the viewer's grid.
        /// </summary>
        private static DataGridView View(FormMain form, params string[] infoTypes)
        {
            CheckedListBox infoTypeList = Field<CheckedListBox>(form, "cblInfoType");
            foreach (string infoType in infoTypes)
            {
                // IndexOf gives -1 for a name not in the list, and SetItemChecked then throws.
                // Types checked earlier stay checked, since nothing here unchecks them.
                infoTypeList.SetItemChecked(infoTypeList.Items.IndexOf(infoType), true);
            }
            Call(form, "btnView_Click", form, EventArgs.Empty);
            // The viewer's first child control is the DataGridView that its constructor adds and
            // RefreshReport fills.
            return (DataGridView)Field<Control>(form, "reportViewer1").Controls[0];
        }

        /// <summary>
        /// Tells whether the site has been disposed, since a disposed site refuses a query.
        /// </summary>
        private static bool Disposed(object site)
        {
            // Any query serves as a probe: StorageManagementInformation throws
            // ObjectDisposedException once Dispose has cleared the site's items.
            try
            {
                ((SPSite)site).StorageManagementInformation(SPSite.StorageManagementInformationType.List,
                    SPSite.StorageManagementSortOrder.Increasing, SPSite.StorageManagementSortedOn.Size, 1);
                return false;
            }
            catch (ObjectDisposedException)
            {
                return true;
            }
        }

        private static List<string> Column(DataGridView grid, int index)
        {
            // Cells are compared as text, so sizes appear as strings such as "400".
            return grid.Rows.Cast<DataGridViewRow>().Select(row => row.Cells[index].Value.ToString()).ToList();
        }

        [Fact]
        public void StartListsWebApplicationsButTheAdministrationOne()
        {
            using (FormMain form = new FormMain())
            {
                // The administration web application is expected to be left out, leaving these
                // two.
                Assert.Equal(new[] { "Portal", "Empty" }, Texts(Field<ComboBox>(form, "cbWebApplications")));
                Assert.True(Field<ComboBox>(form, "cbWebApplications").Enabled);
                Assert.True(Field<Button>(form, "btnReset").Enabled);
            }

            // With SPFARM unset the farm has no web applications, so the list, the list box and
            // Reset are expected to be empty or disabled.
            Environment.SetEnvironmentVariable("SPFARM", null);
            using (FormMain form = new FormMain())
            {
                Assert.Empty(Field<ComboBox>(form, "cbWebApplications").Items);
                Assert.False(Field<ComboBox>(form, "cbWebApplications").Enabled);
                Assert.False(Field<Button>(form, "btnReset").Enabled);
            }
        }

        [Fact]
        public void ChoosingWebApplicationListsItsSitesAndLocksTheChoice()
        {
            List<object> listed;
            using (FormMain form = new FormMain())
            {
                ComboBox webApplications = Field<ComboBox>(form, "cbWebApplications");
                ComboBox sites = Field<ComboBox>(form, "cbSites");

                // Index 1 is expected to have no sites, so the choice stays open and cbSites stays
                // disabled.
                webApplications.SelectedIndex = 1;
                Assert.Empty(sites.Items);
                Assert.True(webApplications.Enabled);
                Assert.False(sites.Enabled);

                // Picking a web application that has sites fills cbSites and is expected to lock
                // cbWebApplications until Reset.
                webApplications.SelectedIndex = 0;
                Assert.Equal(new[] { "http://portal", "http://portal/sites/team" }, Texts(sites));
                Assert.False(webApplications.Enabled);
                Assert.True(sites.Enabled);
                listed = sites.Items.Cast<object>().ToList();
                // While the form is open, none of the listed sites may be disposed yet.
                Assert.DoesNotContain(listed, Disposed);
            }
            // Closing the form releases the sites it listed.
            Assert.All(listed, site => Assert.True(Disposed(site)));
        }

        [Fact]
        public void ChoosingSiteLocksItAndEnablesTheReportOptions()
        {
            using (FormMain form = OpenSite())
            {
                Assert.False(Field<ComboBox>(form, "cbSites").Enabled);
                foreach (string name in new[] { "btnView", "cblInfoType", "nudMaxResults", "gbField", "gbOrder" })
                {
                    Assert.True(Field<Control>(form, name).Enabled, name);
                }
            }
        }

        [Fact]
        public void ViewShowsTheLargestDocumentsCutToMaxResults()
        {
            using (FormMain form = OpenSite())
            {
                // This sorts descending by size and keeps three rows. The sizes rank b 400, c 300
                // and d 200, with a below them, so a is the row cut.
                Field<NumericUpDown>(form, "nudMaxResults").Value = 3;
                Field<RadioButton>(form, "rbDesc").Checked = true;

                DataGridView grid = View(form, "Document");
                Assert.Equal(new[] { "Name", "Size", "Modified" },
                    grid.Columns.Cast<DataGridViewColumn>().Select(column => column.HeaderText));
                Assert.Equal(new[] { "b.docx", "c.docx", "d.docx" }, Column(grid, 0));
                Assert.Equal(new[] { "400", "300", "200" }, Column(grid, 1));

                // A second view replaces the first.
                Field<RadioButton>(form, "rbDate").Checked = true;
                // View with no types keeps Document checked and rbDesc set, so only the sort field
                // changes. Sorting by date, newest first, gives a, c, d.
                grid = View(form);
                Assert.Equal(new[] { "a.docx", "c.docx", "d.docx" }, Column(grid, 0));
            }
        }

        /// <summary>
        /// The default order is size ascending: a, d, c, b. Any set of two or more types is
        /// expected to return the Document rows, so only one type is queried. DocumentLibrary or
        /// List alone returns its single item.
        /// </summary>
        [Theory]
        [InlineData("Document", "a.docx,d.docx,c.docx,b.docx")]
        [InlineData("Document,DocumentLibrary", "a.docx,d.docx,c.docx,b.docx")]
        [InlineData("Document,List", "a.docx,d.docx,c.docx,b.docx")]
        [InlineData("Document,DocumentLibrary,List", "a.docx,d.docx,c.docx,b.docx")]
        [InlineData("DocumentLibrary,List", "a.docx,d.docx,c.docx,b.docx")]
        [InlineData("DocumentLibrary", "Library")]
        [InlineData("List", "Tasks")]
        public void ViewQueriesOneTypeForEachCombinationOfInfoTypes(string infoTypes, string names)
        {
            using (FormMain form = OpenSite())
            {
                Assert.Equal(names.Split(','), Column(View(form, infoTypes.Split(',')), 0));
            }
        }

        [Fact]
        public void RdlGeneratorDataSetHasEveryFieldAndTableOnlyTheSelected()
        {
            DynamicTable.RdlGenerator generator = new DynamicTable.RdlGenerator();
            generator.AllFields = new List<string> { "Name", "Size", "Modified" };
            // The selection is a reordered subset of the fields. This lets the test tell the data
            // set, which follows AllFields, from the table, which follows SelectedFields.
            generator.SelectedFields = new List<string> { "Modified", "Name" };
            using (MemoryStream stream = new MemoryStream())
            {
                generator.WriteXml(stream);
                // WriteXml leaves the stream at its end, so the stream is rewound before it is
                // loaded.
                stream.Position = 0;
                XElement report = XDocument.Load(stream).Root;
                XNamespace ns = "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition";

                Assert.Equal(ns + "Report", report.Name);
                XElement dataSet = report.Descendants(ns + "DataSet").Single();
                Assert.Equal("MyData", (string)dataSet.Attribute("Name"));
                Assert.Equal(new[] { "Name", "Size", "Modified" },
                    dataSet.Descendants(ns + "Field").Select(field => (string)field.Element(ns + "DataField")));

                XElement table = report.Descendants(ns + "Table").Single();
                Assert.Equal("MyData", (string)table.Element(ns + "DataSetName"));
                Assert.Equal(2, table.Descendants(ns + "TableColumn").Count());
                Assert.Equal(new[] { "Modified", "Name" },
                    table.Element(ns + "Header").Descendants(ns + "Value").Select(value => value.Value));
                Assert.Equal(new[] { "=Fields!Modified.Value", "=Fields!Name.Value" },
                    table.Element(ns + "Details").Descendants(ns + "Value").Select(value => value.Value));
            }
        }

        [Fact]
        public void ResetAfterViewReturnsToTheOpeningState()
        {
            using (FormMain form = OpenSite())
            {
                // Each option is first moved off its default, so the checks after Reset show that
                // each one was restored.
                Field<NumericUpDown>(form, "nudMaxResults").Value = 5;
                Field<RadioButton>(form, "rbDate").Checked = true;
                Field<RadioButton>(form, "rbDesc").Checked = true;
                Assert.NotEmpty(View(form, "Document", "List").Rows);
                List<object> listed = Field<ComboBox>(form, "cbSites").Items.Cast<object>().ToList();

                // Reset is expected to dispose the sites it removes from cbSites, as closing the
                // form does.
                Call(form, "btnReset_Click", form, EventArgs.Empty);

                // The sites Reset drops from the list are released.
                Assert.All(listed, site => Assert.True(Disposed(site)));

                Assert.Empty(Field<CheckedListBox>(form, "cblInfoType").CheckedIndices);
                Assert.Equal(10000, Field<NumericUpDown>(form, "nudMaxResults").Value);
                Assert.True(Field<RadioButton>(form, "rbSize").Checked);
                Assert.True(Field<RadioButton>(form, "rbAsc").Checked);
                Assert.Equal(new[] { "Portal", "Empty" }, Texts(Field<ComboBox>(form, "cbWebApplications")));
                Assert.Empty(Field<ComboBox>(form, "cbSites").Items);
                // ReportViewer.Reset clears the grid's columns, which also removes its rows.
                Assert.Empty(((DataGridView)Field<Control>(form, "reportViewer1").Controls[0]).Rows);
                foreach (string name in new[] { "cbWebApplications", "btnReset" })
                {
                    Assert.True(Field<Control>(form, name).Enabled, name);
                }
                foreach (string name in new[] { "cbSites", "cblInfoType", "nudMaxResults", "gbField", "gbOrder",
                    "btnView", "reportViewer1" })
                {
                    Assert.False(Field<Control>(form, name).Enabled, name);
                }
            }
        }

        [Fact]
        public void LeftClickOnALinkStartsItsTextAndRightClickNothing()
        {
            // A fresh folder keeps mark files from earlier runs out of the count.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string script = Path.Combine(folder, "open.sh");
            string mark = Path.Combine(folder, "mark");
            // The script appends one line to mark each time it runs, so the line count equals the
            // number of launches. The chmod call that makes it executable needs a Unix system.
            File.WriteAllText(script, "#!/bin/sh\necho opened >> " + mark + "\n");
            Process.Start("chmod", "+x " + script).WaitForExit();

            using (FormMain form = new FormMain())
            {
                int expected = 0;
                foreach (string name in new[] { "llblBlogAuthor", "llblCodeplex" })
                {
                    LinkLabel label = Field<LinkLabel>(form, name);
                    // Setting the label's text to the script means that starting the text runs the
                    // script.
                    label.Text = script;
                    // The right click comes first, and only the left click is expected to launch
                    // anything.
                    Call(form, name + "_LinkClicked", label, new LinkLabelLinkClickedEventArgs(label.Links[0], MouseButtons.Right));
                    Call(form, name + "_LinkClicked", label, new LinkLabelLinkClickedEventArgs(label.Links[0], MouseButtons.Left));
                    expected++;
                    // This waits at most 100 times 100 ms for the launch from the left click to
                    // write its line.
                    for (int wait = 0; wait < 100 && (!File.Exists(mark) || File.ReadAllLines(mark).Length < expected); wait++)
                    {
                        Thread.Sleep(100);
                    }
                }
                // The extra pause gives a late launch from a right click time to add a third line
                // before the count is checked.
                Thread.Sleep(500);
                Assert.Equal(2, File.ReadAllLines(mark).Length);
            }
            Directory.Delete(folder, true);
        }
    }
}
