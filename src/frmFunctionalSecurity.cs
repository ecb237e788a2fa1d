/*
 * Holds the state of a Windows Forms screen for functional security and turns its tri-state
 * permission checkboxes into integer codes. The form keeps two parallel sets of checkboxes and int
 * fields: unprefixed ones for a user group and U-prefixed ones for a single user.
 * fInsertCheckBoxValuesUserGrpSec and fInsertCheckBoxValuesUserSec each read one set of checkboxes
 * and overwrite the matching int fields. Each field ends as 1 when its box is checked, 2 when
 * indeterminate and 0 when unchecked. The constructor builds the controls first and then keeps the
 * shared Tools reference it was given.
 */
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using NucleusEnumerators = Shared.NucleusEnumerators;


namespace WSecurity
{
    public partial class frmFunctionalSecurity : System.Windows.Forms.Form
    {
        #region Global Declarations

        /// <summary>
        /// Set once in the constructor from the caller's Tools reference; it is null until
        /// InitializeComponent has returned.
        /// </summary>
        private Shared.Tools oTools;
        private System.Windows.Forms.Button btnselectall;
        private System.Windows.Forms.Button btndeselectall;
        /// <summary>
        /// Public and false by default, so other code can read or set it before the form is shown.
        /// </summary>
        public bool bIsAdminAccess = false;
        private System.Windows.Forms.TabControl tcSecurity;
        private System.Windows.Forms.TabPage tpUserGroup;
        private System.Windows.Forms.Button btndeleteRight;
        private DevExpress.XtraTreeList.TreeList xtlUserGroup;
        private System.Windows.Forms.TabControl tcFunctionalSecurity;
        private System.Windows.Forms.TabPage tpGroup;
        private DevExpress.XtraTreeList.TreeList xtlUserGroups;
        private System.Windows.Forms.Button btnSaveGrp;
        /// <summary>
        /// These data sets start as empty DataSet instances, so code can add tables to them without
        /// creating them first.
        /// </summary>
        private System.Data.DataSet oDsGroupList = new System.Data.DataSet();
        private System.Data.DataSet oDsUserList = new System.Data.DataSet();	
        private System.Data.DataSet oDsFiltered = new System.Data.DataSet();	
        private System.Data.DataSet oDsFillCombo = new System.Data.DataSet();
        /// <summary>
        /// Unlike the data sets above, this one and oDs_User_Security start as null, so any reader
        /// must test for null before touching their tables.
        /// </summary>
        private System.Data.DataSet oDs_Group_Security = null;
        private System.Data.DataSet oDs_User_Security = null;
        /// <summary>
        /// Starts at -1, a value that no zero-based list position can take, so it reads as "nothing
        /// picked yet" until it is assigned.
        /// </summary>
        public int iselecedIndex = -1;
        public int iFiltered = 0;
        private System.Windows.Forms.TabPage tpUser;
        private System.Windows.Forms.GroupBox gboUser;
        private DevExpress.XtraTreeList.TreeList xtlUser;
        private System.Windows.Forms.ComboBox cboUserGroup;
        private System.Windows.Forms.Label lblUserGroup;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Button btnsaveUsr;
        private System.Windows.Forms.Label lblFunctionLists;
        private System.Data.DataSet oDs = new System.Data.DataSet();
        private System.Windows.Forms.GroupBox gboSecurity;
        private bool bflag = false;
    private string sSecletedModuleForGroup = string.Empty;
    private string sSelectedModuleForUser = string.Empty;
        /// <summary>
        /// Public with a default of DefaultFunSecurity.WBS, so the form has a defined value even if
        /// the caller never sets one.
        /// </summary>
        public DefaultFunSecurity oDFS = DefaultFunSecurity.WBS;
        private System.Windows.Forms.CheckBox chkURemove;
        private System.Windows.Forms.CheckBox chkURelease;
        private System.Windows.Forms.CheckBox chkUMaintain;
        private System.Windows.Forms.CheckBox chkUCreate;
        private System.Windows.Forms.GroupBox gboSecuritySettings;
        private System.Windows.Forms.Button btnDeselect;
        private System.Windows.Forms.Button btnSelect;
        private System.Windows.Forms.CheckBox chkRemove;
        private System.Windows.Forms.CheckBox chkRelease;
        private System.Windows.Forms.CheckBox chkMaintain;
        private System.Windows.Forms.CheckBox chkCreate;
        private System.Windows.Forms.Label lblListofFunctions;
        private DevExpress.XtraTreeList.TreeList xtlListOfFunctions;
        /// <summary>
        /// Public and starting at Nucleus_Objects.None, so a caller can set the module before the
        /// form loads; eOpenerModule keeps the value it had at load.
        /// </summary>
        public NucleusEnumerators.Nucleus_Objects eMoudule = NucleusEnumerators.Nucleus_Objects.None;
        /// <summary>
        /// The module eMoudule held when the screen loaded; a function without a module of its
        /// own gives it back.
        /// </summary>
        private NucleusEnumerators.Nucleus_Objects eOpenerModule = NucleusEnumerators.Nucleus_Objects.None;
        private System.Windows.Forms.Button btnExit;
        /// <summary>
        /// Group-side permission codes, each written by fInsertCheckBoxValuesUserGrpSec from one
        /// unprefixed checkbox: 1 for checked, 2 for indeterminate, 0 for unchecked. They start at
        /// 0, the same code an unchecked box gives. iCreate and iApprove are public, so code
        /// outside the form can read those two without a call.
        /// </summary>
        public int iCreate = 0;
        private int iManage = 0;
        public int iApprove = 0;
        private int iRemove = 0;
        private int iBypass = 0;
        /// <summary>
        /// The four reassign codes come from chkreassignresources, chkReassignAdd,
        /// chkReassignRemove and chkReassignSelf, in that order.
        /// </summary>
        private int ireassignuser = 0;
        private int ireassignAdd = 0;
        private int ireassignRemove = 0;
        private int ireassignUserSelf = 0;
        private int iRegret = 0;
        private int iView = 0;
        private int iRedirect = 0;
        private int iStartWF = 0;
        /// <summary>
        /// Filled from chkAdministerTimelogs.
        /// </summary>
        private int iAdminTLog = 0;
        private int iSubmit = 0;
        private int iFlushWF = 0;
        private int iTransmitOldRevDoc = 0;
        private int iEditBudget = 0;
        private int iEditCommitment = 0;
        private int iEditCR = 0;
        private int iEditCO = 0;
        private int iApproveRejectCO = 0;
        private int iReplace = 0;
        private int iAddToWrench = 0;
        private int iShare = 0;
        private int iManageRisk = 0;
        private int iManageSnag = 0;
        private int iManageIssue = 0;
        private int iManageNCRSafety = 0;
        private int iManageNCRQuality = 0;
        private int iPublish = 0;
        private int iRevise = 0;
        /// <summary>
        /// Spelled iObsolte and filled from chkObsolete; keep this spelling when searching for its
        /// uses.
        /// </summary>
        private int iObsolte = 0;
        private int iTendorView = 0;
        private int iViewCst = 0;
        private int iAdministerSession = 0;
        /// <summary>
        /// User-side permission codes, each written by fInsertCheckBoxValuesUserSec from the
        /// U-prefixed checkbox of the same name. They use the same 0/1/2 codes as the group fields.
        /// iUCreate and iUApprove are public, like their group partners.
        /// </summary>
        public int iUCreate = 0;
        private int iUManage = 0;
        public int iUApprove = 0;
        private int iURemove = 0;
        private int iUbypass = 0;
        /// <summary>
        /// iUreassignuser, iUreassignAdduser, iUreassignRemoveuser and iUreassignSelf take their
        /// codes from chkUreassignresources, chkUReassignAdd, chkUReassignRemove and
        /// chkuReassignSelf.
        /// </summary>
        private int iUreassignuser = 0;
        private int iUreassignAdduser = 0;
        private int iUreassignRemoveuser = 0;
        private int iUreassignSelf = 0;
        private int iURegret = 0;
        private int iUView = 0;
        private int iURedirect = 0;
        private int iUStartWF = 0;
        private int iUFlushWF = 0;
        private int iUTransmitOldRevDoc = 0;
        private int iUEditBudget = 0;
        private int iUEditCommitment = 0;
        private int iUEditCR = 0;
        private int iUEditCO = 0;
        private int iUApproveRejectCO = 0;
        private int iUReplace = 0;
        private int iUAddtoWrench = 0;
        private int iUShare = 0;
        private int iUManageRisk = 0;
        private int iUManageSnag = 0;
        private int iUManageIssue = 0;
        private int iUManageNCRSafety = 0;
        private int iUManageNCRQuality = 0;
        private int iUPublish = 0;
        private int iURevise = 0;
        private int iUObsolte = 0;
        private int iUViewTendor = 0;
        private int iUViewCst = 0;
        private int iUAdministerSession = 0;
        
