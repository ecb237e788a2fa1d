/*
 * Integration tests that call the security module's public rights API, CSecurity and
 * WSecurity.Tools, against database rows each test inserts, and check every answer against those
 * rows. The constructor calls CleanUp and then stores two groups, three users, GROUP_A's two
 * members and two genealogy paths; Dispose calls the same CleanUp. Each test adds the rights rows
 * it needs, builds a fresh API object for the login in question through NewTools, and asserts the
 * result, the ref DataSet it fills or the sErr text. Calls that are expected to show a message, or
 * that must show none, run inside RunUi so the captured Messages list can be checked.
 */
using System;
using System.Data;
using Xunit;
using WSecurity;
using NE = Shared.NucleusEnumerators;
using LS = Shared.Enumerators.LevelSecurity;
using static Security.Tests.TestSupport;

namespace Security.Tests
{
    /// <summary>
    /// The public rights API (CSecurity and WSecurity.Tools) as another module calls it,
    /// each answer read from rows stored here: USER_1 is granted, USER_2 denied (its own 0 over
    /// GROUP_A's 1 where the rights are tri-state). Both are in GROUP_A; MANAGER is in no group.
    /// </summary>
    public class RightsApiTests : IDisposable
    {
        /// <summary>
        /// CleanUp deletes by exactly these keys. Any existing rows that use these ids or logins
        /// would be removed along with the test's own rows.
        /// </summary>
        private const int GROUP_A = 91201, GROUP_B = 91202, GENO = 91211, GENO_2 = 91212, ORDER = 91221, WBS_OF_ORDER = 91231, WBS_ALONE = 91232, PART = 91241;
        private const string USER_1 = "ra_user1", USER_2 = "ra_user2", MANAGER = "ra_manager", CATEGORY = "RA_CAT";
        private static readonly object[] LOGINS = { USER_1, USER_2, MANAGER };

        public RightsApiTests()
        {
            // Runs before any insert. Rows left by an earlier run that stopped before Dispose are
            // therefore gone before the same keys are stored again.
            CleanUp();
            Exec("INSERT INTO USER_GROUP_MSTR (GROUP_CODE, GROUP_DESC) VALUES (@p0, 'Rights A'), (@p1, 'Rights B')", GROUP_A, GROUP_B);
            // The three logins bind to @p0..@p2 in LOGINS order. All three are stored as enabled
            // (USERDISABLED 0).
            Exec("INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME, USERDISABLED) VALUES (@p0, 'One', 0), (@p1, 'Two', 0), (@p2, 'Manager', 0)", LOGINS);
            // Only USER_1 and USER_2 join GROUP_A. MANAGER starts in no group and GROUP_B starts
            // empty, so the tests that expect 0 for MANAGER depend on this until they add
            // memberships of their own.
            Exec("INSERT INTO USERS_IN_GROUP (GROUP_CODE, LOGIN_NAME) VALUES (@p0, @p1), (@p0, @p2)", GROUP_A, USER_1, USER_2);
            // These path strings are what the genealogy tests look for in the denial messages:
            // 'Plant/Area' belongs to GENO and 'Plant/Other' to GENO_2.
            Exec("INSERT INTO GENEALOGY (GENO_KEY, GENEALOGY_STRING) VALUES (@p0, 'Plant/Area'), (@p1, 'Plant/Other')", GENO, GENO_2);
        }

        public void Dispose() { CleanUp(); }

        private static void CleanUp()
        {
            // Tables keyed by login are emptied for the three test logins. The table name comes
            // from this fixed list and is concatenated into the SQL, while the logins are bound as
            // @p0..@p2.
            foreach (string sTable in new[] { "SEC_MODULE_USER", "SEC_FUNC_UN", "SEC_DOC_UN", "SEC_MASTER_USER", "SEC_GENEALOGY_USER", "SEC_LEVEL_DOC_USER",
                "SEC_LEVEL_PART_USER", "SEC_OBJECT_PART_USER", "SEC_LEVEL_BOM_USER", "SEC_LEVEL_TASK_USER", "ORDER_RESOURCES", "ORDER_VIEW_RESOURCES", "WBS_USERS", "USER_GROUP_ACCESS" })
                Exec("DELETE FROM " + sTable + " WHERE LOGIN_NAME IN (@p0, @p1, @p2)", LOGINS);
            // The group-keyed twins of the security tables are emptied for GROUP_A and GROUP_B,
            // before the group rows themselves are deleted below.
            foreach (string sTable in new[] { "SEC_MODULE_USER_GRP", "SEC_FUNC_UG", "SEC_DOC_UG", "SEC_MASTER_USER_GRP", "SEC_GENEALOGY_USER_GRP", "SEC_LEVEL_DOC_USER_GRP", "SEC_LEVEL_BOM_USER_GRP", "SEC_LEVEL_TASK_USER_GRP" })
                Exec("DELETE FROM " + sTable + " WHERE USER_GROUP_ID IN (@p0, @p1)", GROUP_A, GROUP_B);
            // Order, WBS and part rows are removed before the genealogies and users. Those rows
            // are the ones that name genealogies and users.
            Exec("DELETE FROM ORDER_MASTER WHERE ORDER_ID = @p0", ORDER);
            Exec("DELETE FROM WBS_HEADER WHERE WBS_ID IN (@p0, @p1)", WBS_OF_ORDER, WBS_ALONE);
            Exec("DELETE FROM PART_MASTER WHERE PART_ID = @p0", PART);
            Exec("DELETE FROM GENEALOGY WHERE GENO_KEY IN (@p0, @p1)", GENO, GENO_2);
            // Users and groups go last, after the rows above that name them.
            Exec("DELETE FROM USER_MSTR WHERE LOGIN_NAME IN (@p0, @p1, @p2)", LOGINS);
            Exec("DELETE FROM USER_GROUP_MSTR WHERE GROUP_CODE IN (@p0, @p1)", GROUP_A, GROUP_B);
        }

