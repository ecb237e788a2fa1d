using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using WSecurity;

namespace Security.Tests
{
    /// <summary>
    /// The security status report from frmSelectionWindow. Groups or users are ticked on
    /// the screen, Generate Report runs GET_SECURITY_STATUS / GET_MASTER_SECURITY_REPORT on the
    /// rights stored here, and the rows frmSecStatusReport opens with are checked (tri-state 1/0/2).
    /// </summary>
    public class SecurityReportTests : IDisposable
    {
        #region Test data
        private const int GROUP_A = 91101;
        private const int GROUP_B = 91102;
        private const string USER_1 = "rep_test_u1";
        private const string USER_2 = "rep_test_u2";
        /// <summary>Genealogy node and object type (Documents) of the status report.</summary>
        private const int NODE = 91150;
        private const int OBJECT_TYPE = 15;
        #endregion

        /// <summary>
        /// Two groups, USER_1 in GROUP_A, USER_2 in none; rights on NODE for both groups and
        /// USER_1, and on master items 21 (GROUP_A) and 22 (USER_1).
        /// </summary>
        public SecurityReportTests()
        {
            CleanUp();
            TestSupport.Exec("INSERT INTO USER_GROUP_MSTR (GROUP_CODE, GROUP_DESC) VALUES (@p0, 'Report A'), (@p1, 'Report B')", GROUP_A, GROUP_B);
            TestSupport.Exec("INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME) VALUES (@p0, 'Report One'), (@p1, 'Report Two')", USER_1, USER_2);
            TestSupport.Exec("INSERT INTO USERS_IN_GROUP (GROUP_CODE, LOGIN_NAME) VALUES (@p0, @p1)", GROUP_A, USER_1);
            TestSupport.Exec("INSERT INTO SEC_GENEALOGY_USER_GRP (GENO_KEY, OBJECT_TYPE, USER_GROUP_ID, CAN_ADD, CAN_EDIT) VALUES (@p0, @p1, @p2, 1, 0), (@p0, @p1, @p3, NULL, 1)", NODE, OBJECT_TYPE, GROUP_A, GROUP_B);
            TestSupport.Exec("INSERT INTO SEC_GENEALOGY_USER (GENO_KEY, OBJECT_TYPE, LOGIN_NAME, CAN_ADD) VALUES (@p0, @p1, @p2, 0)", NODE, OBJECT_TYPE, USER_1);
            TestSupport.Exec("INSERT INTO SEC_MASTER_USER_GRP (MASTER_ITEM_ID, USER_GROUP_ID, CAN_VIEW) VALUES (21, @p0, 1)", GROUP_A);
            TestSupport.Exec("INSERT INTO SEC_MASTER_USER (MASTER_ITEM_ID, LOGIN_NAME, CAN_EDIT) VALUES (22, @p0, 0)", USER_1);
        }

        /// <summary>Removes the rows the test made.</summary>
        public void Dispose()
        {
            CleanUp();
        }

        /// <summary>
        /// Select-all on the group tab and Generate Report: one row per group with its rights on
        /// the node; Export writes them to the file chosen in the save dialog.
        /// </summary>
        [Fact]
        public void GroupReportShowsEachGroupsRightsAndExports()
        {
            string sFile = Path.Combine(Path.GetTempPath(), "rep_test_" + Guid.NewGuid().ToString("N") + ".xls");
            DataTable oDt = Generate(OBJECT_TYPE, "", oForm => Field<CheckBox>(oForm, "chkGroupSelect").Checked = true, sFile);

            Assert.True(oDt != null, string.Join("; ", TestSupport.Messages));
            Assert.Equal(2, oDt.Rows.Count);
            Assert.Equal("Report A", oDt.Rows[0]["NAME"]);
            Assert.Equal(new object[] { 1, 0, 2 }, new[] { oDt.Rows[0]["CAN_ADD"], oDt.Rows[0]["CAN_EDIT"], oDt.Rows[0]["CAN_VIEW"] });
            Assert.Equal(new object[] { 2, 1 }, new[] { oDt.Rows[1]["CAN_ADD"], oDt.Rows[1]["CAN_EDIT"] });
            string sXls = File.ReadAllText(sFile);
            File.Delete(sFile);
            Assert.Contains("Report A", sXls);
            Assert.Contains("Report B", sXls);
        }

        /// <summary>
        /// User tab filtered to GROUP_A, select-all, Generate Report: USER_1's own rights on the node.
        /// </summary>
        [Fact]
        public void UserReportShowsTheFilteredUsersRights()
        {
            DataTable oDt = Generate(OBJECT_TYPE, "", oForm =>
            {
                Field<TabControl>(oForm, "tcFunctionalSecurity").SelectedIndex = 1;
                Field<ComboBox>(oForm, "cboUserGroup").SelectedValue = GROUP_A;
                Field<Button>(oForm, "btnFilter").PerformClick();
                Field<CheckBox>(oForm, "chkUserSelect").Checked = true;
            }, null);

            Assert.Equal(1, oDt.Rows.Count);
            Assert.Equal(USER_1, oDt.Rows[0]["NAME"]);
            Assert.Equal(new object[] { 0, 2 }, new[] { oDt.Rows[0]["CAN_ADD"], oDt.Rows[0]["CAN_EDIT"] });
        }

