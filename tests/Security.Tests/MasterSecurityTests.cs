using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using WSecurity;
using static Security.Tests.TestSupport;

namespace Security.Tests
{
    /// <summary>
    /// frmMasterSecurity opened by the start command (master &lt;key&gt; &lt;parentKey&gt;) on a master
    /// tree, groups and users of its own: the group and user jobs, inherit and extend. The group
    /// grid, user grid and save reads go through WBizLogics.CAccessGateway batches.
    /// </summary>
    public class MasterSecurityTests : IDisposable
    {
        #region Test data
        private const int ROOT = 93100, ITEM = 93101, CHILD_1 = 93102, CHILD_2 = 93103, GRANDCHILD = 93104;
        private const int GROUP_1 = 93111, GROUP_2 = 93112;
        private const string USER_1 = "mst_test_u1", USER_2 = "mst_test_u2";
        #endregion

        /// <summary>The tree ROOT &gt; ITEM &gt; CHILD_1 (&gt; GRANDCHILD), CHILD_2; USER_1 in GROUP_1, USER_2 in GROUP_2.</summary>
        public MasterSecurityTests()
        {
            Dispose();
            Exec("INSERT INTO MASTER_STRUCTURE (MASTER_KEY, PARENT_MASTER_KEY, LEVEL_NUMBER, MASTER_NAME) VALUES " +
                 "(@p0, NULL, 1, 'Root'), (@p1, @p0, 2, 'Item'), (@p2, @p1, 3, 'Child 1'), (@p3, @p1, 3, 'Child 2'), (@p4, @p2, 4, 'Grandchild')",
                 ROOT, ITEM, CHILD_1, CHILD_2, GRANDCHILD);
            Exec("INSERT INTO USER_GROUP_MSTR (GROUP_CODE, GROUP_DESC) VALUES (@p0, 'Master test 1'), (@p1, 'Master test 2')", GROUP_1, GROUP_2);
            Exec("INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME, USERDISABLED) VALUES (@p0, 'Master One', 0), (@p1, 'Master Two', 0)", USER_1, USER_2);
            Exec("INSERT INTO USERS_IN_GROUP (GROUP_CODE, LOGIN_NAME) VALUES (@p0, @p2), (@p1, @p3)", GROUP_1, GROUP_2, USER_1, USER_2);
        }

        /// <summary>Removes the rows the tests made.</summary>
        public void Dispose()
        {
            Exec("DELETE FROM SEC_MASTER_USER_GRP WHERE MASTER_ITEM_ID BETWEEN @p0 AND @p1", ROOT, GRANDCHILD);
            Exec("DELETE FROM SEC_MASTER_USER WHERE MASTER_ITEM_ID BETWEEN @p0 AND @p1", ROOT, GRANDCHILD);
            Exec("DELETE FROM MASTER_STRUCTURE WHERE MASTER_KEY BETWEEN @p0 AND @p1", ROOT, GRANDCHILD);
            Exec("DELETE FROM USER_MSTR WHERE LOGIN_NAME IN (@p0, @p1)", USER_1, USER_2);
            Exec("DELETE FROM USER_GROUP_MSTR WHERE GROUP_CODE IN (@p0, @p1)", GROUP_1, GROUP_2);
        }

        /// <summary>
        /// Group tab: one group saved with all four states, read back by the screen; then both groups
        /// with only Edit set (the others, unspecified, are left as stored); nothing selected saves nothing.
        /// </summary>
        [Fact]
        public void GroupRightsAreSavedAndShown()
        {
            RunUi(() =>
            {
                frmMasterSecurity oForm = Open();
                var gv = Grid(oForm, "gvGroups");
                SelectRows(gv, "GROUP_CODE", GROUP_1);
                Box(oForm, "chkCreateUG").CheckState = CheckState.Checked;
                Box(oForm, "chkEditUG").CheckState = CheckState.Unchecked;
                Box(oForm, "chkRemoveUG").CheckState = CheckState.Indeterminate;
                Button(oForm, "btnSave").PerformClick();
                Assert.Equal("1,0,2,1", GroupRights(ITEM, GROUP_1));

                SelectRows(gv, "GROUP_CODE", GROUP_2);
                SelectRows(gv, "GROUP_CODE", GROUP_1);
                Assert.Equal(CheckState.Checked, Box(oForm, "chkCreateUG").CheckState);
                Assert.Equal(CheckState.Unchecked, Box(oForm, "chkEditUG").CheckState);

                SelectRows(gv, "GROUP_CODE", GROUP_1, GROUP_2);
                Assert.Equal(CheckState.Indeterminate, Box(oForm, "chkViewUG").CheckState);
                Box(oForm, "chkEditUG").CheckState = CheckState.Checked;
                Button(oForm, "btnSave").PerformClick();
                Assert.Equal("1,1,2,1", GroupRights(ITEM, GROUP_1));
                Assert.Equal(",1,,1", GroupRights(ITEM, GROUP_2));

                SelectRows(gv, "GROUP_CODE");
                Box(oForm, "chkCreateUG").CheckState = CheckState.Unchecked;
                Button(oForm, "btnSave").PerformClick();
                Assert.Equal("1,1,2,1", GroupRights(ITEM, GROUP_1));
                Assert.Empty(Messages);
                oForm.Close();
            });
        }

