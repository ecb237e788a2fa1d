using System;
using System.Data;
using Xunit;
using Nucleus_GateWay;
using WSecurity;
using NE = Shared.NucleusEnumerators;
using static Security.Tests.TestSupport;

namespace Security.Tests
{
    /// <summary>
    /// The security service Nucleus_GateWay.cSecurity on the database of SECURITY_CONNECTION
    /// (read by Shared.Tools): rights saved through ManageSecurity are read back through
    /// GetSecurityDetails (functional and master), and decide CSecurity.SM_CheckSecurity (a group
    /// grant under a user's "unspecified", nothing stored, master rights). Each test makes its own
    /// groups and users and removes them afterwards.
    /// </summary>
    public class SecurityServiceTests : IDisposable
    {
        #region Test data
        /// <summary>The function (module) id frmFunctionalSecurity stores WBS rights under.</summary>
        private const int WBS_MODULE_ID = 6;
        /// <summary>The module number frmMasterSecurity passes to GetSecurityAccessFieldID.</summary>
        private const int MASTER_SCREEN_MODULE_ID = 7;
        private const int MASTER_ITEM_ID = 90621;
        private const int GROUP_A = 90611;
        private const int GROUP_B = 90612;
        private const string USER_1 = "svc_test_u1";
        private const string USER_2 = "svc_test_u2";
        private const string USER_3 = "svc_test_u3";
        private const string EDITOR = "svc_test_admin";

        private Shared.Tools oTools;
        #endregion

        /// <summary>
        /// Opens the session and stores two groups and three users: USER_1 and USER_2 in GROUP_A,
        /// USER_3 in no group.
        /// </summary>
        public SecurityServiceTests()
        {
            oTools = new Shared.Tools();
            oTools.LoginName = EDITOR;
            CleanUp();
            Exec("INSERT INTO USER_GROUP_MSTR (GROUP_CODE, GROUP_DESC) VALUES (@p0, 'Service test A'), (@p1, 'Service test B')", GROUP_A, GROUP_B);
            Exec("INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME, USERDISABLED) VALUES (@p0, 'Test One', 0), (@p1, 'Test Two', 0), (@p2, 'Test Three', 0)", USER_1, USER_2, USER_3);
            Exec("INSERT INTO USERS_IN_GROUP (GROUP_CODE, LOGIN_NAME) VALUES (@p0, @p1), (@p0, @p2)", GROUP_A, USER_1, USER_2);
        }

        /// <summary>Removes the rows the test made.</summary>
        public void Dispose()
        {
            CleanUp();
        }

        #region Save and read back
        /// <summary>A group's functional rights saved through ManageSecurity come back through GetSecurityDetails.</summary>
        [Fact]
        public void GroupRightsSavedAreReadBack()
        {
            cSecurity oSecurity = new cSecurity(ref oTools);
            Save(oSecurity, false, WBS_MODULE_ID, GROUP_A, null, "CAN_ADD", 1, "CAN_EDIT", 0);

            DataTable oDt = Fetch(oSecurity, false, false, WBS_MODULE_ID);
            oDt.DefaultView.RowFilter = "USER_GROUP_ID = " + GROUP_A + " AND MODULE_ID = " + WBS_MODULE_ID;
            DataTable oDtRow = oDt.DefaultView.ToTable();
            Assert.Equal(1, oDtRow.Rows.Count);
            Assert.Equal(1, Convert.ToInt32(oDtRow.Rows[0]["CAN_ADD"]));
            Assert.Equal(0, Convert.ToInt32(oDtRow.Rows[0]["CAN_EDIT"]));
            Assert.Equal(DBNull.Value, oDtRow.Rows[0]["CAN_DELETE"]);
            Assert.Equal("Service test A", oDtRow.Rows[0]["GROUP_DESC"].ToString());
            Assert.Equal(EDITOR, oDtRow.Rows[0]["LAST_EDITED_BY"].ToString());
            Assert.NotEqual(DBNull.Value, oDtRow.Rows[0]["LAST_EDITED_ON"]);
            foreach (DataColumn oCol in oDt.Columns)
            {
                Assert.Equal(oCol.ColumnName.ToUpperInvariant(), oCol.ColumnName);
            }

            // A second save updates the same row.
            Save(oSecurity, false, WBS_MODULE_ID, GROUP_A, null, "CAN_EDIT", 1, null, 0);
            DataRow[] oDrRows = Fetch(oSecurity, false, false, WBS_MODULE_ID).Select("USER_GROUP_ID = " + GROUP_A);
            Assert.Single(oDrRows);
            Assert.Equal(1, Convert.ToInt32(oDrRows[0]["CAN_ADD"]));
            Assert.Equal(1, Convert.ToInt32(oDrRows[0]["CAN_EDIT"]));
        }

