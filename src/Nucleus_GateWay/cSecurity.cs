using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Text.RegularExpressions;
using Npgsql;
using ReturnCode_Nucleus = Shared.NucleusEnumerators.ReturnCode_Nucleus;

namespace Nucleus_GateWay
{
    /// <summary>
    /// The security service: stores, reads and checks rights on the rights tables.
    /// <list type="bullet">
    /// <item>Functional (module) rights: SEC_MODULE_USER_GRP (per group, USER_GROUP_ID) and
    /// SEC_MODULE_USER (per user, LOGIN_NAME), one row per MODULE_ID.</item>
    /// <item>Master rights: SEC_MASTER_USER_GRP / SEC_MASTER_USER, one row per MASTER_ITEM_ID.</item>
    /// </list>
    /// Which pair a request concerns is read from the request itself: a non-null MASTER_ITEM_ID in
    /// INPUT_MAIN means master rights, otherwise MODULE_ID and functional rights. The module
    /// argument of the methods (4 / NucleusBizObjects.NDOC_SECURITY from frmFunctionalSecurity,
    /// Enumerators.Module.Security from frmMasterSecurity) is therefore not needed to tell them apart.
    /// Right columns are numbered in the table SEC_SECURITY_FIELD (db/schema.sql):
    /// rows with OBJECT_TYPE NULL give the SECURITY_ID of a column for the screens' saves, rows
    /// with an OBJECT_TYPE map (OBJECT_TYPE, SECURITY_TYPE) of CheckSecurity to a column and module.
    /// Tri-state values: 1 granted, 0 denied, 2 (or NULL) unspecified. A user's own 0 or 1
    /// decides; otherwise any group 1 grants.
    /// All SQL takes its values as parameters; column names come only from SEC_SECURITY_FIELD and
    /// are checked against the columns the target table really has.
    /// </summary>
    public class cSecurity
    {
        #region Constants
        private const string MODULE_GROUP_TABLE = "SEC_MODULE_USER_GRP";
        private const string MODULE_USER_TABLE = "SEC_MODULE_USER";
        private const string MASTER_GROUP_TABLE = "SEC_MASTER_USER_GRP";
        private const string MASTER_USER_TABLE = "SEC_MASTER_USER";
        private const string FIELD_TABLE = "SEC_SECURITY_FIELD";
        private const string AREA_MODULE = "MODULE";
        private const string AREA_MASTER = "MASTER";
        private const string CLASS_NAME = "cSecurity";
        private const string MODULE_NAME = "Nucleus_GateWay";
        private static readonly Regex oIdentifier = new Regex("^[A-Z_][A-Z0-9_]*$");
        #endregion

        #region Fields
        private Shared.Tools oTools;
        /// <summary>SEC_SECURITY_FIELD, read once per instance (upper-case column names).</summary>
        private DataTable oDtFields;
        /// <summary>Upper-case column names per rights table, read once per instance.</summary>
        private readonly Dictionary<string, HashSet<string>> oTableColumns = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
        /// <summary>Upper-case "TABLE.COLUMN" of the generated (not writable) columns of the tables read.</summary>
        private readonly HashSet<string> oGeneratedColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        #endregion

        /// <summary>
        /// Creates the service on the session; the database is <c>oTools.ConnectionString</c>
        /// and the editor written to LAST_EDITED_BY is <c>oTools.LoginName</c>.
        /// </summary>
        /// <param name="roTools">The session object of the host.</param>
        public cSecurity(ref Shared.Tools roTools)
        {
            oTools = roTools;
        }

        #region Fetch
        /// <summary>
        /// Gives the request schema of <see cref="GetSecurityDetails"/>: table INPUT_MAIN with
        /// USER_GROUP_ID (int), LOGIN_NAME (string), MODULE_ID (int) and MASTER_ITEM_ID (int).
        /// The caller fills USER_GROUP_ID (group rights, -1 = all groups) or LOGIN_NAME (user
        /// rights, "" = all users), and MODULE_ID (functional rights, -1 = all modules) or
        /// MASTER_ITEM_ID (master rights, -1 = all items). Both key columns are always present,
        /// so the flag only records what the caller means to ask for.
        /// </summary>
        /// <param name="oDs">Replaced by the schema.</param>
        /// <param name="bUser">true: the caller asks for user rights; false: group rights.</param>
        /// <param name="iModule">4 / NDOC_SECURITY or Enumerators.Module.Security (not needed).</param>
        /// <param name="sErr">The error text on failure.</param>
        /// <returns>OK, or INT_RC_ERROR with sErr set.</returns>
        public ReturnCode_Nucleus GetSchemaForFetchSecurityDetails(ref DataSet oDs, bool bUser, int iModule, ref string sErr)
        {
            try
            {
                oDs = new DataSet("FETCH_SECURITY_DETAILS");
                DataTable oDtMain = oDs.Tables.Add("INPUT_MAIN");
                oDtMain.Columns.Add("USER_GROUP_ID", typeof(int));
                oDtMain.Columns.Add("LOGIN_NAME", typeof(string));
                oDtMain.Columns.Add("MODULE_ID", typeof(int));
                oDtMain.Columns.Add("MASTER_ITEM_ID", typeof(int));
                oDs.AcceptChanges();
                return ReturnCode_Nucleus.OK;
            }
            catch (Exception oEx)
            {
                return Fail(oEx, "GetSchemaForFetchSecurityDetails", ref sErr);
            }
        }