        /// <summary>Stores a column of a module right for GROUP_A (1) and USER_2 (0).</summary>
        private static void GrantGroupDenyUser2(int iModule, string sColumn)
        {
            // The column name is concatenated into both statements, so it must exist in
            // SEC_MODULE_USER_GRP and SEC_MODULE_USER. Example: (6, "CAN_EDIT") stores GROUP_A
            // module 6 CAN_EDIT 1 and USER_2 module 6 CAN_EDIT 0.
            Exec("INSERT INTO SEC_MODULE_USER_GRP (USER_GROUP_ID, MODULE_ID, " + sColumn + ") VALUES (@p0, @p1, 1)", GROUP_A, iModule);
            // Only USER_2 gets a user row. USER_1 has none, so its answer can come only from
            // GROUP_A's grant.
            Exec("INSERT INTO SEC_MODULE_USER (LOGIN_NAME, MODULE_ID, " + sColumn + ") VALUES (@p0, @p1, 0)", USER_2, iModule);
        }

        /// <summary>
        /// Each helper builds a new Shared.Tools for the given login and passes it by ref to the
        /// constructor. Every call is therefore made in that user's name.
        /// </summary>
        private static CSecurity Api(string sLogin) { Shared.Tools oTools = NewTools(sLogin); return new CSecurity(ref oTools); }
        private static Tools ToolsAs(string sLogin) { Shared.Tools oTools = NewTools(sLogin); return new Tools(ref oTools); }

        /// <summary>A DataSet of objects (WBS edit): the group's grant allows USER_1; USER_2's own deny wins and says why.</summary>
        [Fact]
        public void ObjectCheck_GroupGrant_UserDenyWins()
        {
            // Module 6 edit rights back the WBS object check below: GROUP_A grants, and USER_2's
            // own 0 denies.
            GrantGroupDenyUser2(6, "CAN_EDIT");
            foreach (string sLogin in new[] { USER_1, USER_2 })
            {
                DataSet oDs = new DataSet();
                DataTable oDt = oDs.Tables.Add();
                // These are the three columns the call reads and rewrites through the ref DataSet:
                // the object id, its permission and its message.
                oDt.Columns.Add("OBJECT_ID", typeof(int)); oDt.Columns.Add("OBJECT_PERMISSION", typeof(int)); oDt.Columns.Add("SEC_MESSAGE", typeof(string));
                // Both rows start with OBJECT_PERMISSION 2 and an empty message. The asserts show
                // that the call overwrites both columns.
                oDt.Rows.Add(1, 2, ""); oDt.Rows.Add(2, 2, "");
                bool bAllowed = Api(sLogin).SM_CheckSecurity(NE.Nucleus_Objects.WBS, ref oDs, sLogin, CSecurity.SecurityAccess.Edit);
                // The overall result is expected to be true for USER_1 and false for USER_2.
                Assert.Equal(sLogin == USER_1, bAllowed);
                // Row 1's input 2 is expected to become 1 for the granted user and 0 for the
                // denied one.
                Assert.Equal(sLogin == USER_1 ? 1 : 0, Convert.ToInt32(oDs.Tables[0].Rows[1]["OBJECT_PERMISSION"]));
                // For the denied user, the first row's message is expected to name the object
                // type.
                if (sLogin == USER_2) Assert.Contains("Work Break Down Structure", oDs.Tables[0].Rows[0]["SEC_MESSAGE"].ToString());
            }
        }

        /// <summary>Linked-object check (document edit) through the service; an id of 0 gives M_6563's text.</summary>
        [Fact]
        public void LinkedObjectCheck()
        {
            // Module 115 edit rights back the document linked-object check.
            GrantGroupDenyUser2(115, "CAN_EDIT");
            string sErr = "";
            // sErr is passed as the assert message, so a failure shows the reason the service
            // gave.
            Assert.True(Api(USER_1).SM_CheckLinkedObjectWF(NE.Nucleus_Objects.DOCUMENT, 7, USER_1, CSecurity.SecurityAccess.Edit, ref sErr), sErr);
            Assert.False(Api(USER_2).SM_CheckLinkedObjectWF(NE.Nucleus_Objects.DOCUMENT, 7, USER_2, CSecurity.SecurityAccess.Edit, ref sErr));
            // An object id of 0 fails even for the granted USER_1. The next assert compares sErr
            // with the text MsgManager returns for M_6563 rather than with a literal.
            Assert.False(Api(USER_1).SM_CheckLinkedObjectWF(NE.Nucleus_Objects.DOCUMENT, 0, USER_1, CSecurity.SecurityAccess.Edit, ref sErr));
            Assert.Equal(WMsg.MsgManager.GetMessage("M_6563"), sErr);
        }