        /// <summary>Master rights (MASTER_ITEM_ID) of a group and a user are saved and read back.</summary>
        [Fact]
        public void MasterRightsSavedAreReadBack()
        {
            cSecurity oSecurity = new cSecurity(ref oTools);
            Save(oSecurity, true, MASTER_ITEM_ID, GROUP_A, null, "CAN_ADD", 1, "CAN_VIEW", 1);
            Save(oSecurity, true, MASTER_ITEM_ID, null, USER_2, "CAN_ADD", 0, null, 0);

            DataRow[] oDrGroup = Fetch(oSecurity, true, false, MASTER_ITEM_ID).Select("USER_GROUP_ID = " + GROUP_A);
            Assert.Single(oDrGroup);
            Assert.Equal(1, Convert.ToInt32(oDrGroup[0]["CAN_ADD"]));
            Assert.Equal(1, Convert.ToInt32(oDrGroup[0]["CAN_VIEW"]));
            DataRow[] oDrUser = Fetch(oSecurity, true, true, MASTER_ITEM_ID).Select("LOGIN_NAME = '" + USER_2 + "'");
            Assert.Single(oDrUser);
            Assert.Equal(0, Convert.ToInt32(oDrUser[0]["CAN_ADD"]));
        }

        /// <summary>Columns that are no right are not numbered.</summary>
        [Fact]
        public void NonRightColumnsAreNotNumbered()
        {
            cSecurity oSecurity = new cSecurity(ref oTools);
            Assert.NotEqual(-1, oSecurity.GetSecurityAccessFieldID((int)NE.NucleusBizObjects.NDOC_SECURITY, WBS_MODULE_ID, "CAN_EDIT"));
            Assert.Equal(-1, oSecurity.GetSecurityAccessFieldID((int)NE.NucleusBizObjects.NDOC_SECURITY, WBS_MODULE_ID, "MODULE_ID"));
            Assert.Equal(-1, oSecurity.GetSecurityAccessFieldID((int)NE.NucleusBizObjects.NDOC_SECURITY, WBS_MODULE_ID, "SEC_ID"));
            Assert.Equal(-1, oSecurity.GetSecurityAccessFieldID((int)NE.NucleusBizObjects.NDOC_SECURITY, WBS_MODULE_ID, "GROUP_DESC"));
        }
        #endregion

        #region CheckSecurity through CSecurity.SM_CheckSecurity
        /// <summary>A group's grant alone allows its member.</summary>
        [Fact]
        public void GroupGrantAloneAllows()
        {
            cSecurity oSecurity = new cSecurity(ref oTools);
            Save(oSecurity, false, WBS_MODULE_ID, GROUP_A, null, "CAN_EDIT", 1, null, 0);
            // The user's own "unspecified" defers to the group.
            Save(oSecurity, false, WBS_MODULE_ID, null, USER_2, "CAN_EDIT", 2, null, 0);

            string sErr = string.Empty;
            Assert.True(CheckWbsEdit(USER_2, ref sErr), sErr);
            Assert.True(CheckWbsEdit(USER_1, ref sErr), sErr);
        }

        /// <summary>With nothing stored for the user or the user's groups the right is denied.</summary>
        [Fact]
        public void NothingStoredDenies()
        {
            string sErr = string.Empty;
            Assert.False(CheckWbsEdit(USER_3, ref sErr));
            Assert.False(string.IsNullOrEmpty(sErr));
            sErr = string.Empty;
            Assert.False(CheckWbsEdit(USER_1, ref sErr));
        }

        /// <summary>Master rights decide SM_CheckSecurity for MASTERS with OBJECT_ID = the master item.</summary>
        [Fact]
        public void MasterRightsDecideCheck()
        {
            cSecurity oSecurity = new cSecurity(ref oTools);
            Save(oSecurity, true, MASTER_ITEM_ID, GROUP_A, null, "CAN_ADD", 1, null, 0);
            Save(oSecurity, true, MASTER_ITEM_ID, null, USER_2, "CAN_ADD", 0, null, 0);

            string sErr = string.Empty;
            Assert.True(Check(NE.Nucleus_Objects.MASTERS, MASTER_ITEM_ID, USER_1, CSecurity.SecurityAccess.Create, ref sErr), sErr);
            Assert.False(Check(NE.Nucleus_Objects.MASTERS, MASTER_ITEM_ID, USER_2, CSecurity.SecurityAccess.Create, ref sErr));
            Assert.False(Check(NE.Nucleus_Objects.MASTERS, MASTER_ITEM_ID, USER_3, CSecurity.SecurityAccess.Create, ref sErr));
        }

