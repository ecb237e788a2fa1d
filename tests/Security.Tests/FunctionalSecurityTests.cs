using System;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using WSecurity;
using Xunit;
using static Security.Tests.TestSupport;

namespace Security.Tests
{
    /// <summary>
    /// frmFunctionalSecurity's two jobs as the program starts them, driven through the form's own
    /// trees, boxes and buttons: group rights (tab 0) and user rights (tab 1) are shown, changed,
    /// saved and read back; several selected show Indeterminate and save as unspecified (2); a
    /// save with nothing selected writes nothing.
    /// </summary>
    public class FunctionalSecurityTests : IDisposable
    {
        private const int GROUP_A = 30711, GROUP_B = 30712;
        private const string USER_1 = "fs_test_u1", USER_2 = "fs_test_u2", USER_3 = "fs_test_u3";
        private const string WBS = "6", TIMESHEET = "14", REPORT = "16", RISK = "72", WORKFLOW = "12", SUBMITTAL = "39", TRANSMITTAL = "13", DEFECTS = "68", FILE_MANAGER = "65";

        /// <summary>Two groups, three users: USER_1 and USER_2 in GROUP_A.</summary>
        public FunctionalSecurityTests()
        {
            Dispose();
            Exec("INSERT INTO USER_GROUP_MSTR (GROUP_CODE, GROUP_DESC) VALUES (@p0, 'Func test A'), (@p1, 'Func test B')", GROUP_A, GROUP_B);
            Exec("INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME, USERDISABLED) VALUES (@p0, 'Func One', 0), (@p1, 'Func Two', 0), (@p2, 'Other Three', 0)", USER_1, USER_2, USER_3);
            Exec("INSERT INTO USERS_IN_GROUP (GROUP_CODE, LOGIN_NAME) VALUES (@p0, @p1), (@p0, @p2)", GROUP_A, USER_1, USER_2);
        }

        /// <summary>Removes the rows the tests made.</summary>
        public void Dispose()
        {
            Exec("DELETE FROM SEC_MODULE_USER_GRP WHERE USER_GROUP_ID IN (@p0, @p1)", GROUP_A, GROUP_B);
            Exec("DELETE FROM SEC_MODULE_USER WHERE LOGIN_NAME IN (@p0, @p1, @p2)", USER_1, USER_2, USER_3);
            Exec("DELETE FROM USERS_IN_GROUP WHERE GROUP_CODE IN (@p0, @p1)", GROUP_A, GROUP_B);
            Exec("DELETE FROM USER_MSTR WHERE LOGIN_NAME IN (@p0, @p1, @p2)", USER_1, USER_2, USER_3);
            Exec("DELETE FROM USER_GROUP_MSTR WHERE GROUP_CODE IN (@p0, @p1)", GROUP_A, GROUP_B);
        }

        #region Helpers
        /// <summary>Opens the screen for the admin login (Load works out admin access) and runs oTest on it.</summary>
        private static void OnScreen(Action<frmFunctionalSecurity> oTest)
        {
            RunUi(() =>
            {
                Shared.Tools oTools = NewTools("admin");
                frmFunctionalSecurity oForm = new frmFunctionalSecurity(ref oTools);
                Show(oForm);
                try { oTest(oForm); }
                finally { oForm.Close(); }
            });
        }

        private static T F<T>(Form oForm, string sName) =>
            (T)typeof(frmFunctionalSecurity).GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oForm);

        private static CheckState Box(Form oForm, string sName) => F<CheckBox>(oForm, sName).CheckState;

        private static void Set(Form oForm, string sName, CheckState eState) => F<CheckBox>(oForm, sName).CheckState = eState;

        /// <summary>Focuses (and so selects) the node of the tree whose sField is oValue.</summary>
        private static void Pick(Form oForm, string sTree, string sField, object oValue)
        {
            TreeList xtl = F<TreeList>(oForm, sTree);
            xtl.FocusedNode = NodeOf(xtl, sField, oValue);
        }

        /// <summary>Selects all the given nodes of the tree, as a ctrl-click would.</summary>
        private static void PickAlso(Form oForm, string sTree, string sField, params object[] oaValues)
        {
            TreeList xtl = F<TreeList>(oForm, sTree);
            foreach (object oValue in oaValues) xtl.Selection.Add(NodeOf(xtl, sField, oValue));
        }

        private static void UserTab(Form oForm) => F<TabControl>(oForm, "tcFunctionalSecurity").SelectedIndex = 1;