        /// <summary>
        /// btnUnSpecify and btnunSp are only declared here; this file never calls or wires them.
        /// </summary>
        private System.Windows.Forms.Button btnUnSpecify;			
        private System.Windows.Forms.Button btnunSp;
        /// <summary>
        /// Columns of the DevExpress tree lists. Their names pair group code with description,
        /// login with user name, and functional id with description.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcGroupCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcGroupDesc;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcLoginName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcUserName;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcFunctionalId;
        private DevExpress.XtraTreeList.Columns.TreeListColumn tlcFunctinalDesc;
        /// <summary>
        /// The checkboxes follow the same split as the int fields. An unprefixed name feeds the
        /// group method and a U-prefixed name feeds the user method. chkReportView, chkRepViewUser
        /// and chkuReassignSelf break that naming pattern but still follow the split.
        /// </summary>
        private System.Windows.Forms.CheckBox chkreassignresources;
        private System.Windows.Forms.CheckBox chkBypass;
        private System.Windows.Forms.CheckBox chkUbypass;
        private System.Windows.Forms.CheckBox chkUreassignresources;
        private DevExpress.XtraTreeList.TreeList xtlFunction;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn2;
        private System.Windows.Forms.CheckBox chkURegret;
        private System.Windows.Forms.CheckBox chkRegret;
        /// <summary>
        /// chkReportView feeds iView on the group side. chkRepViewUser feeds iUView on the user
        /// side.
        /// </summary>
        private System.Windows.Forms.CheckBox chkReportView;
        private System.Windows.Forms.CheckBox chkRepViewUser;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtLookForNames;
        private System.Windows.Forms.TextBox txtGroupLookFor;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkStartWF;
        private System.Windows.Forms.CheckBox chkRedirect;
        private System.Windows.Forms.CheckBox chkURedirect;
        private System.Windows.Forms.CheckBox chkUAssignStartWf;
        private System.Windows.Forms.CheckBox chkAdministerTimelogs;
        private System.Windows.Forms.CheckBox chkUAdministerTimelogs;
        private System.Windows.Forms.CheckBox chkFlushWorkflow;
        private System.Windows.Forms.CheckBox chkUFlushWF;
        private System.Windows.Forms.CheckBox chkTransmitOldRevDoc;
        private System.Windows.Forms.CheckBox chkUTransmitOldRevDoc;
        private System.Windows.Forms.CheckBox chkApproveRejectCO;
        private System.Windows.Forms.CheckBox chkEditCO;
        private System.Windows.Forms.CheckBox chkEditCR;
        private System.Windows.Forms.CheckBox chkEditCommitment;
        private System.Windows.Forms.CheckBox chkEditBudget;
        private System.Windows.Forms.CheckBox chkUApproveRejectCO;
        private System.Windows.Forms.CheckBox chkUEditCO;
        private System.Windows.Forms.CheckBox chkUEditCR;
        private System.Windows.Forms.CheckBox chkUEditCommitment;
        private System.Windows.Forms.CheckBox chkUEditBudget;
        private System.Windows.Forms.CheckBox chkShare;
        private System.Windows.Forms.CheckBox chkAddToWrench;
        private System.Windows.Forms.CheckBox chkReplace;
        private System.Windows.Forms.CheckBox chkUShare;
        private System.Windows.Forms.CheckBox chkUAddtoWrench;
        private System.Windows.Forms.CheckBox chkUReplace;
        private System.Windows.Forms.CheckBox chkManageRisk;
        private System.Windows.Forms.CheckBox chkUManageRisk;
        private System.Windows.Forms.CheckBox chkManageNCRQuality;
        private System.Windows.Forms.CheckBox chkManageNCRSafety;
        private System.Windows.Forms.CheckBox chkManageIssue;
        private System.Windows.Forms.CheckBox chkManageSnag;
        private System.Windows.Forms.CheckBox chkUManageNCRQuality;
        private System.Windows.Forms.CheckBox chkUManageNCRSafety;
        private System.Windows.Forms.CheckBox chkUManageIssue;
        private System.Windows.Forms.CheckBox chkUManageSnag;
        private System.Windows.Forms.CheckBox chkObsolete;
        private System.Windows.Forms.CheckBox chkRevise;
        private System.Windows.Forms.CheckBox chkPublish;
        private System.Windows.Forms.CheckBox chkURevise;
        private System.Windows.Forms.CheckBox chkUObsolete;
        private System.Windows.Forms.CheckBox chkUPublish;
        private System.Windows.Forms.CheckBox chkTendorView;
        private System.Windows.Forms.CheckBox chkUViewTendor;
        private System.Windows.Forms.CheckBox chkViewCst;
        private System.Windows.Forms.CheckBox chkUViewCst;
        private System.Windows.Forms.CheckBox chkAdministerSession;
        private System.Windows.Forms.CheckBox chkUAdministerSession;
        private System.Windows.Forms.CheckBox chkReassignSelf;
        private System.Windows.Forms.CheckBox chkuReassignSelf;
        private System.Windows.Forms.CheckBox chkReassignRemove;
        private System.Windows.Forms.CheckBox chkReassignAdd;
        private System.Windows.Forms.CheckBox chkUReassignRemove;
        private System.Windows.Forms.CheckBox chkUReassignAdd;