        /// <summary>
        /// The numbering rows of SEC_SECURITY_FIELD agree with the Shared enums: the check row of
        /// (Nucleus_Objects, &lt;Object&gt;.Security) names the column the screens save.
        /// </summary>
        [Fact]
        public void NumberingRowsAgreeWithSharedEnums()
        {
            AssertCheckRow((int)NE.Nucleus_Objects.WBS, (int)NE.WorkbreakdownStructure.Security.EDIT, "CAN_EDIT", WBS_MODULE_ID);
            AssertCheckRow((int)NE.Nucleus_Objects.WBS, (int)NE.WorkbreakdownStructure.Security.CREATE, "CAN_ADD", WBS_MODULE_ID);
            AssertCheckRow((int)NE.Nucleus_Objects.MASTERS, (int)NE.Masters.Security.CREATE, "CAN_ADD", null);
            AssertCheckRow((int)NE.Nucleus_Objects.MASTERS, (int)NE.Masters.Security.VIEW, "CAN_VIEW", null);
        }
        #endregion

        #region Helpers
        /// <summary>SM_CheckSecurity(WBS, 1, Edit) as the given login.</summary>
        private bool CheckWbsEdit(string sLogin, ref string sErr)
        {
            return Check(NE.Nucleus_Objects.WBS, 1, sLogin, CSecurity.SecurityAccess.Edit, ref sErr);
        }

        /// <summary>CSecurity.SM_CheckSecurity as the given login (the check uses oTools.LoginName).</summary>
        private bool Check(NE.Nucleus_Objects eType, int iObjectId, string sLogin, CSecurity.SecurityAccess eAccess, ref string sErr)
        {
            string sOldLogin = oTools.LoginName;
            try
            {
                oTools.LoginName = sLogin;
                CSecurity oCSecurity = new CSecurity(ref oTools);
                return oCSecurity.SM_CheckSecurity(eType, iObjectId, sLogin, eAccess, ref sErr);
            }
            finally
            {
                oTools.LoginName = sOldLogin;
            }
        }

        /// <summary>
        /// Saves up to two right columns for one group or one user of a module (or master item),
        /// the way the screens do: schema, numbers from GetSecurityAccessFieldID, ManageSecurity.
        /// </summary>
        private void Save(cSecurity oSecurity, bool bMaster, int iKey, int? iGroup, string sLogin, string sColumn1, int iValue1, string sColumn2, int iValue2)
        {
            DataSet oDs = null;
            string sErr = string.Empty;
            Assert.NotEqual(NE.ReturnCode_Nucleus.INT_RC_ERROR, oSecurity.GetSchemaManageSecurity((int)NE.NucleusBizObjects.NDOC_SECURITY, ref oDs, ref sErr));
            Assert.Equal("INPUT_SECURITY_DETAILS", oDs.Tables[3].TableName);

            DataRow oDr = oDs.Tables["INPUT_MAIN"].NewRow();
            oDr["PROCESS_ID"] = 1;
            if (bMaster) oDr["MASTER_ITEM_ID"] = iKey;
            else oDr["MODULE_ID"] = iKey;
            oDs.Tables["INPUT_MAIN"].Rows.Add(oDr);
            if (iGroup.HasValue)
            {
                oDr = oDs.Tables["INPUT_GROUPS"].NewRow();
                oDr["PROCESS_ID"] = 1;
                oDr["GROUP_ID"] = iGroup.Value;
                oDs.Tables["INPUT_GROUPS"].Rows.Add(oDr);
            }
            if (sLogin != null)
            {
                oDr = oDs.Tables["INPUT_USERS"].NewRow();
                oDr["PROCESS_ID"] = 1;
                oDr["LOGIN_NAME"] = sLogin;
                oDs.Tables["INPUT_USERS"].Rows.Add(oDr);
            }
            int iModuleId = bMaster ? MASTER_SCREEN_MODULE_ID : iKey;
            foreach (Tuple<string, int> oPair in new[] { Tuple.Create(sColumn1, iValue1), Tuple.Create(sColumn2, iValue2) })
            {
                if (oPair.Item1 == null) continue;
                int iSecurityId = oSecurity.GetSecurityAccessFieldID((int)NE.NucleusBizObjects.NDOC_SECURITY, iModuleId, oPair.Item1);
                Assert.NotEqual(-1, iSecurityId);
                oDr = oDs.Tables[3].NewRow();
                oDr["PROCESS_ID"] = 1;
                oDr["SECURITY_ID"] = iSecurityId;
                oDr["VALUE"] = oPair.Item2;
                oDs.Tables[3].Rows.Add(oDr);
            }
            NE.ReturnCode_Nucleus eRet = oSecurity.ManageSecurity((int)NE.NucleusBizObjects.NDOC_SECURITY, ref oDs, ref sErr);
            Assert.True(eRet == NE.ReturnCode_Nucleus.OK, sErr);
        }

