/*
 * Saves the permission flags chosen on the functional-security form into SEC_MODULE_USER_GRP for a
 * user group, or into SEC_MODULE_USER for a single login. Each save method first calls a checkbox
 * helper, then switches on the description of the first selected function. That choice decides
 * which permission columns get written. The method builds one UPDATE statement into a one-element
 * array and runs it through oTools.ExecuteSQL. The group save reads the form's i* permission
 * fields and the user save reads the iU* fields, and both limit the update to rows with
 * MODULE_ID=-1. Each returns 1 on success, ExecuteSQL's own code when that is not 1, and -1 when
 * an exception escapes before ExecuteSQL returns, with a warning box shown on both failure paths.
 */
namespace WSecurity
{
    using System;
    using System.Windows.Forms;

    public partial class frmFunctionalSecurity :Form
    {
        #region All Private Methods....

        /// <summary>
        /// Writes the current group permission fields onto the SEC_MODULE_USER_GRP row that matches
        /// the first selected function and the first selected user group. The function's
        /// description picks which columns appear in the SET list, so columns outside the matched
        /// case keep their stored values.
        /// </summary>
        public int fUserGroupFuncUpdation()
        {
            // Starts at -1 so that an exception thrown before ExecuteSQL assigns a result returns
            // -1 from the catch block.
            int iRetval = -1;
            string sErrorMsg = "";
            string sLoginName, sAuditStamp;
            // ExecuteSQL takes the statements as an array and the output by ref, so both are
            // single-slot arrays even though only one statement is ever built here.
            string[] arrOut = new string[1];
            string[] arrStrQuery = new string[1];
            try
            {
                sLoginName = oTools.LoginName;
                sAuditStamp = fGetDate();
                // Runs before the switch, so every statement below uses whatever values the
                // permission fields hold after this call returns.
                fInsertCheckBoxValuesUserGrpSec();

                // Matches the untrimmed FUNC_DESCR text exactly and case-sensitively, while
                // FUNC_ID and GROUP_CODE are trimmed further down. A description with a trailing
                // space or different casing matches no case and leaves arrStrQuery[0] null, and
                // that array is still passed to ExecuteSQL. An empty selection makes Selection[0]
                // throw, which the catch turns into a -1 return.
                switch (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString())
                {
                    case "Work Break Down Structure":
                        // Writes the full workflow column set, from CAN_ADD through CAN_REDIRECT.
                        // With iCreate=1 and iManage=0 the SET list begins "CAN_ADD =1, CAN_EDIT
                        // =0, ". FUNC_ID and GROUP_CODE are placed without quotes, so both compare
                        // as numeric literals.
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER_GRP SET " +
                                         "CAN_ADD =" + iCreate.ToString() + ", " +
                                         "CAN_EDIT =" + iManage.ToString() + ", " +
                                         "CAN_COMPLETE =" + iApprove.ToString() + "," +
                                         "CAN_DELETE =" + iRemove.ToString() + "," +
                                         "CAN_START_WORKFLOW=" + iStartWF.ToString() + "," +
                                         "CAN_REASSIGN_RESOURCES=" + ireassignuser.ToString() + "," +
                                         "CAN_REASSIGN_ADD=" + ireassignAdd.ToString() + "," +
                                         "CAN_REASSIGN_REMOVE=" + ireassignRemove.ToString() + "," +
                                         "CAN_REASSIGN_SELF=" + ireassignUserSelf.ToString() + "," +
                                         "CAN_BYPASS=" + iBypass.ToString() + "," +
                                         "CAN_REDIRECT=" + iRedirect.ToString() +
                                         " WHERE FUNC_ID=" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND USER_GROUP_ID=" + xtlUserGroups.Selection[0]["GROUP_CODE"].ToString().Trim() +
                                         " AND MODULE_ID=-1";
                        break;
                    // These two descriptions fall through to one statement that writes only the
                    // four basic columns: add, edit, complete and delete.
                    case "Document Transmittal":
                    case "MOM":
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER_GRP SET " +
                                         "CAN_ADD =" + iCreate.ToString() + ", " +
                                         "CAN_EDIT =" + iManage.ToString() + ", " +
                                         "CAN_COMPLETE =" + iApprove.ToString() + "," +
                                         "CAN_DELETE =" + iRemove.ToString() +
                                         " WHERE FUNC_ID=" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND USER_GROUP_ID=" + xtlUserGroups.Selection[0]["GROUP_CODE"].ToString().Trim() +
                                         " AND MODULE_ID=-1";
                        break;
                    // Writes the same column set as the Work Break Down Structure case.
                    case "CP":
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER_GRP SET " +
                                         "CAN_ADD =" + iCreate.ToString() + ", " +
                                         "CAN_EDIT =" + iManage.ToString() + ", " +
                                         "CAN_COMPLETE =" + iApprove.ToString() + "," +
                                         "CAN_DELETE =" + iRemove.ToString() + "," +
                                         "CAN_START_WORKFLOW=" + iStartWF.ToString() + "," +
                                         "CAN_REASSIGN_RESOURCES=" + ireassignuser.ToString() + "," +
                                         "CAN_REASSIGN_ADD=" + ireassignAdd.ToString() + "," +
                                         "CAN_REASSIGN_REMOVE=" + ireassignRemove.ToString() + "," +
                                         "CAN_REASSIGN_SELF=" + ireassignUserSelf.ToString() + "," +
                                         "CAN_BYPASS=" + iBypass.ToString() + "," +
                                         "CAN_REDIRECT=" + iRedirect.ToString() +
                                         " WHERE FUNC_ID=" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND USER_GROUP_ID=" + xtlUserGroups.Selection[0]["GROUP_CODE"].ToString().Trim() +
                                         " AND MODULE_ID=-1";
                        break;
                    // Like the CP case, this one also sets CAN_REASSIGN_SELF for CN rows.
                    case "CN":
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER_GRP SET " +
                                         "CAN_ADD =" + iCreate.ToString() + ", " +
                                         "CAN_EDIT =" + iManage.ToString() + ", " +
                                         "CAN_COMPLETE =" + iApprove.ToString() + "," +
                                         "CAN_DELETE =" + iRemove.ToString() + "," +
                                         "CAN_START_WORKFLOW=" + iStartWF.ToString() + "," +
                                         "CAN_REASSIGN_RESOURCES=" + ireassignuser.ToString() + "," +
                                         "CAN_REASSIGN_ADD=" + ireassignAdd.ToString() + "," +
                                         "CAN_REASSIGN_REMOVE=" + ireassignRemove.ToString() + "," +
                                         "CAN_REASSIGN_SELF=" + ireassignUserSelf.ToString() + "," +
                                         "CAN_BYPASS=" + iBypass.ToString() + "," +
                                         "CAN_REDIRECT=" + iRedirect.ToString() +
                                         " WHERE FUNC_ID=" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND USER_GROUP_ID=" + xtlUserGroups.Selection[0]["GROUP_CODE"].ToString().Trim() +
                                         " AND MODULE_ID=-1";
                        break;
                    // Writes the only group statement that includes CAN_REGRET, taken from
                    // iRegret. CAN_START_WORKFLOW sits later in the list here, but it is assigned
                    // from the same iStartWF field as in the other cases.
                    case "Workflow":
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER_GRP SET " +
                                         "CAN_ADD =" + iCreate.ToString() + ", " +
                                         "CAN_EDIT =" + iManage.ToString() + ", " +
                                         "CAN_COMPLETE =" + iApprove.ToString() + "," +
                                         "CAN_DELETE =" + iRemove.ToString() + "," +
                                         "CAN_REASSIGN_RESOURCES=" + ireassignuser.ToString() + "," +
                                         "CAN_REASSIGN_ADD=" + ireassignAdd.ToString() + "," +
                                         "CAN_REASSIGN_REMOVE=" + ireassignRemove.ToString() + "," +
                                         "CAN_REASSIGN_SELF=" + ireassignUserSelf.ToString() + "," +
                                         "CAN_BYPASS=" + iBypass.ToString() + "," +
                                         "CAN_REGRET = " + iRegret.ToString() + "," +
                                         "CAN_START_WORKFLOW=" + iStartWF.ToString() + "," +
                                         "CAN_REDIRECT=" + iRedirect.ToString() +
                                         " WHERE FUNC_ID=" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND USER_GROUP_ID=" + xtlUserGroups.Selection[0]["GROUP_CODE"].ToString().Trim() +
                                         " AND MODULE_ID=-1";
                        break;
                    // Reuses two fields under different column names. iStartWF fills
                    // CAN_MANAGE_TASKCODE and ireassignuser fills CAN_ADMIN_TIME_LOGS. Changing
                    // what those fields hold for workflow functions therefore also changes what
                    // this case saves.
                    case "TimeSheet":
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER_GRP SET " +
                                         "CAN_ADD =" + iCreate.ToString() + "," +
                                         "CAN_EDIT =" + iManage.ToString() + ", " +
                                         "CAN_COMPLETE =" + iApprove.ToString() + "," +
                                         "CAN_DELETE =" + iRemove.ToString() + "," +
                                         "CAN_MANAGE_TASKCODE =" + iStartWF.ToString() + "," +
                                         "CAN_ADMIN_TIME_LOGS =" + ireassignuser.ToString() +
                                         " WHERE FUNC_ID=" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND USER_GROUP_ID=" + xtlUserGroups.Selection[0]["GROUP_CODE"].ToString().Trim() +
                                         " AND MODULE_ID = -1";
                        break;
                    // Writes CAN_VIEW from iView where the other basic cases write CAN_COMPLETE,
                    // so iApprove is not saved for this function.
                    case "Report":
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER_GRP SET " +
                                         "CAN_ADD =" + iCreate.ToString() + ", " +
                                         "CAN_EDIT =" + iManage.ToString() + ", " +
                                         "CAN_VIEW =" + iView.ToString() + "," +
                                         "CAN_DELETE =" + iRemove.ToString() +
                                         " WHERE FUNC_ID=" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND USER_GROUP_ID=" + xtlUserGroups.Selection[0]["GROUP_CODE"].ToString().Trim() +
                                         " AND MODULE_ID=-1";
                        break;
                    case "Factory Order":
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER_GRP SET " +
                                         "CAN_ADD =" + iCreate.ToString() + ", " +
                                         "CAN_EDIT =" + iManage.ToString() + ", " +
                                         "CAN_COMPLETE =" + iApprove.ToString() + "," +
                                         "CAN_DELETE =" + iRemove.ToString() +
                                         " WHERE FUNC_ID=" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND USER_GROUP_ID=" + xtlUserGroups.Selection[0]["GROUP_CODE"].ToString().Trim() +
                                         " AND MODULE_ID=-1";
                        break;
                    // Writes only CAN_ADD. For example, iCreate=1, FUNC_ID "12 " and GROUP_CODE
                    // "3" give "UPDATE SEC_MODULE_USER_GRP SET CAN_ADD =1 WHERE FUNC_ID=12 AND
                    // USER_GROUP_ID=3 AND MODULE_ID=-1".
                    case "Smart Folders":
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER_GRP SET " +
                                         "CAN_ADD =" + iCreate.ToString() +
                                         " WHERE FUNC_ID=" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND USER_GROUP_ID=" + xtlUserGroups.Selection[0]["GROUP_CODE"].ToString().Trim() +
                                         " AND MODULE_ID=-1";
                        break;
                    // Writes none of the add, edit or delete columns, only the three file-manager
                    // flags taken from iReplace, iAddToWrench and iShare.
                    case "File Manager":
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER_GRP SET " +
                                         "CAN_REPLACE =" + iReplace.ToString() + ", " +
                                         "CAN_ADD_TO_WRENCH =" + iAddToWrench.ToString() + ", " +
                                         "CAN_SHARE =" + iShare.ToString() +
                                         " WHERE FUNC_ID=" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND USER_GROUP_ID=" + xtlUserGroups.Selection[0]["GROUP_CODE"].ToString().Trim() +
                                         " AND MODULE_ID=-1";
                        break;
                }

                // Runs the single built statement against oTools.Native. Any error text comes back
                // through sErrorMsg, and the status code is what the method returns on failure.
                iRetval = oTools.ExecuteSQL(oTools.Native, arrStrQuery, ref arrOut, ref sErrorMsg);
                // Any status other than 1 is treated as failure. The error text is shown and the
                // code is returned as is, so the caller sees ExecuteSQL's value and not -1.
                if (iRetval != 1)
                {
                    MessageBox.Show(sErrorMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return iRetval;
                }

            }
            catch (Exception exceptionError)
            {
                // Wraps the log call in its own empty catch so that a failure to log cannot stop
                // the warning box below from showing.
                try { oTools.ErrorLog(exceptionError.ToString(), exceptionError.Message, "", this.Name, "Security"); } catch { }
                // Returns iRetval as it stood when the exception was thrown, which is -1 unless
                // ExecuteSQL had already returned.
                MessageBox.Show(exceptionError.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return iRetval;
            }
            // Reached only after ExecuteSQL returned 1, so the explicit assignment just restates
            // that success value.
            iRetval = 1;
            return iRetval;
        }
        /// <summary>
        /// Does for one login what the group save does for a user group, updating SEC_MODULE_USER.
        /// It reads the iU* fields and the xtlFunction and xtlUser grids in place of
        /// xtlListOfFunctions and xtlUserGroups. The return codes and error handling are the same
        /// as in the group save.
        /// </summary>
        public int fUserFuncUpdation()
        {
            // Starts at -1 for the same reason as in the group save: an exception before
            // ExecuteSQL returns leaves this value as the result.
            int iRetval = -1;
            string sErrorMsg = "";
            string sLoginName, sAuditStamp;
            string[] arrOut = new string[1];
            string[] arrStrQuery = new string[1];
            try
            {
                sLoginName = oTools.LoginName;
                sAuditStamp = fGetDate();
                // Runs before any iU* field is read, so the statements below use the values this
                // helper leaves behind.
                fInsertCheckBoxValuesUserSec();

                // Matches the untrimmed description exactly, as the group save does. An unknown
                // description leaves arrStrQuery[0] null, and an empty grid selection throws into
                // the catch.
                switch (xtlFunction.Selection[0]["FUNC_DESCR"].ToString())
                {
                    case "Work Break Down Structure":
                        // Matches rows on FUNC_ID and on LOGIN_NAME, not a group id. The login
                        // name is trimmed, passed through oTools.CompileSQL and placed inside an
                        // N'' Unicode string literal, while FUNC_ID stays an unquoted numeric
                        // literal.
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER SET " +
                                         "CAN_ADD =" + iUCreate.ToString() + ", " +
                                         "CAN_EDIT =" + iUManage.ToString() + ", " +
                                         "CAN_COMPLETE =" + iUApprove.ToString() + "," +
                                         "CAN_DELETE =" + iURemove.ToString() + "," +
                                         "CAN_START_WORKFLOW=" + iUStartWF.ToString() + "," +
                                         "CAN_REASSIGN_RESOURCES=" + iUreassignuser.ToString() + "," +
                                         "CAN_REASSIGN_ADD=" + iUreassignAdduser.ToString() + "," +
                                         "CAN_REASSIGN_REMOVE=" + iUreassignRemoveuser.ToString() + "," +
                                         "CAN_REASSIGN_SELF=" + iUreassignSelf.ToString() + "," +
                                         "CAN_BYPASS=" + iUbypass.ToString() + "," +
                                         "CAN_REDIRECT=" + iURedirect.ToString() +
                                         " WHERE FUNC_ID=" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND LOGIN_NAME= N'" + oTools.CompileSQL(xtlUser.Selection[0]["LOGIN_NAME"].ToString().Trim()) + "'" +
                                         " AND MODULE_ID = -1";
                        break;
                    // Writes only the four basic columns, as the matching group case does.
                    case "Document Transmittal":
                    case "MOM":
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER SET " +
                                         "CAN_ADD =" + iUCreate.ToString() + ", " +
                                         "CAN_EDIT =" + iUManage.ToString() + ", " +
                                         "CAN_COMPLETE =" + iUApprove.ToString() + "," +
                                         "CAN_DELETE =" + iURemove.ToString() +
                                         " WHERE FUNC_ID=" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND LOGIN_NAME= N'" + oTools.CompileSQL(xtlUser.Selection[0]["LOGIN_NAME"].ToString().Trim()) + "'" +
                                         " AND MODULE_ID = -1";
                        break;
                    // Here CP and CN share one statement that includes CAN_REASSIGN_SELF. The
                    // group save handles CN in its own case, which writes the same columns.
                    case "CP":
                    case "CN":
                        // Writes the same column set as the Work Break Down Structure case above.
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER SET " +
                                         "CAN_ADD =" + iUCreate.ToString() + ", " +
                                         "CAN_EDIT =" + iUManage.ToString() + ", " +
                                         "CAN_COMPLETE =" + iUApprove.ToString() + "," +
                                         "CAN_DELETE =" + iURemove.ToString() + "," +
                                         "CAN_START_WORKFLOW=" + iUStartWF.ToString() + "," +
                                         "CAN_REASSIGN_RESOURCES=" + iUreassignuser.ToString() + "," +
                                         "CAN_REASSIGN_ADD=" + iUreassignAdduser.ToString() + "," +
                                         "CAN_REASSIGN_REMOVE=" + iUreassignRemoveuser.ToString() + "," +
                                         "CAN_REASSIGN_SELF=" + iUreassignSelf.ToString() + "," +
                                         "CAN_BYPASS=" + iUbypass.ToString() + "," +
                                         "CAN_REDIRECT=" + iURedirect.ToString() +
                                         " WHERE FUNC_ID=" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND LOGIN_NAME= N'" + oTools.CompileSQL(xtlUser.Selection[0]["LOGIN_NAME"].ToString().Trim()) + "'" +
                                         " AND MODULE_ID = -1";
                        break;
                    // Adds CAN_REGRET from iURegret at the end of the SET list. The leading comma
                    // is part of that string, so removing the CAN_REDIRECT line would leave the
                    // list malformed.
                    case "Workflow":
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER SET " +
                                         "CAN_ADD =" + iUCreate.ToString() + ", " +
                                         "CAN_EDIT =" + iUManage.ToString() + ", " +
                                         "CAN_COMPLETE =" + iUApprove.ToString() + "," +
                                         "CAN_DELETE =" + iURemove.ToString() + "," +
                                         "CAN_START_WORKFLOW=" + iUStartWF.ToString() + "," +
                                         "CAN_REASSIGN_RESOURCES=" + iUreassignuser.ToString() + "," +
                                         "CAN_REASSIGN_ADD=" + iUreassignAdduser.ToString() + "," +
                                         "CAN_REASSIGN_REMOVE=" + iUreassignRemoveuser.ToString() + "," +
                                         "CAN_REASSIGN_SELF=" + iUreassignSelf.ToString() + "," +
                                         "CAN_BYPASS=" + iUbypass.ToString() + "," +
                                         "CAN_REDIRECT=" + iURedirect.ToString() +
                                         " ,CAN_REGRET = " + iURegret.ToString() +
                                         " WHERE FUNC_ID=" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND LOGIN_NAME= N'" + oTools.CompileSQL(xtlUser.Selection[0]["LOGIN_NAME"].ToString().Trim()) + "'" +
                                         " AND MODULE_ID = -1";
                        break;
                    // Mirrors the group TimeSheet case. iUStartWF fills CAN_MANAGE_TASKCODE and
                    // iUreassignuser fills CAN_ADMIN_TIME_LOGS, so those two fields carry
                    // different meanings depending on the selected function.
                    case "TimeSheet":
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER SET " +
                                         "CAN_ADD =" + iUCreate.ToString() + ", " +
                                         "CAN_EDIT =" + iUManage.ToString() + ", " +
                                         "CAN_COMPLETE =" + iUApprove.ToString() + "," +
                                         "CAN_DELETE =" + iURemove.ToString() + "," +
                                         "CAN_MANAGE_TASKCODE =" + iUStartWF.ToString() + "," +
                                         "CAN_ADMIN_TIME_LOGS = " + iUreassignuser.ToString() +
                                         " WHERE FUNC_ID=" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND LOGIN_NAME= N'" + oTools.CompileSQL(xtlUser.Selection[0]["LOGIN_NAME"].ToString().Trim()) + "'" +
                                         " AND MODULE_ID = -1";
                        break;
                    // Saves iUView into CAN_VIEW in place of CAN_COMPLETE, so iUApprove is not
                    // written for this function.
                    case "Report":
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER SET " +
                                         "CAN_ADD =" + iUCreate.ToString() + ", " +
                                         "CAN_EDIT =" + iUManage.ToString() + ", " +
                                         "CAN_VIEW =" + iUView.ToString() + "," +
                                         "CAN_DELETE =" + iURemove.ToString() +
                                         " WHERE FUNC_ID=" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND LOGIN_NAME= N'" + oTools.CompileSQL(xtlUser.Selection[0]["LOGIN_NAME"].ToString().Trim()) + "'" +
                                         " AND MODULE_ID = -1";
                        break;
                    // Writes the same four basic columns as Document Transmittal and MOM, in the
                    // same order.
                    case "Factory Order":
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER SET " +
                                         "CAN_ADD =" + iUCreate.ToString() + ", " +
                                         "CAN_EDIT =" + iUManage.ToString() + ", " +
                                         "CAN_COMPLETE =" + iUApprove.ToString() + "," +
                                         "CAN_DELETE =" + iURemove.ToString() +
                                         " WHERE FUNC_ID=" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND LOGIN_NAME= N'" + oTools.CompileSQL(xtlUser.Selection[0]["LOGIN_NAME"].ToString().Trim()) + "'" +
                                         " AND MODULE_ID = -1";
                        break;
                    // Writes only CAN_ADD. For iUCreate=0 the SET list is just "CAN_ADD =0", and
                    // every other column on the row keeps its stored value.
                    case "Smart Folders":
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER SET " +
                                         "CAN_ADD =" + iUCreate.ToString() +
                                         " WHERE FUNC_ID=" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND LOGIN_NAME= N'" + oTools.CompileSQL(xtlUser.Selection[0]["LOGIN_NAME"].ToString().Trim()) + "'" +
                                         " AND MODULE_ID = -1";
                        break;
                    // Writes only the three file-manager flags, using iUAddtoWrench, which is
                    // cased differently from the group save's iAddToWrench.
                    case "File Manager":
                        arrStrQuery[0] = "UPDATE SEC_MODULE_USER SET " +
                                         "CAN_REPLACE =" + iUReplace.ToString() + ", " +
                                         "CAN_ADD_TO_WRENCH =" + iUAddtoWrench.ToString() + ", " +
                                         "CAN_SHARE =" + iUShare.ToString() +
                                         " WHERE FUNC_ID=" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() +
                                         " AND LOGIN_NAME= N'" + oTools.CompileSQL(xtlUser.Selection[0]["LOGIN_NAME"].ToString().Trim()) + "'" +
                                         " AND MODULE_ID = -1";
                        break;
                }
                // Runs the one statement through the same ExecuteSQL call as the group save. Any
                // result other than 1 is shown as a warning and returned unchanged.
                iRetval = oTools.ExecuteSQL(oTools.Native, arrStrQuery, ref arrOut, ref sErrorMsg);
                if (iRetval != 1)
                {
                    MessageBox.Show(sErrorMsg, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return iRetval;
                }
            }
            catch (Exception exceptionError)
            {
                // Logs under this form's name in its own try block, so a logging failure still
                // lets the warning box show and -1, or ExecuteSQL's code, be returned.
                try { oTools.ErrorLog(exceptionError.ToString(), exceptionError.Message, "", this.Name, "Security"); } catch { }
                MessageBox.Show(exceptionError.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return iRetval;
            }
            // Only reached after ExecuteSQL returned 1, so callers can test for 1 to know the user
            // row update ran without error.
            iRetval = 1;
            return iRetval;


        }
        #endregion
    }
}