        /// <summary>
        /// Reads the stored rights asked for by each row of oDsIn.Tables["INPUT_MAIN"] into one
        /// table (oDsOut.Tables[0], "SECURITY_DETAILS"), with upper-case column names: every
        /// column of the rights table (USER_GROUP_ID or LOGIN_NAME, MODULE_ID or MASTER_ITEM_ID,
        /// LAST_EDITED_BY, LAST_EDITED_ON, the CAN_* columns ...) plus GROUP_DESC for group rows.
        /// The table is there, with its columns, even when no row is stored.
        /// </summary>
        /// <param name="oDsIn">The request from <see cref="GetSchemaForFetchSecurityDetails"/>.</param>
        /// <param name="oDsOut">Replaced by the answer.</param>
        /// <param name="iModule">4 / NDOC_SECURITY or Enumerators.Module.Security (not needed).</param>
        /// <param name="sErr">The error text on failure.</param>
        /// <returns>OK, or INT_RC_ERROR with sErr set.</returns>
        public ReturnCode_Nucleus GetSecurityDetails(ref DataSet oDsIn, ref DataSet oDsOut, int iModule, ref string sErr)
        {
            try
            {
                if (oDsIn == null || !oDsIn.Tables.Contains("INPUT_MAIN"))
                {
                    throw new ArgumentException("The request has no INPUT_MAIN table.");
                }
                DataTable oDtResult = null;
                using (NpgsqlConnection oConn = OpenConnection())
                {
                    foreach (DataRow oDrIn in oDsIn.Tables["INPUT_MAIN"].Rows)
                    {
                        if (oDrIn.RowState == DataRowState.Deleted) continue;
                        bool bMaster = HasValue(oDrIn, "MASTER_ITEM_ID");
                        bool bUser = HasValue(oDrIn, "LOGIN_NAME");
                        string sKeyColumn = bMaster ? "MASTER_ITEM_ID" : "MODULE_ID";
                        int iKey = bMaster ? Convert.ToInt32(oDrIn["MASTER_ITEM_ID"]) : (HasValue(oDrIn, "MODULE_ID") ? Convert.ToInt32(oDrIn["MODULE_ID"]) : -1);

                        StringBuilder oSql = new StringBuilder();
                        using (NpgsqlCommand oCmd = new NpgsqlCommand())
                        {
                            oCmd.Connection = oConn;
                            if (bUser)
                            {
                                string sLogin = Convert.ToString(oDrIn["LOGIN_NAME"]).Trim();
                                oSql.Append("SELECT T.* FROM ").Append(bMaster ? MASTER_USER_TABLE : MODULE_USER_TABLE).Append(" T WHERE 1 = 1");
                                if (sLogin.Length > 0)
                                {
                                    oSql.Append(" AND UPPER(T.LOGIN_NAME) = UPPER(@login)");
                                    oCmd.Parameters.AddWithValue("login", sLogin);
                                }
                            }
                            else
                            {
                                int iGroup = HasValue(oDrIn, "USER_GROUP_ID") ? Convert.ToInt32(oDrIn["USER_GROUP_ID"]) : -1;
                                oSql.Append("SELECT T.*, G.GROUP_DESC FROM ").Append(bMaster ? MASTER_GROUP_TABLE : MODULE_GROUP_TABLE)
                                    .Append(" T LEFT JOIN USER_GROUP_MSTR G ON G.GROUP_CODE = T.USER_GROUP_ID WHERE 1 = 1");
                                if (iGroup != -1)
                                {
                                    oSql.Append(" AND T.USER_GROUP_ID = @grp");
                                    oCmd.Parameters.AddWithValue("grp", iGroup);
                                }
                            }
                            if (iKey != -1)
                            {
                                oSql.Append(" AND T.").Append(sKeyColumn).Append(" = @key");
                                oCmd.Parameters.AddWithValue("key", iKey);
                            }
                            oSql.Append(" ORDER BY 1");
                            oCmd.CommandText = oSql.ToString();

                            DataTable oDtPart = new DataTable("SECURITY_DETAILS");
                            using (NpgsqlDataAdapter oDa = new NpgsqlDataAdapter(oCmd))
                            {
                                oDa.Fill(oDtPart);
                            }
                            UpperCaseColumns(oDtPart);
                            if (oDtResult == null) oDtResult = oDtPart;
                            else oDtResult.Merge(oDtPart, false, MissingSchemaAction.Add);
                        }
                    }
                }
                if (oDtResult == null)
                {
                    // No request row: an empty answer.
                    oDtResult = new DataTable("SECURITY_DETAILS");
                }
                oDsOut = new DataSet("SECURITY_DETAILS");
                oDsOut.Tables.Add(oDtResult);
                oDsOut.AcceptChanges();
                return ReturnCode_Nucleus.OK;
            }
            catch (Exception oEx)
            {
                return Fail(oEx, "GetSecurityDetails", ref sErr);
            }
        }
        #endregion

