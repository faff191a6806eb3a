// Stand-in for the report library that ReportService builds on, which can't be had here: only the
// members that ReportService uses. It fills a plain-text template with the rows of a data source,
// accepts no registration key, and so ends every report as unregistered.
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.ServiceModel;
using System.Text;
using PerpetuumSoft.Reporting.Components;

namespace PerpetuumSoft.Reporting.Components
{
    public class ReportSlot : Component
    {
        public string ReportName { get; set; }
    }

    public class InlineReportSlot : ReportSlot
    {
        public InlineReportSlot(IContainer container)
        {
            container.Add(this);
        }

        // The template: "DataSource.Table", then the line printed for each row, with {Column} filled in.
        public string DocumentStream { get; set; }
    }

    public class ReportManager : Component
    {
        public ReportManager(IContainer container)
        {
            container.Add(this);
        }

        public ObjectPointerCollection DataSources { get; set; }

        public List<ReportSlot> Reports { get; } = new List<ReportSlot>();

        public string StringRegKey { get; set; }
    }

    public class ObjectPointerCollection : Dictionary<string, object>
    {
        public ObjectPointerCollection(string[] names, object[] objects)
        {
            for (int i = 0; i < names.Length; i++)
            {
                this.Add(names[i], objects[i]);
            }
        }
    }
}

namespace PerpetuumSoft.Reporting.Silverlight.Server
{
    [ServiceContract]
    public interface IReportService
    {
        [OperationContract]
        [FaultContract(typeof(string))]
        string RenderReport(string reportName);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class ReportServiceBase : IReportService
    {
        public ReportManager ReportManager { get; set; }

        public string RenderReport(string reportName)
        {
            ReportSlot slot = this.ReportManager.Reports.Find(s => s.ReportName == reportName);
            if (slot == null)
            {
                throw new FaultException<string>(reportName, "Unknown report: " + reportName);
            }

            this.OnLoadData(new Dictionary<string, object>(), reportName, slot);
            string[] template = ((InlineReportSlot)slot).DocumentStream.Split('\n');
            string[] source = template[0].Trim().Split('.');
            DataTable table = ((DataSet)this.ReportManager.DataSources[source[0]]).Tables[source[1]];
            StringBuilder report = new StringBuilder();
            foreach (DataRow row in table.Rows)
            {
                string line = template[1].Trim();
                foreach (DataColumn column in table.Columns)
                {
                    line = line.Replace("{" + column.ColumnName + "}", row[column].ToString());
                }

                report.AppendLine(line);
            }

            return report.Append("UNREGISTERED COPY").ToString();
        }

        protected virtual void OnLoadData(IDictionary<string, object> parameters, string reportName, ReportSlot reportSlot)
        {
        }
    }
}