        /// <summary>GetSecurityDetails for all groups (or all users) of a module (or master item).</summary>
        private DataTable Fetch(cSecurity oSecurity, bool bMaster, bool bUser, int iKey)
        {
            DataSet oDsIn = null;
            DataSet oDsOut = null;
            string sErr = string.Empty;
            Assert.Equal(NE.ReturnCode_Nucleus.Success, oSecurity.GetSchemaForFetchSecurityDetails(ref oDsIn, bUser, 4, ref sErr));
            DataRow oDr = oDsIn.Tables["INPUT_MAIN"].NewRow();
            if (bUser) oDr["LOGIN_NAME"] = string.Empty;
            else oDr["USER_GROUP_ID"] = -1;
            if (bMaster) oDr["MASTER_ITEM_ID"] = iKey;
            else oDr["MODULE_ID"] = iKey;
            oDsIn.Tables["INPUT_MAIN"].Rows.Add(oDr);
            oDsIn.AcceptChanges();
            NE.ReturnCode_Nucleus eRet = oSecurity.GetSecurityDetails(ref oDsIn, ref oDsOut, 4, ref sErr);
            Assert.True(eRet == NE.ReturnCode_Nucleus.Success, sErr);
            Assert.True(oDsOut.Tables.Count > 0);
            return oDsOut.Tables[0];
        }

        /// <summary>Asserts the SEC_SECURITY_FIELD check row of (object type, security type).</summary>
        private void AssertCheckRow(int iObjectType, int iSecurityType, string sColumn, int? iModuleId)
        {
            const string sWhere = " FROM SEC_SECURITY_FIELD WHERE OBJECT_TYPE = @p0 AND SECURITY_TYPE = @p1";
            Assert.Equal(sColumn, Scalar("SELECT upper(COLUMN_NAME)" + sWhere, iObjectType, iSecurityType));
            if (iModuleId.HasValue) Assert.Equal(iModuleId.Value, Convert.ToInt32(Scalar("SELECT MODULE_ID" + sWhere, iObjectType, iSecurityType)));
        }

        /// <summary>Deletes every row of the test's groups, users and master item.</summary>
        private void CleanUp()
        {
            Exec("DELETE FROM SEC_MODULE_USER WHERE LOGIN_NAME IN (@p0, @p1, @p2)", USER_1, USER_2, USER_3);
            Exec("DELETE FROM SEC_MODULE_USER_GRP WHERE USER_GROUP_ID IN (@p0, @p1)", GROUP_A, GROUP_B);
            Exec("DELETE FROM SEC_MASTER_USER WHERE MASTER_ITEM_ID = @p0 OR LOGIN_NAME IN (@p1, @p2, @p3)", MASTER_ITEM_ID, USER_1, USER_2, USER_3);
            Exec("DELETE FROM SEC_MASTER_USER_GRP WHERE MASTER_ITEM_ID = @p0 OR USER_GROUP_ID IN (@p1, @p2)", MASTER_ITEM_ID, GROUP_A, GROUP_B);
            Exec("DELETE FROM USERS_IN_GROUP WHERE GROUP_CODE IN (@p0, @p1) OR LOGIN_NAME IN (@p2, @p3, @p4)", GROUP_A, GROUP_B, USER_1, USER_2, USER_3);
            Exec("DELETE FROM USER_MSTR WHERE LOGIN_NAME IN (@p0, @p1, @p2)", USER_1, USER_2, USER_3);
            Exec("DELETE FROM USER_GROUP_MSTR WHERE GROUP_CODE IN (@p0, @p1)", GROUP_A, GROUP_B);
        }
        #endregion
    }
}
