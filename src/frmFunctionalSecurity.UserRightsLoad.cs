/*
 * Loads the stored rights of the one user selected in xtlUser for the function selected in
 * xtlFunction and shows them as tri-state checkboxes. A request schema is fetched first. Then one
 * request row per module goes through cSecurity.GetSecurityDetails into the form field
 * oDs_User_Security, and each result is narrowed to the selected login and module with a DataView
 * row filter. Module 0x44 runs a fixed chain of four requests, each setting one checkbox from
 * CAN_EDIT and ending in checkGroup; any other module runs one request and maps every returned
 * column onto checkboxes after checkUser. Stored values 1, 0 and 2 become Checked, Unchecked and
 * Indeterminate, and errors are logged, shown in a message box and returned as -1.
 */
namespace WSecurity
{
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using Nucleus_GateWay;
    using Shared;
    using System;
    using System.Data;
    using System.Windows.Forms;
    using WBizLogics;
    using WMsg;

    public partial class frmFunctionalSecurity : Form
    {
        #region Methods

        /// <summary>
        /// Fills the user-rights checkboxes for the current user and function selection. It returns
        /// 1 only when several users are selected, after handing off to checkMultipleUserSelected.
        /// Every other path returns -1, whether the checkboxes were filled, a result was empty, or
        /// an exception was caught. A caller can therefore tell only the multi-selection case apart
        /// by the return value.
        /// </summary>
        public int fcheckboxselectUSer()
        {
            // Holds the return value: it stays -1 unless the multi-selection branch sets it to 1,
            // and the catch block sets it back to -1.
            int num = -1;
            string[] selectedColumns = new string[1];
            // This instance is never used; the variable is pointed at the schema DataSet before
            // any row is added to it.
            DataSet Ds_InputStructure = new DataSet();
            Nucleus_GateWay.cSecurity nc = null;
            DataSet ds_User_Security_Details = null;
            DataRow dr = null;
            int module_ID = -1;
            // Passed as true to the schema fetch below and never changed afterwards.
            bool BLnGetUnApprovedSecurity = true;
            // Stays empty and is written into LOGIN_NAME of every request row. The selected user's
            // login is applied only afterwards, through the DataView row filter on each result.
            string _LoginName = string.Empty;
            string sErrorMsg = string.Empty;
            try
            {
                // The save button is enabled before any work starts. An exception later in the
                // method does not disable it again.
                if (bIsAdminAccess)
                {
                    btnSaveGrp.Enabled = true;
                }
                // Convert.ToInt16 throws FormatException for a non-numeric FUNC_ID and
                // OverflowException for values outside -32768 to 32767. Either one ends in the
                // catch block and a return value of -1.
                int num2 = Convert.ToInt16(this.xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim());
                // With more than one user selected, the per-user loading below is skipped
                // entirely: no cSecurity object is created and no schema is fetched.
                if (this.xtlUser.Selection.Count > 1)
                {
                    this.checkMultipleUserSelected();
                    num = 1;
                    return num;
                }
                // The gateway object is created only once the single-user case is known and is
                // reused for the schema fetch and every details request that follows.
                nc = new Nucleus_GateWay.cSecurity(ref this.oTools);
                // The selected function node's MODULE_ID decides the branch: 0x44 (68) runs the
                // four-module chain, and any other value runs the generic column mapping for that
                // module.
                module_ID = Convert.ToInt16(this.xtlFunction.Selection[0]["MODULE_ID"].ToString().Trim());
                _LoginName = string.Empty;
                ds_User_Security_Details = new DataSet();
                // Any return code other than Success becomes an exception carrying sErrorMsg. The
                // catch block then logs it and shows it to the user.
                if (nc.GetSchemaForFetchSecurityDetails(ref ds_User_Security_Details, BLnGetUnApprovedSecurity, (int)NucleusEnumerators.NucleusBizObjects.NDOC_SECURITY, ref sErrorMsg) != NucleusEnumerators.ReturnCode_Nucleus.Success)
                {
                    throw new Exception(sErrorMsg);
                }
                // Both variables now refer to the same DataSet, so rows added to
                // Ds_InputStructure's INPUT_MAIN table land in the fetched schema. The schema must
                // contain an INPUT_MAIN table with LOGIN_NAME and MODULE_ID columns. Otherwise
                // Tables["INPUT_MAIN"] yields null and NewRow throws, which the catch block
                // reports.
                Ds_InputStructure = ds_User_Security_Details;
                // Module 0x44 is served by four requests in a fixed order: 0x45 (69), 70, 0x4e
                // (78) and 0x4f (79). Each one sets a single checkbox from CAN_EDIT. A step runs
                // only when the previous result had rows, so a missing result or an empty table
                // stops the chain and leaves the later checkboxes as they were.
                if (module_ID == 0x44)
                {
                    // The request row carries an empty login and the module id 0x45, which is 69.
                    dr = Ds_InputStructure.Tables["INPUT_MAIN"].NewRow();
                    dr["LOGIN_NAME"] = _LoginName;
                    dr["MODULE_ID"] = 0x45;
                    Ds_InputStructure.Tables["INPUT_MAIN"].Rows.Add(dr);
                    // A fresh DataSet is created before each request so that tables from a
                    // previous request, or from an earlier call of this method, do not mix with
                    // the new result. The field is shared form state and keeps the last result
                    // after the method returns.
                    this.oDs_User_Security = new DataSet();
                    if (nc.GetSecurityDetails(ref Ds_InputStructure, ref this.oDs_User_Security, (int)NucleusEnumerators.NucleusBizObjects.NDOC_SECURITY, ref sErrorMsg) != NucleusEnumerators.ReturnCode_Nucleus.Success)
                    {
                        throw new Exception(sErrorMsg);
                    }
                    // A null result or one without tables shows message M_4083, resolved through
                    // MsgManager and the Security message bundle. Nothing further in the chain
                    // runs after that.
                    if ((this.oDs_User_Security == null) || this.oDs_User_Security.Tables.Count.Equals(0))
                    {
                        MessageBox.Show(this.oTools.GetMessage(MsgManager.GetMessage("M_4083"), Message.Security_Message_Bundle_XMLFile_Name, true), this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else if (this.oDs_User_Security.Tables[0].Rows.Count.Equals(0))
                    {
                        // An empty result set hands off to CheckUnspecifiedUser, and the
                        // remaining modules of the chain are not queried.
                        this.CheckUnspecifiedUser();
                    }
                    else
                    {
                        // Keeps only rows whose LOGIN_NAME equals the selected user's login, after
                        // passing it through oTools.CompileSQL and placing it between single
                        // quotes, and whose MODULE_ID is 69. 0x45.ToString() yields "69", so the
                        // filter matches the id that was requested. For a login <name> the filter
                        // reads LOGIN_NAME = '<name>' AND MODULE_ID=69.
                        this.oDs_User_Security.Tables[0].DefaultView.RowFilter = "LOGIN_NAME = '" + this.oTools.CompileSQL(this.xtlUser.Selection[0]["LOGIN_NAME"].ToString().Trim()) + "' AND MODULE_ID=" + 0x45.ToString();
                        DataTable table = new DataTable();
                        // ToTable copies the rows visible through the filtered view into a new
                        // table with the same columns. Only its first row is read below.
                        table = this.oDs_User_Security.Tables[0].DefaultView.ToTable();
                        if (table.Rows.Count > 0)
                        {
                            // When CAN_EDIT is DBNull, iUManageSnag is not assigned. Because it is
                            // a form field and is not reset here, the checkbox is then set from
                            // whatever value it held from an earlier call.
                            if (table.Rows[0]["CAN_EDIT"] != DBNull.Value)
                            {
                                this.iUManageSnag = this.oTools.ConvertToInt(table.Rows[0]["CAN_EDIT"].ToString());
                            }
                            // The values 1, 2 and 0 give Checked, Indeterminate and Unchecked. Any
                            // other value leaves the checkbox state unchanged. Inside this block
                            // the table has at least one row, so only the value 2 reaches the
                            // Indeterminate branch.
                            if (this.iUManageSnag.Equals(1))
                            {
                                this.chkUManageSnag.CheckState = CheckState.Checked;
                            }
                            else if (this.iUManageSnag.Equals(2) || (table.Rows.Count == 0))
                            {
                                this.chkUManageSnag.CheckState = CheckState.Indeterminate;
                            }
                            else if (this.iUManageSnag.Equals(0))
                            {
                                this.chkUManageSnag.CheckState = CheckState.Unchecked;
                            }
                        }
                        // Covers the case where no row matched the filter. The checkbox becomes
                        // Indeterminate while iUManageSnag keeps its previous value. A stored 2 is
                        // simply set to Indeterminate a second time.
                        if (this.iUManageSnag.Equals(2) || (table.Rows.Count == 0))
                        {
                            this.chkUManageSnag.CheckState = CheckState.Indeterminate;
                        }
                        // DataSet.Clear removes the rows of every table in the shared DataSet,
                        // including the request row just sent. The next request therefore carries
                        // only the row for the next module; without this, the earlier module's row
                        // would be sent along with it.
                        Ds_InputStructure.Clear();
                        dr = Ds_InputStructure.Tables["INPUT_MAIN"].NewRow();
                        dr["LOGIN_NAME"] = _LoginName;
                        // Second request of the chain, for module 70. Its result drives
                        // chkUManageIssue.
                        dr["MODULE_ID"] = 70;
                        Ds_InputStructure.Tables["INPUT_MAIN"].Rows.Add(dr);
                        // Replaces the previous result. The rows read for module 69 are no longer
                        // reachable through the field after this.
                        this.oDs_User_Security = new DataSet();
                        if (nc.GetSecurityDetails(ref Ds_InputStructure, ref this.oDs_User_Security, (int)NucleusEnumerators.NucleusBizObjects.NDOC_SECURITY, ref sErrorMsg) != NucleusEnumerators.ReturnCode_Nucleus.Success)
                        {
                            throw new Exception(sErrorMsg);
                        }
                        if ((this.oDs_User_Security == null) || this.oDs_User_Security.Tables.Count.Equals(0))
                        {
                            MessageBox.Show(this.oTools.GetMessage(MsgManager.GetMessage("M_4083"), Message.Security_Message_Bundle_XMLFile_Name, true), this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else if (this.oDs_User_Security.Tables[0].Rows.Count.Equals(0))
                        {
                            // An empty result stops the chain here, so the two remaining modules
                            // are not queried.
                            this.CheckUnspecifiedUser();
                        }
                        else
                        {
                            // The filter literal 70 matches the MODULE_ID written into the request
                            // row above.
                            this.oDs_User_Security.Tables[0].DefaultView.RowFilter = "LOGIN_NAME = '" + this.oTools.CompileSQL(this.xtlUser.Selection[0]["LOGIN_NAME"].ToString().Trim()) + "' AND MODULE_ID=70";
                            table = new DataTable();
                            table = this.oDs_User_Security.Tables[0].DefaultView.ToTable();
                            if (table.Rows.Count > 0)
                            {
                                if (table.Rows[0]["CAN_EDIT"] != DBNull.Value)
                                {
                                    // Same rule as for the previous checkbox: a DBNull CAN_EDIT
                                    // leaves iUManageIssue at its earlier value, and the checkbox
                                    // follows that value.
                                    this.iUManageIssue = this.oTools.ConvertToInt(table.Rows[0]["CAN_EDIT"].ToString());
                                }
                                if (this.iUManageIssue.Equals(1))
                                {
                                    this.chkUManageIssue.CheckState = CheckState.Checked;
                                }
                                else if (this.iUManageIssue.Equals(2) || (table.Rows.Count == 0))
                                {
                                    this.chkUManageIssue.CheckState = CheckState.Indeterminate;
                                }
                                else if (this.iUManageIssue.Equals(0))
                                {
                                    this.chkUManageIssue.CheckState = CheckState.Unchecked;
                                }
                            }
                            // A missing row for module 70 makes chkUManageIssue Indeterminate
                            // without touching iUManageIssue.
                            if (this.iUManageIssue.Equals(2) || (table.Rows.Count == 0))
                            {
                                this.chkUManageIssue.CheckState = CheckState.Indeterminate;
                            }
                            // Empties the request table again so that only the module 78 row is
                            // sent next.
                            Ds_InputStructure.Clear();
                            dr = Ds_InputStructure.Tables["INPUT_MAIN"].NewRow();
                            dr["LOGIN_NAME"] = _LoginName;
                            // Third request of the chain: 0x4e is 78, the same number used in the
                            // row filter for this step.
                            dr["MODULE_ID"] = 0x4e;
                            Ds_InputStructure.Tables["INPUT_MAIN"].Rows.Add(dr);
                            this.oDs_User_Security = new DataSet();
                            if (nc.GetSecurityDetails(ref Ds_InputStructure, ref this.oDs_User_Security, (int)NucleusEnumerators.NucleusBizObjects.NDOC_SECURITY, ref sErrorMsg) != NucleusEnumerators.ReturnCode_Nucleus.Success)
                            {
                                throw new Exception(sErrorMsg);
                            }
                            if ((this.oDs_User_Security == null) || this.oDs_User_Security.Tables.Count.Equals(0))
                            {
                                MessageBox.Show(this.oTools.GetMessage(MsgManager.GetMessage("M_4083"), Message.Security_Message_Bundle_XMLFile_Name, true), this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            }
                            else if (this.oDs_User_Security.Tables[0].Rows.Count.Equals(0))
                            {
                                this.CheckUnspecifiedUser();
                            }
                            else
                            {
                                // Narrows the module 78 result to the selected login. Its first
                                // row drives iUManageNCRSafety and chkUManageNCRSafety.
                                this.oDs_User_Security.Tables[0].DefaultView.RowFilter = "LOGIN_NAME = '" + this.oTools.CompileSQL(this.xtlUser.Selection[0]["LOGIN_NAME"].ToString().Trim()) + "' AND MODULE_ID=78";
                                table = new DataTable();
                                table = this.oDs_User_Security.Tables[0].DefaultView.ToTable();
                                if (table.Rows.Count > 0)
                                {
                                    if (table.Rows[0]["CAN_EDIT"] != DBNull.Value)
                                    {
                                        // A DBNull CAN_EDIT leaves iUManageNCRSafety unchanged, as
                                        // in the earlier steps.
                                        this.iUManageNCRSafety = this.oTools.ConvertToInt(table.Rows[0]["CAN_EDIT"].ToString());
                                    }
                                    if (this.iUManageNCRSafety.Equals(1))
                                    {
                                        this.chkUManageNCRSafety.CheckState = CheckState.Checked;
                                    }
                                    else if (this.iUManageNCRSafety.Equals(2) || (table.Rows.Count == 0))
                                    {
                                        this.chkUManageNCRSafety.CheckState = CheckState.Indeterminate;
                                    }
                                    else if (this.iUManageNCRSafety.Equals(0))
                                    {
                                        this.chkUManageNCRSafety.CheckState = CheckState.Unchecked;
                                    }
                                }
                                // No matching row gives Indeterminate, and so does a stored value
                                // of 2.
                                if (this.iUManageNCRSafety.Equals(2) || (table.Rows.Count == 0))
                                {
                                    this.chkUManageNCRSafety.CheckState = CheckState.Indeterminate;
                                }
                                Ds_InputStructure.Clear();
                                dr = Ds_InputStructure.Tables["INPUT_MAIN"].NewRow();
                                dr["LOGIN_NAME"] = _LoginName;
                                // Fourth and last request of the chain: 0x4f is 79, matching the
                                // row filter below.
                                dr["MODULE_ID"] = 0x4f;
                                Ds_InputStructure.Tables["INPUT_MAIN"].Rows.Add(dr);
                                // AcceptChanges marks the added request row as Unchanged before it
                                // is sent. This step and the single-module branch do this; the
                                // three earlier steps of the chain send the row in the Added
                                // state.
                                Ds_InputStructure.AcceptChanges();
                                this.oDs_User_Security = new DataSet();
                                if (nc.GetSecurityDetails(ref Ds_InputStructure, ref this.oDs_User_Security, (int)NucleusEnumerators.NucleusBizObjects.NDOC_SECURITY, ref sErrorMsg) != NucleusEnumerators.ReturnCode_Nucleus.Success)
                                {
                                    throw new Exception(sErrorMsg);
                                }
                                if ((this.oDs_User_Security == null) || this.oDs_User_Security.Tables.Count.Equals(0))
                                {
                                    MessageBox.Show(this.oTools.GetMessage(MsgManager.GetMessage("M_4083"), Message.Security_Message_Bundle_XMLFile_Name, true), this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                }
                                else if (this.oDs_User_Security.Tables[0].Rows.Count.Equals(0))
                                {
                                    this.CheckUnspecifiedUser();
                                }
                                else
                                {
                                    // Narrows the module 79 result to the selected login. Its
                                    // first row drives iUManageNCRQuality and
                                    // chkUManageNCRQuality.
                                    this.oDs_User_Security.Tables[0].DefaultView.RowFilter = "LOGIN_NAME = '" + this.oTools.CompileSQL(this.xtlUser.Selection[0]["LOGIN_NAME"].ToString().Trim()) + "' AND MODULE_ID=79";
                                    table = new DataTable();
                                    table = this.oDs_User_Security.Tables[0].DefaultView.ToTable();
                                    if (table.Rows.Count > 0)
                                    {
                                        if (table.Rows[0]["CAN_EDIT"] != DBNull.Value)
                                        {
                                            // A DBNull CAN_EDIT leaves iUManageNCRQuality
                                            // unchanged, so the checkbox reflects its earlier
                                            // value.
                                            this.iUManageNCRQuality = this.oTools.ConvertToInt(table.Rows[0]["CAN_EDIT"].ToString());
                                        }
                                        if (this.iUManageNCRQuality.Equals(1))
                                        {
                                            this.chkUManageNCRQuality.CheckState = CheckState.Checked;
                                        }
                                        else if (this.iUManageNCRQuality.Equals(2) || (table.Rows.Count == 0))
                                        {
                                            this.chkUManageNCRQuality.CheckState = CheckState.Indeterminate;
                                        }
                                        else if (this.iUManageNCRQuality.Equals(0))
                                        {
                                            this.chkUManageNCRQuality.CheckState = CheckState.Unchecked;
                                        }
                                    }
                                    if (this.iUManageNCRQuality.Equals(2) || (table.Rows.Count == 0))
                                    {
                                        this.chkUManageNCRQuality.CheckState = CheckState.Indeterminate;
                                    }
                                    // After the last request the shared input DataSet is emptied,
                                    // and checkGroup runs. It is reached only when all four
                                    // results contained rows; any earlier stop skips it.
                                    Ds_InputStructure.Clear();
                                    this.checkGroup();
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Every module other than 0x44 sends a single request row with its own id and
                    // an empty login.
                    dr = Ds_InputStructure.Tables["INPUT_MAIN"].NewRow();
                    dr["LOGIN_NAME"] = _LoginName;
                    dr["MODULE_ID"] = module_ID;
                    Ds_InputStructure.Tables["INPUT_MAIN"].Rows.Add(dr);
                    // Marks the added request row as Unchanged before it is sent, as in the last
                    // step of the chain.
                    Ds_InputStructure.AcceptChanges();
                    this.oDs_User_Security = new DataSet();
                    if (nc.GetSecurityDetails(ref Ds_InputStructure, ref this.oDs_User_Security, (int)NucleusEnumerators.NucleusBizObjects.NDOC_SECURITY, ref sErrorMsg) != NucleusEnumerators.ReturnCode_Nucleus.Success)
                    {
                        throw new Exception(sErrorMsg);
                    }
                    if ((this.oDs_User_Security == null) || this.oDs_User_Security.Tables.Count.Equals(0))
                    {
                        // This branch resolves M_4083 from the ValidationSecurity message bundle,
                        // while the chain above uses the Security bundle.
                        MessageBox.Show(this.oTools.GetMessage(MsgManager.GetMessage("M_4083"), Message.ValidationSecurity_Message_Bundle_XMLFile_Name, true), this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else if (this.oDs_User_Security.Tables[0].Rows.Count.Equals(0))
                    {
                        // An empty result hands off to CheckUnspecifiedUser. Neither checkUser nor
                        // the column mapping runs in that case.
                        this.CheckUnspecifiedUser();
                    }
                    else
                    {
                        // The save button is enabled again for admin access. checkUser then runs
                        // before any checkbox is set from the result, so the mapping below is
                        // applied on top of whatever checkUser leaves on the form.
                        if (bIsAdminAccess)
                        {
                            btnSaveGrp.Enabled = true;
                        }
                        this.checkUser();
                        // The module id in the filter is read again from the selected function
                        // node rather than taken from module_ID. For a selected module 54 and
                        // login <name>, the filter reads LOGIN_NAME = '<name>' AND MODULE_ID=54.
                        this.oDs_User_Security.Tables[0].DefaultView.RowFilter = "LOGIN_NAME = '" + this.oTools.CompileSQL(this.xtlUser.Selection[0]["LOGIN_NAME"].ToString().Trim()) + "' AND MODULE_ID=" + Convert.ToInt16(this.xtlFunction.Selection[0]["MODULE_ID"].ToString().Trim()).ToString();
                        DataTable table2 = new DataTable();
                        // The filtered copy holds at most the rows for this login and module, and
                        // only its first row is read.
                        table2 = this.oDs_User_Security.Tables[0].DefaultView.ToTable();
                        // Each column's value in the first row picks a branch: "2" or no row at
                        // all gives Indeterminate, "1" gives Checked, "0" gives Unchecked. The
                        // column name then picks the checkbox. A column whose value is anything
                        // else, including DBNull (whose ToString is empty), changes nothing.
                        // Several columns can drive the same checkbox, and the column that comes
                        // later in table2.Columns wins. For modules 39 and 40, for example, both
                        // CAN_REDIRECT and CAN_VIEW set chkURedirect.
                        foreach (DataColumn column in table2.Columns)
                        {
                            // When no row matched, the Rows.Count test short-circuits, so Rows[0]
                            // is never read. Every column then takes the Indeterminate branch.
                            if ((table2.Rows.Count == 0) || table2.Rows[0][column].ToString().Equals("2"))
                            {
                                // CAN_ADD drives chkUCreate for every module.
                                if (column.ToString().Equals("CAN_ADD"))
                                {
                                    this.chkUCreate.CheckState = CheckState.Indeterminate;
                                }
                                // For modules other than 14, 0x1b (27) and 0x48 (72), CAN_EDIT
                                // drives chkUMaintain. Module 14 matches none of the three tests
                                // here, so a CAN_EDIT of 2 for module 14 leaves chkUMaintain
                                // unchanged. The Checked and Unchecked branches do set it for
                                // module 14.
                                if ((module_ID != 14) && (module_ID != 0x1b) && (module_ID != 0x48))
                                {
                                    if (column.ToString().Equals("CAN_EDIT"))
                                    {
                                        this.chkUMaintain.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                else if (module_ID == 0x1b)
                                {
                                    // For module 27, chkUMaintain follows CAN_PUBLISH instead of
                                    // CAN_EDIT.
                                    if (column.ToString().Equals("CAN_PUBLISH"))
                                    {
                                        this.chkUMaintain.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                else if (module_ID == 0x48)
                                {
                                    // For module 72, CAN_EDIT drives chkUManageRisk, and
                                    // chkUMaintain is left alone.
                                    if (column.ToString().Equals("CAN_EDIT"))
                                    {
                                        this.chkUManageRisk.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                // For module 0x16 (22), CAN_PUBLISH also makes chkUMaintain
                                // Indeterminate, on top of CAN_EDIT from the test above. Either
                                // column holding 2 is enough. The Checked and Unchecked branches
                                // have no such test, so for module 22 only CAN_EDIT sets those
                                // states.
                                if (module_ID == 0x16)
                                {
                                    if (column.ToString().Equals("CAN_PUBLISH"))
                                    {
                                        this.chkUMaintain.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                // CAN_PUBLISH drives chkUPublish only when the module equals
                                // TENDOR_MODULE_ID.
                                if (module_ID == TENDOR_MODULE_ID)
                                {
                                    if (column.ToString().Equals("CAN_PUBLISH"))
                                    {
                                        this.chkUPublish.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                // CAN_COMPLETE drives chkURelease for every module.
                                if (column.ToString().Equals("CAN_COMPLETE"))
                                {
                                    this.chkURelease.CheckState = CheckState.Indeterminate;
                                }
                                // For module 14, chkUAssignStartWf follows CAN_MANAGE_TASKCODE.
                                // For every other module it follows CAN_START_WORKFLOW, tested
                                // further down.
                                if (column.ToString().Equals("CAN_MANAGE_TASKCODE"))
                                {
                                    if (module_ID == 14)
                                    {
                                        this.chkUAssignStartWf.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                if (column.ToString().Equals("CAN_DELETE"))
                                {
                                    this.chkURemove.CheckState = CheckState.Indeterminate;
                                }
                                if (column.ToString().Equals("CAN_REDIRECT"))
                                {
                                    this.chkURedirect.CheckState = CheckState.Indeterminate;
                                }
                                if (column.ToString().Equals("CAN_START_WORKFLOW"))
                                {
                                    if (!module_ID.Equals(14))
                                    {
                                        this.chkUAssignStartWf.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                // CAN_FLUSH_WORKFLOW is mapped only for module 12.
                                if (column.ToString().Equals("CAN_FLUSH_WORKFLOW"))
                                {
                                    if (module_ID == 12)
                                    {
                                        this.chkUFlushWF.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                // The four reassign columns are mapped only for modules other than
                                // 14. For module 14, chkUreassignresources follows
                                // CAN_ADMIN_TIME_LOGS instead.
                                if (column.ToString().Equals("CAN_REASSIGN_RESOURCES"))
                                {
                                    if (!module_ID.Equals(14))
                                    {
                                        this.chkUreassignresources.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                if (column.ToString().Equals("CAN_REASSIGN_ADD"))
                                {
                                    if (!module_ID.Equals(14))
                                    {
                                        this.chkUReassignAdd.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                if (column.ToString().Equals("CAN_REASSIGN_REMOVE"))
                                {
                                    if (!module_ID.Equals(14))
                                    {
                                        this.chkUReassignRemove.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                if (column.ToString().Equals("CAN_REASSIGN_SELF"))
                                {
                                    if (!module_ID.Equals(14))
                                    {
                                        this.chkuReassignSelf.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                if (column.ToString().Equals("CAN_BYPASS"))
                                {
                                    this.chkUbypass.CheckState = CheckState.Indeterminate;
                                }
                                if (column.ToString().Equals("CAN_REGRET"))
                                {
                                    this.chkURegret.CheckState = CheckState.Indeterminate;
                                }
                                // CAN_VIEW maps to chkURedirect for modules 0x27 (39) and 40, to
                                // chkUViewTendor for TENDOR_MODULE_ID, and to chkRepViewUser for
                                // all others, module 54 included. The separate CAN_VIEW test for
                                // module 0x36 below also sets chkUViewCst. In this branch,
                                // therefore, module 54 turns both checkboxes Indeterminate.
                                if (column.ToString().Equals("CAN_VIEW"))
                                {
                                    if (module_ID.Equals(0x27) || module_ID.Equals(40))
                                    {
                                        this.chkURedirect.CheckState = CheckState.Indeterminate;
                                    }
                                    else if (module_ID.Equals(TENDOR_MODULE_ID))
                                    {
                                        this.chkUViewTendor.CheckState = CheckState.Indeterminate;
                                    }
                                    else
                                    {
                                        this.chkRepViewUser.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                // Module 14 reuses chkUreassignresources for CAN_ADMIN_TIME_LOGS,
                                // since the reassign columns above skip that module.
                                if (column.ToString().Equals("CAN_ADMIN_TIME_LOGS"))
                                {
                                    if (module_ID == 14)
                                    {
                                        this.chkUreassignresources.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                // For modules 39 and 40, CAN_SUBMIT shares chkURegret with
                                // CAN_REGRET, and the later of the two columns decides its state.
                                if (column.ToString().Equals("CAN_SUBMIT"))
                                {
                                    if (module_ID.Equals(0x27) || module_ID.Equals(40))
                                    {
                                        this.chkURegret.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                // CAN_TRANSMIT_OLD_REVISION is mapped only for module 13.
                                if (column.ToString().Equals("CAN_TRANSMIT_OLD_REVISION"))
                                {
                                    if (module_ID == 13)
                                    {
                                        this.chkUTransmitOldRevDoc.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                // The cost columns (budget, commitment, CR, change order, approve
                                // or reject change order) and CAN_VIEW drive their own checkboxes
                                // only for module 0x36 (54).
                                if (column.ToString().Equals("CAN_EDIT_CST_BUDGET"))
                                {
                                    if (module_ID == 0x36)
                                    {
                                        this.chkUEditBudget.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                if (column.ToString().Equals("CAN_EDIT_CST_CMTMNT"))
                                {
                                    if (module_ID == 0x36)
                                    {
                                        this.chkUEditCommitment.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                if (column.ToString().Equals("CAN_EDIT_CST_CR"))
                                {
                                    if (module_ID == 0x36)
                                    {
                                        this.chkUEditCR.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                if (column.ToString().Equals("CAN_EDIT_CST_CHG_ORD"))
                                {
                                    if (module_ID == 0x36)
                                    {
                                        this.chkUEditCO.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                if (column.ToString().Equals("CAN_APPR_REJ_CST_CHG_ORD"))
                                {
                                    if (module_ID == 0x36)
                                    {
                                        this.chkUApproveRejectCO.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                if (column.ToString().Equals("CAN_VIEW"))
                                {
                                    if (module_ID == 0x36)
                                    {
                                        this.chkUViewCst.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                // CAN_OBSOLETE and CAN_REVISE are mapped only for
                                // TENDOR_MODULE_ID.
                                if (column.ToString().Equals("CAN_OBSOLETE"))
                                {
                                    if (module_ID == TENDOR_MODULE_ID)
                                    {
                                        this.chkUObsolete.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                if (column.ToString().Equals("CAN_REVISE"))
                                {
                                    if (module_ID == TENDOR_MODULE_ID)
                                    {
                                        this.chkURevise.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                // CAN_REPLACE, CAN_ADD_TO_WRENCH and CAN_SHARE are mapped only for
                                // module 0x41 (65).
                                if (column.ToString().Equals("CAN_REPLACE"))
                                {
                                    if (module_ID == 0x41)
                                    {
                                        this.chkUReplace.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                if (column.ToString().Equals("CAN_ADD_TO_WRENCH"))
                                {
                                    if (module_ID == 0x41)
                                    {
                                        this.chkUAddtoWrench.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                if (column.ToString().Equals("CAN_SHARE"))
                                {
                                    if (module_ID == 0x41)
                                    {
                                        this.chkUShare.CheckState = CheckState.Indeterminate;
                                    }
                                }
                                if (column.ToString().Equals("CAN_ADMIN_SESSION"))
                                {
                                    // CAN_ADMIN_SESSION is mapped only for module 0x56 (86).
                                    if (module_ID == 0x56)
                                    {
                                        this.chkUAdministerSession.CheckState = CheckState.Indeterminate;
                                    }
                                }
                            }
                            else if (table2.Rows[0][column].ToString().Equals("1"))
                            {
                                // The Checked branch follows the same column-to-checkbox mapping
                                // as the Indeterminate branch, with three differences. Module 14
                                // does set chkUMaintain from CAN_EDIT. There is no CAN_PUBLISH
                                // test for module 22. CAN_VIEW for module 54 goes to chkUViewCst
                                // instead of chkRepViewUser.
                                if (column.ToString().Equals("CAN_ADD"))
                                {
                                    this.chkUCreate.CheckState = CheckState.Checked;
                                }
                                // Module 27 takes chkUMaintain from CAN_PUBLISH and module 72
                                // takes chkUManageRisk from CAN_EDIT. Every other module, 14 and
                                // 22 included, takes chkUMaintain from CAN_EDIT.
                                if (module_ID == 0x1b)
                                {
                                    if (column.ToString().Equals("CAN_PUBLISH"))
                                    {
                                        this.chkUMaintain.CheckState = CheckState.Checked;
                                    }
                                }
                                else if (module_ID == 0x48)
                                {
                                    if (column.ToString().Equals("CAN_EDIT"))
                                    {
                                        this.chkUManageRisk.CheckState = CheckState.Checked;
                                    }
                                }
                                else if (column.ToString().Equals("CAN_EDIT"))
                                {
                                    this.chkUMaintain.CheckState = CheckState.Checked;
                                }
                                if (column.ToString().Equals("CAN_PUBLISH"))
                                {
                                    if (module_ID == TENDOR_MODULE_ID)
                                    {
                                        this.chkUPublish.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_COMPLETE"))
                                {
                                    this.chkURelease.CheckState = CheckState.Checked;
                                }
                                if (column.ToString().Equals("CAN_MANAGE_TASKCODE"))
                                {
                                    if (module_ID == 14)
                                    {
                                        this.chkUAssignStartWf.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_DELETE"))
                                {
                                    this.chkURemove.CheckState = CheckState.Checked;
                                }
                                if (column.ToString().Equals("CAN_REDIRECT"))
                                {
                                    this.chkURedirect.CheckState = CheckState.Checked;
                                }
                                if (column.ToString().Equals("CAN_START_WORKFLOW"))
                                {
                                    if (!module_ID.Equals(14))
                                    {
                                        this.chkUAssignStartWf.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_FLUSH_WORKFLOW"))
                                {
                                    if (module_ID == 12)
                                    {
                                        this.chkUFlushWF.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_REASSIGN_RESOURCES"))
                                {
                                    if (!module_ID.Equals(14))
                                    {
                                        this.chkUreassignresources.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_REASSIGN_ADD"))
                                {
                                    if (!module_ID.Equals(14))
                                    {
                                        this.chkUReassignAdd.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_REASSIGN_REMOVE"))
                                {
                                    if (!module_ID.Equals(14))
                                    {
                                        this.chkUReassignRemove.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_REASSIGN_SELF"))
                                {
                                    if (!module_ID.Equals(14))
                                    {
                                        this.chkuReassignSelf.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_BYPASS"))
                                {
                                    this.chkUbypass.CheckState = CheckState.Checked;
                                }
                                if (column.ToString().Equals("CAN_REGRET"))
                                {
                                    this.chkURegret.CheckState = CheckState.Checked;
                                }
                                // Here module 54 is handled inside the CAN_VIEW choice, so
                                // chkRepViewUser is not touched for it.
                                if (column.ToString().Equals("CAN_VIEW"))
                                {
                                    if (module_ID.Equals(0x27) || module_ID.Equals(40))
                                    {
                                        this.chkURedirect.CheckState = CheckState.Checked;
                                    }
                                    else if (module_ID.Equals(TENDOR_MODULE_ID))
                                    {
                                        this.chkUViewTendor.CheckState = CheckState.Checked;
                                    }
                                    else if (module_ID.Equals(0x36))
                                    {
                                        this.chkUViewCst.CheckState = CheckState.Checked;
                                    }
                                    else
                                    {
                                        this.chkRepViewUser.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_ADMIN_TIME_LOGS"))
                                {
                                    if (module_ID == 14)
                                    {
                                        this.chkUreassignresources.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_SUBMIT"))
                                {
                                    if (module_ID.Equals(0x27) || module_ID.Equals(40))
                                    {
                                        this.chkURegret.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_TRANSMIT_OLD_REVISION"))
                                {
                                    if (module_ID == 13)
                                    {
                                        this.chkUTransmitOldRevDoc.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_EDIT_CST_BUDGET"))
                                {
                                    if (module_ID == 0x36)
                                    {
                                        this.chkUEditBudget.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_EDIT_CST_CMTMNT"))
                                {
                                    if (module_ID == 0x36)
                                    {
                                        this.chkUEditCommitment.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_EDIT_CST_CR"))
                                {
                                    if (module_ID == 0x36)
                                    {
                                        this.chkUEditCR.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_EDIT_CST_CHG_ORD"))
                                {
                                    if (module_ID == 0x36)
                                    {
                                        this.chkUEditCO.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_APPR_REJ_CST_CHG_ORD"))
                                {
                                    if (module_ID == 0x36)
                                    {
                                        this.chkUApproveRejectCO.CheckState = CheckState.Checked;
                                    }
                                }
                                // For module 54 this sets chkUViewCst to the same state already
                                // set in the CAN_VIEW choice above, so the result does not change.
                                if (column.ToString().Equals("CAN_VIEW"))
                                {
                                    if (module_ID == 0x36)
                                    {
                                        this.chkUViewCst.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_REPLACE"))
                                {
                                    if (module_ID == 0x41)
                                    {
                                        this.chkUReplace.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_ADD_TO_WRENCH"))
                                {
                                    if (module_ID == 0x41)
                                    {
                                        this.chkUAddtoWrench.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_SHARE"))
                                {
                                    if (module_ID == 0x41)
                                    {
                                        this.chkUShare.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_REVISE"))
                                {
                                    if (module_ID == TENDOR_MODULE_ID)
                                    {
                                        this.chkURevise.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_OBSOLETE"))
                                {
                                    if (module_ID == TENDOR_MODULE_ID)
                                    {
                                        this.chkUObsolete.CheckState = CheckState.Checked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_ADMIN_SESSION"))
                                {
                                    if (module_ID == 0x56)
                                    {
                                        this.chkUAdministerSession.CheckState = CheckState.Checked;
                                    }
                                }
                            }
                            else if (table2.Rows[0][column].ToString().Equals("0"))
                            {
                                // The Unchecked branch follows the same mapping as the Checked
                                // branch, with every target set to Unchecked.
                                if (column.ToString().Equals("CAN_ADD"))
                                {
                                    this.chkUCreate.CheckState = CheckState.Unchecked;
                                }
                                if (module_ID == 0x1b)
                                {
                                    if (column.ToString().Equals("CAN_PUBLISH"))
                                    {
                                        this.chkUMaintain.CheckState = CheckState.Unchecked;
                                    }
                                }
                                else if (module_ID == 0x48)
                                {
                                    if (column.ToString().Equals("CAN_EDIT"))
                                    {
                                        this.chkUManageRisk.CheckState = CheckState.Unchecked;
                                    }
                                }
                                else if (column.ToString().Equals("CAN_EDIT"))
                                {
                                    // Any module other than 27 and 72, module 14 included, clears
                                    // chkUMaintain from CAN_EDIT.
                                    this.chkUMaintain.CheckState = CheckState.Unchecked;
                                }
                                if (column.ToString().Equals("CAN_PUBLISH"))
                                {
                                    if (module_ID == TENDOR_MODULE_ID)
                                    {
                                        this.chkUPublish.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_COMPLETE"))
                                {
                                    this.chkURelease.CheckState = CheckState.Unchecked;
                                }
                                if (column.ToString().Equals("CAN_MANAGE_TASKCODE"))
                                {
                                    if (module_ID == 14)
                                    {
                                        this.chkUAssignStartWf.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_DELETE"))
                                {
                                    this.chkURemove.CheckState = CheckState.Unchecked;
                                }
                                if (column.ToString().Equals("CAN_REDIRECT"))
                                {
                                    this.chkURedirect.CheckState = CheckState.Unchecked;
                                }
                                if (column.ToString().Equals("CAN_START_WORKFLOW"))
                                {
                                    if (!module_ID.Equals(14))
                                    {
                                        this.chkUAssignStartWf.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_FLUSH_WORKFLOW"))
                                {
                                    if (module_ID == 12)
                                    {
                                        this.chkUFlushWF.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_REASSIGN_RESOURCES"))
                                {
                                    if (!module_ID.Equals(14))
                                    {
                                        this.chkUreassignresources.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_REASSIGN_ADD"))
                                {
                                    if (!module_ID.Equals(14))
                                    {
                                        this.chkUReassignAdd.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_REASSIGN_REMOVE"))
                                {
                                    if (!module_ID.Equals(14))
                                    {
                                        this.chkUReassignRemove.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_REASSIGN_SELF"))
                                {
                                    if (!module_ID.Equals(14))
                                    {
                                        this.chkuReassignSelf.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_BYPASS"))
                                {
                                    this.chkUbypass.CheckState = CheckState.Unchecked;
                                }
                                if (column.ToString().Equals("CAN_REGRET"))
                                {
                                    this.chkURegret.CheckState = CheckState.Unchecked;
                                }
                                // As in the Checked branch, module 54 clears chkUViewCst rather
                                // than chkRepViewUser. The CAN_VIEW test for 0x36 further down
                                // repeats the same state.
                                if (column.ToString().Equals("CAN_VIEW"))
                                {
                                    if (module_ID.Equals(0x27) || module_ID.Equals(40))
                                    {
                                        this.chkURedirect.CheckState = CheckState.Unchecked;
                                    }
                                    else if (module_ID.Equals(TENDOR_MODULE_ID))
                                    {
                                        this.chkUViewTendor.CheckState = CheckState.Unchecked;
                                    }
                                    else if (module_ID.Equals(0x36))
                                    {
                                        this.chkUViewCst.CheckState = CheckState.Unchecked;
                                    }
                                    else
                                    {
                                        this.chkRepViewUser.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_ADMIN_TIME_LOGS"))
                                {
                                    if (module_ID == 14)
                                    {
                                        this.chkUreassignresources.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_SUBMIT"))
                                {
                                    if (module_ID.Equals(0x27) || module_ID.Equals(40))
                                    {
                                        this.chkURegret.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_TRANSMIT_OLD_REVISION"))
                                {
                                    if (module_ID == 13)
                                    {
                                        this.chkUTransmitOldRevDoc.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_EDIT_CST_BUDGET"))
                                {
                                    if (module_ID == 0x36)
                                    {
                                        this.chkUEditBudget.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_EDIT_CST_CMTMNT"))
                                {
                                    if (module_ID == 0x36)
                                    {
                                        this.chkUEditCommitment.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_EDIT_CST_CR"))
                                {
                                    if (module_ID == 0x36)
                                    {
                                        this.chkUEditCR.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_EDIT_CST_CHG_ORD"))
                                {
                                    if (module_ID == 0x36)
                                    {
                                        this.chkUEditCO.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_APPR_REJ_CST_CHG_ORD"))
                                {
                                    if (module_ID == 0x36)
                                    {
                                        this.chkUApproveRejectCO.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_VIEW"))
                                {
                                    if (module_ID == 0x36)
                                    {
                                        this.chkUViewCst.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_REVISE"))
                                {
                                    if (module_ID == TENDOR_MODULE_ID)
                                    {
                                        this.chkURevise.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_OBSOLETE"))
                                {
                                    if (module_ID == TENDOR_MODULE_ID)
                                    {
                                        this.chkUObsolete.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_REPLACE"))
                                {
                                    if (module_ID == 0x41)
                                    {
                                        this.chkUReplace.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_ADD_TO_WRENCH"))
                                {
                                    if (module_ID == 0x41)
                                    {
                                        this.chkUAddtoWrench.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_SHARE"))
                                {
                                    if (module_ID == 0x41)
                                    {
                                        this.chkUShare.CheckState = CheckState.Unchecked;
                                    }
                                }
                                if (column.ToString().Equals("CAN_ADMIN_SESSION"))
                                {
                                    if (module_ID == 0x56)
                                    {
                                        this.chkUAdministerSession.CheckState = CheckState.Unchecked;
                                    }
                                }
                            }
                        }
                    }
                }
                // Normal completion returns num, which still holds -1 at this point; only the
                // multi-selection branch returned 1 earlier.
                return num;
            }
            catch (Exception exception)
            {
                // Logging sits in its own try block with an empty catch, so a failure while
                // writing the log cannot stop the message box below from appearing.
                try
                {
                    this.oTools.ErrorLog(exception.ToString(), exception.Message, string.Empty, this.Name, "Security");
                }
                catch
                {
                }
                // Shows only the exception message to the user, while the full exception text goes
                // to the log call above.
                MessageBox.Show(exception.Message, this.oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                // Any error ends with -1. This is the same value the normal path returns, so a
                // caller cannot tell the two apart from the result.
                num = -1;
            }
            return num;
        }

        #endregion Methods
    }
}