        /// <summary>
        /// User tab: the first group of the filter lists only its members; a user with nothing
        /// stored shows Indeterminate; the rights set are saved by OK, which closes.
        /// </summary>
        [Fact]
        public void UserRightsAreSavedByOk()
        {
            RunUi(() =>
            {
                frmMasterSecurity oForm = Open();
                Field<TabControl>(oForm, "tcFunctionalSecurity").SelectedIndex = 1;
                ComboBox cbo = Field<ComboBox>(oForm, "cboUserGroup");
                var gv = Grid(oForm, "gvUsers");
                Assert.True(gv.RowCount >= 2);
                cbo.SelectedIndex = 0;
                string sFirstGroup = cbo.SelectedValue.ToString();
                long iMembers = (long)Scalar("SELECT COUNT(*) FROM USERS_IN_GROUP WHERE GROUP_CODE = @p0", int.Parse(sFirstGroup));
                Assert.Equal(iMembers, (long)gv.RowCount);

                cbo.SelectedIndex = cbo.Items.Count - 1;
                SelectRows(gv, "LOGIN_NAME", USER_2);
                Button(oForm, "btnselectU").PerformClick();
                SelectRows(gv, "LOGIN_NAME", USER_1);
                Assert.Equal(CheckState.Indeterminate, Box(oForm, "chkCreateU").CheckState);
                Box(oForm, "chkEditU").CheckState = CheckState.Checked;
                Box(oForm, "chkRemoveU").CheckState = CheckState.Unchecked;
                Button(oForm, "btnOK").PerformClick();
                Assert.Equal("2,1,0,1", Scalar("SELECT concat(CAN_ADD, ',', CAN_EDIT, ',', CAN_DELETE, ',', CAN_VIEW) FROM SEC_MASTER_USER WHERE MASTER_ITEM_ID = @p0 AND LOGIN_NAME = @p1", ITEM, USER_1));
                Assert.False(oForm.Visible);
            });
        }

        /// <summary>
        /// Inherit with both groups selected: each group gets the parent item's stored values, read
        /// by one CAccessGateway batch with a table per group.
        /// </summary>
        [Fact]
        public void InheritCopiesTheParentValuesOfEachGroup()
        {
            Exec("INSERT INTO SEC_MASTER_USER_GRP (MASTER_ITEM_ID, USER_GROUP_ID, CAN_ADD, CAN_EDIT, CAN_DELETE, CAN_VIEW) VALUES " +
                 "(@p0, @p1, 1, 0, 1, 1), (@p0, @p2, 0, 1, 0, 1)", ROOT, GROUP_1, GROUP_2);
            RunUi(() =>
            {
                frmMasterSecurity oForm = Open();
                var gv = Grid(oForm, "gvGroups");
                SelectRows(gv, "GROUP_CODE", GROUP_1, GROUP_2);
                Box(oForm, "chkInheritUG").CheckState = CheckState.Checked;
                Button(oForm, "btnSave").PerformClick();
                oForm.Close();
            });
            Assert.Equal("1,0,1,1", GroupRights(ITEM, GROUP_1));
            Assert.Equal("0,1,0,1", GroupRights(ITEM, GROUP_2));
        }

        /// <summary>Extend writes the item's values to its direct children (iLevel 0), not further down.</summary>
        [Fact]
        public void ExtendWritesTheDirectChildren()
        {
            RunUi(() =>
            {
                frmMasterSecurity oForm = Open();
                SelectRows(Grid(oForm, "gvGroups"), "GROUP_CODE", GROUP_1);
                Button(oForm, "btnDeselectUG").PerformClick();
                Box(oForm, "chkViewUG").CheckState = CheckState.Checked;
                Box(oForm, "chkExtendUG").CheckState = CheckState.Checked;
                Button(oForm, "btnSave").PerformClick();
                oForm.Close();
            });
            Assert.Equal("0,0,0,1", GroupRights(ITEM, GROUP_1));
            Assert.Equal("0,0,0,1", GroupRights(CHILD_1, GROUP_1));
            Assert.Equal("0,0,0,1", GroupRights(CHILD_2, GROUP_1));
            Assert.Null(GroupRights(GRANDCHILD, GROUP_1));
            Assert.Null(GroupRights(ROOT, GROUP_1));
        }

        #region Helpers
        /// <summary>The screen as the start command "master ITEM ROOT" makes it, shown.</summary>
        private static frmMasterSecurity Open()
        {
            Shared.Tools oTools = NewTools("admin");
            string sErr = "";
            MethodInfo oCreate = typeof(frmMasterSecurity).Assembly.GetType("WSecurity.Program").GetMethod("CreateForm");
            object[] oaArgs = { oTools, new[] { "master", ITEM.ToString(), ROOT.ToString() }, sErr };
            frmMasterSecurity oForm = (frmMasterSecurity)oCreate.Invoke(null, oaArgs);
            Show(oForm);
            return oForm;
        }

        /// <summary>"CAN_ADD,CAN_EDIT,CAN_DELETE,CAN_VIEW" stored for a group (empty = NULL), null when no row.</summary>
        private static string GroupRights(int iItem, int iGroup)
        {
            return (string)Scalar("SELECT concat(CAN_ADD, ',', CAN_EDIT, ',', CAN_DELETE, ',', CAN_VIEW) FROM SEC_MASTER_USER_GRP WHERE MASTER_ITEM_ID = @p0 AND USER_GROUP_ID = @p1", iItem, iGroup);
        }

        private static T Field<T>(Form oForm, string sName)
        {
            return (T)typeof(frmMasterSecurity).GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oForm);
        }

        private static CheckBox Box(Form oForm, string sName) => Field<CheckBox>(oForm, sName);
        private static Button Button(Form oForm, string sName) => Field<Button>(oForm, sName);
        private static DevExpress.XtraGrid.Views.Grid.GridView Grid(Form oForm, string sName) => Field<DevExpress.XtraGrid.Views.Grid.GridView>(oForm, sName);
        #endregion
    }
}