        private static string Rights(string sTable, string sKey, object oKey, int iModule) =>
            (string)Scalar("SELECT CAN_ADD::text || CAN_EDIT::text || CAN_DELETE::text FROM " + sTable + " WHERE " + sKey + " = @p0 AND MODULE_ID = @p1", oKey, iModule);
        #endregion

        /// <summary>Group tab: a group with nothing stored shows unspecified; set, Save, reselect shows what was saved.</summary>
        [Fact]
        public void GroupRightsAreShownSavedAndReadBack()
        {
            OnScreen(oForm =>
            {
                Pick(oForm, "xtlUserGroups", "GROUP_CODE", GROUP_A);
                Pick(oForm, "xtlListOfFunctions", "FUNC_ID", WBS);
                Assert.Equal(CheckState.Indeterminate, Box(oForm, "chkCreate"));
                Set(oForm, "chkCreate", CheckState.Checked);
                Set(oForm, "chkMaintain", CheckState.Unchecked);
                F<Button>(oForm, "btnSaveGrp").PerformClick();

                Pick(oForm, "xtlUserGroups", "GROUP_CODE", GROUP_B);
                Assert.Equal(CheckState.Indeterminate, Box(oForm, "chkCreate"));
                Pick(oForm, "xtlUserGroups", "GROUP_CODE", GROUP_A);
                Assert.Equal(CheckState.Checked, Box(oForm, "chkCreate"));
                Assert.Equal(CheckState.Unchecked, Box(oForm, "chkMaintain"));
                Assert.Empty(Messages);
            });
            Assert.Equal("102", Rights("SEC_MODULE_USER_GRP", "USER_GROUP_ID", GROUP_A, 6));
        }

        /// <summary>
        /// User tab: the group filter and look-for narrow the list; the one save button shown
        /// writes through the service and a reselect shows it, on WBS, Report and Risk. The group
        /// tab showing TimeSheet must not bring its Create-Maintain rule to the user tab's WBS.
        /// </summary>
        [Fact]
        public void UserRightsAreFilteredShownSavedAndReadBack()
        {
            OnScreen(oForm =>
            {
                Pick(oForm, "xtlListOfFunctions", "FUNC_ID", TIMESHEET);
                UserTab(oForm);
                TreeList xtlUser = F<TreeList>(oForm, "xtlUser");
                Assert.Contains(xtlUser.Nodes, oNode => oNode["LOGIN_NAME"].ToString() == USER_3);
                F<ComboBox>(oForm, "cboUserGroup").SelectedValue = GROUP_A;
                Assert.Equal(2, xtlUser.Nodes.Count);
                F<TextBox>(oForm, "txtLookForNames").Text = "Func O";
                Assert.Equal(1, xtlUser.Nodes.Count);

                Pick(oForm, "xtlUser", "LOGIN_NAME", USER_1);
                Pick(oForm, "xtlFunction", "FUNC_ID", WBS);
                Assert.Equal(CheckState.Indeterminate, Box(oForm, "chkUCreate"));
                Set(oForm, "chkUMaintain", CheckState.Unchecked);
                Set(oForm, "chkUCreate", CheckState.Checked);
                Assert.False(F<Button>(oForm, "btnsaveUsr").Visible);
                Assert.Equal("Save Rights", F<Button>(oForm, "btnSaveGrp").Text);
                F<Button>(oForm, "btnSaveGrp").PerformClick();
                Pick(oForm, "xtlFunction", "FUNC_ID", REPORT);
                Set(oForm, "chkURemove", CheckState.Checked);
                F<Button>(oForm, "btnSaveGrp").PerformClick();
                Pick(oForm, "xtlFunction", "FUNC_ID", RISK);
                Set(oForm, "chkUManageRisk", CheckState.Checked);
                F<Button>(oForm, "btnSaveGrp").PerformClick();

                F<TextBox>(oForm, "txtLookForNames").Text = "";
                Pick(oForm, "xtlUser", "LOGIN_NAME", USER_2);
                Pick(oForm, "xtlUser", "LOGIN_NAME", USER_1);
                Assert.Equal(CheckState.Checked, Box(oForm, "chkUManageRisk"));
                Pick(oForm, "xtlFunction", "FUNC_ID", REPORT);
                Assert.Equal(CheckState.Checked, Box(oForm, "chkURemove"));
                Pick(oForm, "xtlFunction", "FUNC_ID", WBS);
                Assert.Equal(CheckState.Checked, Box(oForm, "chkUCreate"));
                Assert.Equal(CheckState.Unchecked, Box(oForm, "chkUMaintain"));
                Pick(oForm, "xtlFunction", "FUNC_ID", TIMESHEET);
                Assert.False(F<CheckBox>(oForm, "chkUAdministerTimelogs").Visible);
                Set(oForm, "chkUreassignresources", CheckState.Checked);
                F<Button>(oForm, "btnSaveGrp").PerformClick();
                Assert.Empty(Messages);
            });
            Assert.Equal("102", Rights("SEC_MODULE_USER", "LOGIN_NAME", USER_1, 6));
            Assert.Equal("1", Scalar("SELECT CAN_EDIT::text FROM SEC_MODULE_USER WHERE LOGIN_NAME = @p0 AND MODULE_ID = 72", USER_1));
            Assert.Equal("1", Scalar("SELECT CAN_ADMIN_TIME_LOGS::text FROM SEC_MODULE_USER WHERE LOGIN_NAME = @p0 AND MODULE_ID = 14", USER_1));
        }