        /// <summary>Genealogy Copy through SM_GenealogySecurity's SQL: the user's own row, else the group's; Create through the service.</summary>
        [Fact]
        public void GenealogyCheck_CopyFromLevelRows_CreateFromService()
        {
            // The TASK enumerator's numeric value is stored as OBJECT_TYPE, so the rows match the
            // TASK checks below.
            int iTask = (int)NE.Nucleus_Objects.TASK;
            Exec("INSERT INTO SEC_GENEALOGY_USER_GRP (GENO_KEY, OBJECT_TYPE, USER_GROUP_ID, CAN_COPY) VALUES (@p0, @p1, @p2, 1)", GENO, iTask, GROUP_A);
            // GROUP_A allows Copy on GENO, and USER_2's own 0 overrides it. USER_1 has no user row
            // and resolves from the group row.
            Exec("INSERT INTO SEC_GENEALOGY_USER (GENO_KEY, OBJECT_TYPE, LOGIN_NAME, CAN_COPY) VALUES (@p0, @p1, @p2, 0)", GENO, iTask, USER_2);
            string sErr = "";
            Assert.True(Api(USER_1).SM_CheckGenealogySecurity(NE.Nucleus_Objects.TASK, GENO, USER_1, CSecurity.SecurityAccess.Copy, ref sErr), sErr);
            Assert.False(Api(USER_2).SM_CheckGenealogySecurity(NE.Nucleus_Objects.TASK, GENO, USER_2, CSecurity.SecurityAccess.Copy, ref sErr));
            // The denial text names GENO's path.
            Assert.Contains("Plant/Area", sErr);

            // Create is not answered from the genealogy rows. It follows module 116's CAN_ADD,
            // with the same grant/deny pair.
            GrantGroupDenyUser2(116, "CAN_ADD");
            Assert.True(Api(USER_1).SM_CheckGenealogySecurity(NE.Nucleus_Objects.TASK, GENO, USER_1, CSecurity.SecurityAccess.Create, ref sErr), sErr);
            Assert.False(Api(USER_2).SM_CheckGenealogySecurity(NE.Nucleus_Objects.TASK, GENO, USER_2, CSecurity.SecurityAccess.Create, ref sErr));
        }

        /// <summary>
        /// A batch of two genealogies (Copy): each denied row names its own path alone, a group grant
        /// clears the denial text, and a key the user holds no row for takes the group's grant.
        /// </summary>
        [Fact]
        public void GenealogyBatch_EachKeyResolvedAndExplainedAlone()
        {
            int iTask = (int)NE.Nucleus_Objects.TASK;
            // Both keys are denied for GROUP_A. No user rows exist yet, so USER_1's answer for
            // each key comes from these group rows.
            Exec("INSERT INTO SEC_GENEALOGY_USER_GRP (GENO_KEY, OBJECT_TYPE, USER_GROUP_ID, CAN_COPY) VALUES (@p0, @p2, @p3, 0), (@p1, @p2, @p3, 0)", GENO, GENO_2, iTask, GROUP_A);
            DataSet oDs = null;
            // Each call builds a fresh one-column DataSet holding GENO and GENO_2, because the
            // check fills the DataSet it receives by ref. oDs is captured, so fMessage reads the
            // latest result.
            Func<string, bool> fCheck = sLogin =>
            {
                oDs = new DataSet();
                oDs.Tables.Add().Columns.Add("GENO_KEY", typeof(int));
                oDs.Tables[0].Rows.Add(GENO); oDs.Tables[0].Rows.Add(GENO_2);
                return Api(sLogin).SM_CheckGenealogySecurity(NE.Nucleus_Objects.TASK, ref oDs, sLogin, CSecurity.SecurityAccess.Copy);
            };
            // Reads the SEC_MESSAGE column that the check adds to or fills in each key's row.
            Func<int, string> fMessage = iRow => oDs.Tables[0].Rows[iRow]["SEC_MESSAGE"].ToString();

            Assert.False(fCheck(USER_1));
            // Each denied row names only its own path, never the other row's path.
            Assert.Contains("Plant/Area", fMessage(0)); Assert.DoesNotContain("Plant/Other", fMessage(0));
            Assert.Contains("Plant/Other", fMessage(1)); Assert.DoesNotContain("Plant/Area", fMessage(1));

            // Switching the group's CAN_COPY to 1 makes the batch pass. Both message cells are
            // expected to be empty.
            Exec("UPDATE SEC_GENEALOGY_USER_GRP SET CAN_COPY = 1 WHERE USER_GROUP_ID = @p0", GROUP_A);
            Assert.True(fCheck(USER_1));
            Assert.Equal("", fMessage(0) + fMessage(1));

            // USER_2 gets its own grant on GENO only. GENO_2 has no USER_2 row, so it takes
            // GROUP_A's 1 set above, and the batch passes.
            Exec("INSERT INTO SEC_GENEALOGY_USER (GENO_KEY, OBJECT_TYPE, LOGIN_NAME, CAN_COPY) VALUES (@p0, @p1, @p2, 1)", GENO, iTask, USER_2);
            Assert.True(fCheck(USER_2));
        }

