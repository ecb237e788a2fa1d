// Shared.Tools: the session object the host hands to every class of the Security module
// (`ref Shared.Tools oTools`). It holds the current login, the application name and the
// switches from the start's settings (App.config), and it is the data layer on PostgreSQL
// through Npgsql: GetData runs `*,` batches, ExecuteSQL runs statements in one transaction.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Npgsql;

namespace Shared
{
    /// <summary>
    /// The session: current login, application name, optional-module switches and the database.
    /// </summary>
    public class Tools
    {
        #region Declarations
        /// <summary>Name of the connection string in App.config.</summary>
        public const string ConnectionName = "Security";
        /// <summary>Environment variable that, when set, overrides the connection string.</summary>
        public const string ConnectionVariable = "SECURITY_CONNECTION";

        private readonly string sConnectionString;
        private readonly string sLogFile;

        /// <summary>SQL keywords that start an ordinary statement (anything else is a procedure call).</summary>
        private static readonly HashSet<string> oStatementKeywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "SELECT", "WITH", "INSERT", "UPDATE", "DELETE", "VALUES", "TABLE", "CALL", "DO", "CREATE",
            "ALTER", "DROP", "TRUNCATE", "SET", "SHOW", "EXPLAIN", "BEGIN", "COMMIT", "ROLLBACK", "GRANT",
            "REVOKE", "LOCK", "MERGE", "COPY", "ANALYZE", "VACUUM", "(", "IF"
        };
        #endregion

        #region Construction
        /// <summary>
        /// The session most recently created. Static helpers of other classes
        /// (WBizLogics.CAccessGateway.GetData) work through it.
        /// </summary>
        public static Tools Current { get; private set; }

        /// <summary>
        /// Reads the start's settings: the connection string "Security" (SECURITY_CONNECTION
        /// overrides it), LoginName, ApplicationName and the integer switches.
        /// </summary>
        public Tools()
        {
            string sEnv = Environment.GetEnvironmentVariable(ConnectionVariable);
            ConnectionStringSettings oSetting = null;
            try
            {
                oSetting = ConfigurationManager.ConnectionStrings[ConnectionName];
            }
            catch { }
            sConnectionString = !string.IsNullOrWhiteSpace(sEnv) ? sEnv : (oSetting != null ? oSetting.ConnectionString : "");

            LoginName = ReadSetting("LoginName", Environment.UserName);
            ApplicationName = ReadSetting("ApplicationName", "Security");
            IntegratePart = ConvertToInt(ReadSetting("IntegratePart", "0"));
            IntegrateCertification = ConvertToInt(ReadSetting("IntegrateCertification", "0"));
            IntegrateBlog = ConvertToInt(ReadSetting("IntegrateBlog", "0"));
            IntegrateFactoryOrder = ConvertToInt(ReadSetting("IntegrateFactoryOrder", "0"));
            TaskSecurity = ConvertToInt(ReadSetting("TaskSecurity", "0"));
            DBTransactionExists = 0;
            // CodeBase, not Location: beside Security.exe also when the host shadow-copies it.
            sLogFile = Path.Combine(Path.GetDirectoryName(new Uri(typeof(Tools).Assembly.CodeBase).LocalPath), "Security.log");
            Current = this;
        }

        /// <summary>One appSettings value, or the default when it is missing.</summary>
        private static string ReadSetting(string sKey, string sDefault)
        {
            try
            {
                string sValue = ConfigurationManager.AppSettings[sKey];
                return sValue ?? sDefault;
            }
            catch
            {
                return sDefault;
            }
        }
        #endregion

        #region Properties
        /// <summary>The current login (the setting LoginName stands in for the product's sign-in).</summary>
        public string LoginName { get; set; }
        /// <summary>The application name, used as the caption of message boxes.</summary>
        public string ApplicationName { get; private set; }
        /// <summary>The connection selector passed first to GetData/ExecuteSQL: the connection string.</summary>
        public object Native { get { return sConnectionString; } }
        /// <summary>The connection string in use.</summary>
        public string ConnectionString { get { return sConnectionString; } }
        /// <summary>1 when a database transaction of the host is open; this session never keeps one open.</summary>
        public int DBTransactionExists { get; private set; }
        /// <summary>1 = the Part module is switched on.</summary>
        public int IntegratePart { get; private set; }
        /// <summary>1 = the Certification module is switched on.</summary>
        public int IntegrateCertification { get; private set; }
        /// <summary>1 = the Blog module is switched on.</summary>
        public int IntegrateBlog { get; private set; }
        /// <summary>1 = the Factory Order module is switched on.</summary>
        public int IntegrateFactoryOrder { get; private set; }
        /// <summary>0 = task security off (every task right is granted).</summary>
        public int TaskSecurity { get; private set; }
        #endregion

