/*
 * Shows a window where the user ticks user groups or individual users and then produces a security
 * status report for them. On load the form checks the logged-in user's admin access. It then fills
 * the group combo, the users grid and the groups grid from the database, and for object type 0 it
 * decides from the child count of the current genealogy node whether the report-type panel is
 * shown. The group and user DataSets are shared by the fill methods, the select-all check boxes
 * and the report button, which reads the SELECTED flags the grids write. On the user tab the
 * report button first writes the ticked logins to a list table keyed by MAC_ID. It then calls a
 * stored procedure, replaces master ids with names from AddMastersToList and shows the rows in
 * frmSecStatusReport.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;


using Shared;
using WMsg;

namespace WSecurity
{
	/// <summary>
	/// Summary description for frmSelectionWindow.
	/// </summary>
	public class frmSelectionWindow : System.Windows.Forms.Form
	{
        /// <summary>
        /// Shared tool object handed in by the caller. Every query, SQL batch, message lookup,
        /// error log entry and the caption of every message box in this form goes through it, so it
        /// must be set before any other member runs; the constructor does that.
        /// </summary>
        private Shared.Tools oTools;
        /// <summary>
        /// Object type chosen by the caller. Zero makes the load handler read the genealogy child
        /// count. The value equal to Enumerators.Objects.Master, when IsWF is false, switches the
        /// report to GET_MASTER_SECURITY_REPORT. In every other case it is sent as the first
        /// argument of GET_SECURITY_STATUS.
        /// </summary>
        private int iObjectType;
        /// <summary>
        /// Genealogy key of the node the report is about. It is the PARENT_GENO_KEY in the
        /// child-count query on load and the fourth argument of GET_SECURITY_STATUS.
        /// </summary>
        private int iGENO_KEY;

        /// <summary>
        /// User list with LOGIN_NAME, USER_NAME and a SELECTED flag. FillTreelistUsers and
        /// FilterUser each replace it with a new DataSet, so ticks do not survive a reload. It is
        /// bound to grdUsers and read by the report button and the user select-all box.
        /// </summary>
        private DataSet oDsUsers;
        /// <summary>
        /// Group list with GROUP_CODE, GROUP_DESC and a SELECTED flag. Only FillTreelistUserGroup
        /// fills it. The report button and the group select-all box read and write its first table.
        /// </summary>
        private DataSet oDsGroup;

		#region Windows Controls
		private System.Windows.Forms.TabControl tcSecurity;
		private System.Windows.Forms.TabPage tpUserGroup;
		private System.Windows.Forms.Button btndeleteRight;
        private DevExpress.XtraTreeList.TreeList xtlUserGroup;
		/// <summary>
		/// The page selected here decides the report mode. With the group page selected, group
		/// codes are sent. With any other page selected, login names are sent and written to the
		/// list table.
		/// </summary>
		private System.Windows.Forms.TabControl tcFunctionalSecurity;
		private System.Windows.Forms.TabPage tpGroup;
		private System.Windows.Forms.Button btnGenerateReport;
		private System.Windows.Forms.TabPage tpUser;
		/// <summary>
		/// Bound by FillComboUserGroup to GROUP_CODE values shown as GROUP_DESC, with a trailing
		/// "&lt;ALL&gt;" entry. FilterUser reads its displayed text and its selected value.
		/// </summary>
		private System.Windows.Forms.ComboBox cboUserGroup;
		private System.Windows.Forms.Label lblUserGroup;
		/// <summary>
		/// Its click handler is where FilterUser runs. The load handler disables it when admin
		/// access returns 0.
		/// </summary>
		private System.Windows.Forms.Button btnFilter;
		/// <summary>
		/// The load handler disables this button when admin access returns 0. No click handler is
		/// attached to it in this form.
		/// </summary>
		private System.Windows.Forms.Button btnsaveUsr;
		private System.Windows.Forms.Button btnExit;
		/// <summary>
		/// Select-all box for the group page. Its CheckedChanged handler writes 1 or 0 into
		/// SELECTED on every group row.
		/// </summary>
		private System.Windows.Forms.CheckBox chkGroupSelect;
		/// <summary>
		/// Select-all box for the user page. It writes SELECTED on every user row, and FilterUser
		/// clears it after rebinding the grid.
		/// </summary>
		private System.Windows.Forms.CheckBox chkUserSelect;
		private System.Windows.Forms.Panel pnlButtons;
		/// <summary>
		/// When this is checked, the level argument of GET_SECURITY_STATUS is 1. In every other
		/// state the level is 0.
		/// </summary>
		private System.Windows.Forms.RadioButton rdoObject;
		/// <summary>
		/// The load handler checks this when it shows the report-type panel. Because the two
		/// buttons share a group box, rdoObject is then unchecked and the level starts at 0.
		/// </summary>
		private System.Windows.Forms.RadioButton rdoGenealogy;
		private System.Windows.Forms.GroupBox gpbReportType;
		private System.Windows.Forms.Panel panel2;
		/// <summary>
		/// Panel1 holds the report-type group box. The load handler collapses it unless the object
		/// type is 0 and the node has no children. The splitter is fixed on load, so the panel is
		/// either shown at its designed size or hidden.
		/// </summary>
		private System.Windows.Forms.SplitContainer spcMain;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.Panel pnlMain;
		private DevExpress.XtraGrid.GridControl grdGroups;
		private DevExpress.XtraGrid.Views.Grid.GridView gvGroups;
		private DevExpress.XtraGrid.Columns.GridColumn gcChk;
		/// <summary>
		/// Check editor for the group grid's SELECTED column. The designer maps a tick to 1 and a
		/// clear box to 0, which are the values the report button filters on with SELECTED = 1.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rpiSelect;
		private DevExpress.XtraGrid.Columns.GridColumn gcGroupCode;
		private DevExpress.XtraGrid.Columns.GridColumn gcGroupDesc;
		private DevExpress.XtraGrid.GridControl grdUsers;
		private DevExpress.XtraGrid.Views.Grid.GridView gvUsers;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
		/// <summary>
		/// Check editor for the user grid's SELECTED column. It uses the same 1/0 mapping as the
		/// group grid, so the same Select filter works on oDsUsers.
		/// </summary>
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
		private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;

        /// <summary>
        /// Master identifier from the caller. It is sent, with single quotes doubled, as the last
        /// argument of GET_MASTER_SECURITY_REPORT.
        /// </summary>
        private string sMasterID = string.Empty;
        /// <summary>
        /// Flag from the caller. When it is true, a master object type still takes the
        /// GET_SECURITY_STATUS path instead of the master report procedure.
        /// </summary>
        private Boolean IsWF = false;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion
		
		#region Constructor
		/// <summary>
		/// Stores the caller's arguments in fields for the load and report handlers. Nothing is
		/// read from the database here, so the grids and combo stay empty until the Load event
		/// runs. Nothing is assigned back through roTools, even though it is passed by ref.
		/// </summary>
		public frmSelectionWindow(ref Shared.Tools roTools, int riObjectType, int riGENO_KEY, string rsMasterID,bool rIsWF)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			oTools			= roTools;
			iObjectType		= riObjectType;
			iGENO_KEY       = riGENO_KEY;
            sMasterID       = rsMasterID;
            IsWF            = rIsWF;
		}
		#endregion 

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed. The DataSets and the tool object held in
			// fields are not disposed here.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
		
		#region FillTreelistUserGroup
		/// <summary>
		/// Loads every user group into grdGroups. The query adds a SELECTED column fixed at 0, so
		/// every group starts unticked. The method returns the GetData status when the list is
		/// empty or the status is not 1, and -1 after an exception. When it binds the grid it also
		/// returns the GetData status, which is 1 by then.
		/// </summary>
		public int FillTreelistUserGroup()
		{
			
			// Starts at -1 so that an exception before GetData returns still reports failure.
			int iRetVal								= -1;
			string sMsg								= "";
			string[] sSql							= new string[1];
			
			try
			{
				//STEP 1:Get User Groups
				sSql[0]			= "*,SELECT DISTINCT GROUP_CODE,GROUP_DESC, 0 SELECTED FROM USER_GROUP_MSTR";
				// oDsGroup is passed by ref and is not created in this method. The tables read
				// below are whatever GetData leaves in it.
				iRetVal			= oTools.GetData(oTools.Native, sSql, ref oDsGroup, ref sMsg);
				// An empty group list returns the GetData status at once. The grid is not bound
				// and no message is shown.
				if(oDsGroup.Tables[0].Rows.Count.Equals(0))
					return iRetVal;

				//Step 2: Check Return value
				if(iRetVal != 1) 
				{
                    // sMsg holds the text GetData reported for the failed status.
                    MessageBox.Show( sMsg,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return iRetVal;
				}
				if (oDsGroup == null || oDsGroup.Tables.Count.Equals(0))
				{
                    // The M_4083 text goes through GetMessage with a number for this call site.
                    // Each fill method passes its own number, and 1600039 identifies this one.
                    MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_4083"), 1600039, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return iRetVal;
				}			
				if (oDsGroup.Tables[0].Rows.Count == 0)
				{
					return iRetVal;
				}
				// GROUP_CODE becomes the primary key. DISTINCT covers the pair of code and
				// description, so one code with two descriptions would make this assignment throw
				// and end in the catch below.
				oDsGroup.Tables[0].PrimaryKey	= new DataColumn[] {oDsGroup.Tables[0].Columns["GROUP_CODE"]};
				// Marks all loaded rows unchanged before binding, so the table starts without
				// pending edits.
				oDsGroup.AcceptChanges();
                // Binding the DefaultView lets the grid's auto-filter row narrow what is shown.
                // Ticks still land in the SELECTED column of oDsGroup's table, where the report
                // button reads them.
                grdGroups.DataSource          = oDsGroup.Tables[0].DefaultView;		
			}
			catch(Exception oExce)
			{                
				// The log call has its own try block, so a failure while logging cannot stop the
				// warning shown next.
				try
				{
					oTools.ErrorLog(oExce.ToString(),oExce.Message,"",this.Name,"Security");
				}
				catch{}
				MessageBox.Show(oExce.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				// Any exception yields -1, whatever status GetData returned earlier.
				iRetVal	= -1;
			}
			return iRetVal;
		}
		#endregion
		
		#region FillTreelistUsers
		/// <summary>
		/// Loads every user, ordered by USER_NAME, into grdUsers with SELECTED at 0. A fresh
		/// DataSet replaces oDsUsers first, which drops any ticks from an earlier load. Returns the
		/// GetData status, or -1 after an exception.
		/// </summary>
		public int FillTreelistUsers()
		{
			int iRetVal               = -1;
			string sMsg               = "";
			string[] sSql             = new string[1];
			// The new DataSet is created before the query runs. If GetData fails, oDsUsers no
			// longer holds the previous rows, even though the grid may still show them.
			oDsUsers = new DataSet();
			
			try
			{
				//STEP 1:Get Users
				sSql[0]	= "*,SELECT DISTINCT LOGIN_NAME,USER_NAME, 0 SELECTED FROM USER_MSTR ORDER BY USER_NAME";
				iRetVal	= oTools.GetData(oTools.Native, sSql, ref oDsUsers, ref sMsg);                
				// An empty user list returns here. grdUsers stays bound to its previous source
				// while oDsUsers already points to the new DataSet.
				if(oDsUsers.Tables[0].Rows.Count.Equals(0))
					return iRetVal;

				//Step 2: Check Return value
				if(iRetVal != 1) 
				{                    
					MessageBox.Show( sMsg,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return iRetVal;
				}
				if(oDsUsers == null || oDsUsers.Tables.Count.Equals(0))
				{
					// Same M_4083 message as the group fill, with call-site number 1600040.
					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_4083"), 1600040, true),oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return iRetVal;
				}
				// LOGIN_NAME is the key. The report button reads this column from the ticked rows
				// to build its login list.
				oDsUsers.Tables[0].PrimaryKey	= new DataColumn[] {oDsUsers.Tables[0].Columns["LOGIN_NAME"]};
				// Binding to the view keeps the auto-filter row working. Ticks are written to the
				// SELECTED column of the table behind it.
				grdUsers.DataSource             = oDsUsers.Tables[0].DefaultView;
			}
			catch(Exception oExce)
			{
                
				try
				{
					oTools.ErrorLog(oExce.ToString(),oExce.Message,"",this.Name,"Security");
				}
				catch{}
				MessageBox.Show(oExce.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				iRetVal	= -1;
			}
			return iRetVal;
		}
		#endregion

		#region FilterUser
		/// <summary>
		/// Reloads the user grid with the members of the group chosen in cboUserGroup. When
		/// "&lt;ALL&gt;" is shown, it loads every user that appears in USERS_IN_GROUP. Users
		/// without a group row are left out in both cases, because the query joins the two tables.
		/// A new DataSet replaces oDsUsers, so earlier ticks are lost. Returns the GetData status,
		/// or -1 after an exception.
		/// </summary>
		public int FilterUser()
		{
			int iRetVal               = -1;
			string sMsg               = "";
			string[] sSql             = new string[1];
			// A new DataSet is created here, as in FillTreelistUsers. The previous user rows are
			// replaced even if the query later fails.
			oDsUsers = new DataSet();
			
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				//STEP 1:Get the list of users in the selected group
				sSql[0]	= "*,SELECT DISTINCT USERS_IN_GROUP.LOGIN_NAME, USER_MSTR.USER_NAME, 0 SELECTED  FROM USER_MSTR,USERS_IN_GROUP  WHERE USER_MSTR.LOGIN_NAME = USERS_IN_GROUP.LOGIN_NAME ";
				// Comparing the text works because FillComboUserGroup appends a row whose
				// GROUP_DESC is exactly "<ALL>". Any other entry adds a GROUP_CODE condition to
				// the join.
				if(cboUserGroup.Text != "<ALL>")
				{
					// SelectedValue is trimmed, parsed to Int32 and printed back, so only a whole
					// number reaches the SQL text. A selected code of " 12 " becomes
					// GROUP_CODE=12. A value that does not parse raises FormatException, which the
					// catch below logs and shows.
					sSql[0]	+= " AND USERS_IN_GROUP.GROUP_CODE=" + Convert.ToInt32(cboUserGroup.SelectedValue.ToString().Trim()).ToString();
				}
				// Same call pattern as the other fill methods. The string array holds a single
				// statement.
				iRetVal			= oTools.GetData(oTools.Native, sSql, ref oDsUsers, ref sMsg);	
				// No matching users returns early. The grid keeps its old binding, chkUserSelect
				// is not cleared, and the wait cursor set above is not reset here.
				if(oDsUsers.Tables[0].Rows.Count.Equals(0))
					return iRetVal;

				//Step 2: Check Return value
				if(iRetVal != 1) 
				{                    
					MessageBox.Show(sMsg,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return iRetVal;
				}
				if(oDsUsers == null || oDsUsers.Tables.Count.Equals(0))
				{
					// Same M_4083 message, with call-site number 1600041.
					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_4083"), 1600041, true),oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return iRetVal;
				}
				// Same key and binding as FillTreelistUsers, so the report button reads a filtered
				// list in the same way.
				oDsUsers.Tables[0].PrimaryKey	= new DataColumn[] {oDsUsers.Tables[0].Columns["LOGIN_NAME"]};
				grdUsers.DataSource             = oDsUsers.Tables[0].DefaultView;
				
				Cursor.Current = Cursors.Default;
				// Clearing the box raises its CheckedChanged handler only if it was checked. That
				// handler writes 0 into SELECTED on the rows just loaded, which already hold 0, so
				// the grid looks the same.
				chkUserSelect.Checked = false;
			}
			catch(Exception oExce)
			{
                
				try
				{
					oTools.ErrorLog(oExce.ToString(),oExce.Message,"",this.Name,"Security");
				}
				catch{}
				MessageBox.Show(oExce.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				iRetVal	= -1;
			}
			return iRetVal;
		}
		#endregion

		#region FillComboUserGroup
		/// <summary>
		/// Fills cboUserGroup with every group plus a trailing "&lt;ALL&gt;" entry and selects that
		/// entry. It returns 1 once the combo is bound, the GetData status when the query fails or
		/// yields no table, and -1 after an exception. It uses a local DataSet, so the groups grid
		/// is not affected.
		/// </summary>
		public int FillComboUserGroup()
		{
			int iRetVal								= -1;
			string sMsg								= "";
			string[] sSql							= new string[1];
			DataSet oDsTempUserGroup				= new DataSet();
			
			try
			{
				//STEP 1:Get User Groups
				sSql[0]			= "*, SELECT GROUP_CODE,GROUP_DESC FROM USER_GROUP_MSTR";
				// A failing status is checked before the table, unlike the grid fill methods, so
				// an empty but valid table still gets the "<ALL>" row.
				iRetVal	= oTools.GetData(oTools.Native, sSql, ref oDsTempUserGroup, ref sMsg);
				//Step 2: Check Return value
				if(iRetVal != 1) 
				{
					MessageBox.Show(sMsg,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return iRetVal;
				}
				if(oDsTempUserGroup == null || oDsTempUserGroup.Tables.Count.Equals(0))
				{
					// Same M_4083 message, with call-site number 1600042.
					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_4083"), 1600042, true),oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return iRetVal;
				}
				// Insert an "all entry" in to the end of  the table
				DataRow oRowNew					= oDsTempUserGroup.Tables[0].NewRow();
				// The appended row holds GROUP_CODE 0. FilterUser never parses this value, because
				// it tests the displayed "<ALL>" text first.
				oRowNew["GROUP_CODE"]			= 0;
				oRowNew["GROUP_DESC"]			= "<ALL>";
				// Rows.Add places the row last, which is why the selection below uses the last
				// index.
				oDsTempUserGroup.Tables[0].Rows.Add(oRowNew);
				// Accepting the added row makes it look like a loaded row to the binding.
				oDsTempUserGroup.AcceptChanges();
				//Fill Combo
				cboUserGroup.DataSource			= oDsTempUserGroup.Tables[0];
				cboUserGroup.ValueMember		= "GROUP_CODE";
				cboUserGroup.DisplayMember		= "GROUP_DESC";
				//Set "All" as the the default group
				if (cboUserGroup.Items.Count > 0)
				{
					// Rows.Count - 1 is the index of the appended "<ALL>" row. With three groups
					// the table has four rows, so index 3 is selected. The binding keeps the
					// query's row order, and that ordering is what puts "<ALL>" last.
					cboUserGroup.SelectedIndex	= oDsTempUserGroup.Tables[0].Rows.Count - 1;
				}
			}
			catch(Exception oExce)
			{
                
				try
				{
					oTools.ErrorLog(oExce.ToString(),oExce.Message,"",this.Name,"Security");
				}
				catch{}
				MessageBox.Show(oExce.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				iRetVal	= -1;
				return iRetVal;
			}
			// Reached only when no early return or exception happened, so 1 here means the combo
			// was bound.
			iRetVal = 1;
			return iRetVal;
		}
		#endregion

		#region fGetDate
		/// <summary>
		/// Returns the date string from oTools.GetDate. A status other than 1 shows the message
		/// GetData-style and still returns whatever sDate holds. An exception is logged and shown,
		/// and the literal "Error" is returned in place of a date.
		/// </summary>
		public string fGetDate()
		{
			int iStatus												= -1;
			string sMsg												= "";
			string sDate											= "";
			string sErrorReturn										= "Error";
			
			try
			{
				// GetDate writes the date and any message through its ref arguments. Only the
				// status decides whether the message is shown.
				iStatus = oTools.GetDate(ref sDate,ref sMsg);
				if (iStatus != 1)
				{
                    MessageBox.Show( sMsg,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				}
			}
			catch(Exception oExce)
			{
                
				try
				{
					oTools.ErrorLog(oExce.ToString(),oExce.Message,"",this.Name,"Security");
				}
				catch{}
				MessageBox.Show(oExce.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return sErrorReturn;

			}
			return sDate;			
		}
		#endregion


		#region Form Events
		/// <summary>
		/// Runs when the form first loads. It checks admin access, fills the combo and both grids,
		/// registers the form with CWEIManager, and for object type 0 shows or hides the
		/// report-type panel. Exceptions are logged and shown. The finally block clears the status
		/// text and cursor on every path, including the early return.
		/// </summary>
		private void frmSelectionWindow_Load(object sender, System.EventArgs e)
		{
			// The parameterless oTools.Msg() call in the finally block clears this status text.
			oTools.Msg("Initilising...");
			Cursor.Current				= Cursors.WaitCursor;
			int iRetVal					= -1;
			string sMsg					= "";
			
			try
			{
                // Fixing the splitter keeps the report-type panel at its designed size. Below, the
                // panel is only shown or collapsed.
                spcMain.IsSplitterFixed = true;
				// A second Tools object is built over the same tool object to ask GetAdminAccess
				// about the logged-in user. A result of 0 disables the filter, report and save
				// buttons but still loads the lists. A result of -1 shows a message and stops
				// loading. Any other value leaves the buttons enabled.
				iRetVal		= new Tools(ref this.oTools).GetAdminAccess(this.oTools.LoginName, ref sMsg);
				if (iRetVal == 0)
				{
					btnFilter.Enabled			= false;
					btnGenerateReport.Enabled	= false;
					btnsaveUsr.Enabled			= false;
				}
				if(iRetVal == -1)
				{
					// The message from GetAdminAccess is formatted with call-site number 1600047.
					// Returning here skips every fill, so the combo and both grids stay empty.
					MessageBox.Show(oTools.GetMessage(sMsg.ToString(), 1600047, true),oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}
				
				tpGroup.Select();
				
				// The combo is filled first, then the users, then the groups. Each call shows its
				// own errors and none of their return values is checked, so a failure in one list
				// does not stop the others from loading.
				FillComboUserGroup();
				FillTreelistUsers();
				FillTreelistUserGroup();

				if(iRetVal == -1)
				{
					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1063"), 1600048, true),oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
					return;
				}

                CWEIManager oCWEIManager = null;
                object o = null;

                oCWEIManager = new CWEIManager(ref oTools);
                o = this;
                string sModuleName = string.Empty;
                // Initialise receives the executing module's file name, this form's name, and the
                // form itself as an object by reference. It also writes a module name back through
                // sModuleName.
                int nStatus = oCWEIManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref o, ref sModuleName);

                // Only object type 0 looks at the genealogy child count. Every other object type
                // collapses the report-type panel in the else branch.
                if (iObjectType == 0)
                {
                    DataSet dsDisableReportPanel = new DataSet();
                    string[] sSQLParam = new string[1];
                    string sMessageParam = string.Empty;
                    int iRetValParam = -1;
                    int iCount = -1;

                    //Check number of children
                    sSQLParam[0] = "*,SELECT COUNT(*) LEVELCOUNT FROM GENEALOGY WHERE PARENT_GENO_KEY = " + iGENO_KEY.ToString();
                    // Any status other than -1 is accepted here, which is looser than the fill
                    // methods' test for exactly 1. A failed query leaves iCount at its starting
                    // -1.
                    iRetValParam = oTools.GetData(oTools.Native, sSQLParam, ref dsDisableReportPanel, ref sMessageParam);
                    if (iRetValParam != -1)
                    {
                        if (dsDisableReportPanel != null && dsDisableReportPanel.Tables.Count > 0 && dsDisableReportPanel.Tables[0].Rows.Count > 0)
                        {
                            // TryParse sets iCount to 0 when LEVELCOUNT cannot be parsed. When no
                            // table or row comes back, this line is skipped and iCount stays at
                            // -1.
                            int.TryParse(dsDisableReportPanel.Tables[0].Rows[0]["LEVELCOUNT"].ToString(), out iCount);
                        }
                    }
                    // A node with at least one child hides the report-type choice. With 0
                    // children, or with -1 when the count could not be read, the panel is shown.
                    // For example, LEVELCOUNT 3 collapses Panel1, while LEVELCOUNT 0 shows it and
                    // checks rdoGenealogy.
                    if(iCount >= 1)
					    spcMain.Panel1Collapsed	= true; 
                    else
                    {
                        spcMain.Panel1Collapsed = false;
                        // Checking rdoGenealogy clears rdoObject in the same group box, so the
                        // level sent to GET_SECURITY_STATUS starts at 0 until the user picks
                        // rdoObject.
                        rdoGenealogy.Checked    = true;
                    }
                }
                else
                    spcMain.Panel1Collapsed = true;
			}
			catch(Exception oExce)
			{
				try
				{
					oTools.ErrorLog(oExce.ToString(),oExce.Message,"",this.Name,"Security");
				}
				catch{}
				MessageBox.Show(oExce.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Warning);
			}
			finally
			{
				// Clears the status text set at the start of the handler.
				oTools.Msg();
				Cursor.Current			= Cursors.Default;
			}
		}
		
		#endregion

		#region Button events
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			Close();
		}
        
		/// <summary>
		/// Builds the selection from the active tab, runs the matching report procedure and shows
		/// its rows in frmSecStatusReport. On the user tab it first replaces the rows for this
		/// MAC_ID in SEC_MASTER_SECURITY_LIST with one row per ticked login. A failed batch, a
		/// failed query or an empty result is raised as an exception, logged and shown as an
		/// information message. An empty grid or an empty selection returns before any query runs.
		/// </summary>
		private void btnGenerateReport_Click(object sender, System.EventArgs e)
		{
			// Ends up as one quoted, comma-joined list of group codes. On the user tab it is set
			// to '-1' instead.
			string sCurrentGroupCode			= string.Empty;
            // Ends up as the comma-joined list of ticked logins. On the group tab it holds two
            // single quotes.
            string sLogin_Name                  = string.Empty;
			string[] sSQL						= new string[1];
			string sMsg							= string.Empty;
			int iRetVal							= -1;
			DataSet oDsGetSecurityStatus		= new DataSet();
            DataSet oDsLevelDesc                = new DataSet();
            DataRow[] drLevelDesc               = null;

            // Holds each ticked login on its own for the per-row INSERT statements. sLogin_Name
            // holds the same logins as one comma list.
            List<string> lstLoginNames              = new List<string>();
            // Filled only on the user tab, where it keys the list rows. The master report call
            // also sends this value.
            string sMAC_ID                          = string.Empty;
            string[] sSQLAdd                        = null;
            string[] sMessageAdd                    = null;
            // Starts at 1 because slot 0 of the SQL batch holds the DELETE.
            int iIndexAdd = 1;
			
			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// Group mode runs when the group page is selected. Every other page falls into the
				// user branch.
				if (tcFunctionalSecurity.SelectedTab == tpGroup)
				{
                    // PostEditor commits a check box that is still being edited, so the Select
                    // below sees the latest tick.
                    gvGroups.PostEditor();
                    // RowCount counts the rows the view currently shows. An empty grid, or an auto
                    // filter that hides every row, returns here without a message, and the wait
                    // cursor set above is not reset on this path.
                    if ((grdGroups.DefaultView as DevExpress.XtraGrid.Views.Grid.GridView).RowCount == 0)
                    {
                        return;
                    }
					// Accepting changes keeps the SELECTED values and only clears the row states
					// before the rows are read.
					oDsGroup.Tables[0].AcceptChanges();
					// The check editor stores 1 for a tick, so this returns exactly the ticked
					// groups. Select runs on the table, not on the grid view, so ticked rows
					// hidden by the auto filter are included.
					DataRow[] drSelectedGroups	= oDsGroup.Tables[0].Select(" SELECTED = 1 ");
					if(drSelectedGroups != null && drSelectedGroups.Length > 0)
					{
						for(int iIndex = 0; iIndex < drSelectedGroups.Length; iIndex++)
						{
							// Each GROUP_CODE passes through oTools.CompileSQL and is followed by
							// a comma.
							sCurrentGroupCode			= sCurrentGroupCode + oTools.CompileSQL(drSelectedGroups[iIndex]["GROUP_CODE"].ToString()) + ",";
						}
					}
					// If no group is ticked, message M_2710 is shown and the handler stops before
					// any query.
					if(sCurrentGroupCode == string.Empty)
					{
                        MessageBox.Show(MsgManager.GetMessage("M_2710"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					// Cuts the trailing comma; the next line wraps the list in quotes as one SQL
					// literal. Ticks on codes 3 and 7 give "3,7," then "3,7" and finally '3,7'.
					sCurrentGroupCode				= sCurrentGroupCode.Substring(0, sCurrentGroupCode.Length - 1);
					sCurrentGroupCode				= "'" + sCurrentGroupCode + "'";

					// Group mode sends no login list. This text is placed inside the N'...'
					// wrapper of the GET_SECURITY_STATUS call.
					sLogin_Name						= "''";
				}
				else
				{
                    // Commits a user check box still being edited, so the Select below sees it.
                    gvUsers.PostEditor();
                    if ((grdUsers.DefaultView as DevExpress.XtraGrid.Views.Grid.GridView).RowCount == 0)
                    {
                        return;
                    }
					oDsUsers.Tables[0].AcceptChanges();
					// Same 1/0 filter as the group branch. It reads the user table, so rows hidden
					// by the grid's auto filter still count if they are ticked.
					DataRow[] drSelectedUsers	= oDsUsers.Tables[0].Select(" SELECTED = 1 ");
					if(drSelectedUsers != null && drSelectedUsers.Length > 0)
					{
						for(int iIndex = 0; iIndex < drSelectedUsers.Length; iIndex++)
						{
							// Each login, after CompileSQL, is added to the comma list for the
							// procedure and to lstLoginNames for the list table inserts.
							sLogin_Name				= sLogin_Name + oTools.CompileSQL(drSelectedUsers[iIndex]["LOGIN_NAME"].ToString()) + ",";
                            lstLoginNames.Add(oTools.CompileSQL(drSelectedUsers[iIndex]["LOGIN_NAME"].ToString()));
						}
					}
					// The list count decides whether anything was ticked. If nothing was, message
					// M_2712 is shown and the handler stops.
					if(!(lstLoginNames.Count > 0))
					{
                        MessageBox.Show(MsgManager.GetMessage("M_2712"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
						return;
					}
					// Removes the trailing comma. For logins that CompileSQL returns as a and b,
					// the text becomes a,b and is later sent as N'a,b'.
					sLogin_Name						= sLogin_Name.Substring(0, sLogin_Name.Length - 1);
					// User mode sends '-1' as the group list. The same -1 is written into
					// GROUP_CODE of each list row below.
					sCurrentGroupCode				= "'-1'";

                    if (lstLoginNames.Count > 0)
                    {
                        // The batch holds one DELETE plus one INSERT per login. Three ticked
                        // logins give four statements, at indexes 0 to 3. The message array has
                        // the same length for ExecuteSQL's per-statement output.
                        sSQLAdd = new string[lstLoginNames.Count + 1];
                        sMessageAdd = new string[lstLoginNames.Count + 1];
                        // The value from GetMAC_ID keys the list rows. The DELETE therefore
                        // removes only rows with this key, such as those left by an earlier run,
                        // before the new set is inserted.
                        sMAC_ID = oTools.GetMAC_ID();


                        // The DELETE comes first in the batch, so the inserts that follow are the
                        // only rows left for this MAC_ID.
                        sSQLAdd[0] = @"DELETE FROM SEC_MASTER_SECURITY_LIST WHERE MAC_ID=N'" + sMAC_ID + "'";

                        foreach (string sLoginName in lstLoginNames)
                        {
                            // Each INSERT stores one login with GROUP_CODE -1 and the same MAC_ID
                            // as the DELETE, both as N-prefixed literals.
                            sSQLAdd[iIndexAdd] = @"INSERT INTO SEC_MASTER_SECURITY_LIST " +
                                                 "(LOGIN_NAME,GROUP_CODE,MAC_ID) " +
                                                 " VALUES ( N'" + sLoginName + "',-1, N'" + sMAC_ID + "')";
                            iIndexAdd++;
                        }
                        // ExecuteSQL runs the whole array. A result of 0 or less throws with sMsg,
                        // which skips the report and lands in the catch below.
                        if (oTools.ExecuteSQL(oTools.Native, sSQLAdd, ref sMessageAdd, ref sMsg) <= 0)
                        {
                            throw new Exception(sMsg);
                        }
                    }

				}
                // Master objects outside workflow use GET_MASTER_SECURITY_REPORT. That procedure
                // is given the MAC_ID, the group list and the master id, but no login list. Every
                // other combination uses GET_SECURITY_STATUS.
                if (iObjectType == (int)Shared.Enumerators.Objects.Master && !IsWF)
                {
                    // Single quotes in sMasterID are doubled so the value stays one N'...'
                    // literal. sMAC_ID is only assigned on the user tab.
                    sSQL[0] = "*, GET_MASTER_SECURITY_REPORT  N'" + sMAC_ID + "'," + sCurrentGroupCode + ", N'" + sMasterID.ToString().Replace("'", "''") + "'";
                }
                else
                {
                    int iSelectedLevel = 0;
                    // The level is 1 when rdoObject is checked and 0 otherwise, which includes the
                    // case where the report-type panel is collapsed.
                    if (rdoObject.Checked) iSelectedLevel = 1;

                    if (iSelectedLevel < 0)
                    {
                        throw new Exception("Please select type of report");
                    }
                    // Arguments in order: object type, login list, group list, genealogy key,
                    // level. In user mode with logins a and b, type 2, key 15 and level 0, the
                    // text after the leading marker is GET_SECURITY_STATUS 2, N'a,b','-1',15,0.
                    sSQL[0] = "*, GET_SECURITY_STATUS " + iObjectType.ToString() + ", N'" + sLogin_Name + "'," + sCurrentGroupCode + "," + iGENO_KEY.ToString() + "," + iSelectedLevel.ToString();
                }
				// Runs whichever procedure text was built above. The result goes into a local
				// DataSet, which is passed on to the report form.
				iRetVal							= oTools.GetData(oTools.Native, sSQL, ref oDsGetSecurityStatus, ref sMsg);
				// Any status other than 1 becomes an exception carrying sMsg, so the catch below
				// logs it and shows it.
				if(iRetVal != 1)
					throw new Exception(sMsg);
                // Without a first table that has rows, the else branch raises "Rights are not
                // specified for the selected list." as an exception.
                if (oDsGetSecurityStatus != null && oDsGetSecurityStatus.Tables.Count > 0 && oDsGetSecurityStatus.Tables[0].Rows.Count > 0)
                {
                    //Retain Left Join If condition of Master_id for backward compatibility
                    if (oDsGetSecurityStatus.Tables[0].Columns.Contains("MASTER_ID"))
                    {
                        // When the result has a MASTER_ID column, the fixed master list from
                        // AddMastersToList supplies a name for each key. If that list comes back
                        // empty, the Module column keeps the procedure's values.
                        AddMastersToList(ref oDsLevelDesc, ref sMsg);
                        if (oDsLevelDesc != null && oDsLevelDesc.Tables.Count > 0 && oDsLevelDesc.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow drOriginal in oDsGetSecurityStatus.Tables[0].Rows)
                            {
                                // MASTER_ID is parsed to Int32 and matched on MASTER_KEY. When a
                                // key appears in more than one list row, as 125 does, the first
                                // row added wins. A MASTER_ID with no matching row leaves Module
                                // unchanged.
                                drLevelDesc = oDsLevelDesc.Tables[0].Select("MASTER_KEY=" + Convert.ToInt32(drOriginal["MASTER_ID"].ToString()).ToString());
                                if (drLevelDesc != null && drLevelDesc.Length > 0)
                                {
                                    // The result must also contain a Module column for this
                                    // assignment. The cell is overwritten with the list's
                                    // LEVEL_DESCRIPTION text, including any trailing space.
                                    drOriginal["Module"] = drLevelDesc[0]["LEVEL_DESCRIPTION"].ToString();
                                }
                            }
                        }
                    }

                    // MASTER_ID is removed only after the lookup above has used it, so the table
                    // handed to frmSecStatusReport does not include it.
                    if (oDsGetSecurityStatus.Tables[0].Columns.Contains("MASTER_ID"))
                    {
                        oDsGetSecurityStatus.Tables[0].Columns.Remove("MASTER_ID");
                    }
                    // The "Convert to PDF" column, when the procedure returns one, is also removed
                    // before the hand-off.
                    if (oDsGetSecurityStatus.Tables[0].Columns.Contains("Convert to PDF"))
                    {
                        oDsGetSecurityStatus.Tables[0].Columns.Remove("Convert to PDF");
                    }
                    // ShowDialog blocks until the report window closes. The wait cursor is reset
                    // only after it returns.
                    new frmSecStatusReport(ref oTools, oDsGetSecurityStatus).ShowDialog();
                }
				else
					throw new Exception("Rights are not specified for the selected list."); 
                Cursor.Current = Cursors.Default;
			}
			catch(Exception oExce)
			{
                // Reset first, so the error message does not appear under the wait cursor.
                Cursor.Current = Cursors.Default;
				try
				{
					oTools.ErrorLog(oExce.ToString(),oExce.Message,"",this.Name,"Security");
				}
				catch{}
				// Errors here use the information icon, unlike the warning icon used by the fill
				// methods.
				MessageBox.Show(oExce.Message,oTools.ApplicationName,MessageBoxButtons.OK,MessageBoxIcon.Information);
			}
			finally
			{
	            // Only local references are cleared here. The DataSets built in this handler are
	            // not disposed.
	            drLevelDesc = null;
	            sSQLAdd = null;
	            sMessageAdd = null;
	            lstLoginNames = null;
			}
		}
        
		/// <summary>
		/// Within this form, this is where FilterUser runs. Picking another group in the combo
		/// changes nothing until this button is clicked.
		/// </summary>
		private void btnFilter_Click(object sender, System.EventArgs e)
		{
			FilterUser();
		}
        
        /// <summary>
        /// Sets SELECTED to 1 or 0 on every row of the user table to match the box, then accepts
        /// the change so the bulk edit leaves no pending row states. Any exception is swallowed
        /// without a message.
        /// </summary>
        private void chkUserSelect_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Loops over the table rather than the grid view, so rows hidden by the auto
                // filter are ticked or cleared too.
                foreach (DataRow oRow in oDsUsers.Tables[0].Rows)
                {
                    oRow["SELECTED"] = chkUserSelect.Checked ? 1 : 0;
                }
                oDsUsers.AcceptChanges();
                Cursor.Current = Cursors.Default;
            }
            catch { }
        }
        
        /// <summary>
        /// Same bulk update as the user box, applied to every row of the group table.
        /// </summary>
        private void chkGroupSelect_CheckedChanged(object sender, System.EventArgs e)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // Rows hidden by the grid's auto filter are changed as well, and they count as
                // selected when the report runs.
                foreach (DataRow oRow in oDsGroup.Tables[0].Rows)
                {
                    oRow["SELECTED"] = chkGroupSelect.Checked ? 1 : 0;
                }
                oDsGroup.AcceptChanges();
                Cursor.Current = Cursors.Default;
            }
            catch { }
        }
		#endregion Button events

        #region Helpers
        /// <summary>
        /// Sets the wait cursor and restores the default straight away. No data is reloaded when
        /// the user switches between the group and user pages.
        /// </summary>
        private void tcFunctionalSecurity_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Replaces oDsGenealogy with a new DataSet that holds one table of master screens. The
        /// table has a level -1 root, level 0 headings and level 1 entries, each with a MASTER_KEY
        /// and a LEVEL_DESCRIPTION. btnGenerateReport looks up report MASTER_ID values here to fill
        /// the Module column. Certification, ideation and part blocks are added only when the
        /// matching oTools flag equals 1. On error the message is shown and logged, and the rows
        /// added so far stay in oDsGenealogy.
        /// </summary>
        private void AddMastersToList(ref DataSet oDsGenealogy, ref string AddMastersMsg)
        {
            // Counts rows as they are added. It is raised before the root row, so the root counts
            // as 1.
            int genealogyRowIndex = 0;
            int objectLevelNumber = 0;
            int MasterKey = 0;
            try
            {
                // CREATE TABLE STRUCTURE TO GET THE ADDED MASTERS
                oDsGenealogy = new DataSet();
                DataTable oDtGenealogy = new DataTable();
                // The table is added empty as Tables[0]. Every later line addresses Tables[0]
                // directly.
                oDsGenealogy.Tables.Add(oDtGenealogy);

                // ADD THE REQUIRED COLUMNS
                oDsGenealogy.Tables[0].Columns.Add("OBJECT", typeof(Int32));
                // MASTER_KEY is Int32, so the caller's "MASTER_KEY=" filter compares numbers.
                // LEVEL_DESCRIPTION is the text copied into the report's Module column.
                oDsGenealogy.Tables[0].Columns.Add("LEVEL_NUMBER", typeof(Int32));
                oDsGenealogy.Tables[0].Columns.Add("LEVEL_CODE", typeof(System.String));
                oDsGenealogy.Tables[0].Columns.Add("MASTER_KEY", typeof(Int32));
                oDsGenealogy.Tables[0].Columns.Add("LEVEL_DESCRIPTION", typeof(System.String));

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Masters)
                objectLevelNumber = 1;
                DataRow oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // LEVEL_NUMBER -1 is used only by this root row. Headings use 0 and entries use 1,
                // and rows follow their heading in insertion order.
                oDrGenealogyMaster["LEVEL_NUMBER"] = -1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Masters";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Masters";
                oDrGenealogyMaster["MASTER_KEY"] = Enumerators.MastersDetails.Master;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                // Accepting after each row leaves every row unchanged. The lookup only reads
                // values, so this has no effect on what the report shows.
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Change Management)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Change Management is the first level 0 heading, with key 1. Keys 21 to 24, 15
                // and 113 follow it as its entries.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Change Management";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Change Management";
                oDrGenealogyMaster["MASTER_KEY"] = 1;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                objectLevelNumber = genealogyRowIndex;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Cause Code Master)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                // Both texts end with a space. Only the description reaches the report, so the
                // Module cell shows the trailing space as well.
                oDrGenealogyMaster["LEVEL_CODE"] = "Cause Code Master ";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Cause Code Master ";
                // Key 21 is the first of the Change Management entries. The caller matches on this
                // number, not on the text.
                oDrGenealogyMaster["MASTER_KEY"] = 21;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(CR Narration Master)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Change Request Narrations";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Change Request Narrations";
                // Key 22 follows in sequence. Row order does not affect lookups, which use only
                // the key.
                oDrGenealogyMaster["MASTER_KEY"] = 22;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(CR Category Master)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "CP Category Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "CP Category Master";
                // Key 23, under the code text "CP Category Master".
                oDrGenealogyMaster["MASTER_KEY"] = 23;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Defects and NCR)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Defects and NCR";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Defects and NCR";
                // Keys inside a heading are not sorted. Here 15 and 113 come after 23, so lookups
                // depend on the key and never on row position.
                oDrGenealogyMaster["MASTER_KEY"] = 15;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Defect Category)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Defect Category ";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Defect Category ";
                // Defect Category keeps a trailing space in both code and description.
                oDrGenealogyMaster["MASTER_KEY"] = 113;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Reason for Change Master)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Reason for Change";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Reason for Change";
                // Key 24 closes the Change Management group.
                oDrGenealogyMaster["MASTER_KEY"] = 24;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Risk)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Risk is a level 0 heading with key 14. Keys 108 to 112, added out of numeric
                // order, are its entries.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Risk";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Risk";
                oDrGenealogyMaster["MASTER_KEY"] = 14;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();
                MasterKey = 14;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Category Master)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Category ";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Category ";
                // Category, key 108, is stored with a trailing space in its description.
                oDrGenealogyMaster["MASTER_KEY"] = 108;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Cause Master)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Cause";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Cause";
                oDrGenealogyMaster["MASTER_KEY"] = 109;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Consequence Master)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Consequence";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Consequence";
                // Keys 112, 110 and 111 follow in that order under Risk.
                oDrGenealogyMaster["MASTER_KEY"] = 112;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Source Master)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Source";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Source";
                oDrGenealogyMaster["MASTER_KEY"] = 110;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Probability)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Probability";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Probability";
                oDrGenealogyMaster["MASTER_KEY"] = 111;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Checklist)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Checklist is a level 0 heading with key 2. Its two entries take their keys from
                // Enumerators.MastersDetails instead of literal numbers.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Checklist";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Checklist";
                oDrGenealogyMaster["MASTER_KEY"] = 2;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();
                objectLevelNumber = genealogyRowIndex;
                MasterKey = 2;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Masters!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Checklists";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Checklists";
                // The key comes from Enumerators.MastersDetails.Checklist. Its numeric value is
                // defined in the Shared library.
                oDrGenealogyMaster["MASTER_KEY"] = Enumerators.MastersDetails.Checklist;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Checkpoints!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "List of Checkpoints";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "List of Checkpoints";
                // The key comes from Enumerators.MastersDetails.Checkpoint.
                oDrGenealogyMaster["MASTER_KEY"] = Enumerators.MastersDetails.Checkpoint;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // The CRMS heading, key 3, and its entries, keys 27 to 29, exist only when
                // IntegrateCertification is 1. When they are absent, a report MASTER_ID of 27
                // finds no row and keeps the procedure's Module text.
                if (oTools.IntegrateCertification == 1)
                {
                    // ADD ROW(Node(!CRMS!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                    oDrGenealogyMaster["LEVEL_CODE"] = "CRMS";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "CRMS";
                    oDrGenealogyMaster["MASTER_KEY"] = 3;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    objectLevelNumber = genealogyRowIndex;
                    MasterKey = 3;

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Item Characteristic master!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Item Characteristic Master";
                    // The description has a trailing space that the code does not. The report
                    // shows the description.
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Item Characteristic Master ";
                    oDrGenealogyMaster["MASTER_KEY"] = 27;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Link Master!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Item Classification Characteristic Link Master";
                    // The description again carries a trailing space. Matching is by key 28, so
                    // this does not affect the lookup.
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Item Classification Characteristic Link Master ";
                    oDrGenealogyMaster["MASTER_KEY"] = 28;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Record Master!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Record Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Record Master";
                    oDrGenealogyMaster["MASTER_KEY"] = 29;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;
                }

                // ADD ROW(Custom Characteristics)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Custom Characteristics is a level 0 heading with key 4. Keys 30, 31, 32, 81, 34
                // and 35 follow it as entries.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Custom Characteristics";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Custom Characteristics";
                oDrGenealogyMaster["MASTER_KEY"] = 4;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                objectLevelNumber = genealogyRowIndex;
                MasterKey = 4;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Characteristics!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Characteristics";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Characteristics";
                oDrGenealogyMaster["MASTER_KEY"] = 30;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Characteristics Security !))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Characteristics Security ";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Characteristics Security ";
                // Key 31, with a trailing space in both texts.
                oDrGenealogyMaster["MASTER_KEY"] = 31;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Characteristics - Class Link!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Class-Characteristics Link ";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Class-Characteristics Link ";
                oDrGenealogyMaster["MASTER_KEY"] = 32;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Class-Characteristics Values)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Class-Characteristics Values ";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Class-Characteristics Values ";
                // Key 81 sits between 32 and 34 in row order. The numbers need not be contiguous
                // inside a heading.
                oDrGenealogyMaster["MASTER_KEY"] = 81;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Class!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Classes";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Classes";
                oDrGenealogyMaster["MASTER_KEY"] = 34;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Object - Class!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Object-Class Link";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Object-Class Link";
                // Key 35 is the last Custom Characteristics entry.
                oDrGenealogyMaster["MASTER_KEY"] = 35;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Document Masters)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Document is a level 0 heading with key 5. Keys 36 to 43 follow in order as its
                // entries.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Document";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Document";
                oDrGenealogyMaster["MASTER_KEY"] = 5;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                objectLevelNumber = genealogyRowIndex;
                MasterKey = 5;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Approval Requirement Code!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Approval Requirement Code";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Approval Requirement Code";
                oDrGenealogyMaster["MASTER_KEY"] = 36;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Approval Status Code!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Approval Status Code";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Approval Status Code";
                // Key 37, one of the Document entries from 36 to 43.
                oDrGenealogyMaster["MASTER_KEY"] = 37;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Association Purpose!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Association Purpose";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Association Purpose";
                oDrGenealogyMaster["MASTER_KEY"] = 38;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Internal Status Code!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Internal Status Code";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Internal Status Code";
                oDrGenealogyMaster["MASTER_KEY"] = 39;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Life Cycle Code!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Life Cycle Status";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Life Cycle Status";
                // Key 40. The code text "Life Cycle Status" is used as-is for both texts.
                oDrGenealogyMaster["MASTER_KEY"] = 40;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Link File Type!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Link File Type";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Link File Type";
                oDrGenealogyMaster["MASTER_KEY"] = 41;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Sheet Sizes!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Sheet Sizes";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Sheet Sizes";
                oDrGenealogyMaster["MASTER_KEY"] = 42;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Document Doc Templates!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Document Template Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Document Template Master";
                // Key 43 is the last Document entry.
                oDrGenealogyMaster["MASTER_KEY"] = 43;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // The Ideation heading, key 13, and its entries, keys 75 to 77, are added only
                // when IntegrateBlog is 1.
                if (oTools.IntegrateBlog == 1)
                {
                    // ADD ROW(Blog)
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Ideation";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Ideation";
                    oDrGenealogyMaster["MASTER_KEY"] = 13;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    MasterKey = 13;
                    objectLevelNumber = genealogyRowIndex;

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(!BlogCategory!)
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Categories ";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Categories ";
                    oDrGenealogyMaster["MASTER_KEY"] = 75;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Rating Criteria!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Rating Criterias ";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Rating Criterias ";
                    // Key 76; both texts end with a space.
                    oDrGenealogyMaster["MASTER_KEY"] = 76;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Rating Criteria Group!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Rating Criteria Groups";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Rating Criteria Groups";
                    // Key 77 closes the Ideation block.
                    oDrGenealogyMaster["MASTER_KEY"] = 77;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;
                    MasterKey = 0;
                }

                // ADD ROW(Number Generation Masters)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Number Generation is a level 0 heading with key 6. Its entries are keys 44 and
                // 45.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Number Generation";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Number Generation";
                oDrGenealogyMaster["MASTER_KEY"] = 6;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                objectLevelNumber = genealogyRowIndex;
                MasterKey = 6;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Block Master!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Block Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Block Master";
                oDrGenealogyMaster["MASTER_KEY"] = 44;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Numbering Template!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Numbering Template Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Numbering Template Master";
                // Key 45, the Numbering Template Master entry.
                oDrGenealogyMaster["MASTER_KEY"] = 45;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Others)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Others is a level 0 heading with key 7 and the longest group. In order, its keys
                // are 46 to 48, 74, 49, 50, 118, 51, 52, then 82 and 83 when parts are on, then 53
                // to 55, 86, 120, 56, 78, 79, 87, 114, 115, 125, 124, 125, 126 and 127.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Others";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Others";
                oDrGenealogyMaster["MASTER_KEY"] = 7;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                objectLevelNumber = genealogyRowIndex;
                MasterKey = 7;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Action  Point!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Action Point Master ";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Action Point Master ";
                // Key 46; both texts end with a space.
                oDrGenealogyMaster["MASTER_KEY"] = 46;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Action Type!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Action Type Master";
                // Only the description has the trailing space. The report shows "Action Type
                // Master " with it.
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Action Type Master ";
                oDrGenealogyMaster["MASTER_KEY"] = 47;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Activity Master!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Activity Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Activity Master";
                oDrGenealogyMaster["MASTER_KEY"] = 48;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Configurable Report Template Master!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Configurable Report Template Master ";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Configurable Report Template Master ";
                // Key 74 appears before 49 in row order.
                oDrGenealogyMaster["MASTER_KEY"] = 74;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Custom Template!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Custom Report Template Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Custom Report Template Master ";
                oDrGenealogyMaster["MASTER_KEY"] = 49;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Disciplines!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Disciplines Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Disciplines Master";
                oDrGenealogyMaster["MASTER_KEY"] = 50;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Meeting Type!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Meeting Type Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Meeting Type Master";
                // Key 118 sits among keys in the 50s.
                oDrGenealogyMaster["MASTER_KEY"] = 118;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Comments!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "List of Comments";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "List of Comments";
                oDrGenealogyMaster["MASTER_KEY"] = 51;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Print Security!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Print Purpose Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Print Purpose Master";
                oDrGenealogyMaster["MASTER_KEY"] = 52;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // Plant Master and Plant Attribute Master, keys 82 and 83, sit under Others and
                // are added only when IntegratePart is 1.
                if (oTools.IntegratePart == 1)
                {
                    // ADD ROW(Node(!Plant!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Plant Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Plant Master";
                    oDrGenealogyMaster["MASTER_KEY"] = 82;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Plant Attribute!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Plant Attribute Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Plant Attribute Master";
                    oDrGenealogyMaster["MASTER_KEY"] = 83;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;
                }

                // ADD ROW(Node(!Revision Series!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Revision Series";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Revision Series";
                // Key 53 resumes the Others entries after the optional plant rows.
                oDrGenealogyMaster["MASTER_KEY"] = 53;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Transmittal Template!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Transmittal Template Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Transmittal Template Master";
                oDrGenealogyMaster["MASTER_KEY"] = 54;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Type !))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Type Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Type Master";
                oDrGenealogyMaster["MASTER_KEY"] = 55;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Distribution List!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Distribution List Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Distribution List Master";
                oDrGenealogyMaster["MASTER_KEY"] = 86;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!RFI Type!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "RFI Type Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "RFI Type Master";
                // Key 120, between 86 and 56 in row order.
                oDrGenealogyMaster["MASTER_KEY"] = 120;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!UOM!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Unit of Measure Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Unit of Measure Master";
                oDrGenealogyMaster["MASTER_KEY"] = 56;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Notification Calendar!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                // The code has a double space and the description a trailing space. Lookups match
                // on key 78, so neither text affects matching.
                oDrGenealogyMaster["LEVEL_CODE"] = "Notification  Calendar Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Notification Calendar Master ";
                oDrGenealogyMaster["MASTER_KEY"] = 78;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Mail Template!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Mail Template";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Mail Template";
                // Key 79, the Mail Template entry.
                oDrGenealogyMaster["MASTER_KEY"] = 79;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Submittal Document Type!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Submittal Document Type";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Submittal Document Type";
                oDrGenealogyMaster["MASTER_KEY"] = 87;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Specialisation!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Specialisation";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Specialisation";
                oDrGenealogyMaster["MASTER_KEY"] = 114;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Location!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Location";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Location";
                oDrGenealogyMaster["MASTER_KEY"] = 115;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Workflow Block Purpose!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Workflow Block Purpose";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Workflow Block Purpose";
                // First row with key 125.
                oDrGenealogyMaster["MASTER_KEY"] = 125;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!BOQ Type!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "BOQ TypeMaster";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "BOQ TypeMaster";
                // Key 124 comes between the two rows that both use 125.
                oDrGenealogyMaster["MASTER_KEY"] = 124;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Forward Purpose!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Forward Purpose Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Forward Purpose Master";
                // Second row with key 125. A Select on MASTER_KEY=125 returns both rows and
                // btnGenerateReport takes the first, so "Workflow Block Purpose" is what the
                // report shows for 125.
                oDrGenealogyMaster["MASTER_KEY"] = 125;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!TimeZone!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "TimeZone Master";
                // The description is written without the space that LEVEL_CODE has; the report
                // shows "TimeZoneMaster".
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "TimeZoneMaster";
                oDrGenealogyMaster["MASTER_KEY"] = 126;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Additions And Deductions!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Additions And Deductions";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Additions And Deductions";
                // Key 127 is the last entry under Others.
                oDrGenealogyMaster["MASTER_KEY"] = 127;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // Part is a level 0 heading with key 8 and entries 57 to 59. It is added only when
                // IntegratePart is 1.
                if (oTools.IntegratePart == 1)
                {
                    // ADD ROW(Part Masters)
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Part";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Part";
                    oDrGenealogyMaster["MASTER_KEY"] = 8;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    objectLevelNumber = genealogyRowIndex;
                    MasterKey = 8;

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Type!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Part Type Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Part Type Master";
                    // Key 57, the first Part entry.
                    oDrGenealogyMaster["MASTER_KEY"] = 57;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Shape!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Shape Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Shape Master";
                    oDrGenealogyMaster["MASTER_KEY"] = 58;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Source!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Source Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Source Master";
                    oDrGenealogyMaster["MASTER_KEY"] = 59;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;
                }

                // This block tests the same IntegratePart flag as the Part block above, so Product
                // Structure, key 9, with entries 60 to 63, appears only when the Part block does.
                if (oTools.IntegratePart == 1)
                {
                    // ADD ROW(PartList Masters)
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Product Structure";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Product Structure";
                    oDrGenealogyMaster["MASTER_KEY"] = 9;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    objectLevelNumber = genealogyRowIndex;
                    MasterKey = 9;

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!BomGroup!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "BOM Group Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "BOM Group Master";
                    oDrGenealogyMaster["MASTER_KEY"] = 60;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!BomUsage!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "BOM Usage Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "BOM Usage Master";
                    oDrGenealogyMaster["MASTER_KEY"] = 61;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Conversion Type!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Conversion Type Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Conversion Type Master";
                    // Key 62, the Conversion Type Master entry.
                    oDrGenealogyMaster["MASTER_KEY"] = 62;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!SubItemSeries!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Sub Item Series Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Sub Item Series Master";
                    oDrGenealogyMaster["MASTER_KEY"] = 63;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;
                }

                // ADD ROW(!Project Masters!)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Project is a level 0 heading with key 10. Its entries are keys 64 to 66.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Project";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Project";
                oDrGenealogyMaster["MASTER_KEY"] = 10;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                objectLevelNumber = genealogyRowIndex;
                MasterKey = 10;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Position!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Project Position Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Project Position Master";
                oDrGenealogyMaster["MASTER_KEY"] = 64;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Type!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Project Type Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Project Type Master";
                oDrGenealogyMaster["MASTER_KEY"] = 65;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!System!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "System Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "System Master";
                oDrGenealogyMaster["MASTER_KEY"] = 66;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(!Masters List!)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Resources is a level 0 heading with key 11. Its entries are keys 67 to 71.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Resources";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Resources";
                oDrGenealogyMaster["MASTER_KEY"] = 11;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                objectLevelNumber = genealogyRowIndex;
                MasterKey = 11;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Contacts!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Customers";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Customers";
                oDrGenealogyMaster["MASTER_KEY"] = 67;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Meeting Boards!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Meeting Boards ";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Meeting Boards ";
                // Key 68; both texts end with a space.
                oDrGenealogyMaster["MASTER_KEY"] = 68;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Other Units!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Other Unit";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Other Unit";
                oDrGenealogyMaster["MASTER_KEY"] = 69;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!TimeSheetApprover!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Timesheet Approvers";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Timesheet Approvers";
                // Key 70, the Timesheet Approvers entry.
                oDrGenealogyMaster["MASTER_KEY"] = 70;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Vendors!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Vendors";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Vendors";
                oDrGenealogyMaster["MASTER_KEY"] = 71;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Scheduling)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Scheduling is the last level 0 heading, with key 12. Its entries are keys 72 and
                // 73.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Scheduling";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Scheduling";
                oDrGenealogyMaster["MASTER_KEY"] = 12;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                objectLevelNumber = genealogyRowIndex;
                MasterKey = 12;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(!Task Genealogy!)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Task Genealogy";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Task Genealogy";
                oDrGenealogyMaster["MASTER_KEY"] = 72;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(!BreakDownCategory!)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "WBS Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "WBS Master";
                // Key 73 is the final row of the list.
                oDrGenealogyMaster["MASTER_KEY"] = 73;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;
                // Every row was already accepted as it was added, so the DataSet ends with no
                // pending changes.
                oDsGenealogy.AcceptChanges();
            }
            catch (Exception oExce)
            {
                // The message is shown before logging. Rows added before the failure stay in
                // oDsGenealogy, and the caller still uses them.
                MessageBox.Show(oExce.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                try
                {
                    // Logged with "AddMastersToList" as the location and "Document" as the module
                    // text, unlike the "Security" module text used elsewhere in this form.
                    oTools.ErrorLog(oExce.ToString(), oExce.Message, "AddMastersToList", this.Name, "Document");
                }
                catch { }
            }
        }

        /// <summary>
        /// Builds a master list like AddMastersToList, but adds its table to the DataSet the caller
        /// passes in instead of replacing it. It returns 1 on success, or -1 after showing the
        /// error; no log entry is written. The caller must pass a DataSet that is not null. If that
        /// DataSet already has a table, Tables[0] below refers to the earlier table, so the columns
        /// and rows go there.
        /// </summary>
        private int AddMastersToList1(ref DataSet oDsGenealogy, ref string AddMastersMsg)
        {
            // Counts rows as they are added; it starts at 0 and is raised before the root row.
            int genealogyRowIndex = 0;
            int objectLevelNumber = 0;
            try
            {
                // CREATE TABLE STRUCTURE TO GET THE ADDED MASTERS
                DataTable oDtGenealogy = new DataTable();
                // Added to the caller's DataSet. Only when that DataSet was empty does this table
                // become Tables[0].
                oDsGenealogy.Tables.Add(oDtGenealogy);

                // ADD THE REQUIRED COLUMNS
                oDsGenealogy.Tables[0].Columns.Add("OBJECT", typeof(Int32));
                // Same columns and types as in AddMastersToList. Adding them to a table that
                // already has these names would throw and return -1.
                oDsGenealogy.Tables[0].Columns.Add("LEVEL_NUMBER", typeof(Int32));
                oDsGenealogy.Tables[0].Columns.Add("LEVEL_CODE", typeof(System.String));
                oDsGenealogy.Tables[0].Columns.Add("MASTER_KEY", typeof(Int32));
                oDsGenealogy.Tables[0].Columns.Add("LEVEL_DESCRIPTION", typeof(System.String));

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Masters)
                objectLevelNumber = 1;
                DataRow oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // The root row again has LEVEL_NUMBER -1, with its key taken from
                // Enumerators.MastersDetails.Master.
                oDrGenealogyMaster["LEVEL_NUMBER"] = -1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Masters";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Masters";
                oDrGenealogyMaster["MASTER_KEY"] = Enumerators.MastersDetails.Master;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Change Management)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Change Management heading, key 1. Keys 21 to 24 follow as its entries.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Change Management";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Change Management";
                oDrGenealogyMaster["MASTER_KEY"] = 1;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                objectLevelNumber = genealogyRowIndex;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Cause Code Master)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Cause Code Master ";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Cause Code Master ";
                oDrGenealogyMaster["MASTER_KEY"] = 21;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(CR Narration Master)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Change Request Narrations";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Change Request Narrations";
                oDrGenealogyMaster["MASTER_KEY"] = 22;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(CR Category Master)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                // Key 23 is stored here as "CR Category Master".
                oDrGenealogyMaster["LEVEL_CODE"] = "CR Category Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "CR Category Master";
                oDrGenealogyMaster["MASTER_KEY"] = 23;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Reason for Change Master)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Reason for Change";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Reason for Change";
                // Key 24 closes the Change Management entries in this list.
                oDrGenealogyMaster["MASTER_KEY"] = 24;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Checklist)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Checklist heading, key 2. Its two entries take their keys from
                // Enumerators.MastersDetails.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Checklist";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Checklist";
                oDrGenealogyMaster["MASTER_KEY"] = 2;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();
                objectLevelNumber = genealogyRowIndex;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Masters!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Checklists";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Checklists";
                oDrGenealogyMaster["MASTER_KEY"] = Enumerators.MastersDetails.Checklist;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Checkpoints!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "List of Checkpoints";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "List of Checkpoints";
                oDrGenealogyMaster["MASTER_KEY"] = Enumerators.MastersDetails.Checkpoint;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // The CRMS block, keys 3 and 27 to 29, depends on IntegrateCertification being 1,
                // as in the other list.
                if (oTools.IntegrateCertification == 1)
                {
                    // ADD ROW(Node(!CRMS!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                    oDrGenealogyMaster["LEVEL_CODE"] = "CRMS";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "CRMS";
                    oDrGenealogyMaster["MASTER_KEY"] = 3;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    objectLevelNumber = genealogyRowIndex;

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Item Characteristic master!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Item Characteristic Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Item Characteristic Master ";
                    oDrGenealogyMaster["MASTER_KEY"] = 27;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Link Master!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Item Classification Characteristic Link Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Item Classification Characteristic Link Master ";
                    oDrGenealogyMaster["MASTER_KEY"] = 28;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Record Master!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Record Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Record Master";
                    oDrGenealogyMaster["MASTER_KEY"] = 29;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;
                }

                // ADD ROW(Custom Characteristics)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Custom Characteristics heading, key 4. Its entries are keys 30, 31, 32, 34 and
                // 35.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Custom Characteristics";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Custom Characteristics";
                oDrGenealogyMaster["MASTER_KEY"] = 4;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                objectLevelNumber = genealogyRowIndex;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Characteristics!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Characteristics";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Characteristics";
                oDrGenealogyMaster["MASTER_KEY"] = 30;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Characteristics Security !))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Characteristics Security ";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Characteristics Security ";
                oDrGenealogyMaster["MASTER_KEY"] = 31;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Characteristics - Class Link!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Class-Characteristics Link ";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Class-Characteristics Link ";
                oDrGenealogyMaster["MASTER_KEY"] = 32;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Class!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Classes";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Classes";
                oDrGenealogyMaster["MASTER_KEY"] = 34;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Object - Class!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Object-Class Link";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Object-Class Link";
                oDrGenealogyMaster["MASTER_KEY"] = 35;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Document Masters)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Document heading, key 5. Keys 36 to 43 follow as its entries.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Document";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Document";
                oDrGenealogyMaster["MASTER_KEY"] = 5;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                objectLevelNumber = genealogyRowIndex;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Approval Requirement Code!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Approval Requirement Code";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Approval Requirement Code";
                oDrGenealogyMaster["MASTER_KEY"] = 36;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Approval Status Code!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Approval Status Code";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Approval Status Code";
                oDrGenealogyMaster["MASTER_KEY"] = 37;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Association Purpose!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Association Purpose";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Association Purpose";
                oDrGenealogyMaster["MASTER_KEY"] = 38;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Internal Status Code!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Internal Status Code";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Internal Status Code";
                oDrGenealogyMaster["MASTER_KEY"] = 39;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Life Cycle Code!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Life Cycle Status";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Life Cycle Status";
                oDrGenealogyMaster["MASTER_KEY"] = 40;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Link File Type!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Link File Type";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Link File Type";
                oDrGenealogyMaster["MASTER_KEY"] = 41;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Sheet Sizes!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Sheet Sizes";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Sheet Sizes";
                oDrGenealogyMaster["MASTER_KEY"] = 42;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Document Doc Templates!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Document Template Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Document Template Master";
                oDrGenealogyMaster["MASTER_KEY"] = 43;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Number Generation!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Number Generation heading, key 6, placed straight after the Document entries.
                // Its entries are keys 44 and 45.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Number Generation";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Number Generation";
                oDrGenealogyMaster["MASTER_KEY"] = 6;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                objectLevelNumber = genealogyRowIndex;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Block Master!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Block Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Block Master";
                oDrGenealogyMaster["MASTER_KEY"] = 44;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Numbering Template!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                // Key 45 is stored here as "Template Master".
                oDrGenealogyMaster["LEVEL_CODE"] = "Template Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Template Master";
                oDrGenealogyMaster["MASTER_KEY"] = 45;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Others)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Others heading, key 7. Its entries are keys 46 to 48, 74, 49, 50, 51, 52, 53,
                // 54, 55 and 56.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Others";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Others";
                oDrGenealogyMaster["MASTER_KEY"] = 7;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                objectLevelNumber = genealogyRowIndex;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Action  Point!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Action Point Master ";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Action Point Master ";
                oDrGenealogyMaster["MASTER_KEY"] = 46;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Action Type!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Action Type Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Action Type Master ";
                oDrGenealogyMaster["MASTER_KEY"] = 47;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Activity Master!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Activity Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Activity Master";
                oDrGenealogyMaster["MASTER_KEY"] = 48;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Configurable Report Template Master!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Configurable Report Template Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Configurable Report Template Master ";
                oDrGenealogyMaster["MASTER_KEY"] = 74;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Custom Template!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Custom Report Template Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Custom Report Template Master ";
                oDrGenealogyMaster["MASTER_KEY"] = 49;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Disciplines!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Disciplines Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Disciplines Master";
                oDrGenealogyMaster["MASTER_KEY"] = 50;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Comments!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "List of Comments";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "List of Comments";
                oDrGenealogyMaster["MASTER_KEY"] = 51;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Print Security!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Print Purpose Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Print Purpose Master";
                oDrGenealogyMaster["MASTER_KEY"] = 52;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Revision Series!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Revision Series";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Revision Series";
                oDrGenealogyMaster["MASTER_KEY"] = 53;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Transmittal Template!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Transmittal Template Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Transmittal Template Master";
                oDrGenealogyMaster["MASTER_KEY"] = 54;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Transmittal Type !))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Transmittal Type Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Transmittal Type Master";
                // Key 55 is stored here as "Transmittal Type Master".
                oDrGenealogyMaster["MASTER_KEY"] = 55;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!UOM!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Unit of Measure Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Unit of Measure Master";
                oDrGenealogyMaster["MASTER_KEY"] = 56;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // The Part heading, key 8, with entries 57 to 59, depends on IntegratePart being
                // 1.
                if (oTools.IntegratePart == 1)
                {
                    // ADD ROW(Part Masters)
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Part";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Part";
                    oDrGenealogyMaster["MASTER_KEY"] = 8;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    objectLevelNumber = genealogyRowIndex;

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Type!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Part Type Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Part Type Master";
                    oDrGenealogyMaster["MASTER_KEY"] = 57;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Shape!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Shape Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Shape Master";
                    oDrGenealogyMaster["MASTER_KEY"] = 58;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Source!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Source Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Source Master";
                    oDrGenealogyMaster["MASTER_KEY"] = 59;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;
                }

                // A second IntegratePart test adds Product Structure, key 9, with entries 60 to
                // 63.
                if (oTools.IntegratePart == 1)
                {
                    // ADD ROW(PartList Masters)
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Product Structure";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Product Structure";
                    oDrGenealogyMaster["MASTER_KEY"] = 9;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    objectLevelNumber = genealogyRowIndex;

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!BomGroup!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "BOM Group Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "BOM Group Master";
                    oDrGenealogyMaster["MASTER_KEY"] = 60;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!BomUsage!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "BOM Usage Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "BOM Usage Master";
                    oDrGenealogyMaster["MASTER_KEY"] = 61;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Conversion Type!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Conversion Type Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Conversion Type Master";
                    oDrGenealogyMaster["MASTER_KEY"] = 62;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!SubItemSeries!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Sub Item Series Master";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Sub Item Series Master";
                    oDrGenealogyMaster["MASTER_KEY"] = 63;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;
                }

                // ADD ROW(!Project Masters!)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Project heading, key 10. Its entries are keys 64 to 66.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Project";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Project";
                oDrGenealogyMaster["MASTER_KEY"] = 10;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                objectLevelNumber = genealogyRowIndex;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Position!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Project Position Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Project Position Master";
                oDrGenealogyMaster["MASTER_KEY"] = 64;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Type!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Project Type Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Project Type Master";
                oDrGenealogyMaster["MASTER_KEY"] = 65;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!System!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "System Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "System Master";
                oDrGenealogyMaster["MASTER_KEY"] = 66;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(!Masters List!)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Resources heading, key 11. Its entries are keys 67 to 71.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Resources";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Resources";
                oDrGenealogyMaster["MASTER_KEY"] = 11;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                objectLevelNumber = genealogyRowIndex;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Contacts!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Customers";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Customers";
                oDrGenealogyMaster["MASTER_KEY"] = 67;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Meeting Boards!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Meeting Boards ";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Meeting Boards ";
                oDrGenealogyMaster["MASTER_KEY"] = 68;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Other Units!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Other Unit";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Other Unit";
                oDrGenealogyMaster["MASTER_KEY"] = 69;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!TimeSheetApprover!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Timesheet Approvers";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Timesheet Approvers";
                oDrGenealogyMaster["MASTER_KEY"] = 70;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Node(!Vendors!))
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Vendors";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Vendors";
                oDrGenealogyMaster["MASTER_KEY"] = 71;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(Scheduling)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Scheduling heading, key 12. Its entries are keys 72 and 73.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                oDrGenealogyMaster["LEVEL_CODE"] = "Scheduling";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Scheduling";
                oDrGenealogyMaster["MASTER_KEY"] = 12;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                objectLevelNumber = genealogyRowIndex;

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(!Task Genealogy!)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Task Genealogy";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Task Genealogy";
                oDrGenealogyMaster["MASTER_KEY"] = 72;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // ADD ROW(!BreakDownCategory!)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "WBS Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "WBS Master";
                oDrGenealogyMaster["MASTER_KEY"] = 73;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;

                // When IntegrateBlog is 1, the Ideation heading, key 13, is added after
                // Scheduling. Its entries are 75 "Categories", 76 "Rating Criteria Group" and 77
                // "Rating Criteria".
                if (oTools.IntegrateBlog == 1)
                {
                    // ADD ROW(Blog)
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 0;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Ideation";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Ideation";
                    oDrGenealogyMaster["MASTER_KEY"] = 13;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    objectLevelNumber = genealogyRowIndex;

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(!BlogCategory!)
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Categories";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Categories";
                    oDrGenealogyMaster["MASTER_KEY"] = 75;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Rating Criteria Group!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Rating Criteria Group";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Rating Criteria Group";
                    oDrGenealogyMaster["MASTER_KEY"] = 76;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;

                    // ADD ROW(Node(!Rating Criteria!))
                    oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                    oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                    oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                    oDrGenealogyMaster["LEVEL_CODE"] = "Rating Criteria";
                    oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Rating Criteria";
                    oDrGenealogyMaster["MASTER_KEY"] = 77;
                    oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                    oDsGenealogy.Tables[0].AcceptChanges();

                    // INCREMENT ROW INDEX
                    genealogyRowIndex += 1;
                }

                // ADD ROW(!Notification Calendar!)
                oDrGenealogyMaster = oDsGenealogy.Tables[0].NewRow();
                oDrGenealogyMaster["OBJECT"] = (Int32)Enumerators.Objects.Master;
                // Notification Calendar Master, key 78, is the last row. It is a level 1 row
                // following the entries of whichever heading came last, Scheduling or Ideation.
                oDrGenealogyMaster["LEVEL_NUMBER"] = 1;
                oDrGenealogyMaster["LEVEL_CODE"] = "Notification Calendar Master";
                oDrGenealogyMaster["LEVEL_DESCRIPTION"] = "Notification Calendar Master";
                oDrGenealogyMaster["MASTER_KEY"] = 78;
                oDsGenealogy.Tables[0].Rows.Add(oDrGenealogyMaster);
                oDsGenealogy.Tables[0].AcceptChanges();

                // INCREMENT ROW INDEX
                genealogyRowIndex += 1;
                // Every row was accepted as it was added, so this leaves nothing pending.
                oDsGenealogy.AcceptChanges();

                // Returned only after every row has been added. The catch returns -1 and keeps any
                // rows already added.
                return 1;
            }
            catch (Exception oExce)
            {
                // The error is shown with the information icon and is not written to the error
                // log.
                MessageBox.Show(oExce.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return -1;
            }
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Empty handler attached to the combo's SelectedIndexChanged event. Choosing a group
        /// changes nothing until the Filter button runs FilterUser.
        /// </summary>
        private void cboUserGroup_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
        #endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSelectionWindow));
			this.tcSecurity = new System.Windows.Forms.TabControl();
			this.tpUserGroup = new System.Windows.Forms.TabPage();
			this.btndeleteRight = new System.Windows.Forms.Button();
			this.xtlUserGroup = new DevExpress.XtraTreeList.TreeList();
			this.tcFunctionalSecurity = new System.Windows.Forms.TabControl();
			this.tpGroup = new System.Windows.Forms.TabPage();
			this.grdGroups = new DevExpress.XtraGrid.GridControl();
			this.gvGroups = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gcChk = new DevExpress.XtraGrid.Columns.GridColumn();
			this.rpiSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gcGroupCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gcGroupDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.chkGroupSelect = new System.Windows.Forms.CheckBox();
			this.tpUser = new System.Windows.Forms.TabPage();
			this.grdUsers = new DevExpress.XtraGrid.GridControl();
			this.gvUsers = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.panel2 = new System.Windows.Forms.Panel();
			this.chkUserSelect = new System.Windows.Forms.CheckBox();
			this.lblUserGroup = new System.Windows.Forms.Label();
			this.btnFilter = new System.Windows.Forms.Button();
			this.cboUserGroup = new System.Windows.Forms.ComboBox();
			this.btnGenerateReport = new System.Windows.Forms.Button();
			this.btnsaveUsr = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.pnlButtons = new System.Windows.Forms.Panel();
			this.rdoObject = new System.Windows.Forms.RadioButton();
			this.rdoGenealogy = new System.Windows.Forms.RadioButton();
			this.gpbReportType = new System.Windows.Forms.GroupBox();
			this.spcMain = new System.Windows.Forms.SplitContainer();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.pnlMain = new System.Windows.Forms.Panel();
			this.tpUserGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlUserGroup)).BeginInit();
			this.tcFunctionalSecurity.SuspendLayout();
			this.tpGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.rpiSelect)).BeginInit();
			this.tpUser.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdUsers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvUsers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
			this.panel2.SuspendLayout();
			this.pnlButtons.SuspendLayout();
			this.gpbReportType.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.spcMain)).BeginInit();
			this.spcMain.Panel1.SuspendLayout();
			this.spcMain.Panel2.SuspendLayout();
			this.spcMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			this.pnlMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// tcSecurity
			// 
			resources.ApplyResources(this.tcSecurity, "tcSecurity");
			this.tcSecurity.Name = "tcSecurity";
			this.tcSecurity.SelectedIndex = 0;
			// 
			// tpUserGroup
			// 
			this.tpUserGroup.Controls.Add(this.btndeleteRight);
			resources.ApplyResources(this.tpUserGroup, "tpUserGroup");
			this.tpUserGroup.Name = "tpUserGroup";
			// 
			// btndeleteRight
			// 
			resources.ApplyResources(this.btndeleteRight, "btndeleteRight");
			this.btndeleteRight.Name = "btndeleteRight";
			// 
			// xtlUserGroup
			// 
			resources.ApplyResources(this.xtlUserGroup, "xtlUserGroup");
			this.xtlUserGroup.Name = "xtlUserGroup";
			// 
			// tcFunctionalSecurity
			// 
			this.tcFunctionalSecurity.Controls.Add(this.tpGroup);
			this.tcFunctionalSecurity.Controls.Add(this.tpUser);
			resources.ApplyResources(this.tcFunctionalSecurity, "tcFunctionalSecurity");
			this.tcFunctionalSecurity.Name = "tcFunctionalSecurity";
			this.tcFunctionalSecurity.SelectedIndex = 0;
			this.tcFunctionalSecurity.SelectedIndexChanged += new System.EventHandler(this.tcFunctionalSecurity_SelectedIndexChanged);
			// 
			// tpGroup
			// 
			this.tpGroup.Controls.Add(this.chkGroupSelect);
			this.tpGroup.Controls.Add(this.grdGroups);
			resources.ApplyResources(this.tpGroup, "tpGroup");
			this.tpGroup.Name = "tpGroup";
			// 
			// grdGroups
			// 
			resources.ApplyResources(this.grdGroups, "grdGroups");
			this.grdGroups.MainView = this.gvGroups;
			this.grdGroups.Name = "grdGroups";
			this.grdGroups.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpiSelect});
			this.grdGroups.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvGroups});
			// 
			// gvGroups
			// 
			this.gvGroups.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcChk,
            this.gcGroupCode,
            this.gcGroupDesc});
			this.gvGroups.GridControl = this.grdGroups;
			this.gvGroups.Name = "gvGroups";
			this.gvGroups.OptionsView.ShowAutoFilterRow = true;
			this.gvGroups.OptionsView.ShowGroupPanel = false;
			this.gvGroups.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
			// 
			// gcChk
			// 
			resources.ApplyResources(this.gcChk, "gcChk");
			this.gcChk.ColumnEdit = this.rpiSelect;
			this.gcChk.FieldName = "SELECTED";
			this.gcChk.MaxWidth = 30;
			this.gcChk.Name = "gcChk";
			this.gcChk.OptionsColumn.AllowMove = false;
			this.gcChk.OptionsColumn.AllowSize = false;
			this.gcChk.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// rpiSelect
			// 
			resources.ApplyResources(this.rpiSelect, "rpiSelect");
			this.rpiSelect.Name = "rpiSelect";
			this.rpiSelect.ValueChecked = 1;
			this.rpiSelect.ValueUnchecked = 0;
			// 
			// gcGroupCode
			// 
			resources.ApplyResources(this.gcGroupCode, "gcGroupCode");
			this.gcGroupCode.FieldName = "GROUP_CODE";
			this.gcGroupCode.Name = "gcGroupCode";
			this.gcGroupCode.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gcGroupDesc
			// 
			resources.ApplyResources(this.gcGroupDesc, "gcGroupDesc");
			this.gcGroupDesc.FieldName = "GROUP_DESC";
			this.gcGroupDesc.Name = "gcGroupDesc";
			this.gcGroupDesc.OptionsColumn.AllowEdit = false;
			this.gcGroupDesc.OptionsColumn.AllowMove = false;
			this.gcGroupDesc.OptionsColumn.AllowSize = false;
			this.gcGroupDesc.OptionsColumn.ReadOnly = true;
			this.gcGroupDesc.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// chkGroupSelect
			// 
			resources.ApplyResources(this.chkGroupSelect, "chkGroupSelect");
			this.chkGroupSelect.Name = "chkGroupSelect";
			this.chkGroupSelect.UseVisualStyleBackColor = true;
			this.chkGroupSelect.CheckedChanged += new System.EventHandler(this.chkGroupSelect_CheckedChanged);
			// 
			// tpUser
			// 
			this.tpUser.Controls.Add(this.chkUserSelect);
			this.tpUser.Controls.Add(this.grdUsers);
			this.tpUser.Controls.Add(this.panel2);
			resources.ApplyResources(this.tpUser, "tpUser");
			this.tpUser.Name = "tpUser";
			// 
			// grdUsers
			// 
			resources.ApplyResources(this.grdUsers, "grdUsers");
			this.grdUsers.MainView = this.gvUsers;
			this.grdUsers.Name = "grdUsers";
			this.grdUsers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2});
			this.grdUsers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvUsers});
			// 
			// gvUsers
			// 
			this.gvUsers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn1,
            this.gridColumn2,
            this.gridColumn3});
			this.gvUsers.GridControl = this.grdUsers;
			this.gvUsers.Name = "gvUsers";
			this.gvUsers.OptionsView.ShowAutoFilterRow = true;
			this.gvUsers.OptionsView.ShowGroupPanel = false;
			this.gvUsers.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
			// 
			// gridColumn1
			// 
			resources.ApplyResources(this.gridColumn1, "gridColumn1");
			this.gridColumn1.ColumnEdit = this.repositoryItemCheckEdit2;
			this.gridColumn1.FieldName = "SELECTED";
			this.gridColumn1.MaxWidth = 30;
			this.gridColumn1.Name = "gridColumn1";
			this.gridColumn1.OptionsColumn.AllowMove = false;
			this.gridColumn1.OptionsColumn.AllowSize = false;
			this.gridColumn1.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// repositoryItemCheckEdit2
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
			this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
			this.repositoryItemCheckEdit2.ValueChecked = 1;
			this.repositoryItemCheckEdit2.ValueUnchecked = 0;
			// 
			// gridColumn2
			// 
			resources.ApplyResources(this.gridColumn2, "gridColumn2");
			this.gridColumn2.FieldName = "LOGIN_NAME";
			this.gridColumn2.Name = "gridColumn2";
			this.gridColumn2.OptionsColumn.AllowEdit = false;
			this.gridColumn2.OptionsColumn.AllowMove = false;
			this.gridColumn2.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridColumn3
			// 
			resources.ApplyResources(this.gridColumn3, "gridColumn3");
			this.gridColumn3.FieldName = "USER_NAME";
			this.gridColumn3.Name = "gridColumn3";
			this.gridColumn3.OptionsColumn.AllowEdit = false;
			this.gridColumn3.OptionsColumn.AllowMove = false;
			this.gridColumn3.OptionsColumn.AllowSize = false;
			this.gridColumn3.OptionsColumn.ReadOnly = true;
			this.gridColumn3.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.lblUserGroup);
			this.panel2.Controls.Add(this.btnFilter);
			this.panel2.Controls.Add(this.cboUserGroup);
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.Name = "panel2";
			// 
			// chkUserSelect
			// 
			resources.ApplyResources(this.chkUserSelect, "chkUserSelect");
			this.chkUserSelect.Name = "chkUserSelect";
			this.chkUserSelect.UseVisualStyleBackColor = true;
			this.chkUserSelect.CheckedChanged += new System.EventHandler(this.chkUserSelect_CheckedChanged);
			// 
			// lblUserGroup
			// 
			resources.ApplyResources(this.lblUserGroup, "lblUserGroup");
			this.lblUserGroup.Name = "lblUserGroup";
			// 
			// btnFilter
			// 
			resources.ApplyResources(this.btnFilter, "btnFilter");
			this.btnFilter.Name = "btnFilter";
			this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
			// 
			// cboUserGroup
			// 
			this.cboUserGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboUserGroup.FormattingEnabled = true;
			resources.ApplyResources(this.cboUserGroup, "cboUserGroup");
			this.cboUserGroup.Name = "cboUserGroup";
			this.cboUserGroup.SelectedIndexChanged += new System.EventHandler(this.cboUserGroup_SelectedIndexChanged);
			// 
			// btnGenerateReport
			// 
			resources.ApplyResources(this.btnGenerateReport, "btnGenerateReport");
			this.btnGenerateReport.Name = "btnGenerateReport";
			this.btnGenerateReport.Click += new System.EventHandler(this.btnGenerateReport_Click);
			// 
			// btnsaveUsr
			// 
			resources.ApplyResources(this.btnsaveUsr, "btnsaveUsr");
			this.btnsaveUsr.Name = "btnsaveUsr";
			// 
			// btnExit
			// 
			resources.ApplyResources(this.btnExit, "btnExit");
			this.btnExit.Name = "btnExit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// pnlButtons
			// 
			this.pnlButtons.Controls.Add(this.btnExit);
			this.pnlButtons.Controls.Add(this.btnGenerateReport);
			resources.ApplyResources(this.pnlButtons, "pnlButtons");
			this.pnlButtons.Name = "pnlButtons";
			// 
			// rdoObject
			// 
			resources.ApplyResources(this.rdoObject, "rdoObject");
			this.rdoObject.Name = "rdoObject";
			this.rdoObject.TabStop = true;
			this.rdoObject.UseVisualStyleBackColor = true;
			// 
			// rdoGenealogy
			// 
			resources.ApplyResources(this.rdoGenealogy, "rdoGenealogy");
			this.rdoGenealogy.Name = "rdoGenealogy";
			this.rdoGenealogy.TabStop = true;
			this.rdoGenealogy.UseVisualStyleBackColor = true;
			// 
			// gpbReportType
			// 
			this.gpbReportType.Controls.Add(this.rdoGenealogy);
			this.gpbReportType.Controls.Add(this.rdoObject);
			resources.ApplyResources(this.gpbReportType, "gpbReportType");
			this.gpbReportType.Name = "gpbReportType";
			this.gpbReportType.TabStop = false;
			// 
			// spcMain
			// 
			resources.ApplyResources(this.spcMain, "spcMain");
			this.spcMain.Name = "spcMain";
			// 
			// spcMain.Panel1
			// 
			this.spcMain.Panel1.Controls.Add(this.gpbReportType);
			// 
			// spcMain.Panel2
			// 
			this.spcMain.Panel2.Controls.Add(this.splitContainer2);
			// 
			// splitContainer2
			// 
			resources.ApplyResources(this.splitContainer2, "splitContainer2");
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.tcFunctionalSecurity);
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.pnlButtons);
			// 
			// pnlMain
			// 
			this.pnlMain.Controls.Add(this.spcMain);
			resources.ApplyResources(this.pnlMain, "pnlMain");
			this.pnlMain.Name = "pnlMain";
			// 
			// frmSelectionWindow
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.pnlMain);
			this.Controls.Add(this.btnsaveUsr);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmSelectionWindow";
			this.ShowInTaskbar = false;
			this.Load += new System.EventHandler(this.frmSelectionWindow_Load);
			this.tpUserGroup.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtlUserGroup)).EndInit();
			this.tcFunctionalSecurity.ResumeLayout(false);
			this.tpGroup.ResumeLayout(false);
			this.tpGroup.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.rpiSelect)).EndInit();
			this.tpUser.ResumeLayout(false);
			this.tpUser.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.grdUsers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvUsers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
			this.panel2.ResumeLayout(false);
			this.pnlButtons.ResumeLayout(false);
			this.gpbReportType.ResumeLayout(false);
			this.gpbReportType.PerformLayout();
			this.spcMain.Panel1.ResumeLayout(false);
			this.spcMain.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.spcMain)).EndInit();
			this.spcMain.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.pnlMain.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
