/*
 * Edits permission flags for each document category in a two-tab dialog. The first tab pairs a
 * category with a user group and reads or writes a row of SEC_DOC_UG; the second pairs a category
 * with a login name and works on SEC_DOC_UN. Selecting tree nodes runs a query, and the first row
 * it returns is mapped onto seventeen three-state checkboxes (1 checked, 2 indeterminate, other
 * numbers unchecked); when no row exists, every box is shown indeterminate. Saving turns the boxes
 * back into the public integer fields and checks whether the row exists, to choose between INSERT
 * and UPDATE, stamping the login name and a date from the tools object. The bflag field keeps the
 * tree click handlers idle until loading has run, and all database access, messages and error
 * logging go through the Shared.Tools instance given to the constructor.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using Shared;
using WMsg;

namespace WSecurity
{
	/// <summary>
	/// The dialog that owns both permission tabs. Its own methods build the SQL and map checkbox
	/// states, while the connection, message text, localisation, status text and error logging come
	/// from oTools.
	/// </summary>
	public class frmDocumentSecurity : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TabControl tcSecurity;
		private System.Windows.Forms.TabPage tpUserGroup;
		private System.Windows.Forms.TabPage tpUser;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnsaveUser;
		private System.Windows.Forms.Label lblDocCat;
		private System.Windows.Forms.GroupBox gboUser;
		private System.Windows.Forms.Button btnFilter;
		private System.Windows.Forms.Button btnSaveRight;
		private System.Windows.Forms.Label lblDocumentCat;
		private System.Windows.Forms.GroupBox gboSecuritySettings;
		private System.Windows.Forms.Button btnDeselect;
		private System.Windows.Forms.Button btnSelect;
		/// <summary>
		/// The seventeen three-state boxes added to splitContainer10 make up the group-tab panel.
		/// Not all of them carry the g prefix: chkHandleScanReq, chkSendPrintReq,
		/// chkApproveChangeReq and chkMaketrans belong to this tab too, as do chkgCancelCheckout
		/// and chkgViewSpector further down.
		/// </summary>
		private System.Windows.Forms.CheckBox chkgHandlePrintReq;
		private System.Windows.Forms.CheckBox chkHandleScanReq;
		private System.Windows.Forms.CheckBox chkSendPrintReq;
		private System.Windows.Forms.CheckBox chkgsendScanReq;
		private System.Windows.Forms.CheckBox chkgViewOldRevision;
		private System.Windows.Forms.CheckBox chkgBypassWF;
		private System.Windows.Forms.CheckBox chkgRaiseChangeReq;
		private System.Windows.Forms.CheckBox chkApproveChangeReq;
		private System.Windows.Forms.CheckBox chkgApproveDoc;
		private System.Windows.Forms.CheckBox chkgViewOriginal;
		private System.Windows.Forms.CheckBox chkgdelete;
		private System.Windows.Forms.CheckBox chkgcopy;
		private System.Windows.Forms.CheckBox chkgEdit;
		private System.Windows.Forms.CheckBox chkgAddDocuments;
		private System.Windows.Forms.Label lblListofUserGrp;
		private System.Windows.Forms.CheckBox chkMaketrans;
		private System.Windows.Forms.GroupBox gboSecurity;
		/// <summary>
		/// The seventeen three-state boxes added to splitContainer9 make up the user-tab panel.
		/// chkCancelCheckout, declared further down, is one of them, and chkmaketransmittal is
		/// hidden at load but still read and written like the others.
		/// </summary>
		private System.Windows.Forms.CheckBox chkmaketransmittal;
		private System.Windows.Forms.Button btndeselectall;
		private System.Windows.Forms.Button btnselectall;
		private System.Windows.Forms.CheckBox chkhandleprintrequest;
		private System.Windows.Forms.CheckBox chkHandleScanRequest;
		private System.Windows.Forms.CheckBox chkSendPrint;
		private System.Windows.Forms.CheckBox chkSendScan;
		private System.Windows.Forms.CheckBox chkOldRevision;
		private System.Windows.Forms.CheckBox chkBypassWF;
		private System.Windows.Forms.CheckBox chkRaiseChangeReq;
		private System.Windows.Forms.CheckBox chkChangeReq;
		private System.Windows.Forms.CheckBox chkApproveDoc;
		private System.Windows.Forms.CheckBox chkViewSpector;
		private System.Windows.Forms.CheckBox chkViewOriginal;
		private System.Windows.Forms.CheckBox chkDelete;
		private System.Windows.Forms.CheckBox chkCopy;
		private System.Windows.Forms.CheckBox chkEdit;
		private System.Windows.Forms.CheckBox chkAddDoc;
		private System.Windows.Forms.Label lblUserGroup;
		/// <summary>
		/// Group filter for the user list on the user tab. FillComboUserGroup binds it to
		/// GROUP_CODE values plus an extra &lt;ALL&gt; row whose code is 0, and btnFilter_Click
		/// tests for that code.
		/// </summary>
		private System.Windows.Forms.ComboBox cboUserGroup;
		/// <summary>
		/// Category tree of the group tab. The CATE_CODE of its first selected node is the category
		/// key for both reads and writes of SEC_DOC_UG.
		/// </summary>
		private DevExpress.XtraTreeList.TreeList xtlDocCategory;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCode;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCategory;
		/// <summary>
		/// Category tree of the user tab. It is filled by the same FillTreelistDocCategory, and its
		/// CATE_CODE is the category key for the SEC_DOC_UN rows.
		/// </summary>
		private DevExpress.XtraTreeList.TreeList xtlDocCat;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCateCode;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcCateDesc;
		/// <summary>
		/// User list of the user tab, bound to LOGIN_NAME and USER_NAME either for every user or
		/// for the members of one group. The first selected LOGIN_NAME keys SEC_DOC_UN.
		/// </summary>
		private DevExpress.XtraTreeList.TreeList xtlUser;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLoginName;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcUserName;
		/// <summary>
		/// Group list of the group tab. The first selected GROUP_CODE is converted to a number and
		/// used as USER_GROUP_ID in the SEC_DOC_UG queries.
		/// </summary>
		private DevExpress.XtraTreeList.TreeList xtlUserGroup;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcGroupCode;
		private DevExpress.XtraTreeList.Columns.TreeListColumn tlcGroupDesc;
		/// <summary>
		/// btnunSpecified sets every group-tab box indeterminate; btnunSP does the same for the
		/// user tab.
		/// </summary>
		private System.Windows.Forms.Button btnunSpecified;
		private System.Windows.Forms.Button btnunSP;
		private System.Windows.Forms.CheckBox chkgCancelCheckout;
		private System.Windows.Forms.CheckBox chkCancelCheckout;
		private System.Windows.Forms.CheckBox chkgViewSpector;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.SplitContainer splitContainer2;
		private System.Windows.Forms.SplitContainer splitContainer3;
		private System.Windows.Forms.SplitContainer splitContainer4;
		private System.Windows.Forms.SplitContainer splitContainer5;
		private System.Windows.Forms.SplitContainer splitContainer6;
		private System.Windows.Forms.SplitContainer splitContainer7;
		private System.Windows.Forms.SplitContainer splitContainer8;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private System.Windows.Forms.SplitContainer splitContainer9;
		private System.Windows.Forms.SplitContainer splitContainer10;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		/// <summary>
		/// Shared tools object received in the constructor. Every query, INSERT, UPDATE, message
		/// lookup, status text, localisation and error log in this form goes through it, so the
		/// form cannot load anything before the constructor has stored it.
		/// </summary>
		private Shared.Tools oTools;

		private System.ComponentModel.Container components = null;
		private System.Data.DataSet oDs = new DataSet();
		/// <summary>
		/// Gate for the tree click handlers. While it is false, clicks and selection changes leave
		/// the boxes alone. Load sets it after both group-tab trees are filled, the first tab
		/// Selected event sets it, and every AfterFocusNode handler sets it before forwarding.
		/// </summary>
		private bool bflag = false;
		/// <summary>
		/// Group-tab permission codes, one per checkbox, in the order the SEC_DOC_UG columns are
		/// written. fInsertCheckBoxValuesUserGrpSec fills them with 1, 2 or 0 just before
		/// fUserSecInsertion or fUserSecUpdation concatenates them into SQL, so their values are
		/// only current right after that call.
		/// </summary>
		public int iAdd = 0;
		public int iEdit = 0;
		public int iCopy = 0;
		public int iDelete = 0;
		public int iViewOriginal = 0;
		public int iViewSpector = 0;
		public int iApprove = 0;
		public int iApproveCr = 0;
		public int iRaiseCr = 0;
		public int iBypassWf = 0;
		public int iViewOldRev = 0;
		public int iSendSr = 0;
		public int isendPr = 0;
		public int iHandleSr = 0;
		public int iHandlePr = 0;
		public int iTrans = 0;
		public int iCancelCheckout = 0;
		/// <summary>
		/// User-tab counterparts of the fields above. fInsertCheckBoxValuesUserSec fills them just
		/// before fUserInsertion or fUserUpdation writes them to SEC_DOC_UN, in the same column
		/// order.
		/// </summary>
		public int iuAdd = 0;
		public int iuEdit = 0;
		public int iuCopy = 0;
		public int iuDelete = 0;
		public int iuViewOriginal = 0;
		public int iuViewSpector = 0;
		public int iuApprove = 0;
		public int iuApproveCr = 0;
		public int iuRaiseCr = 0;
		public int iuBypassWf = 0;
		public int iuViewOldRev = 0;
		public int iuSendSr = 0;
		public int iusendPr = 0;
		public int iuHandleSr = 0;
		public int iuHandlePr = 0;
		public int iuTrans = 0;
		public int iuCancelCheckout = 0;


		/// <summary>
		/// The caller's tools object is passed by reference and stored after the designer controls
		/// exist. No data is loaded here; that happens in the Load handler, which needs oTools to
		/// be set.
		/// </summary>
		public frmDocumentSecurity(ref Shared.Tools roTools)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            this.oTools = roTools;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are disposed only on an explicit Dispose, not from the finalizer
			// path, and the base form is then disposed in every case.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDocumentSecurity));
			this.tcSecurity = new System.Windows.Forms.TabControl();
			this.tpUserGroup = new System.Windows.Forms.TabPage();
			this.splitContainer2 = new System.Windows.Forms.SplitContainer();
			this.splitContainer4 = new System.Windows.Forms.SplitContainer();
			this.lblDocumentCat = new System.Windows.Forms.Label();
			this.xtlDocCategory = new DevExpress.XtraTreeList.TreeList();
			this.tlcCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcCategory = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.splitContainer3 = new System.Windows.Forms.SplitContainer();
			this.splitContainer5 = new System.Windows.Forms.SplitContainer();
			this.lblListofUserGrp = new System.Windows.Forms.Label();
			this.xtlUserGroup = new DevExpress.XtraTreeList.TreeList();
			this.tlcGroupCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcGroupDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.gboSecuritySettings = new System.Windows.Forms.GroupBox();
			this.splitContainer10 = new System.Windows.Forms.SplitContainer();
			this.chkgAddDocuments = new System.Windows.Forms.CheckBox();
			this.chkgCancelCheckout = new System.Windows.Forms.CheckBox();
			this.chkgEdit = new System.Windows.Forms.CheckBox();
			this.chkMaketrans = new System.Windows.Forms.CheckBox();
			this.chkgcopy = new System.Windows.Forms.CheckBox();
			this.chkgHandlePrintReq = new System.Windows.Forms.CheckBox();
			this.chkgdelete = new System.Windows.Forms.CheckBox();
			this.chkHandleScanReq = new System.Windows.Forms.CheckBox();
			this.chkgViewOriginal = new System.Windows.Forms.CheckBox();
			this.chkSendPrintReq = new System.Windows.Forms.CheckBox();
			this.chkgViewSpector = new System.Windows.Forms.CheckBox();
			this.chkgsendScanReq = new System.Windows.Forms.CheckBox();
			this.chkgApproveDoc = new System.Windows.Forms.CheckBox();
			this.chkgViewOldRevision = new System.Windows.Forms.CheckBox();
			this.chkApproveChangeReq = new System.Windows.Forms.CheckBox();
			this.chkgBypassWF = new System.Windows.Forms.CheckBox();
			this.chkgRaiseChangeReq = new System.Windows.Forms.CheckBox();
			this.btnDeselect = new System.Windows.Forms.Button();
			this.btnSelect = new System.Windows.Forms.Button();
			this.btnunSpecified = new System.Windows.Forms.Button();
			this.tpUser = new System.Windows.Forms.TabPage();
			this.splitContainer6 = new System.Windows.Forms.SplitContainer();
			this.splitContainer8 = new System.Windows.Forms.SplitContainer();
			this.lblDocCat = new System.Windows.Forms.Label();
			this.xtlDocCat = new DevExpress.XtraTreeList.TreeList();
			this.tlcCateCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcCateDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.splitContainer7 = new System.Windows.Forms.SplitContainer();
			this.gboUser = new System.Windows.Forms.GroupBox();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.cboUserGroup = new System.Windows.Forms.ComboBox();
			this.btnFilter = new System.Windows.Forms.Button();
			this.xtlUser = new DevExpress.XtraTreeList.TreeList();
			this.tlcLoginName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.tlcUserName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.lblUserGroup = new System.Windows.Forms.Label();
			this.gboSecurity = new System.Windows.Forms.GroupBox();
			this.splitContainer9 = new System.Windows.Forms.SplitContainer();
			this.chkAddDoc = new System.Windows.Forms.CheckBox();
			this.chkCancelCheckout = new System.Windows.Forms.CheckBox();
			this.chkEdit = new System.Windows.Forms.CheckBox();
			this.chkmaketransmittal = new System.Windows.Forms.CheckBox();
			this.chkCopy = new System.Windows.Forms.CheckBox();
			this.chkhandleprintrequest = new System.Windows.Forms.CheckBox();
			this.chkDelete = new System.Windows.Forms.CheckBox();
			this.chkHandleScanRequest = new System.Windows.Forms.CheckBox();
			this.chkViewOriginal = new System.Windows.Forms.CheckBox();
			this.chkSendPrint = new System.Windows.Forms.CheckBox();
			this.chkViewSpector = new System.Windows.Forms.CheckBox();
			this.chkSendScan = new System.Windows.Forms.CheckBox();
			this.chkApproveDoc = new System.Windows.Forms.CheckBox();
			this.chkOldRevision = new System.Windows.Forms.CheckBox();
			this.chkChangeReq = new System.Windows.Forms.CheckBox();
			this.chkBypassWF = new System.Windows.Forms.CheckBox();
			this.chkRaiseChangeReq = new System.Windows.Forms.CheckBox();
			this.btndeselectall = new System.Windows.Forms.Button();
			this.btnselectall = new System.Windows.Forms.Button();
			this.btnunSP = new System.Windows.Forms.Button();
			this.btnSaveRight = new System.Windows.Forms.Button();
			this.btnsaveUser = new System.Windows.Forms.Button();
			this.btnExit = new System.Windows.Forms.Button();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
			this.tcSecurity.SuspendLayout();
			this.tpUserGroup.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
			this.splitContainer2.Panel1.SuspendLayout();
			this.splitContainer2.Panel2.SuspendLayout();
			this.splitContainer2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).BeginInit();
			this.splitContainer4.Panel1.SuspendLayout();
			this.splitContainer4.Panel2.SuspendLayout();
			this.splitContainer4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlDocCategory)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).BeginInit();
			this.splitContainer3.Panel1.SuspendLayout();
			this.splitContainer3.Panel2.SuspendLayout();
			this.splitContainer3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).BeginInit();
			this.splitContainer5.Panel1.SuspendLayout();
			this.splitContainer5.Panel2.SuspendLayout();
			this.splitContainer5.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlUserGroup)).BeginInit();
			this.gboSecuritySettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer10)).BeginInit();
			this.splitContainer10.Panel1.SuspendLayout();
			this.splitContainer10.Panel2.SuspendLayout();
			this.splitContainer10.SuspendLayout();
			this.tpUser.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).BeginInit();
			this.splitContainer6.Panel1.SuspendLayout();
			this.splitContainer6.Panel2.SuspendLayout();
			this.splitContainer6.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer8)).BeginInit();
			this.splitContainer8.Panel1.SuspendLayout();
			this.splitContainer8.Panel2.SuspendLayout();
			this.splitContainer8.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlDocCat)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).BeginInit();
			this.splitContainer7.Panel1.SuspendLayout();
			this.splitContainer7.Panel2.SuspendLayout();
			this.splitContainer7.SuspendLayout();
			this.gboUser.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtlUser)).BeginInit();
			this.gboSecurity.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer9)).BeginInit();
			this.splitContainer9.Panel1.SuspendLayout();
			this.splitContainer9.Panel2.SuspendLayout();
			this.splitContainer9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tableLayoutPanel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// tcSecurity
			// 
			this.tcSecurity.Controls.Add(this.tpUserGroup);
			this.tcSecurity.Controls.Add(this.tpUser);
			resources.ApplyResources(this.tcSecurity, "tcSecurity");
			this.tcSecurity.Name = "tcSecurity";
			this.tcSecurity.SelectedIndex = 0;
			this.tcSecurity.Selected += new System.Windows.Forms.TabControlEventHandler(this.tcSecurity_Selected);
			// 
			// tpUserGroup
			// 
			this.tpUserGroup.Controls.Add(this.splitContainer2);
			resources.ApplyResources(this.tpUserGroup, "tpUserGroup");
			this.tpUserGroup.Name = "tpUserGroup";
			// 
			// splitContainer2
			// 
			resources.ApplyResources(this.splitContainer2, "splitContainer2");
			this.splitContainer2.Name = "splitContainer2";
			// 
			// splitContainer2.Panel1
			// 
			this.splitContainer2.Panel1.Controls.Add(this.splitContainer4);
			resources.ApplyResources(this.splitContainer2.Panel1, "splitContainer2.Panel1");
			// 
			// splitContainer2.Panel2
			// 
			this.splitContainer2.Panel2.Controls.Add(this.splitContainer3);
			// 
			// splitContainer4
			// 
			resources.ApplyResources(this.splitContainer4, "splitContainer4");
			this.splitContainer4.Name = "splitContainer4";
			// 
			// splitContainer4.Panel1
			// 
			this.splitContainer4.Panel1.Controls.Add(this.lblDocumentCat);
			// 
			// splitContainer4.Panel2
			// 
			this.splitContainer4.Panel2.Controls.Add(this.xtlDocCategory);
			// 
			// lblDocumentCat
			// 
			resources.ApplyResources(this.lblDocumentCat, "lblDocumentCat");
			this.lblDocumentCat.Name = "lblDocumentCat";
			// 
			// xtlDocCategory
			// 
			this.xtlDocCategory.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcCode,
            this.tlcCategory});
			resources.ApplyResources(this.xtlDocCategory, "xtlDocCategory");
			this.xtlDocCategory.Name = "xtlDocCategory";
			this.xtlDocCategory.OptionsBehavior.Editable = false;
			this.xtlDocCategory.OptionsMenu.EnableColumnMenu = false;
			this.xtlDocCategory.OptionsMenu.EnableFooterMenu = false;
			this.xtlDocCategory.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlDocCategory.OptionsView.ShowFocusedFrame = false;
			this.xtlDocCategory.OptionsView.ShowRoot = false;
			this.xtlDocCategory.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.xtlDocCategory_AfterFocusNode);
			this.xtlDocCategory.SelectionChanged += new System.EventHandler(this.xtlDocCategory_SelectionChanged);
			this.xtlDocCategory.Click += new System.EventHandler(this.xtlDocCategory_Click);
			// 
			// tlcCode
			// 
			resources.ApplyResources(this.tlcCode, "tlcCode");
			this.tlcCode.FieldName = "CATE_CODE";
			this.tlcCode.Name = "tlcCode";
			this.tlcCode.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcCode.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcCategory
			// 
			resources.ApplyResources(this.tlcCategory, "tlcCategory");
			this.tlcCategory.FieldName = "CATE_DESC";
			this.tlcCategory.Name = "tlcCategory";
			this.tlcCategory.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcCategory.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// splitContainer3
			// 
			resources.ApplyResources(this.splitContainer3, "splitContainer3");
			this.splitContainer3.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer3.Name = "splitContainer3";
			// 
			// splitContainer3.Panel1
			// 
			this.splitContainer3.Panel1.Controls.Add(this.splitContainer5);
			// 
			// splitContainer3.Panel2
			// 
			this.splitContainer3.Panel2.Controls.Add(this.gboSecuritySettings);
			resources.ApplyResources(this.splitContainer3.Panel2, "splitContainer3.Panel2");
			// 
			// splitContainer5
			// 
			resources.ApplyResources(this.splitContainer5, "splitContainer5");
			this.splitContainer5.Name = "splitContainer5";
			// 
			// splitContainer5.Panel1
			// 
			this.splitContainer5.Panel1.Controls.Add(this.lblListofUserGrp);
			resources.ApplyResources(this.splitContainer5.Panel1, "splitContainer5.Panel1");
			// 
			// splitContainer5.Panel2
			// 
			this.splitContainer5.Panel2.Controls.Add(this.xtlUserGroup);
			// 
			// lblListofUserGrp
			// 
			resources.ApplyResources(this.lblListofUserGrp, "lblListofUserGrp");
			this.lblListofUserGrp.Name = "lblListofUserGrp";
			// 
			// xtlUserGroup
			// 
			this.xtlUserGroup.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcGroupCode,
            this.tlcGroupDesc});
			resources.ApplyResources(this.xtlUserGroup, "xtlUserGroup");
			this.xtlUserGroup.Name = "xtlUserGroup";
			this.xtlUserGroup.OptionsBehavior.Editable = false;
			this.xtlUserGroup.OptionsMenu.EnableColumnMenu = false;
			this.xtlUserGroup.OptionsMenu.EnableFooterMenu = false;
			this.xtlUserGroup.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlUserGroup.OptionsView.ShowFocusedFrame = false;
			this.xtlUserGroup.OptionsView.ShowRoot = false;
			this.xtlUserGroup.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.xtlUserGroup_AfterFocusNode);
			this.xtlUserGroup.SelectionChanged += new System.EventHandler(this.xtlUserGroup_SelectionChanged);
			this.xtlUserGroup.Click += new System.EventHandler(this.xtlUserGroup_Click);
			// 
			// tlcGroupCode
			// 
			resources.ApplyResources(this.tlcGroupCode, "tlcGroupCode");
			this.tlcGroupCode.FieldName = "GROUP_CODE";
			this.tlcGroupCode.Name = "tlcGroupCode";
			this.tlcGroupCode.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcGroupCode.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcGroupDesc
			// 
			resources.ApplyResources(this.tlcGroupDesc, "tlcGroupDesc");
			this.tlcGroupDesc.FieldName = "GROUP_DESC";
			this.tlcGroupDesc.Name = "tlcGroupDesc";
			this.tlcGroupDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcGroupDesc.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gboSecuritySettings
			// 
			this.gboSecuritySettings.Controls.Add(this.splitContainer10);
			resources.ApplyResources(this.gboSecuritySettings, "gboSecuritySettings");
			this.gboSecuritySettings.Name = "gboSecuritySettings";
			this.gboSecuritySettings.TabStop = false;
			// 
			// splitContainer10
			// 
			resources.ApplyResources(this.splitContainer10, "splitContainer10");
			this.splitContainer10.Name = "splitContainer10";
			// 
			// splitContainer10.Panel1
			// 
			this.splitContainer10.Panel1.Controls.Add(this.chkgAddDocuments);
			this.splitContainer10.Panel1.Controls.Add(this.chkgCancelCheckout);
			this.splitContainer10.Panel1.Controls.Add(this.chkgEdit);
			this.splitContainer10.Panel1.Controls.Add(this.chkMaketrans);
			this.splitContainer10.Panel1.Controls.Add(this.chkgcopy);
			this.splitContainer10.Panel1.Controls.Add(this.chkgHandlePrintReq);
			this.splitContainer10.Panel1.Controls.Add(this.chkgdelete);
			this.splitContainer10.Panel1.Controls.Add(this.chkHandleScanReq);
			this.splitContainer10.Panel1.Controls.Add(this.chkgViewOriginal);
			this.splitContainer10.Panel1.Controls.Add(this.chkSendPrintReq);
			this.splitContainer10.Panel1.Controls.Add(this.chkgViewSpector);
			this.splitContainer10.Panel1.Controls.Add(this.chkgsendScanReq);
			this.splitContainer10.Panel1.Controls.Add(this.chkgApproveDoc);
			this.splitContainer10.Panel1.Controls.Add(this.chkgViewOldRevision);
			this.splitContainer10.Panel1.Controls.Add(this.chkApproveChangeReq);
			this.splitContainer10.Panel1.Controls.Add(this.chkgBypassWF);
			this.splitContainer10.Panel1.Controls.Add(this.chkgRaiseChangeReq);
			// 
			// splitContainer10.Panel2
			// 
			this.splitContainer10.Panel2.Controls.Add(this.btnDeselect);
			this.splitContainer10.Panel2.Controls.Add(this.btnSelect);
			this.splitContainer10.Panel2.Controls.Add(this.btnunSpecified);
			// 
			// chkgAddDocuments
			// 
			resources.ApplyResources(this.chkgAddDocuments, "chkgAddDocuments");
			this.chkgAddDocuments.Name = "chkgAddDocuments";
			this.chkgAddDocuments.ThreeState = true;
			// 
			// chkgCancelCheckout
			// 
			resources.ApplyResources(this.chkgCancelCheckout, "chkgCancelCheckout");
			this.chkgCancelCheckout.Name = "chkgCancelCheckout";
			this.chkgCancelCheckout.ThreeState = true;
			// 
			// chkgEdit
			// 
			resources.ApplyResources(this.chkgEdit, "chkgEdit");
			this.chkgEdit.Name = "chkgEdit";
			this.chkgEdit.ThreeState = true;
			// 
			// chkMaketrans
			// 
			resources.ApplyResources(this.chkMaketrans, "chkMaketrans");
			this.chkMaketrans.Name = "chkMaketrans";
			this.chkMaketrans.ThreeState = true;
			// 
			// chkgcopy
			// 
			resources.ApplyResources(this.chkgcopy, "chkgcopy");
			this.chkgcopy.Name = "chkgcopy";
			this.chkgcopy.ThreeState = true;
			// 
			// chkgHandlePrintReq
			// 
			resources.ApplyResources(this.chkgHandlePrintReq, "chkgHandlePrintReq");
			this.chkgHandlePrintReq.Name = "chkgHandlePrintReq";
			this.chkgHandlePrintReq.ThreeState = true;
			// 
			// chkgdelete
			// 
			resources.ApplyResources(this.chkgdelete, "chkgdelete");
			this.chkgdelete.Name = "chkgdelete";
			this.chkgdelete.ThreeState = true;
			// 
			// chkHandleScanReq
			// 
			resources.ApplyResources(this.chkHandleScanReq, "chkHandleScanReq");
			this.chkHandleScanReq.Name = "chkHandleScanReq";
			this.chkHandleScanReq.ThreeState = true;
			// 
			// chkgViewOriginal
			// 
			resources.ApplyResources(this.chkgViewOriginal, "chkgViewOriginal");
			this.chkgViewOriginal.Name = "chkgViewOriginal";
			this.chkgViewOriginal.ThreeState = true;
			// 
			// chkSendPrintReq
			// 
			resources.ApplyResources(this.chkSendPrintReq, "chkSendPrintReq");
			this.chkSendPrintReq.Name = "chkSendPrintReq";
			this.chkSendPrintReq.ThreeState = true;
			// 
			// chkgViewSpector
			// 
			resources.ApplyResources(this.chkgViewSpector, "chkgViewSpector");
			this.chkgViewSpector.Name = "chkgViewSpector";
			this.chkgViewSpector.ThreeState = true;
			// 
			// chkgsendScanReq
			// 
			resources.ApplyResources(this.chkgsendScanReq, "chkgsendScanReq");
			this.chkgsendScanReq.Name = "chkgsendScanReq";
			this.chkgsendScanReq.ThreeState = true;
			// 
			// chkgApproveDoc
			// 
			resources.ApplyResources(this.chkgApproveDoc, "chkgApproveDoc");
			this.chkgApproveDoc.Name = "chkgApproveDoc";
			this.chkgApproveDoc.ThreeState = true;
			// 
			// chkgViewOldRevision
			// 
			resources.ApplyResources(this.chkgViewOldRevision, "chkgViewOldRevision");
			this.chkgViewOldRevision.Name = "chkgViewOldRevision";
			this.chkgViewOldRevision.ThreeState = true;
			// 
			// chkApproveChangeReq
			// 
			resources.ApplyResources(this.chkApproveChangeReq, "chkApproveChangeReq");
			this.chkApproveChangeReq.Name = "chkApproveChangeReq";
			this.chkApproveChangeReq.ThreeState = true;
			// 
			// chkgBypassWF
			// 
			resources.ApplyResources(this.chkgBypassWF, "chkgBypassWF");
			this.chkgBypassWF.Name = "chkgBypassWF";
			this.chkgBypassWF.ThreeState = true;
			// 
			// chkgRaiseChangeReq
			// 
			resources.ApplyResources(this.chkgRaiseChangeReq, "chkgRaiseChangeReq");
			this.chkgRaiseChangeReq.Name = "chkgRaiseChangeReq";
			this.chkgRaiseChangeReq.ThreeState = true;
			// 
			// btnDeselect
			// 
			resources.ApplyResources(this.btnDeselect, "btnDeselect");
			this.btnDeselect.Name = "btnDeselect";
			this.btnDeselect.Click += new System.EventHandler(this.btnDeselect_Click);
			// 
			// btnSelect
			// 
			resources.ApplyResources(this.btnSelect, "btnSelect");
			this.btnSelect.Name = "btnSelect";
			this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
			// 
			// btnunSpecified
			// 
			resources.ApplyResources(this.btnunSpecified, "btnunSpecified");
			this.btnunSpecified.Name = "btnunSpecified";
			this.btnunSpecified.Click += new System.EventHandler(this.btnunSpecified_Click);
			// 
			// tpUser
			// 
			this.tpUser.Controls.Add(this.splitContainer6);
			resources.ApplyResources(this.tpUser, "tpUser");
			this.tpUser.Name = "tpUser";
			// 
			// splitContainer6
			// 
			resources.ApplyResources(this.splitContainer6, "splitContainer6");
			this.splitContainer6.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
			this.splitContainer6.Name = "splitContainer6";
			// 
			// splitContainer6.Panel1
			// 
			this.splitContainer6.Panel1.Controls.Add(this.splitContainer8);
			resources.ApplyResources(this.splitContainer6.Panel1, "splitContainer6.Panel1");
			// 
			// splitContainer6.Panel2
			// 
			this.splitContainer6.Panel2.Controls.Add(this.splitContainer7);
			resources.ApplyResources(this.splitContainer6.Panel2, "splitContainer6.Panel2");
			// 
			// splitContainer8
			// 
			resources.ApplyResources(this.splitContainer8, "splitContainer8");
			this.splitContainer8.Name = "splitContainer8";
			// 
			// splitContainer8.Panel1
			// 
			this.splitContainer8.Panel1.Controls.Add(this.lblDocCat);
			// 
			// splitContainer8.Panel2
			// 
			this.splitContainer8.Panel2.Controls.Add(this.xtlDocCat);
			// 
			// lblDocCat
			// 
			resources.ApplyResources(this.lblDocCat, "lblDocCat");
			this.lblDocCat.Name = "lblDocCat";
			// 
			// xtlDocCat
			// 
			this.xtlDocCat.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcCateCode,
            this.tlcCateDesc});
			resources.ApplyResources(this.xtlDocCat, "xtlDocCat");
			this.xtlDocCat.Name = "xtlDocCat";
			this.xtlDocCat.OptionsBehavior.Editable = false;
			this.xtlDocCat.OptionsMenu.EnableColumnMenu = false;
			this.xtlDocCat.OptionsMenu.EnableFooterMenu = false;
			this.xtlDocCat.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlDocCat.OptionsView.ShowFocusedFrame = false;
			this.xtlDocCat.OptionsView.ShowRoot = false;
			this.xtlDocCat.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.xtlDocCat_AfterFocusNode);
			this.xtlDocCat.SelectionChanged += new System.EventHandler(this.xtlDocCat_SelectionChanged);
			this.xtlDocCat.Click += new System.EventHandler(this.xtlDocCat_Click);
			// 
			// tlcCateCode
			// 
			resources.ApplyResources(this.tlcCateCode, "tlcCateCode");
			this.tlcCateCode.FieldName = "CATE_CODE";
			this.tlcCateCode.Name = "tlcCateCode";
			this.tlcCateCode.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcCateCode.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcCateDesc
			// 
			resources.ApplyResources(this.tlcCateDesc, "tlcCateDesc");
			this.tlcCateDesc.FieldName = "CATE_DESC";
			this.tlcCateDesc.Name = "tlcCateDesc";
			this.tlcCateDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcCateDesc.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// splitContainer7
			// 
			resources.ApplyResources(this.splitContainer7, "splitContainer7");
			this.splitContainer7.Name = "splitContainer7";
			// 
			// splitContainer7.Panel1
			// 
			this.splitContainer7.Panel1.Controls.Add(this.gboUser);
			// 
			// splitContainer7.Panel2
			// 
			this.splitContainer7.Panel2.Controls.Add(this.gboSecurity);
			// 
			// gboUser
			// 
			this.gboUser.Controls.Add(this.tableLayoutPanel1);
			resources.ApplyResources(this.gboUser, "gboUser");
			this.gboUser.Name = "gboUser";
			this.gboUser.TabStop = false;
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.cboUserGroup, 0, 4);
			this.tableLayoutPanel1.Controls.Add(this.btnFilter, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.xtlUser, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.lblUserGroup, 0, 3);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// cboUserGroup
			// 
			resources.ApplyResources(this.cboUserGroup, "cboUserGroup");
			this.cboUserGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboUserGroup.FormattingEnabled = true;
			this.cboUserGroup.Name = "cboUserGroup";
			// 
			// btnFilter
			// 
			resources.ApplyResources(this.btnFilter, "btnFilter");
			this.btnFilter.Name = "btnFilter";
			this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
			// 
			// xtlUser
			// 
			this.xtlUser.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcLoginName,
            this.tlcUserName});
			resources.ApplyResources(this.xtlUser, "xtlUser");
			this.xtlUser.Name = "xtlUser";
			this.xtlUser.OptionsBehavior.Editable = false;
			this.xtlUser.OptionsMenu.EnableColumnMenu = false;
			this.xtlUser.OptionsMenu.EnableFooterMenu = false;
			this.xtlUser.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.xtlUser.OptionsView.ShowFocusedFrame = false;
			this.xtlUser.OptionsView.ShowRoot = false;
			this.xtlUser.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.xtlUser_AfterFocusNode);
			this.xtlUser.SelectionChanged += new System.EventHandler(this.xtlUser_SelectionChanged);
			this.xtlUser.Click += new System.EventHandler(this.xtlUser_Click);
			// 
			// tlcLoginName
			// 
			resources.ApplyResources(this.tlcLoginName, "tlcLoginName");
			this.tlcLoginName.FieldName = "LOGIN_NAME";
			this.tlcLoginName.Name = "tlcLoginName";
			this.tlcLoginName.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcLoginName.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// tlcUserName
			// 
			resources.ApplyResources(this.tlcUserName, "tlcUserName");
			this.tlcUserName.FieldName = "USER_NAME";
			this.tlcUserName.Name = "tlcUserName";
			this.tlcUserName.OptionsColumn.AllowMoveToCustomizationForm = false;
			this.tlcUserName.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// lblUserGroup
			// 
			resources.ApplyResources(this.lblUserGroup, "lblUserGroup");
			this.lblUserGroup.Name = "lblUserGroup";
			// 
			// gboSecurity
			// 
			this.gboSecurity.Controls.Add(this.splitContainer9);
			resources.ApplyResources(this.gboSecurity, "gboSecurity");
			this.gboSecurity.Name = "gboSecurity";
			this.gboSecurity.TabStop = false;
			// 
			// splitContainer9
			// 
			resources.ApplyResources(this.splitContainer9, "splitContainer9");
			this.splitContainer9.Name = "splitContainer9";
			// 
			// splitContainer9.Panel1
			// 
			this.splitContainer9.Panel1.Controls.Add(this.chkAddDoc);
			this.splitContainer9.Panel1.Controls.Add(this.chkCancelCheckout);
			this.splitContainer9.Panel1.Controls.Add(this.chkEdit);
			this.splitContainer9.Panel1.Controls.Add(this.chkmaketransmittal);
			this.splitContainer9.Panel1.Controls.Add(this.chkCopy);
			this.splitContainer9.Panel1.Controls.Add(this.chkhandleprintrequest);
			this.splitContainer9.Panel1.Controls.Add(this.chkDelete);
			this.splitContainer9.Panel1.Controls.Add(this.chkHandleScanRequest);
			this.splitContainer9.Panel1.Controls.Add(this.chkViewOriginal);
			this.splitContainer9.Panel1.Controls.Add(this.chkSendPrint);
			this.splitContainer9.Panel1.Controls.Add(this.chkViewSpector);
			this.splitContainer9.Panel1.Controls.Add(this.chkSendScan);
			this.splitContainer9.Panel1.Controls.Add(this.chkApproveDoc);
			this.splitContainer9.Panel1.Controls.Add(this.chkOldRevision);
			this.splitContainer9.Panel1.Controls.Add(this.chkChangeReq);
			this.splitContainer9.Panel1.Controls.Add(this.chkBypassWF);
			this.splitContainer9.Panel1.Controls.Add(this.chkRaiseChangeReq);
			// 
			// splitContainer9.Panel2
			// 
			this.splitContainer9.Panel2.Controls.Add(this.btndeselectall);
			this.splitContainer9.Panel2.Controls.Add(this.btnselectall);
			this.splitContainer9.Panel2.Controls.Add(this.btnunSP);
			// 
			// chkAddDoc
			// 
			resources.ApplyResources(this.chkAddDoc, "chkAddDoc");
			this.chkAddDoc.Name = "chkAddDoc";
			this.chkAddDoc.ThreeState = true;
			// 
			// chkCancelCheckout
			// 
			resources.ApplyResources(this.chkCancelCheckout, "chkCancelCheckout");
			this.chkCancelCheckout.Name = "chkCancelCheckout";
			this.chkCancelCheckout.ThreeState = true;
			// 
			// chkEdit
			// 
			resources.ApplyResources(this.chkEdit, "chkEdit");
			this.chkEdit.Name = "chkEdit";
			this.chkEdit.ThreeState = true;
			// 
			// chkmaketransmittal
			// 
			resources.ApplyResources(this.chkmaketransmittal, "chkmaketransmittal");
			this.chkmaketransmittal.Name = "chkmaketransmittal";
			this.chkmaketransmittal.ThreeState = true;
			// 
			// chkCopy
			// 
			resources.ApplyResources(this.chkCopy, "chkCopy");
			this.chkCopy.Name = "chkCopy";
			this.chkCopy.ThreeState = true;
			// 
			// chkhandleprintrequest
			// 
			resources.ApplyResources(this.chkhandleprintrequest, "chkhandleprintrequest");
			this.chkhandleprintrequest.Name = "chkhandleprintrequest";
			this.chkhandleprintrequest.ThreeState = true;
			// 
			// chkDelete
			// 
			resources.ApplyResources(this.chkDelete, "chkDelete");
			this.chkDelete.Name = "chkDelete";
			this.chkDelete.ThreeState = true;
			// 
			// chkHandleScanRequest
			// 
			resources.ApplyResources(this.chkHandleScanRequest, "chkHandleScanRequest");
			this.chkHandleScanRequest.Name = "chkHandleScanRequest";
			this.chkHandleScanRequest.ThreeState = true;
			// 
			// chkViewOriginal
			// 
			resources.ApplyResources(this.chkViewOriginal, "chkViewOriginal");
			this.chkViewOriginal.Name = "chkViewOriginal";
			this.chkViewOriginal.ThreeState = true;
			// 
			// chkSendPrint
			// 
			resources.ApplyResources(this.chkSendPrint, "chkSendPrint");
			this.chkSendPrint.Name = "chkSendPrint";
			this.chkSendPrint.ThreeState = true;
			// 
			// chkViewSpector
			// 
			resources.ApplyResources(this.chkViewSpector, "chkViewSpector");
			this.chkViewSpector.Name = "chkViewSpector";
			this.chkViewSpector.ThreeState = true;
			// 
			// chkSendScan
			// 
			resources.ApplyResources(this.chkSendScan, "chkSendScan");
			this.chkSendScan.Name = "chkSendScan";
			this.chkSendScan.ThreeState = true;
			// 
			// chkApproveDoc
			// 
			resources.ApplyResources(this.chkApproveDoc, "chkApproveDoc");
			this.chkApproveDoc.Name = "chkApproveDoc";
			this.chkApproveDoc.ThreeState = true;
			// 
			// chkOldRevision
			// 
			resources.ApplyResources(this.chkOldRevision, "chkOldRevision");
			this.chkOldRevision.Name = "chkOldRevision";
			this.chkOldRevision.ThreeState = true;
			// 
			// chkChangeReq
			// 
			resources.ApplyResources(this.chkChangeReq, "chkChangeReq");
			this.chkChangeReq.Name = "chkChangeReq";
			this.chkChangeReq.ThreeState = true;
			// 
			// chkBypassWF
			// 
			resources.ApplyResources(this.chkBypassWF, "chkBypassWF");
			this.chkBypassWF.Name = "chkBypassWF";
			this.chkBypassWF.ThreeState = true;
			// 
			// chkRaiseChangeReq
			// 
			resources.ApplyResources(this.chkRaiseChangeReq, "chkRaiseChangeReq");
			this.chkRaiseChangeReq.Name = "chkRaiseChangeReq";
			this.chkRaiseChangeReq.ThreeState = true;
			// 
			// btndeselectall
			// 
			resources.ApplyResources(this.btndeselectall, "btndeselectall");
			this.btndeselectall.Name = "btndeselectall";
			this.btndeselectall.Click += new System.EventHandler(this.btndeselectall_Click);
			// 
			// btnselectall
			// 
			resources.ApplyResources(this.btnselectall, "btnselectall");
			this.btnselectall.Name = "btnselectall";
			this.btnselectall.Click += new System.EventHandler(this.btnselectall_Click);
			// 
			// btnunSP
			// 
			resources.ApplyResources(this.btnunSP, "btnunSP");
			this.btnunSP.Name = "btnunSP";
			this.btnunSP.Click += new System.EventHandler(this.btnunSP_Click);
			// 
			// btnSaveRight
			// 
			resources.ApplyResources(this.btnSaveRight, "btnSaveRight");
			this.btnSaveRight.Name = "btnSaveRight";
			this.btnSaveRight.Click += new System.EventHandler(this.btnSaveRight_Click);
			// 
			// btnsaveUser
			// 
			resources.ApplyResources(this.btnsaveUser, "btnsaveUser");
			this.btnsaveUser.Name = "btnsaveUser";
			this.btnsaveUser.Click += new System.EventHandler(this.btnsaveUser_Click);
			// 
			// btnExit
			// 
			resources.ApplyResources(this.btnExit, "btnExit");
			this.btnExit.Name = "btnExit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// splitContainer1
			// 
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.tcSecurity);
			resources.ApplyResources(this.splitContainer1.Panel1, "splitContainer1.Panel1");
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel2);
			resources.ApplyResources(this.splitContainer1.Panel2, "splitContainer1.Panel2");
			// 
			// tableLayoutPanel2
			// 
			resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
			this.tableLayoutPanel2.Controls.Add(this.btnExit, 2, 0);
			this.tableLayoutPanel2.Controls.Add(this.btnSaveRight, 1, 0);
			this.tableLayoutPanel2.Name = "tableLayoutPanel2";
			// 
			// frmDocumentSecurity
			// 
			resources.ApplyResources(this, "$this");
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.btnsaveUser);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "frmDocumentSecurity";
			this.ShowInTaskbar = false;
			this.Activated += new System.EventHandler(this.frmDocumentSecurity_Activated);
			this.Load += new System.EventHandler(this.frmDocumentSecurity_Load);
			this.tcSecurity.ResumeLayout(false);
			this.tpUserGroup.ResumeLayout(false);
			this.splitContainer2.Panel1.ResumeLayout(false);
			this.splitContainer2.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
			this.splitContainer2.ResumeLayout(false);
			this.splitContainer4.Panel1.ResumeLayout(false);
			this.splitContainer4.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer4)).EndInit();
			this.splitContainer4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtlDocCategory)).EndInit();
			this.splitContainer3.Panel1.ResumeLayout(false);
			this.splitContainer3.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer3)).EndInit();
			this.splitContainer3.ResumeLayout(false);
			this.splitContainer5.Panel1.ResumeLayout(false);
			this.splitContainer5.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer5)).EndInit();
			this.splitContainer5.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtlUserGroup)).EndInit();
			this.gboSecuritySettings.ResumeLayout(false);
			this.splitContainer10.Panel1.ResumeLayout(false);
			this.splitContainer10.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer10)).EndInit();
			this.splitContainer10.ResumeLayout(false);
			this.tpUser.ResumeLayout(false);
			this.splitContainer6.Panel1.ResumeLayout(false);
			this.splitContainer6.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer6)).EndInit();
			this.splitContainer6.ResumeLayout(false);
			this.splitContainer8.Panel1.ResumeLayout(false);
			this.splitContainer8.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer8)).EndInit();
			this.splitContainer8.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtlDocCat)).EndInit();
			this.splitContainer7.Panel1.ResumeLayout(false);
			this.splitContainer7.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer7)).EndInit();
			this.splitContainer7.ResumeLayout(false);
			this.gboUser.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xtlUser)).EndInit();
			this.gboSecurity.ResumeLayout(false);
			this.splitContainer9.Panel1.ResumeLayout(false);
			this.splitContainer9.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer9)).EndInit();
			this.splitContainer9.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.tableLayoutPanel2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Functions

		/// <summary>
		/// Clears the group-tab boxes. Assigning Checked = false on a three-state box gives
		/// CheckState.Unchecked, so after this call every flag would save as 0. It is used both as
		/// the reset before a stored row is mapped and as the Deselect button's action.
		/// </summary>
		private void checkGroup()
		{
			chkgAddDocuments.Checked = false;
			chkgEdit.Checked = false;
			chkgcopy.Checked = false;
			chkgdelete.Checked = false;
			chkgViewOriginal.Checked = false;
			chkgViewSpector.Checked = false;
			chkgApproveDoc.Checked = false;
			chkApproveChangeReq.Checked = false;
			chkgRaiseChangeReq.Checked = false;
			chkgBypassWF.Checked = false;
			chkgViewOldRevision.Checked = false;
			chkgsendScanReq.Checked = false;
			chkSendPrintReq.Checked = false;
			chkHandleScanReq.Checked = false;
			chkgHandlePrintReq.Checked = false;
			chkMaketrans.Checked = false;
			chkgCancelCheckout.Checked = false;
		}

		/// <summary>
		/// Sets every group-tab box to Indeterminate, the state fcheckboxselect shows when no
		/// SEC_DOC_UG row exists for the pair, and the state that saves as code 2.
		/// </summary>
		private void checkUnSpecifiedGroup()
		{
			chkgAddDocuments.CheckState = CheckState.Indeterminate;
			chkgEdit.CheckState = CheckState.Indeterminate;
			chkgcopy.CheckState = CheckState.Indeterminate;
			chkgdelete.CheckState = CheckState.Indeterminate;
			chkgViewOriginal.CheckState = CheckState.Indeterminate;
			chkgViewSpector.CheckState = CheckState.Indeterminate;
			chkgApproveDoc.CheckState = CheckState.Indeterminate;
			chkApproveChangeReq.CheckState = CheckState.Indeterminate;
			chkgRaiseChangeReq.CheckState = CheckState.Indeterminate;
			chkgBypassWF.CheckState = CheckState.Indeterminate;
			chkgViewOldRevision.CheckState = CheckState.Indeterminate;
			chkgsendScanReq.CheckState = CheckState.Indeterminate;
			chkSendPrintReq.CheckState = CheckState.Indeterminate;
			chkHandleScanReq.CheckState = CheckState.Indeterminate;
			chkgHandlePrintReq.CheckState = CheckState.Indeterminate;
			chkMaketrans.CheckState = CheckState.Indeterminate;
			chkgCancelCheckout.CheckState = CheckState.Indeterminate;
		}

		

		/// <summary>
		/// Sets every user-tab box to Indeterminate. This is shown when no SEC_DOC_UN row exists
		/// for the category and login, and it saves as code 2.
		/// </summary>
		private void CheckUnspecifiedUser()
		{
			chkAddDoc.CheckState = CheckState.Indeterminate;
			chkEdit.CheckState = CheckState.Indeterminate;
			chkCopy.CheckState = CheckState.Indeterminate;
			chkDelete.CheckState = CheckState.Indeterminate;
			chkViewOriginal.CheckState = CheckState.Indeterminate;
			chkViewSpector.CheckState = CheckState.Indeterminate;
			chkApproveDoc.CheckState = CheckState.Indeterminate;
			chkChangeReq.CheckState = CheckState.Indeterminate;
			chkRaiseChangeReq.CheckState = CheckState.Indeterminate;
			chkBypassWF.CheckState = CheckState.Indeterminate;
			chkOldRevision.CheckState = CheckState.Indeterminate;
			chkSendScan.CheckState = CheckState.Indeterminate;
			chkSendPrint.CheckState = CheckState.Indeterminate;
			chkHandleScanRequest.CheckState = CheckState.Indeterminate;
			chkhandleprintrequest.CheckState = CheckState.Indeterminate;
			chkmaketransmittal.CheckState = CheckState.Indeterminate;
			chkCancelCheckout.CheckState = CheckState.Indeterminate;
		}

		

		/// <summary>
		/// Clears the user-tab boxes to Unchecked. It is used as the reset before mapping a row, as
		/// Deselect All, and whenever the user list is reloaded or filtered.
		/// </summary>
		private void checkUser()
		{
			chkAddDoc.Checked = false;
			chkEdit.Checked = false;
			chkCopy.Checked = false;
			chkDelete.Checked = false;
			chkViewOriginal.Checked = false;
			chkViewSpector.Checked = false;
			chkApproveDoc.Checked = false;
			chkChangeReq.Checked = false;
			chkRaiseChangeReq.Checked = false;
			chkBypassWF.Checked = false;
			chkOldRevision.Checked = false;
			chkSendScan.Checked = false;
			chkSendPrint.Checked = false;
			chkHandleScanRequest.Checked = false;
			chkhandleprintrequest.Checked = false;
			chkmaketransmittal.Checked = false;
			chkCancelCheckout.Checked = false;
		}

		

		/// <summary>
		/// Loads the group-tab boxes from SEC_DOC_UG for the selected category and the selected
		/// group. The callers run it only when both trees have a selection, because both keys are
		/// read from Selection[0]. It returns GetData's code: 1 when the boxes were set from a row
		/// or shown as unspecified, another value after a reported failure, and -1 after an
		/// exception.
		/// </summary>
		public int fcheckboxselect()
		{  
			int iRet = -1;
			string sMsg = "";
			string[] arrsSQL = new string[1];
			DataSet oDs = new DataSet();
			try
			{
				// The category code is trimmed and passed through oTools.CompileSQL before it is
				// placed inside the N'...' literal. The group code goes into the query as a number
				// parsed with Convert.ToInt16.
				string sDocumentCategory = xtlDocCategory.Selection[0].GetValue("CATE_CODE").ToString().Trim();
				// Users User Group.
				arrsSQL[0] = "*,SELECT * FROM SEC_DOC_UG WHERE " + " DOC_CATE_CODE = " + " N'" + oTools.CompileSQL(sDocumentCategory) + "' " + " AND USER_GROUP_ID = " + Convert.ToInt16((xtlUserGroup.Selection[0].GetValue("GROUP_CODE").ToString().Trim())).ToString() + " ";
				// Only the first table and its first row are read below, so if more than one row
				// matched the pair, the others would not affect the boxes.
				iRet = oTools.GetData(oTools.Native, arrsSQL, ref oDs, ref sMsg);
				if (iRet != 1)
				{
					MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				// Covers a successful call that still produced no table; a localised message is
				// shown and the boxes are left as they were.
				if (oDs == null || oDs.Tables.Count.Equals(0))
				{
					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_4083"), 1600027, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				// No stored row for this pair means nothing was ever saved, so all boxes go
				// indeterminate and the method returns 1 without touching the columns.
				if (oDs.Tables[0].Rows.Count.Equals(0))
				{
					checkUnSpecifiedGroup();
					goto RetEx;
				}
				else
				{
					// Clearing first gives every box a known Unchecked state before each column
					// overwrites it below.
					checkGroup();
				}
				// DOC_ADD is read as text and parsed to Int16. A stored 1 gives Checked, 2 gives
				// Indeterminate, and 0 or any other number falls through to Unchecked; the same
				// rule repeats for each of the seventeen columns below.
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_ADD"].ToString()).Equals(1))
					chkgAddDocuments.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_ADD"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkgAddDocuments.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_ADD"] == System.DBNull.Value)
					chkgAddDocuments.CheckState = CheckState.Unchecked;
				else
					chkgAddDocuments.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_EDIT"].ToString()).Equals(1))
					chkgEdit.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_EDIT"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkgEdit.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_EDIT"] == System.DBNull.Value)
					chkgEdit.CheckState = CheckState.Unchecked;
				else
					chkgEdit.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_COPY"].ToString()).Equals(1))
					chkgcopy.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_COPY"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkgcopy.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_COPY"] == System.DBNull.Value)
					chkgcopy.CheckState = CheckState.Unchecked;
				else
					chkgcopy.CheckState = CheckState.Unchecked;

				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_DELETE"].ToString()).Equals(1))
					chkgdelete.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_DELETE"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkgdelete.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_DELETE"] == System.DBNull.Value)
					chkgdelete.CheckState = CheckState.Unchecked;
				else
					chkgdelete.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_VIEW_ORIGINAL"].ToString()).Equals(1))
					chkgViewOriginal.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_VIEW_ORIGINAL"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkgViewOriginal.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_VIEW_ORIGINAL"] == System.DBNull.Value)
					chkgViewOriginal.CheckState = CheckState.Unchecked;
				else
					chkgViewOriginal.CheckState = CheckState.Unchecked;

				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_VIEW_SPECTOR"].ToString()).Equals(1))
					chkgViewSpector.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_VIEW_SPECTOR"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkgViewSpector.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_VIEW_SPECTOR"] == System.DBNull.Value)
					chkgViewSpector.CheckState = CheckState.Unchecked;
				else
					chkgViewSpector.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_APPROVE"].ToString()).Equals(1))
					chkgApproveDoc.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_APPROVE"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkgApproveDoc.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_APPROVE"] == System.DBNull.Value)
					chkgApproveDoc.CheckState = CheckState.Unchecked;
				else
					chkgApproveDoc.CheckState = CheckState.Unchecked;
				// DOC_APPROVE_CR drives chkApproveChangeReq, a group-tab box despite its missing g
				// prefix. On the user tab the same column drives chkChangeReq.
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_APPROVE_CR"].ToString()).Equals(1))
					chkApproveChangeReq.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_APPROVE_CR"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkApproveChangeReq.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_APPROVE_CR"] == System.DBNull.Value)
					chkApproveChangeReq.CheckState = CheckState.Unchecked;
				else
					chkApproveChangeReq.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_RAISE_CR"].ToString()).Equals(1))
					chkgRaiseChangeReq.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_RAISE_CR"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkgRaiseChangeReq.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_RAISE_CR"] == System.DBNull.Value)
					chkgRaiseChangeReq.CheckState = CheckState.Unchecked;
				else
					chkgRaiseChangeReq.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_BYPASS_WF"].ToString()).Equals(1))
					chkgBypassWF.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_BYPASS_WF"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkgBypassWF.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_BYPASS_WF"] == System.DBNull.Value)
					chkgBypassWF.CheckState = CheckState.Unchecked;
				else
					chkgBypassWF.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_VIEW_OLD_REV"].ToString()).Equals(1))
					chkgViewOldRevision.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_VIEW_OLD_REV"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkgViewOldRevision.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_VIEW_OLD_REV"] == System.DBNull.Value)
					chkgViewOldRevision.CheckState = CheckState.Unchecked;
				else
					chkgViewOldRevision.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_SEND_SR"].ToString()).Equals(1))
					chkgsendScanReq.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_SEND_SR"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkgsendScanReq.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_SEND_SR"] == System.DBNull.Value)
					chkgsendScanReq.CheckState = CheckState.Unchecked;
				else
					chkgsendScanReq.CheckState = CheckState.Unchecked;
				// DOC_SEND_PR and the next column, DOC_HANDLE_SR, drive chkSendPrintReq and
				// chkHandleScanReq, which are also group-tab boxes.
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_SEND_PR"].ToString()).Equals(1))
					chkSendPrintReq.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_SEND_PR"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkSendPrintReq.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_SEND_PR"] == System.DBNull.Value)
					chkSendPrintReq.CheckState = CheckState.Unchecked;
				else
					chkSendPrintReq.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_HANDLE_SR"].ToString()).Equals(1))
					chkHandleScanReq.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_HANDLE_SR"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkHandleScanReq.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_HANDLE_SR"] == System.DBNull.Value)
					chkHandleScanReq.CheckState = CheckState.Unchecked;
				else
					chkHandleScanReq.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_HANDLE_PR"].ToString()).Equals(1))
					chkgHandlePrintReq.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_HANDLE_PR"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkgHandlePrintReq.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_HANDLE_PR"] == System.DBNull.Value)
					chkgHandlePrintReq.CheckState = CheckState.Unchecked;
				else
					chkgHandlePrintReq.CheckState = CheckState.Unchecked;
				// DOC_MAKE_TRANSMITTAL is mapped even though Load hides chkMaketrans, so the
				// stored value is kept and written back unchanged on the next save.
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_MAKE_TRANSMITTAL"].ToString()).Equals(1))
					chkMaketrans.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_MAKE_TRANSMITTAL"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkMaketrans.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_MAKE_TRANSMITTAL"] == System.DBNull.Value)
					chkMaketrans.CheckState = CheckState.Unchecked;
				else
					chkMaketrans.CheckState = CheckState.Unchecked;
				// UNDO_CHECK_OUT drives chkgCancelCheckout; it is the last of the seventeen flags
				// in the same order the save methods use.
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["UNDO_CHECK_OUT"].ToString()).Equals(1))
					chkgCancelCheckout.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["UNDO_CHECK_OUT"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkgCancelCheckout.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["UNDO_CHECK_OUT"] == System.DBNull.Value)
					chkgCancelCheckout.CheckState = CheckState.Unchecked;
				else
					chkgCancelCheckout.CheckState = CheckState.Unchecked;
			}
			catch (Exception exp)
			{
				// The log call is wrapped on its own so that a failing logger cannot stop the
				// original exception's message from being shown.
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				iRet = -1;
			}
// Every early exit jumps here so the method has one return point; iRet still holds the last code
// assigned.
RetEx:return iRet;
		}

	
		/// <summary>
		/// Despite its name, this loads the user-tab boxes from SEC_DOC_UN for the selected
		/// category in xtlDocCat and the selected login in xtlUser. It follows the same steps and
		/// 1/2/other mapping as fcheckboxselect, with the user-tab checkboxes as targets.
		/// </summary>
		public int fcheckboxselectUserGroup()
		{   
			int iRet = -1;
			string sMsg = "";
			string[] arrsSQL = new string[1];
			DataSet oDs = new DataSet();
			try
			{
				// Both keys are strings here: the category code and the login name are trimmed,
				// passed through CompileSQL and quoted as N'...' literals, and there is no numeric
				// conversion as on the group tab.
				string sUser = xtlDocCat.Selection[0].GetValue("CATE_CODE").ToString().Trim();
				// Users User Group.
				arrsSQL[0] = "*,SELECT * FROM SEC_DOC_UN WHERE " + " CATE_CODE = " + " N'" + oTools.CompileSQL(sUser) + "' " + " AND LOGIN_NAME = " + " N'" + oTools.CompileSQL((xtlUser.Selection[0].GetValue("LOGIN_NAME").ToString().Trim())) + "' ";
				iRet = oTools.GetData(oTools.Native, arrsSQL, ref oDs, ref sMsg);
				if (iRet != 1)
				{
					MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				if (oDs == null || oDs.Tables.Count.Equals(0))
				{
					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_4083"), 1600028, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				// A login with no saved row for this category shows all boxes as unspecified and
				// returns 1.
				if (oDs.Tables[0].Rows.Count.Equals(0))
				{
					CheckUnspecifiedUser();
					goto RetEx;
				}
				else
				{
					checkUser();
				}
				// Example: a row with DOC_ADD 1, DOC_EDIT 2 and DOC_COPY 0 gives chkAddDoc
				// Checked, chkEdit Indeterminate and chkCopy Unchecked.
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_ADD"].ToString()).Equals(1))
					chkAddDoc.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_ADD"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkAddDoc.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_ADD"] == System.DBNull.Value)
					chkAddDoc.CheckState = CheckState.Unchecked;
				else
					chkAddDoc.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_EDIT"].ToString()).Equals(1))
					chkEdit.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_EDIT"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkEdit.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_EDIT"] == System.DBNull.Value)
					chkEdit.CheckState = CheckState.Unchecked;
				else
					chkEdit.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_COPY"].ToString()).Equals(1))
					chkCopy.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_COPY"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkCopy.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_COPY"] == System.DBNull.Value)
					chkCopy.CheckState = CheckState.Unchecked;
				else
					chkCopy.CheckState = CheckState.Unchecked;

				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_DELETE"].ToString()).Equals(1))
					chkDelete.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_DELETE"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkDelete.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_DELETE"] == System.DBNull.Value)
					chkDelete.CheckState = CheckState.Unchecked;
				else
					chkDelete.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_VIEW_ORIGINAL"].ToString()).Equals(1))
					chkViewOriginal.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_VIEW_ORIGINAL"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkViewOriginal.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_VIEW_ORIGINAL"] == System.DBNull.Value)
					chkViewOriginal.CheckState = CheckState.Unchecked;
				else
					chkViewOriginal.CheckState = CheckState.Unchecked;

				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_VIEW_SPECTOR"].ToString()).Equals(1))
					chkViewSpector.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_VIEW_SPECTOR"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkViewSpector.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_VIEW_SPECTOR"] == System.DBNull.Value)
					chkViewSpector.CheckState = CheckState.Unchecked;
				else
					chkViewSpector.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_APPROVE"].ToString()).Equals(1))
					chkApproveDoc.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_APPROVE"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkApproveDoc.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_APPROVE"] == System.DBNull.Value)
					chkApproveDoc.CheckState = CheckState.Unchecked;
				else
					chkApproveDoc.CheckState = CheckState.Unchecked;
				// On this tab DOC_APPROVE_CR is shown in chkChangeReq, while DOC_RAISE_CR on the
				// next line uses chkRaiseChangeReq.
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_APPROVE_CR"].ToString()).Equals(1))
					chkChangeReq.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_APPROVE_CR"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkChangeReq.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_APPROVE_CR"] == System.DBNull.Value)
					chkChangeReq.CheckState = CheckState.Unchecked;
				else
					chkChangeReq.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_RAISE_CR"].ToString()).Equals(1))
					chkRaiseChangeReq.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_RAISE_CR"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkRaiseChangeReq.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_RAISE_CR"] == System.DBNull.Value)
					chkRaiseChangeReq.CheckState = CheckState.Unchecked;
				else
					chkRaiseChangeReq.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_BYPASS_WF"].ToString()).Equals(1))
					chkBypassWF.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_BYPASS_WF"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkBypassWF.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_BYPASS_WF"] == System.DBNull.Value)
					chkBypassWF.CheckState = CheckState.Unchecked;
				else
					chkBypassWF.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_VIEW_OLD_REV"].ToString()).Equals(1))
					chkOldRevision.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_VIEW_OLD_REV"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkOldRevision.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_VIEW_OLD_REV"] == System.DBNull.Value)
					chkOldRevision.CheckState = CheckState.Unchecked;
				else
					chkOldRevision.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_SEND_SR"].ToString()).Equals(1))
					chkSendScan.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_SEND_SR"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkSendScan.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_SEND_SR"] == System.DBNull.Value)
					chkSendScan.CheckState = CheckState.Unchecked;
				else
					chkSendScan.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_SEND_PR"].ToString()).Equals(1))
					chkSendPrint.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_SEND_PR"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkSendPrint.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_SEND_PR"] == System.DBNull.Value)
					chkSendPrint.CheckState = CheckState.Unchecked;
				else
					chkSendPrint.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_HANDLE_SR"].ToString()).Equals(1))
					chkHandleScanRequest.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_HANDLE_SR"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkHandleScanRequest.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_HANDLE_SR"] == System.DBNull.Value)
					chkHandleScanRequest.CheckState = CheckState.Unchecked;
				else
					chkHandleScanRequest.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_HANDLE_PR"].ToString()).Equals(1))
					chkhandleprintrequest.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_HANDLE_PR"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkhandleprintrequest.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_HANDLE_PR"] == System.DBNull.Value)
					chkhandleprintrequest.CheckState = CheckState.Unchecked;
				else
					chkhandleprintrequest.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_MAKE_TRANSMITTAL"].ToString()).Equals(1))
					chkmaketransmittal.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["DOC_MAKE_TRANSMITTAL"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkmaketransmittal.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["DOC_MAKE_TRANSMITTAL"] == System.DBNull.Value)
					chkmaketransmittal.CheckState = CheckState.Unchecked;
				else
					chkmaketransmittal.CheckState = CheckState.Unchecked;
				if (Convert.ToInt16(oDs.Tables[0].Rows[0]["UNDO_CHECK_OUT"].ToString()).Equals(1))
					chkCancelCheckout.CheckState = CheckState.Checked;
				else
					if (Convert.ToInt16(oDs.Tables[0].Rows[0]["UNDO_CHECK_OUT"].ToString()).Equals(2) || oDs.Tables[0].Rows.Count == 0)
					chkCancelCheckout.CheckState = CheckState.Indeterminate;
				else
					if (oDs.Tables[0].Rows[0]["UNDO_CHECK_OUT"] == System.DBNull.Value)
					chkCancelCheckout.CheckState = CheckState.Unchecked;
				else
					chkCancelCheckout.CheckState = CheckState.Unchecked;
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				iRet = -1;
			}
RetEx:return iRet;
		}

		/// <summary>
		/// Converts the seventeen group-tab boxes into the public i* fields: Checked becomes 1,
		/// Indeterminate becomes 2 and Unchecked becomes 0, the inverse of the mapping in
		/// fcheckboxselect. It reads no database and always returns 1; the save methods call it
		/// right before building their SQL.
		/// </summary>
		public int fInsertCheckBoxValuesUserGrpSec()
		{
			// Example: chkgAddDocuments Indeterminate sets iAdd to 2, which fUserSecInsertion
			// writes into DOC_ADD.
			if (chkgAddDocuments.CheckState == CheckState.Checked)
				iAdd = 1;
			else
				if (chkgAddDocuments.CheckState == CheckState.Indeterminate)
				iAdd = 2;
			else
				iAdd = 0;
			if (chkgEdit.CheckState == CheckState.Checked)
				iEdit = 1;
			else
				if (chkgEdit.CheckState == CheckState.Indeterminate)
				iEdit = 2;
			else
				iEdit = 0;
			if (chkgcopy.CheckState == CheckState.Checked)
				iCopy = 1;
			else
				if (chkgcopy.CheckState == CheckState.Indeterminate)
				iCopy = 2;
			else
				iCopy = 0;
			if (chkgdelete.CheckState == CheckState.Checked)
				iDelete = 1;
			else
				if (chkgdelete.CheckState == CheckState.Indeterminate)
				iDelete = 2;
			else
				iDelete = 0;
			if (chkgViewOriginal.CheckState == CheckState.Checked)
				iViewOriginal = 1;
			else
				if (chkgViewOriginal.CheckState == CheckState.Indeterminate)
				iViewOriginal = 2;
			else
				iViewOriginal = 0;
			if (chkgViewSpector.CheckState == CheckState.Checked)
				iViewSpector = 1;
			else
				if (chkgViewSpector.CheckState == CheckState.Indeterminate)
				iViewSpector = 2;
			else
				iViewSpector = 0;
			if (chkgApproveDoc.CheckState == CheckState.Checked)
				iApprove = 1;
			else
				if (chkgApproveDoc.CheckState == CheckState.Indeterminate)
				iApprove = 2;
			else
				iApprove = 0;
			// chkApproveChangeReq, the group-tab box without the g prefix, supplies iApproveCr for
			// DOC_APPROVE_CR.
			if (chkApproveChangeReq.CheckState == CheckState.Checked)
				iApproveCr = 1;
			else
				if (chkApproveChangeReq.CheckState == CheckState.Indeterminate)
				iApproveCr = 2;
			else
				iApproveCr = 0;
			if (chkgRaiseChangeReq.CheckState == CheckState.Checked)
				iRaiseCr = 1;
			else
				if (chkgRaiseChangeReq.CheckState == CheckState.Indeterminate)
				iRaiseCr = 2;
			else
				iRaiseCr = 0;
			if (chkgBypassWF.CheckState == CheckState.Checked)
				iBypassWf = 1;
			else
				if (chkgBypassWF.CheckState == CheckState.Indeterminate)
				iBypassWf = 2;
			else
				iBypassWf = 0;
			if (chkgViewOldRevision.CheckState == CheckState.Checked)
				iViewOldRev = 1;
			else
				if (chkgViewOldRevision.CheckState == CheckState.Indeterminate)
				iViewOldRev = 2;
			else
				iViewOldRev = 0;
			if (chkgsendScanReq.CheckState == CheckState.Checked)
				iSendSr = 1;
			else
				if (chkgsendScanReq.CheckState == CheckState.Indeterminate)
				iSendSr = 2;
			else
				iSendSr = 0;
			if (chkSendPrintReq.CheckState == CheckState.Checked)
				isendPr = 1;
			else
				if (chkSendPrintReq.CheckState == CheckState.Indeterminate)
				isendPr = 2;
			else
				isendPr = 0;
			if (chkHandleScanReq.CheckState == CheckState.Checked)
				iHandleSr = 1;
			else
				if (chkHandleScanReq.CheckState == CheckState.Indeterminate)
				iHandleSr = 2;
			else
				iHandleSr = 0;
			if (chkgHandlePrintReq.CheckState == CheckState.Checked)
				iHandlePr = 1;
			else
				if (chkgHandlePrintReq.CheckState == CheckState.Indeterminate)
				iHandlePr = 2;
			else
				iHandlePr = 0;
			// The hidden chkMaketrans still sets iTrans, so select-all or unspecify changes
			// DOC_MAKE_TRANSMITTAL even though the box cannot be seen.
			if (chkMaketrans.CheckState == CheckState.Checked)
				iTrans = 1;
			else
				if (chkMaketrans.CheckState == CheckState.Indeterminate)
				iTrans = 2;
			else
				iTrans = 0;
			if (chkgCancelCheckout.CheckState == CheckState.Checked)
				iCancelCheckout = 1;
			else
				if (chkgCancelCheckout.CheckState == CheckState.Indeterminate)
				iCancelCheckout = 2;
			else
				iCancelCheckout = 0;
			return 1;
		}

		/// <summary>
		/// User-tab counterpart of the method above. It fills the iu* fields from the user-tab
		/// boxes with the same 1/2/0 rule and always returns 1; fUserInsertion and fUserUpdation
		/// call it before writing SEC_DOC_UN.
		/// </summary>
		public int fInsertCheckBoxValuesUserSec()
		{
			if (chkAddDoc.CheckState == CheckState.Checked)
				iuAdd = 1;
			else
				if (chkAddDoc.CheckState == CheckState.Indeterminate)
				iuAdd = 2;
			else
				iuAdd = 0;
			if (chkEdit.CheckState == CheckState.Checked)
				iuEdit = 1;
			else
				if (chkEdit.CheckState == CheckState.Indeterminate)
				iuEdit = 2;
			else
				iuEdit = 0;
			if (chkCopy.CheckState == CheckState.Checked)
				iuCopy = 1;
			else
				if (chkCopy.CheckState == CheckState.Indeterminate)
				iuCopy = 2;
			else
				iuCopy = 0;
			if (chkDelete.CheckState == CheckState.Checked)
				iuDelete = 1;
			else
				if (chkDelete.CheckState == CheckState.Indeterminate)
				iuDelete = 2;
			else
				iuDelete = 0;
			if (chkViewOriginal.CheckState == CheckState.Checked)
				iuViewOriginal = 1;
			else
				if (chkViewOriginal.CheckState == CheckState.Indeterminate)
				iuViewOriginal = 2;
			else
				iuViewOriginal = 0;
			if (chkViewSpector.CheckState == CheckState.Checked)
				iuViewSpector = 1;
			else
				if (chkViewSpector.CheckState == CheckState.Indeterminate)
				iuViewSpector = 2;
			else
				iuViewSpector = 0;
			if (chkApproveDoc.CheckState == CheckState.Checked)
				iuApprove = 1;
			else
				if (chkApproveDoc.CheckState == CheckState.Indeterminate)
				iuApprove = 2;
			else
				iuApprove = 0;
			// chkChangeReq supplies the approve-change-request code on this tab.
			if (chkChangeReq.CheckState == CheckState.Checked)
				iuApproveCr = 1;
			else
				if (chkChangeReq.CheckState == CheckState.Indeterminate)
				iuApproveCr = 2;
			else
				iuApproveCr = 0;
			if (chkRaiseChangeReq.CheckState == CheckState.Checked)
				iuRaiseCr = 1;
			else
				if (chkRaiseChangeReq.CheckState == CheckState.Indeterminate)
				iuRaiseCr = 2;
			else
				iuRaiseCr = 0;
			if (chkBypassWF.CheckState == CheckState.Checked)
				iuBypassWf = 1;
			else
				if (chkBypassWF.CheckState == CheckState.Indeterminate)
				iuBypassWf = 2;
			else
				iuBypassWf = 0;
			if (chkOldRevision.CheckState == CheckState.Checked)
				iuViewOldRev = 1;
			else
				if (chkOldRevision.CheckState == CheckState.Indeterminate)
				iuViewOldRev = 2;
			else
				iuViewOldRev = 0;
			if (chkSendScan.CheckState == CheckState.Checked)
				iuSendSr = 1;
			else
				if (chkSendScan.CheckState == CheckState.Indeterminate)
				iuSendSr = 2;
			else
				iuSendSr = 0;
			if (chkSendPrint.CheckState == CheckState.Checked)
				iusendPr = 1;
			else
				if (chkSendPrint.CheckState == CheckState.Indeterminate)
				iusendPr = 2;
			else
				iusendPr = 0;
			if (chkHandleScanRequest.CheckState == CheckState.Checked)
				iuHandleSr = 1;
			else
				if (chkHandleScanRequest.CheckState == CheckState.Indeterminate)
				iuHandleSr = 2;
			else
				iuHandleSr = 0;
			if (chkhandleprintrequest.CheckState == CheckState.Checked)
				iuHandlePr = 1;
			else
				if (chkhandleprintrequest.CheckState == CheckState.Indeterminate)
				iuHandlePr = 2;
			else
				iuHandlePr = 0;
			if (chkmaketransmittal.CheckState == CheckState.Checked)
				iuTrans = 1;
			else
				if (chkmaketransmittal.CheckState == CheckState.Indeterminate)
				iuTrans = 2;
			else
				iuTrans = 0;
			if (chkCancelCheckout.CheckState == CheckState.Checked)
				iuCancelCheckout = 1;
			else
				if (chkCancelCheckout.CheckState == CheckState.Indeterminate)
				iuCancelCheckout = 2;
			else
				iuCancelCheckout = 0;
			return 1;
		}

		/// <summary>
		/// Returns the date string that oTools.GetDate supplies, which the save methods write into
		/// LAST_EDITED_ON. After a reported failure it returns whatever sDate then holds, which
		/// starts empty, and after an exception it returns the literal "Error".
		/// </summary>
		public string fGetDate()
		{
			int iRet = -1;
			string sMsg = "";
			string sDate = "";
			string sError = "Error";
			try
			{
				// GetDate fills sDate through its ref parameter and signals success with 1; sMsg
				// carries the text shown otherwise.
				iRet = oTools.GetDate(ref sDate, ref sMsg);
				if (iRet != 1)
				{
					MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return sError;
			}
RetEx:return sDate;
		}

		/// <summary>
		/// Fills cboUserGroup with every group and appends an &lt;ALL&gt; row with GROUP_CODE 0,
		/// then selects that row. It returns 1 on success and -1 on an exception; after a reported
		/// query failure it returns the code GetData gave.
		/// </summary>
		public int FillComboUserGroup()
		{   
			int iRet = -1;
			string sMsg = "";
			string[] arrsSQL = new string[1];
			DataSet oDs = new DataSet();
			try
			{
				// DISTINCT applies to the code and description pair, so a code stored with two
				// descriptions would appear twice in the list.
				arrsSQL[0] = "*, SELECT DISTINCT GROUP_CODE,GROUP_DESC FROM USER_GROUP_MSTR";
				iRet = oTools.GetData(oTools.Native, arrsSQL, ref oDs, ref sMsg);
				if (iRet != 1)
				{
					MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				if (oDs == null || oDs.Tables.Count.Equals(0))
				{
					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_4083"), 1600029, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				// Adding new row to show ALL data
				DataRow drow;
				// The <ALL> row is appended after the query rows, so it is always the last item.
				drow = oDs.Tables[0].NewRow();
				drow["GROUP_CODE"] = 0;
				drow["GROUP_DESC"] = "<ALL>";
				oDs.Tables[0].Rows.Add(drow);
				// AcceptChanges marks the added row as unchanged, so the bound table holds no
				// pending edits.
				oDs.AcceptChanges();
				cboUserGroup.DataSource = oDs.Tables[0];
				cboUserGroup.ValueMember = "GROUP_CODE";
				cboUserGroup.DisplayMember = "GROUP_DESC";
				if (cboUserGroup.Items.Count > 0)
				{
					// Selecting the last index picks <ALL>. For example, three groups give four
					// rows, and index 3 is <ALL>, so the user tab starts unfiltered.
					cboUserGroup.SelectedIndex = (oDs.Tables[0].Rows.Count - 1);
				}
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				iRet = -1;
				goto RetEx;
			}
			iRet = 1;
RetEx:return iRet;
		}

		/// <summary>
		/// Loads every category from DOC_CATE_MSTR into the tree passed in. Both category trees use
		/// this method, the group tab's xtlDocCategory and the user tab's xtlDocCat. It returns
		/// GetData's code, which Load checks for -1.
		/// </summary>
		public int FillTreelistDocCategory(DevExpress.XtraTreeList.TreeList xtlDocCategory)
		{   
			int iRet = -1;
			string sMsg = "";
			string[] arrsSQL = new string[1];
			DataSet oDs = new DataSet();
			// Nodes are cleared before the query, so any failure below leaves the tree empty
			// rather than showing stale categories.
			xtlDocCategory.ClearNodes();
			try
			{
				arrsSQL[0] = "*,SELECT CATE_CODE,CATE_DESC FROM DOC_CATE_MSTR";
				iRet = oTools.GetData(oTools.Native, arrsSQL, ref oDs, ref sMsg);
				// A failed query is reported here only when GetData gave no message text; with
				// text present the method continues to the table checks below.
				if ((iRet != 1) && (sMsg == ""))
				{
					MessageBox.Show(oTools.GetMessage(sMsg + MsgManager.GetMessage("M_65"), 1600030, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				if (oDs == null || oDs.Tables.Count.Equals(0))
				{
					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_4083"), 1600031, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				// An empty category table leaves the tree empty and returns GetData's success
				// code.
				if (oDs.Tables[0].Rows.Count == 0)
				{
					goto RetEx;
				}
				// The view is bound first, then CATE_CODE becomes the table's primary key. Setting
				// that key raises if two rows share a code, and the catch then logs and reports
				// it.
				xtlDocCategory.KeyFieldName = "CATE_CODe";
				xtlDocCategory.DataSource = oDs.Tables[0].DefaultView;
				oDs.Tables[0].PrimaryKey = new System.Data.DataColumn[] { oDs.Tables[0].Columns["CATE_CODE"] };
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				iRet = -1;
				goto RetEx;
			}
RetEx:return iRet;
		}

		/// <summary>
		/// Loads the group list from USER_GROUP_MSTR into xtlUserGroup, the field on the group tab,
		/// with the same bind-then-primary-key steps as the category loader and GROUP_CODE as the
		/// key column.
		/// </summary>
		public int FillTreelistUserGroup(DevExpress.XtraTreeList.TreeList xtlDocCategory)
		{   
			int iRet = -1;
			string sMsg = "";
			string[] arrsSQL = new string[1];
			DataSet oDs = new DataSet();
			xtlUserGroup.ClearNodes();
			try
			{
				arrsSQL[0] = "*,SELECT DISTINCT GROUP_CODE,GROUP_DESC FROM USER_GROUP_MSTR";
				iRet = oTools.GetData(oTools.Native, arrsSQL, ref oDs, ref sMsg);
				// An empty group list clears the group-tab boxes; this check runs before the
				// result code is examined.
				if (oDs.Tables[0].Rows.Count.Equals(0))
				{
					checkGroup();
				}
				if (iRet != 1)
				{
					MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				if (oDs == null || oDs.Tables.Count.Equals(0))
				{
					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_4083"), 1600032, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				// With no groups the tree stays empty, and the method returns GetData's code.
				if (oDs.Tables[0].Rows.Count == 0)
				{
					goto RetEx;
				}
				xtlUserGroup.KeyFieldName = "GROUP_DESc";
				xtlUserGroup.DataSource = oDs.Tables[0].DefaultView;
				oDs.Tables[0].PrimaryKey = new System.Data.DataColumn[] { oDs.Tables[0].Columns["GROUP_CODE"] };
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				iRet = -1;
				goto RetEx;
			}
RetEx:return iRet;
		}

		/// <summary>
		/// Save step for the group tab. It looks up the SEC_DOC_UG row for the selected category
		/// and group, inserts a new row when none exists, and updates it otherwise. Its WHERE keys
		/// match fUserSecUpdation's, so the row it finds is the row that gets updated.
		/// </summary>
		public int CheckExist()
		{   
			int iRet = -1;
			string sMsg = "";
			string[] arrsSQL = new string[1];
			DataSet oDs = new DataSet();
			try
			{
				// The group code is converted with Convert.ToInt64 here and in the insert and
				// update methods, so the same number is used for the lookup and the write.
				arrsSQL[0] = "*,SELECT * FROM SEC_DOC_UG where  DOC_CATE_CODE = " + "N'" + oTools.CompileSQL(xtlDocCategory.Selection[0].GetValue("CATE_CODE").ToString().Trim()) + "' " + " and USER_GROUP_ID=" + Convert.ToInt64(xtlUserGroup.Selection[0].GetValue("GROUP_CODE")).ToString() + " ";
				iRet = oTools.GetData(oTools.Native, arrsSQL, ref oDs, ref sMsg);
				if (iRet != 1)
				{
					MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				if (oDs == null || oDs.Tables.Count.Equals(0))
				{
					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_4083"), 1600033, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				// Choosing insert or update by the row count keeps a single row per category and
				// group pair as long as all saves go through this method.
				if (oDs.Tables[0].Rows.Count.Equals(0))
				{
					fUserSecInsertion();
				}
				else
				{
					fUserSecUpdation();
				}
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				iRet = -1;
				goto RetEx;
			}
// The method returns the lookup's code, not the save's; fUserSecInsertion and fUserSecUpdation
// report their own failures in message boxes.
RetEx:return iRet;
		}

		/// <summary>
		/// Save step for the user tab. It looks up SEC_DOC_UN by the selected category and login
		/// name, then calls fUserInsertion when no row exists or fUserUpdation otherwise. It
		/// returns the lookup's code.
		/// </summary>
		public int CheckExistForInsertion()
		{   
			int iRet = -1;
			string sMsg = "";
			string[] arrsSQL = new string[1];
			DataSet oDs = new DataSet();
			try
			{
				arrsSQL[0] = "*,SELECT * FROM SEC_DOC_UN where  CATE_CODE = " + "N'" + oTools.CompileSQL(xtlDocCat.Selection[0].GetValue("CATE_CODE").ToString().Trim()) + "' " + " and LOGIN_NAME=" + " N'" + oTools.CompileSQL(Convert.ToString(xtlUser.Selection[0].GetValue("LOGIN_NAME"))) + "' ";
				iRet = oTools.GetData(oTools.Native, arrsSQL, ref oDs, ref sMsg);
				if (iRet != 1)
				{
					MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				if (oDs == null || oDs.Tables.Count.Equals(0))
				{
					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_4083"), 1600034, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				// An empty result means this login has never been given explicit rights for the
				// category, so a full row is inserted from the current boxes.
				if (oDs.Tables[0].Rows.Count.Equals(0))
				{
					fUserInsertion();
				}
				else
				{
					fUserUpdation();
				}
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				iRet = -1;
				goto RetEx;
			}
RetEx:return iRet;
		}

		/// <summary>
		/// Loads every user from USER_MSTR, ordered by USER_NAME, into the tree passed in, with
		/// LOGIN_NAME as the key column. btnFilter_Click calls it for the &lt;ALL&gt; choice, and
		/// the tab handler calls it when the user tab is shown.
		/// </summary>
		public int FillTreelistUsers(DevExpress.XtraTreeList.TreeList xtlUser)
		{   
			int iRet = -1;
			string sMsg = "";
			string[] arrsSQL = new string[1];
			DataSet oDs = new DataSet();
			xtlUser.ClearNodes();
			try
			{
				// DISTINCT covers the login and name pair, so the LOGIN_NAME primary key set below
				// raises if one login appears with two names.
				arrsSQL[0] = "*,SELECT DISTINCT LOGIN_NAME,USER_NAME FROM USER_MSTR ORDER BY USER_NAME";
				iRet = oTools.GetData(oTools.Native, arrsSQL, ref oDs, ref sMsg);
				// With no users there is nothing to select, so the user-tab boxes are cleared; the
				// empty table is still bound below.
				if (oDs.Tables[0].Rows.Count.Equals(0))
				{
					checkUser();
				}
				if (iRet != 1)
				{
					MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				if (oDs == null || oDs.Tables.Count.Equals(0))
				{
					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_4083"), 1600035, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				// The bound view replaces the old list; ClearNodes at the start already removed
				// the previous nodes.
				xtlUser.KeyFieldName = "LOGIN_NAMe";
				xtlUser.DataSource = oDs.Tables[0].DefaultView;
				oDs.Tables[0].PrimaryKey = new System.Data.DataColumn[] { oDs.Tables[0].Columns["LOGIN_NAME"] };
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				iRet = -1;
				goto RetEx;
			}
RetEx:return iRet;
		}

		/// <summary>
		/// Loads only the members of the group chosen in cboUserGroup, by joining USERS_IN_GROUP
		/// with USER_MSTR on LOGIN_NAME. It binds them the same way FillTreelistUsers does and
		/// returns GetData's code, or -1 after an exception.
		/// </summary>
		public int FilterUser(DevExpress.XtraTreeList.TreeList xtlUser)
		{   
			int iRet = -1;
			string sMsg = "";
			string[] arrsSQL = new string[1];
			DataSet oDs = new DataSet();
			xtlUser.ClearNodes();
			try
			{
				// The selected value is converted to Int64 before it goes into the SQL, so a value
				// that is not numeric raises here and the catch reports it.
				arrsSQL[0] = "*,SELECT USERS_IN_GROUP.LOGIN_NAME, USER_MSTR.USER_NAME " + " FROM USER_MSTR,USERS_IN_GROUP " + " WHERE USER_MSTR.LOGIN_NAME = USERS_IN_GROUP.LOGIN_NAME " + " AND USERS_IN_GROUP.GROUP_CODE=" + Convert.ToInt64(cboUserGroup.SelectedValue.ToString().Trim()).ToString();
				iRet = oTools.GetData(oTools.Native, arrsSQL, ref oDs, ref sMsg);
				// A group with no members clears the user-tab boxes before the empty list is
				// bound.
				if (oDs.Tables[0].Rows.Count.Equals(0))
				{
					checkUser();
				}
				if (iRet != 1)
				{
					MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				if (oDs == null || oDs.Tables.Count.Equals(0))
				{
					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_4083"), 1600036, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				xtlUser.KeyFieldName = "LOGIN_NAMe";
				xtlUser.DataSource = oDs.Tables[0].DefaultView;
				oDs.Tables[0].PrimaryKey = new System.Data.DataColumn[] { oDs.Tables[0].Columns["LOGIN_NAME"] };
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				iRet = -1;
				goto RetEx;
			}
RetEx:return iRet;
		}

		/// <summary>
		/// Inserts a SEC_DOC_UG row for the selected category and group from the current group-tab
		/// boxes, stamping the login name and fGetDate's string. It returns ExecuteSQL's code, or
		/// -1 when an exception occurs before that call.
		/// </summary>
		public int fUserSecInsertion()
		{  
			int iRet = -1;
			string sMsg = "", sUser, sDate;
			string[] arrsSQL = new string[1];
			string[] arrSAffectedRec = new string[1];
			try
			{
				sUser = oTools.LoginName;
				// The date is fetched before the SQL is built; if fGetDate fails, its message
				// shows here and its returned string is still used.
				sDate = fGetDate();
				// This refreshes iAdd through iCancelCheckout from the boxes; without it the
				// INSERT would write the values left by an earlier save.
				fInsertCheckBoxValuesUserGrpSec();
				// The value list follows the column list one for one. Example: Add checked, Edit
				// indeterminate and everything else unchecked produces ...,1,2,0,0,... after the
				// group code. When adding a permission, extend both lists at the same position.
				arrsSQL[0] = " INSERT INTO SEC_DOC_UG" + " " + "(DOC_CATE_CODE, USER_GROUP_ID, DOC_ADD, DOC_EDIT," + "DOC_COPY, DOC_DELETE, DOC_VIEW_ORIGINAL, DOC_VIEW_SPECTOR," + "DOC_APPROVE, DOC_APPROVE_CR, DOC_RAISE_CR, DOC_BYPASS_WF," + "DOC_VIEW_OLD_REV, DOC_SEND_SR, DOC_SEND_PR, DOC_HANDLE_SR," + "DOC_HANDLE_PR, DOC_MAKE_TRANSMITTAL," + "UNDO_CHECK_OUT, LAST_EDITED_BY, LAST_EDITED_ON)" + "VALUES (" + " N'" + oTools.CompileSQL(xtlDocCategory.Selection[0].GetValue("CATE_CODE").ToString().Trim()) + "'" + "," + Convert.ToInt64(xtlUserGroup.Selection[0].GetValue("GROUP_CODE")).ToString() + "," + iAdd + "," + iEdit + "," + iCopy + "," + iDelete + "," + iViewOriginal + "," + iViewSpector + "," + iApprove + "," + iApproveCr + "," + iRaiseCr + "," + iBypassWf + "," + iViewOldRev + "," + iSendSr + "," + isendPr + "," + iHandleSr + "," + iHandlePr + "," + iTrans + "," + iCancelCheckout + ", N'" + oTools.CompileSQL(sUser) + "'," + " N'" + oTools.CompileSQL(sDate) + "')";
				// Result codes other than 1 show the text ExecuteSQL returned in sMsg, and the
				// method leaves with that code.
				iRet = oTools.ExecuteSQL(oTools.Native, arrsSQL, ref arrSAffectedRec, ref sMsg);
				if (iRet != 1)
				{
					MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
RetEx:return iRet;
		}

		/// <summary>
		/// Inserts a SEC_DOC_UN row for the selected category and login from the user-tab boxes,
		/// with the same stamping and return rules as fUserSecInsertion.
		/// </summary>
		public int fUserInsertion()
		{  
			int iRet = -1;
			string sMsg = "", sUser, sDate;
			string[] arrsSQL = new string[1];
			string[] arrSAffectedRec = new string[1];
			try
			{
				sUser = oTools.LoginName;
				sDate = fGetDate();
				// The iu* fields must be refreshed from the boxes before the string below reads
				// them.
				fInsertCheckBoxValuesUserSec();
				// Unlike the group insert, the second key is the login name, quoted as an N'...'
				// literal. The seventeen iu* values follow in the same column order as the
				// SEC_DOC_UG insert.
				arrsSQL[0] = " INSERT INTO SEC_DOC_UN (CATE_CODE, LOGIN_NAME, DOC_ADD, DOC_EDIT," + "DOC_COPY, DOC_DELETE, DOC_VIEW_ORIGINAL, DOC_VIEW_SPECTOR," + "DOC_APPROVE, DOC_APPROVE_CR, DOC_RAISE_CR, DOC_BYPASS_WF," + "DOC_VIEW_OLD_REV, DOC_SEND_SR, DOC_SEND_PR, DOC_HANDLE_SR," + "DOC_HANDLE_PR, DOC_MAKE_TRANSMITTAL," + "UNDO_CHECK_OUT, LAST_EDITED_BY, LAST_EDITED_ON)" + "VALUES (" + " N'" + oTools.CompileSQL(xtlDocCat.Selection[0].GetValue("CATE_CODE").ToString().Trim()) + "'" + ", N'" + oTools.CompileSQL(Convert.ToString(xtlUser.Selection[0].GetValue("LOGIN_NAME"))) + "'" + "," + iuAdd + "," + iuEdit + "," + iuCopy + "," + iuDelete + "," + iuViewOriginal + "," + iuViewSpector + "," + iuApprove + "," + iuApproveCr + "," + iuRaiseCr + "," + iuBypassWf + "," + iuViewOldRev + "," + iuSendSr + "," + iusendPr + "," + iuHandleSr + "," + iuHandlePr + "," + iuTrans + "," + iuCancelCheckout + ", N'" + oTools.CompileSQL(sUser) + "'," + " N'" + oTools.CompileSQL(sDate) + "')";
				iRet = oTools.ExecuteSQL(oTools.Native, arrsSQL, ref arrSAffectedRec, ref sMsg);
				if (iRet != 1)
				{
					MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
RetEx:return iRet;
		}

		/// <summary>
		/// Overwrites all seventeen flags and both edit stamps of the SEC_DOC_UG row for the
		/// selected category and group. It returns 1 on success, ExecuteSQL's code after a reported
		/// failure, and -1 after an exception raised before the call.
		/// </summary>
		public int fUserSecUpdation()
		{   
			int iRet = -1;
			string sMsg = "", sUser, sDate;
			string[] arrsSQL = new string[1];
			string[] arrSAffectedRec = new string[1];
			try
			{
				sUser = oTools.LoginName;
				sDate = fGetDate();
				// The codes are taken from the boxes at save time, so whatever the user changed
				// since the row was loaded is written back.
				fInsertCheckBoxValuesUserGrpSec();
				// Every flag column is rewritten, not only the changed ones, so the row ends up
				// matching the seventeen boxes exactly.
				arrsSQL[0] = " UPDATE SEC_DOC_UG SET " 
					+ "DOC_ADD =" + iAdd + ", "
					+ "DOC_EDIT =" + iEdit + ", "
					+ "DOC_COPY =" + iCopy + ","
					+ "DOC_DELETE =" + iDelete + ","
					+ "DOC_VIEW_ORIGINAL =" + iViewOriginal + ", "
					+ "DOC_VIEW_SPECTOR =" + iViewSpector + ", "
					+ "DOC_APPROVE =" + iApprove + ", "
					+ "DOC_APPROVE_CR =" + iApproveCr + ", "
					+ "DOC_RAISE_CR =" + iRaiseCr + ", "
					+ "DOC_BYPASS_WF =" + iBypassWf + ", "
					+ "DOC_VIEW_OLD_REV =" + iViewOldRev + ", "
					+ "DOC_SEND_SR =" + iSendSr + ", "
					+ "DOC_SEND_PR =" + isendPr + ","
					+ "DOC_HANDLE_SR =" + iHandleSr + ", "
					+ "DOC_HANDLE_PR = " + iHandlePr + ","
					+ "DOC_MAKE_TRANSMITTAL =" + iTrans + ", "
					+ "UNDO_CHECK_OUT=" + iCancelCheckout + ", "
					+ "LAST_EDITED_BY = N'" + oTools.CompileSQL(sUser) + "', "
					+ "LAST_EDITED_ON = N'" + oTools.CompileSQL(sDate) + "'"
					+ " WHERE DOC_CATE_CODE=" + " N'" + oTools.CompileSQL(xtlDocCategory.Selection[0].GetValue("CATE_CODE").ToString().Trim()) + "'" 
					+ " AND " + "USER_GROUP_ID=" + Convert.ToInt64(xtlUserGroup.Selection[0].GetValue("GROUP_CODE")).ToString();
				iRet = oTools.ExecuteSQL(oTools.Native, arrsSQL, ref arrSAffectedRec, ref sMsg);
				if (iRet != 1)
				{
					MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				goto RetEx;
			}
			// This is reached only when ExecuteSQL returned 1, so 1 here means the UPDATE ran.
			iRet = 1;
RetEx:return iRet;
		}

		/// <summary>
		/// User-tab UPDATE of SEC_DOC_UN. It rewrites all flags and stamps for the selected
		/// category and login, with the same return codes as fUserSecUpdation.
		/// </summary>
		public int fUserUpdation()
		{   
			int iRet = -1;
			string sMsg = "", sUser, sDate;
			string[] arrsSQL = new string[1];
			string[] arrSAffectedRec = new string[1];
			try
			{
				sUser = oTools.LoginName;
				sDate = fGetDate();
				// The iu* fields are refreshed here because the UPDATE below concatenates them
				// directly.
				fInsertCheckBoxValuesUserSec();
				arrsSQL[0] = " UPDATE SEC_DOC_UN SET "
						+ "DOC_ADD =" + iuAdd + ", "
						+ "DOC_EDIT =" + iuEdit + ", "
						+ "DOC_COPY =" + iuCopy + ","
						+ "DOC_DELETE =" + iuDelete + ","
						+ "DOC_VIEW_ORIGINAL =" + iuViewOriginal + ", "
						+ "DOC_VIEW_SPECTOR =" + iuViewSpector + ", "
						+ "DOC_APPROVE =" + iuApprove + ", "
						+ "DOC_APPROVE_CR =" + iuApproveCr + ", "
						+ "DOC_RAISE_CR =" + iuRaiseCr + ", "
						+ "DOC_BYPASS_WF =" + iuBypassWf + ", "
						+ "DOC_VIEW_OLD_REV =" + iuViewOldRev + ", "
						+ "DOC_SEND_SR =" + iuSendSr + ", "
						+ "DOC_SEND_PR =" + iusendPr + ","
						+ "DOC_HANDLE_SR =" + iuHandleSr + ", "
						+ "DOC_HANDLE_PR = " + iuHandlePr + ","
						+ "DOC_MAKE_TRANSMITTAL =" + iuTrans + ", "
						+ "UNDO_CHECK_OUT=" + iuCancelCheckout + ", "
						+ "LAST_EDITED_BY = N'" + oTools.CompileSQL(sUser) + "', "
						+ "LAST_EDITED_ON = N'" + oTools.CompileSQL(sDate) + "'"
						+ " WHERE CATE_CODE=" + " N'" + oTools.CompileSQL(xtlDocCat.Selection[0].GetValue("CATE_CODE").ToString().Trim()) + "'" 
						+ " AND LOGIN_NAME=" + " N'" + oTools.CompileSQL(xtlUser.Selection[0].GetValue("LOGIN_NAME").ToString().Trim()) + "'";
				iRet = oTools.ExecuteSQL(oTools.Native, arrsSQL, ref arrSAffectedRec, ref sMsg);
				if (iRet != 1)
				{
					MessageBox.Show(sMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				goto RetEx;
			}
			iRet = 1;
RetEx:return iRet;
		}
		#endregion
		#region Events

		/// <summary>
		/// Reloads the trees of the tab being shown, so switching tabs re-reads categories, groups
		/// or users from the database. The user tab also rebuilds the group combo, which brings the
		/// filter back to &lt;ALL&gt;.
		/// </summary>
		private void tcSecurity_Selected(object sender, System.Windows.Forms.TabControlEventArgs e)
		{
			try
			{
				// The reload is skipped while bflag is false; the handler then sets the flag, so
				// later tab switches do reload.
				if (bflag)
				{
					if (e.TabPage.Name.Equals("tpUserGroup"))
					{
						oTools.Msg("Initilising...");
						Cursor.Current = Cursors.WaitCursor;
						FillTreelistDocCategory(xtlDocCategory);
						FillTreelistUserGroup(xtlUserGroup);
					}
					else
						if (e.TabPage.Name.Equals("tpUser"))
					{
						oTools.Msg("Initilising...");
						Cursor.Current = Cursors.WaitCursor;
						FillTreelistDocCategory(xtlDocCat);
						FillTreelistUsers(xtlUser);
						// The combo is filled after the user tree, so the list shown is the full
						// one, matching the <ALL> selection FillComboUserGroup makes.
						FillComboUserGroup();
					}
				}
				// Status text and cursor are reset on every path through the try, including the
				// skipped-reload case.
				bflag = true;
				oTools.Msg();
				Cursor.Current = Cursors.Default;
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
		}
		
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Localises the form, checks the login's admin access, fills the group-tab trees and then
		/// enables click handling through bflag. The user tab is not loaded here;
		/// tcSecurity_Selected fills it when that tab is shown.
		/// </summary>
		private void frmDocumentSecurity_Load(object sender, System.EventArgs e)
		{
			oTools.Msg("Initilising...");
			Cursor.Current = Cursors.WaitCursor;
			int iRet = -1;
			string sMsg = "";
			// Both transmittal boxes are hidden. They still take part in select-all, unspecify,
			// loading and saving.
			chkmaketransmittal.Visible = false;
			chkMaketrans.Visible = false;
			try
			{
				oTools.Localize(this, Shared.Enumerators.FormID.Security);
				// GetAdminAccess runs on a new Tools built from oTools. A result of 0 keeps the
				// form open read-only by disabling every select, deselect, unspecify, filter and
				// save button; -1 reports the message and stops loading; other values leave the
				// buttons enabled.
				iRet = new Tools(ref oTools).GetAdminAccess(oTools.LoginName, ref sMsg);
				if (iRet == 0)
				{
					btnDeselect.Enabled = false;
					btndeselectall.Enabled = false;
					btnFilter.Enabled = false;
					btnsaveUser.Enabled = false;
					btnSaveRight.Enabled = false;
					btnSelect.Enabled = false;
					btnselectall.Enabled = false;
					btnunSP.Enabled = false;
					btnunSpecified.Enabled = false;
				}
				if (iRet == -1)
				{
					MessageBox.Show(oTools.GetMessage(sMsg.ToString(), 1600037, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				// The group tab is the one shown first, so only its two trees are filled here.
				tpUserGroup.Select();
				// Only -1 from the category load stops the form from loading further; an empty
				// category table still returns GetData's success code.
				iRet = FillTreelistDocCategory(xtlDocCategory);
				if (iRet == -1)
				{
					MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_1063"), 1600038, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					goto RetEx;
				}
				FillTreelistUserGroup(xtlUserGroup);
				// The flag is set after both trees are bound, so tree selection events from then
				// on query the database.
				bflag = true;
				CWEIManager cWEIManager = null;
				object oDummy = null;
				cWEIManager = new CWEIManager(ref oTools);
				oDummy = this;
				string sNodeInnerText = string.Empty;
				// The manager is given the module name, the form name and the form itself. The
				// result is not acted on, and loading finishes the same way either way.
				if (cWEIManager.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, Name, ref oDummy, ref sNodeInnerText) == 1)
				{

				}
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
// Both the normal path and every failure jump here, so the status text and wait cursor are always
// cleared.
RetEx:oTools.Msg();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Every selection change in the group tree is handled like a click, so each change runs a
		/// query for the current pair.
		/// </summary>
		private void xtlUserGroup_SelectionChanged(object sender, EventArgs e)
		{
			this.xtlUserGroup_Click(sender, e);
		}

		/// <summary>
		/// Reloads the group-tab boxes for the current category and group pair whenever the group
		/// tree is clicked or its selection or focus changes.
		/// </summary>
		private void xtlUserGroup_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (bflag)
				{
					// The query needs both keys, so a missing selection in either tree clears the
					// boxes to Unchecked instead of showing them as unspecified.
					if (xtlUserGroup.Selection.Count > 0 && xtlDocCategory.Selection.Count > 0)
						fcheckboxselect();
					else
						checkGroup();
				}
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			oTools.Msg();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Mirrors xtlUserGroup_Click for the category tree of the group tab, so changing either
		/// side of the pair reloads the same boxes.
		/// </summary>
		private void xtlDocCategory_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (bflag)
				{
					if (xtlUserGroup.Selection.Count > 0 && xtlDocCategory.Selection.Count > 0)
						fcheckboxselect();
					else
						checkGroup();
				}
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			oTools.Msg();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Reloads the user-tab boxes when the user-tab category changes. It needs a selection in
		/// both xtlUser and xtlDocCat and otherwise clears the boxes.
		/// </summary>
		private void xtlDocCat_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (bflag)
				{
					if (xtlUser.Selection.Count > 0 && xtlDocCat.Selection.Count > 0)
						fcheckboxselectUserGroup();
					else
						checkUser();
				}
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			oTools.Msg();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Same check and reload as xtlDocCat_Click, triggered from the user list, so changing
		/// either the login or the category refreshes the boxes.
		/// </summary>
		private void xtlUser_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (bflag)
				{
					if (xtlUser.Selection.Count > 0 && xtlDocCat.Selection.Count > 0)
						fcheckboxselectUserGroup();
					else
						checkUser();
				}
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			}
			oTools.Msg();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Select All on the group tab checks all seventeen boxes, the hidden chkMaketrans
		/// included, so a following save writes 1 to every flag column.
		/// </summary>
		private void btnSelect_Click(object sender, System.EventArgs e)
		{   
			// Clearing first leaves no box indeterminate before each one is set to Checked.
			checkGroup();
			chkgAddDocuments.Checked = true;
			chkgEdit.Checked = true;
			chkgcopy.Checked = true;
			chkgdelete.Checked = true;
			chkgViewOriginal.Checked = true;
			chkgViewSpector.Checked = true;
			chkgApproveDoc.Checked = true;
			chkApproveChangeReq.Checked = true;
			chkgRaiseChangeReq.Checked = true;
			chkgBypassWF.Checked = true;
			chkgViewOldRevision.Checked = true;
			chkgsendScanReq.Checked = true;
			chkSendPrintReq.Checked = true;
			chkHandleScanReq.Checked = true;
			chkgHandlePrintReq.Checked = true;
			chkMaketrans.Checked = true;
			chkgCancelCheckout.Checked = true;
		}

		/// <summary>
		/// Deselect on the group tab sets every box to Unchecked, which saves as 0, unlike
		/// Unspecify, which saves as 2.
		/// </summary>
		private void btnDeselect_Click(object sender, System.EventArgs e)
		{   
			checkGroup();
		}

		/// <summary>
		/// Sets all group-tab boxes indeterminate; saving afterwards writes code 2 to every flag
		/// column.
		/// </summary>
		private void btnunSpecified_Click(object sender, System.EventArgs e)
		{   
			checkUnSpecifiedGroup();
		}

		// "Unspecify All" on the user tab, as btnunSpecified on the group tab.
		private void btnunSP_Click(object sender, System.EventArgs e)
		{   
			CheckUnspecifiedUser();
		}

		/// <summary>
		/// Select All on the user tab checks all seventeen boxes, the hidden chkmaketransmittal
		/// included, so every SEC_DOC_UN flag saves as 1.
		/// </summary>
		private void btnselectall_Click(object sender, System.EventArgs e)
		{   
			checkUser();
			chkAddDoc.Checked = true;
			chkEdit.Checked = true;
			chkCopy.Checked = true;
			chkDelete.Checked = true;
			chkViewOriginal.Checked = true;
			chkViewSpector.Checked = true;
			chkApproveDoc.Checked = true;
			chkChangeReq.Checked = true;
			chkRaiseChangeReq.Checked = true;
			chkBypassWF.Checked = true;
			chkOldRevision.Checked = true;
			chkSendScan.Checked = true;
			chkSendPrint.Checked = true;
			chkHandleScanRequest.Checked = true;
			chkhandleprintrequest.Checked = true;
			chkmaketransmittal.Checked = true;
			chkCancelCheckout.Checked = true;
		}

		private void btndeselectall_Click(object sender, System.EventArgs e)
		{
			checkUser();
		}
		
		/// <summary>
		/// Saves the boxes of the active tab. Index 1 is tpUser, the second page added to
		/// tcSecurity, and index 0 is tpUserGroup. Without a selection in both trees of that tab,
		/// nothing is saved and no message is shown.
		/// </summary>
		private void btnSaveRight_Click(object sender, System.EventArgs e)
		{
			oTools.Msg("Saving Security details...");
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// The tab index rather than the button decides the target table, so the same
				// button writes SEC_DOC_UN or SEC_DOC_UG depending on which tab is shown.
				if (tcSecurity.SelectedIndex == 1)
				{
					if (xtlUser.Selection.Count > 0 && xtlDocCat.Selection.Count > 0)
						CheckExistForInsertion();
				}
				else
					if (tcSecurity.SelectedIndex == 0)
				{
					if (xtlUserGroup.Selection.Count > 0 && xtlDocCategory.Selection.Count > 0)
						CheckExist();
				}
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			oTools.Msg();
			Cursor.Current = Cursors.Default;
		}
		/// <summary>
		/// Saves the user tab through CheckExistForInsertion whichever tab is active, provided a
		/// login and a user-tab category are selected.
		/// </summary>
		private void btnsaveUser_Click(object sender, System.EventArgs e)
		{
			oTools.Msg("Saving Security details...");
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				if (xtlUser.Selection.Count > 0 && xtlDocCat.Selection.Count > 0)
					CheckExistForInsertion();
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			oTools.Msg();
			Cursor.Current = Cursors.Default;
		}
		/// <summary>
		/// Reloads the user list either in full or for the group chosen in cboUserGroup, and sets
		/// the group box caption to match.
		/// </summary>
		private void btnFilter_Click(object sender, System.EventArgs e)
		{
			try
			{
				// The bound GROUP_CODE is compared with the integer 0 of the <ALL> row; Equals on
				// the boxed value is true only when it holds an Int32 zero.
				if (cboUserGroup.SelectedValue.Equals(0))
				{
					gboUser.Text = "List Of User Names (Full List)";
					FillTreelistUsers(xtlUser);
				}
				else
				{
					// The boxes are cleared before filtering, because the login they were loaded
					// for may not be in the filtered list.
					checkUser();
					gboUser.Text = "List Of User Names (Filtered)";
					FilterUser(xtlUser);
				}
			}
			catch (Exception exp)
			{
				try
				{
					oTools.ErrorLog(exp.ToString(), exp.Message, "", this.Name, "Security");
				}
				catch{}
				MessageBox.Show(exp.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			oTools.Msg();
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Treats a selection change in the user list as a click, so each change runs the
		/// SEC_DOC_UN query.
		/// </summary>
		private void xtlUser_SelectionChanged(object sender, EventArgs e)
		{
			this.xtlUser_Click(sender, e);
		}

		private void xtlUserGroup_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
		{
			// Each AfterFocusNode handler sets bflag before forwarding, so focusing a node always
			// refreshes the boxes, whether or not loading has set the flag yet.
			bflag = true;
			xtlUserGroup_Click(sender, e);
		}

		private void xtlDocCat_SelectionChanged(object sender, EventArgs e)
		{
			this.xtlDocCat_Click(sender, e);
		}
		private void xtlDocCategory_SelectionChanged(object sender, EventArgs e)
		{
			this.xtlDocCategory_Click(sender, e);
		}
		private void xtlDocCategory_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
		{
			bflag = true;
			this.xtlDocCategory_Click(sender, e);
		}
		private void xtlUser_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
		{
			bflag = true;
			this.xtlUser_Click(sender, e);
		}

		private void xtlDocCat_AfterFocusNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
		{
			bflag = true;
			this.xtlDocCat_Click(sender, e);
		}

		/// <summary>
		/// Each time the form is activated, including when focus returns from another window, it is
		/// moved to the top-left corner and resized to 900 by 600; any exception from this is
		/// ignored.
		/// </summary>
		private void frmDocumentSecurity_Activated(object sender, System.EventArgs e)
		{
			try 
			{ 
				this.Top=0; 
				this.Left=0; 
				this.Width=900; 
				this.Height =600; 
			}
			catch{}
		}
		#endregion

		/// <summary>
		/// Public nested class exposing two named integer constants for the add and edit
		/// permissions.
		/// </summary>
		public class SecDescriptors
		{
			public const int SEC_DOC_ADD = 0;
			public const int SEC_DOC_EDIT = 1;
		}

	}
}