        #region Data
        /// <summary>
        /// Runs a batch of `*,` entries, one DataTable per non-null entry, in order, even when empty.
        /// The tables are named TS_Table0, TS_Table1 ... by position (callers merge into a table of
        /// that name, Tools.cs GetTaskAccess1 / GetTaskEditDenyGenealogy).
        /// </summary>
        /// <param name="oNative">Native: the connection string (null or empty = this session's)</param>
        /// <param name="saSQL">entries: `*` then an optional comma then SQL; null entries are skipped</param>
        /// <param name="oDs">replaced by a new DataSet holding the results</param>
        /// <param name="sErr">the error text when the result is -1, else empty</param>
        /// <returns>1 done, 0 nothing run, -1 failed</returns>
        public int GetData(object oNative, string[] saSQL, ref DataSet oDs, ref string sErr)
        {
            int iRetVal = 0;
            DataSet oDsNew = new DataSet();
            sErr = "";
            oDs = oDsNew;
            if (saSQL == null) return 0;
            try
            {
                using (NpgsqlConnection oConn = Open(oNative))
                {
                    int iTable = 0;
                    foreach (string sEntry in saSQL)
                    {
                        if (sEntry == null || sEntry.Trim().Length == 0) continue;
                        string sSql = PrepareQuery(sEntry);
                        DataTable oDt = new DataTable("TS_Table" + iTable.ToString(CultureInfo.InvariantCulture));
                        using (NpgsqlCommand oCmd = new NpgsqlCommand(sSql, oConn))
                        using (NpgsqlDataAdapter oAdapter = new NpgsqlDataAdapter(oCmd))
                        {
                            oAdapter.Fill(oDt);
                        }
                        foreach (DataColumn oCol in oDt.Columns)
                            oCol.ColumnName = oCol.ColumnName.ToUpperInvariant();
                        oDsNew.Tables.Add(oDt);
                        iTable++;
                        iRetVal = 1;
                    }
                }
            }
            catch (Exception excep)
            {
                sErr = excep.Message;
                try
                {
                    ErrorLog(excep.ToString(), excep.Message, "GetData", "Tools", "Shared");
                }
                catch { }
                iRetVal = -1;
            }
            return iRetVal;
        }

        /// <summary>
        /// Runs the statements in one transaction: all are done or none.
        /// </summary>
        /// <param name="oNative">Native: the connection string (null or empty = this session's)</param>
        /// <param name="saSQL">plain statements (no prefix); null entries are skipped</param>
        /// <param name="saAffected">per statement: the affected row count as text</param>
        /// <param name="sErr">the error text on failure</param>
        /// <returns>1 done, 0 nothing run, -1 failed (rolled back)</returns>
        public int ExecuteSQL(object oNative, string[] saSQL, ref string[] saAffected, ref string sErr)
        {
            int iRetVal = 0;
            sErr = "";
            if (saSQL == null) return 0;
            string[] saResult = new string[saSQL.Length];
            try
            {
                using (NpgsqlConnection oConn = Open(oNative))
                using (NpgsqlTransaction oTrans = oConn.BeginTransaction())
                {
                    for (int i = 0; i < saSQL.Length; i++)
                    {
                        if (saSQL[i] == null || saSQL[i].Trim().Length == 0) continue;
                        saResult[i] = ExecuteOne(oConn, oTrans, saSQL[i]).ToString(CultureInfo.InvariantCulture);
                        iRetVal = 1;
                    }
                    oTrans.Commit();
                }
                saAffected = saResult;
            }
            catch (Exception excep)
            {
                sErr = excep.Message;
                try
                {
                    ErrorLog(excep.ToString(), excep.Message, "ExecuteSQL", "Tools", "Shared");
                }
                catch { }
                iRetVal = -1;
            }
            return iRetVal;
        }

