/*
 * Answers access-right questions for a login against a security database. Each method builds SQL
 * text, passes it as a string array to oTools.GetData(oTools.Native, ...) and reads the DataSet
 * that comes back, with one table per command. Most checks follow one shape: read the user's own
 * setting, and when it is missing or defers, fall back to the user's groups through
 * USERS_IN_GROUP, then reduce the answer to -1 for failure, 0 for deny and 1 for allow. Several
 * methods share the oDs field, which each GetData call overwrites. GetAdminAccess calls GetLogin
 * first so the login-mode flags it embeds are current, and the list-based task and genealogy
 * checks pass their id lists through ToGenealogyIdList before building IN clauses.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Data;
using System.Reflection;

using Nucleus_GateWay;
namespace WSecurity
{
    /// <summary>
    /// This is Tools class for AccessManager library
    /// </summary>
    public class Tools
    {

        #region Declaration Section
        /// <summary>
        /// For ConstructProtectRight method,the return value of this is a DataSet 
        /// which is used to collections relative data
        /// </summary>
        public DataSet coDs;

        /// <summary>
        /// This object is Shared.Tools.This is Implements some common methods
        /// </summary>
        private Shared.Tools oTools;

        /// <summary>
        /// Used to store a empty DataSet obj,readonly,NOTE:can not changed
        /// </summary>
        private DataSet oDs = new DataSet();

        /// <summary>
        /// Login-mode flag from SYS_CONFIG.ALLOW_LOGIN_WITH_EMAIL, set by GetLogin and embedded as
        /// the second argument of the admin-access procedure call. It stays 0 until GetLogin reads
        /// a row, and a value that does not parse as an integer becomes 0.
        /// </summary>
        private int iAllowLoginWithEmailId = 0;
        /// <summary>
        /// Companion flag from ALLOW_LOGIN_WITH_MOBILE_NO, read and embedded the same way as the
        /// e-mail flag. Both live on the instance, so they keep their last read value between
        /// calls.
        /// </summary>
        private int iAllowLoginWithMobile = 0;
        #endregion

        #region --Constructor Section--
        /// <summary>
        /// Constructor Method for AccessManager
        /// </summary>
        /// <param name="roTools">
        /// This object is of Shared.Tools.
        /// </param>
        public Tools(ref Shared.Tools roTools)
        {
            // Every query, message lookup and error log in the class goes through this object, so
            // it must be set before any method runs.
            oTools = roTools;
        }

        #endregion
        #region Project Manage Rights

        /// <summary>
        /// get user project update access rights
        /// </summary>
        /// <param name="sLoginName">
        /// login name of the user
        /// </param>
        /// <param name="iOrderId">
        /// the orderid
        /// </param>
        /// <returns>th status of access, -1 on failure</returns>
        public int GetProjectRights(string sLoginName, int iOrderId, ref string sErr)
        {
            // Uses its own DataSet rather than the shared oDs, so it leaves any result in that
            // field alone. The result is 1 when at least one ORDER_RESOURCES row for this order
            // and login has EDIT_PROJECT = 1. Every other outcome yields -1, including a failed
            // read, an empty result and an exception, so -1 here does not separate "no right" from
            // "error".
            string[] cmdArray = new string[1];
            DataSet odsLocal = new DataSet();
            int iRetVal = 0;
            // Starts below zero and is overwritten by TryParse, which writes 0 when the text does
            // not parse, so an unreadable count falls to the -1 result.
            int countNum = -1;
            int iUserUpdate = -1;

            try
            {

                // Both sides of the login comparison are upper-cased, so "user1" and "USER1" match
                // the same row. The order id is an int and goes in as digits, while the login text
                // passes through CompileSQL before it is placed inside the N'...' literal.
                cmdArray[0] = "*,Select count(1) as CNT from ORDER_RESOURCES where EDIT_PROJECT= 1 and ORDER_ID = " + iOrderId.ToString() + " and UPPER(LOGIN_NAME) = N'" + oTools.CompileSQL(sLoginName.ToUpper()) + "'";
                iRetVal = oTools.GetData(oTools.Native, cmdArray, ref odsLocal, ref sErr);
                // Only a positive GetData result is read; zero or a negative value leaves
                // iUserUpdate at -1.
                if (iRetVal > 0)
                {
                    if (odsLocal != null && odsLocal.Tables.Count > 0 && odsLocal.Tables[0].Rows.Count > 0)
                    {
                        // DBNull is not null, so a NULL count passes this test and reaches
                        // TryParse, which then fails and leaves countNum at 0.
                        if (odsLocal.Tables[0].Rows[0]["CNT"] != null)
                        {
                            int.TryParse(odsLocal.Tables[0].Rows[0]["CNT"].ToString(), out countNum);
                            if (countNum > 0)
                            {
                                iUserUpdate = 1;
                            }
                            else
                                iUserUpdate = -1;
                        }
                    }
                }


                return iUserUpdate;
            }
            catch { return -1; }

        }

        #endregion

        #region Functional Access

        /// <summary>
        /// Returns the user's create access on documents under category
        /// </summary>
        /// <param name="sLoginName">login name of the user</param>
        /// <param name="sDocCat">category key</param>
        /// <returns>
        /// returns integer based on the following conditions:
        /// -1 : failed to get user access
        /// 0 : no access on the function, or the user does not belong to any group
        /// 1 : Allow
        /// </returns>
        public int getDocCreateAccess1(string sLoginName, string sDocCat, ref string rsEr)
        {
            // Works in two stages. It first reads DOC_ADD from SEC_DOC_UN for the login and
            // category: a stored 0 or 1 is returned as is, a value outside 0..2 becomes 0, and 2
            // or no row sends the check to the group stage. The group stage returns 1 if any of
            // the user's groups grants DOC_ADD, else 0. Read failures return -1 and copy the
            // GetData error into rsEr; validation failures show a message but leave rsEr
            // untouched.
            int iRetval;
            string sErr = "";
            string[] sSQL1 = new string[1];
            string[] sSQL2 = new string[1];
            try
            {
                // An empty login or category is rejected before any query; each case shows its own
                // message and returns -1. A null argument throws here and ends in the catch block
                // with -1.
                if (sLoginName.Equals(""))
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6320"), 1600004, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    iRetval = -1;
                    return iRetval;
                }
                else if (sDocCat.Equals(""))
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1854"), 1600005, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    iRetval = -1;
                    return iRetval;
                }
                // The category key is matched exactly, while the login is compared upper-cased on
                // both sides.
                sSQL1[0] = "*,SELECT DOC_ADD FROM SEC_DOC_UN " +
                    " WHERE UPPER(LOGIN_NAME) = N'" + oTools.CompileSQL(sLoginName.ToUpper()) + "' " +
                    " AND CATE_CODE = N'" + oTools.CompileSQL(sDocCat) + "'";

                // The result lands in the shared oDs field, replacing whatever an earlier call
                // left there.
                iRetval = oTools.GetData(oTools.Native, sSQL1, ref oDs, ref sErr);
                if (iRetval.Equals(-1))
                {
                    iRetval = -1;
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    rsEr = sErr;
                    return iRetval;
                }
                // Returns GetData's own result here, not a fixed code, so a caller sees whatever
                // value GetData gave when it produced no table.
                if (oDs == null || oDs.Tables.Count.Equals(0))
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4083"), 1600006, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return iRetval;
                }
                // With no row, iRetval still holds GetData's return value, which then meets the
                // range test below like a stored setting would. A value of 0, 1 or 2 reaches the
                // group stage through the Rows.Count test.
                if (oDs.Tables[0].Rows.Count > 0)
                {


                    // The first column of the first row is the DOC_ADD setting. It goes through
                    // ToString before Convert.ToInt32, so any integer column type is read the same
                    // way.
                    iRetval = Convert.ToInt32(oDs.Tables[0].Rows[0][0].ToString());
                }

                // Settings outside 0..2 are treated as no access. For example, a stored 5 returns
                // 0 without consulting groups.
                if (iRetval < 0 || iRetval > 2)
                {
                    iRetval = 0;
                    return iRetval;
                }
                else if (iRetval.Equals(2) || oDs.Tables[0].Rows.Count.Equals(0))
                {

                    // Reached when the user's setting is 2 or there is no user row. The query
                    // counts SEC_DOC_UG rows for this category whose group contains the login and
                    // whose DOC_ADD is 1, so one granting group is enough. For example, two
                    // granting groups give a count of 2, which becomes 1.
                    sSQL2[0] = "*,SELECT count(*) AS SEC_SETTING "
                        + " FROM SEC_DOC_UG INNER JOIN USERS_IN_GROUP on "
                        + " SEC_DOC_UG.USER_GROUP_ID = USERS_IN_GROUP.GROUP_CODE "
                        + " WHERE DOC_CATE_CODE = N'" + oTools.CompileSQL(sDocCat) + "' "
                        + " AND UPPER(USERS_IN_GROUP.LOGIN_NAME) = N'" + oTools.CompileSQL(sLoginName.ToUpper()) + "' "
                        + " AND SEC_DOC_UG.DOC_ADD= 1";

                    // This overwrites oDs, so the user-level row is no longer available after this
                    // point.
                    iRetval = oTools.GetData(oTools.Native, sSQL2, ref oDs, ref sErr);
                    if (iRetval.Equals(-1))
                    {
                        iRetval = -1;
                        MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        rsEr = sErr;
                        return iRetval;
                    }
                    if (oDs == null || oDs.Tables.Count.Equals(0))
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4083"), 1600007, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return iRetval;
                    }
                    // A count query returns one row, but an empty table or a NULL is still treated
                    // as no access rather than as an error.
                    if (oDs.Tables[0].Rows.Count.Equals(0) || oDs.Tables[0].Rows[0][0] == DBNull.Value)
                    {
                        iRetval = 0;
                        return iRetval;
                    }
                    iRetval = Convert.ToInt32(oDs.Tables[0].Rows[0][0].ToString());
                    // Any positive count means allow. A count of 0 skips both branches and passes
                    // the checks below unchanged, so the method returns 0.
                    if (iRetval > 0)
                    {
                        iRetval = 1;
                    }
                    else if (iRetval < 0 || iRetval > 2)
                    {
                        iRetval = 0;
                        return iRetval;
                    }
                    if (iRetval < 0 || iRetval > 2)
                    {
                        iRetval = 0;
                        MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return iRetval;
                    }
                }

            }

            catch (Exception excep)
            {
                // Logging is wrapped on its own so that a failure inside ErrorLog cannot replace
                // the original exception; the user still sees the original message and the method
                // returns -1.
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", "Tools", "Security");
                }
                catch { }
                MessageBox.Show(excep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                iRetval = -1;
            }
            // Single exit for the paths that did not return early: the user's own 0 or 1, the
            // group result, or -1 from the catch block.
            return iRetval;
        } // End of function ------------------------------

        /// <summary>
        /// isFunctional Access to check whether the logged in user has access to a particular module.
        /// </summary>
        /// <param name="sLoginName">
        /// Name of the user
        /// </param>
        /// <param name="iModule">
        /// Module of the concerned(ie. ORD,WBS,TRN,MOM)
        /// </param>
        /// <param name="sRight">
        /// Right of the Module(ie ORD_READ)
        /// </param>
        /// <returns>
        /// returns integer based on the following conditions:
        /// -1 : failed to get user access
        /// 0 : no access on the function, or the user does not belong to any group
        /// 1 : Allow
        /// </returns>
        public int GetFunctionalAccess1(string sLoginName, int iModule, string sRight, ref string rsEr)
        {
            // Same two-stage shape as getDocCreateAccess1, but the column is chosen at run time:
            // the module number picks a prefix and sRight is appended, so FUNC_ORDER with "READ"
            // reads ORD_READ from SEC_FUNC_UN. The group stage counts SEC_FUNC_UG rows for the
            // user's groups and module where that same column is 1. GetData failures return
            // GetData's own negative value and fill rsEr without a message box.
            int iRetVal;
            string sErr = "";
            string sModCode = "";
            string sUpdtColmn = "";
            string[] cmdarr1 = new string[1];
            string[] cmdarr2 = new string[1];
            try
            {
                // A module number with no case leaves the prefix empty, so the column becomes "_"
                // followed by sRight. The literal 9 maps to REPORT directly rather than through a
                // CRights constant.
                switch (iModule)
                {
                    case CRights.FUNC_ORDER: sModCode = "ORD"; break;
                    case CRights.FUNC_WBS: sModCode = "WBS"; break;
                    case CRights.FUNC_TRANSMITTAL: sModCode = "TRN"; break;
                    case CRights.FUNC_MOM: sModCode = "MOM"; break;
                    case CRights.FUNC_DCR: sModCode = "DCR"; break;
                    case CRights.FUNC_DCN: sModCode = "DCN"; break;
                    case CRights.FUNC_WORKFLOW: sModCode = "WF"; break;
                    case CRights.FUNC_TIMESHEET: sModCode = "TS"; break;
                    case 9: sModCode = "REPORT"; break;
                }

                // The prefix mapping runs before the login check. sRight becomes part of the
                // column name in both queries, so it must match a column in both SEC_FUNC_UN and
                // SEC_FUNC_UG.
                sUpdtColmn = sModCode + "_" + sRight;

                if (sLoginName.Equals(""))
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6320"), 1600008, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    iRetVal = -1;
                    return iRetVal;
                }
                // Filters on the numeric module as MODULE_ID as well as selecting the prefixed
                // column, so one user row per login and module is expected; only the first row is
                // read.
                cmdarr1[0] = "*,SELECT "
                         + sUpdtColmn + " FROM  SEC_FUNC_UN"
                         + " WHERE UPPER(LOGIN_NAME) =  N'" + oTools.CompileSQL(sLoginName.ToUpper()) + "'"
                         + " AND MODULE_ID = " + iModule.ToString();

                iRetVal = oTools.GetData(oTools.Native, cmdarr1, ref oDs, ref sErr);

                // Any negative result counts as failure here, unlike getDocCreateAccess1, which
                // tests only for -1. The negative value itself is returned.
                if (iRetVal < 0)
                {

                    rsEr = "Failed to read user access permissions. ERROR : " + sErr;
                    return iRetVal;
                }
                if (oDs == null || oDs.Tables.Count.Equals(0))
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4083"), 1600009, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return iRetVal;
                }
                // As in the document check, a missing row leaves GetData's return value in iRetVal
                // for the range test below.
                if (oDs.Tables[0].Rows.Count > 0)
                {
                    iRetVal = Convert.ToInt32(oDs.Tables[0].Rows[0][0].ToString());
                }

                // A 0 or 1 from the user row is final, a 2 or a missing row goes to the groups,
                // and any other value means no access.
                if (iRetVal < 0 || iRetVal > 2)
                {
                    iRetVal = 0;
                    return iRetVal;
                }
                else if (iRetVal.Equals(2) || oDs.Tables[0].Rows.Count.Equals(0))
                {
                    // The column is qualified with SEC_FUNC_UG so it is read from the group
                    // settings, not from USERS_IN_GROUP. The query counts group rows granting the
                    // right, so one granting group is enough.
                    cmdarr2[0] = "*,SELECT  count(*) AS SEC_SETTING "
                        + " FROM  SEC_FUNC_UG INNER JOIN USERS_IN_GROUP ON "
                        + "  SEC_FUNC_UG.USER_GROUP_ID = USERS_IN_GROUP.GROUP_CODE "
                        + " WHERE UPPER(USERS_IN_GROUP.LOGIN_NAME) = N'" + oTools.CompileSQL(sLoginName.ToUpper()) + "'"
                        + " AND MODULE_ID = " + iModule.ToString()
                        + "  AND SEC_FUNC_UG." + sUpdtColmn + " = 1";

                    iRetVal = oTools.GetData(oTools.Native, cmdarr2, ref oDs, ref sErr);
                    if (iRetVal < 0)
                    {

                        rsEr = "Failed to read group access permissions. ERROR : " + sErr;
                        return iRetVal;
                    }
                    if (oDs == null || oDs.Tables.Count.Equals(0))
                    {
                        MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4083"), 1600010, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return iRetVal;
                    }
                    // An empty count result is read as no access, giving 0 rather than -1.
                    if (oDs.Tables[0].Rows.Count.Equals(0) || oDs.Tables[0].Rows[0][0] == DBNull.Value)
                    {
                        iRetVal = 0;
                        return iRetVal;
                    }
                    iRetVal = Convert.ToInt32(oDs.Tables[0].Rows[0][0].ToString());
                    // A positive count becomes 1; a count of zero is returned as 0 by the final
                    // return.
                    if (iRetVal > 0)
                    {
                        iRetVal = 1;
                    }
                    else if (iRetVal < 0 || iRetVal > 2)
                    {
                        iRetVal = 0;
                        return iRetVal;
                    }
                }
            }
            catch (Exception excep)
            {
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", "Tools", "Security");
                }
                catch { }
                MessageBox.Show(excep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                iRetVal = -1;
            }
            return iRetVal;

        } // End of function -------------------------
        #endregion

        #region WBS Rights

        /// <summary>
        /// This method will check for a specified user, if belongs to the selected order id
        /// </summary>
        /// <param name="sLoginName">
        /// Login Name of the user
        /// </param>
        /// <param name="iOrderId">
        /// OrderId Key of the order
        /// </param>
        /// <returns>
        /// returns integer based on the following conditions:
        /// -1 : failed to get user access
        /// 0 : If order does not exists under the user
        /// 1 : If order exists under the user
        /// </returns>
        public int CheckUserExistsInOrderResource(string sLoginName, int iOrderId, ref string rsEr)
        {
            // Answers whether the login is listed as a resource of the order, regardless of which
            // rights that row grants. A negative order id is rejected silently with -1, while 0 is
            // still queried; an empty login shows a message first.
            int iRetval = -1;
            string sErr = "";
            string[] sSQL1 = new string[1];
            try
            {
                if (sLoginName.Equals(""))
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6320"), 1600011, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    iRetval = -1;
                    return iRetval;
                }
                if (iOrderId < 0)
                {
                    iRetval = -1;
                    return iRetval;
                }
                // count(*) returns one row even when nothing matches, so the answer comes from the
                // count value rather than from the row count.
                sSQL1[0] = "*,Select count(*) as USER_COUNT from ORDER_RESOURCES where ORDER_ID = " + iOrderId.ToString() + " and UPPER(LOGIN_NAME) = N'" + oTools.CompileSQL(sLoginName.ToUpper()) + "'";

                // GetData's return value is replaced by the test below, so a failed read that
                // leaves no table or row gives 0, not -1; only an exception produces -1.
                iRetval = oTools.GetData(oTools.Native, sSQL1, ref oDs, ref sErr);
                // The checks are ordered so each one guards the next: a missing table, a missing
                // row or a NULL count stops evaluation before Convert.ToInt32 runs.
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0 && oDs.Tables[0].Rows[0][0] != DBNull.Value && Convert.ToInt32(oDs.Tables[0].Rows[0][0].ToString()) > 0)
                {
                    iRetval = 1;
                }
                else
                {
                    iRetval = 0;
                    return iRetval;
                }
            } // End of try

            catch (Exception excep)
            {
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", "Tools", "Security");
                }
                catch { }
                MessageBox.Show(excep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                iRetval = -1;
            }

            return iRetval;
        } // End of function

        /// <summary>
        /// This method will check all users of the order associated to a wbs
        /// </summary>
        /// <param name="iObjectId">WBSID</param>
        /// <param name="oDsLocal">list of users can access the wbs</param>
        /// <param name="rsEr">error message</param>
        /// <returns>1 if success, otehrwise -1</returns>
        public int GetWBSAccessUsers(int iObjectId, ref DataSet oDsLocal, ref string rsEr)
        {
            // Fills the caller's DataSet with two lists of logins for a WBS: table 0 holds users
            // who can edit and table 1 holds users who can complete. When the WBS belongs to an
            // order, the candidates are the order's resources with EDIT_WBS = 1; when it has no
            // order, they come from WBS_USERS rows with WBS_PERMISSION = 1. In both cases a login
            // qualifies through a granting group unless SEC_MODULE_USER denies it for module 2, or
            // through a SEC_MODULE_USER row with the flag set to 1.
            int iRetVal = -1;
            string[] sSQL1 = new string[1];
            int iOrderId = 0;
            string[] cmd = new string[2];
            string[] userCmd = new string[2];
            try
            {
                // Only negative ids are rejected; 0 is passed on to the query.
                if (iObjectId < 0)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1867"), 1600013, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    iRetVal = -1;
                    return iRetVal;
                }
                sSQL1[0] = "*,Select ORDER_ID from WBS_HEADER where WBS_ID = " + iObjectId.ToString();

                // The first read goes into the caller's DataSet and its error text straight into
                // rsEr. The later login queries are passed that same DataSet, so it is what the
                // caller receives.
                iRetVal = oTools.GetData(oTools.Native, sSQL1, ref oDsLocal, ref rsEr);

                // A NULL ORDER_ID prints as an empty string, so this test sends a WBS without an
                // order to the else branch, together with a missing WBS row.
                if (oDsLocal.Tables[0].Rows.Count > 0 && oDsLocal.Tables[0].Rows[0][0].ToString() != "")
                {
                    iOrderId = Convert.ToInt32(oDsLocal.Tables[0].Rows[0][0].ToString());
                    // Edit list. The inner query B takes group-granted editors, minus those with
                    // CAN_EDIT = 0 for module 2 in SEC_MODULE_USER, and unions them with users
                    // granted CAN_EDIT directly. The join then keeps only those who are resources
                    // of the order with EDIT_WBS = 1.
                    cmd[0] = "*,SELECT ORDER_RESOURCES.LOGIN_NAME FROM ORDER_RESOURCES INNER JOIN " +
                   "(SELECT USERS_IN_GROUP.LOGIN_NAME FROM " +
                   "SEC_MODULE_USER_GRP INNER JOIN USERS_IN_GROUP ON " +
                   "SEC_MODULE_USER_GRP.USER_GROUP_ID = USERS_IN_GROUP.GROUP_CODE WHERE " +
                   "SEC_MODULE_USER_GRP.CAN_EDIT = 1 AND " +
                   "USERS_IN_GROUP.LOGIN_NAME NOT IN (SELECT LOGIN_NAME FROM SEC_MODULE_USER  WHERE CAN_EDIT = 0 AND MODULE_ID=2) " +
                   "UNION SELECT LOGIN_NAME FROM SEC_MODULE_USER WHERE CAN_EDIT = 1) B ON " +
                   "ORDER_RESOURCES.LOGIN_NAME = B.LOGIN_NAME WHERE(ORDER_RESOURCES.EDIT_WBS = 1) " +
                   "AND (ORDER_RESOURCES.ORDER_ID = " + iOrderId.ToString() + ")";

                    // Complete list: the same construction with CAN_COMPLETE in place of CAN_EDIT,
                    // landing in table 1.
                    cmd[1] = "*,SELECT ORDER_RESOURCES.LOGIN_NAME FROM ORDER_RESOURCES INNER JOIN  " +
                                    "(SELECT USERS_IN_GROUP.LOGIN_NAME FROM  SEC_MODULE_USER_GRP INNER JOIN USERS_IN_GROUP ON  " +
                                    "SEC_MODULE_USER_GRP.USER_GROUP_ID = USERS_IN_GROUP.GROUP_CODE WHERE  " +
                                    "SEC_MODULE_USER_GRP.CAN_COMPLETE = 1 AND  " +
                                    "USERS_IN_GROUP.LOGIN_NAME NOT IN (SELECT LOGIN_NAME FROM SEC_MODULE_USER  WHERE CAN_COMPLETE = 0 AND MODULE_ID =2)  " +
                                    "UNION SELECT LOGIN_NAME FROM SEC_MODULE_USER WHERE CAN_COMPLETE = 1) B ON  " +
                                    "ORDER_RESOURCES.LOGIN_NAME = B.LOGIN_NAME WHERE(ORDER_RESOURCES.EDIT_WBS = 1)  " +
                                    "AND (ORDER_RESOURCES.ORDER_ID = " + iOrderId.ToString() + ")";

                    // Both commands run in one call, so the result holds their tables in order. A
                    // result of 1 or -1 returns at once, and only other values reach the table
                    // check below.
                    iRetVal = oTools.GetData(oTools.Native, cmd, ref oDsLocal, ref rsEr);
                    if (iRetVal == 1)
                    {
                        return iRetVal;
                    }
                    else if (iRetVal == -1)
                    {
                        return iRetVal;
                    }
                    if (oDsLocal == null || oDsLocal.Tables.Count.Equals(0))
                    {
                        rsEr = "There is no such table";
                        iRetVal = -1;
                        return iRetVal;
                    }
                }
                else if (oDsLocal.Tables[0].Rows.Count == 0 || oDsLocal.Tables[0].Rows[0][0] == DBNull.Value)
                {// For Private and confidential case
                    // With no order, the WBS's own WBS_USERS rows with WBS_PERMISSION = 1 take the
                    // place of the order resources, filtered by the same edit rule.
                    userCmd[0] = "*,SELECT WBS_USERS.LOGIN_NAME " +
                                    "FROM WBS_USERS " +
                                    "INNER JOIN (SELECT     USERS_IN_GROUP.LOGIN_NAME " +
                                    "FROM          SEC_MODULE_USER_GRP INNER JOIN " +
                                    "USERS_IN_GROUP ON SEC_MODULE_USER_GRP.USER_GROUP_ID = USERS_IN_GROUP.GROUP_CODE " +
                                    "WHERE      SEC_MODULE_USER_GRP.CAN_EDIT = 1 AND USERS_IN_GROUP.LOGIN_NAME NOT IN " +
                                    "(SELECT LOGIN_NAME FROM SEC_MODULE_USER WHERE     CAN_EDIT = 0 AND MODULE_ID=2) " +
                                    "UNION SELECT LOGIN_NAME FROM SEC_MODULE_USER WHERE CAN_EDIT = 1) B ON WBS_USERS.LOGIN_NAME = B.LOGIN_NAME " +
                                    "WHERE WBS_USERS.WBS_PERMISSION = 1 AND WBS_USERS.WBS_ID = " + iObjectId.ToString();

                    // Complete list for the same WBS_USERS candidates, landing in table 1.
                    userCmd[1] = "*,SELECT WBS_USERS.LOGIN_NAME " +
                                 "FROM WBS_USERS " +
                                 "INNER JOIN (SELECT USERS_IN_GROUP.LOGIN_NAME " +
                                 "FROM          SEC_MODULE_USER_GRP INNER JOIN " +
                                 "USERS_IN_GROUP ON SEC_MODULE_USER_GRP.USER_GROUP_ID = USERS_IN_GROUP.GROUP_CODE " +
                                 "WHERE      SEC_MODULE_USER_GRP.CAN_COMPLETE = 1 AND USERS_IN_GROUP.LOGIN_NAME NOT IN " +
                                 "(SELECT LOGIN_NAME FROM SEC_MODULE_USER WHERE     CAN_COMPLETE = 0 AND MODULE_ID=2) " +
                                 "UNION SELECT LOGIN_NAME FROM SEC_MODULE_USER WHERE CAN_COMPLETE = 1) B ON WBS_USERS.LOGIN_NAME = B.LOGIN_NAME " +
                                 "WHERE(WBS_USERS.WBS_PERMISSION = 1) AND WBS_USERS.WBS_ID = " + iObjectId.ToString();

                    iRetVal = oTools.GetData(oTools.Native, userCmd, ref oDsLocal, ref rsEr);
                    if (iRetVal == -1)
                    {
                        return iRetVal;
                    }
                    if (oDsLocal == null || oDsLocal.Tables.Count.Equals(0))
                    {
                        rsEr = "There is no such table";

                        iRetVal = -1;
                        return iRetVal;
                    }
                }

            } // End of Try
            catch (Exception excep)
            {
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", "Tools", "Security");
                }
                catch { }
                // Unlike most methods here, an exception shows no message box; the text goes only
                // to rsEr.
                rsEr = excep.Message;

                iRetVal = -1;
            }

            return iRetVal;

        } // End Of Function


        #endregion

        #region Functional Access for Admin
        /// <summary>
        /// This method is used to check whether the user has access for adminsitration rights
        /// </summary>
        /// <param name="sLoginName">
        /// Login name of the user to check
        /// </param>
        /// <returns>
        /// returns integer based on the following conditions:
        /// -1 : failed to get user access
        /// 0 : no access on the function, or the user does not belong to any group
        /// 1 : Allow
        /// </returns>
        public int GetAdminAccess(string sLoginName, ref string rsEr)
        {
            // Asks a stored procedure whether the login has administration rights. The first cell
            // of the result decides: 0 means no access and any other integer means allow. Problems
            // show a message, and a failed call also copies the error into rsEr.
            int iRetVal = -1;
            string sErr = "";

            string[] sSQL1 = new string[1];
            try
            {

                if (sLoginName.Equals(""))
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6320"), 1600016, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    iRetVal = -1;
                    return iRetVal;
                }

                // Must run before the command is built, because the two flags it refreshes are
                // written into the procedure call as literal arguments.
                GetLogin();
                // Calls Security_Tools_GetAdminAccess with the upper-cased login, the e-mail and
                // mobile flags, and the current sErr text as a fourth N'' argument. For example,
                // flags read as 1 and 0 are passed as ",1,0,".
                sSQL1[0] = "*,Security_Tools_GetAdminAccess  N'" + oTools.CompileSQL(sLoginName.ToUpper())
                    + "'" + "," + iAllowLoginWithEmailId.ToString() + "," + iAllowLoginWithMobile.ToString() + ", N'"+ sErr + "'";

                iRetVal = oTools.GetData(oTools.Native, sSQL1, ref oDs, ref sErr);

                // Here both 0 and 1 from GetData count as a usable result; any other value is
                // shown, copied to rsEr and returned.
                if (iRetVal != 1 && iRetVal != 0)
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    rsEr = sErr;
                    return iRetVal;
                }
                // With no row, the method returns GetData's result, which at this point is 0 or 1.
                if (oDs == null || oDs.Tables.Count.Equals(0) || oDs.Tables[0].Rows.Count.Equals(0))
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4083"), 1600017, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return iRetVal;
                }
                // For example, a first cell of 0 returns 0, while 1 or 3 both go on to the allow
                // below.
                if (Convert.ToInt32(oDs.Tables[0].Rows[0][0].ToString()) == 0)
                {
                    iRetVal = 0;
                    return iRetVal;
                }

                iRetVal = 1;

            } // End of try
            catch (Exception excep)
            {
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", "Tools", "Security");
                }
                catch { }
                MessageBox.Show(excep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                iRetVal = -1;
            }

            return iRetVal;
        } // End of Function ----------------------

        public int GetUserManageRight(string sLoginName, CSecurity.SecurityAccess eSecurity, ref int iSuperRight, ref DataTable oDtGrpList, ref string rsErr)
        {
            // Works out how far the current logged-in user (oTools.LoginName) may manage users. It
            // returns 1 when an answer was found and -1 otherwise, and puts the level in
            // iSuperRight: 1 for full rights, 2 for rights limited to some groups, 0 for none.
            // oDtGrpList receives a copy of the groups the current user has in USER_GROUP_ACCESS.
            // When sLoginName is not blank, it names a target user whose groups are checked
            // against that list.
            int iRetVal = -1;
            string[] sSQL = new string[2];
            string oValue = string.Empty;
            System.Data.DataSet oLocDs = new System.Data.DataSet();
            try
            {
                // rsErr and iSuperRight are reset at the start of every call; oDtGrpList is not
                // reset and is written only once the group query returns tables.
                oLocDs = new System.Data.DataSet();
                rsErr = "";
                iSuperRight = 0;
                // A user who passes the USERS Can_Modify security check for eSecurity has full
                // rights: iSuperRight is 1 and no group queries run, so oDtGrpList keeps whatever
                // the caller passed in. The check is made for oTools.LoginName, not sLoginName.
                if (new CSecurity(ref oTools).SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects.USERS, (int)Nucleus_GateWay.USERS.Can_Modify, oTools.LoginName, eSecurity, ref oValue))
                {
                    iSuperRight = 1;
                    return 1;
                }
                else
                {
                    // The array grows to three commands only when a target login is given, and
                    // that is what makes a third result table appear below.
                    if (sLoginName.Trim().Length > 0)
                    {
                        sSQL = new string[3];
                    }

                    // Table 0: the groups the current user may manage, from USER_GROUP_ACCESS. The
                    // login is matched exactly, without UPPER.
                    sSQL[0] = "*,SELECT  UA.GROUP_CODE,UA.LOGIN_NAME FROM USER_GROUP_ACCESS UA "
                        + "  WHERE UA.LOGIN_NAME= N'" + oTools.CompileSQL(oTools.LoginName) + "'";
                    // Table 1: the number of USERS_IN_GROUP rows whose group is not in the current
                    // user's access list, so 0 means every membership row falls in a manageable
                    // group. COUNT here counts membership rows, not distinct groups.
                    sSQL[1] = string.Format(@"*
                            SELECT DISTINCT   COUNT(GROUP_CODE) COUNT FROM USERS_IN_GROUP 
                            WHERE NOT EXISTS (SELECT 1 FROM USER_GROUP_ACCESS 
                            WHERE LOGIN_NAME=N'{0}' AND USER_GROUP_ACCESS.GROUP_CODE =  USERS_IN_GROUP.GROUP_CODE)
                            ", oTools.CompileSQL(oTools.LoginName));

                    if (sLoginName.Trim().Length > 0)
                    {
                        // Table 2: how many of the target user's group memberships fall in groups
                        // the current user may manage. The placeholders take the target login as
                        // {0} and the current login as {1}.
                        sSQL[2] = string.Format(@"*SELECT COUNT(*) COUNT FROM USERS_IN_GROUP  UIG
                            INNER JOIN USER_GROUP_ACCESS UGA ON UGA.GROUP_CODE =  UIG.GROUP_CODE AND UGA.LOGIN_NAME=N'{1}'
                            WHERE UIG.LOGIN_NAME=N'{0}' 
                          ", oTools.CompileSQL(sLoginName), oTools.CompileSQL(oTools.LoginName));
                    }


                    iRetVal = oTools.GetData(oTools.Native, sSQL, ref oLocDs, ref rsErr);

                    // Only a result of exactly 1 is read; any other value returns -1 without a
                    // message and leaves rsErr as GetData set it.
                    if (iRetVal == 1)
                    {
                        if (oLocDs == null || oLocDs.Tables.Count.Equals(0))
                        {
                            MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6093"), 1600017, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return -1;
                        }
                        // The copy is taken before the checks below, so the caller gets the group
                        // list even when the level ends up 0 or 1.
                        oDtGrpList = oLocDs.Tables[0].Copy();
                        // No manageable groups means no rights, but the call still counts as
                        // answered and returns 1.
                        if (oLocDs.Tables[0].Rows.Count.Equals(0))
                        {
                            iSuperRight = 0;
                            return 1;
                        }
                        // Trace: the user has access to groups A and B, and a membership row
                        // exists for group C. Table 1 then counts 1, so the level is 2 rather than
                        // 1. With no membership outside A and B, the count is 0 and the level is 1
                        // at once.
                        if (oLocDs.Tables[0].Rows.Count > 0 && (oLocDs.Tables.Count >= 2))
                        {
                            if (oLocDs.Tables[1].Rows.Count > 0)
                            {
                                if (oLocDs.Tables[1].Rows[0][0].ToString() == "0")
                                {
                                    iSuperRight = 1;
                                    return 1;
                                }
                                else
                                {
                                    iSuperRight = 2;
                                }
                            }
                        }
                        // With the third query present, a zero count in table 2 (none of the
                        // target's groups is manageable) resets the right to 0. Without it, the
                        // right is set to 2.
                        if (oLocDs.Tables[0].Rows.Count > 0)
                        {
                            if (oLocDs.Tables.Count > 2)
                            {
                                // For example, a target user whose only group is C gives 0 here
                                // and the level drops to 0, while a target in group A keeps the
                                // level at 2.
                                if (oLocDs.Tables[2].Rows[0][0].ToString() == "0")
                                {
                                    iSuperRight = 0;
                                }
                            }
                            else
                                iSuperRight = 2;
                        }
                        return 1;
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
            catch (Exception excep)
            {
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "GetUserManageRight", "Tools", "WSecurity");
                }
                catch { }
                // Errors go to rsErr and to the log under this method's name; no message box is
                // shown.
                rsErr = excep.Message;
                iRetVal = -1;
                return iRetVal;
            }
            finally
            {
                // Drops only the local reference. oDtGrpList holds its own table made with Copy,
                // so the caller's table is unaffected.
                oLocDs = null;
            }
        }
        #endregion

        #region Master Rights

        /// <summary>
        /// Retrieves master rights
        /// </summary>
        /// <param name="LoginName">user login name</param>
        /// <param name="MasterID">id of the master for which the rights are retrieved</param>
        /// <param name="MasterRight">right to be retrieved</param>
        /// <param name="ErrorOnFailure">error, if the method fails (returns -1)</param>
        /// <returns>returns 1 - for success or -1 - for failure</returns>
        public int GetMasterRight1(string LoginName, Shared.Enumerators.MastersDetails MasterID, Shared.Enumerators.MasterSecurity.MasterRights MasterRight, ref string ErrorOnFailure)
        {

            try
            {
                // Resolves one master right for a login from two reads made in a single GetData
                // call: the user's own column value in SEC_MASTER_USER, and a count of granting
                // group rows in SEC_MASTER_USER_GRP. A user value of 1 allows, 2 or a missing
                // value defers to the groups, and 0 or any other value denies. Failures throw
                // inside the try and come back as -1 with the message in ErrorOnFailure.
                int iUserRights = -1;
                int iGroupRights = -1;
                int MasterCode = (int)MasterID;
                // The right is an index into the first column of SecurityColumns_Master, and the
                // text found there becomes the column name in both queries.
                string sUserColumnName = Shared.Enumerators.MasterSecurity.SecurityColumns_Master[(int)MasterRight, 0].ToString();
                string[] cmdarr = new string[2];
                DataSet odsLocal = new DataSet();

                // Unlike the user-table checks above, LOGIN_NAME is compared as given, without
                // UPPER on either side.
                cmdarr[0] = "*, SELECT " + sUserColumnName + " AS SECURITY FROM SEC_MASTER_USER WHERE MASTER_ID = " + MasterCode.ToString() + " AND LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "'";
                // Counts the group rows that grant the right, joining through USER_MSTR and
                // USERS_IN_GROUP; the column name is left unqualified here.
                cmdarr[1] = "*, SELECT COUNT(*) AS SECURITY "
                            + " FROM USER_MSTR INNER JOIN USERS_IN_GROUP ON "
                            + "USER_MSTR.LOGIN_NAME = USERS_IN_GROUP.LOGIN_NAME "
                            + "INNER JOIN SEC_MASTER_USER_GRP ON USERS_IN_GROUP.GROUP_CODE = SEC_MASTER_USER_GRP.USER_GROUP_ID "
                            + "WHERE SEC_MASTER_USER_GRP.MASTER_ID = " + MasterCode.ToString()
                            + " AND USER_MSTR.LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "' "
                            + " AND " + sUserColumnName + "= 1";


                // Any result below 1 is a failure: the error text GetData wrote is rethrown so the
                // catch block logs it and returns -1.
                if (oTools.GetData(oTools.Native, cmdarr, ref odsLocal, ref ErrorOnFailure) < 1)
                    throw new Exception(ErrorOnFailure);


                if (odsLocal == null || odsLocal.Tables.Count == 0)
                    throw new Exception("Failed to read security settings");

                // A NULL or negative user value leaves iUserRights at -1, which the decision below
                // treats the same as deferring to the groups.
                if (odsLocal.Tables[0].Rows.Count > 0 && odsLocal.Tables[0].Rows[0]["SECURITY"] != DBNull.Value)
                    if (Convert.ToInt32(odsLocal.Tables[0].Rows[0]["SECURITY"].ToString()) >= 0)
                        iUserRights = Convert.ToInt32(odsLocal.Tables[0].Rows[0]["SECURITY"].ToString());

                // Only a positive count is kept; zero leaves iGroupRights at -1.
                if (odsLocal.Tables[1].Rows.Count > 0 && odsLocal.Tables[1].Rows[0]["SECURITY"] != DBNull.Value)
                    if (Convert.ToInt32(odsLocal.Tables[1].Rows[0]["SECURITY"].ToString()) > 0)
                        iGroupRights = Convert.ToInt32(odsLocal.Tables[1].Rows[0]["SECURITY"].ToString());

                // Trace: a user value of 2 with three granting groups gives 1, while a user value
                // of 0 with granting groups gives 0, because only 2 or a missing value consults
                // the groups.
                if (iUserRights == 1)
                    return 1;
                else if ((iUserRights == 2) || (iUserRights < 0))
                    if (iGroupRights > 0)
                        return 1;

                return 0;
            }
            catch (Exception excep)
            {
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", "Security", "Master Security");
                }
                catch { }

                ErrorOnFailure = excep.Message;
                return -1;
            }
        }

        #endregion Master Rights

        #region --Public Section--

        /// <summary>
        /// This is a document security verifying externally called,
        /// used to return document security about specifically UI showing!
        /// </summary>
        /// <param name="DocumentRight">
        /// document operate
        /// </param>
        /// <param name="sSecurity">
        /// document showing
        /// </param>
        public void Documentsecurity(Shared.Enumerators.LevelSecurity.DocumentRights DocumentRight, ref string sSecurity)
        {
            // Maps a document right to the text shown in the UI. A right with no case leaves
            // sSecurity as the caller passed it.
            try
            {

                switch (DocumentRight)
                {
                    case Shared.Enumerators.LevelSecurity.DocumentRights.Add:
                        sSecurity = "Add";
                        break;
                    case Shared.Enumerators.LevelSecurity.DocumentRights.Edit:
                        sSecurity = "Edit";
                        break;
                    case Shared.Enumerators.LevelSecurity.DocumentRights.VIEWORIGINAL:
                        sSecurity = "View Original";
                        break;
                    case Shared.Enumerators.LevelSecurity.DocumentRights.CANCELOTHERS:
                        sSecurity = "Cancel Others Check out";
                        break;
                    case Shared.Enumerators.LevelSecurity.DocumentRights.COPYWIP:
                        sSecurity = "Copy Work in Progress";
                        break;
                    case Shared.Enumerators.LevelSecurity.DocumentRights.Delete:
                        sSecurity = "Delete";
                        break;
                    case Shared.Enumerators.LevelSecurity.DocumentRights.VIEWSTAMPED:
                        sSecurity = "View Specter";
                        break;
                    case Shared.Enumerators.LevelSecurity.DocumentRights.VIEWHISTORY:
                        sSecurity = "View Old Revisions";
                        break;
                    case Shared.Enumerators.LevelSecurity.DocumentRights.Release:
                        sSecurity = "Release";
                        break;
                    case Shared.Enumerators.LevelSecurity.DocumentRights.RAISECR:
                        sSecurity = "Raise Change Request";
                        break;
                    case Shared.Enumerators.LevelSecurity.DocumentRights.APPROVECR:
                        sSecurity = "Approve Change Request";
                        break;
                    case Shared.Enumerators.LevelSecurity.DocumentRights.BYPASSWF:
                        sSecurity = "Bypass Workflow";
                        break;
                    case Shared.Enumerators.LevelSecurity.DocumentRights.Redirect:
                        sSecurity = "Redirect";
                        break;
                    case Shared.Enumerators.LevelSecurity.DocumentRights.SendScanRequest:
                        sSecurity = "Send Scan Request";
                        break;
                    case Shared.Enumerators.LevelSecurity.DocumentRights.ApproveScanRequest:
                        sSecurity = "Approve Scan Request";
                        break;
                    case Shared.Enumerators.LevelSecurity.DocumentRights.SendPrintRequest:
                        sSecurity = "Send Print Request";
                        break;

                    case Shared.Enumerators.LevelSecurity.DocumentRights.ApprovePrintRequest:
                        sSecurity = "Approve Print Request";
                        break;

                    case Shared.Enumerators.LevelSecurity.DocumentRights.HandlePrintRequest:
                        sSecurity = "Handle Print Request";
                        break;

                    case Shared.Enumerators.LevelSecurity.DocumentRights.HandleScanRequest:
                        sSecurity = "Handle Scan Request";
                        break;

                }
            }

            catch
            {
            }
        } // end method

        #endregion

        #region Order Rights

        /// <summary>
        /// isOrder Access to check whether the logged in user has access to Manage Project.
        /// </summary>
        /// <param name="sLoginName">
        /// Name of the user
        /// </param>
        /// <returns>
        /// returns integer based on the following conditions:
        /// -1 : failed to get user access
        /// 0 : no access on the function, or the user does not belong to any group
        /// 1 : Allow
        /// </returns>
        public int GetOrderManageAccess1(string sLoginName, string sRight, ref string rsEr)
        {
            // sRight is a column of both USER_MSTR and USER_GROUP_MSTR. It is read first from the
            // login's own row and then summed across the login's groups. A user value of 1 allows
            // at once; 0 or 2 falls through to the groups, where any positive sum allows. The
            // method writes nothing to rsEr and shows problems in a message box instead.
            int iRetVal = -1;
            string sErr = "";

            string[] cmdarr1 = new string[1];
            string[] cmdarr2 = new string[1];
            try
            {

                if (sLoginName.Equals(""))
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6320"), 1600020, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    iRetVal = -1;
                    return iRetVal;
                }
                // sRight becomes the selected column as written, so it must name a column present
                // in both tables. Only the login is matched, upper-cased on both sides.
                cmdarr1[0] = "*,Select " + sRight + " from USER_MSTR where UPPER(LOGIN_NAME) = N'" + oTools.CompileSQL(sLoginName.ToUpper()) + "'";

                // The return value is overwritten below without being tested. A failed read that
                // yields no table throws on the next line and ends as -1 in the catch block.
                iRetVal = oTools.GetData(oTools.Native, cmdarr1, ref oDs, ref sErr);

                // A login with no user row has no access.
                if (oDs.Tables[0].Rows.Count.Equals(0))
                {
                    iRetVal = 0;
                    return iRetVal;
                }
                iRetVal = Convert.ToInt32(oDs.Tables[0].Rows[0][0].ToString());

                // a user setting of 2 is intentionally treated as no access
                if (iRetVal == 2)
                {
                    iRetVal = 0;
                }
                // After the mapping only 0 and 1 are expected. A stored 3 or -1, for example, is
                // shown and returned as is.
                if (iRetVal != 1 && iRetVal != 0)
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return iRetVal;
                }
                oDs.Tables[0].PrimaryKey = new DataColumn[] { oDs.Tables[0].Columns["LOGIN_NAME"] };

                // Because 2 was mapped to 0 above, both a stored 0 and a stored 2 reach the group
                // query, so a user-level 0 does not by itself deny.
                if (iRetVal.Equals(0))
                {
                    // The group result is a SUM: any granting group allows, and no group at all
                    // (a NULL sum) denies.
                    cmdarr2[0] = "*,Select sum(" + sRight + ") as SEC_SETTING "
                                + " from USER_GROUP_MSTR inner join USERS_IN_GROUP "
                                + " on USER_GROUP_MSTR.GROUP_CODE = USERS_IN_GROUP.GROUP_CODE "
                                + " where UPPER(USERS_IN_GROUP.LOGIN_NAME) = N'" + oTools.CompileSQL(sLoginName.ToUpper()) + "'";

                    iRetVal = oTools.GetData(oTools.Native, cmdarr2, ref oDs, ref sErr);

                    // The result is read straight after this call, so AcceptChanges does not alter
                    // the values used below.
                    oDs.AcceptChanges();

                    // An empty result returns GetData's value for this read rather than a fixed
                    // code.
                    if (oDs.Tables[0].Rows.Count.Equals(0))
                    {
                        return iRetVal;
                    }
                    // Trace: groups with values 1, 0 and 1 sum to 2, and Math.Min caps that at 1.
                    // A login in no group sums to NULL and gives 0.
                    iRetVal = oDs.Tables[0].Rows[0][0] == DBNull.Value ? 0 : Math.Min(Convert.ToInt32(oDs.Tables[0].Rows[0][0].ToString()), 1);

                    if (iRetVal != 1 && iRetVal != 0)
                    {
                        MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return iRetVal;
                    }

                } // iRetVal = 0
            } // try
            catch (Exception excep)
            {
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", "Tools", "Security");
                }
                catch { }
                MessageBox.Show(excep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                iRetVal = -1;
            }
            return iRetVal;

        } // End of function -------------------------


        /// <summary>
        /// Authorize order for approval (for project member)
        /// </summary>
        /// <param name="sLoginName">login name of the user</param>
        /// <param name="iObjectId">the order to approve</param>
        /// <returns>-1 on failure / 0 on denial / 1 on success</returns>
        public int GetOrderApproveAccess1(string sLoginName, int iObjectId, ref string rsEr)
        {
            // Grants approval only to the order's project manager. PROJECT_MANAGER from
            // ORDER_MASTER must equal the login string exactly, with case counted, unlike the
            // upper-cased comparisons elsewhere. An empty login or an id below 1 is rejected with
            // a message and -1.
            int iRetVal = -1;
            string sErr = "";
            string sPMANAGER = "";
            string[] cmdarr = new string[1];

            try
            {
                if (sLoginName.Equals(""))
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6320"), 1600021, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    iRetVal = -1;
                    return iRetVal;
                }
                else if (iObjectId < 1)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1867"), 1600022, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    iRetVal = -1;
                    return iRetVal;
                }
                cmdarr[0] = "*,Select PROJECT_MANAGER from ORDER_MASTER where ORDER_ID  =" + iObjectId.ToString();

                // As in the other order checks, the GetData result is replaced by the comparison
                // below, and a read with no table throws on the next line and returns -1 through
                // the catch block.
                iRetVal = oTools.GetData(oTools.Native, cmdarr, ref oDs, ref sErr);


                // An order that does not exist has no project manager to approve it.
                if (oDs.Tables[0].Rows.Count.Equals(0))
                {
                    iRetVal = 0;
                    return iRetVal;
                }
                sPMANAGER = oDs.Tables[0].Rows[0][0].ToString();
                // string.Equals compares ordinally here, so "Admin" and "ADMIN" differ.
                if (sPMANAGER.Equals(sLoginName))
                {
                    iRetVal = 1;
                }
                else
                {
                    iRetVal = 0;
                }

                if (iRetVal != 1 && iRetVal != 0)
                {
                    MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return iRetVal;
                }
                oDs.Tables[0].PrimaryKey = new DataColumn[] { oDs.Tables[0].Columns["ORDER_ID"] };
            } // try

            catch (Exception excep)
            {
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", "Tools", "Security");
                }
                catch { }
                MessageBox.Show(excep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                iRetVal = -1;
            }
            return iRetVal;




        } // End of function --------------------

        /// <summary>
        /// isWBSApprove Access to check whether the logged in user has access to Approve WBS.
        /// </summary>
        /// <param name="sLoginName">
        /// Name of the user
        /// </param>
        /// <param name="iObjectId">
        /// WBSID
        /// </param>
        /// <returns>
        /// returns integer based on the following conditions:
        /// -1 : failed to get user access
        /// 0 : no access on the function, or the user does not belong to any group
        /// 1 : Allow
        /// </returns>
        public int GetWBSApproveAccess1(string sLoginName, int iObjectId, ref string rsEr)
        {
            // Decides WBS approval in one of two ways, depending on whether the WBS id matches a
            // WBS_HEADER row. With no row, the login's SEC_WBS_APPROVE setting in USER_MSTR
            // decides, falling back to the sum over its groups exactly as GetOrderManageAccess1
            // does. With a row, the result is 1 when at least one ORDER_RESOURCES row for that
            // order has EDIT_WBS = 1, else 0.
            int iRetVal = -1;
            string sErr = "";
            int iOrderId;
            string[] cmdarr1 = new string[1];
            string[] cmdarr2 = new string[1];
            string[] cmdarr3 = new string[1];
            string[] sSql_Resource = new string[1];
            try
            {

                if (sLoginName.Equals(""))
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_6320"), 1600025, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    iRetVal = -1;
                    return iRetVal;
                }
                if (iObjectId < 1)
                {
                    MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_1867"), 1600026, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    iRetVal = -1;
                    return iRetVal;
                }

                cmdarr1[0] = "*,Select ORDER_ID from WBS_HEADER where WBS_ID = " + iObjectId.ToString();
                iRetVal = oTools.GetData(oTools.Native, cmdarr1, ref oDs, ref sErr);

                // No WBS row sends the check to the user and group approval settings.
                if (oDs.Tables[0].Rows.Count.Equals(0))
                {
                    cmdarr2[0] = "*,Select SEC_WBS_APPROVE from USER_MSTR where UPPER(LOGIN_NAME) = N'" + oTools.CompileSQL(sLoginName.ToUpper()) + "'";

                    iRetVal = oTools.GetData(oTools.Native, cmdarr2, ref oDs, ref sErr);

                    // A login with no user row has no access.
                    if (oDs.Tables[0].Rows.Count.Equals(0))
                    {
                        iRetVal = 0;
                        return iRetVal;
                    }
                    iRetVal = Convert.ToInt32(oDs.Tables[0].Rows[0][0].ToString());

                    // a user setting of 2 is intentionally treated as no access
                    if (iRetVal == 2)
                    {
                        iRetVal = 0;
                    }
                    if (iRetVal != 1 && iRetVal != 0)
                    {
                        MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return iRetVal;
                    }
                    oDs.Tables[0].PrimaryKey = new DataColumn[] { oDs.Tables[0].Columns["LOGIN_NAME"] };

                    // As in the order check, a stored 0 or 2 both reach the group sum, and only a
                    // stored 1 allows without it.
                    if (iRetVal.Equals(0))
                    {
                        // Sums SEC_WBS_APPROVE over every group the login belongs to; a sum of 2
                        // from two granting groups is capped to 1 below.
                        cmdarr3[0] = "*,Select sum(SEC_WBS_APPROVE) as SEC_SETTING "
                                    + " from USER_GROUP_MSTR inner join USERS_IN_GROUP "
                                    + " on USER_GROUP_MSTR.GROUP_CODE = USERS_IN_GROUP.GROUP_CODE "
                                    + " where UPPER(USERS_IN_GROUP.LOGIN_NAME) = N'" + oTools.CompileSQL(sLoginName.ToUpper()) + "'";

                        iRetVal = oTools.GetData(oTools.Native, cmdarr3, ref oDs, ref sErr);

                        oDs.AcceptChanges();

                        if (oDs.Tables[0].Rows.Count.Equals(0))
                        {
                            return iRetVal;
                        }
                        // Any granting group allows; no group at all (a NULL sum) denies.
                        iRetVal = oDs.Tables[0].Rows[0][0] == DBNull.Value ? 0 : Math.Min(Convert.ToInt32(oDs.Tables[0].Rows[0][0].ToString()), 1);

                        if (iRetVal != 1 && iRetVal != 0)
                        {
                            MessageBox.Show(sErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return iRetVal;
                        }
                        oDs.Tables[0].PrimaryKey = new DataColumn[] { oDs.Tables[0].Columns["GROUP_CODE"], oDs.Tables[0].Columns["LOGIN_NAME"] };
                    }
                }
                else
                {
                    // The WBS row's ORDER_ID selects the order, and the ORDER_RESOURCES rows for
                    // it with EDIT_WBS = 1 are counted.
                    iOrderId = Convert.ToInt32(oDs.Tables[0].Rows[0][0].ToString());
                    sSql_Resource[0] = "*,Select count(*) as WBS_COUNT from ORDER_RESOURCES where ORDER_ID = " + iOrderId.ToString() + " and EDIT_WBS = 1 ";
                    iRetVal = oTools.GetData(oTools.Native, sSql_Resource, ref oDs, ref sErr);
                    oDs.AcceptChanges();
                    // For example, a count of 3 returns 1 and a count of 0 returns 0; both leave
                    // the method here without the checks used in the other branch.
                    if (oDs.Tables[0].Rows.Count.Equals(0) || Convert.ToInt32(oDs.Tables[0].Rows[0][0].ToString()) == 0)
                    {
                        iRetVal = 0; 
                        return iRetVal;
                    }
                    else
                    {
                        iRetVal = 1; 
                        return iRetVal;
                    }
                }
            } // try



            catch (Exception excep)
            {
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", "Tools", "Security");
                }
                catch { }
                MessageBox.Show(excep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                iRetVal = -1;
            }
            return iRetVal;
        } // End of function -------------------

        #endregion

        #region Document Security
        /// <summary>
        /// This method is used to get the document security
        /// </summary>
        /// <param name="LoginName"></param>
        /// <param name="GenealogyID"></param>
        /// <param name="DocumentRight"></param>
        /// <param name="ErrorOnFailure"></param>
        /// <returns>integer</returns>
        /// <remarks> returns integer based on the following conditions:
        /// -1 : failed to get user access
        /// 0 : no access on the function, or the user does not belong to any group
        /// 1 : Allow</remarks>
        public int GetDocAccessGenealogy1(string LoginName, int GenealogyID, Shared.Enumerators.LevelSecurity.DocumentRights DocumentRight, ref string ErrorOnFailure)
        {
            // Checks one document right at one genealogy key. A non-NULL user value in
            // SEC_LEVEL_DOC_USER decides on its own, and only when it is absent does the group SUM
            // from SEC_LEVEL_DOC_USER_GRP decide. Both reads run in one GetData call, giving
            // tables 0 and 1.
            try
            {


                // The right indexes the first column of SecurityColumns_Document, and that text is
                // the column read from both the user and group tables.
                string sUserColumnName = Shared.Enumerators.LevelSecurity.SecurityColumns_Document[(int)DocumentRight, 0].ToString();

                string[] cmdarr = new string[2];
                DataSet odsLocal = new DataSet();

                cmdarr[0] = "*, SELECT " + sUserColumnName + " AS SECURITY FROM SEC_LEVEL_DOC_USER WHERE GENO_KEY = " + GenealogyID.ToString() + " AND LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "'";
                cmdarr[1] = "*, SELECT SUM(" + sUserColumnName + ") AS SECURITY FROM SEC_LEVEL_DOC_USER_GRP INNER JOIN USERS_IN_GROUP ON SEC_LEVEL_DOC_USER_GRP.USER_GROUP_ID = USERS_IN_GROUP.GROUP_CODE WHERE SEC_LEVEL_DOC_USER_GRP.GENO_KEY = " + GenealogyID.ToString() + " AND USERS_IN_GROUP.LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "'";

                // A result below 1 is turned into an exception so that logging and the -1 return
                // happen in one place.
                if (oTools.GetData(oTools.Native, cmdarr, ref odsLocal, ref ErrorOnFailure) < 1)
                    throw new Exception(ErrorOnFailure);

                if (odsLocal == null || odsLocal.Tables.Count == 0)
                    throw new Exception("Failed to read security settings");

                // Any positive user value allows, so a stored 2 counts as allow here, while 0 or a
                // negative value denies without looking at groups. For example, a user value of 0
                // with a granting group still returns 0.
                if (odsLocal.Tables[0].Rows.Count > 0 && odsLocal.Tables[0].Rows[0]["SECURITY"] != DBNull.Value)
                    return Convert.ToInt32(odsLocal.Tables[0].Rows[0]["SECURITY"].ToString()) > 0 ? 1 : 0;

                // SUM is NULL when the login is in no group with a setting at this key, which
                // falls through to 0; a sum of 2 from two granting groups returns 1.
                if (odsLocal.Tables[1].Rows.Count > 0 && odsLocal.Tables[1].Rows[0]["SECURITY"] != DBNull.Value)
                    return Convert.ToInt32(odsLocal.Tables[1].Rows[0]["SECURITY"].ToString()) > 0 ? 1 : 0;

                return 0;
            }
            catch (Exception excep)
            {
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", "Tools", "Security");
                }
                catch { }

                ErrorOnFailure = excep.Message;
                return -1;
            }
        }

        #endregion Document Security

        #region Part

        /// <summary>
        /// This method is used to check whether the user has the specified rights for the Part
        /// </summary>
        /// <param name="LoginName">
        /// login name of the user
        /// </param>
        /// <param name="GenealogyID">
        /// genealogy id of the level
        /// </param>
        /// <param name="PartRight">
        /// rights to be checked for the part
        /// </param>
        /// <param name="ErrorOnFailure">
        /// returns the error (if any) encountered
        /// </param>
        /// <returns>
        /// returns integer based on the following conditions:
        /// -1 : failed to get user access
        /// 0 : no access on the function, or the user does not belong to any group
        /// 1 : Allow
        /// </returns>
        public int GetPartAccess1(string LoginName, int GenealogyID, Shared.Enumerators.LevelSecurity.PartRights PartRight, ref string ErrorOnFailure)
        {
            // Checks a part right at a genealogy key through four settings in priority order: the
            // user's part setting, the groups' part setting, the user's level setting and the
            // groups' level setting. The first one present, meaning a row with a non-NULL value,
            // decides. A lower entry is read only when every entry before it is missing.
            try
            {
                // The column text comes from SecurityColumns_Part for the given right and is used
                // in all four commands.
                string sUserColumnName = Shared.Enumerators.LevelSecurity.SecurityColumns_Part[(int)PartRight, 0].ToString();

                string[] cmdarr = new string[4];
                DataSet odsLocal = new DataSet();

                // Part-level user setting. Parts are tied to the genealogy key through
                // PART_MASTER, so several parts at one key give several rows, and only the first
                // row is read.
                cmdarr[0] = "*, SELECT " + sUserColumnName + " AS SECURITY FROM SEC_OBJECT_PART_USER "
                            + "INNER JOIN PART_MASTER ON SEC_OBJECT_PART_USER.PART_ID = PART_MASTER.PART_ID WHERE SEC_OBJECT_PART_USER.LOGIN_NAME =  N'"
                            + oTools.CompileSQL(LoginName) + "' AND PART_MASTER.GENO_KEY = " + GenealogyID.ToString();

                // Part-level group setting, summed over the login's groups for the parts at this
                // key.
                cmdarr[1] = "*, SELECT SUM(" + sUserColumnName + ") AS SECURITY "
                            + "FROM SEC_OBJECT_PART_USER_GRP INNER JOIN PART_MASTER ON SEC_OBJECT_PART_USER_GRP.PART_ID = PART_MASTER.PART_ID "
                            + "INNER JOIN USERS_IN_GROUP ON SEC_OBJECT_PART_USER_GRP.USER_GROUP_ID = USERS_IN_GROUP.GROUP_CODE "
                            + "WHERE USERS_IN_GROUP.LOGIN_NAME =  N'"
                            + oTools.CompileSQL(LoginName) + "' AND PART_MASTER.GENO_KEY = " + GenealogyID.ToString();

                // Level-level user and group settings, used only when neither part-level read gave
                // a value.
                cmdarr[2] = "*, SELECT " + sUserColumnName + " AS SECURITY FROM SEC_LEVEL_PART_USER WHERE GENO_KEY = " + GenealogyID.ToString() + " AND LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "'";
                cmdarr[3] = "*, SELECT SUM(" + sUserColumnName + ") AS SECURITY "
                            + " FROM USER_MSTR INNER JOIN USERS_IN_GROUP ON "
                            + "USER_MSTR.LOGIN_NAME = USERS_IN_GROUP.LOGIN_NAME "
                            + "INNER JOIN SEC_LEVEL_PART_USER_GRP ON USERS_IN_GROUP.GROUP_CODE = SEC_LEVEL_PART_USER_GRP.USER_GROUP_ID "
                            + "WHERE SEC_LEVEL_PART_USER_GRP.GENO_KEY = " + GenealogyID.ToString()
                            + " AND USER_MSTR.LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "'";
                if (oTools.GetData(oTools.Native, cmdarr, ref odsLocal, ref ErrorOnFailure) < 1)
                    throw new Exception(ErrorOnFailure);

                if (odsLocal == null || odsLocal.Tables.Count == 0)
                    throw new Exception("Failed to read security settings");

                // The part-level user value is returned as stored, without reducing it to 0 or 1,
                // so a stored 2 reaches the caller as 2.
                if (odsLocal.Tables[0].Rows.Count > 0 && odsLocal.Tables[0].Rows[0]["SECURITY"] != DBNull.Value)
                    return Convert.ToInt32(odsLocal.Tables[0].Rows[0]["SECURITY"].ToString());

                // From here on values are reduced: any positive sum or value gives 1, and zero or
                // less gives 0. Trace: with no part rows, a NULL part group sum and a level user
                // value of 0, the result is 0 and the level groups are never read.
                if (odsLocal.Tables[1].Rows.Count > 0 && odsLocal.Tables[1].Rows[0]["SECURITY"] != DBNull.Value)
                    return Convert.ToInt32(odsLocal.Tables[1].Rows[0]["SECURITY"].ToString()) > 0 ? 1 : 0;

                if (odsLocal.Tables[2].Rows.Count > 0 && odsLocal.Tables[2].Rows[0]["SECURITY"] != DBNull.Value)
                    return Convert.ToInt32(odsLocal.Tables[2].Rows[0]["SECURITY"].ToString()) > 0 ? 1 : 0;

                if (odsLocal.Tables[3].Rows.Count > 0 && odsLocal.Tables[3].Rows[0]["SECURITY"] != DBNull.Value)
                    return Convert.ToInt32(odsLocal.Tables[3].Rows[0]["SECURITY"].ToString()) > 0 ? 1 : 0;

                return 0;
            }
            catch (Exception excep)
            {
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", "Security", "LevelManager");
                }
                catch { }

                ErrorOnFailure = excep.Message;
                return -1;
            }
        }

        #endregion

        #region BOM
        /// <summary>
        /// This method is used to check the security for BOM.
        /// </summary>
        /// <param name="LoginName">
        /// login name of the user
        /// </param>
        /// <param name="GenealogyID">
        /// genealogy id of the level
        /// </param>
        /// <param name="BOMRight">
        /// the BOM field to be checked.
        /// </param>
        /// <param name="ErrorOnFailure">
        /// the reason, if the method fails (returns -1)
        /// </param>
        /// <returns>
        /// returns integer based on the following conditions:
        /// -1 : failed to get user access
        /// 0 : no access on the function, or the user does not belong to any group
        /// 1 : Allow
        /// </returns>
        public int GetBOMAccess1(string LoginName, int GenealogyID, Shared.Enumerators.LevelSecurity.BOMRights BOMRight, ref string ErrorOnFailure)
        {
            // The column lookup sits before the try block, so a right outside the
            // SecurityColumns_BOM table throws to the caller instead of returning -1. Otherwise
            // the user's SEC_LEVEL_BOM_USER value decides when present; if not, the summed group
            // value allows when it is at least 1.
            string sUserColumnName = Shared.Enumerators.LevelSecurity.SecurityColumns_BOM[(int)BOMRight, 0].ToString();
            try
            {


                string[] cmdarr = new string[2];
                DataSet odsLocal = new DataSet();

                cmdarr[0] = "*, SELECT " + sUserColumnName + " AS SECURITY FROM SEC_LEVEL_BOM_USER WHERE GENO_KEY = " + GenealogyID.ToString() + " AND LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "'";
                cmdarr[1] = "*, SELECT SUM(" + sUserColumnName + ") AS SECURITY "
                            + " FROM USER_MSTR INNER JOIN USERS_IN_GROUP ON "
                            + "USER_MSTR.LOGIN_NAME = USERS_IN_GROUP.LOGIN_NAME "
                            + "INNER JOIN SEC_LEVEL_BOM_USER_GRP ON USERS_IN_GROUP.GROUP_CODE = SEC_LEVEL_BOM_USER_GRP.USER_GROUP_ID "
                            + "WHERE SEC_LEVEL_BOM_USER_GRP.GENO_KEY = " + GenealogyID.ToString()
                            + " AND USER_MSTR.LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "'";

                if (oTools.GetData(oTools.Native, cmdarr, ref odsLocal, ref ErrorOnFailure) < 1)
                    throw new Exception(ErrorOnFailure);

                if (odsLocal == null || odsLocal.Tables.Count == 0)
                    throw new Exception("Failed to read security settings");

                // The user value is returned as stored, so anything other than 0 or 1 reaches the
                // caller unchanged.
                if (odsLocal.Tables[0].Rows.Count != 0 && odsLocal.Tables[0].Rows[0]["SECURITY"] != DBNull.Value)
                    return Convert.ToInt32(odsLocal.Tables[0].Rows[0]["SECURITY"].ToString());

                // A NULL sum means the login is in no group with a setting at this key, and it
                // returns 0; the next test also covers a missing row or a sum below 1. Trace: sums
                // of 0 and NULL give 0, and a sum of 2 gives 1.
                if (odsLocal.Tables[1].Rows.Count != 0 && odsLocal.Tables[1].Rows[0]["SECURITY"] == DBNull.Value)
                    return 0;
                else if (odsLocal.Tables[1].Rows.Count == 0 || odsLocal.Tables[1].Rows[0]["SECURITY"] == DBNull.Value || Convert.ToInt32(odsLocal.Tables[1].Rows[0]["SECURITY"].ToString()) < 1)
                    return 0;
                else
                    return 1;
            }


            catch (Exception excep)
            {
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", "Security", "LevelManager");
                }
                catch { }

                ErrorOnFailure = excep.Message;
                return -1;
            }
        }
        #endregion BOM

        #region Task

        /// <summary>
        /// This method is used to check the security rights for the task for the specified genealogy for retrieval.
        /// </summary>
        /// <param name="LoginName">
        /// login name of the user
        /// </param>
        /// <param name="GenealogyID">
        /// genealogy id of the task
        /// </param>
        /// <param name="TaskRight">
        /// the rights to be checked.
        /// </param>
        /// <param name="sErr">
        /// the error, if the method fails (returns -1)
        /// </param>
        /// <returns>
        /// returns integer based on the following conditions:
        /// -1 : failed to get user access
        /// 0 : no access on the function
        /// 1 : Allow
        /// 2 : no user or group setting found
        /// </returns>
        public int GetTaskAccess1(string LoginName, int GenealogyID, Shared.Enumerators.LevelSecurity.TaskRights TaskRight, ref string sErr)
        {
            // Task rights follow the user-then-group order but add a third answer: 2 when neither
            // a user value nor a group sum exists, so a caller can tell "no setting" from
            // "denied". When oTools.TaskSecurity is 0, the check is switched off and 1 is returned
            // without a query.
            try
            {
                // sErr is cleared first, so a successful call leaves it empty.
                sErr = "";
                string sUserColumnName = Shared.Enumerators.LevelSecurity.SecurityColumns_Task[(int)TaskRight, 0].ToString();

                string[] cmdarr = new string[4];
                DataSet odsLocal = new DataSet();

                // The column lookup above still runs before this shortcut, so an unknown right
                // fails as -1 even when task security is off.
                if (oTools.TaskSecurity == 0)
                    return 1;

                cmdarr[0] = "*, SELECT " + sUserColumnName + " AS SECURITY FROM SEC_LEVEL_TASK_USER WHERE GENO_KEY = " + GenealogyID.ToString() + " AND LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "'";
                cmdarr[1] = "*, SELECT SUM(" + sUserColumnName + ") AS SECURITY "
                            + " FROM USER_MSTR INNER JOIN USERS_IN_GROUP ON "
                            + "USER_MSTR.LOGIN_NAME = USERS_IN_GROUP.LOGIN_NAME "
                            + "INNER JOIN SEC_LEVEL_TASK_USER_GRP ON USERS_IN_GROUP.GROUP_CODE = SEC_LEVEL_TASK_USER_GRP.USER_GROUP_ID "
                            + "WHERE SEC_LEVEL_TASK_USER_GRP.GENO_KEY = " + GenealogyID.ToString()
                            + " AND USER_MSTR.LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "'";

                if (oTools.GetData(oTools.Native, cmdarr, ref odsLocal, ref sErr) < 1)
                    throw new Exception(sErr);

                if (odsLocal == null || odsLocal.Tables.Count == 0)
                    throw new Exception("Failed to read security settings");

                // A user value of 2 counts as allow here because any positive value allows, and 0
                // denies without consulting groups.
                if (odsLocal.Tables[0].Rows.Count > 0 && odsLocal.Tables[0].Rows[0]["SECURITY"] != DBNull.Value)
                    return Convert.ToInt32(odsLocal.Tables[0].Rows[0]["SECURITY"].ToString()) > 0 ? 1 : 0;

                if (odsLocal.Tables[1].Rows.Count > 0 && odsLocal.Tables[1].Rows[0]["SECURITY"] != DBNull.Value)
                    return Convert.ToInt32(odsLocal.Tables[1].Rows[0]["SECURITY"].ToString()) > 0 ? 1 : 0;

                // Trace: no user row, and a login in no group with a setting at this key (a NULL
                // sum), gives 2.
                return 2;
            }
            catch (Exception excep)
            {
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", "Security", "LevelManager");
                }
                catch { }

                sErr = excep.Message;
                return -1;
            }
        }
        /// <summary>
        /// This method is used to check the security rights for the task for the specified genealogy for retrieval.
        /// </summary>
        /// <param name="LoginName">
        /// login name of the user
        /// </param>
        /// <param name="sGenealogyID">
        /// "," delimiated genealogy ids of the task
        /// </param>
        /// <param name="TaskRight">
        /// the rights to be checked.
        /// </param>
        /// <param name="ErrorOnFailure">
        /// the error, if the method fails (returns -1)
        /// </param>
        /// <param name="oDsNoRightGKeys">
        /// gkeys that has no right
        /// </param>
        /// <returns>
        /// returns integer based on the following conditions:
        /// -1 : failed to get user access
        /// 1 : success
        /// </returns>
        public int GetTaskAccess1(string LoginName, string sGenealogyID, Shared.Enumerators.LevelSecurity.TaskRights TaskRight, ref string ErrorOnFailure, ref DataSet oDsNoRightGKeys)
        {
            // List form of the task check. Instead of a single answer, it returns in
            // oDsNoRightGKeys the genealogy keys from the list on which the login is denied. A key
            // is denied when the user's own value is 0, or when the user row exists with a NULL
            // value and the summed group value is 0. Keys with no user row, or with a user value
            // other than 0 or NULL, are not listed.
            try
            {
                string sUserColumnName = Shared.Enumerators.LevelSecurity.SecurityColumns_Task[(int)TaskRight, 0].ToString();

                string[] cmdarr = new string[2];
                DataSet odsLocal = new DataSet();
                // The output DataSet is replaced on every call. When task security is off, the
                // method returns before the GENO_KEY table is added, so the caller then receives a
                // DataSet with no tables.
                oDsNoRightGKeys = new DataSet();

                ErrorOnFailure = "";
                if (oTools.TaskSecurity == 0)
                    return 1;

                oDsNoRightGKeys.Tables.Add("TS_Table0");
                oDsNoRightGKeys.Tables[0].Columns.Add("GENO_KEY", typeof(int));
                oDsNoRightGKeys.AcceptChanges();

                // Normalises the list, so " 12, 15,,7" becomes "12,15,7"; a non-numeric entry
                // throws and the method returns -1.
                sGenealogyID = ToGenealogyIdList(sGenealogyID);

                // Explicit denials: keys in the list where the login's own row holds 0 for this
                // right.
                cmdarr[0] = "*, SELECT GENO_KEY  FROM SEC_LEVEL_TASK_USER WHERE GENO_KEY in(" + sGenealogyID + " )"
                           + "AND LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "' and " + sUserColumnName + " = 0";

                // Deferred keys: for keys where the login's row holds NULL for this right, the
                // group values are summed per key.
                cmdarr[1] = "*, SELECT SUM(" + sUserColumnName + ")AS SECURITY, GENO_KEY"
                            + " from SEC_LEVEL_TASK_USER_GRP  INNER JOIN USERS_IN_GROUP "
                            + " ON SEC_LEVEL_TASK_USER_GRP.USER_GROUP_ID =  USERS_IN_GROUP.GROUP_CODE "
                            + "WHERE SEC_LEVEL_TASK_USER_GRP.GENO_KEY  in( SELECT GENO_KEY FROM SEC_LEVEL_TASK_USER WHERE GENO_KEY in("
                            + sGenealogyID + ")  AND LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "'  and SEC_LEVEL_TASK_USER." + sUserColumnName + " is NULL) "
                            + "AND USERS_IN_GROUP.LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "'  group by geno_key ";

                if (oTools.GetData(oTools.Native, cmdarr, ref odsLocal, ref ErrorOnFailure) < 1)
                    throw new Exception(ErrorOnFailure);

                if (odsLocal == null || odsLocal.Tables.Count == 0)
                    throw new Exception("Failed to read security settings");

                if (odsLocal != null && odsLocal.Tables != null && odsLocal.Tables.Count > 0)
                {
                    if (odsLocal.Tables[0] != null && odsLocal.Tables[0].Rows.Count > 0)
                    {
                        // Merge brings the explicit-deny keys into the output, and the rows are
                        // then accepted so they carry no pending changes.
                        oDsNoRightGKeys.Merge(odsLocal.Tables[0]);
                        oDsNoRightGKeys.AcceptChanges();
                    }
                    if (odsLocal.Tables[1].Rows.Count > 0)
                    {
                        // Only a sum of exactly 0 denies. A NULL sum, where every group value was
                        // NULL, does not match the filter and leaves the key off the list. For
                        // example, group values 0 and 1 sum to 1 and the key is allowed.
                        odsLocal.Tables[1].DefaultView.RowFilter = "SECURITY=0";
                        DataTable odtTable = odsLocal.Tables[1].DefaultView.ToTable();
                        if (odtTable.Rows.Count > 0)
                        {
                            foreach (DataRow odr in odtTable.Rows)
                            {
                                // Each deferred key with a zero sum is copied into the output
                                // table as a new row that keeps only GENO_KEY.
                                DataRow odrNew = oDsNoRightGKeys.Tables[0].NewRow();
                                odrNew["GENO_KEY"] = odr["GENO_KEY"];
                                oDsNoRightGKeys.Tables[0].Rows.Add(odrNew);
                            }
                            oDsNoRightGKeys.AcceptChanges();
                        }
                    }
                }
                return 1;
            }
            catch (Exception excep)
            {
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", "Security", "LevelManager");
                }
                catch { }

                ErrorOnFailure = excep.Message;
                return -1;
            }
        }

        #endregion Task

        # region Genealogy

        /// <summary>
        /// This method is used to check the security for the specified level.
        /// </summary>
        /// <param name="LoginName">
        /// login name of the user
        /// </param>
        /// <param name="GenealogyID">
        /// genealogy id of the level
        /// </param>
        /// <param name="DocumentRight">
        /// the rights to be checked.
        /// </param>
        /// <param name="ErrorOnFailure">
        /// the error, if the method fails (returns -1)
        /// </param>
        /// <returns>
        /// returns integer based on the following conditions:
        /// -1 : failed to get user access
        /// 0 : no access on the function, or the user does not belong to any group
        /// 1 : Allow
        /// </returns>
        public int GetGenealogyAccess1(string LoginName, int GenealogyID, Shared.Enumerators.LevelSecurity.DocumentRights DocumentRight, ref string ErrorOnFailure)
        {
            // Same reads and decision as GetDocAccessGenealogy1: the user's SEC_LEVEL_DOC_USER
            // value decides when present, else the group SUM, else 0. Only the positive test
            // matters, so a 2 from the user row allows.
            try
            {
                string sUserColumnName = Shared.Enumerators.LevelSecurity.SecurityColumns_Document[(int)DocumentRight, 0].ToString();

                string[] cmdarr = new string[2];
                DataSet odsLocal = new DataSet();

                cmdarr[0] = "*, SELECT " + sUserColumnName + " AS SECURITY FROM SEC_LEVEL_DOC_USER WHERE GENO_KEY = " + GenealogyID.ToString() + " AND LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "'";
                cmdarr[1] = "*, SELECT SUM(" + sUserColumnName + ") AS SECURITY FROM SEC_LEVEL_DOC_USER_GRP INNER JOIN USERS_IN_GROUP ON SEC_LEVEL_DOC_USER_GRP.USER_GROUP_ID = USERS_IN_GROUP.GROUP_CODE WHERE SEC_LEVEL_DOC_USER_GRP.GENO_KEY = " + GenealogyID.ToString() + " AND USERS_IN_GROUP.LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "'";

                if (oTools.GetData(oTools.Native, cmdarr, ref odsLocal, ref ErrorOnFailure) < 1)
                    throw new Exception(ErrorOnFailure);

                if (odsLocal == null || odsLocal.Tables.Count == 0)
                    throw new Exception("Failed to read security settings");

                if (odsLocal.Tables[0].Rows.Count > 0 && odsLocal.Tables[0].Rows[0]["SECURITY"] != DBNull.Value)
                    return Convert.ToInt32(odsLocal.Tables[0].Rows[0]["SECURITY"].ToString()) > 0 ? 1 : 0;

                if (odsLocal.Tables[1].Rows.Count > 0 && odsLocal.Tables[1].Rows[0]["SECURITY"] != DBNull.Value)
                    return Convert.ToInt32(odsLocal.Tables[1].Rows[0]["SECURITY"].ToString()) > 0 ? 1 : 0;

                return 0;
            }
            catch (Exception excep)
            {
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", "Tools", "Security");
                }
                catch { }

                ErrorOnFailure = excep.Message;
                return -1;
            }
        }
        #endregion
        #region Access for Converters

        /// <summary>
        /// This method is used to check the security for the specified level.
        /// </summary>
        /// <param name="LoginName">
        /// login name of the user
        /// </param>
        /// <param name="sGenealogyID">
        /// ',' separated genealogy id of the level
        /// </param>
        /// <param name="eAccess">Rights
        /// rights to be checked.
        /// </param>
        /// <param name="rsErr">
        /// the error, if the method fails (returns -1)
        /// </param>
        /// <param name="oDsNoRightGKeys">
        /// get genoKeys that not gets update rights.
        /// </param>
        /// <returns>
        /// returns integer based on the following conditions:
        /// -1 : failed to get user access
        /// 1 : success
        /// </returns>
        public int GetTaskEditDenyGenealogy(string LoginName, string sGenealogyID, CSecurity.SecurityAccess eAccess, ref DataSet oDsNoRightGKeys, ref string rsErr)
        {

            // Builds the list of genealogy keys on which the login lacks the right named by
            // eAccess, using SEC_GENEALOGY_USER and SEC_GENEALOGY_USER_GRP, with the all-keys
            // queries limited to object type 1. An empty id list means every key the login has a
            // row for; otherwise only the listed keys are checked. Denials come from a user value
            // of 0, or from a user value of NULL or 2 with no group value of 1.
            string[] sSQL = new string[2];
            string sUserColumnName = string.Empty;
            int iObjType = 0;
            DataSet oLocDs = new DataSet();
            // The output DataSet and error text are reset before the try, so even a failure hands
            // a fresh DataSet to the caller.
            oDsNoRightGKeys = new DataSet();
            rsErr = string.Empty;
            try
            {
                oDsNoRightGKeys.Tables.Add("TS_Table0");
                oDsNoRightGKeys.Tables[0].Columns.Add("GENO_KEY", typeof(int));
                oDsNoRightGKeys.AcceptChanges();
                // Object type 1 is fixed here and feeds only the all-keys queries below.
                iObjType = 1;
                // This lookup reads the second column (index 1) of SecurityObjectColumns, unlike
                // the level checks above, which use index 0 of their tables.
                sUserColumnName = CSecurity.CSecurityMsg.SecurityObjectColumns[(int)eAccess, 1];
                // Drops one trailing comma, so "12,15," becomes "12,15", and a list of just ","
                // becomes empty and takes the all-keys branch.
                if (sGenealogyID.Length > 0 && sGenealogyID.EndsWith(","))
                    sGenealogyID = sGenealogyID.Substring(0, sGenealogyID.Length - 1);

                if (sGenealogyID.Length == 0)
                {
                    // All-keys explicit denials: the join to GENEALOGY keeps only keys that exist
                    // there, and DISTINCT collapses duplicate user rows.
                    sSQL[0] = "*, SELECT DISTINCT SGU.GENO_KEY  FROM SEC_GENEALOGY_USER SGU "
                    + "  INNER JOIN GENEALOGY GL ON SGU.GENO_KEY=GL.GENO_KEY "
                    + " AND SGU.OBJECT_TYPE=" + iObjType + " WHERE " + sUserColumnName + " = 0 "
                    + " and SGU.LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "'";

                    // Here a user value of NULL or 2 counts as deferring to the groups:
                    // ISNULL(...,2)=2 matches both. For example, a user value of 2 with no
                    // granting group adds the key to the deny list.
                    sSQL[1] = "*, SELECT DISTINCT SUM(CASE SUG." + sUserColumnName + " WHEN 1 THEN 1 ELSE 0 END) AS SECURITY, SUG.GENO_KEY "
                             + "FROM SEC_GENEALOGY_USER_GRP SUG  INNER JOIN GENEALOGY GL ON SUG.GENO_KEY=GL.GENO_KEY "
                             + "AND SUG.OBJECT_TYPE=" + iObjType + " INNER JOIN USERS_IN_GROUP UG ON SUG.USER_GROUP_ID = UG.GROUP_CODE  "
                             + "WHERE SUG.GENO_KEY IN( SELECT SU.GENO_KEY FROM SEC_GENEALOGY_USER SU  INNER JOIN GENEALOGY G ON SU.GENO_KEY=G.GENO_KEY "
                             + "AND SU.OBJECT_TYPE=" + iObjType + " WHERE LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "' "
                             + "AND ISNULL(SU." + sUserColumnName + " ,2)=2)  AND UG.LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "'"
                             + " GROUP BY SUG.GENO_KEY";
                }
                else
                {
                    sGenealogyID = ToGenealogyIdList(sGenealogyID);

                    // Listed-keys explicit denials: keys from the normalised list where the
                    // login's value is 0. This branch filters by key and login only.
                    sSQL[0] = "*, SELECT GENO_KEY  FROM SEC_GENEALOGY_USER WHERE GENO_KEY IN(" + sGenealogyID + " )"
                        + "AND LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "' and " + sUserColumnName + " = 0";

                    // Listed-keys deferred check: for keys whose user value is NULL or 2, counts
                    // the login's groups that hold 1.
                    sSQL[1] = "*, SELECT SUM(CASE " + sUserColumnName + " WHEN 1 THEN 1 ELSE 0 END)AS SECURITY, GENO_KEY"
                               + " from SEC_GENEALOGY_USER_GRP SUG  INNER JOIN USERS_IN_GROUP UG ON "
                               + "SUG.USER_GROUP_ID = UG.GROUP_CODE  WHERE SUG.GENO_KEY  IN ( "
                               + "SELECT GENO_KEY FROM SEC_GENEALOGY_USER SU WHERE GENO_KEY IN ("
                               + sGenealogyID + ")  "
                               + "AND LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "'  "
                               + "AND ISNULL(SU." + sUserColumnName + " ,2)=2) "
                               + "AND UG.LOGIN_NAME =  N'" + oTools.CompileSQL(LoginName) + "'"
                               + "  GROUP BY SUG.GENO_KEY ";
                }

                // Both commands run in one call; a result below 1 is rethrown so the catch block
                // logs it and returns -1.
                if (oTools.GetData(oTools.Native, sSQL, ref oLocDs, ref rsErr) < 1)
                    throw new Exception(rsErr);

                if (oLocDs == null || oLocDs.Tables.Count == 0)
                    throw new Exception("Failed to read security settings");

                if (oLocDs != null && oLocDs.Tables != null && oLocDs.Tables.Count > 0)
                {
                    if (oLocDs.Tables[0] != null && oLocDs.Tables[0].Rows.Count > 0)
                    {
                        // Explicit denials from table 0 are merged in before the deferred keys
                        // from table 1 are appended.
                        oDsNoRightGKeys.Merge(oLocDs.Tables[0]);
                        oDsNoRightGKeys.AcceptChanges();
                    }
                    if (oLocDs.Tables[1].Rows.Count > 0)
                    {
                        // SECURITY counts the granting groups (value 1), so a group value of 2
                        // grants nothing and two groups with 1 each still grant.
                        oLocDs.Tables[1].DefaultView.RowFilter = "SECURITY=0";
                        DataTable odtTable = oLocDs.Tables[1].DefaultView.ToTable();
                        if (odtTable.Rows.Count > 0)
                        {
                            foreach (DataRow odr in odtTable.Rows)
                            {
                                DataRow odrNew = oDsNoRightGKeys.Tables[0].NewRow();
                                odrNew["GENO_KEY"] = odr["GENO_KEY"];
                                oDsNoRightGKeys.Tables[0].Rows.Add(odrNew);
                            }
                            oDsNoRightGKeys.AcceptChanges();
                        }
                    }
                }

                return 1;
            }
            catch (Exception excep)
            {
                try
                {
                    oTools.ErrorLog(excep.ToString(), excep.Message, "", "Security", "LevelManager");
                }
                catch { }

                rsErr = excep.Message;
                return -1;
            }
        }
        # endregion

        /// <summary>
        /// Converts a ',' separated list of genealogy ids into a list of integer ids
        /// </summary>
        private static string ToGenealogyIdList(string sIds)
        {
            // Turns a comma-separated id list into canonical integer text for an IN clause. Blank
            // parts are skipped, and each other part is parsed with the invariant culture and
            // written back, so " 12, 015,,7" becomes "12,15,7" and "-3" stays "-3". A part that is
            // not an integer throws FormatException, and one that overflows Int32 throws
            // OverflowException; the calling methods catch these and return -1. An input of only
            // blanks gives an empty string.
            List<string> lstIds = new List<string>();
            foreach (string sPart in sIds.Split(','))
            {
                if (sPart.Trim().Length == 0)
                    continue;
                lstIds.Add(int.Parse(sPart.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            }
            return string.Join(",", lstIds);
        }

        #region User Manager
        /// <summary>
        /// Reads from the system configuration whether login with e-mail id or mobile number is allowed
        /// </summary>
        private void GetLogin()
        {
            // Refreshes the two login-mode fields from the first SYS_CONFIG row. A failed read
            // with error text throws into the catch block, which logs it and shows the message. A
            // failed read with no error text is ignored and leaves both fields as they were, and
            // so does a successful read with no row.
            string[] sSql = new string[1];
            int iRetVal = -1;
            string sErr = string.Empty;
            System.Data.DataSet oLocDs = new System.Data.DataSet();
            try
            {
                sSql[0] = "*, SELECT ALLOW_LOGIN_WITH_EMAIL,ALLOW_LOGIN_WITH_MOBILE_NO FROM SYS_CONFIG";
                iRetVal = oTools.GetData(oTools.Native, sSql, ref oLocDs, ref sErr);

                if (iRetVal != 1)
                {
                   
                    if (sErr != string.Empty && sErr.Length > 0)
                        throw new Exception(sErr);
                }
                else if (oLocDs != null && oLocDs.Tables.Count > 0 && oLocDs.Tables[0].Rows.Count > 0)
                {

                    // TryParse writes its out value even on failure, so a NULL or non-numeric
                    // setting resets the field to 0; for example, "1" sets it to 1.
                    int.TryParse(oLocDs.Tables[0].Rows[0]["ALLOW_LOGIN_WITH_EMAIL"].ToString(), out iAllowLoginWithEmailId);
                    int.TryParse(oLocDs.Tables[0].Rows[0]["ALLOW_LOGIN_WITH_MOBILE_NO"].ToString(), out iAllowLoginWithMobile);
                }

            }
            catch (Exception excep)
            {
                try
                {
                    // The log entry names this method through reflection and uses the class's
                    // namespace as its module text.
                    oTools.ErrorLog(excep.ToString(), excep.Message, MethodBase.GetCurrentMethod().Name, "Tools", this.GetType().Namespace);
                }
                catch { }
                // A message is shown only when the exception carries text.
                if (excep.Message.ToString().Trim().Length > 0)
                    MessageBox.Show(excep.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion
    }
}