    /// <summary>
    /// Container for designer components; Dispose releases it only when it is not null.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    	#endregion		

        #region constructor

        /// <summary>
        /// Builds the controls first and then keeps the Tools object that was passed in.
        /// </summary>
        public frmFunctionalSecurity(ref Shared.Tools roTools)
        {
            // Runs before oTools is assigned, so anything that runs during control creation sees
            // oTools as null.
            InitializeComponent();
            // Copies only the reference. The field and the caller share one Tools object, but if
            // the caller later points its variable elsewhere, oTools does not follow.
            oTools = roTools;
        }

        #endregion

        #region Inbuilt Functions

        /// <summary>
        /// Follows the standard disposing pattern. Managed components are released only when
        /// disposing is true, which is the case when Dispose is called explicitly. The base form is
        /// disposed on both paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Called on both paths so the base Form always releases its own resources after the
            // components.
            base.Dispose(disposing);
        }

        #endregion
        #region Functions

        /// <summary>
        /// Reads every group-side checkbox and overwrites its int field, so after a call the fields
        /// match what is on screen, whatever they held before. Each line uses the same three-way
        /// test: Checked gives 1, Indeterminate gives 2, and anything else gives 0. For example, if
        /// chkCreate shows Indeterminate, the first test fails, the second matches and iCreate
        /// becomes 2. Call it before reading the group fields, or they hold stale or default
        /// values.
        /// </summary>
        public int fInsertCheckBoxValuesUserGrpSec()
        {
            // To check weather the checkbox is cheked , indeterminate or unchecked state and mapped to respective ivariable
            if (this.chkCreate.CheckState == CheckState.Checked) iCreate = 1; else if (this.chkCreate.CheckState == CheckState.Indeterminate) iCreate = 2; else iCreate = 0;
            if (this.chkMaintain.CheckState == CheckState.Checked) iManage = 1; else if (this.chkMaintain.CheckState == CheckState.Indeterminate) iManage = 2; else iManage = 0;
            if (this.chkRemove.CheckState == CheckState.Checked) iRemove = 1; else if (this.chkRemove.CheckState == CheckState.Indeterminate) iRemove = 2; else iRemove = 0;
            if (this.chkRelease.CheckState == CheckState.Checked) iApprove = 1; else if (this.chkRelease.CheckState == CheckState.Indeterminate) iApprove = 2; else iApprove = 0;			
            // The reassign family comes next. The general reassign box and its add, remove and
            // self variants each get their own code, so a group can hold any mix of them.
            if (this.chkreassignresources.CheckState == CheckState.Checked) ireassignuser = 1; else if (this.chkreassignresources.CheckState == CheckState.Indeterminate) ireassignuser = 2; else ireassignuser = 0;
            if (this.chkReassignAdd.CheckState == CheckState.Checked) ireassignAdd = 1; else if (this.chkReassignAdd.CheckState == CheckState.Indeterminate) ireassignAdd = 2; else ireassignAdd = 0;
            if (this.chkReassignRemove.CheckState == CheckState.Checked) ireassignRemove = 1; else if (this.chkReassignRemove.CheckState == CheckState.Indeterminate) ireassignRemove = 2; else ireassignRemove = 0;
            if (this.chkReassignSelf.CheckState == CheckState.Checked) ireassignUserSelf = 1; else if (this.chkReassignSelf.CheckState == CheckState.Indeterminate) ireassignUserSelf = 2; else ireassignUserSelf = 0;
            // chkBypass is read here, after the reassign boxes; the order does not matter, since
            // no line reads another's result.
            if (this.chkBypass.CheckState == CheckState.Checked) iBypass = 1; else if (this.chkBypass.CheckState == CheckState.Indeterminate) iBypass = 2; else iBypass = 0;
            if (this.chkReportView.CheckState == CheckState.Checked) iView = 1; else if (this.chkReportView.CheckState == CheckState.Indeterminate) iView = 2; else iView = 0;
            if (this.chkRegret.CheckState == CheckState.Checked) iRegret = 1; else if (this.chkRegret.CheckState == CheckState.Indeterminate) iRegret = 2; else iRegret = 0;
            // Workflow-related rights (start, flush, redirect) map one box each to iStartWF,
            // iFlushWF and iRedirect.
            if (this.chkStartWF.CheckState == CheckState.Checked) iStartWF = 1; else if (this.chkStartWF.CheckState == CheckState.Indeterminate) iStartWF = 2; else iStartWF = 0;
            if (this.chkFlushWorkflow.CheckState == CheckState.Checked) iFlushWF = 1; else if (this.chkFlushWorkflow.CheckState == CheckState.Indeterminate) iFlushWF = 2; else iFlushWF = 0;
            if (this.chkRedirect.CheckState == CheckState.Checked) iRedirect = 1; else if (this.chkRedirect.CheckState == CheckState.Indeterminate) iRedirect = 2; else iRedirect = 0;
            // chkAdministerTimelogs is stored as iAdminTLog.
            if (this.chkAdministerTimelogs.CheckState == CheckState.Checked)  iAdminTLog = 1; else if (this.chkAdministerTimelogs.CheckState == CheckState.Indeterminate) iAdminTLog = 2; else iAdminTLog = 0;
            // chkTransmitOldRevDoc is stored as iTransmitOldRevDoc.
            if (this.chkTransmitOldRevDoc.CheckState == CheckState.Checked)  iTransmitOldRevDoc = 1; else if (this.chkTransmitOldRevDoc.CheckState == CheckState.Indeterminate) iTransmitOldRevDoc = 2; else iTransmitOldRevDoc = 0;
            // iPublish and iRevise are set here and again further down from the same two boxes.
            // Both reads see the same CheckState, so the second pass gives the same values.
            if (this.chkPublish.CheckState == CheckState.Checked) iPublish = 1; else if (this.chkPublish.CheckState == CheckState.Indeterminate) iPublish = 2; else iPublish = 0;
            if (this.chkRevise.CheckState == CheckState.Checked) iRevise = 1; else if (this.chkRevise.CheckState == CheckState.Indeterminate) iRevise = 2; else iRevise = 0;
            
            // Cost-related rights (budget, commitment, CR, CO, approve/reject CO and cost view)
            // each map to their own field with the same 0/1/2 codes.
            if (this.chkEditBudget.CheckState == CheckState.Checked) iEditBudget = 1; else if (this.chkEditBudget.CheckState == CheckState.Indeterminate) iEditBudget = 2; else iEditBudget = 0;
            if (this.chkEditCommitment.CheckState == CheckState.Checked) iEditCommitment = 1; else if (this.chkEditCommitment.CheckState == CheckState.Indeterminate) iEditCommitment = 2; else iEditCommitment = 0;
            if (this.chkEditCR.CheckState == CheckState.Checked) iEditCR = 1; else if (this.chkEditCR.CheckState == CheckState.Indeterminate) iEditCR = 2; else iEditCR = 0;
            if (this.chkEditCO.CheckState == CheckState.Checked)  iEditCO = 1; else if (this.chkEditCO.CheckState == CheckState.Indeterminate) iEditCO = 2; else iEditCO = 0;
            if (this.chkApproveRejectCO.CheckState == CheckState.Checked) iApproveRejectCO = 1; else if (this.chkApproveRejectCO.CheckState == CheckState.Indeterminate) iApproveRejectCO = 2; else iApproveRejectCO = 0;
            if (this.chkViewCst.CheckState == CheckState.Checked)  iViewCst = 1; else if (this.chkViewCst.CheckState == CheckState.Indeterminate) iViewCst = 2; else iViewCst = 0;

            // DMS related
            if (this.chkReplace.CheckState == CheckState.Checked) iReplace =1; else if (this.chkReplace.CheckState == CheckState.Indeterminate) iReplace = 2; else iReplace = 0;
            if (this.chkAddToWrench.CheckState == CheckState.Checked) iAddToWrench = 1; else if (this.chkAddToWrench.CheckState == CheckState.Indeterminate) iAddToWrench = 2; else iAddToWrench = 0;
            if (this.chkShare.CheckState == CheckState.Checked) iShare = 1; else if (this.chkShare.CheckState == CheckState.Indeterminate) iShare = 2; else iShare = 0;

            // Register-management rights for risk, snag, issue and the two NCR kinds. Each has a
            // separate box and field, so a group can hold some and not others.
            if (this.chkManageRisk.CheckState == CheckState.Checked)  iManageRisk = 1; else if (this.chkManageRisk.CheckState == CheckState.Indeterminate) iManageRisk = 2; else iManageRisk = 0;
            if (this.chkManageSnag.CheckState == CheckState.Checked)  iManageSnag = 1; else if (this.chkManageSnag.CheckState == CheckState.Indeterminate) iManageSnag = 2; else iManageSnag = 0;
            if (this.chkManageIssue.CheckState == CheckState.Checked)  iManageIssue= 1; else if (this.chkManageIssue.CheckState == CheckState.Indeterminate) iManageIssue = 2; else iManageIssue = 0;
            if (this.chkManageNCRSafety.CheckState == CheckState.Checked) iManageNCRSafety = 1; else if (this.chkManageNCRSafety.CheckState == CheckState.Indeterminate) iManageNCRSafety = 2; else iManageNCRSafety = 0;
            if (this.chkManageNCRQuality.CheckState == CheckState.Checked) iManageNCRQuality = 1; else if (this.chkManageNCRQuality.CheckState == CheckState.Indeterminate) iManageNCRQuality = 2; else iManageNCRQuality = 0;

            if (this.chkPublish.CheckState == CheckState.Checked)  iPublish = 1; else if (this.chkPublish.CheckState == CheckState.Indeterminate) iPublish = 2; else iPublish = 0;
            if (this.chkRevise.CheckState == CheckState.Checked)  iRevise = 1; else if (this.chkRevise.CheckState == CheckState.Indeterminate) iRevise = 2; else iRevise = 0;
            // chkObsolete is stored in the field spelled iObsolte.
            if (this.chkObsolete.CheckState == CheckState.Checked) iObsolte = 1; else if (this.chkObsolete.CheckState == CheckState.Indeterminate) iObsolte = 2; else iObsolte = 0;
            // chkTendorView is stored as iTendorView.
            if (this.chkTendorView.CheckState == CheckState.Checked)  iTendorView = 1; else if (this.chkTendorView.CheckState == CheckState.Indeterminate) iTendorView = 2; else iTendorView = 0;
            // chkAdministerSession is the last group box read, stored as iAdministerSession.
            if (this.chkAdministerSession.CheckState == CheckState.Checked) iAdministerSession = 1; else if (this.chkAdministerSession.CheckState == CheckState.Indeterminate) iAdministerSession = 2; else iAdministerSession = 0;

            // Returns 1 on every path, so the result only signals that the method ran to the end.
            // The codes themselves are in the fields.
            return 1;
        }

