// Stand-in for Microsoft's ReportViewer control (Microsoft.Reporting.WinForms), a report renderer
// that neither a package registry here nor Mono has. It holds only the members FormMain calls and
// shows a report's table plainly, as one grid.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Microsoft.Reporting.WinForms
{
    /// <summary>
    /// Shows the table of the loaded report definition in a grid that fills the viewer.
    /// </summary>
    public class ReportViewer : UserControl
    {
        private DataGridView m_grid;
        private LocalReport m_localReport = new LocalReport();

        public ReportViewer()
        {
            m_grid = new DataGridView();
            m_grid.Dock = DockStyle.Fill;
            m_grid.ReadOnly = true;
            m_grid.AllowUserToAddRows = false;
            m_grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            Controls.Add(m_grid);
        }

        public LocalReport LocalReport
        {
            get { return m_localReport; }
        }

        /// <summary>
        /// Drops the definition, the data sources and the grid's columns and rows.
        /// </summary>
        public void Reset()
        {
            m_localReport = new LocalReport();
            m_grid.Columns.Clear();
        }

        /// <summary>
        /// Fills the grid by hand: a column for each cell of the definition's table and a row for
        /// each row of the data source named as the definition's DataSet.
        /// </summary>
        public void RefreshReport()
        {
            XDocument definition = m_localReport.Definition;
            XNamespace ns = definition.Root.Name.Namespace;
            XElement dataSet = definition.Root.Element(ns + "DataSets").Element(ns + "DataSet");
            string dataSetName = (string)dataSet.Attribute("Name");
            ReportDataSource source = m_localReport.DataSources.Find(
                delegate(ReportDataSource candidate) { return candidate.Name == dataSetName; });
            if (source == null)
            {
                throw new InvalidOperationException("No data source was given for the report's data set '" +
                    dataSetName + "'.");
            }

            Dictionary<string, string> dataFields = new Dictionary<string, string>();
            foreach (XElement field in dataSet.Element(ns + "Fields").Elements(ns + "Field"))
            {
                dataFields[(string)field.Attribute("Name")] = (string)field.Element(ns + "DataField");
            }

            XElement table = definition.Root.Element(ns + "Body").Element(ns + "ReportItems").Element(ns + "Table");
            List<string> columns = new List<string>();
            foreach (XElement value in table.Element(ns + "Details").Descendants(ns + "Value"))
            {
                columns.Add(dataFields[Regex.Match(value.Value, @"^=Fields!(\w+)\.Value$").Groups[1].Value]);
            }

            m_grid.Columns.Clear();
            foreach (XElement value in table.Element(ns + "Header").Descendants(ns + "Value"))
            {
                m_grid.Columns.Add("Column" + m_grid.Columns.Count, value.Value);
            }
            foreach (DataRow row in ((DataTable)source.Value).Rows)
            {
                object[] cells = new object[columns.Count];
                for (int iCol = 0; iCol < columns.Count; iCol++)
                {
                    cells[iCol] = row[columns[iCol]];
                }
                m_grid.Rows.Add(cells);
            }
        }
    }

    /// <summary>
    /// A report definition read from a stream, and the data sources it is shown with.
    /// </summary>
    public class LocalReport
    {
        private XDocument m_definition;
        private List<ReportDataSource> m_dataSources = new List<ReportDataSource>();

        public List<ReportDataSource> DataSources
        {
            get { return m_dataSources; }
        }

        internal XDocument Definition
        {
            get { return m_definition; }
        }

        /// <summary>
        /// Reads the definition at once, so the stream may be disposed afterwards.
        /// </summary>
        public void LoadReportDefinition(Stream report)
        {
            m_definition = XDocument.Load(report);
        }
    }

    public class ReportDataSource
    {
        private string m_name;
        private object m_value;

        public ReportDataSource(string name, object value)
        {
            m_name = name;
            m_value = value;
        }

        public string Name
        {
            get { return m_name; }
        }

        public object Value
        {
            get { return m_value; }
        }
    }
}