        /// <summary>
        /// The master report (object type Master) for a ticked group and for a ticked user: the
        /// module names replace MASTER_ID.
        /// </summary>
        [Fact]
        public void MasterReportForGroupsAndUsers()
        {
            DataTable oGroups = Generate(10, "", oForm => TickRow(oForm, "gvGroups", "GROUP_CODE", GROUP_A), null);
            DataTable oUsers = Generate(10, "", oForm =>
            {
                Field<TabControl>(oForm, "tcFunctionalSecurity").SelectedIndex = 1;
                TickRow(oForm, "gvUsers", "LOGIN_NAME", USER_1);
            }, null);

            Assert.False(oGroups.Columns.Contains("MASTER_ID"));
            Assert.Equal(new object[] { "Cause Code Master ", "Report A", 1 }, new[] { oGroups.Rows[0]["MODULE"], oGroups.Rows[0]["NAME"], oGroups.Rows[0]["CAN_VIEW"] });
            Assert.Equal(1, oUsers.Rows.Count);
            Assert.Equal(new object[] { "Change Request Narrations", 0 }, new[] { oUsers.Rows[0]["MODULE"], oUsers.Rows[0]["CAN_EDIT"] });
        }

        /// <summary>Generate with nothing ticked on either tab says so and opens no report.</summary>
        [Fact]
        public void NothingTickedShowsTheMessageAndNoReport()
        {
            Assert.Null(Generate(OBJECT_TYPE, "", oForm => { }, null));
            Assert.Contains("Please select at least one user group.", TestSupport.Messages);
            Assert.Null(Generate(OBJECT_TYPE, "", oForm => Field<TabControl>(oForm, "tcFunctionalSecurity").SelectedIndex = 1, null));
            Assert.Contains("Please select at least one user.", TestSupport.Messages);
        }

        #region Helpers
        /// <summary>
        /// Opens frmSelectionWindow as `report objectType NODE masterId` does, lets rTick tick, and
        /// clicks Generate Report. Returns the table the report window opened with (null if none);
        /// with sExportFile, Export is clicked there and the save dialog answered with that file.
        /// </summary>
        private static DataTable Generate(int iObjectType, string sMasterId, Action<Form> rTick, string sExportFile)
        {
            DataTable oDt = null;
            TestSupport.RunUi(() =>
            {
                Shared.Tools oTools = TestSupport.NewTools("admin");
                using (frmSelectionWindow oForm = new frmSelectionWindow(ref oTools, iObjectType, NODE, sMasterId, false))
                {
                    TestSupport.Show(oForm);
                    rTick(oForm);
                    Timer oTimer = new Timer { Interval = 100 };
                    oTimer.Tick += (s, e) =>
                    {
                        List<Form> lstOpen = new List<Form>();
                        foreach (Form oOpen in Application.OpenForms) lstOpen.Add(oOpen);
                        foreach (Form oOpen in lstOpen)
                        {
                            if (oOpen is frmSecStatusReport && oOpen.Visible && oDt == null)
                            {
                                oDt = Field<DataSet>(oOpen, "oDsReport").Tables[0];
                                // Outside this tick, so that the timer answers the save dialog.
                                oOpen.BeginInvoke((Action)(() =>
                                {
                                    if (sExportFile != null) Field<ToolStripButton>(oOpen, "btnExport").PerformClick();
                                    oOpen.Close();
                                }));
                            }
                            else if (oOpen.GetType().Name == "DialogForm")
                                AnswerSaveDialog(oOpen, sExportFile);
                        }
                    };
                    oTimer.Start();
                    Field<Button>(oForm, "btnGenerateReport").PerformClick();
                    oTimer.Stop();
                }
            });
            return oDt;
        }

        /// <summary>Ticks the grid row whose sKeyField is oKey.</summary>
        private static void TickRow(Form oForm, string sView, string sKeyField, object oKey)
        {
            DevExpress.XtraGrid.Views.Grid.GridView oView = Field<DevExpress.XtraGrid.Views.Grid.GridView>(oForm, sView);
            oView.GetDataRow(TestSupport.RowOf(oView, sKeyField, oKey))["SELECTED"] = 1;
        }

        /// <summary>Types the file name into Mono's save dialog and presses its Save button.</summary>
        private static void AnswerSaveDialog(Form oDialogForm, string sFile)
        {
            FieldInfo oOwner = oDialogForm.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
            FileDialog oDialog = (FileDialog)oOwner.GetValue(oDialogForm);
            Field<ComboBox>(oDialog, "fileNameComboBox").Text = sFile;
            Field<Button>(oDialog, "openSaveButton").PerformClick();
        }

        /// <summary>A private field of the screen (its controls and data).</summary>
        private static T Field<T>(object oObject, string sName)
        {
            Type oType = oObject.GetType();
            while (oType.GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance) == null) oType = oType.BaseType;
            return (T)oType.GetField(sName, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(oObject);
        }

        private static void CleanUp()
        {
            TestSupport.Exec("DELETE FROM SEC_GENEALOGY_USER_GRP WHERE GENO_KEY = @p0", NODE);
            TestSupport.Exec("DELETE FROM SEC_GENEALOGY_USER WHERE GENO_KEY = @p0", NODE);
            TestSupport.Exec("DELETE FROM SEC_MASTER_USER_GRP WHERE USER_GROUP_ID IN (@p0, @p1)", GROUP_A, GROUP_B);
            TestSupport.Exec("DELETE FROM SEC_MASTER_USER WHERE LOGIN_NAME IN (@p0, @p1)", USER_1, USER_2);
            TestSupport.Exec("DELETE FROM SEC_MASTER_SECURITY_LIST WHERE LOGIN_NAME IN (@p0, @p1)", USER_1, USER_2);
            TestSupport.Exec("DELETE FROM USER_MSTR WHERE LOGIN_NAME IN (@p0, @p1)", USER_1, USER_2);
            TestSupport.Exec("DELETE FROM USER_GROUP_MSTR WHERE GROUP_CODE IN (@p0, @p1)", GROUP_A, GROUP_B);
        }
        #endregion
    }
}
