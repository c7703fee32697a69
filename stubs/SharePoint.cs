// Stand-in for the SharePoint server's object model (Microsoft.SharePoint), which needs a
// SharePoint farm. It holds only the members FormMain calls, and serves the farm described by the
// XML file whose path is in the environment variable SPFARM; unset, the farm has no web
// applications.
using System;
using System.Collections.Generic;
using System.Data;
using System.Xml.Linq;

namespace Microsoft.SharePoint.Administration
{
    /// <summary>
    /// The farm read from the file named by SPFARM.
    /// </summary>
    public class SPFarm
    {
        private SPServiceCollection m_services;

        private SPFarm(XElement farm)
        {
            SPWebService webService = new SPWebService();
            foreach (XElement webApplication in farm.Elements("WebApplication"))
            {
                webService.WebApplications.Add(new SPWebApplication(webApplication));
            }
            m_services = new SPServiceCollection(webService);
        }

        /// <summary>
        /// Reads the farm anew on each call, so a change of SPFARM takes effect at once.
        /// </summary>
        public static SPFarm Local
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("SPFARM");
                return new SPFarm(string.IsNullOrEmpty(path) ? new XElement("Farm") : XElement.Load(path));
            }
        }

        public SPServiceCollection Services
        {
            get { return m_services; }
        }
    }

    /// <summary>
    /// The farm's services: its one web service, which GetValue returns whatever the name asked.
    /// </summary>
    public class SPServiceCollection
    {
        private SPWebService m_webService;

        internal SPServiceCollection(SPWebService webService)
        {
            m_webService = webService;
        }

        public T GetValue<T>(string name) where T : class
        {
            return m_webService as T;
        }
    }

    public class SPWebService
    {
        private List<SPWebApplication> m_webApplications = new List<SPWebApplication>();

        public List<SPWebApplication> WebApplications
        {
            get { return m_webApplications; }
        }
    }

    public class SPWebApplication
    {
        private string m_displayName;
        private bool m_isAdministrationWebApplication;
        private List<SPSite> m_sites = new List<SPSite>();

        internal SPWebApplication(XElement webApplication)
        {
            m_displayName = (string)webApplication.Attribute("DisplayName");
            m_isAdministrationWebApplication =
                (bool?)webApplication.Attribute("IsAdministrationWebApplication") ?? false;
            foreach (XElement site in webApplication.Elements("Site"))
            {
                m_sites.Add(new SPSite(site));
            }
        }

        public string DisplayName
        {
            get { return m_displayName; }
        }

        public bool IsAdministrationWebApplication
        {
            get { return m_isAdministrationWebApplication; }
        }

        public List<SPSite> Sites
        {
            get { return m_sites; }
        }
    }
}

namespace Microsoft.SharePoint
{
    /// <summary>
    /// A site collection and the storage items listed under it in the farm file. Its holder
    /// disposes it, after which it can no longer be queried.
    /// </summary>
    public class SPSite : IDisposable
    {
        public enum StorageManagementInformationType
        {
            Document,
            DocumentLibrary,
            List
        }

        public enum StorageManagementSortOrder
        {
            Increasing,
            Decreasing
        }

        public enum StorageManagementSortedOn
        {
            Size,
            Date
        }

        private string m_url;
        private List<XElement> m_items = new List<XElement>();

        internal SPSite(XElement site)
        {
            m_url = (string)site.Attribute("Url");
            m_items.AddRange(site.Elements("Item"));
        }

        public string Url
        {
            get { return m_url; }
        }

        /// <summary>
        /// Returns a new table (Name, Size, Modified) of the site's items of the given type, sorted
        /// as asked and cut to maxResults rows.
        /// </summary>
        public DataTable StorageManagementInformation(StorageManagementInformationType type,
            StorageManagementSortOrder order, StorageManagementSortedOn sortedOn, uint maxResults)
        {
            if (m_items == null)
                throw new ObjectDisposedException("SPSite");
            DataTable table = new DataTable();
            table.Columns.Add("Name", typeof(string));
            table.Columns.Add("Size", typeof(long));
            table.Columns.Add("Modified", typeof(DateTime));
            foreach (XElement item in m_items)
            {
                if ((string)item.Attribute("Type") == type.ToString())
                {
                    table.Rows.Add((string)item.Attribute("Name"), (long)item.Attribute("Size"),
                        (DateTime)item.Attribute("Modified"));
                }
            }
            table.DefaultView.Sort = (sortedOn == StorageManagementSortedOn.Size ? "Size" : "Modified") +
                (order == StorageManagementSortOrder.Increasing ? " ASC" : " DESC");
            DataTable sorted = table.DefaultView.ToTable();
            while (sorted.Rows.Count > maxResults)
            {
                sorted.Rows.RemoveAt(sorted.Rows.Count - 1);
            }
            return sorted;
        }

        /// <summary>
        /// Releases the site's items.
        /// </summary>
        public void Dispose()
        {
            m_items = null;
        }
    }
}