        /// <summary>Both ProjectViewResourcesSecurity fragments, run on ORDER_MASTER: view resources see the order, others only with "view all".</summary>
        [Fact]
        public void ProjectVisibilityFragments()
        {
            // MANAGER manages the order and view-all is off. Only USER_1 is listed as a view
            // resource.
            Exec("INSERT INTO ORDER_MASTER (ORDER_ID, ORDER_NO, PROJECT_MANAGER, ORDER_VIEW_ALL_RESOURCES) VALUES (@p0, 'RA-1', @p1, 0)", ORDER, MANAGER);
            Exec("INSERT INTO ORDER_VIEW_RESOURCES (ORDER_ID, LOGIN_NAME) VALUES (@p0, @p1)", ORDER, USER_1);
            // fSees fills a join and a condition fragment through either overload of
            // ProjectViewResourcesSecurity, then counts the order through them.
            Func<string, bool, bool> fSees = (sLogin, bLong) =>
            {
                string sJoin = "", sQuery = "";
                if (bLong) Api(sLogin).ProjectViewResourcesSecurity(ref sJoin, ref sQuery, "LEFT JOIN", sLogin, "OM", 0, "RA-1", "OM.PROJECT_MANAGER");
                else Api(sLogin).ProjectViewResourcesSecurity(ref sJoin, ref sQuery, "LEFT JOIN", sLogin, "OM");
                DataSet oDs = null; string sErr = "";
                Shared.Tools oT = NewTools(sLogin);
                // The WHERE starts from 1 = 0, so the order is counted only when the appended
                // fragment adds a true alternative. An empty fragment counts 0. GetData is
                // expected to return 1 and fill oDs with one table.
                Assert.Equal(1, oT.GetData(oT.Native, new[] { "*,SELECT COUNT(*) FROM ORDER_MASTER OM" + sJoin + " WHERE OM.ORDER_ID = " + ORDER + " AND (1 = 0" + sQuery + ")" }, ref oDs, ref sErr));
                return oDs.Tables[0].Rows[0][0].ToString() != "0";
            };
            Assert.True(fSees(USER_1, false)); Assert.True(fSees(USER_1, true));
            Assert.False(fSees(USER_2, false)); Assert.False(fSees(USER_2, true));
            // With ORDER_VIEW_ALL_RESOURCES set to 1, USER_2 is expected to see the order under
            // both overloads.
            Exec("UPDATE ORDER_MASTER SET ORDER_VIEW_ALL_RESOURCES = 1 WHERE ORDER_ID = @p0", ORDER);
            Assert.True(fSees(USER_2, false)); Assert.True(fSees(USER_2, true));
        }

        /// <summary>
        /// GetAdminAccess: USER_1 (SEC_ADMIN not set) through GROUP_A's SEC_ADMIN 1, USER_2's own 0
        /// over it, MANAGER in no group denied; an empty login shows M_6320's text.
        /// </summary>
        [Fact]
        public void AdminAccess_AndEmptyLoginMessage()
        {
            // GROUP_A is an admin group. USER_1's own SEC_ADMIN is left unset, so it takes the
            // group's 1, while USER_2's stored 0 overrides it.
            Exec("UPDATE USER_GROUP_MSTR SET SEC_ADMIN = 1 WHERE GROUP_CODE = @p0", GROUP_A);
            Exec("UPDATE USER_MSTR SET SEC_ADMIN = 0 WHERE LOGIN_NAME = @p0", USER_2);
            int iEmpty = 0; string sErr = "";
            Assert.Equal(1, ToolsAs(USER_1).GetAdminAccess(USER_1, ref sErr));
            Assert.Equal(0, ToolsAs(USER_2).GetAdminAccess(USER_2, ref sErr));
            Assert.Equal(0, ToolsAs(MANAGER).GetAdminAccess(MANAGER, ref sErr));
            // The empty login runs inside RunUi because it shows a message. The asserts below
            // expect -1 and exactly one message, which starts with M_6320's text.
            RunUi(() => iEmpty = ToolsAs(USER_1).GetAdminAccess("", ref sErr));
            Assert.Equal(-1, iEmpty);
            Assert.Single(Messages);
            Assert.StartsWith(WMsg.MsgManager.GetMessage("M_6320"), Messages[0]);
        }

        /// <summary>GetFunctionalAccess1 (WBS_EDIT): USER_1 "unspecified" defers to GROUP_A's grant; USER_2's own 0 denies.</summary>
        [Fact]
        public void FunctionalAccess()
        {
            // Module 2's WBS_EDIT: GROUP_A grants it. USER_1 stores 2, which defers to the group,
            // and USER_2 stores 0, which denies.
            Exec("INSERT INTO SEC_FUNC_UG (USER_GROUP_ID, MODULE_ID, WBS_EDIT) VALUES (@p0, 2, 1)", GROUP_A);
            Exec("INSERT INTO SEC_FUNC_UN (LOGIN_NAME, MODULE_ID, WBS_EDIT) VALUES (@p0, 2, 2), (@p1, 2, 0)", USER_1, USER_2);
            string sErr = "";
            // The "EDIT" argument with module 2 is answered from the WBS_EDIT values stored above.
            Assert.Equal(1, ToolsAs(USER_1).GetFunctionalAccess1(USER_1, 2, "EDIT", ref sErr));
            Assert.Equal(0, ToolsAs(USER_2).GetFunctionalAccess1(USER_2, 2, "EDIT", ref sErr));
        }