        #region Save
        /// <summary>
        /// Gives the request schema of <see cref="ManageSecurity"/>, four tables in this order:
        /// 0 INPUT_MAIN(PROCESS_ID, MODULE_ID, MASTER_ITEM_ID), 1 INPUT_GROUPS(PROCESS_ID,
        /// GROUP_ID), 2 INPUT_USERS(PROCESS_ID, LOGIN_NAME), 3 INPUT_SECURITY_DETAILS(PROCESS_ID,
        /// SECURITY_ID, VALUE). A process sets MODULE_ID (functional rights) or MASTER_ITEM_ID
        /// (master rights).
        /// </summary>
        /// <param name="iBizObject">NDOC_SECURITY or Enumerators.Module.Security (not needed).</param>
        /// <param name="oDs">Replaced by the schema.</param>
        /// <param name="sErr">The error text on failure.</param>
        /// <returns>OK, or INT_RC_ERROR (-1) with sErr set.</returns>
        public ReturnCode_Nucleus GetSchemaManageSecurity(int iBizObject, ref DataSet oDs, ref string sErr)
        {
            try
            {
                oDs = new DataSet("MANAGE_SECURITY");
                DataTable oDt = oDs.Tables.Add("INPUT_MAIN");
                oDt.Columns.Add("PROCESS_ID", typeof(int));
                oDt.Columns.Add("MODULE_ID", typeof(int));
                oDt.Columns.Add("MASTER_ITEM_ID", typeof(int));
                oDt = oDs.Tables.Add("INPUT_GROUPS");
                oDt.Columns.Add("PROCESS_ID", typeof(int));
                oDt.Columns.Add("GROUP_ID", typeof(int));
                oDt = oDs.Tables.Add("INPUT_USERS");
                oDt.Columns.Add("PROCESS_ID", typeof(int));
                oDt.Columns.Add("LOGIN_NAME", typeof(string));
                oDt = oDs.Tables.Add("INPUT_SECURITY_DETAILS");
                oDt.Columns.Add("PROCESS_ID", typeof(int));
                oDt.Columns.Add("SECURITY_ID", typeof(int));
                oDt.Columns.Add("VALUE", typeof(int));
                oDs.AcceptChanges();
                return ReturnCode_Nucleus.OK;
            }
            catch (Exception oEx)
            {
                return Fail(oEx, "GetSchemaManageSecurity", ref sErr);
            }
        }

        /// <summary>
        /// Numbers a right column for the saves: the FIELD_ID of the SEC_SECURITY_FIELD number row
        /// (OBJECT_TYPE NULL) for that column, the row for iModuleId winning over the row for every
        /// module (MODULE_ID NULL). -1 when the column is no right (keys, audit, descriptions) or
        /// the table cannot be read.
        /// </summary>
        /// <param name="iBizObject">NDOC_SECURITY or Enumerators.Module.Security (not needed).</param>
        /// <param name="iModuleId">The module (function) id, or the master screen's module number.</param>
        /// <param name="sFieldName">The column name, e.g. CAN_EDIT (any case).</param>
        /// <returns>The SECURITY_ID to put in INPUT_SECURITY_DETAILS, or -1.</returns>
        public int GetSecurityAccessFieldID(int iBizObject, int iModuleId, string sFieldName)
        {
            int iRetVal = -1;
            try
            {
                if (string.IsNullOrEmpty(sFieldName)) return -1;
                string sColumn = sFieldName.Trim().ToUpperInvariant();
                foreach (DataRow oDr in GetFields().Rows)
                {
                    if (oDr["OBJECT_TYPE"] != DBNull.Value) continue;
                    if (!string.Equals(Convert.ToString(oDr["COLUMN_NAME"]).Trim(), sColumn, StringComparison.OrdinalIgnoreCase)) continue;
                    if (oDr["MODULE_ID"] == DBNull.Value)
                    {
                        if (iRetVal == -1) iRetVal = Convert.ToInt32(oDr["FIELD_ID"]);
                    }
                    else if (Convert.ToInt32(oDr["MODULE_ID"]) == iModuleId)
                    {
                        return Convert.ToInt32(oDr["FIELD_ID"]);
                    }
                }
            }
            catch (Exception oEx)
            {
                string sErr = string.Empty;
                Fail(oEx, "GetSecurityAccessFieldID", ref sErr);
                iRetVal = -1;
            }
            return iRetVal;
        }

