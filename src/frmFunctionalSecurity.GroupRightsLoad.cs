/*
 * Loads the stored rights of the one user group selected in xtlUserGroups for the function
 * selected in xtlListOfFunctions, and shows them as three-state check boxes on the form. The
 * method asks cSecurity for an input schema and puts one INPUT_MAIN row naming a module into it.
 * It then fetches the security DataSet, filters its first table down to the selected group and
 * module, and reads permission columns from the first matching row into local integers. Each
 * integer then sets a check box: 1 checks it, 2 or no matching row makes it indeterminate, and 0
 * clears it. Function 68 is read through four separate fetches for modules 69, 70, 78 and 79,
 * while every other function uses one fetch and a switch that picks which boxes apply. The fetched
 * DataSet is kept in the form field oDs_Group_Security, and any exception is logged and shown in a
 * message box.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors.Repository;

using Shared;
using Nucleus_GateWay;
#endregion

namespace WSecurity
{
    public partial class frmFunctionalSecurity : System.Windows.Forms.Form
    {
        /// <summary>
        /// Reads the selection of two tree lists and writes check-box states and the form fields
        /// oDs_Group_Security and iAdminTLog. It returns -1 on every path, including the early
        /// returns and the error path, so what it produces is the state of the form, not the return
        /// value. It expects one group and at least one function to be selected; a multi-group
        /// selection goes to checkMultiUser before any fetch is made.
        /// </summary>
        public int fcheckboxselectGroup()
        {
            // Never set to any other number; the catch block sets it to -1 again.
            int functionReturnValue = -1;
            string[] strErrorMssg = new string[1];
            DataSet dsReturnResult = new DataSet();

            // Every one of these locals starts at 0 and is overwritten only when its column holds
            // a non-null value in a matching row. So a matching row with CAN_DELETE null still
            // yields 0 and clears the Remove box. When no row matches, the boxes become
            // indeterminate instead, because each chain tests the row count before it tests for 0.
            int iCAN_COMPLETE = 0;
            int iCAN_MANAGE_TASKCODE = 0;
            int iCAN_CREATE = 0;
            int iCAN_EDIT = 0;
            int iCAN_PUBLISH = 0;
            int iCAN_DELETE = 0;
            // The delete value feeds chkRemove in most cases of the switch below, but function 14
            // sets that box to Checked without reading it.
            int iCAN_REASSIGN_RESOURCES = 0;
            int iCAN_REASSIGN_ADD = 0;
            int iCAN_REASSIGN_REMOVE = 0;
            int iCAN_REASSIGN_SELF = 0;
            // Stays 0 unless the result table has a CAN_ADMIN_SESSION column; only case 86 shows
            // it.
            int iCAN_ADMIN_SESSION = 0;
            int iCAN_BYPASS = 0;
            int iCAN_REGRET = 0;
            int iCAN_VIEW = 0;
            int iCAN_START_WORKFLOW = 0;
            int iCAN_FLUSH_WORKFLOW = 0;
            int iCAN_REDIRECT = 0;
            int iCAN_SUBMIT = 0;
            int iCAN_REPLACE = 0;
            // The replace, add-to-wrench and share values are read only when their columns exist,
            // and only case 65 shows them.
            int iCAN_ADD_TO_WRENCH = 0;
            int iCAN_SHARE = 0;
            int iCAN_TRANSMIT_OLD_REVISION = 0;
            // The five cost values and the cost view value are read for every function but shown
            // only by case 54.
            int iCAN_EDIT_CST_BUDGET = 0;
            int iCAN_EDIT_CST_CMTMNT = 0;
            int iCAN_EDIT_CST_CR = 0;
            int iCAN_EDIT_CST_CHG_ORD = 0;
            int iCAN_APPR_REJ_CST_CHG_ORD = 0;
            int iCAN_VIEW_CST = 0;
            int iCAN_REVISE = 0;
            int iCAN_OBSOLETE = 0;
            // Filled only when the selected function is the tender module; for every other
            // function CAN_VIEW goes into iCAN_VIEW instead.
            int iCAN_VIEW_TENDER = 0;
            // These four are filled only in the function 68 branch, each from the CAN_EDIT column
            // of a different module.
            int iCAN_MANAGE_SNAG = 0;
            int iCAN_MANAGE_ISSUE = 0;
            int iCAN_MANAGE_NCR_SAFETY = 0;
            int iCAN_MANAGE_NCR_QUALITY = 0;

            // These locals are created inside the try block. objsecurity, inPutSchema and inputRow
            // are reused across the four fetches made for function 68.
            cSecurity objsecurity = null;
            DataSet inPutSchema = null;
            DataRow inputRow = null;
            int iFunctionId = -1;
            int iGroupID = -1;
            // Passed as false to GetSchemaForFetchSecurityDetails and never changed in this
            // method.
            bool boolSystemCodeAccess = false;
            string sErrorMsg = string.Empty;

            try
            {
                // Admin access only turns the group save button on here; nothing in this method
                // turns it off.
                if (bIsAdminAccess) btnSaveGrp.Enabled = true;

                // With two or more groups selected, checkMultiUser is called and the method
                // returns before any fetch. In that case this method leaves oDs_Group_Security and
                // every box unchanged.
                if (xtlUserGroups.Selection.Count > 1)
                {
                    checkMultiUser();
                    return functionReturnValue;
                }

                // A new cSecurity is built on each call from the form's oTools, passed by
                // reference.
                objsecurity = new cSecurity(ref oTools);

                // Convert.ToInt16 parses the trimmed MODULE_ID text of the first selected
                // function, so " 13 " becomes 13. Text that is not a whole number throws
                // FormatException, and a value above 32767 throws OverflowException; both end in
                // the catch block below.
                iFunctionId = Convert.ToInt16(xtlListOfFunctions.Selection[0]["MODULE_ID"].ToString().Trim());

                // The request carries -1 for USER_GROUP_ID rather than the selected group's code.
                // The group is picked out afterwards by the RowFilter on GROUP_CODE, so the
                // filter, not the request, decides whose row is used.
                iGroupID = -1;

                // A fresh DataSet is handed to the schema call by reference. Later steps index its
                // INPUT_MAIN table by name, so if the call leaves no such table, NewRow fails and
                // the catch block reports the error.
                inPutSchema = new DataSet();

                // Any return code other than Success becomes an exception carrying sErrorMsg. The
                // user then sees that text through the catch block's message box, and it is
                // written to the error log.
                if (objsecurity.GetSchemaForFetchSecurityDetails(ref inPutSchema, boolSystemCodeAccess, (int)NucleusEnumerators.NucleusBizObjects.NDOC_SECURITY, ref sErrorMsg) != Shared.NucleusEnumerators.ReturnCode_Nucleus.Success)
                {
                    throw new Exception (sErrorMsg);
                }


                // For function 68 no fetch is made for module 68 itself. Its four boxes are filled
                // from the CAN_EDIT column of modules 69, 70, 78 and 79, fetched one after another
                // with the same schema. Any of the four fetches can end the method early, and then
                // no box in this branch is set.
                if (iFunctionId == 68)
                {
                    // Each sub-fetch adds exactly one row, naming the module to read, to an
                    // INPUT_MAIN table that holds no rows at that point.
                    inputRow = inPutSchema.Tables["INPUT_MAIN"].NewRow();
                    inputRow["USER_GROUP_ID"] = iGroupID;
                    inputRow["MODULE_ID"] = 69;
                    inPutSchema.Tables["INPUT_MAIN"].Rows.Add(inputRow);
                    // The field is replaced before each fetch, so after this branch it holds only
                    // the module 79 result.
                    oDs_Group_Security = new DataSet();

                    // Same failure rule as the schema call: a non-Success code becomes an
                    // exception carrying sErrorMsg.
                    if (objsecurity.GetSecurityDetails(ref inPutSchema, ref oDs_Group_Security, (int)NucleusEnumerators.NucleusBizObjects.NDOC_SECURITY, ref sErrorMsg) != Shared.NucleusEnumerators.ReturnCode_Nucleus.Success)
                    {
                        throw new Exception(sErrorMsg);
                    }
                    // A null DataSet, or one with no tables, ends the method with a warning box.
                    // The null test comes first so that Tables is never read on a null reference,
                    // and Tables[0] below is never read on an empty collection.
                    if (oDs_Group_Security == null || oDs_Group_Security.Tables.Count.Equals(0))
                    {
                        // The message text comes from the shared message manager and oTools. The
                        // method returns -1 right after the box is closed.
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4083"), 1600043, true),
                        oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return functionReturnValue;
                    }
                    // An empty first table hands over to CheckUnspecufiedGroup and ends the
                    // method, so the remaining sub-fetches are not made and none of the four boxes
                    // is set.
                    if (oDs_Group_Security.Tables[0].Rows.Count.Equals(0))
                    {
                        CheckUnspecufiedGroup();
                        return functionReturnValue;
                    }
                    // The filter string is built from the trimmed GROUP_CODE and the module
                    // number, so a group code of " 12 " gives "USER_GROUP_ID = 12 AND MODULE_ID =
                    // 69". GROUP_CODE also goes through Convert.ToInt16, so a code that is not
                    // numeric, or is too large, throws before the filter is applied.
                    oDs_Group_Security.Tables[0].DefaultView.RowFilter = "USER_GROUP_ID = " + Convert.ToInt16(xtlUserGroups.Selection[0]["GROUP_CODE"].ToString().Trim()) + " AND MODULE_ID = " + 69;
                    DataTable adr = new DataTable();
                    // DefaultView.ToTable copies only the rows passing the filter into a new
                    // table. Only its first row is read, so if several rows match, the later ones
                    // are ignored.
                    adr = oDs_Group_Security.Tables[0].DefaultView.ToTable();
                    if (adr.Rows.Count > 0)
                    {
                        // Only CAN_EDIT is read for each sub-module. A null value leaves the count
                        // at its 0 default.
                        if (!(adr.Rows[0]["CAN_EDIT"] == System.DBNull.Value)) iCAN_MANAGE_SNAG = oTools.ConvertToInt(adr.Rows[0]["CAN_EDIT"].ToString());
                    }
                    // DataSet.Clear removes every row from every table of the schema but keeps the
                    // tables and their columns. The next NewRow therefore goes into an empty
                    // INPUT_MAIN, and the next request names only one module.
                    inPutSchema.Clear();

                    inputRow = inPutSchema.Tables["INPUT_MAIN"].NewRow();
                    inputRow["USER_GROUP_ID"] = iGroupID;
                    // Second sub-fetch, for module 70. It follows the same steps as module 69, and
                    // its result sets the issue value.
                    inputRow["MODULE_ID"] = 70;
                    inPutSchema.Tables["INPUT_MAIN"].Rows.Add(inputRow);
                    oDs_Group_Security = new DataSet();

                    // A failure here ends the method after module 69 was already read, and its
                    // value is then never shown.
                    if (objsecurity.GetSecurityDetails(ref inPutSchema, ref oDs_Group_Security, (int)NucleusEnumerators.NucleusBizObjects.NDOC_SECURITY, ref sErrorMsg) != Shared.NucleusEnumerators.ReturnCode_Nucleus.Success)
                    {
                        throw new Exception(sErrorMsg);
                    }
                    if (oDs_Group_Security == null || oDs_Group_Security.Tables.Count.Equals(0))
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4083"), 1600043, true),
                        oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return functionReturnValue;
                    }
                    if (oDs_Group_Security.Tables[0].Rows.Count.Equals(0))
                    {
                        CheckUnspecufiedGroup();
                        return functionReturnValue;
                    }
                    // This filter differs from the first sub-fetch only in the module number, 70.
                    oDs_Group_Security.Tables[0].DefaultView.RowFilter = "USER_GROUP_ID = " + Convert.ToInt16(xtlUserGroups.Selection[0]["GROUP_CODE"].ToString().Trim()) + " AND MODULE_ID = " + 70;
                    adr = new DataTable();
                    adr = oDs_Group_Security.Tables[0].DefaultView.ToTable();
                    if (adr.Rows.Count > 0)
                    {
                        if (!(adr.Rows[0]["CAN_EDIT"] == System.DBNull.Value)) iCAN_MANAGE_ISSUE = oTools.ConvertToInt(adr.Rows[0]["CAN_EDIT"].ToString());
                    }
                    inPutSchema.Clear();

                    inputRow = inPutSchema.Tables["INPUT_MAIN"].NewRow();
                    inputRow["USER_GROUP_ID"] = iGroupID;
                    // Third sub-fetch, for module 78, feeding the NCR safety value.
                    inputRow["MODULE_ID"] = 78;
                    inPutSchema.Tables["INPUT_MAIN"].Rows.Add(inputRow);
                    oDs_Group_Security = new DataSet();

                    if (objsecurity.GetSecurityDetails(ref inPutSchema, ref oDs_Group_Security, (int)NucleusEnumerators.NucleusBizObjects.NDOC_SECURITY, ref sErrorMsg) != Shared.NucleusEnumerators.ReturnCode_Nucleus.Success)
                    {
                        throw new Exception(sErrorMsg);
                    }
                    if (oDs_Group_Security == null || oDs_Group_Security.Tables.Count.Equals(0))
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4083"), 1600043, true),
                        oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return functionReturnValue;
                    }
                    if (oDs_Group_Security.Tables[0].Rows.Count.Equals(0))
                    {
                        CheckUnspecufiedGroup();
                        return functionReturnValue;
                    }
                    // Filters for module 78 under the same selected group code.
                    oDs_Group_Security.Tables[0].DefaultView.RowFilter = "USER_GROUP_ID = " + Convert.ToInt16(xtlUserGroups.Selection[0]["GROUP_CODE"].ToString().Trim()) + " AND MODULE_ID = " + 78;
                    adr = new DataTable();
                    adr = oDs_Group_Security.Tables[0].DefaultView.ToTable();
                    if (adr.Rows.Count > 0)
                    {
                        if (!(adr.Rows[0]["CAN_EDIT"] == System.DBNull.Value)) iCAN_MANAGE_NCR_SAFETY = oTools.ConvertToInt(adr.Rows[0]["CAN_EDIT"].ToString());
                    }
                    inPutSchema.Clear();

                    inputRow = inPutSchema.Tables["INPUT_MAIN"].NewRow();
                    inputRow["USER_GROUP_ID"] = iGroupID;
                    // Fourth sub-fetch, for module 79, feeding the NCR quality value.
                    inputRow["MODULE_ID"] = 79;
                    inPutSchema.Tables["INPUT_MAIN"].Rows.Add(inputRow);
                    // Unlike the three earlier sub-fetches, this one commits the added row with
                    // AcceptChanges first, so its RowState is Unchanged rather than Added when the
                    // schema goes to GetSecurityDetails.
                    inPutSchema.AcceptChanges();

                    oDs_Group_Security = new DataSet();

                    if (objsecurity.GetSecurityDetails(ref inPutSchema, ref oDs_Group_Security, (int)NucleusEnumerators.NucleusBizObjects.NDOC_SECURITY, ref sErrorMsg) != Shared.NucleusEnumerators.ReturnCode_Nucleus.Success)
                    {
                        throw new Exception(sErrorMsg);
                    }

                    if (oDs_Group_Security == null || oDs_Group_Security.Tables.Count.Equals(0))
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4083"), 1600043, true),
                        oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return functionReturnValue;
                    }
                    if (oDs_Group_Security.Tables[0].Rows.Count.Equals(0))
                    {
                        CheckUnspecufiedGroup();
                        return functionReturnValue;
                    }
                    // After this filter, adr holds the module 79 rows, and the four box
                    // assignments below test this table's row count.
                    oDs_Group_Security.Tables[0].DefaultView.RowFilter = "USER_GROUP_ID = " + Convert.ToInt16(xtlUserGroups.Selection[0]["GROUP_CODE"].ToString().Trim()) + " AND MODULE_ID = " + 79;
                    adr = new DataTable();
                    adr = oDs_Group_Security.Tables[0].DefaultView.ToTable();
                    if (adr.Rows.Count > 0)
                    {
                        if (!(adr.Rows[0]["CAN_EDIT"] == System.DBNull.Value)) iCAN_MANAGE_NCR_QUALITY = oTools.ConvertToInt(adr.Rows[0]["CAN_EDIT"].ToString());
                    }

                    inPutSchema.Clear();

                    // checkGroup runs only after every fetch has succeeded and before any check
                    // state is assigned. The assignments below therefore replace whatever state it
                    // leaves on these same boxes.
                    checkGroup();

                    // This three-way mapping is used by every box in the method: 1 gives Checked;
                    // 2, or an empty adr, gives Indeterminate; 0 gives Unchecked. Any other
                    // number, such as 3, matches no branch and leaves the box in the state it
                    // already had.
                    if (iCAN_MANAGE_SNAG.Equals(1)) chkManageSnag.CheckState = CheckState.Checked;
                    else if (iCAN_MANAGE_SNAG.Equals(2) || adr.Rows.Count == 0) chkManageSnag.CheckState = CheckState.Indeterminate;
                    else if (iCAN_MANAGE_SNAG.Equals(0)) chkManageSnag.CheckState = CheckState.Unchecked;


                    // Same mapping for the issue value read from module 70.
                    if (iCAN_MANAGE_ISSUE.Equals(1)) chkManageIssue.CheckState = CheckState.Checked;
                    else if (iCAN_MANAGE_ISSUE.Equals(2) || adr.Rows.Count == 0) chkManageIssue.CheckState = CheckState.Indeterminate;
                    else if (iCAN_MANAGE_ISSUE.Equals(0)) chkManageIssue.CheckState = CheckState.Unchecked;

                    // Same mapping for the value read from module 78.
                    if (iCAN_MANAGE_NCR_SAFETY.Equals(1)) chkManageNCRSafety.CheckState = CheckState.Checked;
                    else if (iCAN_MANAGE_NCR_SAFETY.Equals(2) || adr.Rows.Count == 0) chkManageNCRSafety.CheckState = CheckState.Indeterminate;
                    else if (iCAN_MANAGE_NCR_SAFETY.Equals(0)) chkManageNCRSafety.CheckState = CheckState.Unchecked;



                    // Same mapping for the value read from module 79.
                    if (iCAN_MANAGE_NCR_QUALITY.Equals(1)) chkManageNCRQuality.CheckState = CheckState.Checked;
                    else if (iCAN_MANAGE_NCR_QUALITY.Equals(2) || adr.Rows.Count == 0) chkManageNCRQuality.CheckState = CheckState.Indeterminate;
                    else if (iCAN_MANAGE_NCR_QUALITY.Equals(0)) chkManageNCRQuality.CheckState = CheckState.Unchecked;


                }
                else
                {
                    // Every function other than 68 is read with a single fetch for its own module
                    // number.
                    inputRow = inPutSchema.Tables["INPUT_MAIN"].NewRow();
                    inputRow["USER_GROUP_ID"] = iGroupID;
                    inputRow["MODULE_ID"] = iFunctionId;
                    inPutSchema.Tables["INPUT_MAIN"].Rows.Add(inputRow);

                    // AcceptChanges marks the added row as Unchanged before the schema is sent, as
                    // in the last function 68 sub-fetch.
                    inPutSchema.AcceptChanges();

                    oDs_Group_Security = new DataSet();

                    if (objsecurity.GetSecurityDetails(ref inPutSchema, ref oDs_Group_Security, (int)NucleusEnumerators.NucleusBizObjects.NDOC_SECURITY, ref sErrorMsg) != Shared.NucleusEnumerators.ReturnCode_Nucleus.Success)
                    {
                        throw new Exception(sErrorMsg);
                    }

                    // These checks run before the XML dump below, so a null DataSet never reaches
                    // WriteXml.
                    if (oDs_Group_Security == null || oDs_Group_Security.Tables.Count.Equals(0))
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4083"), 1600043, true),
                        oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return functionReturnValue;
                    }

                    // Each fetch overwrites Security.xml in the application start-up folder with
                    // the returned DataSet. A failure to write the file does not stop the boxes
                    // from being set.
                    try
                    {
                        oDs_Group_Security.WriteXml(Application.StartupPath + @"\Security.xml");
                    }
                    catch (Exception)
                    { }

                    // An empty first table is handed to CheckUnspecufiedGroup and ends the method
                    // without setting any box. By this point the XML file has already been
                    // written.
                    if (oDs_Group_Security.Tables[0].Rows.Count.Equals(0))
                    {
                        CheckUnspecufiedGroup();
                        return functionReturnValue;
                    }
                    // The module number in this filter is parsed again from the function selection
                    // rather than taken from iFunctionId; both come from the same cell. For
                    // example, group " 7 " and module "13" give "USER_GROUP_ID = 7 AND MODULE_ID =
                    // 13".
                    oDs_Group_Security.Tables[0].DefaultView.RowFilter = "USER_GROUP_ID = " + Convert.ToInt16(xtlUserGroups.Selection[0]["GROUP_CODE"].ToString().Trim()) + " AND MODULE_ID = " + Convert.ToInt16(xtlListOfFunctions.Selection[0]["MODULE_ID"].ToString().Trim());
                    DataTable adr = new DataTable();
                    adr = oDs_Group_Security.Tables[0].DefaultView.ToTable();
                    // When no row matches, none of the reads below run and every value stays 0.
                    // The switch then shows each box it names as indeterminate.
                    if (adr.Rows.Count > 0)
                    {
                        // Most columns below are read without a Columns.Contains check. A result
                        // table missing one of them makes the DataRow indexer throw
                        // ArgumentException, and the load ends in the catch block. Only the five
                        // columns tested further down may be absent.
                        if (!(adr.Rows[0]["CAN_ADD"] == System.DBNull.Value)) iCAN_CREATE = oTools.ConvertToInt(adr.Rows[0]["CAN_ADD"].ToString());
                        // For function 27 the maintain value is taken from CAN_PUBLISH instead of
                        // CAN_EDIT, and case 27 below shows it in chkMaintain.
                        if (!(iFunctionId == 27))
                        {
                            if (!(adr.Rows[0]["CAN_EDIT"] == System.DBNull.Value)) iCAN_EDIT = oTools.ConvertToInt(adr.Rows[0]["CAN_EDIT"].ToString());
                        }
                        else
                        {
                            if (!(adr.Rows[0]["CAN_PUBLISH"] == System.DBNull.Value)) iCAN_EDIT = oTools.ConvertToInt(adr.Rows[0]["CAN_PUBLISH"].ToString());
                        }
                        // CAN_PUBLISH is also kept in its own value, which only the tender case
                        // shows, in chkPublish.
                        if (!(adr.Rows[0]["CAN_PUBLISH"] == System.DBNull.Value)) iCAN_PUBLISH = oTools.ConvertToInt(adr.Rows[0]["CAN_PUBLISH"].ToString());
                        // CAN_COMPLETE drives the Release box in every case that shows one.
                        if (!(adr.Rows[0]["CAN_COMPLETE"] == System.DBNull.Value)) iCAN_COMPLETE = oTools.ConvertToInt(adr.Rows[0]["CAN_COMPLETE"].ToString());
                        // CAN_MANAGE_TASKCODE is shown only by case 14, on the chkStartWF box.
                        if (!(adr.Rows[0]["CAN_MANAGE_TASKCODE"] == System.DBNull.Value)) iCAN_MANAGE_TASKCODE = oTools.ConvertToInt(adr.Rows[0]["CAN_MANAGE_TASKCODE"].ToString());
                        if (!(adr.Rows[0]["CAN_DELETE"] == System.DBNull.Value)) iCAN_DELETE = oTools.ConvertToInt(adr.Rows[0]["CAN_DELETE"].ToString());
                        if (!(adr.Rows[0]["CAN_REASSIGN_RESOURCES"] == System.DBNull.Value)) iCAN_REASSIGN_RESOURCES = oTools.ConvertToInt(adr.Rows[0]["CAN_REASSIGN_RESOURCES"].ToString());
                        if (!(adr.Rows[0]["CAN_REASSIGN_ADD"] == System.DBNull.Value)) iCAN_REASSIGN_ADD = oTools.ConvertToInt(adr.Rows[0]["CAN_REASSIGN_ADD"].ToString());
                        if (!(adr.Rows[0]["CAN_REASSIGN_REMOVE"] == System.DBNull.Value)) iCAN_REASSIGN_REMOVE = oTools.ConvertToInt(adr.Rows[0]["CAN_REASSIGN_REMOVE"].ToString());
                        if (!(adr.Rows[0]["CAN_REASSIGN_ADD"] == System.DBNull.Value)) iCAN_REASSIGN_ADD = oTools.ConvertToInt(adr.Rows[0]["CAN_REASSIGN_ADD"].ToString());
                        if (!(adr.Rows[0]["CAN_REASSIGN_REMOVE"] == System.DBNull.Value)) iCAN_REASSIGN_REMOVE = oTools.ConvertToInt(adr.Rows[0]["CAN_REASSIGN_REMOVE"].ToString());
                        if (!(adr.Rows[0]["CAN_REASSIGN_SELF"] == System.DBNull.Value)) iCAN_REASSIGN_SELF = oTools.ConvertToInt(adr.Rows[0]["CAN_REASSIGN_SELF"].ToString());
                        if (!(adr.Rows[0]["CAN_BYPASS"] == System.DBNull.Value)) iCAN_BYPASS = oTools.ConvertToInt(adr.Rows[0]["CAN_BYPASS"].ToString());
                        if (!(adr.Rows[0]["CAN_REGRET"] == System.DBNull.Value)) iCAN_REGRET = oTools.ConvertToInt(adr.Rows[0]["CAN_REGRET"].ToString());
                        // A non-null CAN_VIEW goes to one of two values. For the tender module it
                        // feeds chkTendorView; for every other module it feeds iCAN_VIEW, which
                        // cases 16, 39 and 40 use.
                        if (!(adr.Rows[0]["CAN_VIEW"] == System.DBNull.Value))
                        {
                            if (!(iFunctionId == TENDOR_MODULE_ID))
                            {
                                iCAN_VIEW = oTools.ConvertToInt(adr.Rows[0]["CAN_VIEW"].ToString());
                            }
                            else
                                iCAN_VIEW_TENDER = oTools.ConvertToInt(adr.Rows[0]["CAN_VIEW"].ToString());
                        }
                        if (!(adr.Rows[0]["CAN_START_WORKFLOW"] == System.DBNull.Value)) iCAN_START_WORKFLOW = oTools.ConvertToInt(adr.Rows[0]["CAN_START_WORKFLOW"].ToString());
                        if (!(adr.Rows[0]["CAN_FLUSH_WORKFLOW"] == System.DBNull.Value)) iCAN_FLUSH_WORKFLOW = oTools.ConvertToInt(adr.Rows[0]["CAN_FLUSH_WORKFLOW"].ToString());
                        if (!(adr.Rows[0]["CAN_REDIRECT"] == System.DBNull.Value)) iCAN_REDIRECT = oTools.ConvertToInt(adr.Rows[0]["CAN_REDIRECT"].ToString());

                        // iAdminTLog is a form field, not a local. When CAN_ADMIN_TIME_LOGS is
                        // null or no row matches, it keeps the value it held before this call.
                        // Case 14 reads it for two boxes.
                        if (!(adr.Rows[0]["CAN_ADMIN_TIME_LOGS"] == System.DBNull.Value)) iAdminTLog = oTools.ConvertToInt(adr.Rows[0]["CAN_ADMIN_TIME_LOGS"].ToString());
                        if (!(adr.Rows[0]["CAN_TRANSMIT_OLD_REVISION"] == System.DBNull.Value)) iCAN_TRANSMIT_OLD_REVISION = oTools.ConvertToInt(adr.Rows[0]["CAN_TRANSMIT_OLD_REVISION"].ToString());
                        if (!(adr.Rows[0]["CAN_OBSOLETE"] == System.DBNull.Value)) iCAN_OBSOLETE = oTools.ConvertToInt(adr.Rows[0]["CAN_OBSOLETE"].ToString());
                        if (!(adr.Rows[0]["CAN_REVISE"] == System.DBNull.Value)) iCAN_REVISE = oTools.ConvertToInt(adr.Rows[0]["CAN_REVISE"].ToString());
                        if (!(adr.Rows[0]["CAN_EDIT_CST_BUDGET"] == System.DBNull.Value)) iCAN_EDIT_CST_BUDGET = oTools.ConvertToInt(adr.Rows[0]["CAN_EDIT_CST_BUDGET"].ToString());
                        if (!(adr.Rows[0]["CAN_EDIT_CST_CMTMNT"] == System.DBNull.Value)) iCAN_EDIT_CST_CMTMNT = oTools.ConvertToInt(adr.Rows[0]["CAN_EDIT_CST_CMTMNT"].ToString());
                        if (!(adr.Rows[0]["CAN_EDIT_CST_CR"] == System.DBNull.Value)) iCAN_EDIT_CST_CR = oTools.ConvertToInt(adr.Rows[0]["CAN_EDIT_CST_CR"].ToString());
                        if (!(adr.Rows[0]["CAN_EDIT_CST_CHG_ORD"] == System.DBNull.Value)) iCAN_EDIT_CST_CHG_ORD = oTools.ConvertToInt(adr.Rows[0]["CAN_EDIT_CST_CHG_ORD"].ToString());
                        if (!(adr.Rows[0]["CAN_APPR_REJ_CST_CHG_ORD"] == System.DBNull.Value)) iCAN_APPR_REJ_CST_CHG_ORD = oTools.ConvertToInt(adr.Rows[0]["CAN_APPR_REJ_CST_CHG_ORD"].ToString());
                        // The cost view value reads the same CAN_VIEW column without the tender
                        // split above, so for function 54 chkViewCst follows CAN_VIEW directly.
                        if (!(adr.Rows[0]["CAN_VIEW"] == System.DBNull.Value)) iCAN_VIEW_CST = oTools.ConvertToInt(adr.Rows[0]["CAN_VIEW"].ToString());
                        // The five columns from here on are read only when present, so a result
                        // table without them leaves their values at 0.
                        if (adr.Columns.Contains("CAN_ADMIN_SESSION"))
                            if (!(adr.Rows[0]["CAN_ADMIN_SESSION"] == System.DBNull.Value)) iCAN_ADMIN_SESSION = oTools.ConvertToInt(adr.Rows[0]["CAN_ADMIN_SESSION"].ToString());
                        if (adr.Columns.Contains("CAN_SUBMIT"))
                        {
                            if (!(adr.Rows[0]["CAN_SUBMIT"] == System.DBNull.Value)) iCAN_SUBMIT = oTools.ConvertToInt(adr.Rows[0]["CAN_SUBMIT"].ToString());
                        }
                        if (adr.Columns.Contains("CAN_REPLACE"))
                        {
                            if (!(adr.Rows[0]["CAN_REPLACE"] == System.DBNull.Value)) iCAN_REPLACE = oTools.ConvertToInt(adr.Rows[0]["CAN_REPLACE"].ToString());
                        }
                        if (adr.Columns.Contains("CAN_ADD_TO_WRENCH"))
                        {
                            if (!(adr.Rows[0]["CAN_ADD_TO_WRENCH"] == System.DBNull.Value)) iCAN_ADD_TO_WRENCH = oTools.ConvertToInt(adr.Rows[0]["CAN_ADD_TO_WRENCH"].ToString());
                        }
                        if (adr.Columns.Contains("CAN_SHARE"))
                        {
                            if (!(adr.Rows[0]["CAN_SHARE"] == System.DBNull.Value)) iCAN_SHARE = oTools.ConvertToInt(adr.Rows[0]["CAN_SHARE"].ToString());
                        }
                    }

                    // checkGroup again comes before the assignments, and the switch then decides
                    // which boxes get a fresh state. Boxes not named in the chosen case keep the
                    // state they already had, and a module number with no case assigns nothing.
                    checkGroup();

                    // Each case picks the boxes that apply to its function, and several boxes are
                    // shared between meanings. For example, chkRedirect and chkRegret show the
                    // view and submit values for functions 39 and 40, and chkStartWF shows the
                    // task-code value for function 14.
                    switch (Convert.ToInt16(xtlListOfFunctions.Selection[0]["MODULE_ID"].ToString().Trim()))
                    {
                        // Function 5 shows the four basic rights: create (CAN_ADD), maintain
                        // (CAN_EDIT), release (CAN_COMPLETE) and remove (CAN_DELETE).
                        case 5:
                            // Example: a CAN_ADD of 1 checks chkCreate and 2 makes it
                            // indeterminate. A matching row with CAN_ADD null leaves the value at
                            // 0 and clears the box.
                            if (iCAN_CREATE.Equals(1)) chkCreate.CheckState = CheckState.Checked;
                            else if (iCAN_CREATE.Equals(2) || adr.Rows.Count == 0) chkCreate.CheckState = CheckState.Indeterminate;
                            else if (iCAN_CREATE.Equals(0)) chkCreate.CheckState = CheckState.Unchecked;

                            if (iCAN_EDIT.Equals(1)) chkMaintain.CheckState = CheckState.Checked;
                            else if (iCAN_EDIT.Equals(2) || adr.Rows.Count == 0) chkMaintain.CheckState = CheckState.Indeterminate;
                            else if (iCAN_EDIT.Equals(0)) chkMaintain.CheckState = CheckState.Unchecked;

                            if (iCAN_COMPLETE.Equals(1)) chkRelease.CheckState = CheckState.Checked;
                            else if (iCAN_COMPLETE.Equals(2) || adr.Rows.Count == 0) chkRelease.CheckState = CheckState.Indeterminate;
                            else if (iCAN_COMPLETE.Equals(0)) chkRelease.CheckState = CheckState.Unchecked;

                            if (iCAN_DELETE.Equals(1)) chkRemove.CheckState = CheckState.Checked;
                            else if (iCAN_DELETE.Equals(2) || adr.Rows.Count == 0) chkRemove.CheckState = CheckState.Indeterminate;
                            else if (iCAN_DELETE.Equals(0)) chkRemove.CheckState = CheckState.Unchecked;

                            break;

                        // Function 6 adds workflow rights to the four basic ones: bypass, start
                        // workflow, redirect, and the four reassign boxes.
                        case 6:

                            if (iCAN_CREATE.Equals(1)) chkCreate.CheckState = CheckState.Checked;
                            else if (iCAN_CREATE.Equals(2) || adr.Rows.Count == 0) chkCreate.CheckState = CheckState.Indeterminate;
                            else if (iCAN_CREATE.Equals(0)) chkCreate.CheckState = CheckState.Unchecked;

                            if (iCAN_EDIT.Equals(1)) chkMaintain.CheckState = CheckState.Checked;
                            else if (iCAN_EDIT.Equals(2) || adr.Rows.Count == 0) chkMaintain.CheckState = CheckState.Indeterminate;
                            else if (iCAN_EDIT.Equals(0)) chkMaintain.CheckState = CheckState.Unchecked;

                            if (iCAN_COMPLETE.Equals(1)) chkRelease.CheckState = CheckState.Checked;
                            else if (iCAN_COMPLETE.Equals(2) || adr.Rows.Count == 0) chkRelease.CheckState = CheckState.Indeterminate;
                            else if (iCAN_COMPLETE.Equals(0)) chkRelease.CheckState = CheckState.Unchecked;

                            if (iCAN_DELETE.Equals(1)) chkRemove.CheckState = CheckState.Checked;
                            else if (iCAN_DELETE.Equals(2) || adr.Rows.Count == 0) chkRemove.CheckState = CheckState.Indeterminate;
                            else if (iCAN_DELETE.Equals(0)) chkRemove.CheckState = CheckState.Unchecked;

                            if (iCAN_BYPASS.Equals(1)) chkBypass.CheckState = CheckState.Checked;
                            else if (iCAN_BYPASS.Equals(2) || adr.Rows.Count == 0) chkBypass.CheckState = CheckState.Indeterminate;
                            else if (iCAN_BYPASS.Equals(0)) chkBypass.CheckState = CheckState.Unchecked;

                            if (iCAN_START_WORKFLOW.Equals(1)) chkStartWF.CheckState = CheckState.Checked;
                            else if (iCAN_START_WORKFLOW.Equals(2) || adr.Rows.Count == 0) chkStartWF.CheckState = CheckState.Indeterminate;
                            else if (iCAN_START_WORKFLOW.Equals(0)) chkStartWF.CheckState = CheckState.Unchecked;

                            if (iCAN_REDIRECT.Equals(1)) chkRedirect.CheckState = CheckState.Checked;
                            else if (iCAN_REDIRECT.Equals(2) || adr.Rows.Count == 0) chkRedirect.CheckState = CheckState.Indeterminate;
                            else if (iCAN_REDIRECT.Equals(0)) chkRedirect.CheckState = CheckState.Unchecked;

                            // Here chkreassignresources reflects CAN_REASSIGN_RESOURCES; for
                            // function 14 the same box reflects the time-log admin value instead.
                            if (iCAN_REASSIGN_RESOURCES.Equals(1)) chkreassignresources.CheckState = CheckState.Checked;
                            else if (iCAN_REASSIGN_RESOURCES.Equals(2) || adr.Rows.Count == 0) chkreassignresources.CheckState = CheckState.Indeterminate;
                            else if (iCAN_REASSIGN_RESOURCES.Equals(0)) chkreassignresources.CheckState = CheckState.Unchecked;

                            if (iCAN_REASSIGN_ADD.Equals(1)) chkReassignAdd.CheckState = CheckState.Checked;
                            else if (iCAN_REASSIGN_ADD.Equals(2) || adr.Rows.Count == 0) chkReassignAdd.CheckState = CheckState.Indeterminate;
                            else if (iCAN_REASSIGN_ADD.Equals(0)) chkReassignAdd.CheckState = CheckState.Unchecked;

                            if (iCAN_REASSIGN_REMOVE.Equals(1)) chkReassignRemove.CheckState = CheckState.Checked;
                            else if (iCAN_REASSIGN_REMOVE.Equals(2) || adr.Rows.Count == 0) chkReassignRemove.CheckState = CheckState.Indeterminate;
                            else if (iCAN_REASSIGN_REMOVE.Equals(0)) chkReassignRemove.CheckState = CheckState.Unchecked;

                            if (iCAN_REASSIGN_SELF.Equals(1)) chkReassignSelf.CheckState = CheckState.Checked;
                            else if (iCAN_REASSIGN_SELF.Equals(2) || adr.Rows.Count == 0) chkReassignSelf.CheckState = CheckState.Indeterminate;
                            else if (iCAN_REASSIGN_SELF.Equals(0)) chkReassignSelf.CheckState = CheckState.Unchecked;

                            break;

                        //DOCUMENTS
                        case 13:

                            // Function 13 shows the four basic rights plus the
                            // transmit-old-revision right.
                            if (iCAN_CREATE.Equals(1)) chkCreate.CheckState = CheckState.Checked;
                            else if (iCAN_CREATE.Equals(2) || adr.Rows.Count == 0) chkCreate.CheckState = CheckState.Indeterminate;
                            else if (iCAN_CREATE.Equals(0)) chkCreate.CheckState = CheckState.Unchecked;

                            if (iCAN_EDIT.Equals(1)) chkMaintain.CheckState = CheckState.Checked;
                            else if (iCAN_EDIT.Equals(2) || adr.Rows.Count == 0) chkMaintain.CheckState = CheckState.Indeterminate;
                            else if (iCAN_EDIT.Equals(0)) chkMaintain.CheckState = CheckState.Unchecked;

                            if (iCAN_COMPLETE.Equals(1)) chkRelease.CheckState = CheckState.Checked;
                            else if (iCAN_COMPLETE.Equals(2) || adr.Rows.Count == 0) chkRelease.CheckState = CheckState.Indeterminate;
                            else if (iCAN_COMPLETE.Equals(0)) chkRelease.CheckState = CheckState.Unchecked;

                            if (iCAN_DELETE.Equals(1)) chkRemove.CheckState = CheckState.Checked;
                            else if (iCAN_DELETE.Equals(2) || adr.Rows.Count == 0) chkRemove.CheckState = CheckState.Indeterminate;
                            else if (iCAN_DELETE.Equals(0)) chkRemove.CheckState = CheckState.Unchecked;

                            // CAN_TRANSMIT_OLD_REVISION is shown only for this function.
                            if (iCAN_TRANSMIT_OLD_REVISION.Equals(1)) chkTransmitOldRevDoc.CheckState = CheckState.Checked;
                            else if (iCAN_TRANSMIT_OLD_REVISION.Equals(2) || adr.Rows.Count == 0) chkTransmitOldRevDoc.CheckState = CheckState.Indeterminate;
                            else if (iCAN_TRANSMIT_OLD_REVISION.Equals(0)) chkTransmitOldRevDoc.CheckState = CheckState.Unchecked;

                            break;

                        // Function 9 shows only the four basic rights.
                        case 9:


                            if (iCAN_CREATE.Equals(1)) chkCreate.CheckState = CheckState.Checked;
                            else if (iCAN_CREATE.Equals(2) || adr.Rows.Count == 0) chkCreate.CheckState = CheckState.Indeterminate;
                            else if (iCAN_CREATE.Equals(0)) chkCreate.CheckState = CheckState.Unchecked;

                            if (iCAN_EDIT.Equals(1)) chkMaintain.CheckState = CheckState.Checked;
                            else if (iCAN_EDIT.Equals(2) || adr.Rows.Count == 0) chkMaintain.CheckState = CheckState.Indeterminate;
                            else if (iCAN_EDIT.Equals(0)) chkMaintain.CheckState = CheckState.Unchecked;

                            if (iCAN_COMPLETE.Equals(1)) chkRelease.CheckState = CheckState.Checked;
                            else if (iCAN_COMPLETE.Equals(2) || adr.Rows.Count == 0) chkRelease.CheckState = CheckState.Indeterminate;
                            else if (iCAN_COMPLETE.Equals(0)) chkRelease.CheckState = CheckState.Unchecked;

                            if (iCAN_DELETE.Equals(1)) chkRemove.CheckState = CheckState.Checked;
                            else if (iCAN_DELETE.Equals(2) || adr.Rows.Count == 0) chkRemove.CheckState = CheckState.Indeterminate;
                            else if (iCAN_DELETE.Equals(0)) chkRemove.CheckState = CheckState.Unchecked;

                            break;

                        // Functions 3 and 4 share one case and set the same boxes as function 6.
                        case 3:
                        case 4:
                            if (iCAN_CREATE.Equals(1)) chkCreate.CheckState = CheckState.Checked;
                            else if (iCAN_CREATE.Equals(2) || adr.Rows.Count == 0) chkCreate.CheckState = CheckState.Indeterminate;
                            else if (iCAN_CREATE.Equals(0)) chkCreate.CheckState = CheckState.Unchecked;

                            if (iCAN_EDIT.Equals(1)) chkMaintain.CheckState = CheckState.Checked;
                            else if (iCAN_EDIT.Equals(2) || adr.Rows.Count == 0) chkMaintain.CheckState = CheckState.Indeterminate;
                            else if (iCAN_EDIT.Equals(0)) chkMaintain.CheckState = CheckState.Unchecked;

                            if (iCAN_COMPLETE.Equals(1)) chkRelease.CheckState = CheckState.Checked;
                            else if (iCAN_COMPLETE.Equals(2) || adr.Rows.Count == 0) chkRelease.CheckState = CheckState.Indeterminate;
                            else if (iCAN_COMPLETE.Equals(0)) chkRelease.CheckState = CheckState.Unchecked;

                            if (iCAN_DELETE.Equals(1)) chkRemove.CheckState = CheckState.Checked;
                            else if (iCAN_DELETE.Equals(2) || adr.Rows.Count == 0) chkRemove.CheckState = CheckState.Indeterminate;
                            else if (iCAN_DELETE.Equals(0)) chkRemove.CheckState = CheckState.Unchecked;

                            if (iCAN_BYPASS.Equals(1)) chkBypass.CheckState = CheckState.Checked;
                            else if (iCAN_BYPASS.Equals(2) || adr.Rows.Count == 0) chkBypass.CheckState = CheckState.Indeterminate;
                            else if (iCAN_BYPASS.Equals(0)) chkBypass.CheckState = CheckState.Unchecked;


                            if (iCAN_START_WORKFLOW.Equals(1)) chkStartWF.CheckState = CheckState.Checked;
                            else if (iCAN_START_WORKFLOW.Equals(2) || adr.Rows.Count == 0) chkStartWF.CheckState = CheckState.Indeterminate;
                            else if (iCAN_START_WORKFLOW.Equals(0)) chkStartWF.CheckState = CheckState.Unchecked;

                            if (iCAN_REDIRECT.Equals(1)) chkRedirect.CheckState = CheckState.Checked;
                            else if (iCAN_REDIRECT.Equals(2) || adr.Rows.Count == 0) chkRedirect.CheckState = CheckState.Indeterminate;
                            else if (iCAN_REDIRECT.Equals(0)) chkRedirect.CheckState = CheckState.Unchecked;

                            if (iCAN_REASSIGN_RESOURCES.Equals(1)) chkreassignresources.CheckState = CheckState.Checked;
                            else if (iCAN_REASSIGN_RESOURCES.Equals(2) || adr.Rows.Count == 0) chkreassignresources.CheckState = CheckState.Indeterminate;
                            else if (iCAN_REASSIGN_RESOURCES.Equals(0)) chkreassignresources.CheckState = CheckState.Unchecked;

                            if (iCAN_REASSIGN_ADD.Equals(1)) chkReassignAdd.CheckState = CheckState.Checked;
                            else if (iCAN_REASSIGN_ADD.Equals(2) || adr.Rows.Count == 0) chkReassignAdd.CheckState = CheckState.Indeterminate;
                            else if (iCAN_REASSIGN_ADD.Equals(0)) chkReassignAdd.CheckState = CheckState.Unchecked;

                            if (iCAN_REASSIGN_REMOVE.Equals(1)) chkReassignRemove.CheckState = CheckState.Checked;
                            else if (iCAN_REASSIGN_REMOVE.Equals(2) || adr.Rows.Count == 0) chkReassignRemove.CheckState = CheckState.Indeterminate;
                            else if (iCAN_REASSIGN_REMOVE.Equals(0)) chkReassignRemove.CheckState = CheckState.Unchecked;

                            if (iCAN_REASSIGN_SELF.Equals(1)) chkReassignSelf.CheckState = CheckState.Checked;
                            else if (iCAN_REASSIGN_SELF.Equals(2) || adr.Rows.Count == 0) chkReassignSelf.CheckState = CheckState.Indeterminate;
                            else if (iCAN_REASSIGN_SELF.Equals(0)) chkReassignSelf.CheckState = CheckState.Unchecked;


                            break;

                        // Function 12 sets the function 6 boxes plus regret and flush-workflow.
                        case 12:
                            if (iCAN_CREATE.Equals(1)) chkCreate.CheckState = CheckState.Checked;
                            else if (iCAN_CREATE.Equals(2) || adr.Rows.Count == 0) chkCreate.CheckState = CheckState.Indeterminate;
                            else if (iCAN_CREATE.Equals(0)) chkCreate.CheckState = CheckState.Unchecked;

                            if (iCAN_EDIT.Equals(1)) chkMaintain.CheckState = CheckState.Checked;
                            else if (iCAN_EDIT.Equals(2) || adr.Rows.Count == 0) chkMaintain.CheckState = CheckState.Indeterminate;
                            else if (iCAN_EDIT.Equals(0)) chkMaintain.CheckState = CheckState.Unchecked;

                            if (iCAN_COMPLETE.Equals(1)) chkRelease.CheckState = CheckState.Checked;
                            else if (iCAN_COMPLETE.Equals(2) || adr.Rows.Count == 0) chkRelease.CheckState = CheckState.Indeterminate;
                            else if (iCAN_COMPLETE.Equals(0)) chkRelease.CheckState = CheckState.Unchecked;

                            if (iCAN_DELETE.Equals(1)) chkRemove.CheckState = CheckState.Checked;
                            else if (iCAN_DELETE.Equals(2) || adr.Rows.Count == 0) chkRemove.CheckState = CheckState.Indeterminate;
                            else if (iCAN_DELETE.Equals(0)) chkRemove.CheckState = CheckState.Unchecked;

                            // chkRegret shows CAN_REGRET here but the submit value for functions
                            // 39 and 40.
                            if (iCAN_REGRET.Equals(1)) chkRegret.CheckState = CheckState.Checked;
                            else if (iCAN_REGRET.Equals(2) || adr.Rows.Count == 0) chkRegret.CheckState = CheckState.Indeterminate;
                            else if (iCAN_REGRET.Equals(0)) chkRegret.CheckState = CheckState.Unchecked;

                            if (iCAN_BYPASS.Equals(1)) chkBypass.CheckState = CheckState.Checked;
                            else if (iCAN_BYPASS.Equals(2) || adr.Rows.Count == 0) chkBypass.CheckState = CheckState.Indeterminate;
                            else if (iCAN_BYPASS.Equals(0)) chkBypass.CheckState = CheckState.Unchecked;


                            if (iCAN_START_WORKFLOW.Equals(1)) chkStartWF.CheckState = CheckState.Checked;
                            else if (iCAN_START_WORKFLOW.Equals(2) || adr.Rows.Count == 0) chkStartWF.CheckState = CheckState.Indeterminate;
                            else if (iCAN_START_WORKFLOW.Equals(0)) chkStartWF.CheckState = CheckState.Unchecked;

                            // chkFlushWorkflow is set only in this case.
                            if (iCAN_FLUSH_WORKFLOW.Equals(1)) chkFlushWorkflow.CheckState = CheckState.Checked;
                            else if (iCAN_FLUSH_WORKFLOW.Equals(2) || adr.Rows.Count == 0) chkFlushWorkflow.CheckState = CheckState.Indeterminate;
                            else if (iCAN_FLUSH_WORKFLOW.Equals(0)) chkFlushWorkflow.CheckState = CheckState.Unchecked;

                            if (iCAN_REDIRECT.Equals(1)) chkRedirect.CheckState = CheckState.Checked;
                            else if (iCAN_REDIRECT.Equals(2) || adr.Rows.Count == 0) chkRedirect.CheckState = CheckState.Indeterminate;
                            else if (iCAN_REDIRECT.Equals(0)) chkRedirect.CheckState = CheckState.Unchecked;

                            if (iCAN_REASSIGN_RESOURCES.Equals(1)) chkreassignresources.CheckState = CheckState.Checked;
                            else if (iCAN_REASSIGN_RESOURCES.Equals(2) || adr.Rows.Count == 0) chkreassignresources.CheckState = CheckState.Indeterminate;
                            else if (iCAN_REASSIGN_RESOURCES.Equals(0)) chkreassignresources.CheckState = CheckState.Unchecked;

                            if (iCAN_REASSIGN_ADD.Equals(1)) chkReassignAdd.CheckState = CheckState.Checked;
                            else if (iCAN_REASSIGN_ADD.Equals(2) || adr.Rows.Count == 0) chkReassignAdd.CheckState = CheckState.Indeterminate;
                            else if (iCAN_REASSIGN_ADD.Equals(0)) chkReassignAdd.CheckState = CheckState.Unchecked;

                            if (iCAN_REASSIGN_REMOVE.Equals(1)) chkReassignRemove.CheckState = CheckState.Checked;
                            else if (iCAN_REASSIGN_REMOVE.Equals(2) || adr.Rows.Count == 0) chkReassignRemove.CheckState = CheckState.Indeterminate;
                            else if (iCAN_REASSIGN_REMOVE.Equals(0)) chkReassignRemove.CheckState = CheckState.Unchecked;

                            if (iCAN_REASSIGN_SELF.Equals(1)) chkReassignSelf.CheckState = CheckState.Checked;
                            else if (iCAN_REASSIGN_SELF.Equals(2) || adr.Rows.Count == 0) chkReassignSelf.CheckState = CheckState.Indeterminate;
                            else if (iCAN_REASSIGN_SELF.Equals(0)) chkReassignSelf.CheckState = CheckState.Unchecked;

                            break;

                        //TIMELOGS
                        case 14:


                            // For function 14 the Create, Maintain and Remove boxes are set to
                            // Checked without reading any column, so the stored CAN_ADD, CAN_EDIT
                            // and CAN_DELETE values do not affect them. Release and the remaining
                            // boxes follow the usual mapping.
                            chkCreate.CheckState = CheckState.Checked;
                            chkMaintain.CheckState = CheckState.Checked;

                            if (iCAN_COMPLETE.Equals(1)) chkRelease.CheckState = CheckState.Checked;
                            else if (iCAN_COMPLETE.Equals(2) || adr.Rows.Count == 0) chkRelease.CheckState = CheckState.Indeterminate;
                            else if (iCAN_COMPLETE.Equals(0)) chkRelease.CheckState = CheckState.Unchecked;

                            chkRemove.CheckState = CheckState.Checked;


                            // Here chkStartWF stands for the task-code right rather than starting
                            // a workflow.
                            if (iCAN_MANAGE_TASKCODE.Equals(1)) chkStartWF.CheckState = CheckState.Checked;
                            else if (iCAN_MANAGE_TASKCODE.Equals(2) || adr.Rows.Count == 0) chkStartWF.CheckState = CheckState.Indeterminate;
                            else if (iCAN_MANAGE_TASKCODE.Equals(0)) chkStartWF.CheckState = CheckState.Unchecked;

                            // The same iAdminTLog value drives chkreassignresources and
                            // chkAdministerTimelogs, so both boxes get the same state whenever the
                            // value is 0, 1 or 2 or no row matched.
                            if (iAdminTLog.Equals(1)) chkreassignresources.CheckState = CheckState.Checked;
                            else if (iAdminTLog.Equals(2) || adr.Rows.Count == 0) chkreassignresources.CheckState = CheckState.Indeterminate;
                            else if (iAdminTLog.Equals(0)) chkreassignresources.CheckState = CheckState.Unchecked;
                            if (iAdminTLog.Equals(1)) chkAdministerTimelogs.CheckState = CheckState.Checked;
                            else if (iAdminTLog.Equals(2) || adr.Rows.Count == 0) chkAdministerTimelogs.CheckState = CheckState.Indeterminate;
                            else if (iAdminTLog.Equals(0)) chkAdministerTimelogs.CheckState = CheckState.Unchecked;



                            break;

                        // Function 16 shows create, maintain and remove, plus the view right in
                        // chkReportView; it has no Release box.
                        case 16:
                            if (iCAN_CREATE.Equals(1)) chkCreate.CheckState = CheckState.Checked;
                            else if (iCAN_CREATE.Equals(2) || adr.Rows.Count == 0) chkCreate.CheckState = CheckState.Indeterminate;
                            else if (iCAN_CREATE.Equals(0)) chkCreate.CheckState = CheckState.Unchecked;

                            if (iCAN_EDIT.Equals(1)) chkMaintain.CheckState = CheckState.Checked;
                            else if (iCAN_EDIT.Equals(2) || adr.Rows.Count == 0) chkMaintain.CheckState = CheckState.Indeterminate;
                            else if (iCAN_EDIT.Equals(0)) chkMaintain.CheckState = CheckState.Unchecked;

                            if (iCAN_VIEW.Equals(1)) chkReportView.CheckState = CheckState.Checked;
                            else if (iCAN_VIEW.Equals(2) || adr.Rows.Count == 0) chkReportView.CheckState = CheckState.Indeterminate;
                            else if (iCAN_VIEW.Equals(0)) chkReportView.CheckState = CheckState.Unchecked;

                            if (iCAN_DELETE.Equals(1)) chkRemove.CheckState = CheckState.Checked;
                            else if (iCAN_DELETE.Equals(2) || adr.Rows.Count == 0) chkRemove.CheckState = CheckState.Indeterminate;
                            else if (iCAN_DELETE.Equals(0)) chkRemove.CheckState = CheckState.Unchecked;

                            break;

                            
                        // Function 26 shows the four basic rights.
                        case 26:
                            if (iCAN_CREATE.Equals(1)) chkCreate.CheckState = CheckState.Checked;
                            else if (iCAN_CREATE.Equals(2) || adr.Rows.Count == 0) chkCreate.CheckState = CheckState.Indeterminate;
                            else if (iCAN_CREATE.Equals(0)) chkCreate.CheckState = CheckState.Unchecked;

                            if (iCAN_EDIT.Equals(1)) chkMaintain.CheckState = CheckState.Checked;
                            else if (iCAN_EDIT.Equals(2) || adr.Rows.Count == 0) chkMaintain.CheckState = CheckState.Indeterminate;
                            else if (iCAN_EDIT.Equals(0)) chkMaintain.CheckState = CheckState.Unchecked;

                            if (iCAN_COMPLETE.Equals(1)) chkRelease.CheckState = CheckState.Checked;
                            else if (iCAN_COMPLETE.Equals(2) || adr.Rows.Count == 0) chkRelease.CheckState = CheckState.Indeterminate;
                            else if (iCAN_COMPLETE.Equals(0)) chkRelease.CheckState = CheckState.Unchecked;

                            if (iCAN_DELETE.Equals(1)) chkRemove.CheckState = CheckState.Checked;
                            else if (iCAN_DELETE.Equals(2) || adr.Rows.Count == 0) chkRemove.CheckState = CheckState.Indeterminate;
                            else if (iCAN_DELETE.Equals(0)) chkRemove.CheckState = CheckState.Unchecked;


                            break;

                        // Function 27 shows only create and maintain, and its maintain value came
                        // from CAN_PUBLISH above.
                        case 27:
                            if (iCAN_CREATE.Equals(1)) chkCreate.CheckState = CheckState.Checked;
                            else if (iCAN_CREATE.Equals(2) || adr.Rows.Count == 0) chkCreate.CheckState = CheckState.Indeterminate;
                            else if (iCAN_CREATE.Equals(0)) chkCreate.CheckState = CheckState.Unchecked;

                            if (iCAN_EDIT.Equals(1)) chkMaintain.CheckState = CheckState.Checked;
                            else if (iCAN_EDIT.Equals(2) || adr.Rows.Count == 0) chkMaintain.CheckState = CheckState.Indeterminate;
                            else if (iCAN_EDIT.Equals(0)) chkMaintain.CheckState = CheckState.Unchecked;
                            break;

                        // Function 39 also shows view, submit, remove and release, using
                        // chkRedirect for CAN_VIEW and chkRegret for CAN_SUBMIT.
                        case 39:
                            if (iCAN_CREATE.Equals(1)) chkCreate.CheckState = CheckState.Checked;
                            else if (iCAN_CREATE.Equals(2) || adr.Rows.Count == 0) chkCreate.CheckState = CheckState.Indeterminate;
                            else if (iCAN_CREATE.Equals(0)) chkCreate.CheckState = CheckState.Unchecked;

                            if (iCAN_EDIT.Equals(1)) chkMaintain.CheckState = CheckState.Checked;
                            else if (iCAN_EDIT.Equals(2) || adr.Rows.Count == 0) chkMaintain.CheckState = CheckState.Indeterminate;
                            else if (iCAN_EDIT.Equals(0)) chkMaintain.CheckState = CheckState.Unchecked;

                            if (iCAN_VIEW.Equals(1)) chkRedirect.CheckState = CheckState.Checked;
                            else if (iCAN_VIEW.Equals(2) || adr.Rows.Count == 0) chkRedirect.CheckState = CheckState.Indeterminate;
                            else if (iCAN_VIEW.Equals(0)) chkRedirect.CheckState = CheckState.Unchecked;

                            // CAN_SUBMIT is read only when its column exists. Without it the value
                            // stays 0, and a matching row then clears chkRegret.
                            if (iCAN_SUBMIT.Equals(1)) chkRegret.CheckState = CheckState.Checked;
                            else if (iCAN_SUBMIT.Equals(2) || adr.Rows.Count == 0) chkRegret.CheckState = CheckState.Indeterminate;
                            else if (iCAN_SUBMIT.Equals(0)) chkRegret.CheckState = CheckState.Unchecked;

                            if (iCAN_DELETE.Equals(1)) chkRemove.CheckState = CheckState.Checked;
                            else if (iCAN_DELETE.Equals(2) || adr.Rows.Count == 0) chkRemove.CheckState = CheckState.Indeterminate;
                            else if (iCAN_DELETE.Equals(0)) chkRemove.CheckState = CheckState.Unchecked;

                            if (iCAN_COMPLETE.Equals(1)) chkRelease.CheckState = CheckState.Checked;
                            else if (iCAN_COMPLETE.Equals(2) || adr.Rows.Count == 0) chkRelease.CheckState = CheckState.Indeterminate;
                            else if (iCAN_COMPLETE.Equals(0)) chkRelease.CheckState = CheckState.Unchecked;
                            break;

                        // Function 40 sets the same boxes as function 39 except the Release box.
                        case 40:
                            if (iCAN_CREATE.Equals(1)) chkCreate.CheckState = CheckState.Checked;
                            else if (iCAN_CREATE.Equals(2) || adr.Rows.Count == 0) chkCreate.CheckState = CheckState.Indeterminate;
                            else if (iCAN_CREATE.Equals(0)) chkCreate.CheckState = CheckState.Unchecked;

                            if (iCAN_EDIT.Equals(1)) chkMaintain.CheckState = CheckState.Checked;
                            else if (iCAN_EDIT.Equals(2) || adr.Rows.Count == 0) chkMaintain.CheckState = CheckState.Indeterminate;
                            else if (iCAN_EDIT.Equals(0)) chkMaintain.CheckState = CheckState.Unchecked;

                            if (iCAN_VIEW.Equals(1)) chkRedirect.CheckState = CheckState.Checked;
                            else if (iCAN_VIEW.Equals(2) || adr.Rows.Count == 0) chkRedirect.CheckState = CheckState.Indeterminate;
                            else if (iCAN_VIEW.Equals(0)) chkRedirect.CheckState = CheckState.Unchecked;

                            if (iCAN_SUBMIT.Equals(1)) chkRegret.CheckState = CheckState.Checked;
                            else if (iCAN_SUBMIT.Equals(2) || adr.Rows.Count == 0) chkRegret.CheckState = CheckState.Indeterminate;
                            else if (iCAN_SUBMIT.Equals(0)) chkRegret.CheckState = CheckState.Unchecked;

                            if (iCAN_DELETE.Equals(1)) chkRemove.CheckState = CheckState.Checked;
                            else if (iCAN_DELETE.Equals(2) || adr.Rows.Count == 0) chkRemove.CheckState = CheckState.Indeterminate;
                            else if (iCAN_DELETE.Equals(0)) chkRemove.CheckState = CheckState.Unchecked;

                            break;

                        // Cost Control
                        case 54:
                            // Function 54 sets only the six cost boxes; chkCreate and the other
                            // basic boxes are not touched.
                            if (iCAN_EDIT_CST_BUDGET.Equals(1)) chkEditBudget.CheckState = CheckState.Checked;
                            else if (iCAN_EDIT_CST_BUDGET.Equals(2) || adr.Rows.Count == 0) chkEditBudget.CheckState = CheckState.Indeterminate;
                            else if (iCAN_EDIT_CST_BUDGET.Equals(0)) chkEditBudget.CheckState = CheckState.Unchecked;


                            if (iCAN_EDIT_CST_CMTMNT.Equals(1)) chkEditCommitment.CheckState = CheckState.Checked;
                            else if (iCAN_EDIT_CST_CMTMNT.Equals(2) || adr.Rows.Count == 0) chkEditCommitment.CheckState = CheckState.Indeterminate;
                            else if (iCAN_EDIT_CST_CMTMNT.Equals(0)) chkEditCommitment.CheckState = CheckState.Unchecked;

                            if (iCAN_EDIT_CST_CR.Equals(1)) chkEditCR.CheckState = CheckState.Checked;
                            else if (iCAN_EDIT_CST_CR.Equals(2) || adr.Rows.Count == 0) chkEditCR.CheckState = CheckState.Indeterminate;
                            else if (iCAN_EDIT_CST_CR.Equals(0)) chkEditCR.CheckState = CheckState.Unchecked;

                            if (iCAN_EDIT_CST_CHG_ORD.Equals(1)) chkEditCO.CheckState = CheckState.Checked;
                            else if (iCAN_EDIT_CST_CHG_ORD.Equals(2) || adr.Rows.Count == 0) chkEditCO.CheckState = CheckState.Indeterminate;
                            else if (iCAN_EDIT_CST_CHG_ORD.Equals(0)) chkEditCO.CheckState = CheckState.Unchecked;

                            if (iCAN_APPR_REJ_CST_CHG_ORD.Equals(1)) chkApproveRejectCO.CheckState = CheckState.Checked;
                            else if (iCAN_APPR_REJ_CST_CHG_ORD.Equals(2) || adr.Rows.Count == 0) chkApproveRejectCO.CheckState = CheckState.Indeterminate;
                            else if (iCAN_APPR_REJ_CST_CHG_ORD.Equals(0)) chkApproveRejectCO.CheckState = CheckState.Unchecked;

                            // chkViewCst follows the CAN_VIEW column of the matching row.
                            if (iCAN_VIEW_CST.Equals(1)) chkViewCst.CheckState = CheckState.Checked;
                            else if (iCAN_VIEW_CST.Equals(2) || adr.Rows.Count == 0) chkViewCst.CheckState = CheckState.Indeterminate;
                            else if (iCAN_VIEW_CST.Equals(0)) chkViewCst.CheckState = CheckState.Unchecked;
                            break;

                        case 65:

                            // Function 65 shows replace, add-to-wrench and share, each from a
                            // column that is read only when present.
                            if (iCAN_REPLACE.Equals(1)) chkReplace.CheckState = CheckState.Checked;
                            else if (iCAN_REPLACE.Equals(2) || adr.Rows.Count == 0) chkReplace.CheckState = CheckState.Indeterminate;
                            else if (iCAN_REPLACE.Equals(0)) chkReplace.CheckState = CheckState.Unchecked;

                            if (iCAN_ADD_TO_WRENCH.Equals(1)) chkAddToWrench.CheckState = CheckState.Checked;
                            else if (iCAN_ADD_TO_WRENCH.Equals(2) || adr.Rows.Count == 0) chkAddToWrench.CheckState = CheckState.Indeterminate;
                            else if (iCAN_ADD_TO_WRENCH.Equals(0)) chkAddToWrench.CheckState = CheckState.Unchecked;

                            if (iCAN_SHARE.Equals(1)) chkShare.CheckState = CheckState.Checked;
                            else if (iCAN_SHARE.Equals(2) || adr.Rows.Count == 0) chkShare.CheckState = CheckState.Indeterminate;
                            else if (iCAN_SHARE.Equals(0)) chkShare.CheckState = CheckState.Unchecked;
                            break;

                        //Risk Security
                        case 72:
                            // Function 72 shows its CAN_EDIT value on chkManageRisk alone.
                            if (iCAN_EDIT.Equals(1)) chkManageRisk.CheckState = CheckState.Checked;
                            else if (iCAN_EDIT.Equals(2) || adr.Rows.Count == 0) chkManageRisk.CheckState = CheckState.Indeterminate;
                            else if (iCAN_EDIT.Equals(0)) chkManageRisk.CheckState = CheckState.Unchecked;
                            break;

                        case 86:
                            // Function 86 shows only the session-administration right, which stays
                            // 0 when the CAN_ADMIN_SESSION column is absent.
                            if (iCAN_ADMIN_SESSION.Equals(1)) chkAdministerSession.CheckState = CheckState.Checked;
                            else if (iCAN_ADMIN_SESSION.Equals(2) || adr.Rows.Count == 0) chkAdministerSession.CheckState = CheckState.Indeterminate;
                            else if (iCAN_ADMIN_SESSION.Equals(0)) chkAdministerSession.CheckState = CheckState.Unchecked;
                            break;

                        //Tender
                        case TENDOR_MODULE_ID:
                            // The tender case is keyed by the constant TENDOR_MODULE_ID, the same
                            // constant that routed CAN_VIEW into iCAN_VIEW_TENDER above. It sets
                            // maintain, remove, create, view, publish, obsolete and revise.
                            if (iCAN_EDIT.Equals(1)) chkMaintain.CheckState = CheckState.Checked;
                            else if (iCAN_EDIT.Equals(2) || adr.Rows.Count == 0) chkMaintain.CheckState = CheckState.Indeterminate;
                            else if (iCAN_EDIT.Equals(0)) chkMaintain.CheckState = CheckState.Unchecked;

                            if (iCAN_DELETE.Equals(1)) chkRemove.CheckState = CheckState.Checked;
                            else if (iCAN_DELETE.Equals(2) || adr.Rows.Count == 0) chkRemove.CheckState = CheckState.Indeterminate;
                            else if (iCAN_DELETE.Equals(0)) chkRemove.CheckState = CheckState.Unchecked;

                            if (iCAN_CREATE.Equals(1)) chkCreate.CheckState = CheckState.Checked;
                            else if (iCAN_CREATE.Equals(2) || adr.Rows.Count == 0) chkCreate.CheckState = CheckState.Indeterminate;
                            else if (iCAN_CREATE.Equals(0)) chkCreate.CheckState = CheckState.Unchecked;

                            if (iCAN_VIEW_TENDER.Equals(1)) chkTendorView.CheckState = CheckState.Checked;
                            else if (iCAN_VIEW_TENDER.Equals(2) || adr.Rows.Count == 0) chkTendorView.CheckState = CheckState.Indeterminate;
                            else if (iCAN_VIEW_TENDER.Equals(0)) chkTendorView.CheckState = CheckState.Unchecked;

                            if (iCAN_PUBLISH.Equals(1)) chkPublish.CheckState = CheckState.Checked;
                            else if (iCAN_PUBLISH.Equals(2) || adr.Rows.Count == 0) chkPublish.CheckState = CheckState.Indeterminate;
                            else if (iCAN_PUBLISH.Equals(0)) chkPublish.CheckState = CheckState.Unchecked;

                            // CAN_OBSOLETE and CAN_REVISE are shown only in this case.
                            if (iCAN_OBSOLETE.Equals(1)) chkObsolete.CheckState = CheckState.Checked;
                            else if (iCAN_OBSOLETE.Equals(2) || adr.Rows.Count == 0) chkObsolete.CheckState = CheckState.Indeterminate;
                            else if (iCAN_OBSOLETE.Equals(0)) chkObsolete.CheckState = CheckState.Unchecked;

                            if (iCAN_REVISE.Equals(1)) chkRevise.CheckState = CheckState.Checked;
                            else if (iCAN_REVISE.Equals(2) || adr.Rows.Count == 0) chkRevise.CheckState = CheckState.Indeterminate;
                            else if (iCAN_REVISE.Equals(0)) chkRevise.CheckState = CheckState.Unchecked;

                            break;
                    }
                }
            }
            catch (Exception errCall)
            {
                // Logging has its own try block, so a failure inside ErrorLog does not stop the
                // message box below from showing the original error.
                try
                {
                    // The log receives the full ToString text of the exception, with its stack
                    // trace, while the user sees only its Message.
                    oTools.ErrorLog(errCall.ToString(), errCall.Message, "", this.Name, "Security");
                }
                catch (Exception err)
                { }
                // Failures from the schema call, the fetches, number parsing and missing columns
                // all end here.
                MessageBox.Show(errCall.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                functionReturnValue = -1;
            }
            // Reached after normal completion or the catch block, and returns -1 as every early
            // return above does.
            return functionReturnValue;
        }
    }
}
