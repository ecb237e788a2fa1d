using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using WSecurity;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// frmDocumentSecurity on the database of SECURITY_CONNECTION, driven through its own
    /// handlers: each tab's job (select a category and a group or user, change, save, read back),
    /// a non-admin login and a save with no category selected. Each test makes its own category,
    /// group and users and removes them afterwards.
    /// </summary>
    public class DocumentSecurityTests : IDisposable
    {
        #region Test data
        private const string CATEGORY = "DST_CAT";
        private const int GROUP = 3091;
        private const string MEMBER = "dst_member";
        private const string OUTSIDER = "dst_outsider";
        private const string ADMIN = "admin";

        /// <summary>The seventeen group-tab boxes.</summary>
        private static readonly string[] GROUP_BOXES = { "chkgAddDocuments", "chkgEdit", "chkgcopy", "chkgdelete", "chkgViewOriginal", "chkgViewSpector", "chkgApproveDoc", "chkApproveChangeReq", "chkgRaiseChangeReq", "chkgBypassWF", "chkgViewOldRevision", "chkgsendScanReq", "chkSendPrintReq", "chkHandleScanReq", "chkgHandlePrintReq", "chkMaketrans", "chkgCancelCheckout" };
        /// <summary>The seventeen user-tab boxes.</summary>
        private static readonly string[] USER_BOXES = { "chkAddDoc", "chkEdit", "chkCopy", "chkDelete", "chkViewOriginal", "chkViewSpector", "chkApproveDoc", "chkChangeReq", "chkRaiseChangeReq", "chkBypassWF", "chkOldRevision", "chkSendScan", "chkSendPrint", "chkHandleScanRequest", "chkhandleprintrequest", "chkmaketransmittal", "chkCancelCheckout" };
        #endregion

        /// <summary>Stores a category, a group with MEMBER in it, and OUTSIDER in no group.</summary>
        public DocumentSecurityTests()
        {
            CleanUp();
            TestSupport.Exec("INSERT INTO DOC_CATE_MSTR (CATE_CODE, CATE_DESC) VALUES (@p0, 'Doc test category')", CATEGORY);
            TestSupport.Exec("INSERT INTO USER_GROUP_MSTR (GROUP_CODE, GROUP_DESC) VALUES (@p0, 'Doc test group')", GROUP);
            TestSupport.Exec("INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME, USERDISABLED) VALUES (@p0, 'Doc Member', 0), (@p1, 'Doc Outsider', 0)", MEMBER, OUTSIDER);
            TestSupport.Exec("INSERT INTO USERS_IN_GROUP (GROUP_CODE, LOGIN_NAME) VALUES (@p0, @p1)", GROUP, MEMBER);
        }

        /// <summary>Removes the rows the test made.</summary>
        public void Dispose()
        {
            CleanUp();
        }

        /// <summary>
        /// Group tab: no stored row shows all Indeterminate; Select All, one box cleared, Save
        /// inserts; Unspecify All and Save updates; a reselect reads the row back.
        /// </summary>
        [Fact]
        public void GroupTabSavesAndReadsBack()
        {
            TestSupport.RunUi(() =>
            {
                frmDocumentSecurity oForm = Open(ADMIN);
                Pick(oForm, "xtlDocCategory", CATEGORY);
                Pick(oForm, "xtlUserGroup", GROUP);
                Assert.Equal(new[] { CheckState.Indeterminate }, States(oForm, GROUP_BOXES));

                Click(oForm, "btnSelect_Click");
                Box(oForm, "chkgEdit").CheckState = CheckState.Unchecked;
                Click(oForm, "btnSaveRight_Click");
                Assert.Equal(1, Right("SEC_DOC_UG", "DOC_ADD"));
                Assert.Equal(0, Right("SEC_DOC_UG", "DOC_EDIT"));

                Click(oForm, "btnunSpecified_Click");
                Box(oForm, "chkgcopy").CheckState = CheckState.Checked;
                Click(oForm, "btnSaveRight_Click");
                Assert.Equal(2, Right("SEC_DOC_UG", "DOC_ADD"));

                Click(oForm, "btnDeselect_Click");
                Pick(oForm, "xtlUserGroup", GROUP);
                Assert.Equal(CheckState.Checked, Box(oForm, "chkgcopy").CheckState);
                Assert.Equal(CheckState.Indeterminate, Box(oForm, "chkgEdit").CheckState);
                oForm.Close();
            });
            Assert.Empty(TestSupport.Messages);
            Assert.Equal(ADMIN, TestSupport.Scalar("SELECT LAST_EDITED_BY FROM SEC_DOC_UG WHERE USER_GROUP_ID = @p0", GROUP));
        }

        /// <summary>
        /// User tab: the group filter lists only the members; Select All, Save User Rights inserts;
        /// Unspecify All and Save updates; a reselect reads the row back.
        /// </summary>
        [Fact]
        public void UserTabSavesAndReadsBack()
        {
            TestSupport.RunUi(() =>
            {
                frmDocumentSecurity oForm = Open(ADMIN);
                Get<TabControl>(oForm, "tcSecurity").SelectedIndex = 1;
                Get<ComboBox>(oForm, "cboUserGroup").SelectedValue = GROUP;
                Click(oForm, "btnFilter_Click");
                TreeList xtlUser = Get<TreeList>(oForm, "xtlUser");
                Assert.Equal(1, xtlUser.Nodes.Count);
                Assert.Equal("List Of User Names (Filtered)", Get<GroupBox>(oForm, "gboUser").Text);

                Pick(oForm, "xtlDocCat", CATEGORY);
                Pick(oForm, "xtlUser", MEMBER);
                Assert.Equal(new[] { CheckState.Indeterminate }, States(oForm, USER_BOXES));

                Click(oForm, "btnselectall_Click");
                Assert.Equal(new[] { CheckState.Checked }, States(oForm, USER_BOXES));
                Box(oForm, "chkEdit").CheckState = CheckState.Unchecked;
                Click(oForm, "btnsaveUser_Click");
                Assert.Equal(1, Right("SEC_DOC_UN", "DOC_ADD"));
                Assert.Equal(0, Right("SEC_DOC_UN", "DOC_EDIT"));

                Click(oForm, "btnunSP_Click");
                Assert.Equal(new[] { CheckState.Indeterminate }, States(oForm, USER_BOXES));
                Box(oForm, "chkDelete").CheckState = CheckState.Unchecked;
                Click(oForm, "btnSaveRight_Click");
                Assert.Equal(2, Right("SEC_DOC_UN", "DOC_ADD"));

                Click(oForm, "btndeselectall_Click");
                Pick(oForm, "xtlUser", MEMBER);
                Assert.Equal(CheckState.Unchecked, Box(oForm, "chkDelete").CheckState);
                Assert.Equal(CheckState.Indeterminate, Box(oForm, "chkEdit").CheckState);
                oForm.Close();
            });
            Assert.Empty(TestSupport.Messages);
        }

        /// <summary>A login without admin access browses the lists with the save buttons disabled.</summary>
        [Fact]
        public void NonAdminCannotSave()
        {
            TestSupport.RunUi(() =>
            {
                frmDocumentSecurity oForm = Open(OUTSIDER);
                Assert.NotNull(TestSupport.NodeOf(Get<TreeList>(oForm, "xtlDocCategory"), "CATE_CODE", CATEGORY));
                Assert.NotNull(TestSupport.NodeOf(Get<TreeList>(oForm, "xtlUserGroup"), "GROUP_CODE", GROUP));
                Assert.False(Get<Button>(oForm, "btnSaveRight").Enabled);
                Assert.False(Get<Button>(oForm, "btnsaveUser").Enabled);
                oForm.Close();
            });
        }

        /// <summary>With no category selected a save shows nothing and writes nothing.</summary>
        [Fact]
        public void SaveWithoutCategoryWritesNothing()
        {
            TestSupport.RunUi(() =>
            {
                frmDocumentSecurity oForm = Open(ADMIN);
                Pick(oForm, "xtlUserGroup", GROUP);
                Get<TreeList>(oForm, "xtlDocCategory").Selection.Clear();
                Click(oForm, "btnSelect_Click");
                Click(oForm, "btnSaveRight_Click");
                oForm.Close();
            });
            Assert.Empty(TestSupport.Messages);
            Assert.Equal(0L, TestSupport.Scalar("SELECT COUNT(*) FROM SEC_DOC_UG WHERE USER_GROUP_ID = @p0", GROUP));
        }

        #region Helpers
        /// <summary>Opens the screen for the login as the start command does, so Load runs.</summary>
        private static frmDocumentSecurity Open(string sLogin)
        {
            Shared.Tools oTools = TestSupport.NewTools(sLogin);
            frmDocumentSecurity oForm = new frmDocumentSecurity(ref oTools);
            TestSupport.Show(oForm);
            return oForm;
        }

        private static T Get<T>(Form oForm, string sField) =>
            (T)typeof(frmDocumentSecurity).GetField(sField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oForm);

        private static CheckBox Box(Form oForm, string sName) => Get<CheckBox>(oForm, sName);

        private static CheckState[] States(Form oForm, string[] saNames) =>
            saNames.Select(s => Box(oForm, s).CheckState).Distinct().ToArray();

        /// <summary>Runs one of the form's event handlers.</summary>
        private static void Click(Form oForm, string sHandler) =>
            typeof(frmDocumentSecurity).GetMethod(sHandler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(oForm, new object[] { null, EventArgs.Empty });

        /// <summary>Focuses the node with the key and runs the list's Click handler, as a mouse click does.</summary>
        private static void Pick(Form oForm, string sTree, object oKey)
        {
            TreeList xtl = Get<TreeList>(oForm, sTree);
            string sField = sTree == "xtlUserGroup" ? "GROUP_CODE" : sTree == "xtlUser" ? "LOGIN_NAME" : "CATE_CODE";
            xtl.FocusedNode = TestSupport.NodeOf(xtl, sField, oKey);
            Click(oForm, sTree + "_Click");
        }

        /// <summary>A stored right of the test's row in SEC_DOC_UG or SEC_DOC_UN.</summary>
        private static int Right(string sTable, string sColumn) => Convert.ToInt32(TestSupport.Scalar(sTable == "SEC_DOC_UG"
            ? "SELECT " + sColumn + " FROM SEC_DOC_UG WHERE DOC_CATE_CODE = @p0 AND USER_GROUP_ID = @p1"
            : "SELECT " + sColumn + " FROM SEC_DOC_UN WHERE CATE_CODE = @p0 AND LOGIN_NAME = @p2", CATEGORY, GROUP, MEMBER));

        private static void CleanUp()
        {
            TestSupport.Exec("DELETE FROM SEC_DOC_UG WHERE DOC_CATE_CODE = @p0", CATEGORY);
            TestSupport.Exec("DELETE FROM SEC_DOC_UN WHERE CATE_CODE = @p0", CATEGORY);
            TestSupport.Exec("DELETE FROM DOC_CATE_MSTR WHERE CATE_CODE = @p0", CATEGORY);
            TestSupport.Exec("DELETE FROM USER_MSTR WHERE LOGIN_NAME IN (@p0, @p1)", MEMBER, OUTSIDER);
            TestSupport.Exec("DELETE FROM USER_GROUP_MSTR WHERE GROUP_CODE = @p0", GROUP);
        }
        #endregion
    }
}
