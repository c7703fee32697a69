/*
 * A Windows Forms tool for SharePoint storage reporting: the user picks a non-administration web
 * application on the local farm, then one of its site collections, then runs a storage management
 * query and sees the resulting table in a ReportViewer. The report definition is generated at
 * runtime from that table's columns. Enabling and disabling controls forces this order: the
 * constructor fills the web application list, choosing one fills the sites list, choosing a site
 * unlocks the query options and View, and Reset returns to the start. The fields m_dataSet and
 * m_rdl carry each query's table and report definition from btnView_Click through
 * GetAvailableFields, GenerateRdl and ShowReport, so each must be set before the next reads it.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using Microsoft.SharePoint;
using Microsoft.SharePoint.Administration;

namespace SPSiteStorageInformation
{
    public class FormMain : Form
    {
        /// <summary>
        /// Holds only the table from the latest successful query; GetAvailableFields and ShowReport
        /// both read Tables[0], so they rely on btnView_Click having filled it first.
        /// </summary>
        private DataSet m_dataSet;
        /// <summary>
        /// The generated report definition for the current view; the previous stream is disposed
        /// each time a new one replaces it.
        /// </summary>
        private MemoryStream m_rdl;
        private ComboBox cbSites;
        private Label lblSites;
        private Label lblWebApplications;
        private ComboBox cbWebApplications;
        private CheckedListBox cblInfoType;
        private Label lblInfoType;
        private NumericUpDown nudMaxResults;
        private Label lblMaxResults;
        private RadioButton rbSize;
        private RadioButton rbDate;
        private Label lblSort;
        private RadioButton rbDesc;
        private RadioButton rbAsc;
        private GroupBox gbField;
        private GroupBox gbOrder;
        private Microsoft.Reporting.WinForms.ReportViewer reportViewer1;
        private Button btnView;
        private Button btnReset;
        private LinkLabel llblCodeplex;
        private LinkLabel llblBlogAuthor;
        private Label lblCodeplex;
        private Label lblBlogAuthor; 

        public FormMain()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // Runs after InitializeComponent because it fills and enables controls created there.
            LoadWebApplications();
        }

        private void LoadWebApplications()
        {
            SPFarm farm = SPFarm.Local;
            SPWebService webService = farm.Services.GetValue<SPWebService>(string.Empty);
            // The combo keeps the SPWebApplication objects themselves and only displays
            // DisplayName, so LoadSitesCollection can cast SelectedItem straight back.
            cbWebApplications.DisplayMember = "DisplayName";

            foreach (SPWebApplication webApplication in webService.WebApplications)
            {
                // The central administration application is left out of the choices.
                if (!webApplication.IsAdministrationWebApplication)
                    cbWebApplications.Items.Add(webApplication);
            }
            // With no web applications found, the list and Reset stay disabled and the user cannot
            // go further.
            if (cbWebApplications.Items.Count > 0)
            {
                cbWebApplications.Enabled = true;
                btnReset.Enabled = true;
            }
        }

        /// <summary>
        /// Fills cbSites with every site collection of the chosen web application, then locks the
        /// web application box so the choice cannot change while its sites are listed; if it has no
        /// sites, the box stays enabled for another choice.
        /// </summary>
        private void LoadSitesCollection()
        {
            SPWebApplication webApp = (SPWebApplication)cbWebApplications.SelectedItem;
            if (webApp != null)
            {
                cbSites.DisplayMember = "Url";
                // Each SPSite kept here is disposed later by btnReset_Click or Dispose.
                foreach (SPSite site in webApp.Sites)
                {
                    cbSites.Items.Add(site);
                }
                if (cbSites.Items.Count > 0)
                {
                    cbWebApplications.Enabled = false;
                    cbSites.Enabled = true;
                }
            }
        }

        private void ShowReport()
        {
            reportViewer1.Enabled = true;
            // Reset drops the previous definition and data sources, so the Add below does not pile
            // up sources across views.
            reportViewer1.Reset();

            // Set the report in the reportviewer.
            reportViewer1.LocalReport.LoadReportDefinition(m_rdl);
            // The name "MyData" is the data source name the generated report definition has to
            // refer to.
            reportViewer1.LocalReport.DataSources.Add(new Microsoft.Reporting.WinForms.ReportDataSource("MyData",
              m_dataSet.Tables[0]));
            reportViewer1.RefreshReport();
        }

        private MemoryStream GenerateRdl(List<string> allFields, List<string> selectedFields)
        {
            MemoryStream mst = new MemoryStream();
            DynamicTable.RdlGenerator generator =
              new DynamicTable.RdlGenerator();
            generator.AllFields = allFields;
            generator.SelectedFields = selectedFields;
            generator.WriteXml(mst);
            // Rewinds the stream so LoadReportDefinition reads the XML from its start rather than
            // from the end where writing stopped.
            mst.Position = 0;
            return mst;
        }

        /// <summary>
        /// Returns the column names in column order; a table with columns A and B gives ["A", "B"].
        /// </summary>
        private List<string> GetAvailableFields()
        {
            DataTable table = m_dataSet.Tables[0];
            List<string> availableFields = new List<string>();
            for (int iCol = 0; iCol < table.Columns.Count; iCol++)
            {
                availableFields.Add(table.Columns[iCol].ColumnName);
            }
            return availableFields;
        }

        /// <summary>
        /// Restores the designer defaults (10000 results, Size, Asc), disables every step, then
        /// reloads the web applications, which re-enables the first step if any exist.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            cbWebApplications.Enabled = false;
            cbWebApplications.Items.Clear();
            btnReset.Enabled = false;
            cbSites.Enabled = false;
            // Each listed site is disposed before the list drops it, as nothing else releases it.
            foreach (SPSite site in cbSites.Items)
            {
                site.Dispose();
            }
            cbSites.Items.Clear();
            // The checked indices are copied first because unchecking an item changes the live
            // collection being enumerated.
            foreach (int index in new System.Collections.ArrayList(cblInfoType.CheckedIndices))
            {
                cblInfoType.SetItemChecked(index, false);
            }
            cblInfoType.Enabled = false;
            nudMaxResults.Value = 10000;
            nudMaxResults.Enabled = false;
            rbSize.Checked = true;
            gbField.Enabled = false;
            rbAsc.Checked = true;
            gbOrder.Enabled = false;
            btnView.Enabled = false;
            reportViewer1.Reset();
            reportViewer1.Enabled = false;
            LoadWebApplications();
        }

        private void cbWebApplications_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadSitesCollection();
        }

        /// <summary>
        /// Once a site is picked its box is locked, so choosing a different site requires Reset.
        /// </summary>
        private void cbSites_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbSites.Enabled = false;
            btnView.Enabled = true;
            cblInfoType.Enabled = true;
            nudMaxResults.Enabled = true;
            gbField.Enabled = true;
            gbOrder.Enabled = true;
        }

        private void btnView_Click(object sender, EventArgs e)
        {
            // With nothing checked, no query runs and only a message is shown.
            if (cblInfoType.CheckedItems.Count > 0)
            {
                SPSite site = (SPSite)cbSites.SelectedItem;
                bool document = cblInfoType.CheckedItems.Contains("Document");
                bool documentLibrary = cblInfoType.CheckedItems.Contains("DocumentLibrary");
                bool list = cblInfoType.CheckedItems.Contains("List");
                // Size is chosen when rbSize is checked, otherwise Date; Asc maps to Increasing,
                // otherwise Decreasing.
                SPSite.StorageManagementSortedOn orderField = rbSize.Checked
                                          ? SPSite.StorageManagementSortedOn.Size
                                          : SPSite.StorageManagementSortedOn.Date;
                SPSite.StorageManagementSortOrder order =  rbAsc.Checked
                                          ? SPSite.StorageManagementSortOrder.Increasing 
                                          : SPSite.StorageManagementSortOrder.Decreasing;

                DataTable information = null;

                // Any combination that includes Document, or has two or more types checked,
                // queries Document; only DocumentLibrary alone or List alone query their own type.
                // For example, DocumentLibrary plus List queries Document.
                if ((document && documentLibrary) && list)
                {
                    // The control's range is 0 to 1,000,000, so the decimal always fits an
                    // unsigned 32-bit value.
                    information = site.StorageManagementInformation(SPSite.StorageManagementInformationType.Document,
                        order, orderField, Convert.ToUInt32(nudMaxResults.Value));
                }
                else if ((document && documentLibrary) && !list)
                {
                    information = site.StorageManagementInformation(SPSite.StorageManagementInformationType.Document,
                        order, orderField, Convert.ToUInt32(nudMaxResults.Value));
                }
                else if ((document && !documentLibrary) && list)
                {
                    information = site.StorageManagementInformation(SPSite.StorageManagementInformationType.Document,
                        order, orderField, Convert.ToUInt32(nudMaxResults.Value));
                }
                else if ((!document && documentLibrary) && list)
                {
                    information = site.StorageManagementInformation(SPSite.StorageManagementInformationType.Document,
                        order, orderField, Convert.ToUInt32(nudMaxResults.Value));
                }
                else if ((document && !documentLibrary) && !list)
                {
                    information = site.StorageManagementInformation(SPSite.StorageManagementInformationType.Document,
                        order, orderField, Convert.ToUInt32(nudMaxResults.Value));
                }
                else if ((!document && documentLibrary) && !list)
                {
                    information = site.StorageManagementInformation(
                        SPSite.StorageManagementInformationType.DocumentLibrary, order, orderField,
                        Convert.ToUInt32(nudMaxResults.Value));
                }
                else if ((!document && !documentLibrary) && list)
                {
                    information = site.StorageManagementInformation(SPSite.StorageManagementInformationType.List,
                        order, orderField, Convert.ToUInt32(nudMaxResults.Value));
                }

                // All seven non-empty combinations are handled above, so information is null only
                // if the query itself returns null.
                if (information != null)
                {
                    try
                    {
                        m_dataSet = new DataSet();
                        m_dataSet.Tables.Add(information);

                        List<string> availableFields = GetAvailableFields();
                        // Both lists are built from the same columns, so every column of the
                        // result is shown.
                        List<string> selectedFields = GetAvailableFields();

                        if (m_rdl != null)
                            m_rdl.Dispose();

                        m_rdl = GenerateRdl(availableFields, selectedFields);
                        ShowReport();
                    }
                    catch (Exception exc)
                    {
                        // A failure while building the dataset, definition or report is shown as a
                        // message instead of ending the program.
                        MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            else
            {
                MessageBox.Show("You must select at least one info type.");
            }
        }

        private void llblBlogAuthor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Only left clicks open the link; Process.Start passes the label text to the shell,
            // which opens it with its default handler.
            if (e.Button == MouseButtons.Left)
            {
                System.Diagnostics.Process.Start(llblBlogAuthor.Text);
            }
        }

        private void llblCodeplex_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                System.Diagnostics.Process.Start(llblCodeplex.Text);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Site collections still listed were opened through LoadSitesCollection and are
            // disposed here with the form.
            if (disposing)
            {
                // Site collections still listed are released with the form.
                foreach (SPSite site in cbSites.Items)
                {
                    site.Dispose();
                }
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbSites = new System.Windows.Forms.ComboBox();
            this.lblSites = new System.Windows.Forms.Label();
            this.lblWebApplications = new System.Windows.Forms.Label();
            this.cbWebApplications = new System.Windows.Forms.ComboBox();
            this.cblInfoType = new System.Windows.Forms.CheckedListBox();
            this.lblInfoType = new System.Windows.Forms.Label();
            this.nudMaxResults = new System.Windows.Forms.NumericUpDown();
            this.lblMaxResults = new System.Windows.Forms.Label();
            this.rbSize = new System.Windows.Forms.RadioButton();
            this.rbDate = new System.Windows.Forms.RadioButton();
            this.lblSort = new System.Windows.Forms.Label();
            this.rbDesc = new System.Windows.Forms.RadioButton();
            this.rbAsc = new System.Windows.Forms.RadioButton();
            this.gbField = new System.Windows.Forms.GroupBox();
            this.gbOrder = new System.Windows.Forms.GroupBox();
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.btnView = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.llblCodeplex = new System.Windows.Forms.LinkLabel();
            this.llblBlogAuthor = new System.Windows.Forms.LinkLabel();
            this.lblCodeplex = new System.Windows.Forms.Label();
            this.lblBlogAuthor = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxResults)).BeginInit();
            this.gbField.SuspendLayout();
            this.gbOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbSites
            // 
            this.cbSites.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSites.Enabled = false;
            this.cbSites.FormattingEnabled = true;
            this.cbSites.Location = new System.Drawing.Point(111, 39);
            this.cbSites.Name = "cbSites";
            this.cbSites.Size = new System.Drawing.Size(369, 21);
            this.cbSites.TabIndex = 7;
            this.cbSites.SelectedIndexChanged += new System.EventHandler(this.cbSites_SelectedIndexChanged);
            // 
            // lblSites
            // 
            this.lblSites.AutoSize = true;
            this.lblSites.Location = new System.Drawing.Point(12, 42);
            this.lblSites.Name = "lblSites";
            this.lblSites.Size = new System.Drawing.Size(82, 13);
            this.lblSites.TabIndex = 6;
            this.lblSites.Text = "Sites Collection:";
            // 
            // lblWebApplications
            // 
            this.lblWebApplications.AutoSize = true;
            this.lblWebApplications.Location = new System.Drawing.Point(12, 9);
            this.lblWebApplications.Name = "lblWebApplications";
            this.lblWebApplications.Size = new System.Drawing.Size(93, 13);
            this.lblWebApplications.TabIndex = 5;
            this.lblWebApplications.Text = "Web Applications:";
            // 
            // cbWebApplications
            // 
            this.cbWebApplications.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbWebApplications.Enabled = false;
            this.cbWebApplications.FormattingEnabled = true;
            this.cbWebApplications.Location = new System.Drawing.Point(111, 6);
            this.cbWebApplications.Name = "cbWebApplications";
            this.cbWebApplications.Size = new System.Drawing.Size(369, 21);
            this.cbWebApplications.TabIndex = 4;
            this.cbWebApplications.SelectedIndexChanged += new System.EventHandler(this.cbWebApplications_SelectedIndexChanged);
            // 
            // cblInfoType
            // 
            this.cblInfoType.Enabled = false;
            this.cblInfoType.FormattingEnabled = true;
            this.cblInfoType.Items.AddRange(new object[] {
            "Document",
            "DocumentLibrary",
            "List"});
            this.cblInfoType.Location = new System.Drawing.Point(574, 6);
            this.cblInfoType.Name = "cblInfoType";
            this.cblInfoType.Size = new System.Drawing.Size(208, 49);
            this.cblInfoType.TabIndex = 8;
            // 
            // lblInfoType
            // 
            this.lblInfoType.AutoSize = true;
            this.lblInfoType.Location = new System.Drawing.Point(486, 27);
            this.lblInfoType.Name = "lblInfoType";
            this.lblInfoType.Size = new System.Drawing.Size(55, 13);
            this.lblInfoType.TabIndex = 9;
            this.lblInfoType.Text = "Info Type:";
            // 
            // nudMaxResults
            // 
            this.nudMaxResults.Enabled = false;
            this.nudMaxResults.Location = new System.Drawing.Point(111, 76);
            this.nudMaxResults.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.nudMaxResults.Name = "nudMaxResults";
            this.nudMaxResults.Size = new System.Drawing.Size(96, 20);
            this.nudMaxResults.TabIndex = 10;
            this.nudMaxResults.ThousandsSeparator = true;
            this.nudMaxResults.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            // 
            // lblMaxResults
            // 
            this.lblMaxResults.AutoSize = true;
            this.lblMaxResults.Location = new System.Drawing.Point(12, 78);
            this.lblMaxResults.Name = "lblMaxResults";
            this.lblMaxResults.Size = new System.Drawing.Size(68, 13);
            this.lblMaxResults.TabIndex = 11;
            this.lblMaxResults.Text = "Max Results:";
            // 
            // rbSize
            // 
            this.rbSize.AutoSize = true;
            this.rbSize.Checked = true;
            this.rbSize.Location = new System.Drawing.Point(24, 12);
            this.rbSize.Name = "rbSize";
            this.rbSize.Size = new System.Drawing.Size(45, 17);
            this.rbSize.TabIndex = 12;
            this.rbSize.TabStop = true;
            this.rbSize.Text = "Size";
            this.rbSize.UseVisualStyleBackColor = true;
            // 
            // rbDate
            // 
            this.rbDate.AutoSize = true;
            this.rbDate.Location = new System.Drawing.Point(75, 12);
            this.rbDate.Name = "rbDate";
            this.rbDate.Size = new System.Drawing.Size(48, 17);
            this.rbDate.TabIndex = 13;
            this.rbDate.Text = "Date";
            this.rbDate.UseVisualStyleBackColor = true;
            // 
            // lblSort
            // 
            this.lblSort.AutoSize = true;
            this.lblSort.Location = new System.Drawing.Point(451, 78);
            this.lblSort.Name = "lblSort";
            this.lblSort.Size = new System.Drawing.Size(29, 13);
            this.lblSort.TabIndex = 14;
            this.lblSort.Text = "Sort:";
            // 
            // rbDesc
            // 
            this.rbDesc.AutoSize = true;
            this.rbDesc.Location = new System.Drawing.Point(73, 13);
            this.rbDesc.Name = "rbDesc";
            this.rbDesc.Size = new System.Drawing.Size(50, 17);
            this.rbDesc.TabIndex = 16;
            this.rbDesc.Text = "Desc";
            this.rbDesc.UseVisualStyleBackColor = true;
            // 
            // rbAsc
            // 
            this.rbAsc.AutoSize = true;
            this.rbAsc.Checked = true;
            this.rbAsc.Location = new System.Drawing.Point(24, 13);
            this.rbAsc.Name = "rbAsc";
            this.rbAsc.Size = new System.Drawing.Size(43, 17);
            this.rbAsc.TabIndex = 15;
            this.rbAsc.TabStop = true;
            this.rbAsc.Text = "Asc";
            this.rbAsc.UseVisualStyleBackColor = true;
            // 
            // gbField
            // 
            this.gbField.Controls.Add(this.rbSize);
            this.gbField.Controls.Add(this.rbDate);
            this.gbField.Enabled = false;
            this.gbField.Location = new System.Drawing.Point(489, 66);
            this.gbField.Name = "gbField";
            this.gbField.Size = new System.Drawing.Size(140, 35);
            this.gbField.TabIndex = 17;
            this.gbField.TabStop = false;
            this.gbField.Text = "Field";
            // 
            // gbOrder
            // 
            this.gbOrder.Controls.Add(this.rbAsc);
            this.gbOrder.Controls.Add(this.rbDesc);
            this.gbOrder.Enabled = false;
            this.gbOrder.Location = new System.Drawing.Point(642, 66);
            this.gbOrder.Name = "gbOrder";
            this.gbOrder.Size = new System.Drawing.Size(140, 35);
            this.gbOrder.TabIndex = 18;
            this.gbOrder.TabStop = false;
            this.gbOrder.Text = "Order";
            // 
            // reportViewer1
            // 
            this.reportViewer1.AutoScroll = true;
            this.reportViewer1.Enabled = false;
            this.reportViewer1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.reportViewer1.Location = new System.Drawing.Point(15, 137);
            this.reportViewer1.Name = "reportViewer1";
            this.reportViewer1.Size = new System.Drawing.Size(767, 500);
            this.reportViewer1.TabIndex = 19;
            // 
            // btnView
            // 
            this.btnView.Enabled = false;
            this.btnView.Location = new System.Drawing.Point(489, 108);
            this.btnView.Name = "btnView";
            this.btnView.Size = new System.Drawing.Size(140, 23);
            this.btnView.TabIndex = 20;
            this.btnView.Text = "View";
            this.btnView.UseVisualStyleBackColor = true;
            this.btnView.Click += new System.EventHandler(this.btnView_Click);
            // 
            // btnReset
            // 
            this.btnReset.Enabled = false;
            this.btnReset.Location = new System.Drawing.Point(642, 108);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(140, 23);
            this.btnReset.TabIndex = 21;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // llblCodeplex
            // 
            this.llblCodeplex.AutoSize = true;
            this.llblCodeplex.Location = new System.Drawing.Point(159, 674);
            this.llblCodeplex.Name = "llblCodeplex";
            this.llblCodeplex.Size = new System.Drawing.Size(223, 13);
            this.llblCodeplex.TabIndex = 25;
            this.llblCodeplex.TabStop = true;
            this.llblCodeplex.Text = "http://www.codeplex.com/SPSiteStorageInfo";
            this.llblCodeplex.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblCodeplex_LinkClicked);
            // 
            // llblBlogAuthor
            // 
            this.llblBlogAuthor.AutoSize = true;
            this.llblBlogAuthor.Location = new System.Drawing.Point(159, 649);
            this.llblBlogAuthor.Name = "llblBlogAuthor";
            this.llblBlogAuthor.Size = new System.Drawing.Size(129, 13);
            this.llblBlogAuthor.TabIndex = 24;
            this.llblBlogAuthor.TabStop = true;
            this.llblBlogAuthor.Text = "http://www.author-blog.example";
            this.llblBlogAuthor.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblBlogAuthor_LinkClicked);
            // 
            // lblCodeplex
            // 
            this.lblCodeplex.AutoSize = true;
            this.lblCodeplex.Location = new System.Drawing.Point(12, 674);
            this.lblCodeplex.Name = "lblCodeplex";
            this.lblCodeplex.Size = new System.Drawing.Size(54, 13);
            this.lblCodeplex.TabIndex = 23;
            this.lblCodeplex.Text = "Codeplex:";
            // 
            // lblBlogAuthor
            // 
            this.lblBlogAuthor.AutoSize = true;
            this.lblBlogAuthor.Location = new System.Drawing.Point(12, 650);
            this.lblBlogAuthor.Name = "lblBlogAuthor";
            this.lblBlogAuthor.Size = new System.Drawing.Size(64, 13);
            this.lblBlogAuthor.TabIndex = 22;
            this.lblBlogAuthor.Text = "Blog author:";
            // 
            // FormMain
            // 
            this.AccessibleRole = System.Windows.Forms.AccessibleRole.ScrollBar;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(794, 705);
            this.Controls.Add(this.llblCodeplex);
            this.Controls.Add(this.llblBlogAuthor);
            this.Controls.Add(this.lblCodeplex);
            this.Controls.Add(this.lblBlogAuthor);
            this.Controls.Add(this.btnReset);
            this.Controls.Add(this.btnView);
            this.Controls.Add(this.reportViewer1);
            this.Controls.Add(this.gbOrder);
            this.Controls.Add(this.gbField);
            this.Controls.Add(this.lblSort);
            this.Controls.Add(this.lblMaxResults);
            this.Controls.Add(this.nudMaxResults);
            this.Controls.Add(this.lblInfoType);
            this.Controls.Add(this.cblInfoType);
            this.Controls.Add(this.cbSites);
            this.Controls.Add(this.lblSites);
            this.Controls.Add(this.lblWebApplications);
            this.Controls.Add(this.cbWebApplications);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximumSize = new System.Drawing.Size(800, 730);
            this.Name = "FormMain";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SharePoint Site Storage Information";
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxResults)).EndInit();
            this.gbField.ResumeLayout(false);
            this.gbField.PerformLayout();
            this.gbOrder.ResumeLayout(false);
            this.gbOrder.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