        /// <summary>getDocCreateAccess1: no user row defers to GROUP_A's DOC_ADD; USER_2's own 0 denies.</summary>
        [Fact]
        public void DocumentCreateAccess()
        {
            // The group table keys the category as DOC_CATE_CODE and the user table as CATE_CODE.
            // USER_1 has no user row and takes GROUP_A's DOC_ADD 1.
            Exec("INSERT INTO SEC_DOC_UG (DOC_CATE_CODE, USER_GROUP_ID, DOC_ADD) VALUES (@p0, @p1, 1)", CATEGORY, GROUP_A);
            Exec("INSERT INTO SEC_DOC_UN (CATE_CODE, LOGIN_NAME, DOC_ADD) VALUES (@p0, @p1, 0)", CATEGORY, USER_2);
            string sErr = "";
            Assert.Equal(1, ToolsAs(USER_1).getDocCreateAccess1(USER_1, CATEGORY, ref sErr));
            Assert.Equal(0, ToolsAs(USER_2).getDocCreateAccess1(USER_2, CATEGORY, ref sErr));
        }

        /// <summary>Order rights: project edit, membership, project manager, manage access (user 0 → groups' sum).</summary>
        [Fact]
        public void OrderRights()
        {
            // USER_1 is the order's project manager and a resource with EDIT_PROJECT and EDIT_WBS.
            // USER_2 is neither.
            Exec("INSERT INTO ORDER_MASTER (ORDER_ID, PROJECT_MANAGER) VALUES (@p0, @p1)", ORDER, USER_1);
            Exec("INSERT INTO ORDER_RESOURCES (ORDER_ID, LOGIN_NAME, EDIT_PROJECT, EDIT_WBS) VALUES (@p0, @p1, 1, 1)", ORDER, USER_1);
            Exec("UPDATE USER_GROUP_MSTR SET SEC_WBS_APPROVE = 1 WHERE GROUP_CODE = @p0", GROUP_A);
            Exec("UPDATE USER_GROUP_MSTR SET SEC_WBS_APPROVE = 0 WHERE GROUP_CODE = @p0", GROUP_B);
            // USER_1 and MANAGER store 0, which defers to their groups' values: GROUP_A 1 for
            // USER_1 and GROUP_B 0 for MANAGER once the next line adds that membership.
            Exec("UPDATE USER_MSTR SET SEC_WBS_APPROVE = 0 WHERE LOGIN_NAME IN (@p0, @p1)", USER_1, MANAGER);
            Exec("INSERT INTO USERS_IN_GROUP (GROUP_CODE, LOGIN_NAME) VALUES (@p0, @p1)", GROUP_B, MANAGER);
            Tools oApi = ToolsAs(MANAGER);
            string sErr = "";
            // USER_2 has no resource row on the order and gets -1 from GetProjectRights, while
            // USER_1 gets 1.
            Assert.Equal(1, oApi.GetProjectRights(USER_1, ORDER, ref sErr)); Assert.Equal(-1, oApi.GetProjectRights(USER_2, ORDER, ref sErr));
            Assert.Equal(1, oApi.CheckUserExistsInOrderResource(USER_1, ORDER, ref sErr)); Assert.Equal(0, oApi.CheckUserExistsInOrderResource(USER_2, ORDER, ref sErr));
            Assert.Equal(1, oApi.GetOrderApproveAccess1(USER_1, ORDER, ref sErr)); Assert.Equal(0, oApi.GetOrderApproveAccess1(USER_2, ORDER, ref sErr));
            // USER_1 reaches 1 through GROUP_A. MANAGER, whose only group is GROUP_B with 0, gets
            // 0.
            Assert.Equal(1, oApi.GetOrderManageAccess1(USER_1, "SEC_WBS_APPROVE", ref sErr)); Assert.Equal(0, oApi.GetOrderManageAccess1(MANAGER, "SEC_WBS_APPROVE", ref sErr));

            // Two granting groups allow; no group, no user row or no order row does not.
            Exec("UPDATE USER_GROUP_MSTR SET SEC_WBS_APPROVE = 1 WHERE GROUP_CODE = @p0", GROUP_B);
            // Moves MANAGER's GROUP_B membership to USER_1. USER_1 is now in two granting groups
            // and MANAGER is in none.
            Exec("UPDATE USERS_IN_GROUP SET LOGIN_NAME = @p0 WHERE LOGIN_NAME = @p1", USER_1, MANAGER);
            // These calls run inside RunUi so any message they show is captured. The assert after
            // the block expects none.
            RunUi(() =>
            {
                Assert.Equal(1, oApi.GetOrderManageAccess1(USER_1, "SEC_WBS_APPROVE", ref sErr)); Assert.Equal(1, oApi.GetWBSApproveAccess1(USER_1, WBS_ALONE, ref sErr));
                Assert.Equal(0, oApi.GetOrderManageAccess1(MANAGER, "SEC_WBS_APPROVE", ref sErr)); Assert.Equal(0, oApi.GetWBSApproveAccess1(MANAGER, WBS_ALONE, ref sErr));
                // A login with no user row and no group gets 0 from both calls.
                Assert.Equal(0, oApi.GetOrderManageAccess1("ra_nobody", "SEC_WBS_APPROVE", ref sErr)); Assert.Equal(0, oApi.GetWBSApproveAccess1("ra_nobody", WBS_ALONE, ref sErr));
                // ORDER + 1 has no order row, so approval on it is 0.
                Assert.Equal(0, oApi.GetOrderApproveAccess1(USER_1, ORDER + 1, ref sErr));
            });
            Assert.Empty(Messages);
        }