        /// <summary>
        /// Saves the rights of the request: for each INPUT_MAIN process, every detail row of that
        /// PROCESS_ID with a VALUE (rows with VALUE unset are skipped) is written to the column
        /// numbered by its SECURITY_ID, for each group (INPUT_GROUPS) and each user (INPUT_USERS)
        /// of the process: the row of that group/user and MODULE_ID (or MASTER_ITEM_ID) is
        /// updated, or inserted when there is none, with LAST_EDITED_BY = the session's login and
        /// LAST_EDITED_ON = the server's time. Everything runs in one transaction.
        /// </summary>
        /// <param name="iBizObject">NDOC_SECURITY or Enumerators.Module.Security (not needed).</param>
        /// <param name="oDs">The request from <see cref="GetSchemaManageSecurity"/>.</param>
        /// <param name="sErr">The error text on failure.</param>
        /// <returns>OK, or INT_RC_ERROR with sErr set (nothing is saved then).</returns>
        public ReturnCode_Nucleus ManageSecurity(int iBizObject, ref DataSet oDs, ref string sErr)
        {
            try
            {
                if (oDs == null || !oDs.Tables.Contains("INPUT_MAIN") || !oDs.Tables.Contains("INPUT_SECURITY_DETAILS"))
                {
                    throw new ArgumentException("The request has no INPUT_MAIN or INPUT_SECURITY_DETAILS table.");
                }
                DataTable oDtFields = GetFields();
                using (NpgsqlConnection oConn = OpenConnection())
                using (NpgsqlTransaction oTrans = oConn.BeginTransaction())
                {
                    foreach (DataRow oDrMain in oDs.Tables["INPUT_MAIN"].Rows)
                    {
                        if (oDrMain.RowState == DataRowState.Deleted || !HasValue(oDrMain, "PROCESS_ID")) continue;
                        int iProcessId = Convert.ToInt32(oDrMain["PROCESS_ID"]);
                        bool bMaster = HasValue(oDrMain, "MASTER_ITEM_ID");
                        if (!bMaster && !HasValue(oDrMain, "MODULE_ID"))
                        {
                            throw new ArgumentException("Process " + iProcessId + " has neither MODULE_ID nor MASTER_ITEM_ID.");
                        }
                        int iKey = Convert.ToInt32(bMaster ? oDrMain["MASTER_ITEM_ID"] : oDrMain["MODULE_ID"]);

                        // Column -> value for this process; a later row for the same column wins.
                        Dictionary<string, int> oValues = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
                        foreach (DataRow oDrDet in ProcessRows(oDs.Tables["INPUT_SECURITY_DETAILS"], iProcessId))
                        {
                            if (!HasValue(oDrDet, "VALUE") || !HasValue(oDrDet, "SECURITY_ID")) continue;
                            int iSecurityId = Convert.ToInt32(oDrDet["SECURITY_ID"]);
                            DataRow[] oDrField = oDtFields.Select("FIELD_ID = " + iSecurityId);
                            if (oDrField.Length == 0)
                            {
                                throw new ArgumentException("SECURITY_ID " + iSecurityId + " is not in " + FIELD_TABLE + ".");
                            }
                            oValues[Convert.ToString(oDrField[0]["COLUMN_NAME"]).Trim().ToUpperInvariant()] = Convert.ToInt32(oDrDet["VALUE"]);
                        }
                        if (oValues.Count == 0) continue;

                        if (oDs.Tables.Contains("INPUT_GROUPS"))
                        {
                            foreach (DataRow oDrGroup in ProcessRows(oDs.Tables["INPUT_GROUPS"], iProcessId))
                            {
                                if (!HasValue(oDrGroup, "GROUP_ID")) continue;
                                SaveRights(oConn, oTrans, bMaster ? MASTER_GROUP_TABLE : MODULE_GROUP_TABLE, "USER_GROUP_ID",
                                    Convert.ToInt32(oDrGroup["GROUP_ID"]), bMaster, iKey, oValues);
                            }
                        }
                        if (oDs.Tables.Contains("INPUT_USERS"))
                        {
                            foreach (DataRow oDrUser in ProcessRows(oDs.Tables["INPUT_USERS"], iProcessId))
                            {
                                if (!HasValue(oDrUser, "LOGIN_NAME")) continue;
                                string sLogin = Convert.ToString(oDrUser["LOGIN_NAME"]).Trim();
                                if (sLogin.Length == 0) continue;
                                SaveRights(oConn, oTrans, bMaster ? MASTER_USER_TABLE : MODULE_USER_TABLE, "LOGIN_NAME",
                                    sLogin, bMaster, iKey, oValues);
                            }
                        }
                    }
                    oTrans.Commit();
                }
                return ReturnCode_Nucleus.OK;
            }
            catch (Exception oEx)
            {
                return Fail(oEx, "ManageSecurity", ref sErr);
            }
        }