        /// <summary>
        /// Runs one ExecuteSQL statement. The T-SQL form `IF EXISTS(q) A else B` runs as
        /// `SELECT EXISTS(q)` and then A or B.
        /// </summary>
        private int ExecuteOne(NpgsqlConnection oConn, NpgsqlTransaction oTrans, string sStatement)
        {
            string sSql = RewriteLiterals(sStatement.Trim());
            string sQuery, sThen, sElse;
            if (SplitIfExists(sSql, out sQuery, out sThen, out sElse))
            {
                bool bExists;
                using (NpgsqlCommand oCmd = new NpgsqlCommand("SELECT EXISTS(" + sQuery + ")", oConn, oTrans))
                {
                    bExists = Convert.ToBoolean(oCmd.ExecuteScalar());
                }
                sSql = bExists ? sThen : sElse;
                if (string.IsNullOrWhiteSpace(sSql)) return 0;
            }
            using (NpgsqlCommand oCmd = new NpgsqlCommand(sSql, oConn, oTrans))
            {
                return oCmd.ExecuteNonQuery();
            }
        }

        /// <summary>Opens a connection for Native (a connection string) or for this session.</summary>
        private NpgsqlConnection Open(object oNative)
        {
            string sConn = oNative as string;
            if (string.IsNullOrWhiteSpace(sConn)) sConn = sConnectionString;
            if (string.IsNullOrWhiteSpace(sConn))
                throw new InvalidOperationException("No connection string: set the connection string \"" + ConnectionName
                    + "\" in the configuration or the environment variable " + ConnectionVariable + ".");
            NpgsqlConnection oConn = new NpgsqlConnection(sConn);
            oConn.Open();
            return oConn;
        }

        /// <summary>
        /// Turns one GetData entry into the SQL to run: strips the `*` prefix (with or without
        /// a comma), rewrites the literals, and runs a bare procedure call `NAME arg, arg` as
        /// `SELECT * FROM name(args)`.
        /// </summary>
        /// <param name="sEntry">the batch entry as the caller wrote it: `*`, an optional comma, SQL</param>
        /// <returns>the statement to send</returns>
        private static string PrepareQuery(string sEntry)
        {
            string sText = sEntry.Trim();
            if (sText.StartsWith("*", StringComparison.Ordinal))
            {
                sText = sText.Substring(1).TrimStart();
                if (sText.StartsWith(",", StringComparison.Ordinal)) sText = sText.Substring(1);
            }
            sText = RewriteLiterals(sText.Trim());
            return ToProcedureCall(sText);
        }

        /// <summary>
        /// `NAME arg, arg` (the first word is no SQL keyword) becomes `SELECT * FROM NAME(arg, arg)`.
        /// </summary>
        private static string ToProcedureCall(string sSql)
        {
            Match oMatch = Regex.Match(sSql, @"^([A-Za-z_][A-Za-z0-9_.]*)(\s+(.*))?$", RegexOptions.Singleline);
            if (!oMatch.Success || oStatementKeywords.Contains(oMatch.Groups[1].Value)) return sSql;
            string sArgs = oMatch.Groups[3].Success ? oMatch.Groups[3].Value.Trim() : "";
            return "SELECT * FROM " + oMatch.Groups[1].Value + "(" + sArgs + ")";
        }

        /// <summary>
        /// Copes with the T-SQL spelling of the given SQL, outside quoted text only:
        /// `N'…'` becomes `'…'`, and a number glued to AND/OR (`= 0AND`) gets its space.
        /// </summary>
        /// <param name="sSql">the statement</param>
        /// <returns>the statement PostgreSQL reads as SQL Server did</returns>
        private static string RewriteLiterals(string sSql)
        {
            StringBuilder oSb = new StringBuilder(sSql.Length + 8);
            int i = 0;
            int iLen = sSql.Length;
            while (i < iLen)
            {
                char c = sSql[i];
                if (c == '\'')
                {
                    // copy the quoted text as it is, '' included
                    int j = i + 1;
                    while (j < iLen)
                    {
                        if (sSql[j] == '\'')
                        {
                            if (j + 1 < iLen && sSql[j + 1] == '\'') { j += 2; continue; }
                            break;
                        }
                        j++;
                    }
                    int iEnd = Math.Min(j, iLen - 1);
                    oSb.Append(sSql, i, iEnd - i + 1);
                    i = iEnd + 1;
                    continue;
                }
                if (c == '"')
                {
                    int j = sSql.IndexOf('"', i + 1);
                    if (j < 0) j = iLen - 1;
                    oSb.Append(sSql, i, j - i + 1);
                    i = j + 1;
                    continue;
                }
                bool bPrevIsWord = i > 0 && IsWordChar(sSql[i - 1]);
                if ((c == 'N' || c == 'n') && !bPrevIsWord && i + 1 < iLen && sSql[i + 1] == '\'')
                {
                    i++; // drop the N, the quote follows
                    continue;
                }
                if (char.IsDigit(c) && !bPrevIsWord)
                {
                    int j = i;
                    while (j < iLen && (char.IsDigit(sSql[j]) || sSql[j] == '.')) j++;
                    oSb.Append(sSql, i, j - i);
                    if (GluedKeyword(sSql, j)) oSb.Append(' ');
                    i = j;
                    continue;
                }
                if (IsWordChar(c))
                {
                    int j = i;
                    while (j < iLen && IsWordChar(sSql[j])) j++;
                    oSb.Append(sSql, i, j - i);
                    i = j;
                    continue;
                }
                oSb.Append(c);
                i++;
            }
            return oSb.ToString();
        }

