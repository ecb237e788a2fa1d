/*
 * Shows the first table of a caller-supplied DataSet in a read-only DevExpress grid and lets the
 * user export it to an .xls file, which is then opened with its associated program. The
 * constructor that takes the shared Tools object and the DataSet stores both, and the Load handler
 * needs both: it binds the grid, sizes the columns and registers the form with a CWEIManager. The
 * parameterless constructor leaves both fields null. ExportToText writes a DataTable as
 * tab-separated lines and tries to open that file in Excel through an Excel link object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Data;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Shared;
using Microsoft.Win32;
using WMsg;
using WBL=WBizLogics;
using DevExpress.Data;
using System.Reflection;

namespace WSecurity
{
    public class frmSecStatusReport : Form
    {
        /// <summary>
        /// Shared Tools instance passed in by the caller, used for error logging, the application
        /// name in message boxes, help and CWEI registration.
        /// </summary>
        Shared.Tools oTools;

        public frmSecStatusReport()
        {
            InitializeComponent();
        }

        //Declare variables like DataSet, DataTable
        System.Data.DataSet oDsReport = null;

        #region "Constructor"

        /// <summary>
        /// This constructor should be used when this form is reused by multiple menu items.
        /// </summary>
        /// <param name="roTools"></param>
        /// <param name="roDsReport"></param>
        public frmSecStatusReport(ref Shared.Tools roTools, System.Data.DataSet roDsReport)
        {
            InitializeComponent();
            oTools = roTools;
            oDsReport = roDsReport;
        }
        #endregion "Constructor"

        /// <summary>
        /// This function handles form Load event
        /// </summary>
        /// <param name="sender">Object variable for form</param>
        /// <param name="e">Event Arguments defining the name of dialog box</param>
        private void frmSecStatusReport_Load(object sender, EventArgs e)
        {
            try
            {
                // Binds the DefaultView of table 0, so a DataSet with no tables throws here and
                // ends in the catch block below.
                this.grdLog.DataSource = oDsReport.Tables[0].DefaultView;
                for (int iCnt = 0; iCnt < gvLog.Columns.Count; iCnt++)
                {
                    // Auto width is switched on only for five or fewer columns so that narrow
                    // reports fill the grid. With six or more columns it stays off, as set in
                    // InitializeComponent, and each column is exactly 150 pixels wide.
                    if (gvLog.Columns.Count <= 5) gvLog.OptionsView.ColumnAutoWidth = true;

                    gvLog.Columns[iCnt].Width = 150;
                    gvLog.Columns[iCnt].OptionsColumn.AllowEdit = false;
                }

                string _Result = string.Empty;
                CWEIManager _CWEIMgr = null;
                object _frm = null;

                // Initialise receives the module name, the form name and this form as an object.
                // Its result comes back through _Result, which is not read afterwards.
                _CWEIMgr = new CWEIManager(ref oTools);
                _frm = this;

                // Initialise this form with the CWEI manager.
                _CWEIMgr.Initialise(Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref _frm, ref _Result);
            }
            catch (Exception exp)
            {
                // Logging has its own try block so that a failure while logging does not stop the
                // user from seeing the original message below.
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
                }
                catch
                {
                }
                MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// This function handles Close button click event
        /// </summary>
        /// <param name="sender">Object variable for Button</param>
        /// <param name="e">Event Arguments defining the name of Event</param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Statements to close the form.
            try { Close(); }
            catch (Exception) { }
        }

        /// <summary>
        /// This function handles Export button click event
        /// </summary>
        /// <param name="sender">Object variable for Buttton</param>
        /// <param name="e">Event Arguments defining the name of Event</param>
        private void btnExport_Click(object sender, EventArgs e)
        {
            // Statements to Export customized report to Excel Worksheet.
            try
            {
                SaveFileDialog dlgSave = new SaveFileDialog();
                dlgSave.RestoreDirectory = true;
                dlgSave.OverwritePrompt = true;
                dlgSave.CheckFileExists = false;
                dlgSave.CheckPathExists = false;
                // The default name carries the time as day-month-year and then hours, minutes and
                // seconds with no separators, so exports made in different seconds get distinct
                // names.
                dlgSave.FileName = "Security Status Report - " + DateTime.Now.ToString("dd-MMM-yyyy HHmmss") + ".xls";
                dlgSave.Filter = "Excel files (*.xls)|*.xls";

                if (dlgSave.ShowDialog() == DialogResult.OK)
                {
                    // Exports the grid view's columns and rows to the chosen path.
                    gvLog.ExportToXls(dlgSave.FileName);

                    // The file is opened with the shell's associated program only if the export
                    // actually produced it.
                    if (File.Exists(dlgSave.FileName))
                    {
                        Process.Start(dlgSave.FileName);
                    }
                }
            }
            catch (Exception exp)
            {
                // The full exception text, including the stack trace, is shown rather than just
                // the message.
                MessageBox.Show(exp.ToString());
            }
        }

        /// <summary>
        /// This function Exports Security Status Report to text file
        /// </summary>
        /// <param name="oDTRep">DataTable Variable</param>
        /// <param name="vsTitle">String variable for Report Title</param>
        /// <param name="sRepFile">String variable for file name</param>
        private void ExportToText(DataTable oDTRep, string vsTitle, string sRepFile)
        {
            int iRowCnt = 0;
            int iColCnt = 0;
            string sLine = string.Empty;
            string sFilePath = string.Empty;

            // AppendAllText creates the file or appends to it. Deleting the old file first keeps
            // rows from an earlier run out of the new report.
            try
            {
                // Delete existing report text file
                if (File.Exists(sRepFile)) File.Delete(sRepFile);

                // Add Report Title to text file
                File.AppendAllText(sRepFile, vsTitle + "\r\n");

                // Add report details to text file
                for (iRowCnt = 0; iRowCnt < oDTRep.Rows.Count; iRowCnt++)
                {
                    // Each row becomes its values followed by tabs, trailing tab included; for
                    // example, a row holding "A" and 1 is written as "A\t1\t".
                    sLine = string.Empty;

                    // Add report details for each column
                    for (iColCnt = 0; iColCnt < oDTRep.Columns.Count; iColCnt++) sLine = sLine + oDTRep.Rows[iRowCnt][iColCnt].ToString() + "\t";

                    // Add report details for each row
                    File.AppendAllText(sRepFile, sLine + "\r\n");
                }

                // If report text file created sucessfully, shows report in MS Excel
                if (File.Exists(sRepFile))
                {

                    AppLink.WrenchExcelLink oWrLink = new AppLink.WrenchExcelLink();

                    // sFilePath starts empty and is passed by reference both here and to
                    // OpenTextFile below.
                    oWrLink.ConnectToExcel(AppLink.WrenchExcelLink.ShowMode.Normal, ref sFilePath);

                    // Only rcSUCCESS gives the "opened" message; any other return code gives the
                    // message asking the user to open the file by hand.
                    if (oWrLink.OpenTextFile(sRepFile, ref sFilePath) == AppLink.WrenchExcelLink.ReturnCodes.rcSUCCESS)
                        MessageBox.Show(MsgManager.GetMessage("M_3147") + sRepFile + " and is opened in MS Excel", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    else
                        MessageBox.Show(MsgManager.GetMessage("M_3146") + sRepFile + " but failed to open it in MS Excel. You may please open in using MS Excel", oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception exp)
            {
                // Any failure while deleting, writing or opening the file ends here with the
                // M_1278 text followed by the exception message.
                MessageBox.Show(MsgManager.GetMessage("M_1278") + exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
            }
        }

        // Function to handle help menu item click event
        private void tsbHelp_Click(object sender, EventArgs e)
        {
            // Help is delegated to the shared Tools object.
            oTools.ShowHelp_Event();
        }

        #region Windows Form Designer generated code

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnExport;
        private System.Windows.Forms.ToolStripButton btnClose;
        private DevExpress.XtraGrid.GridControl grdLog;
        private DevExpress.XtraGrid.Views.Grid.GridView gvLog;
        private System.Windows.Forms.ToolStripButton tsbHelp;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets ColumnAutoWidth to false, which the Load handler may switch back on. It also wires
        /// the Load handler and the Export, Close and Help buttons, and applies the layout and
        /// texts from resources.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSecStatusReport));
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.grdLog = new DevExpress.XtraGrid.GridControl();
            this.gvLog = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnExport = new System.Windows.Forms.ToolStripButton();
            this.btnClose = new System.Windows.Forms.ToolStripButton();
            this.tsbHelp = new System.Windows.Forms.ToolStripButton();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdLog)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLog)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.grdLog);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // grdLog
            // 
            resources.ApplyResources(this.grdLog, "grdLog");
            gridLevelNode1.RelationName = "Level1";
            this.grdLog.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.grdLog.MainView = this.gvLog;
            this.grdLog.Name = "grdLog";
            this.grdLog.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvLog});
            // 
            // gvLog
            // 
            this.gvLog.Appearance.GroupRow.BackColor = System.Drawing.SystemColors.Window;
            this.gvLog.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvLog.GridControl = this.grdLog;
            resources.ApplyResources(this.gvLog, "gvLog");
            this.gvLog.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("gvLog.GroupSummary"))), resources.GetString("gvLog.GroupSummary1"), ((DevExpress.XtraGrid.Columns.GridColumn)(resources.GetObject("gvLog.GroupSummary2"))), resources.GetString("gvLog.GroupSummary3"))});
            this.gvLog.Name = "gvLog";
            this.gvLog.OptionsBehavior.Editable = false;
            this.gvLog.OptionsCustomization.AllowFilter = false;
            this.gvLog.OptionsCustomization.AllowQuickHideColumns = false;
            this.gvLog.OptionsMenu.EnableColumnMenu = false;
            this.gvLog.OptionsMenu.EnableFooterMenu = false;
            this.gvLog.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvLog.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvLog.OptionsSelection.EnableAppearanceHideSelection = false;
            this.gvLog.OptionsSelection.MultiSelect = true;
            this.gvLog.OptionsView.ColumnAutoWidth = false;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnExport,
            this.btnClose,
            this.tsbHelp});
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.TabStop = true;
            // 
            // btnExport
            // 
            this.btnExport.Image = global::WSecurity.Properties.Resources.Import_from_Excel;
            resources.ApplyResources(this.btnExport, "btnExport");
            this.btnExport.Name = "btnExport";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnClose
            // 
            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // tsbHelp
            // 
            resources.ApplyResources(this.tsbHelp, "tsbHelp");
            this.tsbHelp.Name = "tsbHelp";
            this.tsbHelp.Click += new System.EventHandler(this.tsbHelp_Click);
            // 
            // frmSecStatusReport
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "frmSecStatusReport";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmSecStatusReport_Load);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdLog)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvLog)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