        /// <summary>
        /// Updates the row of one group or user for one module (or master item) with the given
        /// column values, or inserts it when there is none.
        /// </summary>
        private void SaveRights(NpgsqlConnection oConn, NpgsqlTransaction oTrans, string sTable, string sOwnerColumn, object oOwner,
            bool bMaster, int iKey, Dictionary<string, int> oValues)
        {
            HashSet<string> oColumns = GetTableColumns(oConn, sTable);
            string sKeyColumn = bMaster ? "MASTER_ITEM_ID" : "MODULE_ID";
            string sOwnerMatch = sOwnerColumn == "LOGIN_NAME" ? "UPPER(LOGIN_NAME) = UPPER(@owner)" : sOwnerColumn + " = @owner";
            List<string> oNames = new List<string>();
            foreach (string sColumn in oValues.Keys)
            {
                if (!oIdentifier.IsMatch(sColumn) || !oColumns.Contains(sColumn))
                {
                    throw new ArgumentException("The right column " + sColumn + " is not a column of " + sTable + ".");
                }
                oNames.Add(sColumn);
            }

            using (NpgsqlCommand oCmd = new NpgsqlCommand())
            {
                oCmd.Connection = oConn;
                oCmd.Transaction = oTrans;
                StringBuilder oSql = new StringBuilder("UPDATE ").Append(sTable).Append(" SET ");
                for (int i = 0; i < oNames.Count; i++)
                {
                    oSql.Append(oNames[i]).Append(" = @v").Append(i).Append(", ");
                    oCmd.Parameters.AddWithValue("v" + i, oValues[oNames[i]]);
                }
                oSql.Append("LAST_EDITED_BY = @by, LAST_EDITED_ON = LOCALTIMESTAMP(3) WHERE ").Append(sOwnerMatch)
                    .Append(" AND ").Append(sKeyColumn).Append(" = @key");
                oCmd.Parameters.AddWithValue("by", (object)oTools.LoginName ?? DBNull.Value);
                oCmd.Parameters.AddWithValue("owner", oOwner);
                oCmd.Parameters.AddWithValue("key", iKey);
                oCmd.CommandText = oSql.ToString();
                if (oCmd.ExecuteNonQuery() > 0) return;

                // No row yet: insert one.
                StringBuilder oCols = new StringBuilder(sOwnerColumn).Append(", ").Append(sKeyColumn);
                StringBuilder oVals = new StringBuilder("@owner, @key");
                if (bMaster && oColumns.Contains("MASTER_ID") && !IsGenerated(sTable, "MASTER_ID"))
                {
                    // Tools.GetMasterRight1 reads master rights by MASTER_ID: the item is the master.
                    oCols.Append(", MASTER_ID");
                    oVals.Append(", @key");
                }
                for (int i = 0; i < oNames.Count; i++)
                {
                    oCols.Append(", ").Append(oNames[i]);
                    oVals.Append(", @v").Append(i);
                }
                oCols.Append(", LAST_EDITED_BY, LAST_EDITED_ON");
                oVals.Append(", @by, LOCALTIMESTAMP(3)");
                oCmd.CommandText = "INSERT INTO " + sTable + " (" + oCols + ") VALUES (" + oVals + ")";
                oCmd.ExecuteNonQuery();
            }
        }
        #endregion