        /// <summary>
        /// A function focused in the group list takes its module from that list, not from the
        /// user tab's; a function without a module of its own gives back the opener's (none here),
        /// so on the user tab TimeSheet's Create-Maintain rule does not carry over to Risk.
        /// </summary>
        [Fact]
        public void FunctionFocusSetsItsOwnModule()
        {
            OnScreen(oForm =>
            {
                UserTab(oForm);
                Pick(oForm, "xtlFunction", "FUNC_ID", WBS);
                F<TabControl>(oForm, "tcFunctionalSecurity").SelectedIndex = 0;
                Pick(oForm, "xtlListOfFunctions", "FUNC_ID", TIMESHEET);
                Assert.Equal(Shared.NucleusEnumerators.Nucleus_Objects.SystemSetup, oForm.eMoudule);
                Pick(oForm, "xtlListOfFunctions", "FUNC_ID", RISK);
                Assert.Equal(Shared.NucleusEnumerators.Nucleus_Objects.None, oForm.eMoudule);

                UserTab(oForm);
                Pick(oForm, "xtlUser", "LOGIN_NAME", USER_1);
                Pick(oForm, "xtlFunction", "FUNC_ID", TIMESHEET);
                Pick(oForm, "xtlFunction", "FUNC_ID", RISK);
                Set(oForm, "chkUMaintain", CheckState.Unchecked);
                Set(oForm, "chkUCreate", CheckState.Checked);
                Assert.Equal(CheckState.Unchecked, Box(oForm, "chkUMaintain"));
            });
        }

        /// <summary>
        /// Several groups or users selected show Indeterminate whatever one of them holds, and Save
        /// cannot run until a box is set, also on a function whose box has no save rule (Risk);
        /// boxes left Indeterminate are saved as unspecified (2).
        /// </summary>
        [Fact]
        public void SeveralSelectedShowAndSaveUnspecified()
        {
            Exec("INSERT INTO SEC_MODULE_USER_GRP (USER_GROUP_ID, MODULE_ID, CAN_ADD, CAN_EDIT) VALUES (@p0, 6, 1, 1)", GROUP_A);
            OnScreen(oForm =>
            {
                Pick(oForm, "xtlListOfFunctions", "FUNC_ID", WBS);
                Pick(oForm, "xtlUserGroups", "GROUP_CODE", GROUP_A);
                Assert.Equal(CheckState.Checked, Box(oForm, "chkMaintain"));
                PickAlso(oForm, "xtlUserGroups", "GROUP_CODE", GROUP_B);
                Assert.Equal(CheckState.Indeterminate, Box(oForm, "chkMaintain"));
                Assert.False(F<Button>(oForm, "btnSaveGrp").Enabled);
                Set(oForm, "chkRemove", CheckState.Unchecked);
                F<Button>(oForm, "btnSaveGrp").PerformClick();
                Pick(oForm, "xtlListOfFunctions", "FUNC_ID", RISK);
                Set(oForm, "chkManageRisk", CheckState.Checked);
                Assert.True(F<Button>(oForm, "btnSaveGrp").Enabled);
                F<Button>(oForm, "btnSaveGrp").PerformClick();

                UserTab(oForm);
                Pick(oForm, "xtlFunction", "FUNC_ID", WBS);
                Pick(oForm, "xtlUser", "LOGIN_NAME", USER_1);
                PickAlso(oForm, "xtlUser", "LOGIN_NAME", USER_3);
                Assert.Equal(CheckState.Indeterminate, Box(oForm, "chkUCreate"));
                Set(oForm, "chkUCreate", CheckState.Checked);
                F<Button>(oForm, "btnSaveGrp").PerformClick();
                Pick(oForm, "xtlFunction", "FUNC_ID", RISK);
                Set(oForm, "chkUManageRisk", CheckState.Checked);
                F<Button>(oForm, "btnSaveGrp").PerformClick();
            });
            Assert.Equal("220", Rights("SEC_MODULE_USER_GRP", "USER_GROUP_ID", GROUP_A, 6));
            Assert.Equal("220", Rights("SEC_MODULE_USER_GRP", "USER_GROUP_ID", GROUP_B, 6));
            Assert.Equal(2L, Scalar("SELECT count(*) FROM SEC_MODULE_USER_GRP WHERE USER_GROUP_ID IN (@p0, @p1) AND MODULE_ID = 72 AND CAN_EDIT = 1", GROUP_A, GROUP_B));
            Assert.Equal("122", Rights("SEC_MODULE_USER", "LOGIN_NAME", USER_1, 6));
            Assert.Equal("122", Rights("SEC_MODULE_USER", "LOGIN_NAME", USER_3, 6));
            Assert.Equal(2L, Scalar("SELECT count(*) FROM SEC_MODULE_USER WHERE LOGIN_NAME IN (@p0, @p1) AND MODULE_ID = 72 AND CAN_EDIT = 1", USER_1, USER_3));
        }

