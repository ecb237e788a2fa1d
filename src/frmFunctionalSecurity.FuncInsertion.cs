/*
 * Builds and runs one INSERT that records which permissions a user group, or a single user, has
 * for the function selected in a tree list. Each public method reads the selected function's
 * FUNC_DESCR and picks the column list that matches it. It fills the values from permission fields
 * on the form and passes a one-element statement array to oTools.ExecuteSQL. Before building the
 * statement, each method calls its own checkbox routine, and both escape text through fEscapeSql.
 * The group path writes SEC_MODULE_USER_GRP keyed by GROUP_CODE, and the user path writes
 * SEC_MODULE_USER keyed by LOGIN_NAME; both return the row count, or -1 when an exception is
 * caught.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace WSecurity
{
    public partial class frmFunctionalSecurity : Form
    {
        //*********************************USER GROUP Function security*************************
        public int fUserGroupFuncInsertion()
        {
            // Starts at -1 so that any exception thrown before ExecuteSQL returns, including one
            // from reading the selected rows, gives the caller -1 rather than a row count.
            int iRowsAffected = -1;
            string sMessage = "";
            // Has one slot only, because exactly one INSERT is built per call and the chosen
            // branch fills it. If FUNC_DESCR matches no branch, the slot is still null when the
            // array is passed to ExecuteSQL.
            string[] arrStmts = new string[1];
            // Passed by reference to ExecuteSQL; this method does not read its contents
            // afterwards.
            string[] arrRData = new string[1];

            try
            {
                // Escaped once here, then reused inside every branch's quoted N'...' literal for
                // LAST_EDITED_BY.
                string sCreatedBy = fEscapeSql(oTools.LoginName);
                // Placed between quotes as LAST_EDITED_ON without passing through fEscapeSql.
                string sLastupdatedOn = fGetDate();
                // Runs before any branch reads iCreate, iManage and the other group permission
                // fields, so whatever it does to the form is in place when those values are
                // concatenated.
                fInsertCheckBoxValuesUserGrpSec();

                // Matching is exact and case-sensitive against the first selected function's
                // description. Convert.ToString turns a null or DBNull cell into an empty string,
                // which matches no branch. The branches differ in their column lists and in the
                // FUNC_ID literal written before MODULE_ID -1 and IS_MODIFIED 0.
                if (Convert.ToString(xtlListOfFunctions.Selection[0]["FUNC_DESCR"]).Equals("Work Break Down Structure"))
                {
                    // Pairs seventeen columns in order with seventeen values. For example, with
                    // group code O'NEIL and every permission field at 1, VALUES becomes
                    // N'O''NEIL', then the login and date literals, then eleven 1s, then 6,-1,0. A
                    // new column needs its value inserted at the same position.
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER_GRP (USER_GROUP_ID,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, CAN_EDIT,CAN_COMPLETE,CAN_DELETE,CAN_START_WORKFLOW,CAN_REASSIGN_RESOURCES,CAN_REASSIGN_ADD,CAN_REASSIGN_REMOVE,CAN_REASSIGN_SELF,CAN_BYPASS,CAN_REDIRECT,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
                                   "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUserGroups.Selection[0]["GROUP_CODE"]).Trim()) + "', N'" + sCreatedBy +
        "', N'" + sLastupdatedOn + "'," + iCreate.ToString() +
        "," + iManage.ToString() + "," + iApprove.ToString() +
        "," + iRemove.ToString() + "," + iStartWF.ToString() +
        "," + ireassignuser.ToString() + "," + ireassignAdd.ToString() +
        "," + ireassignRemove.ToString() + "," + ireassignUserSelf.ToString() +
        "," + iBypass.ToString() + "," + iRedirect.ToString() +
        "," + 6.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlListOfFunctions.Selection[0]["FUNC_DESCR"]).Equals("Document Transmittal"))
                {
                    // Names only the four basic flags. The workflow, reassign, bypass and redirect
                    // columns are left out of this INSERT, so they take whatever the table
                    // supplies for omitted columns.
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER_GRP (USER_GROUP_ID,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, CAN_EDIT,CAN_COMPLETE,CAN_DELETE,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
                "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUserGroups.Selection[0]["GROUP_CODE"]).Trim()) + "', N'" + sCreatedBy +
    "', N'" + sLastupdatedOn + "'," + iCreate.ToString() +
    "," + iManage.ToString() + "," + iApprove.ToString() +
    "," + iRemove.ToString() + "," + 13.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlListOfFunctions.Selection[0]["FUNC_DESCR"]).Equals("MOM"))
                {
                    // Has the same shape as the Document Transmittal branch and differs only in
                    // the FUNC_ID literal 9.
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER_GRP (USER_GROUP_ID,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, CAN_EDIT,CAN_COMPLETE,CAN_DELETE,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
                "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUserGroups.Selection[0]["GROUP_CODE"]).Trim()) + "', N'" + sCreatedBy +
    "', N'" + sLastupdatedOn + "'," + iCreate.ToString() +
    "," + iManage.ToString() + "," + iApprove.ToString() +
    "," + iRemove.ToString() + "," + 9.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlListOfFunctions.Selection[0]["FUNC_DESCR"]).Equals("CP"))
                {
                    // Uses the same seventeen columns as the Work Break Down Structure branch,
                    // with FUNC_ID 3.
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER_GRP (USER_GROUP_ID,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, CAN_EDIT,CAN_COMPLETE,CAN_DELETE,CAN_START_WORKFLOW,CAN_REASSIGN_RESOURCES,CAN_REASSIGN_ADD,CAN_REASSIGN_REMOVE,CAN_REASSIGN_SELF,CAN_BYPASS,CAN_REDIRECT,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
                "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUserGroups.Selection[0]["GROUP_CODE"]).Trim()) + "', N'" + sCreatedBy +
    "', N'" + sLastupdatedOn + "'," + iCreate.ToString() +
    "," + iManage.ToString() + "," + iApprove.ToString() +
    "," + iRemove.ToString() + "," + iStartWF.ToString() +
    "," + ireassignuser.ToString() + "," + ireassignAdd.ToString() +
    "," + ireassignRemove.ToString() + "," + ireassignUserSelf.ToString() +
    "," + iBypass.ToString() + "," + iRedirect.ToString() +
    "," + 3.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlListOfFunctions.Selection[0]["FUNC_DESCR"]).Equals("CN"))
                {
                    // Identical to the CP branch except for FUNC_ID 4.
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER_GRP (USER_GROUP_ID,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, CAN_EDIT,CAN_COMPLETE,CAN_DELETE,CAN_START_WORKFLOW,CAN_REASSIGN_RESOURCES,CAN_REASSIGN_ADD,CAN_REASSIGN_REMOVE,CAN_REASSIGN_SELF,CAN_BYPASS,CAN_REDIRECT,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
               "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUserGroups.Selection[0]["GROUP_CODE"]).Trim()) + "', N'" + sCreatedBy +
   "', N'" + sLastupdatedOn + "'," + iCreate.ToString() +
   "," + iManage.ToString() + "," + iApprove.ToString() +
   "," + iRemove.ToString() + "," + iStartWF.ToString() +
   "," + ireassignuser.ToString() + "," + ireassignAdd.ToString() +
   "," + ireassignRemove.ToString() + "," + ireassignUserSelf.ToString() +
   "," + iBypass.ToString() + "," + iRedirect.ToString() +
   "," + 4.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlListOfFunctions.Selection[0]["FUNC_DESCR"]).Equals("Workflow"))
                {
                    // The only group branch that writes CAN_REGRET, giving eighteen columns.
                    // iRegret sits between iRedirect and the FUNC_ID literal 12 to keep values
                    // aligned with columns.
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER_GRP (USER_GROUP_ID,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, CAN_EDIT,CAN_COMPLETE,CAN_DELETE,CAN_START_WORKFLOW,CAN_REASSIGN_RESOURCES,CAN_REASSIGN_ADD,CAN_REASSIGN_REMOVE,CAN_REASSIGN_SELF,CAN_BYPASS,CAN_REDIRECT,CAN_REGRET ,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
               "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUserGroups.Selection[0]["GROUP_CODE"]).Trim()) + "', N'" + sCreatedBy +
   "', N'" + sLastupdatedOn + "'," + iCreate.ToString() +
   "," + iManage.ToString() + "," + iApprove.ToString() +
   "," + iRemove.ToString() + "," + iStartWF.ToString() +
   "," + ireassignuser.ToString() + "," + ireassignAdd.ToString() +
   "," + ireassignRemove.ToString() + "," + ireassignUserSelf.ToString() +
   "," + iBypass.ToString() + "," + iRedirect.ToString() +
     "," + iRegret.ToString() +
   "," + 12.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlListOfFunctions.Selection[0]["FUNC_DESCR"]).Equals("TimeSheet"))
                {
                    // CAN_MANAGE_TASKCODE is filled from iStartWF, the fifth value, so anything
                    // that changes iStartWF also changes this column for TimeSheet rows.
                    arrStmts[0] = " INSERT INTO SEC_MODULE_USER_GRP (USER_GROUP_ID,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, CAN_EDIT,CAN_COMPLETE,CAN_DELETE,CAN_MANAGE_TASKCODE,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
              "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUserGroups.Selection[0]["GROUP_CODE"]).Trim()) + "', N'" + sCreatedBy +
  "', N'" + sLastupdatedOn + "'," + iCreate.ToString() +
  "," + iManage.ToString() + "," + iApprove.ToString() +
  "," + iRemove.ToString() + "," + iStartWF.ToString() +
  "," + 14.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlListOfFunctions.Selection[0]["FUNC_DESCR"]).Equals("Report"))
                {
                    // The third flag column here is CAN_VIEW, filled from iView, where most other
                    // branches write CAN_COMPLETE from iApprove.
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER_GRP (USER_GROUP_ID,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, CAN_EDIT,CAN_VIEW,CAN_DELETE,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
              "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUserGroups.Selection[0]["GROUP_CODE"]).Trim()) + "', N'" + sCreatedBy +
  "', N'" + sLastupdatedOn + "'," + iCreate.ToString() +
  "," + iManage.ToString() + "," + iView.ToString() +
  "," + iRemove.ToString() + "," + 16.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlListOfFunctions.Selection[0]["FUNC_DESCR"]).Equals("Factory Order"))
                {
                    // Writes the same four basic flags as Document Transmittal, with FUNC_ID 26.
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER_GRP (USER_GROUP_ID,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, CAN_EDIT,CAN_COMPLETE,CAN_DELETE,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
           "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUserGroups.Selection[0]["GROUP_CODE"]).Trim()) + "', N'" + sCreatedBy +
"', N'" + sLastupdatedOn + "'," + iCreate.ToString() +
"," + iManage.ToString() + "," + iApprove.ToString() +
"," + iRemove.ToString() + "," + 26.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlListOfFunctions.Selection[0]["FUNC_DESCR"]).Equals("Smart Folders"))
                {
                    // Writes only CAN_ADD from iCreate, plus the key, the audit columns and
                    // FUNC_ID 27.
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER_GRP (USER_GROUP_ID,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, FUNC_ID, MODULE_ID, IS_MODIFIED)" +
            "VALUES ( N'" + fEscapeSql(Convert.ToString(xtlUserGroups.Selection[0]["GROUP_CODE"]).Trim()) + "', N'" + sCreatedBy +
"', N'" + sLastupdatedOn + "'," + iCreate.ToString() +
"," + 27.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlListOfFunctions.Selection[0]["FUNC_DESCR"]).Equals("File Manager"))
                {
                    // Uses a separate set of fields, iReplace, iAddToWrench and iShare, and none
                    // of the add, edit or delete flags; FUNC_ID is 65.
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER_GRP (USER_GROUP_ID,LAST_EDITED_BY,LAST_EDITED_ON, CAN_REPLACE, CAN_ADD_TO_WRENCH,CAN_SHARE,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
            "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUserGroups.Selection[0]["GROUP_CODE"]).Trim()) + "', N'" + sCreatedBy +
"', N'" + sLastupdatedOn + "'," + iReplace.ToString() +
"," + iAddToWrench.ToString() + "," + iShare.ToString() +
 "," + 65.ToString() + ",-1,0)";
                }

                // Runs against the Native connection. The count returned here is what this method
                // returns, and sMessage is filled by reference for the message below.
                iRowsAffected = oTools.ExecuteSQL(oTools.Native, arrStmts, ref arrRData, ref sMessage);

                // Exactly one inserted row counts as success. Zero or any other count shows the
                // message text ExecuteSQL produced, but the count is still returned unchanged.
                if (iRowsAffected != 1)
                {
                    MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                // The logging call has its own empty catch, so a failure while logging cannot stop
                // the user from seeing the original error below.
                try
                {
                    // Logs the full exception text together with the form name and the Security
                    // category.
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Security");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            // Returns -1 after a caught exception; otherwise it returns the ExecuteSQL count, even
            // when that count was reported as a failure.
            return iRowsAffected;
        }
        //*********************************USER Function security*************************
        public int fUserFuncInsertion()
        {
            // Mirrors the group method for one login, using the same function descriptions and
            // FUNC_ID literals. The values come from the iU-prefixed fields, read after
            // fInsertCheckBoxValuesUserSec runs.
            int iRowsAffected = -1;
            string sMessage = "";
            string[] arrStmts = new string[1];
            string[] arrRData = new string[1];

            try
            {
                string sCreatedBy = fEscapeSql(oTools.LoginName);
                string sLastupdatedOn = fGetDate();
                // Must run before the branches read iUCreate and the other user permission fields.
                fInsertCheckBoxValuesUserSec();

                // Reads xtlFunction and xtlUser rather than the group tree lists, so this method
                // depends on a separate pair of selections.
                if (Convert.ToString(xtlFunction.Selection[0]["FUNC_DESCR"]).Equals("Work Break Down Structure"))
                {
                    // The key is LOGIN_NAME, trimmed and then escaped. Otherwise the column order
                    // matches the group Work Break Down Structure insert, with FUNC_ID 6.
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER (LOGIN_NAME,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, CAN_EDIT,CAN_COMPLETE,CAN_DELETE,CAN_START_WORKFLOW,CAN_REASSIGN_RESOURCES,CAN_REASSIGN_ADD,CAN_REASSIGN_REMOVE,CAN_REASSIGN_SELF,CAN_BYPASS,CAN_REDIRECT,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
                "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUser.Selection[0]["LOGIN_NAME"]).Trim()) + "', N'" + sCreatedBy +
    "', N'" + sLastupdatedOn + "'," + iUCreate.ToString() +
    "," + iUManage.ToString() + "," + iUApprove.ToString() +
    "," + iURemove.ToString() + "," + iUStartWF.ToString() +
    "," + iUreassignuser.ToString() + "," + iUreassignAdduser.ToString() +
    "," + iUreassignRemoveuser.ToString() + "," + iUreassignSelf.ToString() +
    "," + iUbypass.ToString() + "," + iURedirect.ToString() +
    "," + 6.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlFunction.Selection[0]["FUNC_DESCR"]).Equals("Document Transmittal"))
                {
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER (LOGIN_NAME,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, CAN_EDIT,CAN_COMPLETE,CAN_DELETE,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
                "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUser.Selection[0]["LOGIN_NAME"]).Trim()) + "', N'" + sCreatedBy +
    "', N'" + sLastupdatedOn + "'," + iUCreate.ToString() +
    "," + iUManage.ToString() + "," + iUApprove.ToString() +
    "," + iURemove.ToString() + "," + 13.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlFunction.Selection[0]["FUNC_DESCR"]).Equals("MOM"))
                {
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER (LOGIN_NAME,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, CAN_EDIT,CAN_COMPLETE,CAN_DELETE,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
                "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUser.Selection[0]["LOGIN_NAME"]).Trim()) + "', N'" + sCreatedBy +
    "', N'" + sLastupdatedOn + "'," + iUCreate.ToString() +
    "," + iUManage.ToString() + "," + iUApprove.ToString() +
    "," + iURemove.ToString() + "," + 9.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlFunction.Selection[0]["FUNC_DESCR"]).Equals("CP"))
                {
                    // The column list is split across two literals. The comma after
                    // CAN_START_WORKFLOW at the end of the first literal joins them, so edits must
                    // keep it.
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER (LOGIN_NAME,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, CAN_EDIT,CAN_COMPLETE,CAN_DELETE,CAN_START_WORKFLOW," +
                "CAN_REASSIGN_RESOURCES,CAN_REASSIGN_ADD,CAN_REASSIGN_REMOVE,CAN_REASSIGN_SELF,CAN_BYPASS,CAN_REDIRECT,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
                "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUser.Selection[0]["LOGIN_NAME"]).Trim()) + "', N'" + sCreatedBy +
    "', N'" + sLastupdatedOn + "'," + iUCreate.ToString() +
    "," + iUManage.ToString() + "," + iUApprove.ToString() +
    "," + iURemove.ToString() + "," + iUStartWF.ToString() +
    "," + iUreassignuser.ToString() + "," + iUreassignAdduser.ToString() +
    "," + iUreassignRemoveuser.ToString() + "," + iUreassignSelf.ToString() +
    "," + iUbypass.ToString() + "," + iURedirect.ToString() +
    "," + 3.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlFunction.Selection[0]["FUNC_DESCR"]).Equals("CN"))
                {
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER (LOGIN_NAME,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, CAN_EDIT,CAN_COMPLETE,CAN_DELETE,CAN_START_WORKFLOW," +
                 "CAN_REASSIGN_RESOURCES,CAN_REASSIGN_ADD,CAN_REASSIGN_REMOVE,CAN_REASSIGN_SELF,CAN_BYPASS,CAN_REDIRECT,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
                 "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUser.Selection[0]["LOGIN_NAME"]).Trim()) + "', N'" + sCreatedBy +
     "', N'" + sLastupdatedOn + "'," + iUCreate.ToString() +
     "," + iUManage.ToString() + "," + iUApprove.ToString() +
     "," + iURemove.ToString() + "," + iUStartWF.ToString() +
     "," + iUreassignuser.ToString() + "," + iUreassignAdduser.ToString() +
     "," + iUreassignRemoveuser.ToString() + "," + iUreassignSelf.ToString() +
     "," + iUbypass.ToString() + "," + iURedirect.ToString() +
     "," + 4.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlFunction.Selection[0]["FUNC_DESCR"]).Equals("Workflow"))
                {
                    // Uses eighteen columns, with CAN_REGRET filled from iURegret, matching the
                    // group Workflow insert.
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER (LOGIN_NAME,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, CAN_EDIT,CAN_COMPLETE,CAN_DELETE,CAN_START_WORKFLOW," +
                "CAN_REASSIGN_RESOURCES,CAN_REASSIGN_ADD,CAN_REASSIGN_REMOVE,CAN_REASSIGN_SELF,CAN_BYPASS,CAN_REDIRECT,CAN_REGRET,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
                 "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUser.Selection[0]["LOGIN_NAME"]).Trim()) + "', N'" + sCreatedBy +
     "', N'" + sLastupdatedOn + "'," + iUCreate.ToString() +
     "," + iUManage.ToString() + "," + iUApprove.ToString() +
     "," + iURemove.ToString() + "," + iUStartWF.ToString() +
     "," + iUreassignuser.ToString() + "," + iUreassignAdduser.ToString() +
     "," + iUreassignRemoveuser.ToString() + "," + iUreassignSelf.ToString() +
     "," + iUbypass.ToString() + "," + iURedirect.ToString() +
     "," + iURegret.ToString() +
     "," + 12.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlFunction.Selection[0]["FUNC_DESCR"]).Equals("TimeSheet"))
                {
                    // Unlike the group TimeSheet insert, this one appends CAN_ADMIN_TIME_LOGS
                    // after IS_MODIFIED, so its value iUreassignuser comes after ,-1,0 in VALUES.
                    // CAN_MANAGE_TASKCODE again takes the fifth value, here iUStartWF.
                    arrStmts[0] = " INSERT INTO SEC_MODULE_USER (LOGIN_NAME,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, CAN_EDIT,CAN_COMPLETE,CAN_DELETE,CAN_MANAGE_TASKCODE,FUNC_ID,MODULE_ID,IS_MODIFIED,CAN_ADMIN_TIME_LOGS)" +
                "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUser.Selection[0]["LOGIN_NAME"]).Trim()) + "', N'" + sCreatedBy +
    "', N'" + sLastupdatedOn + "'," + iUCreate.ToString() +
    "," + iUManage.ToString() + "," + iUApprove.ToString() +
    "," + iURemove.ToString() + "," + iUStartWF.ToString() +
    "," + 14.ToString() + ",-1,0," + iUreassignuser.ToString() + ")";
                }
                else if (Convert.ToString(xtlFunction.Selection[0]["FUNC_DESCR"]).Equals("Report"))
                {
                    // CAN_VIEW is filled from iUView, as in the group Report insert.
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER (LOGIN_NAME,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, CAN_EDIT,CAN_VIEW,CAN_DELETE,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
                "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUser.Selection[0]["LOGIN_NAME"]).Trim()) + "', N'" + sCreatedBy +
    "', N'" + sLastupdatedOn + "'," + iUCreate.ToString() +
    "," + iUManage.ToString() + "," + iUView.ToString() +
    "," + iURemove.ToString() + "," + 16.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlFunction.Selection[0]["FUNC_DESCR"]).Equals("Factory Order"))
                {
                    // Writes the same four basic flags as the user Document Transmittal insert,
                    // with FUNC_ID 26.
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER (LOGIN_NAME,LAST_EDITED_BY,LAST_EDITED_ON, CAN_ADD, CAN_EDIT,CAN_COMPLETE,CAN_DELETE,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
                "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUser.Selection[0]["LOGIN_NAME"]).Trim()) + "', N'" + sCreatedBy +
    "', N'" + sLastupdatedOn + "'," + iUCreate.ToString() +
    "," + iUManage.ToString() + "," + iUApprove.ToString() +
    "," + iURemove.ToString() + "," + 26.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlFunction.Selection[0]["FUNC_DESCR"]).Equals("Smart Folders"))
                {
                    // Writes only CAN_ADD from iUCreate, with FUNC_ID 27.
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER (LOGIN_NAME,LAST_EDITED_BY,LAST_EDITED_ON,CAN_ADD, FUNC_ID,MODULE_ID,IS_MODIFIED)" +
                "VALUES ( N'" + fEscapeSql(Convert.ToString(xtlUser.Selection[0]["LOGIN_NAME"]).Trim()) + "', N'" + sCreatedBy +
    "', N'" + sLastupdatedOn + "'," + iUCreate.ToString() +
    "," + 27.ToString() + ",-1,0)";
                }
                else if (Convert.ToString(xtlFunction.Selection[0]["FUNC_DESCR"]).Equals("File Manager"))
                {
                    // Writes the File Manager flags from iUReplace, iUAddtoWrench and iUShare,
                    // with FUNC_ID 65 and no add, edit or delete columns.
                    arrStmts[0] = "INSERT INTO SEC_MODULE_USER (LOGIN_NAME,LAST_EDITED_BY,LAST_EDITED_ON, CAN_REPLACE, CAN_ADD_TO_WRENCH,CAN_SHARE,FUNC_ID,MODULE_ID,IS_MODIFIED)" +
                "VALUES( N'" + fEscapeSql(Convert.ToString(xtlUser.Selection[0]["LOGIN_NAME"]).Trim()) + "', N'" + sCreatedBy +
    "', N'" + sLastupdatedOn + "'," + iUReplace.ToString() +
    "," + iUAddtoWrench.ToString() + "," + iUShare.ToString() +
     "," + 65.ToString() + ",-1,0)";
                }
                // Execution and the single-row success check work exactly as in the group method.
                iRowsAffected = oTools.ExecuteSQL(oTools.Native, arrStmts, ref arrRData, ref sMessage);

                if (iRowsAffected != 1)
                {
                    MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // Uses the same log call as the group method, so errors from both paths are
                    // filed under the Security category with this form's name.
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Security");
                }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

            // Returns -1 on a caught exception; otherwise it returns the ExecuteSQL count.
            return iRowsAffected;
        }

        private static string fEscapeSql(string sValue)
        {
            // Doubles each single quote so the value can sit inside the N'...' literals built
            // above: O'NEIL becomes O''NEIL, and no other character is changed. A null input
            // returns null, and C# concatenation treats that null as an empty string, so the
            // literal becomes N''.
            return sValue == null ? null : sValue.Replace("'", "''");
        }
    }
}