        /// <summary>WBS rights: approval by the order's EDIT_WBS resources (or USER_MSTR/groups without an order) and the WBS's users.</summary>
        [Fact]
        public void WbsRights()
        {
            // Only WBS_OF_ORDER gets a header row tied to ORDER. WBS_ALONE is checked as a WBS
            // without an order.
            Exec("INSERT INTO WBS_HEADER (WBS_ID, ORDER_ID) VALUES (@p0, @p1)", WBS_OF_ORDER, ORDER);
            // Both users are EDIT_WBS resources of the order and listed users of WBS_ALONE.
            Exec("INSERT INTO ORDER_RESOURCES (ORDER_ID, LOGIN_NAME, EDIT_WBS) VALUES (@p0, @p1, 1), (@p0, @p2, 1)", ORDER, USER_1, USER_2);
            Exec("INSERT INTO WBS_USERS (WBS_ID, LOGIN_NAME, WBS_PERMISSION) VALUES (@p0, @p1, 1), (@p0, @p2, 1)", WBS_ALONE, USER_1, USER_2);
            // The CASE sets MANAGER to 1 and USER_1 to 0. With GROUP_A also 0 on the next line,
            // USER_1 has no approval source on WBS_ALONE.
            Exec("UPDATE USER_MSTR SET SEC_WBS_APPROVE = CASE LOGIN_NAME WHEN @p0 THEN 1 ELSE 0 END WHERE LOGIN_NAME IN (@p0, @p1)", MANAGER, USER_1);
            Exec("UPDATE USER_GROUP_MSTR SET SEC_WBS_APPROVE = 0 WHERE GROUP_CODE = @p0", GROUP_A);
            // Module 2 edit: GROUP_A grants and USER_2 denies. The loop below expects USER_2 to be
            // left out of both WBS user lists while USER_1 stays.
            GrantGroupDenyUser2(2, "CAN_EDIT");
            Tools oApi = ToolsAs(MANAGER);
            string sErr = "";
            Assert.Equal(1, oApi.GetWBSApproveAccess1(MANAGER, WBS_OF_ORDER, ref sErr));
            Assert.Equal(1, oApi.GetWBSApproveAccess1(MANAGER, WBS_ALONE, ref sErr));
            Assert.Equal(0, oApi.GetWBSApproveAccess1(USER_1, WBS_ALONE, ref sErr));

            foreach (int iWbs in new[] { WBS_OF_ORDER, WBS_ALONE })
            {
                DataSet oDs = new DataSet();
                // GetWBSAccessUsers returns 1 and fills oDs for both the ordered WBS and the
                // standalone WBS.
                Assert.Equal(1, oApi.GetWBSAccessUsers(iWbs, ref oDs, ref sErr));
                Assert.Single(oDs.Tables[0].Select("LOGIN_NAME = '" + USER_1 + "'"));
                Assert.Empty(oDs.Tables[0].Select("LOGIN_NAME = '" + USER_2 + "'"));
            }
            // With EDIT_WBS cleared on the order, USER_1 is expected to get 0 on the order's WBS.
            Exec("UPDATE ORDER_RESOURCES SET EDIT_WBS = 0 WHERE ORDER_ID = @p0", ORDER);
            Assert.Equal(0, oApi.GetWBSApproveAccess1(USER_1, WBS_OF_ORDER, ref sErr));
        }

        /// <summary>A user and groups stored without SEC_WBS_APPROVE: the user's default defers to the groups' (GROUP_A 1, GROUP_B's default 0).</summary>
        [Fact]
        public void WbsApproveNotSetDefersToGroups()
        {
            // Users' SEC_WBS_APPROVE is not stored here, so their default defers to the groups.
            // USER_1 gets GROUP_A's 1, and MANAGER, whose only group is GROUP_B, gets that group's
            // default 0.
            Exec("UPDATE USER_GROUP_MSTR SET SEC_WBS_APPROVE = 1 WHERE GROUP_CODE = @p0", GROUP_A);
            Exec("INSERT INTO USERS_IN_GROUP (GROUP_CODE, LOGIN_NAME) VALUES (@p0, @p1)", GROUP_B, MANAGER);
            Tools oApi = ToolsAs(MANAGER);
            string sErr = "";
            Assert.Equal(1, oApi.GetOrderManageAccess1(USER_1, "SEC_WBS_APPROVE", ref sErr));
            Assert.Equal(1, oApi.GetWBSApproveAccess1(USER_1, WBS_ALONE, ref sErr));
            Assert.Equal(0, oApi.GetOrderManageAccess1(MANAGER, "SEC_WBS_APPROVE", ref sErr));
            Assert.Equal(0, oApi.GetWBSApproveAccess1(MANAGER, WBS_ALONE, ref sErr));
        }