        #region Check
        /// <summary>
        /// Gives the request schema of <see cref="CheckSecurity"/>: table INPUT_MAIN with
        /// PROCESS_ID, OBJECT_TYPE (Nucleus_Objects), OBJECT_ID, SECURITY_TYPE (the
        /// &lt;Object&gt;.Security value), LOGIN_NAME, and the answer columns SECURITY_ACCESS
        /// (int) and ERROR_MESSAGE (string).
        /// </summary>
        /// <param name="oDs">Replaced by the schema.</param>
        /// <param name="sErr">The error text on failure.</param>
        /// <returns>OK, or INT_RC_ERROR with sErr set.</returns>
        public ReturnCode_Nucleus GetSchemaCheckSecurity(ref DataSet oDs, ref string sErr)
        {
            try
            {
                oDs = new DataSet("CHECK_SECURITY");
                DataTable oDt = oDs.Tables.Add("INPUT_MAIN");
                oDt.Columns.Add("PROCESS_ID", typeof(int));
                oDt.Columns.Add("OBJECT_TYPE", typeof(int));
                oDt.Columns.Add("OBJECT_ID", typeof(int));
                oDt.Columns.Add("SECURITY_TYPE", typeof(int));
                oDt.Columns.Add("LOGIN_NAME", typeof(string));
                oDt.Columns.Add("SECURITY_ACCESS", typeof(int));
                oDt.Columns.Add("ERROR_MESSAGE", typeof(string));
                oDs.AcceptChanges();
                return ReturnCode_Nucleus.OK;
            }
            catch (Exception oEx)
            {
                return Fail(oEx, "GetSchemaCheckSecurity", ref sErr);
            }
        }

        /// <summary>
        /// Decides each row of oDs.Tables["INPUT_MAIN"]: SECURITY_ACCESS 1 (allowed) or 0
        /// (denied), with the reason in ERROR_MESSAGE when denied. The right is the
        /// SEC_SECURITY_FIELD row of (OBJECT_TYPE, SECURITY_TYPE); its column is read for the
        /// login from SEC_MODULE_USER(_GRP) at that row's MODULE_ID, or for RIGHTS_AREA MASTER
        /// from SEC_MASTER_USER(_GRP) at MASTER_ITEM_ID = OBJECT_ID. The user's own 0 or 1
        /// decides (0 wins if the user has several rows); otherwise a 1 of any group of the user
        /// grants; otherwise denied. An unknown (OBJECT_TYPE, SECURITY_TYPE) or an empty login is
        /// denied.
        /// </summary>
        /// <param name="oDs">The request from <see cref="GetSchemaCheckSecurity"/>, answered in place.</param>
        /// <returns>OK, or INT_RC_ERROR when the rights could not be read (the error is logged and
        /// written to ERROR_MESSAGE of every row).</returns>
        public ReturnCode_Nucleus CheckSecurity(ref DataSet oDs)
        {
            string sErr = string.Empty;
            try
            {
                if (oDs == null || !oDs.Tables.Contains("INPUT_MAIN"))
                {
                    throw new ArgumentException("The request has no INPUT_MAIN table.");
                }
                DataTable oDtMain = oDs.Tables["INPUT_MAIN"];
                if (!oDtMain.Columns.Contains("SECURITY_ACCESS")) oDtMain.Columns.Add("SECURITY_ACCESS", typeof(int));
                if (!oDtMain.Columns.Contains("ERROR_MESSAGE")) oDtMain.Columns.Add("ERROR_MESSAGE", typeof(string));
                DataTable oDtFields = GetFields();

                using (NpgsqlConnection oConn = OpenConnection())
                {
                    foreach (DataRow oDr in oDtMain.Rows)
                    {
                        if (oDr.RowState == DataRowState.Deleted) continue;
                        string sMessage = string.Empty;
                        oDr["SECURITY_ACCESS"] = Decide(oConn, oDtFields, oDr, ref sMessage);
                        oDr["ERROR_MESSAGE"] = sMessage;
                    }
                }
                oDs.AcceptChanges();
                return ReturnCode_Nucleus.OK;
            }
            catch (Exception oEx)
            {
                try
                {
                    if (oDs != null && oDs.Tables.Contains("INPUT_MAIN") && oDs.Tables["INPUT_MAIN"].Columns.Contains("ERROR_MESSAGE"))
                    {
                        foreach (DataRow oDr in oDs.Tables["INPUT_MAIN"].Rows)
                        {
                            if (oDr.RowState == DataRowState.Deleted) continue;
                            oDr["SECURITY_ACCESS"] = 0;
                            oDr["ERROR_MESSAGE"] = oEx.Message;
                        }
                    }
                }
                catch { }
                return Fail(oEx, "CheckSecurity", ref sErr);
            }
        }

