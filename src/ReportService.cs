/*
 * Serves one inline report whose data comes from an in-memory Customers table with Name and Phone
 * columns. The constructor runs InitializeComponent, which registers the data set with the report
 * manager under the name CustomersDataSet. Each data load clears the table, calls the base load,
 * then adds three fixed rows.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.ServiceModel.Activation;
using PerpetuumSoft.Reporting.Components;
using PerpetuumSoft.Reporting.Silverlight.Server;

namespace SilverlightDemo_SL4.Web
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Required)]
    public class ReportService : ReportServiceBase
    {
        private ReportManager reportManager1;
        private InlineReportSlot inlineReportSlot1;
        private IContainer components;
        private DataSet dataSet1;
        private DataTable dataTable1;
        private DataColumn dataColumn1;
        private DataColumn dataColumn2;

        private ReportService()
        {
            this.InitializeComponent();
        }

        protected override void OnLoadData(IDictionary<string, object> parameters, string reportName, ReportSlot reportSlot)
        {
            // Clearing first stops repeated loads from piling up rows. Without it, each request
            // would add three more rows.
            this.dataTable1.Rows.Clear();

            base.OnLoadData(parameters, reportName, reportSlot);

            DataRow newRow = this.dataTable1.NewRow();
            newRow["Name"] = "Sample Alex";
            newRow["Phone"] = "555-010-0001";
            this.dataTable1.Rows.Add(newRow);

            newRow = this.dataTable1.NewRow();
            newRow["Name"] = "Example Jordan";
            newRow["Phone"] = "555-010-0002";
            this.dataTable1.Rows.Add(newRow);

            newRow = this.dataTable1.NewRow();
            newRow["Name"] = "Demo Casey";
            newRow["Phone"] = "555-010-0003";
            this.dataTable1.Rows.Add(newRow);
        }

        /// <summary>
        /// Sets up the designer components. It hands reportManager1 to the base class's
        /// ReportManager property so that the base class serves this report.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportService));
            this.reportManager1 = new ReportManager(this.components);
            this.dataSet1 = new DataSet();
            this.dataTable1 = new DataTable();
            this.dataColumn1 = new DataColumn();
            this.dataColumn2 = new DataColumn();
            this.inlineReportSlot1 = new InlineReportSlot(this.components);
            this.dataSet1.BeginInit();
            this.dataTable1.BeginInit();
            this.reportManager1.DataSources = new ObjectPointerCollection(new string[] {
            "CustomersDataSet"}, new object[] {
            this.dataSet1});
            this.reportManager1.Reports.AddRange(new ReportSlot[] {
            this.inlineReportSlot1});
            this.reportManager1.StringRegKey = "{REGISTRATION-KEY-PLACEHOLDER}";
            this.dataSet1.DataSetName = "NewDataSet";
            this.dataSet1.Tables.AddRange(new DataTable[] {
            this.dataTable1});
            this.dataTable1.Columns.AddRange(new DataColumn[] {
            this.dataColumn1,
            this.dataColumn2});
            this.dataTable1.TableName = "Customers";
            this.dataColumn1.ColumnName = "Name";
            this.dataColumn2.ColumnName = "Phone";
            this.inlineReportSlot1.DocumentStream = resources.GetString("inlineReportSlot1.DocumentStream");
            this.inlineReportSlot1.ReportName = "bookPriceList";
            this.ReportManager = this.reportManager1;
            this.dataSet1.EndInit();
            this.dataTable1.EndInit();
        }
    }
}