        /// <summary>With no group or no user listed (look-for matches none), the save shows nothing and writes nothing.</summary>
        [Fact]
        public void SaveWithNothingSelectedWritesNothing()
        {
            object oRows = Scalar("SELECT (SELECT count(*) FROM SEC_MODULE_USER_GRP) + (SELECT count(*) FROM SEC_MODULE_USER)");
            OnScreen(oForm =>
            {
                F<TextBox>(oForm, "txtGroupLookFor").Text = "zzz";
                F<Button>(oForm, "btnSaveGrp").PerformClick();
                UserTab(oForm);
                F<TextBox>(oForm, "txtLookForNames").Text = "zzz";
                F<Button>(oForm, "btnSaveGrp").PerformClick();
            });
            Assert.Empty(Messages);
            Assert.Equal(oRows, Scalar("SELECT (SELECT count(*) FROM SEC_MODULE_USER_GRP) + (SELECT count(*) FROM SEC_MODULE_USER)"));
        }

        /// <summary>
        /// Group tab: a function's caption or box does not carry over to the next function, and
        /// Risk and Defects and NCR hide Maintain under their own rows. User tab: Select All on
        /// File Manager shows and ticks its file rights.
        /// </summary>
        [Fact]
        public void EachFunctionShowsItsOwnBoxes()
        {
            OnScreen(oForm =>
            {
                Pick(oForm, "xtlUserGroups", "GROUP_CODE", GROUP_A);
                Pick(oForm, "xtlListOfFunctions", "FUNC_ID", WORKFLOW);
                Pick(oForm, "xtlListOfFunctions", "FUNC_ID", SUBMITTAL);
                Assert.Equal("Remove", F<CheckBox>(oForm, "chkRemove").Text);
                Pick(oForm, "xtlListOfFunctions", "FUNC_ID", DEFECTS);
                Assert.False(F<CheckBox>(oForm, "chkMaintain").Visible);
                Pick(oForm, "xtlListOfFunctions", "FUNC_ID", RISK);
                Assert.False(F<CheckBox>(oForm, "chkMaintain").Visible);
                Pick(oForm, "xtlListOfFunctions", "FUNC_ID", TRANSMITTAL);
                Assert.False(F<CheckBox>(oForm, "chkManageRisk").Visible);

                UserTab(oForm);
                Pick(oForm, "xtlUser", "LOGIN_NAME", USER_1);
                Pick(oForm, "xtlFunction", "FUNC_ID", FILE_MANAGER);
                F<Button>(oForm, "btnselectall").PerformClick();
                Assert.True(F<CheckBox>(oForm, "chkUReplace").Visible);
                Assert.Equal(CheckState.Checked, Box(oForm, "chkUReplace"));
            });
        }
    }
}
