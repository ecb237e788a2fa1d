/*
 * Edits the add, edit, delete and view flags that user groups (first tab) and individual users
 * (second tab) hold on one master item, identified by iMasterKey. On load it checks admin access,
 * caches the stored group and user settings for that item and fills the group grid. Picking one
 * grid row copies its stored flags into three-state checkboxes; picking several resets them to
 * unspecified. Save and OK turn the checkboxes, or the parent item's rows when inheriting, into
 * the shared iCreate, iEdit, iRemove and iView codes. They then build schema rows linked by
 * PROCESS_ID, submit them through ManageSecurity and can repeat this for child items found in
 * oDsStructure.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace WSecurity
{
    /// <summary>
    /// Keeps its working state in fields: query results, the four flag codes, the admin flag and
    /// the caller-supplied keys. The load handler, the grid handlers and the update methods pass
    /// data to each other through these fields, so callers must set the public keys and
    /// oDsStructure before the form is shown.
    /// </summary>
    public class frmMasterSecurity : Form
    {
        #region Declarations
        private enum UserOrGroup : int
        {
            User = 0,
            UserGroup = 1
        }
        System.Data.DataSet oDs = new System.Data.DataSet();
        /// <summary>
        /// Group list from USER_GROUP_MSTR. FillTreelistUserGroup keys its first table on
        /// GROUP_CODE and binds that table's default view to grdGroups, so the group grid shows
        /// whatever this table holds.
        /// </summary>
        System.Data.DataSet oDsGroup = new System.Data.DataSet();
        /// <summary>
        /// User list for the second tab, keyed on LOGIN_NAME and bound to grdUsers by
        /// FillTreelistUsers. The same field is passed by ref to the gateway on every refresh.
        /// </summary>
        System.Data.DataSet oDsUserList = new System.Data.DataSet();
        /// <summary>
        /// Result of FilterUser. Its first table is bound to the tree list that method receives.
        /// </summary>
        System.Data.DataSet oDsFiltered = new System.Data.DataSet();
        System.Data.DataSet oDsFillCombo = new System.Data.DataSet();
        /// <summary>
        /// Shared helper for logging, SQL text helpers, the login name, the application name and
        /// status messages. Only the ref constructor sets it, and the handlers call it without a
        /// null check.
        /// </summary>
        private Shared.Tools oTools = null;
        /// <summary>
        /// The four flag codes are strings: "1" granted, "0" denied, "2" unspecified. The
        /// value-gathering helpers and the update methods write them, and the update methods read
        /// them back through Convert.ToInt32 for the VALUE column, so text that is not an integer
        /// throws at that point and ends in the method's catch block.
        /// </summary>
        string iCreate = "0";
        string iEdit = "0";
        string iRemove = "0";
        string iView = "0";
        /// <summary>
        /// Combo position that FillComboUserGroup restores after rebinding. The value -1 means the
        /// appended &lt;ALL&gt; row is selected instead.
        /// </summary>
        public int iSelectedIndex = -1;
        public int iFiltered = 0;
        /// <summary>
        /// Master item whose settings are edited. It is written into every first-pass INPUT_MAIN
        /// row, used to find the item's child rows in oDsStructure and passed to
        /// GetExistingSecurity. When it is 0, load disables both inherit checkboxes.
        /// </summary>
        public int iMasterKey = 0;
        public int iRightChanged = -1;
        /// <summary>
        /// Parent master item. Its SEC_MASTER_USER_GRP or SEC_MASTER_USER rows are read as
        /// reference rows; their values are copied when inheriting, and their columns decide which
        /// detail rows are built.
        /// </summary>
        public int iParentMasterKey = 0;
        /// <summary>
        /// True only when GetAdminAccess returned 1. The checkbox, inherit and selection handlers
        /// enable Save and OK only when it is set; they can disable the buttons regardless.
        /// </summary>
        public bool bIsAdminAccess = false;

        /// <summary>
        /// Chooses which oDsStructure rows count as children when extending. -1 takes every row
        /// whose LEVEL_NUMBER is not -1, except iMasterKey itself. 0 takes the rows whose
        /// PARENT_MASTER_KEY is iMasterKey. Any other value selects no rows, so the child pass is
        /// skipped.
        /// </summary>
        public int iLevel = 0;
        /// <summary>
        /// Text copied into txtMaster on load when it is not empty.
        /// </summary>
        public string sMasterString = string.Empty;

        /// <summary>
        /// Item hierarchy supplied by the caller. Its first table must have MASTER_KEY,
        /// PARENT_MASTER_KEY and LEVEL_NUMBER columns. Every update method returns rcFailure before
        /// writing anything when this DataSet is null, has no tables or its first table is empty.
        /// </summary>
        public System.Data.DataSet oDsStructure = new System.Data.DataSet();
        System.Data.DataSet oDsSecurity = new System.Data.DataSet();
        /// <summary>
        /// Cached user settings for iMasterKey, filled by GetExistingSecurity and searched by
        /// LOGIN_NAME in SetExistingUserSecurity. It stays null until the first fetch, and while
        /// null the user boxes are left as they are.
        /// </summary>
        System.Data.DataSet oDs_User_Security = null;
        /// <summary>
        /// Cached group settings, filled the same way and searched by USER_GROUP_ID in
        /// SetExistingUserGroupSecurity.
        /// </summary>
        System.Data.DataSet oDs_Group_Security = null;
        /// <summary>
        /// Set at the end of a successful load and again by every tab Selected event.
        /// tcFunctionalSecurity_Selected skips its refresh while this is false.
        /// </summary>
        bool bflag = false;
        #endregion
        #region Constructors And Destructors
        /// <summary>
        /// Parameterless constructor that leaves oTools null. The load handler calls oTools before
        /// its try block, so a form meant to run is built through the ref constructor.
        /// </summary>
        public frmMasterSecurity()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Stores the caller's helper instance. Every database, logging and message call in the
        /// form goes through this one object.
        /// </summary>
        public frmMasterSecurity(ref Shared.Tools roTools)
        {
            InitializeComponent();
            oTools = roTools;
        }
        #endregion
        #region Public Functions
        /// <summary>
        /// Loads every group code and description and binds them to the group grid. Errors are
        /// logged through oTools and swallowed rather than rethrown, so callers can tell failure
        /// only by the return code staying at its starting value. An empty result leaves the grid's
        /// DataSource as it was.
        /// </summary>
        public WBizLogics.CEnum.ReturnCodes FillTreelistUserGroup()
        {
            string sError = "";
            string[] sQuery = new string[1];
            // Both codes start as -1 and become rcSuccess only on the last line of the try block,
            // so any exception leaves -1 for the caller; the other loaders and update methods
            // follow the same pattern.
            WBizLogics.CEnum.ReturnCodes nReturnCode = (WBizLogics.CEnum.ReturnCodes)(-1);
            WBizLogics.CEnum.ReturnCodes nRetVal = (WBizLogics.CEnum.ReturnCodes)(-1);
            string sSearchBox = string.Empty;
            try
            {
                sQuery[0] = "*,SELECT DISTINCT GROUP_CODE,GROUP_DESC FROM USER_GROUP_MSTR";
                nRetVal = WBizLogics.CAccessGateway.GetData(sQuery, ref oDsGroup, ref sError);
                // A gateway failure is turned into an exception so one catch block handles both
                // gateway and runtime errors.
                if (!(nRetVal == WBizLogics.CEnum.ReturnCodes.rcSuccess))
                {
                    throw (new Exception(sError));
                }
                // The primary key lets rows be found by GROUP_CODE; it is set only when at least
                // one group came back.
                if ((oDsGroup != null) && (oDsGroup.Tables.Count != 0) && (oDsGroup.Tables[0].Rows.Count != 0))
                {
                    oDsGroup.Tables[0].PrimaryKey = new DataColumn[] {
                         oDsGroup.Tables[0].Columns["GROUP_CODE"]};
                    oDsGroup.AcceptChanges();

                    grdGroups.DataSource = oDsGroup.Tables[0].DefaultView;

                }
                nReturnCode = WBizLogics.CEnum.ReturnCodes.rcSuccess;
            }
            catch (Exception ex)
            {
                try
                {
                    // Logging sits in its own try with an empty catch, so a failure while logging
                    // never escapes the handler; the same pattern recurs throughout the form.
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Master Security");
                }
                catch
                {
                }
            }
            finally
            {
                sQuery = null;
            }
            return nReturnCode;
        }
        /// <summary>
        /// Binds the user tab's group combo to all groups plus an appended &lt;ALL&gt; entry with
        /// GROUP_CODE 0, then restores the selection from iSelectedIndex. A failure is logged, its
        /// message is returned in sFillComboUserGroupMsg and the return code stays -1.
        /// </summary>
        public WBizLogics.CEnum.ReturnCodes FillComboUserGroup(ref string sFillComboUserGroupMsg)
        {

            string sError = "";
            string[] sQuery = new string[1];
            System.Data.DataSet oDsFillComboUserGroup = new System.Data.DataSet();
            WBizLogics.CEnum.ReturnCodes nReturnCode = (WBizLogics.CEnum.ReturnCodes)(-1);
            WBizLogics.CEnum.ReturnCodes nRetVal = (WBizLogics.CEnum.ReturnCodes)(-1);

            try
            {
                sQuery[0] = "*, SELECT GROUP_CODE,GROUP_DESC FROM USER_GROUP_MSTR";
                nRetVal = WBizLogics.CAccessGateway.GetData(sQuery, ref oDsFillComboUserGroup, ref sError);
                if (!(nRetVal == WBizLogics.CEnum.ReturnCodes.rcSuccess))
                {
                    throw (new Exception(sError));
                }
                // With no groups at all, <ALL> is not added and the combo keeps its previous
                // binding; the finally block still attaches the change handler.
                if ((oDsFillComboUserGroup != null) && (oDsFillComboUserGroup.Tables.Count > 0) && (oDsFillComboUserGroup.Tables[0].Rows.Count > 0))
                {
                    DataRow oDr;
                    // The <ALL> row is added after the query rows, so it is the last row of the
                    // table. With three groups it sits at index 3. Code 0 is the value
                    // FillTreelistUsers treats as no group filter.
                    oDr = oDsFillComboUserGroup.Tables[0].NewRow();
                    oDr["GROUP_CODE"] = 0;
                    oDr["GROUP_DESC"] = "<ALL>";
                    oDsFillComboUserGroup.Tables[0].Rows.Add(oDr);
                    oDsFillComboUserGroup.AcceptChanges();

                    // The change handler is detached while DataSource and SelectedIndex are set,
                    // because each would otherwise raise SelectedIndexChanged and reload the user
                    // grid; the finally block attaches it again whether the body succeeded or
                    // failed.
                    cboUserGroup.SelectedIndexChanged -= new System.EventHandler(this.cboUserGroup_SelectedIndexChanged);

                    // ValueMember is GROUP_CODE, so SelectedValue later yields the chosen group
                    // code, or 0 for <ALL>.
                    cboUserGroup.DataSource = oDsFillComboUserGroup.Tables[0];
                    cboUserGroup.ValueMember = "GROUP_CODE";
                    cboUserGroup.DisplayMember = "GROUP_DESC";

                    if (cboUserGroup.Items.Count > 0)
                    {

                        // Example: three groups give four items. With iSelectedIndex -1 the index
                        // chosen is Rows.Count - 1 = 3, the <ALL> row. A stored index is applied
                        // as it is, so it must be below the item count; an index out of range
                        // throws and is reported through the message parameter.
                        if (iSelectedIndex == -1)
                        {
                            //Select the '<ALL>' item by default
                            cboUserGroup.SelectedIndex = oDsFillComboUserGroup.Tables[0].Rows.Count - 1;
                        }
                        else
                        {
                            cboUserGroup.SelectedIndex = iSelectedIndex;

                        }

                    }

                }
                nReturnCode = WBizLogics.CEnum.ReturnCodes.rcSuccess;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Master Security");
                }
                catch
                {
                }
                sFillComboUserGroupMsg = ex.Message;
            }
            finally
            {
                cboUserGroup.SelectedIndexChanged += new System.EventHandler(this.cboUserGroup_SelectedIndexChanged);
                sQuery = null;
                oDsFillComboUserGroup = null;
            }
            return nReturnCode;
        }
        /// <summary>
        /// Fills the user grid. When the combo shows a real group, only that group's members are
        /// shown. When nothing is selected, or &lt;ALL&gt; (value 0) is selected, every user is
        /// shown, ordered by USER_NAME. Errors are logged and swallowed, leaving the return at -1.
        /// </summary>
        public WBizLogics.CEnum.ReturnCodes FillTreelistUsers()
        {
            string sError = "";
            string[] sQuery = new string[1];
            string sSearchBox = string.Empty;
            WBizLogics.CEnum.ReturnCodes nReturnCode = (WBizLogics.CEnum.ReturnCodes)(-1);
            WBizLogics.CEnum.ReturnCodes nRetVal = (WBizLogics.CEnum.ReturnCodes)(-1);



            try
            {
                // The index test comes first so SelectedValue is not read while nothing is
                // selected. The value is trimmed and passed through oTools.ConvertToInt before it
                // is placed in the SQL.
                if (this.cboUserGroup.SelectedIndex >= 0 && this.cboUserGroup.SelectedValue.ToString().Trim() != "0")
                {
                    sQuery[0] = "*,SELECT DISTINCT USERS_IN_GROUP.LOGIN_NAME, USER_MSTR.USER_NAME " +
                    " FROM USER_MSTR,USERS_IN_GROUP " +
                    " WHERE USER_MSTR.LOGIN_NAME = USERS_IN_GROUP.LOGIN_NAME " +
                    " AND USERS_IN_GROUP.GROUP_CODE=" + oTools.ConvertToInt(this.cboUserGroup.SelectedValue.ToString().Trim()).ToString();

                }
                else
                {
                    sQuery[0] = "*,SELECT DISTINCT LOGIN_NAME,USER_NAME FROM USER_MSTR ORDER BY USER_NAME";
                }

                nRetVal = WBizLogics.CAccessGateway.GetData(sQuery, ref oDsUserList, ref sError);
                if (!(nRetVal == WBizLogics.CEnum.ReturnCodes.rcSuccess))
                {
                    throw (new Exception(sError));
                }
                if ((oDsUserList != null) && (oDsUserList.Tables.Count > 0) && (oDsUserList.Tables[0].Rows.Count > 0))
                {
                    // Keyed on LOGIN_NAME, the column the update and selection code reads from
                    // each selected grid row.
                    oDsUserList.Tables[0].PrimaryKey = new DataColumn[] {
                         oDsUserList.Tables[0].Columns["LOGIN_NAME"]};
                    // sSearchBox is always empty here, so the USER_NAME prefix filter passes every
                    // name. The value goes through oTools.CompileSQL before it is placed between
                    // the quotes.
                    oDsUserList.Tables[0].DefaultView.RowFilter = "USER_NAME LIKE '" + oTools.CompileSQL(sSearchBox) +"%'";

                    grdUsers.DataSource = oDsUserList.Tables[0].DefaultView;

                }
                nReturnCode = WBizLogics.CEnum.ReturnCodes.rcSuccess;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Master Security");
                }
                catch
                {
                }
            }
            finally
            {
                sQuery = null;
            }
            return nReturnCode;
        }
        /// <summary>
        /// Loads the members of the group selected in cboUserGroup into the tree list it is given,
        /// keyed by LOGIN_NAME. There is no &lt;ALL&gt; branch, so code 0 is queried like any other
        /// group code. Errors are logged and their message is returned in sFilterUserMsg.
        /// </summary>
        public WBizLogics.CEnum.ReturnCodes FilterUser(DevExpress.XtraTreeList.TreeList xtlUser, ref string sFilterUserMsg)
        {
            string sError = "";
            string[] sQuery = new string[1];
            WBizLogics.CEnum.ReturnCodes nReturnCode = (WBizLogics.CEnum.ReturnCodes)(-1);
            WBizLogics.CEnum.ReturnCodes nRetVal = (WBizLogics.CEnum.ReturnCodes)(-1);



            try
            {
                xtlUser.ClearNodes();
                sQuery[0] = "*,SELECT DISTINCT USERS_IN_GROUP.LOGIN_NAME, USER_MSTR.USER_NAME ";
                sQuery[0] = sQuery[0] + " FROM USER_MSTR,USERS_IN_GROUP ";
                sQuery[0] = sQuery[0] + " WHERE USER_MSTR.LOGIN_NAME = USERS_IN_GROUP.LOGIN_NAME ";
                // SelectedValue is read without a selection check, so an empty combo throws here
                // and the message comes back through sFilterUserMsg.
                sQuery[0] = sQuery[0] + " AND USERS_IN_GROUP.GROUP_CODE=" + oTools.ConvertToInt(this.cboUserGroup.SelectedValue.ToString().Trim()).ToString();

                nRetVal = WBizLogics.CAccessGateway.GetData(sQuery, ref oDsFiltered, ref sError);
                if (!(nRetVal == WBizLogics.CEnum.ReturnCodes.rcSuccess))
                {
                    throw (new Exception(sError));
                }
                if ((oDsFiltered != null) && (oDsFiltered.Tables.Count > 0) && (oDsFiltered.Tables[0].Rows.Count > 0))
                {
                    xtlUser.KeyFieldName = "LOGIN_NAME";
                    xtlUser.DataSource = oDsFiltered.Tables[0].DefaultView;
                    oDsFiltered.Tables[0].PrimaryKey = new DataColumn[] {
                         oDsFiltered.Tables[0].Columns["LOGIN_NAME"]};

                }
                nReturnCode = WBizLogics.CEnum.ReturnCodes.rcSuccess;
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Master Security");
                }
                catch
                {
                }
                sFilterUserMsg = ex.Message;
            }
            finally
            {
                sQuery = null;
            }
            return nReturnCode;
        }

        #endregion
        #region "Private Methods"

        /// <summary>
        /// Copies the four checkboxes of the visible tab into iCreate, iEdit, iRemove and iView:
        /// Checked gives "1", Indeterminate "2" and Unchecked "0". Tab index 0 reads the group
        /// checkboxes and any other index reads the user checkboxes, so the caller must run it
        /// while the matching tab is selected.
        /// </summary>
        void GetUserGrpValuesNotInherited()
        {
            if (this.tcFunctionalSecurity.SelectedIndex == 0)
            {
                if (this.chkCreateUG.CheckState == CheckState.Checked)
                    iCreate = "1";
                else if (this.chkCreateUG.CheckState == CheckState.Indeterminate)
                    iCreate = "2";
                else
                    iCreate = "0";
                if (this.chkEditUG.CheckState == CheckState.Checked)
                    iEdit = "1";
                else if (this.chkEditUG.CheckState == CheckState.Indeterminate)
                    iEdit = "2";
                else
                    iEdit = "0";
                if (this.chkRemoveUG.CheckState == CheckState.Checked)
                    iRemove = "1";
                else if (this.chkRemoveUG.CheckState == CheckState.Indeterminate)
                    iRemove = "2";
                else
                    iRemove = "0";
                if (this.chkViewUG.CheckState == CheckState.Checked)
                    iView = "1";
                else if (this.chkViewUG.CheckState == CheckState.Indeterminate)
                    iView = "2";
                else
                    iView = "0";
            }
            else
            {

                if (this.chkCreateU.CheckState == CheckState.Checked)
                    iCreate = "1";
                else if (this.chkCreateU.CheckState == CheckState.Indeterminate)
                    iCreate = "2";
                else
                    iCreate = "0";

                if (this.chkEditU.CheckState == CheckState.Checked)
                    iEdit = "1";
                else if (this.chkEditU.CheckState == CheckState.Indeterminate)
                    iEdit = "2";
                else
                    iEdit = "0";

                if (this.chkRemoveU.CheckState == CheckState.Checked)
                    iRemove = "1";
                else if (this.chkRemoveU.CheckState == CheckState.Indeterminate)
                    iRemove = "2";
                else
                    iRemove = "0";

                if (this.chkViewU.CheckState == CheckState.Checked)
                    iView = "1";
                else if (this.chkViewU.CheckState == CheckState.Indeterminate)
                    iView = "2";
                else
                    iView = "0";
            }
        }
        /// <summary>
        /// Sets the four codes from the first row of the first table in oDs, mapping an empty value
        /// to "2"; with no table or row every code becomes "2". Both tab branches do the same
        /// thing. Only table 0 is read, so when the DataSet holds one table per selected row, the
        /// per-row code in the Multiple update methods replaces these values as it goes.
        /// </summary>
        void GetUserGrpValuesInherited(ref System.Data.DataSet oDs)
        {
            if (this.tcFunctionalSecurity.SelectedIndex == 0)
            {
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    // DBNull and empty strings both give "" through ToString, which is the case
                    // mapped to "2". Whitespace is not trimmed here, unlike the per-row code in
                    // the Multiple methods.
                    iCreate = oDs.Tables[0].Rows[0]["CAN_ADD"].ToString() == "" ? "2" : oDs.Tables[0].Rows[0]["CAN_ADD"].ToString();
                    iEdit = oDs.Tables[0].Rows[0]["CAN_EDIT"].ToString() == "" ? "2" : oDs.Tables[0].Rows[0]["CAN_EDIT"].ToString();
                    iRemove = oDs.Tables[0].Rows[0]["CAN_DELETE"].ToString() == "" ? "2" : oDs.Tables[0].Rows[0]["CAN_DELETE"].ToString();
                    iView = oDs.Tables[0].Rows[0]["CAN_VIEW"].ToString() == "" ? "2" : oDs.Tables[0].Rows[0]["CAN_VIEW"].ToString();
                }
                else
                {
                    iCreate = "2";
                    iEdit = "2";
                    iRemove = "2";
                    iView = "2";
                }
            }
            else
            {
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    iCreate = oDs.Tables[0].Rows[0]["CAN_ADD"].ToString() == "" ? "2" : oDs.Tables[0].Rows[0]["CAN_ADD"].ToString();
                    iEdit = oDs.Tables[0].Rows[0]["CAN_EDIT"].ToString() == "" ? "2" : oDs.Tables[0].Rows[0]["CAN_EDIT"].ToString();
                    iRemove = oDs.Tables[0].Rows[0]["CAN_DELETE"].ToString() == "" ? "2" : oDs.Tables[0].Rows[0]["CAN_DELETE"].ToString();
                    iView = oDs.Tables[0].Rows[0]["CAN_VIEW"].ToString() == "" ? "2" : oDs.Tables[0].Rows[0]["CAN_VIEW"].ToString();
                }
                else
                {
                    iCreate = "2";
                    iEdit = "2";
                    iRemove = "2";
                    iView = "2";
                }
            }
        }

        /// <summary>
        /// Returns the date string from oTools.GetDate. A result other than 1 shows sError as a
        /// warning and still returns whatever sDate holds. An exception shows its message and
        /// returns the literal "Error".
        /// </summary>
        public string fGetDate()
        {

            int iRetVal = -1;
            string sError = "";
            string sDate = "";
            string sErrorValue = "Error";

            try
            {
                iRetVal = oTools.GetDate(ref sDate, ref sError);
                if (!(iRetVal == 1))
                {
                    MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }

            }
            catch (System.Exception ex)
            {
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return sErrorValue;
            }

            return sDate;
        }

        /// <summary>
        /// Saves one set of flags for every selected group row in gvGroups. Pass 1 builds, for each
        /// group, an INPUT_MAIN row for iMasterKey, an INPUT_GROUPS row and up to four
        /// INPUT_SECURITY_DETAILS rows, all sharing one PROCESS_ID, and submits them with
        /// ManageSecurity. Pass 2 runs when iLevel selects child rows: it fetches the schema again
        /// and, if iExtendToChild is 1, builds the same rows for every child and group pair before
        /// a second submit. Any exception is logged and its message is returned in sErr.
        /// </summary>
        private WBizLogics.CEnum.ReturnCodes UpdateMultipleUserGroupSecurity(int iInheritFromParent, int iExtendToChild, ref string sErr)
        {

            int count = 0;
            int iUserGroupId = -1;
            string sMasterItem = string.Empty;
            string[] sQuery = null;
            string[] sQueryUsers = new string[1];
            string sLastEditedBy = string.Empty;
            String sLastEditedOn = String.Empty;
            string sField = string.Empty;
            string sValue = string.Empty;
            System.Data.DataSet oDsGrpRef = new System.Data.DataSet();
            WBizLogics.CEnum.ReturnCodes nReturnCode = (WBizLogics.CEnum.ReturnCodes)(-1);
            WBizLogics.CEnum.ReturnCodes nRetVal = (WBizLogics.CEnum.ReturnCodes)(-1);
            int iMaster = 0;
            string sInsert = string.Empty;
            string sValues = string.Empty;

            Nucleus_GateWay.cSecurity gofSecurity = new Nucleus_GateWay.cSecurity(ref oTools);
            DataSet oDsSchema = null;
            DataRow oDrInputMain = null;
            Shared.NucleusEnumerators.ReturnCode_Nucleus nRetValManageSecurity = Shared.NucleusEnumerators.ReturnCode_Nucleus.INT_RC_ERROR;
            int iProcessId = 0;
            string sField1 = string.Empty;
            int iFieldID = 0;
            int nModuleID = 0;
            nModuleID = 7;
            try
            {
                               
                // Handles come from the grid view, so the order of selectedRowHandles decides
                // which query slot, result table and PROCESS_ID each group gets.
                DevExpress.XtraGrid.Views.Grid.GridView view = this.gvGroups;
                int[] selectedRowHandles = view.GetSelectedRows();
                // count sizes every query array and bounds both row loops. The save handlers call
                // this method only when more than one group row is selected.
                count = selectedRowHandles.Length;
                sLastEditedBy = oTools.LoginName;
                sLastEditedOn = fGetDate();

                sQuery = new string[count];

                // Common prefix of the reference query. A group id is appended to it, giving one
                // query per group against the parent item's rows.
                sInsert = "*,SELECT CAN_ADD,CAN_EDIT,CAN_DELETE,CAN_VIEW FROM SEC_MASTER_USER_GRP WHERE MASTER_ITEM_ID = " + iParentMasterKey.ToString() + " AND USER_GROUP_ID=";

                // Checked before any database write: without the structure table no child items
                // can be found, so the method stops with rcFailure.
                if (oDsStructure == null || oDsStructure.Tables.Count == 0 || oDsStructure.Tables[0].Rows.Count == 0)
                {
                    return WBizLogics.CEnum.ReturnCodes.rcFailure;
                }


                // When not inheriting, the flags come from the group checkboxes. The single
                // reference query is still run, and its first table's columns drive the detail
                // rows built below; its values are not read on this path.
                if (iInheritFromParent == 0)
                {
                    iMaster = iMasterKey;

                    //grab from gui

                    GetUserGrpValuesNotInherited();

                    sQuery[0] = sInsert + iUserGroupId.ToString();
                    nRetVal = WBizLogics.CAccessGateway.GetData(sQuery, ref oDsGrpRef, ref sErr);
                }
                else
                {
                    // When inheriting, one query is built per selected group, so result table i is
                    // expected to belong to selected row i.
                    iMaster = iParentMasterKey;
                    for (int i = 0; i < count; i++)
                    {
                        System.Data.DataRow row = view.GetDataRow(selectedRowHandles[i]);
                        iUserGroupId = oTools.ConvertToInt(row["GROUP_CODE"].ToString());
                        sQuery[i] = sInsert + iUserGroupId.ToString();
                    }

                    nRetVal = WBizLogics.CAccessGateway.GetData(sQuery, ref oDsGrpRef, ref sErr);
                    // Fills the shared codes from the first group's table; the per-group loop
                    // below reads each group's table again.
                    GetUserGrpValuesInherited(ref oDsGrpRef);
                }

                sQuery = new string[count];

                // A schema failure is only shown to the user; execution carries on into the row
                // building below, and any error there ends in the catch block.
                if (gofSecurity.GetSchemaManageSecurity((int)Shared.Enumerators.Module.Security, ref oDsSchema, ref sErr) == Shared.NucleusEnumerators.ReturnCode_Nucleus.INT_RC_ERROR)
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                
                for (int i = 0; i < count; i++)
                {
                    // Example with groups 5 and 9 selected: PROCESS_ID 1 links the INPUT_MAIN row,
                    // the INPUT_GROUPS row for GROUP_ID 5 and that group's detail rows; PROCESS_ID
                    // 2 does the same for GROUP_ID 9.
                    oDrInputMain = oDsSchema.Tables["INPUT_MAIN"].NewRow();
                    iProcessId++;
                    oDrInputMain["PROCESS_ID"] = iProcessId;
                    // Every first-pass INPUT_MAIN row targets iMasterKey, whether inheriting or
                    // not; the parent key only feeds the reference query.
                    oDrInputMain["MASTER_ITEM_ID"] = iMasterKey;
                    oDsSchema.Tables["INPUT_MAIN"].Rows.Add(oDrInputMain);

                    DataRow row = view.GetDataRow(selectedRowHandles[i]);
                    iUserGroupId = oTools.ConvertToInt(row["GROUP_CODE"].ToString());
                                       
                    
                    
                    oDrInputMain = oDsSchema.Tables["INPUT_GROUPS"].NewRow();
                    oDrInputMain["PROCESS_ID"] = iProcessId;
                    oDrInputMain["GROUP_ID"] = iUserGroupId;
                    oDsSchema.Tables["INPUT_GROUPS"].Rows.Add(oDrInputMain);

                    if (iInheritFromParent == 1)
                    {
                        // Inherited values for each group come from that group's own result table.
                        // Blank values become "2", and a missing table or row makes all four "2".
                        if (oDsGrpRef != null && oDsGrpRef.Tables.Count >= i && oDsGrpRef.Tables[i] != null && oDsGrpRef.Tables[i].Rows.Count > 0)
                        {
                            iCreate = oDsGrpRef.Tables[i].Rows[0]["CAN_ADD"].ToString();
                            if (iCreate.Trim().Length == 0)
                                iCreate = "2";
                            iEdit = oDsGrpRef.Tables[i].Rows[0]["CAN_EDIT"].ToString();
                            if (iEdit.Trim().Length == 0)
                                iEdit = "2";
                            iRemove = oDsGrpRef.Tables[i].Rows[0]["CAN_DELETE"].ToString();
                            if (iRemove.Trim().Length == 0)
                                iRemove = "2";
                            iView = oDsGrpRef.Tables[i].Rows[0]["CAN_VIEW"].ToString();
                            if (iView.Trim().Length == 0)
                                iView = "2";
                            
                        }
                        else
                        {
                            iCreate = "2";
                            iEdit = "2";
                            iRemove = "2";
                            iView = "2";
                        }
                    }
                    // Detail rows follow the columns of the first reference table. Columns named
                    // LOGIN_NAME, LAST_EDITED_BY or LAST_EDITED_ON are skipped. Each other column
                    // name is turned into a SECURITY_ID by GetSecurityAccessFieldID, and a result
                    // of -1 means no detail row is made.
                    for (int j = 0; j < oDsGrpRef.Tables[0].Columns.Count; j++)
                    {
                        sField1 = oDsGrpRef.Tables[0].Columns[j].ColumnName;
                        if ((sField1 != "LOGIN_NAME") && (sField1 != "LAST_EDITED_BY") && (sField1 != "LAST_EDITED_ON"))
                        {
                            iFieldID = -1; //if there is an error, no changes will be made
                            iFieldID = gofSecurity.GetSecurityAccessFieldID((int)Shared.Enumerators.Module.Security, nModuleID, sField1);
                            if (!(iFieldID == -1))
                            {
                                oDrInputMain = oDsSchema.Tables["INPUT_SECURITY_DETAILS"].NewRow();
                                oDrInputMain["PROCESS_ID"] = iProcessId;
                                oDrInputMain["SECURITY_ID"] = iFieldID;

                                // A continue inside this switch applies to the enclosing column
                                // loop. So for a save that does not inherit, an unspecified flag
                                // ("2") leaves its prepared detail row unadded and the stored
                                // value is not sent. Inherited "2" values are still written.
                                switch (sField1)
                                {
                                    //unspecified values are skipped unless they are inherited from the parent
                                    case "CAN_ADD":
                                        if (Convert.ToInt32(iCreate) == 2 && iInheritFromParent == 0)
                                            continue;
                                        oDrInputMain["VALUE"] = Convert.ToInt32(iCreate);
                                        
                                        break;
                                    case "CAN_EDIT":
                                        if (Convert.ToInt32(iEdit) == 2 && iInheritFromParent == 0)
                                            continue;
                                        oDrInputMain["VALUE"] = Convert.ToInt32(iEdit);

                                        break;
                                    case "CAN_DELETE":
                                        if (Convert.ToInt32(iRemove) == 2 && iInheritFromParent == 0)
                                            continue;
                                        oDrInputMain["VALUE"] = Convert.ToInt32(iRemove);

                                        break;
                                    case "CAN_VIEW":
                                        if (Convert.ToInt32(iView) == 2 && iInheritFromParent == 0)
                                            continue;
                                        oDrInputMain["VALUE"] = Convert.ToInt32(iView);

                                        break;

                                }
                                // A detail row reaches the table only through this Add, which the
                                // continue above bypasses.
                                oDsSchema.Tables["INPUT_SECURITY_DETAILS"].Rows.Add(oDrInputMain);
                            }
                        }
                    }
                }
                // The first submit covers the item itself. A non-success result throws with the
                // gateway's error text before any child row is built.
                nRetValManageSecurity = gofSecurity.ManageSecurity((int)Shared.Enumerators.Module.Security, ref oDsSchema, ref sErr);
                if (nRetValManageSecurity != Shared.NucleusEnumerators.ReturnCode_Nucleus.rcSuccess)
                {
                    throw new System.Exception(sErr);
                }

                DataRow[] rows = null;

                // Child selection by iLevel; for any other level rows stays null and pass 2 is
                // skipped. Example: with iLevel 0 and iMasterKey 12, the rows with
                // PARENT_MASTER_KEY = 12 are chosen.
                if (iLevel == -1)
                {
                    rows = oDsStructure.Tables[0].Select("LEVEL_NUMBER <> -1  AND MASTER_KEY <>" + iMasterKey.ToString());
                }
                if (iLevel == 0)
                {
                    rows = oDsStructure.Tables[0].Select("PARENT_MASTER_KEY =" + iMasterKey.ToString());
                }
                //check if user wants to extend settings to children
                sQuery = new string[count];
                // Pass 2 fetches the schema again and restarts PROCESS_ID numbering at 1.
                if ((rows != null && rows.Length != 0))
                {
                    iProcessId = 0;
                    if (gofSecurity.GetSchemaManageSecurity((int)Shared.Enumerators.Module.Security, ref oDsSchema, ref sErr) == Shared.NucleusEnumerators.ReturnCode_Nucleus.INT_RC_ERROR)
                    {
                        MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    for (int i = 0; i < rows.Length; i++)
                    {
                        // With iExtendToChild 0 this loop adds nothing, and the row-count check
                        // after the loops decides whether a second submit happens.
                        if (iExtendToChild == 1)
                        {
                            // Process ids run child by child, then group by group. With 3 children
                            // and 2 groups, child 0 gets ids 1 and 2, child 1 gets ids 3 and 4,
                            // and child 2 gets ids 5 and 6.
                            for (int j = 0; j < count; j++)
                            {
                                oDrInputMain = oDsSchema.Tables["INPUT_MAIN"].NewRow();
                                iProcessId++;
                                oDrInputMain["PROCESS_ID"] = iProcessId;
                                // Each child INPUT_MAIN row carries that child's MASTER_KEY,
                                // converted from its text form, instead of iMasterKey.
                                oDrInputMain["MASTER_ITEM_ID"] = Convert.ToInt32(rows[i]["MASTER_KEY"].ToString());
                                oDsSchema.Tables["INPUT_MAIN"].Rows.Add(oDrInputMain);

                                DataRow row = view.GetDataRow(selectedRowHandles[j]);
                                iUserGroupId = oTools.ConvertToInt(row["GROUP_CODE"].ToString());
                                
                                oDrInputMain = oDsSchema.Tables["INPUT_GROUPS"].NewRow();
                                oDrInputMain["PROCESS_ID"] = iProcessId;
                                oDrInputMain["GROUP_ID"] = iUserGroupId;
                                oDsSchema.Tables["INPUT_GROUPS"].Rows.Add(oDrInputMain);

                                // Values are read again from result table j, so each group keeps
                                // its own inherited flags on every child.
                                if (iInheritFromParent == 1)
                                {
                                    if (oDsGrpRef != null && oDsGrpRef.Tables.Count >= j && oDsGrpRef.Tables[j] != null && oDsGrpRef.Tables[j].Rows.Count > 0)
                                    {
                                        iCreate = oDsGrpRef.Tables[j].Rows[0]["CAN_ADD"].ToString();
                                        if (iCreate.Trim().Length == 0)
                                            iCreate = "2";
                                        iEdit = oDsGrpRef.Tables[j].Rows[0]["CAN_EDIT"].ToString();
                                        if (iEdit.Trim().Length == 0)
                                            iEdit = "2";
                                        iRemove = oDsGrpRef.Tables[j].Rows[0]["CAN_DELETE"].ToString();
                                        if (iRemove.Trim().Length == 0)
                                            iRemove = "2";
                                        iView = oDsGrpRef.Tables[j].Rows[0]["CAN_VIEW"].ToString();
                                        if (iView.Trim().Length == 0)
                                            iView = "2";
                                        
                                    }
                                    else
                                    {
                                        iCreate = "2";
                                        iEdit = "2";
                                        iRemove = "2";
                                        iView = "2";
                                    }
                                }
                                // As in pass 1, the first reference table's columns drive the
                                // detail rows, and the same continue rule drops unspecified flags
                                // when not inheriting.
                                for (int l = 0; l < oDsGrpRef.Tables[0].Columns.Count; l++)
                                {
                                sField1 = oDsGrpRef.Tables[0].Columns[l].ColumnName;

                                    if ((sField1 != "LOGIN_NAME") && (sField1 != "LAST_EDITED_BY") && (sField1 != "LAST_EDITED_ON"))
                                    {
                                        iFieldID = -1; //if there is an error, no changes will be made
                                            iFieldID = gofSecurity.GetSecurityAccessFieldID((int)Shared.Enumerators.Module.Security, nModuleID, sField1);
                                        if (!(iFieldID == -1))
                                        {
                                            oDrInputMain = oDsSchema.Tables["INPUT_SECURITY_DETAILS"].NewRow();
                                            oDrInputMain["PROCESS_ID"] = iProcessId;
                                            oDrInputMain["SECURITY_ID"] = iFieldID;
                                            switch (sField1)
                                            {
                                                //unspecified values are skipped unless they are inherited from the parent
                                                case "CAN_ADD":
                                                    if (Convert.ToInt32(iCreate) == 2 && iInheritFromParent == 0)
                                                        continue;
                                                    oDrInputMain["VALUE"] = Convert.ToInt32(iCreate);

                                                    break;
                                                case "CAN_EDIT":
                                                    if (Convert.ToInt32(iEdit) == 2 && iInheritFromParent == 0)
                                                        continue;
                                                    oDrInputMain["VALUE"] = Convert.ToInt32(iEdit);

                                                    break;
                                                case "CAN_DELETE":
                                                    if (Convert.ToInt32(iRemove) == 2 && iInheritFromParent == 0)
                                                        continue;
                                                    oDrInputMain["VALUE"] = Convert.ToInt32(iRemove);
                                                    break;
                                                case "CAN_VIEW":
                                                    if (Convert.ToInt32(iView) == 2 && iInheritFromParent == 0)
                                                        continue;
                                                    oDrInputMain["VALUE"] = Convert.ToInt32(iView);

                                                    break;

                                            }
                                            oDsSchema.Tables["INPUT_SECURITY_DETAILS"].Rows.Add(oDrInputMain);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Submits only when the schema has more than two tables and INPUT_MAIN,
                    // INPUT_GROUPS and INPUT_SECURITY_DETAILS each hold at least one row. A
                    // failure here reports a fixed message instead of the gateway text.
                    if ((oDsSchema != null && oDsSchema.Tables.Count > 2 && oDsSchema.Tables["INPUT_MAIN"].Rows.Count > 0 && oDsSchema.Tables["INPUT_GROUPS"].Rows.Count > 0 && oDsSchema.Tables["INPUT_SECURITY_DETAILS"].Rows.Count > 0))
                    {
                        
                        nRetValManageSecurity = gofSecurity.ManageSecurity((int)Shared.Enumerators.Module.Security, ref oDsSchema, ref sErr);
                        
                        if (nRetValManageSecurity != Shared.NucleusEnumerators.ReturnCode_Nucleus.rcSuccess)
                        {
                            throw new System.Exception("Failed to extend to child.");
                        }
                    }
                }
                nReturnCode = WBizLogics.CEnum.ReturnCodes.rcSuccess;
                
            }
            catch (System.Exception ex)
            {
                // The caller therefore receives either the gateway's text or the fixed child-pass
                // message.
                sErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "UpdateMultipleUserGroupSecurity", this.Name, "Master Security");
                }
                catch
                {
                }
            }
            finally
            {
                // The finally block only clears locals; nothing here reverts the first
                // ManageSecurity call when the child pass fails.
                sQuery = null;
                oDsGrpRef = null;
            }
            return nReturnCode;
        }

        /// <summary>
        /// Saves the flags of one group for iMasterKey and, when iLevel selects children and
        /// iExtendToChild is 1, for each child item too. The flags come from the group checkboxes
        /// when iInheritFromParent is 0, or from the parent item's row for this group when it is 1.
        /// Unlike the Multiple version, every detail row is added, so an unspecified flag is sent
        /// as VALUE 2. Errors are logged and returned in sUpdateUserGroupSecurityMsg.
        /// </summary>
        private WBizLogics.CEnum.ReturnCodes UpdateUserGroupSecurity(int iUserGroupId, int iInheritFromParent, int iExtendToChild, ref string sUpdateUserGroupSecurityMsg)
        {
            string sError = "";
            string[] sQuery = new string[1];
            string[] sQueryUsers = new string[1];
            string sLastEditedBy = string.Empty;
            String sLastEditedOn = String.Empty;
            System.Data.DataSet oDsGrpRef = new System.Data.DataSet();
            WBizLogics.CEnum.ReturnCodes nReturnCode = (WBizLogics.CEnum.ReturnCodes)(-1);
            WBizLogics.CEnum.ReturnCodes nRetVal = (WBizLogics.CEnum.ReturnCodes)(-1);
            int iMaster = 0;

            // A new security gateway object wraps the shared oTools for each call.
            Nucleus_GateWay.cSecurity gofSecurity = new Nucleus_GateWay.cSecurity(ref oTools);
            DataSet oDsSchema = null;
            DataRow oDrInputMain = null;
            Shared.NucleusEnumerators.ReturnCode_Nucleus nRetValManageSecurity = Shared.NucleusEnumerators.ReturnCode_Nucleus.INT_RC_ERROR;
            int iProcessId = 0;
            try
            {
                sLastEditedBy = oTools.LoginName;
                sLastEditedOn = fGetDate();

                if (oDsStructure == null || oDsStructure.Tables.Count == 0 || oDsStructure.Tables[0].Rows.Count == 0)
                {
                    return WBizLogics.CEnum.ReturnCodes.rcFailure;
                }




                // The checkbox mapping here matches the group branch of
                // GetUserGrpValuesNotInherited, but it reads the group boxes whichever tab is
                // selected.
                if (iInheritFromParent == 0)
                {
                    iMaster = iMasterKey;

                    //grab from gui

                    if (this.chkCreateUG.CheckState == CheckState.Checked)
                        iCreate = "1";
                    else if (this.chkCreateUG.CheckState == CheckState.Indeterminate)
                        iCreate = "2";
                    else
                        iCreate = "0";
                    if (this.chkEditUG.CheckState == CheckState.Checked)
                        iEdit = "1";
                    else if (this.chkEditUG.CheckState == CheckState.Indeterminate)
                        iEdit = "2";
                    else
                        iEdit = "0";
                    if (this.chkRemoveUG.CheckState == CheckState.Checked)
                        iRemove = "1";
                    else if (this.chkRemoveUG.CheckState == CheckState.Indeterminate)
                        iRemove = "2";
                    else
                        iRemove = "0";
                    if (this.chkViewUG.CheckState == CheckState.Checked)
                        iView = "1";
                    else if (this.chkViewUG.CheckState == CheckState.Indeterminate)
                        iView = "2";
                    else
                        iView = "0";

                    // The parent query still runs when not inheriting, because its result columns
                    // decide which detail rows are built below.
                    sQuery[0] = "*,SELECT CAN_ADD,CAN_EDIT,CAN_DELETE,CAN_VIEW FROM SEC_MASTER_USER_GRP WHERE MASTER_ITEM_ID = " + iParentMasterKey.ToString() + " AND USER_GROUP_ID=" + iUserGroupId.ToString();
                    nRetVal = WBizLogics.CAccessGateway.GetData(sQuery, ref oDsGrpRef, ref sError);
                }
                else
                {
                    iMaster = iParentMasterKey;
                    //grab from parent
                    sQuery[0] = "*,SELECT CAN_ADD,CAN_EDIT,CAN_DELETE,CAN_VIEW FROM SEC_MASTER_USER_GRP WHERE MASTER_ITEM_ID = " + iParentMasterKey.ToString() + " AND USER_GROUP_ID=" + iUserGroupId.ToString();
                    nRetVal = WBizLogics.CAccessGateway.GetData(sQuery, ref oDsGrpRef, ref sError);
                    if (oDsGrpRef != null && oDsGrpRef.Tables.Count > 0 && oDsGrpRef.Tables[0].Rows.Count > 0)
                    {
                        iCreate = oDsGrpRef.Tables[0].Rows[0]["CAN_ADD"].ToString() == "" ? "2" : oDsGrpRef.Tables[0].Rows[0]["CAN_ADD"].ToString();
                        iEdit = oDsGrpRef.Tables[0].Rows[0]["CAN_EDIT"].ToString() == "" ? "2" : oDsGrpRef.Tables[0].Rows[0]["CAN_EDIT"].ToString();
                        iRemove = oDsGrpRef.Tables[0].Rows[0]["CAN_DELETE"].ToString() == "" ? "2" : oDsGrpRef.Tables[0].Rows[0]["CAN_DELETE"].ToString();
                        iView = oDsGrpRef.Tables[0].Rows[0]["CAN_VIEW"].ToString() == "" ? "2" : oDsGrpRef.Tables[0].Rows[0]["CAN_VIEW"].ToString();
                    }
                    else
                    {
                        iCreate = "2";
                        iEdit = "2";
                        iRemove = "2";
                        iView = "2";
                    }
                }


                if (gofSecurity.GetSchemaManageSecurity((int)Shared.Enumerators.Module.Security, ref oDsSchema, ref sError) == Shared.NucleusEnumerators.ReturnCode_Nucleus.INT_RC_ERROR)
                {
                    MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                    
                // A single process: PROCESS_ID 1 ties the INPUT_MAIN row for iMasterKey to this
                // group's INPUT_GROUPS row and to the detail rows built next.
                oDrInputMain = oDsSchema.Tables["INPUT_MAIN"].NewRow();
                iProcessId++;
                oDrInputMain["PROCESS_ID"] = iProcessId;
                // iMasterKey is written even when inheriting; inheritance only changes where the
                // flag values come from.
                oDrInputMain["MASTER_ITEM_ID"] = iMasterKey;
                oDsSchema.Tables["INPUT_MAIN"].Rows.Add(oDrInputMain);

                oDrInputMain = oDsSchema.Tables["INPUT_GROUPS"].NewRow();
                oDrInputMain["PROCESS_ID"] = iProcessId;
                oDrInputMain["GROUP_ID"] = iUserGroupId;
                oDsSchema.Tables["INPUT_GROUPS"].Rows.Add(oDrInputMain);
                // AcceptChanges marks the rows added so far as unchanged; the detail rows added
                // after this stay in the Added state.
                oDsSchema.AcceptChanges();
                string sField = string.Empty;
                int iField = 0;
                int nModulID = 0;
                nModulID = 7;
                // One detail row per reference column with a known SECURITY_ID. VALUE is the
                // matching code as an int; for example iCreate "1" gives 1 for CAN_ADD, and "2"
                // gives 2.
                for (int j = 0; j < oDsGrpRef.Tables[0].Columns.Count; j++)
                {
                    sField = oDsGrpRef.Tables[0].Columns[j].ColumnName;

                    if ((sField != "LOGIN_NAME") && (sField != "LAST_EDITED_BY") && (sField != "LAST_EDITED_ON"))
                    {
                        iField = -1; //if there is an error, no changes will be made
                        iField = gofSecurity.GetSecurityAccessFieldID((int)Shared.Enumerators.Module.Security, nModulID, sField);
                        if (!(iField == -1))
                        {
                            oDrInputMain = oDsSchema.Tables["INPUT_SECURITY_DETAILS"].NewRow();
                            oDrInputMain["PROCESS_ID"] = iProcessId;
                            oDrInputMain["SECURITY_ID"] = iField;
                            switch (sField)
                            {
                                case "CAN_ADD":
                                     oDrInputMain["VALUE"] = Convert.ToInt32(iCreate);

                                    break;
                                case "CAN_EDIT":
                                     oDrInputMain["VALUE"] = Convert.ToInt32(iEdit);

                                    break;
                                case "CAN_DELETE":
                                    oDrInputMain["VALUE"] = Convert.ToInt32(iRemove);

                                    break;
                                case "CAN_VIEW":

                                    oDrInputMain["VALUE"] = Convert.ToInt32(iView);
                                    break;

                            }
                            oDsSchema.Tables["INPUT_SECURITY_DETAILS"].Rows.Add(oDrInputMain);
                        }
                    }
                }
                // A non-success result throws with the gateway's error text and skips the child
                // pass.
                nRetValManageSecurity = gofSecurity.ManageSecurity((int)Shared.Enumerators.Module.Security, ref oDsSchema, ref sError);
                if (nRetValManageSecurity != Shared.NucleusEnumerators.ReturnCode_Nucleus.rcSuccess)
                {
                    throw new System.Exception(sError);
                }

                sQuery[0] = string.Empty;
                DataRow[] rows = null;

                if (iLevel == -1)
                {
                    rows = oDsStructure.Tables[0].Select("LEVEL_NUMBER <> -1  AND MASTER_KEY <>" + iMasterKey.ToString());
                }
                if (iLevel == 0)
                {
                    rows = oDsStructure.Tables[0].Select("PARENT_MASTER_KEY =" + iMasterKey.ToString());
                }
                //check if user wants to extend settings to children
                if ((rows != null && rows.Length != 0))
                {
                    if (gofSecurity.GetSchemaManageSecurity((int)Shared.Enumerators.Module.Security, ref oDsSchema, ref sError) == Shared.NucleusEnumerators.ReturnCode_Nucleus.INT_RC_ERROR)
                    {
                        MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // Process ids restart at 1 and advance once per child, since only one group is
                    // involved; three children give ids 1, 2 and 3.
                    iProcessId = 0;
                    for (int i = 0; i < rows.Length; i++)
                    {
                        if (iExtendToChild == 1)
                        {
                            oDrInputMain = oDsSchema.Tables["INPUT_MAIN"].NewRow();
                            iProcessId++;
                            oDrInputMain["PROCESS_ID"] = iProcessId;
                            oDrInputMain["MASTER_ITEM_ID"] = Convert.ToInt32(rows[i]["MASTER_KEY"].ToString());
                            oDsSchema.Tables["INPUT_MAIN"].Rows.Add(oDrInputMain);

                            oDrInputMain = oDsSchema.Tables["INPUT_GROUPS"].NewRow();
                            oDrInputMain["PROCESS_ID"] = iProcessId;
                            oDrInputMain["GROUP_ID"] = iUserGroupId;
                            oDsSchema.Tables["INPUT_GROUPS"].Rows.Add(oDrInputMain);
                            oDsSchema.AcceptChanges();
                            nModulID = 7;

                            for (int j = 0; j < oDsGrpRef.Tables[0].Columns.Count; j++)
                            {
                                sField = oDsGrpRef.Tables[0].Columns[j].ColumnName;

                                if ((sField != "LOGIN_NAME") && (sField != "LAST_EDITED_BY") && (sField != "LAST_EDITED_ON"))
                                {
                                    iField = -1; //if there is an error, no changes will be made
                                    iField = gofSecurity.GetSecurityAccessFieldID((int)Shared.Enumerators.Module.Security, nModulID, sField);

                                    if (!(iField == -1))
                                    {
                                        oDrInputMain = oDsSchema.Tables["INPUT_SECURITY_DETAILS"].NewRow();
                                        oDrInputMain["PROCESS_ID"] = iProcessId;
                                        oDrInputMain["SECURITY_ID"] = iField;
                                        switch (sField)
                                        {
                                            case "CAN_ADD":
                                                 oDrInputMain["VALUE"] = Convert.ToInt32(iCreate);

                                                break;
                                            case "CAN_EDIT":
                                                 oDrInputMain["VALUE"] = Convert.ToInt32(iEdit);

                                                break;
                                            case "CAN_DELETE":
                                                oDrInputMain["VALUE"] = Convert.ToInt32(iRemove);

                                                break;
                                            case "CAN_VIEW":

                                                oDrInputMain["VALUE"] = Convert.ToInt32(iView);
                                                break;

                                        }
                                        oDsSchema.Tables["INPUT_SECURITY_DETAILS"].Rows.Add(oDrInputMain);
                                    }

                                }
                            }
                        }
                    }
                    // Submits when the schema has more than one table and its first table has
                    // rows. A failed submit raises an error only when sError holds text.
                    if ((oDsSchema != null && oDsSchema.Tables.Count > 1 && oDsSchema.Tables[0].Rows.Count > 0))
                    {

                        nRetValManageSecurity = gofSecurity.ManageSecurity((int)Shared.Enumerators.Module.Security, ref oDsSchema, ref sError);
                        if (nRetValManageSecurity != Shared.NucleusEnumerators.ReturnCode_Nucleus.rcSuccess)
                        {
                            if (sError.Length > 0)
                                throw new System.Exception("Failed to extend to child.");
                        }
                    }
                }

                nReturnCode = WBizLogics.CEnum.ReturnCodes.rcSuccess;
            }
            catch (System.Exception ex)
            {
                sUpdateUserGroupSecurityMsg = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Master Security");
                }
                catch
                {
                }
            }
            finally
            {
                sQuery = null;
                oDsGrpRef = null;
            }
            return nReturnCode;
        }


        /// <summary>
        /// Saves one set of flags for every selected row in the user grid. For each user it builds
        /// INPUT_MAIN, INPUT_USERS and INPUT_SECURITY_DETAILS rows under a shared PROCESS_ID, then
        /// can repeat them for each child item. It follows UpdateMultipleUserGroupSecurity, but
        /// reads LOGIN_NAME instead of GROUP_CODE and SEC_MASTER_USER instead of
        /// SEC_MASTER_USER_GRP. Errors are logged and returned in sErr.
        /// </summary>
        private WBizLogics.CEnum.ReturnCodes UpdateMultipleUserSecurity(int iInheritFromParent, int iExtendToChild, ref string sErr)
        {

            string sMasterItem = string.Empty;
            string sInsert = string.Empty;
            string sLoginName = string.Empty;
            string sQueryUpdate = string.Empty;
            string sQueryDelete = string.Empty;
            string sField = string.Empty;
            string sValue = string.Empty;

            string[] sQuery = null;
            string[] sQueryUsers = new string[1];
            string sLastEditedBy = string.Empty;
            String sLastEditedOn = String.Empty;

            WBizLogics.CEnum.ReturnCodes nReturnCode = (WBizLogics.CEnum.ReturnCodes)(-1);
            WBizLogics.CEnum.ReturnCodes nRetVal = (WBizLogics.CEnum.ReturnCodes)(-1);
            int iMaster = 0;
            System.Data.DataSet oDsUserRef = new System.Data.DataSet();

            Nucleus_GateWay.cSecurity gofSecurity = new Nucleus_GateWay.cSecurity(ref oTools);


            DataSet oDsSchema = null;
            DataRow oDrInputMain = null;
            Shared.NucleusEnumerators.ReturnCode_Nucleus nRetValManageSecurity = Shared.NucleusEnumerators.ReturnCode_Nucleus.INT_RC_ERROR;
            int iProcessId = 0;
            string sField1 = string.Empty;
            int iFieldID = 0;
            int nModuleID = 0;
            nModuleID = 7;

            try
            {
                // The cast assumes the user grid's default view is a GridView; any other view type
                // throws InvalidCastException, which the catch block reports.
                DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)this.grdUsers.DefaultView;
                int[] selectedRowHandles = view.GetSelectedRows();
                // The array has one query slot per selected user; the save handlers call this
                // method only with more than one user selected.
                sQuery = new string[selectedRowHandles.Length];
                System.Data.DataRow row = null;

                // Reference query prefix. Each login name is passed through oTools.CompileSQL and
                // closed with a quote inside an N'' literal.
                sInsert = "*,SELECT CAN_ADD,CAN_EDIT,CAN_DELETE,CAN_VIEW FROM SEC_MASTER_USER WHERE MASTER_ITEM_ID = " + iParentMasterKey.ToString() + " AND LOGIN_NAME=N'";

                if (oDsStructure == null || oDsStructure.Tables.Count == 0 || oDsStructure.Tables[0].Rows.Count == 0)
                {
                    return WBizLogics.CEnum.ReturnCodes.rcFailure;
                }



                if (iInheritFromParent == 0)
                {


                    //grab from gui
                    
                    GetUserGrpValuesNotInherited();

                    sQuery[0] = sInsert + oTools.CompileSQL(sLoginName) + "'";
                    nRetVal = WBizLogics.CAccessGateway.GetData(sQuery, ref oDsUserRef, ref sErr);

                }
                else
                {
                    // When inheriting, one query is built per selected user in selection order, so
                    // result table i is expected to match selected row i.
                    iMaster = iParentMasterKey;

                    //grab from parent
                    for (int i = 0; i < selectedRowHandles.Length; i++)
                    {    
                        row = view.GetDataRow(selectedRowHandles[i]);
                        sLoginName = row["LOGIN_NAME"].ToString();

                        sQuery[i] = sInsert + oTools.CompileSQL(sLoginName) + "'";
                    }

                    nRetVal = WBizLogics.CAccessGateway.GetData(sQuery, ref oDsUserRef, ref sErr);

                    // Sets starting values from the first user's result; the loop below replaces
                    // them for each user.
                    GetUserGrpValuesInherited(ref oDsUserRef); //check to see what the values are
                }



                if (gofSecurity.GetSchemaManageSecurity((int)Shared.Enumerators.Module.Security, ref oDsSchema, ref sErr) == Shared.NucleusEnumerators.ReturnCode_Nucleus.INT_RC_ERROR)
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                    
                row = null;

                for (int i = 0; i < selectedRowHandles.Length; i++)
                {
                    oDrInputMain = oDsSchema.Tables["INPUT_MAIN"].NewRow();
                    // Rows the view cannot resolve are skipped before PROCESS_ID advances, so the
                    // ids stay consecutive; the INPUT_MAIN row created just above is then never
                    // added.
                    row = view.GetDataRow(selectedRowHandles[i]);
                    if (row == null)
                    {
                        continue;
                    }
                    iProcessId++;
                    oDrInputMain["PROCESS_ID"] = iProcessId;
                    oDrInputMain["MASTER_ITEM_ID"] = iMasterKey;
                    oDsSchema.Tables["INPUT_MAIN"].Rows.Add(oDrInputMain);

                    oDrInputMain = oDsSchema.Tables["INPUT_USERS"].NewRow();
                    oDrInputMain["PROCESS_ID"] = iProcessId;
                    // The raw grid value is copied here, while the single-user path stores the
                    // CompileSQL result as the login name.
                    oDrInputMain["LOGIN_NAME"] = row["LOGIN_NAME"];
                    oDsSchema.Tables["INPUT_USERS"].Rows.Add(oDrInputMain);


                    //grab from reference table


                    if (iInheritFromParent == 1)
                    {
                        // Inherited values for user i come from result table i. Blank values
                        // become "2", and a missing table or row makes all four "2".
                        if (oDsUserRef != null && oDsUserRef.Tables.Count >= i && oDsUserRef.Tables[i] != null && oDsUserRef.Tables[i].Rows.Count > 0)
                        {
                            iCreate = oDsUserRef.Tables[i].Rows[0]["CAN_ADD"].ToString();
                            if (iCreate.Trim().Length == 0)
                                iCreate = "2";
                            iEdit = oDsUserRef.Tables[i].Rows[0]["CAN_EDIT"].ToString();
                            if (iEdit.Trim().Length == 0)
                                iEdit = "2";
                            iRemove = oDsUserRef.Tables[i].Rows[0]["CAN_DELETE"].ToString();
                            if (iRemove.Trim().Length == 0)
                                iRemove = "2";
                            iView = oDsUserRef.Tables[i].Rows[0]["CAN_VIEW"].ToString();
                            if (iView.Trim().Length == 0)
                                iView = "2";
                            
                        }
                        else
                        {
                            iCreate = "2";
                            iEdit = "2";
                            iRemove = "2";
                            iView = "2";
                        }
                    }

                    for (int j = 0; j < oDsUserRef.Tables[0].Columns.Count; j++)
                    {
                        sField1 = oDsUserRef.Tables[0].Columns[j].ColumnName;

                        if ((sField1 != "LOGIN_NAME") && (sField1 != "LAST_EDITED_BY") && (sField1 != "LAST_EDITED_ON"))
                        {
                            iFieldID = -1; //if there is an error, no changes will be made
                            iFieldID = gofSecurity.GetSecurityAccessFieldID((int)Shared.Enumerators.Module.Security, nModuleID, sField1);
                            if (!(iFieldID == -1))
                            {
                                oDrInputMain = oDsSchema.Tables["INPUT_SECURITY_DETAILS"].NewRow();
                                oDrInputMain["PROCESS_ID"] = iProcessId;
                                oDrInputMain["SECURITY_ID"] = iFieldID;
                                // As in the group version, continue skips adding the detail row
                                // for an unspecified flag, but only when not inheriting.
                                switch (sField1)
                                {
                                    //unspecified values are skipped unless they are inherited from the parent
                                    case "CAN_ADD":
                                        if (Convert.ToInt32(iCreate) == 2 && iInheritFromParent == 0)
                                            continue;
                                        oDrInputMain["VALUE"] = Convert.ToInt32(iCreate);

                                        break;
                                    case "CAN_EDIT":
                                        if (Convert.ToInt32(iEdit) == 2 && iInheritFromParent == 0)
                                            continue;
                                        oDrInputMain["VALUE"] = Convert.ToInt32(iEdit);

                                        break;
                                    case "CAN_DELETE":
                                        if (Convert.ToInt32(iRemove) == 2 && iInheritFromParent == 0)
                                            continue;
                                        oDrInputMain["VALUE"] = Convert.ToInt32(iRemove);

                                        break;
                                    case "CAN_VIEW":
                                        if (Convert.ToInt32(iView) == 2 && iInheritFromParent == 0)
                                            continue;
                                        oDrInputMain["VALUE"] = Convert.ToInt32(iView);


                                        break;

                                }
                                oDsSchema.Tables["INPUT_SECURITY_DETAILS"].Rows.Add(oDrInputMain);
                            }
                        }
                    }
                }
                // The first submit covers the item itself; a failure throws the gateway's text
                // before any child row is built.
                nRetValManageSecurity = gofSecurity.ManageSecurity((int)Shared.Enumerators.Module.Security, ref oDsSchema, ref sErr);
                if (nRetValManageSecurity != Shared.NucleusEnumerators.ReturnCode_Nucleus.rcSuccess)
                {
                    throw new System.Exception(sErr);
                }


                // check is user wants to extend settings to children

                DataRow[] rows = null;
                DataRow rowTemp = null;
                if (iLevel == -1)
                {
                    rows = oDsStructure.Tables[0].Select("LEVEL_NUMBER <> -1  AND MASTER_KEY <>" + iMasterKey.ToString());
                }
                if (iLevel == 0)
                {
                    rows = oDsStructure.Tables[0].Select("PARENT_MASTER_KEY =" + iMasterKey.ToString());
                }
                sQuery = new string[selectedRowHandles.Length];
                if ((rows != null && rows.Length != 0))
                {
                    iProcessId = 0;
                    if (gofSecurity.GetSchemaManageSecurity((int)Shared.Enumerators.Module.Security, ref oDsSchema, ref sErr) == Shared.NucleusEnumerators.ReturnCode_Nucleus.INT_RC_ERROR)
                    {
                        MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    for (int i = 0; i < rows.Length; i++)
                    {
                        if (iExtendToChild == 1)
                        {
                            // Ids run child by child, then user by user. With 2 children and 3
                            // users, child 0 gets ids 1 to 3 and child 1 gets ids 4 to 6.
                            for (int j = 0; j < selectedRowHandles.Length; j++)
                            {
                                oDrInputMain = oDsSchema.Tables["INPUT_MAIN"].NewRow();
                                rowTemp = view.GetDataRow(selectedRowHandles[j]);
                                iProcessId++;
                                oDrInputMain["PROCESS_ID"] = iProcessId;
                                oDrInputMain["MASTER_ITEM_ID"] = Convert.ToInt32(rows[i]["MASTER_KEY"].ToString());
                                oDsSchema.Tables["INPUT_MAIN"].Rows.Add(oDrInputMain);

                                sLoginName = rowTemp["LOGIN_NAME"].ToString();
                                oDrInputMain = oDsSchema.Tables["INPUT_USERS"].NewRow();
                                oDrInputMain["PROCESS_ID"] = iProcessId;
                                oDrInputMain["LOGIN_NAME"] = sLoginName;
                                oDsSchema.Tables["INPUT_USERS"].Rows.Add(oDrInputMain);


                                if (iInheritFromParent == 1)
                                {
                                    if (oDsUserRef != null && oDsUserRef.Tables.Count >= j && oDsUserRef.Tables[j] != null && oDsUserRef.Tables[j].Rows.Count > 0)
                                    {
                                        iCreate = oDsUserRef.Tables[j].Rows[0]["CAN_ADD"].ToString();
                                        if (iCreate.Trim().Length == 0)
                                            iCreate = "2";
                                        iEdit = oDsUserRef.Tables[j].Rows[0]["CAN_EDIT"].ToString();
                                        if (iEdit.Trim().Length == 0)
                                            iEdit = "2";
                                        iRemove = oDsUserRef.Tables[j].Rows[0]["CAN_DELETE"].ToString();
                                        if (iRemove.Trim().Length == 0)
                                            iRemove = "2";
                                        iView = oDsUserRef.Tables[j].Rows[0]["CAN_VIEW"].ToString();
                                        if (iView.Trim().Length == 0)
                                            iView = "2";
                                        
                                    }
                                    else
                                    {
                                        iCreate = "2";
                                        iEdit = "2";
                                        iRemove = "2";
                                        iView = "2";
                                    }
                                }
                                // In this child pass the switch has no skip for unspecified flags,
                                // so every detail row is added, including those with VALUE 2.
                                for (int k = 0; k < oDsUserRef.Tables[0].Columns.Count; k++)
                                {
                                    sField1 = oDsUserRef.Tables[0].Columns[k].ColumnName;

                                    if ((sField1 != "LOGIN_NAME") && (sField1 != "LAST_EDITED_BY") && (sField1 != "LAST_EDITED_ON"))
                                    {
                                        iFieldID = -1; //if there is an error, no changes will be made
                                        iFieldID = gofSecurity.GetSecurityAccessFieldID((int)Shared.Enumerators.Module.Security, nModuleID, sField1);
                                        if (!(iFieldID == -1))
                                        {
                                            oDrInputMain = oDsSchema.Tables["INPUT_SECURITY_DETAILS"].NewRow();
                                            oDrInputMain["PROCESS_ID"] = iProcessId;
                                            oDrInputMain["SECURITY_ID"] = iFieldID;
                                            switch (sField1)
                                            {
                                                case "CAN_ADD":
                                                    oDrInputMain["VALUE"] = Convert.ToInt32(iCreate);

                                                    break;
                                                case "CAN_EDIT":
                                                    oDrInputMain["VALUE"] = Convert.ToInt32(iEdit);

                                                    break;
                                                case "CAN_DELETE":
                                                    oDrInputMain["VALUE"] = Convert.ToInt32(iRemove);

                                                    break;
                                                case "CAN_VIEW":
                                                    oDrInputMain["VALUE"] = Convert.ToInt32(iView);


                                                    break;

                                            }
                                            oDsSchema.Tables["INPUT_SECURITY_DETAILS"].Rows.Add(oDrInputMain);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The child batch is submitted without a row-count check, and a failure throws
                    // a fixed message.
                    nRetValManageSecurity = gofSecurity.ManageSecurity((int)Shared.Enumerators.Module.Security, ref oDsSchema, ref sErr);
                    if (nRetValManageSecurity != Shared.NucleusEnumerators.ReturnCode_Nucleus.rcSuccess)
                    {
                        throw new System.Exception("Failed to extend to child.");
                    }
                }
                nReturnCode = WBizLogics.CEnum.ReturnCodes.rcSuccess;
            }
            catch (System.Exception ex)
            {
                sErr = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "UpdateMultipleUserSecurity", this.Name, "Master Security");
                }
                catch
                {
                }
            }
            finally
            {
                sQuery = null;
                oDsUserRef = null;
            }
            return nReturnCode;
        }

        /// <summary>
        /// Saves one user's flags for iMasterKey and, when iLevel and iExtendToChild allow it, for
        /// each child item. The callers pass the login name already processed by oTools.CompileSQL.
        /// It is used both inside the N'' literal of the reference query and as the INPUT_USERS
        /// value. Every flag, specified or not, is sent as its int code. Errors are logged and
        /// returned in sUpdateUserSecurityMsg.
        /// </summary>
        private WBizLogics.CEnum.ReturnCodes UpdateUserSecurity(string sLoginName, int iInheritFromParent, int iExtendToChild, ref string sUpdateUserSecurityMsg)
        {
            string sError = "";
            string[] sQuery = new string[1];
            string[] sQueryUsers = new string[1];
            string sLastEditedBy = string.Empty;
            System.Data.DataSet oDsUserRef = new System.Data.DataSet();

            WBizLogics.CEnum.ReturnCodes nReturnCode = (WBizLogics.CEnum.ReturnCodes)(-1);
            WBizLogics.CEnum.ReturnCodes nRetVal = (WBizLogics.CEnum.ReturnCodes)(-1);
            int iMaster = 0;

            Nucleus_GateWay.cSecurity gofSecurity = new Nucleus_GateWay.cSecurity(ref oTools);
            DataSet oDsSchema = null;
            DataRow oDrInputMain = null;
            Shared.NucleusEnumerators.ReturnCode_Nucleus nRetValManageSecurity = Shared.NucleusEnumerators.ReturnCode_Nucleus.INT_RC_ERROR;
            int iProcessId = 0;
            string sField1 = string.Empty;
            int iFieldID = 0;
            int nModuleID = 0;
            nModuleID = 7;
            try
            {
                sLastEditedBy = fGetDate();
                if (oDsStructure == null || oDsStructure.Tables.Count == 0 || oDsStructure.Tables[0].Rows.Count == 0)
                {
                    return WBizLogics.CEnum.ReturnCodes.rcFailure;
                }


                // Reads the user checkboxes directly, whichever tab is selected.
                if (iInheritFromParent == 0)
                {
                    iMaster = iMasterKey;




                    //grab from gui
                    if (this.chkCreateU.CheckState == CheckState.Checked)
                        iCreate = "1";
                    else if (this.chkCreateU.CheckState == CheckState.Indeterminate)
                        iCreate = "2";
                    else
                        iCreate = "0";
                    if (this.chkEditU.CheckState == CheckState.Checked)
                        iEdit = "1";
                    else if (this.chkEditU.CheckState == CheckState.Indeterminate)
                        iEdit = "2";
                    else
                        iEdit = "0";
                    if (this.chkRemoveU.CheckState == CheckState.Checked)
                        iRemove = "1";
                    else if (this.chkRemoveU.CheckState == CheckState.Indeterminate)
                        iRemove = "2";
                    else
                        iRemove = "0";
                    if (this.chkViewU.CheckState == CheckState.Checked)
                        iView = "1";
                    else if (this.chkViewU.CheckState == CheckState.Indeterminate)
                        iView = "2";
                    else
                        iView = "0";

                    // The parent query runs in both branches; its columns drive the detail rows
                    // below.
                    sQuery[0] = "*,SELECT CAN_ADD,CAN_EDIT,CAN_DELETE,CAN_VIEW FROM SEC_MASTER_USER WHERE MASTER_ITEM_ID = " + iParentMasterKey.ToString() + " AND LOGIN_NAME= N'" + sLoginName + "'";
                    nRetVal = WBizLogics.CAccessGateway.GetData(sQuery, ref oDsUserRef, ref sError);
                }
                else
                {
                    iMaster = iParentMasterKey;
                    sQuery[0] = "*,SELECT CAN_ADD,CAN_EDIT,CAN_DELETE,CAN_VIEW FROM SEC_MASTER_USER WHERE MASTER_ITEM_ID = " + iParentMasterKey.ToString() + " AND LOGIN_NAME= N'" + sLoginName + "'";
                    nRetVal = WBizLogics.CAccessGateway.GetData(sQuery, ref oDsUserRef, ref sError);
                    if (oDsUserRef != null && oDsUserRef.Tables.Count > 0 && oDsUserRef.Tables[0].Rows.Count > 0)
                    {
                        iCreate = oDsUserRef.Tables[0].Rows[0]["CAN_ADD"].ToString() == "" ? "2" : oDsUserRef.Tables[0].Rows[0]["CAN_ADD"].ToString();
                        iEdit = oDsUserRef.Tables[0].Rows[0]["CAN_EDIT"].ToString() == "" ? "2" : oDsUserRef.Tables[0].Rows[0]["CAN_EDIT"].ToString();
                        iRemove = oDsUserRef.Tables[0].Rows[0]["CAN_DELETE"].ToString() == "" ? "2" : oDsUserRef.Tables[0].Rows[0]["CAN_DELETE"].ToString();
                        iView = oDsUserRef.Tables[0].Rows[0]["CAN_VIEW"].ToString() == "" ? "2" : oDsUserRef.Tables[0].Rows[0]["CAN_VIEW"].ToString();
                    }
                    else
                    {
                        iCreate = "2";
                        iEdit = "2";
                        iRemove = "2";
                        iView = "2";
                    }
                }


                if (gofSecurity.GetSchemaManageSecurity((int)Shared.Enumerators.Module.Security, ref oDsSchema, ref sError) == Shared.NucleusEnumerators.ReturnCode_Nucleus.INT_RC_ERROR)
                {
                    MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                
                oDrInputMain = oDsSchema.Tables["INPUT_MAIN"].NewRow();
                iProcessId++;
                oDrInputMain["PROCESS_ID"] = iProcessId;
                oDrInputMain["MASTER_ITEM_ID"] = iMasterKey;
                oDsSchema.Tables["INPUT_MAIN"].Rows.Add(oDrInputMain);

                oDrInputMain = oDsSchema.Tables["INPUT_USERS"].NewRow();
                oDrInputMain["PROCESS_ID"] = iProcessId;
                // This is the same CompileSQL-processed string the caller passed in.
                oDrInputMain["LOGIN_NAME"] = sLoginName;
                oDsSchema.Tables["INPUT_USERS"].Rows.Add(oDrInputMain);
                // AcceptChanges marks these rows as unchanged before the detail rows are added.
                oDsSchema.AcceptChanges();

                nModuleID = 7;
                for (int j = 0; j < oDsUserRef.Tables[0].Columns.Count; j++)
                {
                    sField1 = oDsUserRef.Tables[0].Columns[j].ColumnName;

                    if ((sField1 != "LOGIN_NAME") && (sField1 != "LAST_EDITED_BY") && (sField1 != "LAST_EDITED_ON"))
                    {
                        iFieldID = -1; //if there is an error, no changes will be made
                        iFieldID = gofSecurity.GetSecurityAccessFieldID((int)Shared.Enumerators.Module.Security, nModuleID, sField1);
                        if (!(iFieldID == -1))
                        {
                            oDrInputMain = oDsSchema.Tables["INPUT_SECURITY_DETAILS"].NewRow();
                            oDrInputMain["PROCESS_ID"] = iProcessId;
                            oDrInputMain["SECURITY_ID"] = iFieldID;
                            switch (sField1)
                            {
                                case "CAN_ADD":
                                    oDrInputMain["VALUE"] = Convert.ToInt32(iCreate);

                                    break;
                                case "CAN_EDIT":
                                    oDrInputMain["VALUE"] = Convert.ToInt32(iEdit);

                                    break;
                                case "CAN_DELETE":
                                    oDrInputMain["VALUE"] = Convert.ToInt32(iRemove);

                                    break;
                                case "CAN_VIEW":

                                    oDrInputMain["VALUE"] = Convert.ToInt32(iView);
                                    break;

                            }
                            oDsSchema.Tables["INPUT_SECURITY_DETAILS"].Rows.Add(oDrInputMain);
                        }
                    }
                }
                nRetValManageSecurity = gofSecurity.ManageSecurity((int)Shared.Enumerators.Module.Security, ref oDsSchema, ref sError);
                if (nRetValManageSecurity != Shared.NucleusEnumerators.ReturnCode_Nucleus.rcSuccess)
                {
                    throw new System.Exception(sError);
                }

                // check is user wants to extend settings to children

                sQuery[0] = string.Empty;
                DataRow[] rows = null;

                if (iLevel == -1)
                {
                    rows = oDsStructure.Tables[0].Select("LEVEL_NUMBER <> -1  AND MASTER_KEY <>" + iMasterKey.ToString());
                }
                if (iLevel == 0)
                {
                    rows = oDsStructure.Tables[0].Select("PARENT_MASTER_KEY =" + iMasterKey.ToString());
                }
                if ((rows != null && rows.Length != 0))
                {
                    if (gofSecurity.GetSchemaManageSecurity((int)Shared.Enumerators.Module.Security, ref oDsSchema, ref sError) == Shared.NucleusEnumerators.ReturnCode_Nucleus.INT_RC_ERROR)
                    {
                        MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    // Process ids restart at 1 and advance once per child, because only one user
                    // is involved.
                    iProcessId = 0;
                    for (int i = 0; i < rows.Length; i++)
                    {
                        if (iExtendToChild == 1)
                        {
                            oDrInputMain = oDsSchema.Tables["INPUT_MAIN"].NewRow();
                            iProcessId++;
                            oDrInputMain["PROCESS_ID"] = iProcessId;
                            oDrInputMain["MASTER_ITEM_ID"] = Convert.ToInt32(rows[i]["MASTER_KEY"].ToString());
                            oDsSchema.Tables["INPUT_MAIN"].Rows.Add(oDrInputMain);

                            oDrInputMain = oDsSchema.Tables["INPUT_USERS"].NewRow();
                            oDrInputMain["PROCESS_ID"] = iProcessId;
                            oDrInputMain["LOGIN_NAME"] = sLoginName;
                            oDsSchema.Tables["INPUT_USERS"].Rows.Add(oDrInputMain);
                            oDsSchema.AcceptChanges();

                            for (int j = 0; j < oDsUserRef.Tables[0].Columns.Count; j++)
                            {
                                sField1 = oDsUserRef.Tables[0].Columns[j].ColumnName;

                                if ((sField1 != "LOGIN_NAME") && (sField1 != "LAST_EDITED_BY") && (sField1 != "LAST_EDITED_ON"))
                                {
                                    iFieldID = -1; //if there is an error, no changes will be made
                                    iFieldID = gofSecurity.GetSecurityAccessFieldID((int)Shared.Enumerators.Module.Security, nModuleID, sField1);
                                    if (!(iFieldID == -1))
                                    {
                                        oDrInputMain = oDsSchema.Tables["INPUT_SECURITY_DETAILS"].NewRow();
                                        oDrInputMain["PROCESS_ID"] = iProcessId;
                                        oDrInputMain["SECURITY_ID"] = iFieldID;
                                        switch (sField1)
                                        {
                                            case "CAN_ADD":
                                                oDrInputMain["VALUE"] = Convert.ToInt32(iCreate);

                                                break;
                                            case "CAN_EDIT":
                                                oDrInputMain["VALUE"] = Convert.ToInt32(iEdit);

                                                break;
                                            case "CAN_DELETE":
                                                oDrInputMain["VALUE"] = Convert.ToInt32(iRemove);

                                                break;
                                            case "CAN_VIEW":

                                                oDrInputMain["VALUE"] = Convert.ToInt32(iView);
                                                break;

                                        }
                                        oDsSchema.Tables["INPUT_SECURITY_DETAILS"].Rows.Add(oDrInputMain);
                                    }
                                }
                            }
                        }
                    }
                    // Submits only when the child pass produced INPUT_MAIN and detail rows; a
                    // failure throws the gateway's text.
                    if (oDsSchema.Tables["INPUT_MAIN"].Rows.Count > 0 && oDsSchema.Tables["INPUT_SECURITY_DETAILS"].Rows.Count > 0)
                    {

                        nRetValManageSecurity = gofSecurity.ManageSecurity((int)Shared.Enumerators.Module.Security, ref oDsSchema, ref sError);
                        if (nRetValManageSecurity != Shared.NucleusEnumerators.ReturnCode_Nucleus.rcSuccess)
                        {
                            throw new System.Exception(sError);
                        }
                    }
                }

                nReturnCode = WBizLogics.CEnum.ReturnCodes.rcSuccess;
            }
            catch (System.Exception ex)
            {
                sUpdateUserSecurityMsg = ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Master Security");
                }
                catch
                {
                }
            }
            finally
            {
                sQuery = null;
                oDsUserRef = null;
            }
            return nReturnCode;
        }


        /// <summary>
        /// Fetches the stored group and user settings for iMasterKey into oDs_Group_Security and
        /// oDs_User_Security, the caches the grid selection handlers read. Each fetch first gets an
        /// input schema, adds one INPUT_MAIN row and calls GetSecurityDetails. Any failure throws,
        /// and its message goes to sGetExistingSecurityMsg without logging. A failure in the user
        /// fetch leaves the group cache already replaced.
        /// </summary>
        private WBizLogics.CEnum.ReturnCodes GetExistingSecurity(ref System.Data.DataSet oDsSec, ref string sGetExistingSecurityMsg)
        {
            string[] sQuery = new string[2];
            WBizLogics.CEnum.ReturnCodes nReturnCode = (WBizLogics.CEnum.ReturnCodes)(-1);
            Nucleus_GateWay.cSecurity goSecurity = null;
            DataSet oDsSchemaRow = null;
            DataRow oDrInput = null;
            bool bIsUser = false;
            string error = string.Empty;
            try
            {
                goSecurity = new Nucleus_GateWay.cSecurity(ref oTools);
                oDsSchemaRow = new System.Data.DataSet();

                // With bIsUser false the group-side input schema is requested; the user side is
                // requested below with true.
                if ((goSecurity.GetSchemaForFetchSecurityDetails(ref oDsSchemaRow, bIsUser, (int)Shared.Enumerators.Module.Security, ref error)) != Shared.NucleusEnumerators.ReturnCode_Nucleus.rcSuccess)
                {
                    throw new Exception(error);
                }


                oDrInput = oDsSchemaRow.Tables["INPUT_MAIN"].NewRow();
                oDrInput["USER_GROUP_ID"] = -1;
                oDrInput["MASTER_ITEM_ID"] = iMasterKey;
                oDsSchemaRow.Tables["INPUT_MAIN"].Rows.Add(oDrInput);
                oDsSchemaRow.AcceptChanges();



                // The cache is replaced by a new DataSet before the call, so the previous contents
                // are dropped even if the fetch then fails.
                oDs_Group_Security = new DataSet();

                if ((goSecurity.GetSecurityDetails(ref oDsSchemaRow, ref oDs_Group_Security, (int)Shared.Enumerators.Module.Security, ref error)) != Shared.NucleusEnumerators.ReturnCode_Nucleus.rcSuccess)
                {
                    throw new Exception(error);
                }


                oDsSchemaRow = null;

                //goes to user
                oDsSchemaRow = new DataSet();

                bIsUser = true;

                if ((goSecurity.GetSchemaForFetchSecurityDetails(ref oDsSchemaRow, bIsUser, (int)Shared.Enumerators.Module.Security, ref error)) != Shared.NucleusEnumerators.ReturnCode_Nucleus.rcSuccess)
                {
                    throw new Exception(error);
                }

                oDrInput = oDsSchemaRow.Tables["INPUT_MAIN"].NewRow();
                oDrInput["LOGIN_NAME"] = string.Empty;
                oDrInput["MASTER_ITEM_ID"] = iMasterKey;
                oDsSchemaRow.Tables["INPUT_MAIN"].Rows.Add(oDrInput);
                oDsSchemaRow.AcceptChanges();


                oDs_User_Security = new DataSet();

                if ((goSecurity.GetSecurityDetails(ref oDsSchemaRow, ref oDs_User_Security, (int)Shared.Enumerators.Module.Security, ref error)) != Shared.NucleusEnumerators.ReturnCode_Nucleus.rcSuccess)
                {
                    throw new Exception(error);
                }


                nReturnCode = WBizLogics.CEnum.ReturnCodes.rcSuccess;
            }
            catch (System.Exception ex)
            {
                sGetExistingSecurityMsg = ex.Message;
            }
            finally
            {
            }
            return nReturnCode;
        }

        /// <summary>
        /// Prepares the group checkboxes for a selection of several rows. With inheritance checked,
        /// admins get Save and OK enabled. Otherwise Save and OK are disabled only if all four
        /// boxes are already unspecified. All four are then set to unspecified. Each change raises
        /// its CheckStateChanged handler, which with several rows selected checks Save and OK
        /// again.
        /// </summary>
        private void checkMultiUserGrp()
        {
            try
            {
                if (this.chkInheritUG.CheckState == CheckState.Checked)
                {
                    if (bIsAdminAccess)
                    {
                        this.btnSave.Enabled = true;
                        this.btnOK.Enabled = true;
                    }

                }
                else if ((this.chkCreateUG.CheckState == CheckState.Indeterminate) && (this.chkEditUG.CheckState == CheckState.Indeterminate)
                    && (this.chkRemoveUG.CheckState == CheckState.Indeterminate) && (this.chkViewUG.CheckState == CheckState.Indeterminate))
                {
                    this.btnSave.Enabled = false;
                    this.btnOK.Enabled = false;
                }
                this.chkCreateUG.CheckState = CheckState.Indeterminate;
                this.chkEditUG.CheckState = CheckState.Indeterminate;

                this.chkRemoveUG.CheckState = CheckState.Indeterminate;
                this.chkViewUG.CheckState = CheckState.Indeterminate;
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "checkMultiUserGrp", this.Name, "Security");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Same preparation for the user checkboxes, using chkInheritU and the user checkbox
        /// handlers.
        /// </summary>
        private void checkMultiUser()
        {
            try
            {
                if (this.chkInheritU.CheckState == CheckState.Checked)
                {
                    if (bIsAdminAccess)
                    {
                        this.btnSave.Enabled = true;
                        this.btnOK.Enabled = true;
                    }

                }
                else if ((this.chkCreateU.CheckState == CheckState.Indeterminate) && (this.chkEditU.CheckState == CheckState.Indeterminate)
                    && (this.chkRemoveU.CheckState == CheckState.Indeterminate) && (this.chkViewU.CheckState == CheckState.Indeterminate))
                {
                    this.btnSave.Enabled = false;
                    this.btnOK.Enabled = false;
                }
                this.chkCreateU.CheckState = CheckState.Indeterminate;
                this.chkEditU.CheckState = CheckState.Indeterminate;

                this.chkRemoveU.CheckState = CheckState.Indeterminate;
                this.chkViewU.CheckState = CheckState.Indeterminate;
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "checkMultiUser", this.Name, "Security");
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Shows the cached settings of one group. "0" unchecks a box, "1" checks it, and anything
        /// else, including an empty value, leaves it unspecified. A group with no cached row gets
        /// four unspecified boxes. A null or table-less cache leaves the boxes unchanged. Admins
        /// get Save and OK enabled first. Errors only set sMsg.
        /// </summary>
        private WBizLogics.CEnum.ReturnCodes SetExistingUserGroupSecurity(int iUserGroupId, ref string sMsg)
        {
            WBizLogics.CEnum.ReturnCodes nReturnCode = (WBizLogics.CEnum.ReturnCodes)(-1);

            try
            {
                if (bIsAdminAccess)
                {
                    this.btnSave.Enabled = true;
                    this.btnOK.Enabled = true;
                }
                if (oDs_Group_Security != null && oDs_Group_Security.Tables.Count > 0 && oDs_Group_Security.Tables[0].Rows.Count > 0)
                {
                    // USER_GROUP_ID is numeric, so the filter places the id without quotes.
                    DataRow[] rows = oDs_Group_Security.Tables[0].Select("USER_GROUP_ID = " + iUserGroupId.ToString());
                    if (rows != null && rows.Length != 0)
                    {
                        // Each assignment raises that checkbox's handler, so order matters. Create
                        // is set before View, so a row with CAN_ADD 1 and CAN_VIEW 0 ends with
                        // Create unchecked: setting View to Unchecked last clears any checked
                        // Create, Edit or Remove.
                        if (rows[0]["CAN_ADD"].ToString() == "0")
                            this.chkCreateUG.CheckState = CheckState.Unchecked;
                        else if (rows[0]["CAN_ADD"].ToString() == "1")
                            this.chkCreateUG.CheckState = CheckState.Checked;
                        else
                            this.chkCreateUG.CheckState = CheckState.Indeterminate;

                        if (rows[0]["CAN_EDIT"].ToString() == "0")
                            this.chkEditUG.CheckState = CheckState.Unchecked;
                        else if (rows[0]["CAN_EDIT"].ToString() == "1")
                            this.chkEditUG.CheckState = CheckState.Checked;
                        else
                            this.chkEditUG.CheckState = CheckState.Indeterminate;

                        if (rows[0]["CAN_DELETE"].ToString() == "0")
                            this.chkRemoveUG.CheckState = CheckState.Unchecked;
                        else if (rows[0]["CAN_DELETE"].ToString() == "1")
                            this.chkRemoveUG.CheckState = CheckState.Checked;
                        else
                            this.chkRemoveUG.CheckState = CheckState.Indeterminate;

                        if (rows[0]["CAN_VIEW"].ToString() == "0")
                            this.chkViewUG.CheckState = CheckState.Unchecked;
                        else if (rows[0]["CAN_VIEW"].ToString() == "1")
                            this.chkViewUG.CheckState = CheckState.Checked;
                        else
                            this.chkViewUG.CheckState = CheckState.Indeterminate;
                    }
                    else
                    {
                        this.chkCreateUG.CheckState = CheckState.Indeterminate;
                        this.chkEditUG.CheckState = CheckState.Indeterminate;

                        this.chkRemoveUG.CheckState = CheckState.Indeterminate;
                        this.chkViewUG.CheckState = CheckState.Indeterminate;
                    }
                }
                else if (oDs_Group_Security != null && oDs_Group_Security.Tables.Count > 0 && oDs_Group_Security.Tables[0].Rows.Count == 0)
                {
                    this.chkCreateUG.CheckState = CheckState.Indeterminate;
                    this.chkEditUG.CheckState = CheckState.Indeterminate;

                    this.chkRemoveUG.CheckState = CheckState.Indeterminate;
                    this.chkViewUG.CheckState = CheckState.Indeterminate;
                }

                nReturnCode = WBizLogics.CEnum.ReturnCodes.rcSuccess;
            }
            catch (System.Exception ex)
            {
                sMsg = ex.Message;
            }
            finally
            {
            }
            return nReturnCode;
        }

        /// <summary>
        /// User counterpart of SetExistingUserGroupSecurity. It reads oDs_User_Security by
        /// LOGIN_NAME and leaves Save and OK as they are.
        /// </summary>
        private WBizLogics.CEnum.ReturnCodes SetExistingUserSecurity(string sLoginName, ref string sMsg)
        {
            WBizLogics.CEnum.ReturnCodes nReturnCode = (WBizLogics.CEnum.ReturnCodes)(-1);

            try
            {
                // A cache with rows is searched, an empty cache gives four unspecified boxes, and
                // a null or table-less cache changes nothing.
                if (oDs_User_Security != null && oDs_User_Security.Tables.Count > 0 && oDs_User_Security.Tables[0].Rows.Count > 0)
                {
                    // Quotes are doubled for DataTable filter syntax and a null name becomes
                    // empty; for example ab'c becomes LOGIN_NAME = 'ab''c'.
                    DataRow[] rows = oDs_User_Security.Tables[0].Select("LOGIN_NAME = '" + (sLoginName ?? string.Empty).Replace("'", "''") + "'");
                    if (rows != null && rows.Length != 0)
                    {
                        if (rows[0]["CAN_ADD"].ToString() == "0")
                            this.chkCreateU.CheckState = CheckState.Unchecked;
                        else if (rows[0]["CAN_ADD"].ToString() == "1")
                            this.chkCreateU.CheckState = CheckState.Checked;
                        else
                            this.chkCreateU.CheckState = CheckState.Indeterminate;

                        if (rows[0]["CAN_EDIT"].ToString() == "0")
                            this.chkEditU.CheckState = CheckState.Unchecked;
                        else if (rows[0]["CAN_EDIT"].ToString() == "1")
                            this.chkEditU.CheckState = CheckState.Checked;
                        else
                            this.chkEditU.CheckState = CheckState.Indeterminate;

                        if (rows[0]["CAN_DELETE"].ToString() == "0")
                            this.chkRemoveU.CheckState = CheckState.Unchecked;
                        else if (rows[0]["CAN_DELETE"].ToString() == "1")
                            this.chkRemoveU.CheckState = CheckState.Checked;
                        else
                            this.chkRemoveU.CheckState = CheckState.Indeterminate;

                        if (rows[0]["CAN_VIEW"].ToString() == "0")
                            this.chkViewU.CheckState = CheckState.Unchecked;
                        else if (rows[0]["CAN_VIEW"].ToString() == "1")
                            this.chkViewU.CheckState = CheckState.Checked;
                        else
                            this.chkViewU.CheckState = CheckState.Indeterminate;
                    }
                    else
                    {
                        this.chkCreateU.CheckState = CheckState.Indeterminate;
                        this.chkEditU.CheckState = CheckState.Indeterminate;

                        this.chkRemoveU.CheckState = CheckState.Indeterminate;
                        this.chkViewU.CheckState = CheckState.Indeterminate;
                    }
                }
                else if (oDs_User_Security != null && oDs_User_Security.Tables.Count > 0 && oDs_User_Security.Tables[0].Rows.Count == 0)
                {
                    this.chkCreateU.CheckState = CheckState.Indeterminate;
                    this.chkEditU.CheckState = CheckState.Indeterminate;

                    this.chkRemoveU.CheckState = CheckState.Indeterminate;
                    this.chkViewU.CheckState = CheckState.Indeterminate;
                }

                nReturnCode = WBizLogics.CEnum.ReturnCodes.rcSuccess;
            }
            catch (System.Exception ex)
            {
                sMsg = ex.Message;
            }
            finally
            {
            }
            return nReturnCode;
        }

        #endregion
        #region "Handlers"

        /// <summary>
        /// Load runs in this order: localise the form, check admin access, cache the stored
        /// settings, fill the group grid, then apply item-specific settings and set bflag. An
        /// access error (-1) or a failed group load shows a warning and stops, leaving bflag false.
        /// Exceptions are logged and shown, and the wait cursor is restored in finally.
        /// </summary>
        private void frmMasterSecurity_Load(object sender, System.EventArgs e)
        {
            oTools.Msg("Initilising...");

            Cursor.Current = Cursors.WaitCursor;

            int iRetVal = -1;
            WBizLogics.CEnum.ReturnCodes nRetVal = (WBizLogics.CEnum.ReturnCodes)(-1);
            string error = "";

            try
            {
                // Multi-select on both grids is what lets the Multiple update paths run; the group
                // view also highlights its focused row.
                this.gvUsers.OptionsSelection.MultiSelect = true;
                this.gvGroups.OptionsSelection.MultiSelect = true;
                this.gvGroups.OptionsSelection.EnableAppearanceFocusedRow = true;


                // A Tools object wraps the shared oTools to query admin access for the current
                // login.
                Tools oSecurityTools = new Tools(ref  oTools);
                this.oTools.Localize(this, Shared.Enumerators.FormID.Security);


                // Only 1 marks the user as admin. A result of 0 or below disables every button
                // that changes flags or saves, and -1 also stops loading after a warning. Results
                // above 1 leave the buttons enabled without setting bIsAdminAccess.
                iRetVal = oSecurityTools.GetAdminAccess(oTools.LoginName, ref error);

                if (!(iRetVal > 0))
                {

                    this.btnselectU.Enabled = false;
                    this.btnSelectUG.Enabled = false;
                    this.btnDeselectU.Enabled = false;
                    this.btnDeselectUG.Enabled = false;
                    this.btnUnSpecU.Enabled = false;
                    this.btnUnSpecUG.Enabled = false;
                    this.btnOK.Enabled = false;
                    this.btnSave.Enabled = false;
                }

                if (iRetVal == -1)
                {
                    MessageBox.Show(error, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (iRetVal == 1)
                {
                    bIsAdminAccess = true;
                }


                // Fills both caches before any grid row can be selected, so the first click
                // already finds stored values.
                nRetVal = GetExistingSecurity(ref oDsSecurity, ref error);


                this.tpGroup.Select();


                error = string.Empty;
                nRetVal = FillTreelistUserGroup();
                if (!(nRetVal == WBizLogics.CEnum.ReturnCodes.rcSuccess))
                {
                    MessageBox.Show(error, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (sMasterString != string.Empty)
                    this.txtMaster.Text = sMasterString;

                if (iMasterKey == 0)
                {
                    this.chkInheritU.Enabled = false;
                    this.chkInheritUG.Enabled = false;
                }

                if (iMasterKey == 88)
                {
                    this.chkRemoveUG.Visible = false;
                    this.chkRemoveU.Visible = false;
                }

                // From here on, tab changes refresh their grid.
                bflag = true;
                oTools.Msg();

                Shared.CWEIManager woWei = null;
                Object loForm = null;

                woWei = new Shared.CWEIManager(ref oTools);
                loForm = this;
                string Error = string.Empty;
                
                if (!( woWei.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref loForm, ref Error) == 1))
                { }

            }
            catch (System.Exception ex)
            {

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Master Security");
                }
                catch
                {
                }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Marks all four group flags as granted. Each change runs its handler, and checking
        /// Create, Edit or Remove also checks View.
        /// </summary>
        private void btnSelectUG_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.chkCreateUG.CheckState = CheckState.Checked;
                this.chkEditUG.CheckState = CheckState.Checked;

                this.chkRemoveUG.CheckState = CheckState.Checked;
                this.chkViewUG.CheckState = CheckState.Checked;
            }
            catch (System.Exception ex)
            {

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Master Security");
                }
                catch
                {
                }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Sets the group flags to unspecified. With several groups selected, Save and OK are
        /// disabled first; the checkbox handlers may then change them again as each box changes.
        /// </summary>
        private void btnUnSpecUG_Click(object sender, System.EventArgs e)
        {
            try
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = this.gvGroups;

                if (view.SelectedRowsCount > 1)
                {
                    this.btnSave.Enabled = false;
                    this.btnOK.Enabled = false;
                }
                this.chkCreateUG.CheckState = CheckState.Indeterminate;
                this.chkEditUG.CheckState = CheckState.Indeterminate;

                this.chkRemoveUG.CheckState = CheckState.Indeterminate;
                this.chkViewUG.CheckState = CheckState.Indeterminate;
            }
            catch (System.Exception ex)
            {

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Master Security");
                }
                catch
                {
                }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Marks all four group flags as denied. Unchecking View this way also unchecks any Create,
        /// Edit or Remove that is still checked.
        /// </summary>
        private void btnDeselectUG_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.chkCreateUG.CheckState = CheckState.Unchecked;
                this.chkEditUG.CheckState = CheckState.Unchecked;

                this.chkRemoveUG.CheckState = CheckState.Unchecked;
                this.chkViewUG.CheckState = CheckState.Unchecked;
            }
            catch (System.Exception ex)
            {

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Master Security");
                }
                catch
                {
                }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }
        }


        /// <summary>
        /// User-tab version of the select-all button; checking Create, Edit or Remove also checks
        /// View through the handlers.
        /// </summary>
        private void btnselectU_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.chkCreateU.CheckState = CheckState.Checked;
                this.chkEditU.CheckState = CheckState.Checked;

                this.chkRemoveU.CheckState = CheckState.Checked;
                this.chkViewU.CheckState = CheckState.Checked;
            }
            catch (System.Exception ex)
            {

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Master Security");
                }
                catch
                {
                }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }
        }

        /// <summary>
        /// User-tab version of the unspecify button, disabling Save and OK first when several users
        /// are selected.
        /// </summary>
        private void btnUnSpecU_Click(object sender, System.EventArgs e)
        {
            try
            {
                DevExpress.XtraGrid.Views.Grid.GridView view = this.gvUsers;
                if (view.SelectedRowsCount > 1)
                {
                    this.btnSave.Enabled = false;
                    this.btnOK.Enabled = false;
                }
                this.chkCreateU.CheckState = CheckState.Indeterminate;
                this.chkEditU.CheckState = CheckState.Indeterminate;

                this.chkRemoveU.CheckState = CheckState.Indeterminate;
                this.chkViewU.CheckState = CheckState.Indeterminate;
            }
            catch (System.Exception ex)
            {

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Master Security");
                }
                catch
                {
                }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Setting Checked to false sets CheckState to Unchecked, so this matches the group
        /// version's behaviour.
        /// </summary>
        private void btnDeselectU_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.chkCreateU.Checked = false;
                this.chkEditU.Checked = false;

                this.chkRemoveU.Checked = false;
                this.chkViewU.Checked = false;
            }
            catch (System.Exception ex)
            {

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Master Security");
                }
                catch
                {
                }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }

        }


        /// <summary>
        /// Saves the visible tab's selection without closing the form. One selected row goes to the
        /// single-row update, several go to the Multiple update, and no selection returns quietly.
        /// On success the caches are reloaded, so later row clicks show the saved flags; a failure
        /// shows the returned message.
        /// </summary>
        private void btnSave_Click(object sender, System.EventArgs e)
        {
            string error = string.Empty;
            int iInheritFromParent = 0;
            int iExtendToChild = 0;
            WBizLogics.CEnum.ReturnCodes nRetVal = (WBizLogics.CEnum.ReturnCodes)(-1);

            try
            {
                // Tab index 0 is the group tab; any other index takes the user path.
                if (tcFunctionalSecurity.SelectedIndex == 0)
                {
                    if (this.chkInheritUG.Checked)
                        iInheritFromParent = 1;
                    if (this.chkExtendUG.Checked)
                        iExtendToChild = 1;

                    DataRow row;
                    DevExpress.XtraGrid.Views.Grid.GridView view = this.gvGroups;
                    // Exactly one row goes through the single-group method, with its GROUP_CODE
                    // converted by Convert.ToInt32; a non-numeric code throws into the catch
                    // block.
                    if (view.SelectedRowsCount == 1)
                    {
                        int[] selectedRowHandles = view.GetSelectedRows();
                        row = view.GetDataRow(selectedRowHandles[0]);
                        nRetVal = UpdateUserGroupSecurity(Convert.ToInt32(row["GROUP_CODE"].ToString()), iInheritFromParent, iExtendToChild, ref error);
                    }
                    else if (view.SelectedRowsCount > 1)
                    {
                        nRetVal = UpdateMultipleUserGroupSecurity(iInheritFromParent, iExtendToChild, ref error);
                    }
                    else
                    {
                        return;
                    }

                    if ((nRetVal != WBizLogics.CEnum.ReturnCodes.rcSuccess))
                    {
                        MessageBox.Show(error, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                   
                }
                else
                {
                    if (this.chkInheritU.Checked)
                        iInheritFromParent = 1;
                    if (this.chkExtendU.Checked)
                        iExtendToChild = 1;
                    DevExpress.XtraGrid.Views.Grid.GridView view = this.gvUsers;
                        DataRow row = null;
                        if (view.SelectedRowsCount == 1)
                        {
                            int[] selectedRowHandles = view.GetSelectedRows();
                            row = view.GetDataRow(selectedRowHandles[0]);
                            // The login name is processed by oTools.CompileSQL here, before
                            // UpdateUserSecurity puts it into its query and its INPUT_USERS row.
                            nRetVal = UpdateUserSecurity(oTools.CompileSQL(row["LOGIN_NAME"].ToString().Trim()), iInheritFromParent, iExtendToChild, ref error);

                        }
                        else if (view.SelectedRowsCount > 1)
                        {
                            nRetVal = UpdateMultipleUserSecurity(iInheritFromParent, iExtendToChild, ref error);
                        }
                        else
                        {
                            return;
                        }

                        if ((nRetVal != WBizLogics.CEnum.ReturnCodes.rcSuccess))
                        {
                            MessageBox.Show(error, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    
                }
                if (nRetVal == WBizLogics.CEnum.ReturnCodes.rcSuccess)
                {
                    nRetVal = GetExistingSecurity(ref oDsSecurity, ref error);
                }
            }
            catch (System.Exception ex)
            {

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Master Security");
                }
                catch
                {
                }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }
        }

        /// <summary>
        /// Reloads the user grid for the current combo selection.
        /// </summary>
        private void btnFilter_Click(object sender, System.EventArgs e)
        {
            FillTreelistUsers();
        }

        /// <summary>
        /// Once load has set bflag, choosing the group tab reloads the group grid, and choosing the
        /// user tab reloads the user grid and then rebinds the group combo. The combo is rebound
        /// with its change handler detached, so the users are not reloaded a second time.
        /// </summary>
        private void tcFunctionalSecurity_Selected(object sender, System.Windows.Forms.TabControlEventArgs e)
        {
            WBizLogics.CEnum.ReturnCodes nRetVal = (WBizLogics.CEnum.ReturnCodes)(-1);

            string error = string.Empty;

            try
            {

                if (bflag)
                {
                    if (e.TabPage.Name.Equals("tpGroup"))
                    {
                        oTools.Msg("Initilising...");
                        Cursor.Current = Cursors.WaitCursor;
                        nRetVal = FillTreelistUserGroup();
                        if (!(nRetVal == WBizLogics.CEnum.ReturnCodes.rcSuccess))
                        {
                            MessageBox.Show(error, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                    }
                    else if (e.TabPage.Name.Equals("tpUser"))
                    {
                        oTools.Msg("Initilising...");
                        Cursor.Current = Cursors.WaitCursor;
                        // The user grid is filled before the combo, so on the first visit the
                        // still-empty combo has no selection and the full user list is shown.
                        nRetVal = FillTreelistUsers();

                        nRetVal = FillComboUserGroup(ref error);
                    }
                    
                }
                // bflag ends true after any Selected event, so every later tab change refreshes.
                bflag = true;
                oTools.Msg();
            }

            catch (System.Exception ex)
            {

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Master Security");
                }
                catch
                {
                }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Closes the form without saving anything.
        /// </summary>
        private void btnClose_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (System.Exception ex)
            {

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Master Security");
                }
                catch
                {
                }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
            }

        }

        /// <summary>
        /// Same save path as btnSave_Click, but the form closes on success. The user branch runs
        /// only when the grid's default view is a GridView that has rows.
        /// </summary>
        private void btnOK_Click(object sender, System.EventArgs e)
        {
            string error = string.Empty;
            int iInheritFromParent = 0;
            int iExtendToChild = 0;
            WBizLogics.CEnum.ReturnCodes nRetVal = (WBizLogics.CEnum.ReturnCodes)(-1);

            try
            {
                if (tcFunctionalSecurity.SelectedIndex == 0)
                {
                    if (this.chkInheritUG.Checked)
                        iInheritFromParent = 1;
                    if (this.chkExtendUG.Checked)
                        iExtendToChild = 1;

                    DataRow row;
                    DevExpress.XtraGrid.Views.Grid.GridView view = this.gvGroups;
                    if (view.SelectedRowsCount == 1)
                    {
                        int[] selectedRowHandles = view.GetSelectedRows();
                        row = view.GetDataRow(selectedRowHandles[0]);
                        int groupCode;
                        // TryParse leaves groupCode at 0 when the code is not numeric, instead of
                        // throwing as the Save handler does.
                        int.TryParse(row["GROUP_CODE"].ToString(), out groupCode);
                        nRetVal = UpdateUserGroupSecurity(groupCode, iInheritFromParent, iExtendToChild, ref error);
                    }
                    else if (view.SelectedRowsCount > 1)
                    {
                        nRetVal = UpdateMultipleUserGroupSecurity(iInheritFromParent, iExtendToChild, ref error);
                    }
                    else
                    {
                        return;
                    }

                    if ((nRetVal != WBizLogics.CEnum.ReturnCodes.rcSuccess))
                    {
                        MessageBox.Show(error, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                }
                else
                {

                    DataRow row;
                    if (grdUsers.DefaultView is DevExpress.XtraGrid.Views.Grid.GridView)
                    {
                        DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)grdUsers.DefaultView;

                        // Stops before the inherit boxes are read when the user grid is empty.
                        if (view.RowCount == 0)
                        {
                            return;
                        }
                        if (this.chkInheritU.Checked)
                            iInheritFromParent = 1;
                        if (this.chkExtendU.Checked)
                            iExtendToChild = 1;
                        if (view.SelectedRowsCount == 1)
                        {
                            row = null;
                            int[] selectedRowHandles = view.GetSelectedRows();
                            if (selectedRowHandles.Length == 0)
                                return;
                            // If the handle yields no row, nRetVal keeps its starting -1 and the
                            // failure branch below shows a message box.
                            row = view.GetDataRow(selectedRowHandles[0]);
                            if (row != null)
                                nRetVal = UpdateUserSecurity(oTools.CompileSQL(row["LOGIN_NAME"].ToString().Trim()), iInheritFromParent, iExtendToChild, ref error);

                        }
                        else if (view.SelectedRowsCount > 1)
                        {
                            nRetVal = UpdateMultipleUserSecurity(iInheritFromParent, iExtendToChild, ref error);
                        }
                        else
                        {
                            return;
                        }

                        if ((nRetVal != WBizLogics.CEnum.ReturnCodes.rcSuccess))
                        {
                            MessageBox.Show(error, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }

                }
                // rcSuccess is reached only after an update succeeded; the form closes without
                // reloading the caches.
                if (nRetVal == WBizLogics.CEnum.ReturnCodes.rcSuccess)
                {
                    this.Close();
                }
            }
            catch (System.Exception ex)
            {

                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Master Security");
                }
                catch
                {
                }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

            }
            finally
            {
            }
        }

        /// <summary>
        /// Keeps the user flags consistent and, with several users selected, controls Save and OK.
        /// Checking Create also checks View. The flag is raised when Create is checked with View
        /// checked, or when Create is unchecked. When Create is unspecified, it is raised by a
        /// specified Edit or Remove or by an unchecked View. A raised flag enables both buttons for
        /// admins only; otherwise both are disabled.
        /// </summary>
        private void chkCreateU_CheckStateChanged(object sender, System.EventArgs e)
        {
            int iFlagger = -1; //to determine if anything is checked

            if (this.chkCreateU.CheckState == CheckState.Checked)
            {
                // Setting View raises chkViewU_CheckStateChanged, which finishes before this
                // handler continues.
                this.chkViewU.CheckState = CheckState.Checked;
            }

            DevExpress.XtraGrid.Views.Grid.GridView view = this.gvUsers;
            if (view.SelectedRowsCount > 1)
            {
                try
                {

                    if (this.chkCreateU.CheckState != CheckState.Indeterminate)
                    {
                        if (this.chkCreateU.CheckState == CheckState.Checked)
                        {
                            if (this.chkViewU.CheckState == CheckState.Checked)
                                iFlagger = 1;
                        }
                        else if (this.chkCreateU.CheckState == CheckState.Unchecked)
                        {
                            iFlagger = 1;
                        }
                    }
                    else
                    {
                        if (this.chkEditU.CheckState != CheckState.Indeterminate)
                            iFlagger = 1;
                        if (this.chkRemoveU.CheckState != CheckState.Indeterminate)
                            iFlagger = 1;
                        if (this.chkViewU.CheckState == CheckState.Unchecked)
                            iFlagger = 1;
                    }
                    if (iFlagger != 1)
                    {
                        this.btnSave.Enabled = false;
                        this.btnOK.Enabled = false;
                    }
                    else
                    {
                        if (bIsAdminAccess)
                        {
                            this.btnOK.Enabled = true;
                            this.btnSave.Enabled = true;
                        }

                    }
                }
                catch (System.Exception ex)
                {
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "chkCreateU_CheckStateChanged", this.Name, "Security");
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Edit version of the same rules: checking Edit checks View, and with several users
        /// selected Save and OK follow the same flag test, with Create and Remove as the other
        /// boxes.
        /// </summary>
        private void chkEditU_CheckStateChanged(object sender, System.EventArgs e)
        {
            int iFlagger = -1; //to determine if anything is checked
            if (this.chkEditU.CheckState == CheckState.Checked)
            {
                this.chkViewU.CheckState = CheckState.Checked;
            }

            DevExpress.XtraGrid.Views.Grid.GridView view = this.gvUsers;
            if (view.SelectedRowsCount > 1)
            {
                try
                {

                    if (this.chkEditU.CheckState != CheckState.Indeterminate)
                    {
                        if (this.chkEditU.CheckState == CheckState.Checked)
                        {
                            if (this.chkViewU.CheckState == CheckState.Checked)
                                iFlagger = 1;
                        }
                        else
                        {
                            iFlagger = 1;
                        }
                    }
                    else
                    {
                        if (this.chkCreateU.CheckState != CheckState.Indeterminate)
                            iFlagger = 1;
                        if (this.chkRemoveU.CheckState != CheckState.Indeterminate)
                            iFlagger = 1;
                        if (this.chkViewU.CheckState == CheckState.Unchecked)
                            iFlagger = 1;
                    }
                    if (iFlagger != 1)
                    {
                        this.btnSave.Enabled = false;
                        this.btnOK.Enabled = false;
                    }
                    else
                    {
                        if (bIsAdminAccess)
                        {
                            this.btnSave.Enabled = true;
                            this.btnOK.Enabled = true;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "chkEditU_CheckStateChanged", this.Name, "Security");
                    }
                    catch
                    {
                    }
                }
            }
        }
        /// <summary>
        /// Remove version of the same rules: checking Remove checks View, with Create and Edit as
        /// the other boxes in the unspecified case.
        /// </summary>
        private void chkRemoveU_CheckStateChanged(object sender, System.EventArgs e)
        {
            int iFlagger = -1; //to determine if anything is checked
            if (this.chkRemoveU.CheckState == CheckState.Checked)
            {
                this.chkViewU.CheckState = CheckState.Checked;
            }

            DevExpress.XtraGrid.Views.Grid.GridView view = this.gvUsers;
            if (view.SelectedRowsCount > 1)
            {
                try
                {

                    if (this.chkRemoveU.CheckState != CheckState.Indeterminate)
                    {
                        if (this.chkRemoveU.CheckState == CheckState.Checked)
                        {
                            if (this.chkViewU.CheckState == CheckState.Checked)
                                iFlagger = 1;
                        }
                        else
                        {
                            iFlagger = 1;
                        }
                    }
                    else
                    {
                        if (this.chkCreateU.CheckState != CheckState.Indeterminate)
                            iFlagger = 1;
                        if (this.chkEditU.CheckState != CheckState.Indeterminate)
                            iFlagger = 1;
                        if (this.chkViewU.CheckState == CheckState.Unchecked)
                            iFlagger = 1;
                    }
                    if (iFlagger != 1)
                    {
                        this.btnOK.Enabled = false;
                        this.btnSave.Enabled = false;

                    }
                    else
                    {
                        if (bIsAdminAccess)
                        {
                            this.btnSave.Enabled = true;
                            this.btnOK.Enabled = true;
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    try
                    {
                        oTools.ErrorLog(ex.ToString(), ex.Message, "chkRemoveU_CheckStateChanged", this.Name, "Security");
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Group-tab version of the Create rules. The flag is worked out on every change, but Save
        /// and OK are changed only when more than one group is selected.
        /// </summary>
        private void chkCreateUG_CheckStateChanged(object sender, System.EventArgs e)
        {
            int iFlagger = -1; //to determine if anything is checked
            if (this.chkCreateUG.CheckState == CheckState.Checked)
            {
                this.chkViewUG.CheckState = CheckState.Checked;
            }
            try
            {

                if (this.chkCreateUG.CheckState != CheckState.Indeterminate)
                {
                    if (this.chkCreateUG.CheckState == CheckState.Checked)
                    {
                        if (this.chkViewUG.CheckState == CheckState.Checked)
                            iFlagger = 1;
                    }
                    else if (this.chkCreateUG.CheckState == CheckState.Unchecked)
                    {
                        iFlagger = 1;
                    }
                }
                else
                {
                    if (this.chkEditUG.CheckState != CheckState.Indeterminate)
                        iFlagger = 1;
                    if (this.chkRemoveUG.CheckState != CheckState.Indeterminate)
                        iFlagger = 1;
                    if (this.chkViewUG.CheckState == CheckState.Unchecked)
                        iFlagger = 1;
                }

                DevExpress.XtraGrid.Views.Grid.GridView view = this.gvGroups;
                if (view.SelectedRowsCount > 1)
                {
                    if (iFlagger != 1)
                    {
                        this.btnSave.Enabled = false;
                        this.btnOK.Enabled = false;
                    }
                    else
                    {
                        if (bIsAdminAccess)
                        {
                            this.btnOK.Enabled = true;
                            this.btnSave.Enabled = true;
                        }

                    }
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkCreateUG_CheckStateChanged", this.Name, "Security");
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Edit version for the group tab: checking Edit checks View, and Save and OK change only
        /// when several groups are selected.
        /// </summary>
        private void chkEditUG_CheckStateChanged(object sender, System.EventArgs e)
        {
            int iFlagger = -1; //to determine if anything is checked
            if (this.chkEditUG.CheckState == CheckState.Checked)
            {
                this.chkViewUG.CheckState = CheckState.Checked;
            }
            try
            {

                if (this.chkEditUG.CheckState != CheckState.Indeterminate)
                {
                    if (this.chkEditUG.CheckState == CheckState.Checked)
                    {
                        if (this.chkViewUG.CheckState == CheckState.Checked)
                            iFlagger = 1;
                    }
                    else
                    {
                        iFlagger = 1;
                    }
                }
                else
                {
                    if (this.chkCreateUG.CheckState != CheckState.Indeterminate)
                        iFlagger = 1;
                    if (this.chkRemoveUG.CheckState != CheckState.Indeterminate)
                        iFlagger = 1;
                    if (this.chkViewUG.CheckState == CheckState.Unchecked)
                        iFlagger = 1;
                }
                DevExpress.XtraGrid.Views.Grid.GridView view = this.gvGroups;
                if (view.SelectedRowsCount > 1)
                {
                    if (iFlagger != 1)
                    {
                        this.btnSave.Enabled = false;
                        this.btnOK.Enabled = false;
                    }
                    else
                    {
                        if (bIsAdminAccess)
                        {
                            this.btnSave.Enabled = true;
                            this.btnOK.Enabled = true;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkEditUG_CheckStateChanged", this.Name, "Security");
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// Remove version for the group tab, with Create and Edit as the other boxes in the
        /// unspecified case.
        /// </summary>
        private void chkRemoveUG_CheckStateChanged(object sender, System.EventArgs e)
        {
            int iFlagger = -1; //to determine if anything is checked
            if (this.chkRemoveUG.CheckState == CheckState.Checked)
            {
                this.chkViewUG.CheckState = CheckState.Checked;
            }
            try
            {

                if (this.chkRemoveUG.CheckState != CheckState.Indeterminate)
                {
                    if (this.chkRemoveUG.CheckState == CheckState.Checked)
                    {
                        if (this.chkViewUG.CheckState == CheckState.Checked)
                            iFlagger = 1;
                    }
                    else
                    {
                        iFlagger = 1;
                    }
                }
                else
                {
                    if (this.chkCreateUG.CheckState != CheckState.Indeterminate)
                        iFlagger = 1;
                    if (this.chkEditUG.CheckState != CheckState.Indeterminate)
                        iFlagger = 1;
                    if (this.chkViewUG.CheckState == CheckState.Unchecked)
                        iFlagger = 1;
                }
                DevExpress.XtraGrid.Views.Grid.GridView view = this.gvGroups;
                if (view.SelectedRowsCount > 1)
                {
                    if (iFlagger != 1)
                    {
                        this.btnOK.Enabled = false;
                        this.btnSave.Enabled = false;
                    }
                    else
                    {
                        if (bIsAdminAccess)
                        {
                            this.btnOK.Enabled = true;
                            this.btnSave.Enabled = true;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkRemoveUG_CheckStateChanged", this.Name, "Security");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// View is the base permission. Unchecking it unchecks any checked Create, Edit or Remove,
        /// and making it unspecified turns those into unspecified. In the unspecified case the flag
        /// is raised only if some other box is still Unchecked; a checked or unchecked View always
        /// raises it. With several groups selected, a raised flag enables Save and OK for admins,
        /// otherwise both are disabled.
        /// </summary>
        private void chkViewUG_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                int iFlagger = -1; //to determine if anything is checked
                if (this.chkViewUG.CheckState == CheckState.Checked)
                {
                    iFlagger = 1;
                }
                else if (this.chkViewUG.CheckState == CheckState.Unchecked)
                {
                    if (this.chkCreateUG.CheckState == CheckState.Checked)
                    {
                        // These nested changes raise their own handlers, which may change Save and
                        // OK before this handler makes its final decision below.
                        this.chkCreateUG.CheckState = CheckState.Unchecked;
                    }
                    if (this.chkRemoveUG.CheckState == CheckState.Checked)
                    {
                        this.chkRemoveUG.CheckState = CheckState.Unchecked;
                    }
                    if (this.chkEditUG.CheckState == CheckState.Checked)
                    {
                        this.chkEditUG.CheckState = CheckState.Unchecked;
                    }
                    iFlagger = 1;
                }
                else if (this.chkViewUG.CheckState == CheckState.Indeterminate)
                {
                    if (this.chkCreateUG.CheckState == CheckState.Checked)
                    {
                        this.chkCreateUG.CheckState = CheckState.Indeterminate;
                    }
                    if (this.chkRemoveUG.CheckState == CheckState.Checked)
                    {
                        this.chkRemoveUG.CheckState = CheckState.Indeterminate;
                    }
                    if (this.chkEditUG.CheckState == CheckState.Checked)
                    {
                        this.chkEditUG.CheckState = CheckState.Indeterminate;
                    }
                    if (this.chkCreateUG.CheckState == CheckState.Indeterminate && this.chkRemoveUG.CheckState == CheckState.Indeterminate && this.chkEditUG.CheckState == CheckState.Indeterminate)
                    {
                        iFlagger = -1;
                    }
                    else
                    {
                        iFlagger = 1;
                    }
                }

                DevExpress.XtraGrid.Views.Grid.GridView view = this.gvGroups;
                if (view.SelectedRowsCount > 1)
                {
                    if (iFlagger == 1)
                    {
                        if (bIsAdminAccess)
                        {
                            this.btnOK.Enabled = true;
                            this.btnSave.Enabled = true;
                        }
                    }
                    else
                    {
                        this.btnOK.Enabled = false;
                        this.btnSave.Enabled = false;

                    }
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkViewUG_CheckStateChanged", this.Name, "Security");
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// User-tab version of the View rules, acting on the user boxes and on gvUsers' selection
        /// count.
        /// </summary>
        private void chkViewU_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                int iFlagger = -1; //to determine if anything is checked
                if (this.chkViewU.CheckState == CheckState.Checked)
                {
                    iFlagger = 1;
                }
                else if (this.chkViewU.CheckState == CheckState.Unchecked)
                {
                    if (this.chkCreateU.CheckState == CheckState.Checked)
                    {
                        this.chkCreateU.CheckState = CheckState.Unchecked;
                    }
                    if (this.chkRemoveU.CheckState == CheckState.Checked)
                    {
                        this.chkRemoveU.CheckState = CheckState.Unchecked;
                    }
                    if (this.chkEditU.CheckState == CheckState.Checked)
                    {
                        this.chkEditU.CheckState = CheckState.Unchecked;
                    }
                    iFlagger = 1;
                }
                else if (this.chkViewU.CheckState == CheckState.Indeterminate)
                {
                    if (this.chkCreateU.CheckState == CheckState.Checked)
                    {
                        this.chkCreateU.CheckState = CheckState.Indeterminate;
                    }
                    if (this.chkRemoveU.CheckState == CheckState.Checked)
                    {
                        this.chkRemoveU.CheckState = CheckState.Indeterminate;
                    }
                    if (this.chkEditU.CheckState == CheckState.Checked)
                    {
                        this.chkEditU.CheckState = CheckState.Indeterminate;
                    }
                    if (this.chkCreateU.CheckState == CheckState.Indeterminate && this.chkRemoveU.CheckState == CheckState.Indeterminate && this.chkEditU.CheckState == CheckState.Indeterminate)
                    {
                        iFlagger = -1;
                    }
                    else
                    {
                        iFlagger = 1;
                    }
                }
                DevExpress.XtraGrid.Views.Grid.GridView view = this.gvUsers;
                if (view.SelectedRowsCount > 1)
                {
                    if (iFlagger == 1)
                    {
                        if (bIsAdminAccess)
                        {
                            this.btnOK.Enabled = true;
                            this.btnSave.Enabled = true;
                        }
                    }
                    else
                    {
                        this.btnOK.Enabled = false;
                        this.btnSave.Enabled = false;
                    }
                }
            }
            catch (System.Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "chkViewU_CheckStateChanged", this.Name, "Security");
                }
                catch
                {
                }
            }
        }
        /// <summary>
        /// With several groups selected, checking inherit enables Save and OK for admins, because
        /// the values will come from the parent. Clearing it disables them when all four flags are
        /// unspecified. With one or no group selected nothing changes.
        /// </summary>
        private void chkInheritUG_CheckStateChanged(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = this.gvGroups;
            if (view.SelectedRowsCount > 1)
            {
                if (this.chkInheritUG.CheckState == CheckState.Checked)
                {
                    if (bIsAdminAccess)
                    {
                        this.btnSave.Enabled = true;
                        this.btnOK.Enabled = true;
                    }

                }
                else
                {
                    if (!(this.chkInheritUG.CheckState == CheckState.Checked))
                    {
                        if ((this.chkCreateUG.CheckState == CheckState.Indeterminate) && (this.chkEditUG.CheckState == CheckState.Indeterminate) && (this.chkRemoveUG.CheckState == CheckState.Indeterminate) && (this.chkViewUG.CheckState == CheckState.Indeterminate))
                        {
                            this.btnSave.Enabled = false;
                            this.btnOK.Enabled = false;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// User-tab version of the inherit rule, driven by gvUsers' selection count.
        /// </summary>
        private void chkInheritU_CheckStateChanged(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = this.gvUsers;
            if (view.SelectedRowsCount > 1)
            {
                if (this.chkInheritU.CheckState == CheckState.Checked)
                {
                    if (bIsAdminAccess)
                    {
                        this.btnSave.Enabled = true;
                        this.btnOK.Enabled = true;
                    }

                }
                else
                {
                    if (!(this.chkInheritU.CheckState == CheckState.Checked))
                    {
                        if ((this.chkCreateU.CheckState == CheckState.Indeterminate) && (this.chkEditU.CheckState == CheckState.Indeterminate) && (this.chkRemoveU.CheckState == CheckState.Indeterminate) && (this.chkViewU.CheckState == CheckState.Indeterminate))
                        {
                            this.btnSave.Enabled = false;
                            this.btnOK.Enabled = false;
                        }

                    }
                }
            }
        }

        private void txtUserLookFor_TextChanged(object sender, System.EventArgs e)
        {
            UserLookFor();
        }


        private void UserLookFor()
        {
        }

        private void xtlUserGroups_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {

        }

        /// <summary>
        /// Each new group choice reloads the user grid; FillComboUserGroup detaches this handler
        /// while it rebinds the combo.
        /// </summary>
        private void cboUserGroup_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            FillTreelistUsers();
        }

        /// <summary>
        /// PostEditor commits any open cell edit before the selection is read. One selected user
        /// loads that user's cached flags, and several reset the user boxes through checkMultiUser.
        /// Exceptions are swallowed without logging.
        /// </summary>
        private void gvUsers_Click(object sender, EventArgs e)
        {
            try
            {


                gvUsers.PostEditor();
                DevExpress.XtraGrid.Views.Grid.GridView view = this.gvUsers;
                DataRow row;
                string sMsg = string.Empty;
                if (view.SelectedRowsCount == 0)
                {
                    return;
                }
                if (view.SelectedRowsCount == 1)
                {
                    int[] selectedRowHandles = view.GetSelectedRows();
                    row = view.GetDataRow(selectedRowHandles[0]);
                    SetExistingUserSecurity(row["LOGIN_NAME"].ToString().Trim(), ref sMsg);
                    return;

                }
                else if (view.SelectedRowsCount > 1)
                {
                    checkMultiUser();
                    return;
                }
            }
            catch
            {

            }
        }
        /// <summary>
        /// Same logic as gvUsers_Click, run on every selection change, so keyboard and multi-row
        /// changes also update the boxes.
        /// </summary>
        private void gvUsers_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            try
            {

                gvUsers.PostEditor();

                DevExpress.XtraGrid.Views.Grid.GridView view = this.gvUsers;
                DataRow row;
                string sMsg = string.Empty;
                if (view.SelectedRowsCount == 0)
                {
                    return;
                }
                if (view.SelectedRowsCount == 1)
                {
                    int[] selectedRowHandles = view.GetSelectedRows();
                    row = view.GetDataRow(selectedRowHandles[0]);
                    SetExistingUserSecurity(row["LOGIN_NAME"].ToString().Trim(), ref sMsg);
                    
                }
                else if (view.SelectedRowsCount > 1)
                {
                    checkMultiUser();
                    
                }
            }
            catch
            {

            }
        }

        private void grdGroups_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Group counterpart of gvUsers_Click, without PostEditor. The group code is converted with
        /// Convert.ToInt32, and any exception, including a non-numeric code, is swallowed.
        /// </summary>
        private void gvGroups_Click(object sender, System.EventArgs e)
        {
            try
            {

                DevExpress.XtraGrid.Views.Grid.GridView view = this.gvGroups;
                DataRow row;
                string sMsg = string.Empty;
                if (view.SelectedRowsCount == 0)
                {
                    return;
                }
                if (view.SelectedRowsCount == 1)
                {
                    int[] selectedRowHandles = view.GetSelectedRows();
                    row = view.GetDataRow(selectedRowHandles[0]);
                    SetExistingUserGroupSecurity(Convert.ToInt32(row["GROUP_CODE"].ToString()), ref sMsg);
                    return;
                }
                else if (view.SelectedRowsCount > 1)
                {
                    checkMultiUserGrp();
                    return;
                }
            }
            catch
            {

            }
        }


        /// <summary>
        /// Runs the same group logic on every selection change of the group view.
        /// </summary>
        private void gvGroups_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            try
            {

                DevExpress.XtraGrid.Views.Grid.GridView view = this.gvGroups;
                DataRow row;
                string sMsg = string.Empty;
                if (view.SelectedRowsCount == 0)
                {
                    return;
                }
                if (view.SelectedRowsCount == 1)
                {
                    int[] selectedRowHandles = view.GetSelectedRows();
                    row = view.GetDataRow(selectedRowHandles[0]);
                    SetExistingUserGroupSecurity(Convert.ToInt32(row["GROUP_CODE"].ToString()), ref sMsg);
                    
                }
                else if (view.SelectedRowsCount > 1)
                {
                    checkMultiUserGrp();
                    
                }
            }
            catch
            {

            }
        }
        #endregion
        #region Designer

        /// <summary>
        /// Tab 0 is the group page and tab 1 the user page, in the order they are added; the code
        /// uses SelectedIndex 0 to choose the group controls.
        /// </summary>
        private System.Windows.Forms.TabControl tcFunctionalSecurity;
        private System.Windows.Forms.TabPage tpGroup;
        private System.Windows.Forms.GroupBox gboSecuritySettings;
        /// <summary>
        /// The three group buttons set all four group flags to unspecified, denied or granted.
        /// </summary>
        private System.Windows.Forms.Button btnUnSpecUG;
        private System.Windows.Forms.Button btnDeselectUG;
        private System.Windows.Forms.Button btnSelectUG;
        /// <summary>
        /// The group flag checkboxes are three-state; Indeterminate stands for an unspecified flag,
        /// code "2".
        /// </summary>
        private System.Windows.Forms.CheckBox chkEditUG;
        private System.Windows.Forms.CheckBox chkCreateUG;
        private System.Windows.Forms.TabPage tpUser;
        private System.Windows.Forms.GroupBox gboUser;
        /// <summary>
        /// Drop-down list of groups plus &lt;ALL&gt;; its value member is GROUP_CODE.
        /// </summary>
        private System.Windows.Forms.ComboBox cboUserGroup;
        private System.Windows.Forms.Label lblUserGroup;
        private System.Windows.Forms.Button btnFilter;
        /// <summary>
        /// Holds txtMaster and its label above the tabs.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Shows sMasterString when the caller set one.
        /// </summary>
        private System.Windows.Forms.TextBox txtMaster;
        private System.Windows.Forms.GroupBox groupBox2;
        /// <summary>
        /// The user flag checkboxes are also three-state and mirror the group set on the user tab.
        /// </summary>
        private System.Windows.Forms.CheckBox chkRemoveU;
        private System.Windows.Forms.CheckBox chkEditU;
        private System.Windows.Forms.CheckBox chkCreateU;
        /// <summary>
        /// The three user buttons set all four user flags to unspecified, denied or granted.
        /// </summary>
        private System.Windows.Forms.Button btnUnSpecU;
        private System.Windows.Forms.Button btnDeselectU;
        private System.Windows.Forms.Button btnselectU;
        /// <summary>
        /// The inherit and extend checkboxes become iInheritFromParent and iExtendToChild, each 1
        /// when checked, in the save handlers.
        /// </summary>
        private System.Windows.Forms.CheckBox chkInheritUG;
        private System.Windows.Forms.CheckBox chkExtendUG;
        private System.Windows.Forms.CheckBox chkExtendU;
        private System.Windows.Forms.CheckBox chkInheritU;
        private System.Windows.Forms.Button btnClose;
        /// <summary>
        /// Save and OK are enabled or disabled by the load, checkbox and selection handlers.
        /// </summary>
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.CheckBox chkViewUG;
        /// <summary>
        /// View checkbox of the user tab; its handler applies the base-permission rules to the
        /// other user boxes.
        /// </summary>
        private System.Windows.Forms.CheckBox chkViewU;
        private System.Windows.Forms.Button btnOK;
        /// <summary>
        /// Holds the group grid on the group tab.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox3;
        /// <summary>
        /// User grid; its columns bind LOGIN_NAME and USER_NAME.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdUsers;
        private DevExpress.XtraGrid.Views.Grid.GridView gvUsers;
        /// <summary>
        /// Check-edit repository item registered on the user grid, with ValueChecked 1 and
        /// ValueUnchecked 0.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        /// <summary>
        /// Holds the user grid.
        /// </summary>
        private System.Windows.Forms.Panel panel2;
        /// <summary>
        /// Holds the group combo, its label and the filter button.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// Group grid; its columns bind GROUP_CODE and GROUP_DESC.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdGroups;
        private DevExpress.XtraGrid.Views.Grid.GridView gvGroups;
        /// <summary>
        /// Check-edit repository item registered on the group grid, with ValueChecked 1 and
        /// ValueUnchecked 0.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rpiSelect;
        private DevExpress.XtraGrid.Columns.GridColumn gcGroupCode;
        private DevExpress.XtraGrid.Columns.GridColumn gcGroupDesc;
        /// <summary>
        /// Remove checkbox of the group tab, placed with the other group flags; load hides it when
        /// iMasterKey is 88.
        /// </summary>
        private System.Windows.Forms.CheckBox chkRemoveUG;
        /// <summary>
        /// Designer container released in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the designer components when disposing is true, then lets the base form release
        /// its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls, binds the grid columns to GROUP_CODE, GROUP_DESC, LOGIN_NAME and
        /// USER_NAME, makes all eight flag checkboxes three-state and wires every handler used
        /// above. Layout is suspended while controls are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMasterSecurity));
            this.tcFunctionalSecurity = new System.Windows.Forms.TabControl();
            this.tpGroup = new System.Windows.Forms.TabPage();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.grdGroups = new DevExpress.XtraGrid.GridControl();
            this.gvGroups = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcGroupCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcGroupDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rpiSelect = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.chkExtendUG = new System.Windows.Forms.CheckBox();
            this.chkInheritUG = new System.Windows.Forms.CheckBox();
            this.gboSecuritySettings = new System.Windows.Forms.GroupBox();
            this.chkViewUG = new System.Windows.Forms.CheckBox();
            this.chkEditUG = new System.Windows.Forms.CheckBox();
            this.chkCreateUG = new System.Windows.Forms.CheckBox();
            this.btnUnSpecUG = new System.Windows.Forms.Button();
            this.btnDeselectUG = new System.Windows.Forms.Button();
            this.btnSelectUG = new System.Windows.Forms.Button();
            this.tpUser = new System.Windows.Forms.TabPage();
            this.chkExtendU = new System.Windows.Forms.CheckBox();
            this.chkInheritU = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chkViewU = new System.Windows.Forms.CheckBox();
            this.chkRemoveU = new System.Windows.Forms.CheckBox();
            this.chkEditU = new System.Windows.Forms.CheckBox();
            this.chkCreateU = new System.Windows.Forms.CheckBox();
            this.btnUnSpecU = new System.Windows.Forms.Button();
            this.btnDeselectU = new System.Windows.Forms.Button();
            this.btnselectU = new System.Windows.Forms.Button();
            this.gboUser = new System.Windows.Forms.GroupBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.grdUsers = new DevExpress.XtraGrid.GridControl();
            this.gvUsers = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panel1 = new System.Windows.Forms.Panel();
            this.cboUserGroup = new System.Windows.Forms.ComboBox();
            this.lblUserGroup = new System.Windows.Forms.Label();
            this.btnFilter = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.txtMaster = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.chkRemoveUG = new System.Windows.Forms.CheckBox();
            this.tcFunctionalSecurity.SuspendLayout();
            this.tpGroup.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvGroups)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSelect)).BeginInit();
            this.gboSecuritySettings.SuspendLayout();
            this.tpUser.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.gboUser.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUsers)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();

            this.tcFunctionalSecurity.Controls.Add(this.tpGroup);
            this.tcFunctionalSecurity.Controls.Add(this.tpUser);
            resources.ApplyResources(this.tcFunctionalSecurity, "tcFunctionalSecurity");
            this.tcFunctionalSecurity.Name = "tcFunctionalSecurity";
            this.tcFunctionalSecurity.SelectedIndex = 0;
            this.tcFunctionalSecurity.Selected += new System.Windows.Forms.TabControlEventHandler(this.tcFunctionalSecurity_Selected);

            this.tpGroup.Controls.Add(this.groupBox3);
            this.tpGroup.Controls.Add(this.chkExtendUG);
            this.tpGroup.Controls.Add(this.chkInheritUG);
            this.tpGroup.Controls.Add(this.gboSecuritySettings);
            this.tpGroup.Controls.Add(this.btnUnSpecUG);
            this.tpGroup.Controls.Add(this.btnDeselectUG);
            this.tpGroup.Controls.Add(this.btnSelectUG);
            resources.ApplyResources(this.tpGroup, "tpGroup");
            this.tpGroup.Name = "tpGroup";

            this.groupBox3.Controls.Add(this.grdGroups);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;

            resources.ApplyResources(this.grdGroups, "grdGroups");
            this.grdGroups.MainView = this.gvGroups;
            this.grdGroups.Name = "grdGroups";
            this.grdGroups.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rpiSelect});
            this.grdGroups.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvGroups});
            this.grdGroups.Click += new System.EventHandler(this.grdGroups_Click);

            this.gvGroups.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcGroupCode,
            this.gcGroupDesc});
            this.gvGroups.GridControl = this.grdGroups;
            this.gvGroups.Name = "gvGroups";
            this.gvGroups.OptionsPrint.EnableAppearanceEvenRow = true;
            this.gvGroups.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvGroups.OptionsSelection.InvertSelection = true;
            this.gvGroups.OptionsView.ShowAutoFilterRow = true;
            this.gvGroups.OptionsView.ShowGroupPanel = false;
            this.gvGroups.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gvGroups.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvGroups_SelectionChanged);
            this.gvGroups.Click += new System.EventHandler(this.gvGroups_Click);

            resources.ApplyResources(this.gcGroupCode, "gcGroupCode");
            this.gcGroupCode.FieldName = "GROUP_CODE";
            this.gcGroupCode.Name = "gcGroupCode";
            this.gcGroupCode.OptionsColumn.ShowInCustomizationForm = false;

            resources.ApplyResources(this.gcGroupDesc, "gcGroupDesc");
            this.gcGroupDesc.FieldName = "GROUP_DESC";
            this.gcGroupDesc.Name = "gcGroupDesc";
            this.gcGroupDesc.OptionsColumn.AllowEdit = false;
            this.gcGroupDesc.OptionsColumn.AllowMove = false;
            this.gcGroupDesc.OptionsColumn.AllowSize = false;
            this.gcGroupDesc.OptionsColumn.ReadOnly = true;
            this.gcGroupDesc.OptionsColumn.ShowInCustomizationForm = false;

            resources.ApplyResources(this.rpiSelect, "rpiSelect");
            this.rpiSelect.Name = "rpiSelect";
            this.rpiSelect.ValueChecked = 1;
            this.rpiSelect.ValueUnchecked = 0;

            resources.ApplyResources(this.chkExtendUG, "chkExtendUG");
            this.chkExtendUG.Name = "chkExtendUG";
            this.chkExtendUG.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.chkInheritUG, "chkInheritUG");
            this.chkInheritUG.Name = "chkInheritUG";
            this.chkInheritUG.UseVisualStyleBackColor = true;
            this.chkInheritUG.CheckStateChanged += new System.EventHandler(this.chkInheritUG_CheckStateChanged);

            this.gboSecuritySettings.Controls.Add(this.chkViewUG);
            this.gboSecuritySettings.Controls.Add(this.chkRemoveUG);
            this.gboSecuritySettings.Controls.Add(this.chkEditUG);
            this.gboSecuritySettings.Controls.Add(this.chkCreateUG);
            resources.ApplyResources(this.gboSecuritySettings, "gboSecuritySettings");
            this.gboSecuritySettings.Name = "gboSecuritySettings";
            this.gboSecuritySettings.TabStop = false;

            resources.ApplyResources(this.chkViewUG, "chkViewUG");
            this.chkViewUG.Name = "chkViewUG";
            this.chkViewUG.ThreeState = true;
            this.chkViewUG.CheckStateChanged += new System.EventHandler(this.chkViewUG_CheckStateChanged);

            resources.ApplyResources(this.chkEditUG, "chkEditUG");
            this.chkEditUG.Name = "chkEditUG";
            this.chkEditUG.ThreeState = true;
            this.chkEditUG.CheckStateChanged += new System.EventHandler(this.chkEditUG_CheckStateChanged);

            resources.ApplyResources(this.chkCreateUG, "chkCreateUG");
            this.chkCreateUG.Name = "chkCreateUG";
            this.chkCreateUG.ThreeState = true;
            this.chkCreateUG.CheckStateChanged += new System.EventHandler(this.chkCreateUG_CheckStateChanged);

            resources.ApplyResources(this.btnUnSpecUG, "btnUnSpecUG");
            this.btnUnSpecUG.Name = "btnUnSpecUG";
            this.btnUnSpecUG.Click += new System.EventHandler(this.btnUnSpecUG_Click);

            resources.ApplyResources(this.btnDeselectUG, "btnDeselectUG");
            this.btnDeselectUG.Name = "btnDeselectUG";
            this.btnDeselectUG.Click += new System.EventHandler(this.btnDeselectUG_Click);

            resources.ApplyResources(this.btnSelectUG, "btnSelectUG");
            this.btnSelectUG.Name = "btnSelectUG";
            this.btnSelectUG.Click += new System.EventHandler(this.btnSelectUG_Click);

            this.tpUser.Controls.Add(this.chkExtendU);
            this.tpUser.Controls.Add(this.chkInheritU);
            this.tpUser.Controls.Add(this.groupBox2);
            this.tpUser.Controls.Add(this.btnUnSpecU);
            this.tpUser.Controls.Add(this.btnDeselectU);
            this.tpUser.Controls.Add(this.btnselectU);
            this.tpUser.Controls.Add(this.gboUser);
            resources.ApplyResources(this.tpUser, "tpUser");
            this.tpUser.Name = "tpUser";

            resources.ApplyResources(this.chkExtendU, "chkExtendU");
            this.chkExtendU.Name = "chkExtendU";
            this.chkExtendU.UseVisualStyleBackColor = true;

            resources.ApplyResources(this.chkInheritU, "chkInheritU");
            this.chkInheritU.Name = "chkInheritU";
            this.chkInheritU.UseVisualStyleBackColor = true;
            this.chkInheritU.CheckStateChanged += new System.EventHandler(this.chkInheritU_CheckStateChanged);

            this.groupBox2.Controls.Add(this.chkViewU);
            this.groupBox2.Controls.Add(this.chkRemoveU);
            this.groupBox2.Controls.Add(this.chkEditU);
            this.groupBox2.Controls.Add(this.chkCreateU);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;

            resources.ApplyResources(this.chkViewU, "chkViewU");
            this.chkViewU.Name = "chkViewU";
            this.chkViewU.ThreeState = true;
            this.chkViewU.CheckStateChanged += new System.EventHandler(this.chkViewU_CheckStateChanged);

            resources.ApplyResources(this.chkRemoveU, "chkRemoveU");
            this.chkRemoveU.Name = "chkRemoveU";
            this.chkRemoveU.ThreeState = true;
            this.chkRemoveU.CheckStateChanged += new System.EventHandler(this.chkRemoveU_CheckStateChanged);

            resources.ApplyResources(this.chkEditU, "chkEditU");
            this.chkEditU.Name = "chkEditU";
            this.chkEditU.ThreeState = true;
            this.chkEditU.CheckStateChanged += new System.EventHandler(this.chkEditU_CheckStateChanged);

            resources.ApplyResources(this.chkCreateU, "chkCreateU");
            this.chkCreateU.Name = "chkCreateU";
            this.chkCreateU.ThreeState = true;
            this.chkCreateU.CheckStateChanged += new System.EventHandler(this.chkCreateU_CheckStateChanged);

            resources.ApplyResources(this.btnUnSpecU, "btnUnSpecU");
            this.btnUnSpecU.Name = "btnUnSpecU";
            this.btnUnSpecU.Click += new System.EventHandler(this.btnUnSpecU_Click);

            resources.ApplyResources(this.btnDeselectU, "btnDeselectU");
            this.btnDeselectU.Name = "btnDeselectU";
            this.btnDeselectU.Click += new System.EventHandler(this.btnDeselectU_Click);

            resources.ApplyResources(this.btnselectU, "btnselectU");
            this.btnselectU.Name = "btnselectU";
            this.btnselectU.Click += new System.EventHandler(this.btnselectU_Click);

            this.gboUser.Controls.Add(this.panel2);
            this.gboUser.Controls.Add(this.panel1);
            resources.ApplyResources(this.gboUser, "gboUser");
            this.gboUser.Name = "gboUser";
            this.gboUser.TabStop = false;

            this.panel2.Controls.Add(this.grdUsers);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";

            resources.ApplyResources(this.grdUsers, "grdUsers");
            this.grdUsers.MainView = this.gvUsers;
            this.grdUsers.Name = "grdUsers";
            this.grdUsers.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit2});
            this.grdUsers.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvUsers});

            this.gvUsers.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn2,
            this.gridColumn3});
            this.gvUsers.GridControl = this.grdUsers;
            this.gvUsers.Name = "gvUsers";
            this.gvUsers.OptionsSelection.InvertSelection = true;
            this.gvUsers.OptionsSelection.MultiSelect = true;
            this.gvUsers.OptionsView.ShowAutoFilterRow = true;
            this.gvUsers.OptionsView.ShowGroupPanel = false;
            this.gvUsers.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.gvUsers.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gvUsers_SelectionChanged);
            this.gvUsers.Click += new System.EventHandler(this.gvUsers_Click);

            resources.ApplyResources(this.gridColumn2, "gridColumn2");
            this.gridColumn2.FieldName = "LOGIN_NAME";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.OptionsColumn.AllowEdit = false;
            this.gridColumn2.OptionsColumn.AllowMove = false;
            this.gridColumn2.OptionsColumn.ReadOnly = true;
            this.gridColumn2.OptionsColumn.ShowInCustomizationForm = false;

            resources.ApplyResources(this.gridColumn3, "gridColumn3");
            this.gridColumn3.FieldName = "USER_NAME";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.OptionsColumn.AllowEdit = false;
            this.gridColumn3.OptionsColumn.AllowMove = false;
            this.gridColumn3.OptionsColumn.ReadOnly = true;
            this.gridColumn3.OptionsColumn.ShowInCustomizationForm = false;

            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.ValueChecked = 1;
            this.repositoryItemCheckEdit2.ValueUnchecked = 0;

            this.panel1.Controls.Add(this.cboUserGroup);
            this.panel1.Controls.Add(this.lblUserGroup);
            this.panel1.Controls.Add(this.btnFilter);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";

            this.cboUserGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUserGroup.FormattingEnabled = true;
            resources.ApplyResources(this.cboUserGroup, "cboUserGroup");
            this.cboUserGroup.Name = "cboUserGroup";
            this.cboUserGroup.SelectedIndexChanged += new System.EventHandler(this.cboUserGroup_SelectedIndexChanged);

            resources.ApplyResources(this.lblUserGroup, "lblUserGroup");
            this.lblUserGroup.Name = "lblUserGroup";

            resources.ApplyResources(this.btnFilter, "btnFilter");
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);

            this.groupBox1.Controls.Add(this.txtMaster);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;

            resources.ApplyResources(this.txtMaster, "txtMaster");
            this.txtMaster.Name = "txtMaster";

            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";

            resources.ApplyResources(this.btnClose, "btnClose");
            this.btnClose.Name = "btnClose";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);

            resources.ApplyResources(this.btnSave, "btnSave");
            this.btnSave.Name = "btnSave";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);

            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);

            resources.ApplyResources(this.chkRemoveUG, "chkRemoveUG");
            this.chkRemoveUG.Name = "chkRemoveUG";
            this.chkRemoveUG.ThreeState = true;
            this.chkRemoveUG.CheckStateChanged += new System.EventHandler(this.chkRemoveUG_CheckStateChanged);

            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.tcFunctionalSecurity);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMasterSecurity";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.frmMasterSecurity_Load);
            this.tcFunctionalSecurity.ResumeLayout(false);
            this.tpGroup.ResumeLayout(false);
            this.tpGroup.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvGroups)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rpiSelect)).EndInit();
            this.gboSecuritySettings.ResumeLayout(false);
            this.tpUser.ResumeLayout(false);
            this.tpUser.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.gboUser.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvUsers)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

    }


}
