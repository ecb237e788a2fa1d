// Tests of Shared.Tools (the session and data layer), against the real database named by
// SECURITY_CONNECTION (a database loaded from db/schema.sql).
using System;
using System.Data;
using Xunit;
using static Security.Tests.TestSupport;

namespace Security.Tests
{
    /// <summary>
    /// Shared.Tools.GetData / ExecuteSQL / the bare procedure call.
    /// </summary>
    public class ToolsTests : IDisposable
    {
        private readonly Shared.Tools oTools;
        /// <summary>
        /// Eight hex characters from a fresh GUID; every login from AddUser ends with them, so
        /// Dispose can delete this run's users by matching right(LOGIN_NAME, 8).
        /// </summary>
        private readonly string sSuffix = Guid.NewGuid().ToString("N").Substring(0, 8);
        /// <summary>
        /// A random group code from 900000 up to just under 2000000000, so this run's
        /// USER_GROUP_MSTR row can be found and removed by code alone.
        /// </summary>
        private readonly int iGroupCode = new Random().Next(900000, 2000000000);

        /// <summary>Creates the session from the environment (SECURITY_CONNECTION).</summary>
        public ToolsTests()
        {
            // Fails the test at once when the variable is unset; Exec and Scalar read the same
            // variable for their own connections.
            Assert.False(string.IsNullOrWhiteSpace(Environment.GetEnvironmentVariable(Shared.Tools.ConnectionVariable)),
                "Set SECURITY_CONNECTION to a database loaded from db/schema.sql");
            oTools = new Shared.Tools();
        }

        /// <summary>Removes the rows the test put in.</summary>
        public void Dispose()
        {
            Exec("DELETE FROM USER_MSTR WHERE right(LOGIN_NAME, 8) = @p0", sSuffix);
            Exec("DELETE FROM USER_GROUP_MSTR WHERE GROUP_CODE = @p0", iGroupCode);
        }

        /// <summary>Adds a user with the given SEC_ADMIN (null = unspecified).</summary>
        private string AddUser(string sName, object oSecAdmin)
        {
            string sLogin = "tt" + sName + sSuffix;
            // A null oSecAdmin reaches the database as NULL, because Exec turns null parameters
            // into DBNull.
            Exec("INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME, USERDISABLED, SEC_ADMIN) VALUES (@p0, @p1, 0, @p2)", sLogin, sName, oSecAdmin);
            return sLogin;
        }

        [Fact]
        public void GetData_SeveralEntries_OneTablePerNonNullEntry()
        {
            DataSet oDs = new DataSet();
            oDs.Tables.Add("OLD");
            // Starts non-empty so the later check proves GetData clears the error text on success.
            string sErr = "x";
            // Six entries, four of them non-null, each with different spacing between the leading
            // "*" and the SQL; only the non-null ones should yield tables.
            string[] saSQL =
            {
                "*,SELECT 1 AS cnt",
                null,
                "*, SELECT LOGIN_NAME FROM USER_MSTR WHERE 1 = 0",
                "*\n   SELECT N'a' AS first_col, 2 second_col",
                " *SELECT COUNT(*) COUNT FROM SYS_CONFIG",
                null
            };

            int iRetVal = oTools.GetData(oTools.Native, saSQL, ref oDs, ref sErr);

            Assert.Equal(1, iRetVal);
            Assert.Equal("", sErr);
            // Four tables, not five, so the pre-added OLD table does not survive the call.
            Assert.Equal(4, oDs.Tables.Count);
            // Column names come back in upper case even when the SQL writes them in lower case.
            Assert.Equal("CNT", oDs.Tables[0].Columns[0].ColumnName);
            Assert.Equal("1", oDs.Tables[0].Rows[0][0].ToString());
            Assert.Empty(oDs.Tables[1].Rows);
            Assert.Equal("LOGIN_NAME", oDs.Tables[1].Columns[0].ColumnName);
            Assert.Equal("FIRST_COL", oDs.Tables[2].Columns[0].ColumnName);
            Assert.Equal("a", oDs.Tables[2].Rows[0]["FIRST_COL"].ToString());
            Assert.Equal("1", oDs.Tables[3].Rows[0]["COUNT"].ToString());
        }

        [Fact]
        public void GetData_OnlyNullEntries_ReturnsZero()
        {
            // Starts as null to show that GetData supplies a DataSet even when it runs nothing and
            // returns 0.
            DataSet oDs = null;
            string sErr = "";
            Assert.Equal(0, oTools.GetData(oTools.Native, new string[2], ref oDs, ref sErr));
            Assert.Equal("", sErr);
            Assert.NotNull(oDs);
        }

        [Fact]
        public void GetData_FailingStatement_ReturnsMinusOneAndText()
        {
            DataSet oDs = null;
            string sErr = "";
            int iRetVal = oTools.GetData(oTools.Native, new[] { "*,SELECT NO_SUCH_COLUMN FROM USER_MSTR" }, ref oDs, ref sErr);
            Assert.Equal(-1, iRetVal);
            // The database's message is passed on, so it names the missing column.
            Assert.Contains("no_such_column", sErr, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void GetData_BareProcedureCall_RunsTheFunction()
        {
            // SEC_ADMIN is 1, so the function is expected to return 1 for this login.
            string sLogin = AddUser("proc", 1);
            DataSet oDs = null;
            string sErr = "";
            // The entry names the function and its arguments with no SELECT; the login is
            // upper-cased and passed through CompileSQL before it is quoted.
            int iRetVal = oTools.GetData(oTools.Native,
                new[] { "*,Security_Tools_GetAdminAccess  N'" + oTools.CompileSQL(sLogin.ToUpper()) + "',0,0, N''" }, ref oDs, ref sErr);
            Assert.Equal(1, iRetVal);
            Assert.Equal("1", oDs.Tables[0].Rows[0][0].ToString());
        }

        [Fact]
        public void ExecuteSQL_OneFails_AllRolledBack()
        {
            string[] saSQL =
            {
                "INSERT INTO USER_GROUP_MSTR (GROUP_CODE, GROUP_DESC) VALUES (" + iGroupCode + ", N'rolled back')",
                "INSERT INTO NO_SUCH_TABLE VALUES (1)"
            };
            string[] saAffected = new string[2];
            string sErr = "";

            // The second statement fails, so the first insert must be undone; the count of 0 below
            // checks that.
            Assert.Equal(-1, oTools.ExecuteSQL(oTools.Native, saSQL, ref saAffected, ref sErr));
            Assert.NotEqual("", sErr);

            DataSet oDs = null;
            oTools.GetData(oTools.Native, new[] { "*,SELECT COUNT(*) FROM USER_GROUP_MSTR WHERE GROUP_CODE = " + iGroupCode }, ref oDs, ref sErr);
            Assert.Equal("0", oDs.Tables[0].Rows[0][0].ToString());

            // Run alone, the same insert succeeds and saAffected[0] reports one affected row.
            Assert.Equal(1, oTools.ExecuteSQL(oTools.Native, new[] { saSQL[0] }, ref saAffected, ref sErr));
            Assert.Equal("1", saAffected[0]);
        }
    }
}