        /// <summary>GetMasterRight1: a group grant allows; the user's own 0 denies.</summary>
        [Fact]
        public void MasterRight()
        {
            // The Checklist master's enumerator value is the MASTER_ITEM_ID for both rows.
            int iMaster = (int)Shared.Enumerators.MastersDetails.Checklist;
            Exec("INSERT INTO SEC_MASTER_USER_GRP (MASTER_ITEM_ID, USER_GROUP_ID, CAN_EDIT) VALUES (@p0, @p1, 1)", iMaster, GROUP_A);
            Exec("INSERT INTO SEC_MASTER_USER (MASTER_ITEM_ID, LOGIN_NAME, CAN_EDIT) VALUES (@p0, @p1, 0)", iMaster, USER_2);
            string sErr = "";
            Tools oApi = ToolsAs(MANAGER);
            Assert.Equal(1, oApi.GetMasterRight1(USER_1, Shared.Enumerators.MastersDetails.Checklist, Shared.Enumerators.MasterSecurity.MasterRights.Edit, ref sErr));
            Assert.Equal(0, oApi.GetMasterRight1(USER_2, Shared.Enumerators.MastersDetails.Checklist, Shared.Enumerators.MasterSecurity.MasterRights.Edit, ref sErr));
        }

        /// <summary>Level rights: document, part (part row over level row), BOM, task (one key and a list), task-edit deny list, and the labels.</summary>
        [Fact]
        public void LevelPartBomTaskRights()
        {
            // The same grant/deny pair goes into the document, BOM and task level tables and their
            // _GRP twins. Each row sets CAN_EDIT and CAN_EDIT_BOM.
            foreach (string sTable in new[] { "SEC_LEVEL_DOC_USER", "SEC_LEVEL_BOM_USER", "SEC_LEVEL_TASK_USER" })
            {
                Exec("INSERT INTO " + sTable + "_GRP (GENO_KEY, USER_GROUP_ID, CAN_EDIT, CAN_EDIT_BOM) VALUES (@p0, @p1, 1, 1)", GENO, GROUP_A);
                Exec("INSERT INTO " + sTable + " (GENO_KEY, LOGIN_NAME, CAN_EDIT, CAN_EDIT_BOM) VALUES (@p0, @p1, 0, 0)", GENO, USER_2);
            }
            Exec("INSERT INTO PART_MASTER (PART_ID, GENO_KEY) VALUES (@p0, @p1)", PART, GENO);
            // Part rows take priority over level rows. USER_2's part row 0 beats its level-part
            // row 1 on the next line, and USER_1's part row 1 grants.
            Exec("INSERT INTO SEC_OBJECT_PART_USER (PART_ID, LOGIN_NAME, CAN_EDIT) VALUES (@p0, @p1, 1), (@p0, @p2, 0)", PART, USER_1, USER_2);
            Exec("INSERT INTO SEC_LEVEL_PART_USER (GENO_KEY, LOGIN_NAME, CAN_EDIT) VALUES (@p0, @p1, 1)", GENO, USER_2);
            Tools oApi = ToolsAs(MANAGER);
            string sErr = "";
            foreach (string sLogin in new[] { USER_1, USER_2 })
            {
                // USER_1 is expected to get 1 and USER_2 to get 0 from every level check on GENO.
                int iWant = sLogin == USER_1 ? 1 : 0;
                Assert.Equal(iWant, oApi.GetDocAccessGenealogy1(sLogin, GENO, LS.DocumentRights.Edit, ref sErr));
                Assert.Equal(iWant, oApi.GetGenealogyAccess1(sLogin, GENO, LS.DocumentRights.Edit, ref sErr));
                Assert.Equal(iWant, oApi.GetPartAccess1(sLogin, GENO, LS.PartRights.Edit, ref sErr));
                Assert.Equal(iWant, oApi.GetBOMAccess1(sLogin, GENO, LS.BOMRights.Edit, ref sErr));
                Assert.Equal(iWant, oApi.GetTaskAccess1(sLogin, GENO, LS.TaskRights.Edit, ref sErr));
            }
            // GENO_2 has no task rows at this point, and GetTaskAccess1 is expected to return 2
            // for it.
            Assert.Equal(2, oApi.GetTaskAccess1(USER_1, GENO_2, LS.TaskRights.Edit, ref sErr));

            // The key lists: USER_2's own 0 on GENO; on GENO_2 a NULL user value defers to the groups' 0.
            Exec("INSERT INTO SEC_LEVEL_TASK_USER_GRP (GENO_KEY, USER_GROUP_ID, CAN_EDIT) VALUES (@p0, @p1, 0)", GENO_2, GROUP_A);
            // Both user rows leave CAN_EDIT NULL, so on GENO_2 they defer to GROUP_A's 0 from the
            // line above.
            Exec("INSERT INTO SEC_LEVEL_TASK_USER (GENO_KEY, LOGIN_NAME) VALUES (@p0, @p1), (@p0, @p2)", GENO_2, USER_1, USER_2);
            DataSet oDsDenied = null;
            // The key-list overload returns 1 and fills oDsDenied with both keys: GENO through
            // USER_2's own 0, and GENO_2 through the group's 0.
            Assert.Equal(1, oApi.GetTaskAccess1(USER_2, GENO + "," + GENO_2, LS.TaskRights.Edit, ref sErr, ref oDsDenied));
            Assert.Equal(2, oDsDenied.Tables[0].Rows.Count);

            // GetTaskEditDenyGenealogy reads the CreateFrom column for CreateFrom (not CreateSpecial's).
            Exec("INSERT INTO SEC_GENEALOGY_USER (GENO_KEY, OBJECT_TYPE, LOGIN_NAME, CAN_CREATE_FROM, CAN_CREATE_SPECIAL) VALUES (@p0, 1, @p1, 0, 1), (@p2, 1, @p1, 1, 0)", GENO, USER_1, GENO_2);
            // The list ends with a comma and is still read as two keys. USER_1's CreateFrom is 0
            // on GENO and 1 on GENO_2, so only GENO is denied.
            Assert.Equal(1, oApi.GetTaskEditDenyGenealogy(USER_1, GENO + "," + GENO_2 + ",", CSecurity.SecurityAccess.CreateFrom, ref oDsDenied, ref sErr));
            Assert.Single(oDsDenied.Tables[0].Rows);
            Assert.Equal(GENO, Convert.ToInt32(oDsDenied.Tables[0].Rows[0]["GENO_KEY"]));
            // A key left to the groups (2) is not denied when two groups grant it.
            Exec("UPDATE SEC_GENEALOGY_USER SET CAN_CREATE_FROM = 2 WHERE GENO_KEY = @p0", GENO_2);
            // USER_1 joins GROUP_B, and the next line grants CreateFrom on GENO_2 to both of
            // USER_1's groups.
            Exec("INSERT INTO USERS_IN_GROUP (GROUP_CODE, LOGIN_NAME) VALUES (@p0, @p1)", GROUP_B, USER_1);
            Exec("INSERT INTO SEC_GENEALOGY_USER_GRP (GENO_KEY, OBJECT_TYPE, USER_GROUP_ID, CAN_CREATE_FROM) VALUES (@p0, 1, @p1, 1), (@p0, 1, @p2, 1)", GENO_2, GROUP_A, GROUP_B);
            // A single key passed as a plain string: with both groups granting, nothing is denied.
            Assert.Equal(1, oApi.GetTaskEditDenyGenealogy(USER_1, GENO_2.ToString(), CSecurity.SecurityAccess.CreateFrom, ref oDsDenied, ref sErr));
            Assert.Empty(oDsDenied.Tables[0].Rows);

            string sLabel = "";
            // Documentsecurity writes the display label into the ref string. The two calls cover a
            // one-word label and a two-word label.
            oApi.Documentsecurity(LS.DocumentRights.Add, ref sLabel); Assert.Equal("Add", sLabel);
            oApi.Documentsecurity(LS.DocumentRights.VIEWORIGINAL, ref sLabel); Assert.Equal("View Original", sLabel);
        }