        /// <summary>True when AND/OR (then a non-word character) starts at iPos.</summary>
        private static bool GluedKeyword(string sSql, int iPos)
        {
            foreach (string sWord in new[] { "AND", "OR" })
            {
                if (iPos + sWord.Length <= sSql.Length
                    && string.Compare(sSql, iPos, sWord, 0, sWord.Length, StringComparison.OrdinalIgnoreCase) == 0
                    && (iPos + sWord.Length == sSql.Length || !IsWordChar(sSql[iPos + sWord.Length])))
                    return true;
            }
            return false;
        }

        private static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '$' || c == '@' || c == '#';
        }

        /// <summary>
        /// Splits `IF EXISTS(q) A else B` into q, A and B (outside quotes, case-insensitive).
        /// </summary>
        private static bool SplitIfExists(string sSql, out string sQuery, out string sThen, out string sElse)
        {
            sQuery = sThen = sElse = null;
            Match oMatch = Regex.Match(sSql, @"^IF\s+EXISTS\s*\(", RegexOptions.IgnoreCase);
            if (!oMatch.Success) return false;
            int iDepth = 1;
            int i = oMatch.Length;
            int iClose = -1;
            int iElse = -1;
            bool bInQuote = false;
            for (; i < sSql.Length; i++)
            {
                char c = sSql[i];
                if (c == '\'') { bInQuote = !bInQuote; continue; }
                if (bInQuote) continue;
                if (iClose < 0)
                {
                    if (c == '(') iDepth++;
                    else if (c == ')' && --iDepth == 0) iClose = i;
                }
                else if (iDepth == 0 && (c == 'e' || c == 'E') && i > 0 && !IsWordChar(sSql[i - 1])
                    && string.Compare(sSql, i, "ELSE", 0, 4, StringComparison.OrdinalIgnoreCase) == 0
                    && (i + 4 == sSql.Length || !IsWordChar(sSql[i + 4])))
                {
                    iElse = i;
                    break;
                }
                else if (c == '(') iDepth++;
                else if (c == ')') iDepth--;
            }
            if (iClose < 0) return false;
            sQuery = sSql.Substring(oMatch.Length, iClose - oMatch.Length);
            if (iElse < 0)
            {
                sThen = sSql.Substring(iClose + 1).Trim();
                sElse = "";
            }
            else
            {
                sThen = sSql.Substring(iClose + 1, iElse - iClose - 1).Trim();
                sElse = sSql.Substring(iElse + 4).Trim();
            }
            return true;
        }

        /// <summary>Doubles single quotes so that the text can sit inside a SQL literal or a row filter.</summary>
        public string CompileSQL(string sText)
        {
            return sText == null ? "" : sText.Replace("'", "''");
        }

        /// <summary>The server's current time as yyyy-MM-dd HH:mm:ss.</summary>
        /// <returns>1 done, -1 failed with the text in sErr</returns>
        public int GetDate(ref string sDate, ref string sErr)
        {
            int iRetVal = -1;
            sErr = "";
            try
            {
                using (NpgsqlConnection oConn = Open(null))
                using (NpgsqlCommand oCmd = new NpgsqlCommand("SELECT to_char(LOCALTIMESTAMP, 'YYYY-MM-DD HH24:MI:SS')", oConn))
                {
                    sDate = Convert.ToString(oCmd.ExecuteScalar(), CultureInfo.InvariantCulture);
                }
                iRetVal = 1;
            }
            catch (Exception excep)
            {
                sErr = excep.Message;
                try
                {
                    ErrorLog(excep.ToString(), excep.Message, "GetDate", "Tools", "Shared");
                }
                catch { }
            }
            return iRetVal;
        }
        #endregion

        #region Conversions, messages, log
        /// <summary>The integer in the text (a flag 0/1/2, "True"/"False", "2.0"); 0 when there is none.</summary>
        public int ConvertToInt(string sValue)
        {
            if (sValue == null) return 0;
            string sText = sValue.Trim();
            int iValue;
            if (int.TryParse(sText, NumberStyles.Integer, CultureInfo.InvariantCulture, out iValue)) return iValue;
            decimal dValue;
            if (decimal.TryParse(sText, NumberStyles.Number, CultureInfo.InvariantCulture, out dValue)
                && dValue >= int.MinValue && dValue <= int.MaxValue)
                return (int)dValue;
            bool bValue;
            if (bool.TryParse(sText, out bValue)) return bValue ? 1 : 0;
            return 0;
        }

        /// <summary>
        /// The message text shown to the user: the caller's text, followed by the message number.
        /// </summary>
        /// <param name="sMessage">the text (from WMsg.MsgManager)</param>
        /// <param name="iMsgId">the message number (1600004 …)</param>
        /// <param name="bFlag">unused (one-language installation)</param>
        public string GetMessage(string sMessage, int iMsgId, bool bFlag)
        {
            return GetMessage(sMessage, iMsgId.ToString(CultureInfo.InvariantCulture), bFlag);
        }

        /// <summary>
        /// The message text shown to the user when the caller names a message bundle instead of a number.
        /// </summary>
        /// <param name="sMessage">the text (from WMsg.MsgManager)</param>
        /// <param name="sBundle">the message bundle (or number) the text belongs to</param>
        /// <param name="bFlag">unused (one-language installation)</param>
        public string GetMessage(string sMessage, string sBundle, bool bFlag)
        {
            string sText = (sMessage ?? "").Trim();
            string sRef = (sBundle ?? "").Trim();
            if (sText.Length == 0) return "Message " + sRef;
            if (sRef.Length == 0) return sText;
            return sText + " (message " + sRef + ")";
        }

        /// <summary>Shows a status text on the console.</summary>
        public void Msg(string sText)
        {
            if (!string.IsNullOrEmpty(sText)) Console.WriteLine(sText);
        }

        /// <summary>Clears the status text.</summary>
        public void Msg()
        {
            Msg("");
        }

        /// <summary>
        /// Translates the form's texts. A one-language installation keeps the designer's texts.
        /// </summary>
        public void Localize(Form oForm, Enumerators.FormID eFormId)
        {
        }

        /// <summary>Shows help. No help file is installed, so a short message says so.</summary>
        public void ShowHelp_Event()
        {
            MessageBox.Show("No help file is installed for " + ApplicationName + ".", ApplicationName,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>This machine's MAC address (the first active non-loopback interface), else the machine name.</summary>
        public string GetMAC_ID()
        {
            try
            {
                NetworkInterface oNic = NetworkInterface.GetAllNetworkInterfaces()
                    .Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback
                        && n.GetPhysicalAddress() != null && n.GetPhysicalAddress().GetAddressBytes().Length > 0)
                    .OrderBy(n => n.OperationalStatus == OperationalStatus.Up ? 0 : 1)
                    .FirstOrDefault();
                if (oNic != null)
                {
                    string sMac = oNic.GetPhysicalAddress().ToString();
                    if (sMac.Trim('0').Length > 0) return sMac;
                }
            }
            catch (Exception excep)
            {
                try
                {
                    ErrorLog(excep.ToString(), excep.Message, "GetMAC_ID", "Tools", "Shared");
                }
                catch { }
            }
            return Environment.MachineName;
        }

        /// <summary>Appends an entry to Security.log beside Security.exe.</summary>
        /// <param name="sDetail">the detail (usually the exception's ToString)</param>
        /// <param name="sMessage">the message</param>
        /// <param name="sMethod">the method</param>
        /// <param name="sSource">the class or form</param>
        /// <param name="sModule">the module</param>
        public void ErrorLog(string sDetail, string sMessage, string sMethod, string sSource, string sModule)
        {
            string sLine = string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss} [{1}] {2}.{3} {4}: {5}{6}{7}{6}",
                DateTime.Now, LoginName, sSource, sMethod, sModule, sMessage, Environment.NewLine, sDetail);
            File.AppendAllText(sLogFile, sLine);
        }
        #endregion
    }
}