        /// <summary>
        /// Decides one request row: 1 allowed, 0 denied (sMessage says why).
        /// </summary>
        private int Decide(NpgsqlConnection oConn, DataTable oDtFields, DataRow oDr, ref string sMessage)
        {
            string sLogin = HasValue(oDr, "LOGIN_NAME") ? Convert.ToString(oDr["LOGIN_NAME"]).Trim() : string.Empty;
            if (!HasValue(oDr, "OBJECT_TYPE") || !HasValue(oDr, "SECURITY_TYPE"))
            {
                sMessage = "Invalid argument supplied.";
                return 0;
            }
            int iObjectType = Convert.ToInt32(oDr["OBJECT_TYPE"]);
            int iSecurityType = Convert.ToInt32(oDr["SECURITY_TYPE"]);
            if (sLogin.Length == 0)
            {
                sMessage = "No login name was supplied.";
                return 0;
            }
            DataRow[] oDrField = oDtFields.Select("OBJECT_TYPE = " + iObjectType + " AND SECURITY_TYPE = " + iSecurityType);
            if (oDrField.Length == 0)
            {
                sMessage = "No right is defined for object type " + iObjectType + " and security type " + iSecurityType + ".";
                return 0;
            }
            string sColumn = Convert.ToString(oDrField[0]["COLUMN_NAME"]).Trim().ToUpperInvariant();
            bool bMaster = string.Equals(Convert.ToString(oDrField[0]["RIGHTS_AREA"]).Trim(), AREA_MASTER, StringComparison.OrdinalIgnoreCase);
            int iKey;
            if (bMaster)
            {
                if (!HasValue(oDr, "OBJECT_ID"))
                {
                    sMessage = "No master item was supplied.";
                    return 0;
                }
                iKey = Convert.ToInt32(oDr["OBJECT_ID"]);
            }
            else
            {
                if (oDrField[0]["MODULE_ID"] == DBNull.Value)
                {
                    sMessage = "No module is defined for object type " + iObjectType + " and security type " + iSecurityType + ".";
                    return 0;
                }
                iKey = Convert.ToInt32(oDrField[0]["MODULE_ID"]);
            }
            string sUserTable = bMaster ? MASTER_USER_TABLE : MODULE_USER_TABLE;
            string sGroupTable = bMaster ? MASTER_GROUP_TABLE : MODULE_GROUP_TABLE;
            string sKeyColumn = bMaster ? "MASTER_ITEM_ID" : "MODULE_ID";
            if (!oIdentifier.IsMatch(sColumn) || !GetTableColumns(oConn, sUserTable).Contains(sColumn) || !GetTableColumns(oConn, sGroupTable).Contains(sColumn))
            {
                throw new InvalidOperationException("The right column " + sColumn + " is not a column of " + sUserTable + " and " + sGroupTable + ".");
            }

            // The user's own value: 0 or 1 decides (0 wins over 1 when there are several rows).
            using (NpgsqlCommand oCmd = new NpgsqlCommand(
                "SELECT MIN(" + sColumn + ") FROM " + sUserTable + " WHERE UPPER(LOGIN_NAME) = UPPER(@login) AND " + sKeyColumn + " = @key AND " + sColumn + " IN (0, 1)", oConn))
            {
                oCmd.Parameters.AddWithValue("login", sLogin);
                oCmd.Parameters.AddWithValue("key", iKey);
                object oOwn = oCmd.ExecuteScalar();
                if (oOwn != null && oOwn != DBNull.Value)
                {
                    if (Convert.ToInt32(oOwn) == 1) return 1;
                    sMessage = DeniedMessage(iObjectType, oDrField[0], "it is denied to you");
                    return 0;
                }
            }

            // Otherwise any group of the user with 1 grants.
            using (NpgsqlCommand oCmd = new NpgsqlCommand(
                "SELECT COUNT(*) FROM " + sGroupTable + " R INNER JOIN USERS_IN_GROUP U ON U.GROUP_CODE = R.USER_GROUP_ID" +
                " WHERE UPPER(U.LOGIN_NAME) = UPPER(@login) AND R." + sKeyColumn + " = @key AND R." + sColumn + " = 1", oConn))
            {
                oCmd.Parameters.AddWithValue("login", sLogin);
                oCmd.Parameters.AddWithValue("key", iKey);
                if (Convert.ToInt64(oCmd.ExecuteScalar()) > 0) return 1;
            }
            sMessage = DeniedMessage(iObjectType, oDrField[0], "no group of yours grants it");
            return 0;
        }

