using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace DynamicTable
{
    /// <summary>
    /// Writes a client report definition (RDL, 2005 schema) of one table: its data set "MyData"
    /// holds every field, and the table shows the selected fields, a header row of their names
    /// over a detail row of their values.
    /// </summary>
    public class RdlGenerator
    {
        private static readonly XNamespace Rdl =
            "http://schemas.microsoft.com/sqlserver/reporting/2005/01/reportdefinition";

        private List<string> m_allFields;
        private List<string> m_selectedFields;

        public List<string> AllFields
        {
            get { return m_allFields; }
            set { m_allFields = value; }
        }

        public List<string> SelectedFields
        {
            get { return m_selectedFields; }
            set { m_selectedFields = value; }
        }

        /// <summary>
        /// Writes the definition to the stream and leaves the stream open.
        /// </summary>
        public void WriteXml(Stream stream)
        {
            XElement fields = new XElement(Rdl + "Fields");
            foreach (string field in m_allFields)
            {
                fields.Add(new XElement(Rdl + "Field", new XAttribute("Name", field),
                    new XElement(Rdl + "DataField", field)));
            }
            XElement columns = new XElement(Rdl + "TableColumns");
            foreach (string field in m_selectedFields)
            {
                columns.Add(new XElement(Rdl + "TableColumn", new XElement(Rdl + "Width", "2in")));
            }

            XElement table = new XElement(Rdl + "Table", new XAttribute("Name", "Table1"),
                new XElement(Rdl + "DataSetName", "MyData"),
                columns,
                new XElement(Rdl + "Header", CreateRows("Header", delegate(string field) { return field; })),
                new XElement(Rdl + "Details",
                    CreateRows("Detail", delegate(string field) { return "=Fields!" + field + ".Value"; })));

            XDocument report = new XDocument(new XElement(Rdl + "Report",
                new XElement(Rdl + "DataSources", new XElement(Rdl + "DataSource", new XAttribute("Name", "MyDataSource"),
                    new XElement(Rdl + "ConnectionProperties", new XElement(Rdl + "DataProvider", "SQL"),
                        new XElement(Rdl + "ConnectString")))),
                new XElement(Rdl + "DataSets", new XElement(Rdl + "DataSet", new XAttribute("Name", "MyData"),
                    new XElement(Rdl + "Query", new XElement(Rdl + "DataSourceName", "MyDataSource"),
                        new XElement(Rdl + "CommandText")),
                    fields)),
                new XElement(Rdl + "Body", new XElement(Rdl + "ReportItems", table),
                    new XElement(Rdl + "Height", "1in")),
                new XElement(Rdl + "Width", (2 * m_selectedFields.Count) + "in")));
            report.Save(stream);
        }

        /// <summary>
        /// Returns one table row with a text box for each selected field, holding the value that
        /// cellValue gives for the field; the text boxes are named after the row.
        /// </summary>
        private XElement CreateRows(string rowName, Converter<string, string> cellValue)
        {
            XElement cells = new XElement(Rdl + "TableCells");
            for (int iField = 0; iField < m_selectedFields.Count; iField++)
            {
                cells.Add(new XElement(Rdl + "TableCell", new XElement(Rdl + "ReportItems",
                    new XElement(Rdl + "Textbox", new XAttribute("Name", rowName + iField),
                        new XElement(Rdl + "Value", cellValue(m_selectedFields[iField]))))));
            }
            return new XElement(Rdl + "TableRows",
                new XElement(Rdl + "TableRow", cells, new XElement(Rdl + "Height", "0.25in")));
        }
    }
}