        /// <summary>
        /// GetUserManageRight: Edit on the users object gives the super right; otherwise the scope
        /// is the USER_GROUP_ACCESS groups, partial (2) for a target in them, 0 for one outside.
        /// </summary>
        [Fact]
        public void UserManagementScope()
        {
            // MANAGER may manage GROUP_B, USER_1 joins GROUP_B, and USER_1 holds edit on module
            // 122.
            Exec("INSERT INTO USER_GROUP_ACCESS (LOGIN_NAME, GROUP_CODE) VALUES (@p0, @p1)", MANAGER, GROUP_B);
            Exec("INSERT INTO USERS_IN_GROUP (GROUP_CODE, LOGIN_NAME) VALUES (@p0, @p1)", GROUP_B, USER_1);
            Exec("INSERT INTO SEC_MODULE_USER (LOGIN_NAME, MODULE_ID, CAN_EDIT) VALUES (@p0, 122, 1)", USER_1);
            int iSuper = -1; DataTable oDtGroups = null; string sErr = "";
            // With USER_1 calling and an empty target login, edit on module 122 gives the super
            // right: iSuper comes back 1.
            Assert.Equal(1, ToolsAs(USER_1).GetUserManageRight("", CSecurity.SecurityAccess.Edit, ref iSuper, ref oDtGroups, ref sErr));
            Assert.Equal(1, iSuper);

            Tools oManager = ToolsAs(MANAGER);
            // MANAGER has no module right. For USER_1, a member of GROUP_B, the scope is partial
            // (2), and the first group returned is GROUP_B.
            Assert.Equal(1, oManager.GetUserManageRight(USER_1, CSecurity.SecurityAccess.Edit, ref iSuper, ref oDtGroups, ref sErr));
            Assert.Equal(2, iSuper);
            Assert.Equal(GROUP_B, Convert.ToInt32(oDtGroups.Rows[0]["GROUP_CODE"]));
            // USER_2 is outside GROUP_B. The call still returns 1, but iSuper is 0.
            Assert.Equal(1, oManager.GetUserManageRight(USER_2, CSecurity.SecurityAccess.Edit, ref iSuper, ref oDtGroups, ref sErr));
            Assert.Equal(0, iSuper);
        }
    }
}