        /// <summary>
        /// The user-side twin of fInsertCheckBoxValuesUserGrpSec. It reads the U-prefixed
        /// checkboxes and overwrites the iU fields with 1 for checked, 2 for indeterminate and 0
        /// otherwise. For example, an unchecked chkURemove falls through both tests and sets
        /// iURemove to 0, even if it held 1 before. Group fields are not touched, so the two
        /// methods can run in either order.
        /// </summary>
        public int fInsertCheckBoxValuesUserSec()
        {
            // To check weather the checkbox is cheked , indeterminate or unchecked state and mapped to respective ivariable
            if (this.chkUCreate.CheckState == CheckState.Checked) iUCreate = 1; else if (this.chkUCreate.CheckState == CheckState.Indeterminate) iUCreate = 2; else iUCreate = 0;
            if (this.chkUMaintain.CheckState == CheckState.Checked) iUManage = 1; else if (this.chkUMaintain.CheckState == CheckState.Indeterminate) iUManage = 2; else iUManage = 0;
            if (this.chkURemove.CheckState == CheckState.Checked) iURemove = 1; else if (this.chkURemove.CheckState == CheckState.Indeterminate) iURemove = 2; else iURemove = 0;
            if (this.chkURelease.CheckState == CheckState.Checked) iUApprove = 1; else if (this.chkURelease.CheckState == CheckState.Indeterminate) iUApprove = 2; else iUApprove = 0;
            // chkUbypass is read before the reassign boxes, the reverse of the group method; each
            // line stands alone, so the order has no effect.
            if (this.chkUbypass.CheckState == CheckState.Checked) iUbypass = 1; else if (this.chkUbypass.CheckState == CheckState.Indeterminate) iUbypass = 2; else iUbypass = 0;
            if (this.chkUreassignresources.CheckState == CheckState.Checked) iUreassignuser = 1; else if (this.chkUreassignresources.CheckState == CheckState.Indeterminate) iUreassignuser = 2; else iUreassignuser = 0;
            // The add, remove and self reassign variants get their own user codes, alongside the
            // general chkUreassignresources code above.
            if (this.chkUReassignAdd.CheckState == CheckState.Checked) iUreassignAdduser = 1; else if (this.chkUReassignAdd.CheckState == CheckState.Indeterminate) iUreassignAdduser = 2; else iUreassignAdduser = 0;
            if (this.chkUReassignRemove.CheckState == CheckState.Checked) iUreassignRemoveuser = 1; else if (this.chkUReassignRemove.CheckState == CheckState.Indeterminate) iUreassignRemoveuser = 2; else iUreassignRemoveuser = 0;
            // chkuReassignSelf, with a lowercase u, is the user-side self-reassign box and feeds
            // iUreassignSelf.
            if (this.chkuReassignSelf.CheckState == CheckState.Checked) iUreassignSelf = 1; else if (this.chkuReassignSelf.CheckState == CheckState.Indeterminate) iUreassignSelf = 2; else iUreassignSelf = 0;
            // The user view right comes from chkRepViewUser, not from a chkU-named box.
            if (this.chkRepViewUser.CheckState == CheckState.Checked) iUView = 1; else if (this.chkRepViewUser.CheckState == CheckState.Indeterminate) iUView = 2; else iUView = 0;
            if (this.chkURegret.CheckState == CheckState.Checked) iURegret = 1; else if (this.chkURegret.CheckState == CheckState.Indeterminate) iURegret = 2; else iURegret = 0;
            if (this.chkUTransmitOldRevDoc.CheckState == CheckState.Checked) iUTransmitOldRevDoc = 1; else if (this.chkUTransmitOldRevDoc.CheckState == CheckState.Indeterminate) iUTransmitOldRevDoc = 2; else iUTransmitOldRevDoc = 0;
            // The user start-workflow right comes from chkUAssignStartWf and is stored as
            // iUStartWF.
            if (this.chkUAssignStartWf.CheckState == CheckState.Checked) iUStartWF = 1; else if (this.chkUAssignStartWf.CheckState == CheckState.Indeterminate) iUStartWF = 2; else iUStartWF = 0;
            if (this.chkUFlushWF.CheckState == CheckState.Checked) iUFlushWF = 1; else if (this.chkUFlushWF.CheckState == CheckState.Indeterminate) iUFlushWF = 2; else iUFlushWF = 0;
            if (this.chkURedirect.CheckState == CheckState.Checked) iURedirect = 1; else if (this.chkURedirect.CheckState == CheckState.Indeterminate) iURedirect = 2; else iURedirect = 0;
            // Document lifecycle rights (revise, tender view, obsolete, publish) are each read
            // once here.
            if (this.chkURevise.CheckState == CheckState.Checked) iURevise = 1; else if (this.chkURevise.CheckState == CheckState.Indeterminate) iURevise = 2; else iURevise = 0;
            if (this.chkUViewTendor.CheckState == CheckState.Checked) iUViewTendor = 1; else if (this.chkUViewTendor.CheckState == CheckState.Indeterminate) iUViewTendor = 2; else iUViewTendor = 0;
            if (this.chkUObsolete.CheckState == CheckState.Checked) iUObsolte = 1; else if (this.chkUObsolete.CheckState == CheckState.Indeterminate) iUObsolte = 2; else iUObsolte = 0;
            if (this.chkUPublish.CheckState == CheckState.Checked) iUPublish = 1; else if (this.chkUPublish.CheckState == CheckState.Indeterminate) iUPublish = 2; else iUPublish = 0;
            // User cost rights mirror the group ones: budget, commitment, CR, CO, approve/reject
            // CO and cost view.
            if (this.chkUEditBudget.CheckState == CheckState.Checked) iUEditBudget = 1; else if (this.chkUEditBudget.CheckState == CheckState.Indeterminate) iUEditBudget = 2; else iUEditBudget = 0;
            if (this.chkUEditCommitment.CheckState == CheckState.Checked) iUEditCommitment = 1; else if (this.chkUEditCommitment.CheckState == CheckState.Indeterminate) iUEditCommitment = 2; else iUEditCommitment = 0;
            if (this.chkUEditCR.CheckState == CheckState.Checked) iUEditCR = 1; else if (this.chkUEditCR.CheckState == CheckState.Indeterminate) iUEditCR = 2; else iUEditCR = 0;
            if (this.chkUEditCO.CheckState == CheckState.Checked) iUEditCO = 1; else if (this.chkUEditCO.CheckState == CheckState.Indeterminate) iUEditCO = 2; else iUEditCO = 0;
            if (this.chkUApproveRejectCO.CheckState == CheckState.Checked) iUApproveRejectCO = 1; else if (this.chkUApproveRejectCO.CheckState == CheckState.Indeterminate) iUApproveRejectCO = 2; else iUApproveRejectCO = 0;
            if (this.chkUViewCst.CheckState == CheckState.Checked) iUViewCst = 1; else if (this.chkUViewCst.CheckState == CheckState.Indeterminate) iUViewCst = 2; else iUViewCst = 0;

            //DMS  Checkbox
            if (this.chkUReplace.CheckState == CheckState.Checked) iUReplace = 1; else if (this.chkUReplace.CheckState == CheckState.Indeterminate) iUReplace = 2; else iUReplace = 0;
            if (this.chkUAddtoWrench.CheckState == CheckState.Checked) iUAddtoWrench = 1; else if (this.chkUAddtoWrench.CheckState == CheckState.Indeterminate) iUAddtoWrench = 2; else iUAddtoWrench = 0;
            if (this.chkUShare.CheckState == CheckState.Checked) iUShare = 1; else if (this.chkUShare.CheckState == CheckState.Indeterminate) iUShare = 2; else iUShare = 0;

            // User register-management rights for risk, snag, issue and the two NCR kinds, one
            // field each.
            if (this.chkUManageRisk.CheckState == CheckState.Checked) iUManageRisk = 1; else if (this.chkUManageRisk.CheckState == CheckState.Indeterminate) iUManageRisk = 2; else iUManageRisk = 0;
            if (this.chkUManageSnag.CheckState == CheckState.Checked) iUManageSnag = 1; else if (this.chkUManageSnag.CheckState == CheckState.Indeterminate) iUManageSnag = 2; else iUManageSnag = 0;
            if (this.chkUManageIssue.CheckState == CheckState.Checked) iUManageIssue = 1; else if (this.chkUManageIssue.CheckState == CheckState.Indeterminate) iUManageIssue = 2; else iUManageIssue = 0;
            if (this.chkUManageNCRSafety.CheckState == CheckState.Checked) iUManageNCRSafety = 1; else if (this.chkUManageNCRSafety.CheckState == CheckState.Indeterminate) iUManageNCRSafety = 2; else iUManageNCRSafety = 0;
            if (this.chkUManageNCRQuality.CheckState == CheckState.Checked) iUManageNCRQuality = 1; else if (this.chkUManageNCRQuality.CheckState == CheckState.Indeterminate) iUManageNCRQuality = 2; else iUManageNCRQuality = 0;
            
            // chkUAdministerSession is the last user box read, stored as iUAdministerSession.
            if (this.chkUAdministerSession.CheckState == CheckState.Checked) iUAdministerSession = 1; else if (this.chkUAdministerSession.CheckState == CheckState.Indeterminate) iUAdministerSession = 2; else iUAdministerSession = 0;

            // Like the group method, returns 1 on every path. Callers get the outcome from the iU
            // fields, not from this value.
            return 1;
        }

        #endregion
    }
}