        /// <summary>
        /// The text of a denial: the right (enum member name or column) and the object's label.
        /// </summary>
        private static string DeniedMessage(int iObjectType, DataRow oDrField, string sReason)
        {
            string sRight = oDrField["DESCRIPTION"] != DBNull.Value ? Convert.ToString(oDrField["DESCRIPTION"]) : Convert.ToString(oDrField["COLUMN_NAME"]);
            int iDot = sRight.LastIndexOf('.');
            if (iDot >= 0) sRight = sRight.Substring(iDot + 1);
            string sObject = "object type " + iObjectType;
            string[,] saLabels = WSecurity.CSecurity.CSecurityMsg.SecurityModuleRightsMsg;
            if (iObjectType >= 1 && iObjectType <= saLabels.GetLength(0)) sObject = saLabels[iObjectType - 1, 1];
            return "You do not have the right " + sRight + " on " + sObject + " (" + sReason + ").";
        }
        #endregion

        #region Helpers
        /// <summary>Opens a connection on the session's connection string.</summary>
        private NpgsqlConnection OpenConnection()
        {
            NpgsqlConnection oConn = new NpgsqlConnection(oTools.ConnectionString);
            oConn.Open();
            return oConn;
        }

        /// <summary>Reads SEC_SECURITY_FIELD once for this instance.</summary>
        private DataTable GetFields()
        {
            if (oDtFields != null) return oDtFields;
            DataTable oDt = new DataTable(FIELD_TABLE);
            using (NpgsqlConnection oConn = OpenConnection())
            using (NpgsqlCommand oCmd = new NpgsqlCommand(
                "SELECT FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION FROM " + FIELD_TABLE + " ORDER BY FIELD_ID", oConn))
            using (NpgsqlDataAdapter oDa = new NpgsqlDataAdapter(oCmd))
            {
                oDa.Fill(oDt);
            }
            UpperCaseColumns(oDt);
            oDtFields = oDt;
            return oDtFields;
        }

        /// <summary>The upper-case column names of a table of the current schema, read once.</summary>
        private HashSet<string> GetTableColumns(NpgsqlConnection oConn, string sTable)
        {
            HashSet<string> oColumns;
            if (oTableColumns.TryGetValue(sTable, out oColumns)) return oColumns;
            oColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            using (NpgsqlCommand oCmd = new NpgsqlCommand(
                "SELECT column_name, is_generated FROM information_schema.columns WHERE table_schema = current_schema() AND UPPER(table_name) = UPPER(@table)", oConn))
            {
                oCmd.Parameters.AddWithValue("table", sTable);
                using (NpgsqlDataReader oReader = oCmd.ExecuteReader())
                {
                    while (oReader.Read())
                    {
                        string sColumn = oReader.GetString(0).ToUpperInvariant();
                        oColumns.Add(sColumn);
                        if (!oReader.IsDBNull(1) && oReader.GetString(1) == "ALWAYS") oGeneratedColumns.Add(sTable + "." + sColumn);
                    }
                }
            }
            if (oColumns.Count == 0) throw new InvalidOperationException("The table " + sTable + " does not exist.");
            oTableColumns[sTable] = oColumns;
            return oColumns;
        }

        /// <summary>True when the column of a table already read is generated (not writable).</summary>
        private bool IsGenerated(string sTable, string sColumn)
        {
            return oGeneratedColumns.Contains(sTable + "." + sColumn);
        }

        /// <summary>The rows of a request table that belong to one PROCESS_ID.</summary>
        private static IEnumerable<DataRow> ProcessRows(DataTable oDt, int iProcessId)
        {
            foreach (DataRow oDr in oDt.Rows)
            {
                if (oDr.RowState == DataRowState.Deleted || !HasValue(oDr, "PROCESS_ID")) continue;
                if (Convert.ToInt32(oDr["PROCESS_ID"]) == iProcessId) yield return oDr;
            }
        }

        /// <summary>True when the row's table has the column and the value is set.</summary>
        private static bool HasValue(DataRow oDr, string sColumn)
        {
            return oDr.Table.Columns.Contains(sColumn) && oDr[sColumn] != DBNull.Value && oDr[sColumn] != null;
        }

        /// <summary>Upper-cases the column names (Npgsql gives them lower-case; callers read upper-case).</summary>
        private static void UpperCaseColumns(DataTable oDt)
        {
            foreach (DataColumn oCol in oDt.Columns) oCol.ColumnName = oCol.ColumnName.ToUpperInvariant();
        }

        /// <summary>Logs an exception through the session and gives INT_RC_ERROR with the text in sErr.</summary>
        private ReturnCode_Nucleus Fail(Exception oEx, string sMethod, ref string sErr)
        {
            sErr = oEx.Message;
            try
            {
                oTools.ErrorLog(oEx.ToString(), oEx.Message, "", CLASS_NAME + "." + sMethod, MODULE_NAME);
            }
            catch { }
            return ReturnCode_Nucleus.INT_RC_ERROR;
        }
        #endregion
    }
}
