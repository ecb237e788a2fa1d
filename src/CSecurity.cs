/*
 * Checks a login's module-level permissions and keeps the Shared.Tools instance the CSecurity
 * methods use to query the database. SM_ModuleSecurity resolves which access column to read, then
 * fetches it in one two-query batch from the user's own settings and from the settings of the
 * user's groups. It writes the user setting into OBJECT_PERMISSION and SEC_MESSAGE, then lets
 * group settings decide rows still at 2.
 */
using System;
using System.Text;
using Shared;
using Nucleus_Objects = Shared.NucleusEnumerators.Nucleus_Objects;

namespace WSecurity
{
    public partial class CSecurity
    {
        private Shared.Tools oTools;

        /// <summary>
        /// Stores the object the caller's variable points to at construction; assigning a different
        /// Tools to that variable later does not change oTools.
        /// </summary>
        public CSecurity(ref Shared.Tools roTools)
        {
            oTools = roTools;
        }

        /// <summary>
        /// Expects the first table of oDsModuleAccess to hold OBJECT_ID, OBJECT_PERMISSION and
        /// SEC_MESSAGE. For Workflow and TimeSheet each row is one module item; for any other type
        /// only the first row is written.
        /// </summary>
        private void SM_ModuleSecurity(Nucleus_Objects iModuleType, ref System.Data.DataSet oDsModuleAccess, string sLoginName, CSecurity.SecurityAccess iModuleAccess)
        {
            int iReturn = -1;
            string sSQL = string.Empty;
            string sDbResult = string.Empty;
            string sAccess = string.Empty;
            string sSubAccess = string.Empty;
            string[] saSQLBatchCollection = new string[2];
            string sModuleId = string.Empty;
            string sModuleTreeWhere = string.Empty;
            string sMessage = string.Empty;
            string sTableName = string.Empty;
            int iModuleTypeId = (int)iModuleType;
            int iModuleId = -1;
            int iAccess = -1;
            System.Data.DataSet oDataSetAccess = new System.Data.DataSet();
            try
            {


                // A null login name fails here with NullReferenceException instead of this
                // message.
                if (sLoginName.Length == 0)
                {
                    throw new Exception("Invalid Login Name.");
                }

                // Unlike the stage checks, an empty input throws rather than returning.
                if (oDsModuleAccess == null || oDsModuleAccess.Tables.Count == 0 || oDsModuleAccess.Tables[0].Rows.Count == 0)
                {
                    throw new Exception("Failed to get module details.");
                }

                // Supplies the column to read from the module security tables (sAccess) and the
                // message written with values 0 and 2. An empty column name returns with rows
                // untouched.
                SM_ResolveSecurityAccess(iModuleType, CSecurity.SecurityAccessType.Module, iModuleAccess, CSecurity.TypeOfSecurity.Object, ref oDsModuleAccess, sLoginName, ref sAccess, ref sMessage);
                if (sAccess.Length == 0)
                    return;

                // For Workflow and TimeSheet, several rows build an IN list of all their OBJECT_IDs,
                // and a single row parses its own id. For every other type iModuleId stays -1, so
                // the filter becomes MODULE_ID=-1.
                if (iModuleType == Nucleus_Objects.WORKFLOW || iModuleType == Nucleus_Objects.TIMESHEET)
                {
                    if (oDsModuleAccess.Tables[0].Rows.Count > 1)
                    {
                        StringBuilder sbModuleTree = new StringBuilder();
                        for (int i = 0; i < oDsModuleAccess.Tables[0].Rows.Count; i++)
                        {
                            if (sbModuleTree.Length == 0)
                                sbModuleTree.Append(SM_ToSqlId(oDsModuleAccess.Tables[0].Rows[i]["OBJECT_ID"]));
                            else
                                sbModuleTree.Append("," + SM_ToSqlId(oDsModuleAccess.Tables[0].Rows[i]["OBJECT_ID"]));
                        }
                        sModuleId = sbModuleTree.ToString();
                        sbModuleTree = null;
                    }
                    else
                    {
                        // A single row whose OBJECT_ID is not an integer makes TryParse set
                        // iModuleId to 0, so the filter becomes MODULE_ID=0 rather than -1.
                        int.TryParse(oDsModuleAccess.Tables[0].Rows[0]["OBJECT_ID"].ToString(), out iModuleId);
                    }

                }
                if (sModuleId.Length == 0)
                {
                    // For example, a single Workflow row with OBJECT_ID 7 gives " AND
                    // MODULE_ID=7"; rows 7 and 9 give " AND MODULE_ID IN(7,9)".
                    sModuleTreeWhere = " AND MODULE_ID=" + iModuleId.ToString();
                }
                else if (sModuleId.Length > 0)
                {
                    sModuleTreeWhere = " AND MODULE_ID IN(" + sModuleId + ")";
                }
                // The resolved column is aliased SEC_SETTING, so the code below reads one name
                // whatever column sAccess names. Both queries compare upper-cased login names, so
                // the match ignores case. The first query reads the user's own settings into table
                // 0; the second reads the settings of every group listing the login into table 1.
                sTableName = "*,SELECT " + sAccess + " AS SEC_SETTING,MODULE_ID";
                saSQLBatchCollection[0] = sTableName + " FROM  SEC_MODULE_USER WHERE UPPER(LOGIN_NAME) =  N'" + oTools.CompileSQL(sLoginName.ToUpper()) + "' AND MODULE_ID = " + iModuleTypeId + " " + sModuleTreeWhere + " ";
                saSQLBatchCollection[1] = sTableName + " FROM  SEC_MODULE_USER_GRP INNER JOIN USERS_IN_GROUP ON   SEC_MODULE_USER_GRP.USER_GROUP_ID = USERS_IN_GROUP.GROUP_CODE  WHERE UPPER(USERS_IN_GROUP.LOGIN_NAME) = N'" + oTools.CompileSQL(sLoginName.ToUpper()) + "' AND MODULE_ID = " + iModuleTypeId + " " + sModuleTreeWhere + " ";

                iReturn = oTools.GetData(oTools.Native, saSQLBatchCollection, ref oDataSetAccess, ref sDbResult);

                // Only a negative result counts as failure here, unlike the stage checks, which
                // require exactly 1.
                if (iReturn < 0)
                {
                    throw new Exception("Failed to read user access permissions. ERROR : " + sDbResult);
                }

                if (oDataSetAccess != null && oDataSetAccess.Tables.Count > 0 && oDataSetAccess.Tables[0].Rows.Count > 0)
                {
                    if (iModuleType == Nucleus_Objects.WORKFLOW || iModuleType == Nucleus_Objects.TIMESHEET)
                    {
                        for (int i = 0; i < oDsModuleAccess.Tables[0].Rows.Count; i++)
                        {
                            if (oDsModuleAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString().Length > 0)
                            {
                                iAccess = -1;
                                // Each row takes the first user setting whose MODULE_ID equals its
                                // OBJECT_ID. An empty or non-numeric SEC_SETTING parses to 0,
                                // giving permission 0 with the message. Values other than 0, 1 and
                                // 2 are stored but leave SEC_MESSAGE as it was.
                                System.Data.DataRow[] oDataRowAccess = oDataSetAccess.Tables[0].Select("MODULE_ID=" + Convert.ToInt32(oDsModuleAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString()).ToString());
                                if (oDataRowAccess != null && oDataRowAccess.Length != 0)
                                {
                                    int.TryParse(oDataRowAccess[0]["SEC_SETTING"].ToString(), out iAccess);

                                    oDsModuleAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = iAccess;
                                    if (iAccess == 0 || iAccess == 2)
                                        oDsModuleAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = sMessage.ToString();
                                    else if (iAccess == 1)
                                        oDsModuleAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = string.Empty;
                                }
                            }
                        }
                    }
                    else
                    {
                        // Outside Workflow and TimeSheet only the first returned row is read, and only the
                        // first input row is set.
                        if (oDataSetAccess.Tables[0].Rows[0]["SEC_SETTING"].ToString().Length > 0)
                        {
                            // An empty SEC_SETTING skips this write, so the first input row keeps
                            // its incoming values.
                            int.TryParse(oDataSetAccess.Tables[0].Rows[0]["SEC_SETTING"].ToString(), out iAccess);

                            oDsModuleAccess.Tables[0].Rows[0]["OBJECT_PERMISSION"] = iAccess;
                            if (iAccess == 0 || iAccess == 2)
                                oDsModuleAccess.Tables[0].Rows[0]["SEC_MESSAGE"] = sMessage.ToString();
                            else if (iAccess == 1)
                                oDsModuleAccess.Tables[0].Rows[0]["SEC_MESSAGE"] = string.Empty;

                        }
                    }
                }
                else if (oDataSetAccess != null && oDataSetAccess.Tables.Count > 0 && oDataSetAccess.Tables[0].Rows.Count < 1)
                {
                    // With no user-level row, only the first input row gets 2 and other rows keep
                    // their incoming values; the group pass below can still change any row at 2.
                    oDsModuleAccess.Tables[0].Rows[0]["OBJECT_PERMISSION"] = 2; //default no access for user
                    oDsModuleAccess.Tables[0].Rows[0]["SEC_MESSAGE"] = sMessage.ToString();
                }

                if (oDataSetAccess != null && oDataSetAccess.Tables.Count > 1)
                {
                    if (oDataSetAccess.Tables[1].Rows.Count > 0)
                    {
                        System.Data.DataRow[] oDataRowObjects = oDsModuleAccess.Tables[0].Select("OBJECT_PERMISSION=2");

                        if (oDataRowObjects != null && oDataRowObjects.Length > 0)
                        {
                            // For Workflow and TimeSheet, group settings only revisit rows at 2,
                            // so a user-level 0 or 1 takes precedence over the groups.
                            if (iModuleType == Nucleus_Objects.WORKFLOW || iModuleType == Nucleus_Objects.TIMESHEET)
                            {
                                for (int i = 0; i < oDataRowObjects.Length; i++)
                                {
                                    if (oDataRowObjects[i]["OBJECT_ID"].ToString().Length > 0)
                                    {
                                        System.Data.DataRow[] oDataRowAccess = oDataSetAccess.Tables[1].Select("MODULE_ID=" + Convert.ToInt32(oDataRowObjects[i]["OBJECT_ID"].ToString()).ToString());
                                        // A module with no group rows keeps its permission of 2.
                                        if (oDataRowAccess != null && oDataRowAccess.Length != 0)
                                        {
                                            System.Data.DataSet oDataSetTemp = new System.Data.DataSet();
                                            // The user's groups may give several rows for one
                                            // module. Any SEC_SETTING of 1 grants; otherwise any 0
                                            // gives 0; otherwise 2. For example, one group at 0
                                            // and another at 1 grant.
                                            oDataSetTemp.Merge(oDataRowAccess);
                                            oDataSetTemp.AcceptChanges();
                                            System.Data.DataRow[] oDataRowAccessRights = oDataSetTemp.Tables[0].Select("SEC_SETTING = 1");
                                            if (oDataRowAccessRights.Length == 0)
                                            {
                                                System.Data.DataRow[] oDataNoAccessRights = oDataSetTemp.Tables[0].Select("SEC_SETTING = 0");
                                                if (oDataNoAccessRights.Length == 0)
                                                {
                                                    // No group row at 0 or 1 leaves the row at 2 and
                                                    // refreshes its message.
                                                    oDataRowObjects[i]["OBJECT_PERMISSION"] = 2;
                                                    oDataRowObjects[i]["SEC_MESSAGE"] = sMessage.ToString();
                                                }
                                                else
                                                {
                                                    oDataRowObjects[i]["OBJECT_PERMISSION"] = 0;
                                                    oDataRowObjects[i]["SEC_MESSAGE"] = sMessage.ToString();
                                                }
                                            }
                                            else
                                            {
                                                oDataRowObjects[i]["OBJECT_PERMISSION"] = (int)OBJECT_PERMISSION.GRANT;
                                                oDataRowObjects[i]["SEC_MESSAGE"] = string.Empty;
                                            }
                                        }

                                    }
                                }
                            }
                            else
                            {
                                // Outside Workflow and TimeSheet every returned group row counts, whatever
                                // its MODULE_ID.
                                if (oDataSetAccess.Tables[1].Rows.Count > 0)
                                {
                                    // Applies the same grant-over-deny rule to the whole group
                                    // table and writes the outcome to the first input row.
                                    System.Data.DataRow[] oDataRowAccessRights = oDataSetAccess.Tables[1].Select("SEC_SETTING = 1");
                                    if (oDataRowAccessRights.Length == 0)
                                    {
                                        System.Data.DataRow[] oDataNoAccessRights = oDataSetAccess.Tables[1].Select("SEC_SETTING = 0");
                                        if (oDataNoAccessRights.Length == 0)
                                        {
                                            oDsModuleAccess.Tables[0].Rows[0]["OBJECT_PERMISSION"] = 2;
                                            oDsModuleAccess.Tables[0].Rows[0]["SEC_MESSAGE"] = sMessage.ToString();
                                        }
                                        else
                                        {
                                            oDsModuleAccess.Tables[0].Rows[0]["OBJECT_PERMISSION"] = 0;
                                            oDsModuleAccess.Tables[0].Rows[0]["SEC_MESSAGE"] = sMessage.ToString();
                                        }
                                    }
                                    else
                                    {
                                        oDsModuleAccess.Tables[0].Rows[0]["OBJECT_PERMISSION"] = (int)OBJECT_PERMISSION.GRANT;
                                        oDsModuleAccess.Tables[0].Rows[0]["SEC_MESSAGE"] = string.Empty;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                saSQLBatchCollection = null;
                oDataSetAccess = null;
            }
        }
    }
}
