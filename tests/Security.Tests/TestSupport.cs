using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Npgsql;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Security.Tests
{
    /// <summary>
    /// What the tests share: the session on the test database (SECURITY_CONNECTION), plain SQL
    /// for arranging rows, and one UI thread on which screens run while message boxes are
    /// answered and recorded.
    /// </summary>
    public static class TestSupport
    {
        /// <summary>Texts of the message boxes shown during the last RunUi.</summary>
        public static List<string> Messages = new List<string>();

        /// <summary>The answer given to each message box.</summary>
        public static DialogResult Answer = DialogResult.Yes;

        /// <summary>A session for the given login.</summary>
        public static Shared.Tools NewTools(string sLogin)
        {
            Shared.Tools oTools = new Shared.Tools();
            oTools.LoginName = sLogin;
            return oTools;
        }

        /// <summary>Runs SQL with @p0, @p1 ... parameters on the test database.</summary>
        public static int Exec(string sSql, params object[] oaValues)
        {
            using (NpgsqlConnection oConn = new NpgsqlConnection(Environment.GetEnvironmentVariable("SECURITY_CONNECTION")))
            using (NpgsqlCommand oCmd = new NpgsqlCommand(sSql, oConn))
            {
                for (int i = 0; i < oaValues.Length; i++)
                    oCmd.Parameters.AddWithValue("p" + i, oaValues[i] ?? DBNull.Value);
                oConn.Open();
                return oCmd.ExecuteNonQuery();
            }
        }

        /// <summary>Reads one value with @p0, @p1 ... parameters; null when there is no row.</summary>
        public static object Scalar(string sSql, params object[] oaValues)
        {
            using (NpgsqlConnection oConn = new NpgsqlConnection(Environment.GetEnvironmentVariable("SECURITY_CONNECTION")))
            using (NpgsqlCommand oCmd = new NpgsqlCommand(sSql, oConn))
            {
                for (int i = 0; i < oaValues.Length; i++)
                    oCmd.Parameters.AddWithValue("p" + i, oaValues[i] ?? DBNull.Value);
                oConn.Open();
                object oValue = oCmd.ExecuteScalar();
                return oValue == DBNull.Value ? null : oValue;
            }
        }

        /// <summary>
        /// Runs the action on an STA thread with a message loop, closing every message box it
        /// raises with Answer and keeping its text in Messages. Rethrows what the action throws.
        /// </summary>
        public static void RunUi(Action oAction)
        {
            Messages = new List<string>();
            Exception oError = null;
            Thread oThread = new Thread(() =>
            {
                System.Windows.Forms.Timer oTimer = new System.Windows.Forms.Timer { Interval = 50 };
                oTimer.Tick += (s, e) => CloseMessageBoxes();
                oTimer.Start();
                try { oAction(); }
                catch (Exception ex) { oError = ex; }
                finally { oTimer.Stop(); oTimer.Dispose(); }
            });
            oThread.SetApartmentState(ApartmentState.STA);
            oThread.Start();
            if (!oThread.Join(TimeSpan.FromMinutes(2)))
                throw new TimeoutException("the screen did not return");
            if (oError != null)
                throw new Exception(oError.Message, oError);
        }

        /// <summary>The first node of the list whose sField holds oValue (as text, any case).</summary>
        public static TreeListNode NodeOf(TreeList xtl, string sField, object oValue) =>
            xtl.Nodes.First(oNode => string.Equals(Convert.ToString(oNode[sField]), Convert.ToString(oValue), StringComparison.OrdinalIgnoreCase));

        /// <summary>The handle of the first grid row whose sColumn holds oValue (as text, any case).</summary>
        public static int RowOf(GridView gv, string sColumn, object oValue) =>
            Enumerable.Range(0, gv.RowCount).First(i => string.Equals(Convert.ToString(gv.GetDataRow(i)[sColumn]), Convert.ToString(oValue), StringComparison.OrdinalIgnoreCase));

        /// <summary>Selects only the grid rows whose sColumn holds the values, as a click and then ctrl-clicks do.</summary>
        public static void SelectRows(GridView gv, string sColumn, params object[] oaValues)
        {
            DataGridView dgv = (DataGridView)gv.GridControl.Controls[0];
            dgv.ClearSelection();
            foreach (object oValue in oaValues)
            {
                DataGridViewRow oRow = dgv.Rows[RowOf(gv, sColumn, oValue)];
                if (oValue == oaValues[0]) dgv.CurrentCell = oRow.Cells.Cast<DataGridViewCell>().First(oCell => oCell.Visible);
                oRow.Selected = true;
            }
        }

        /// <summary>Lets the form's events (Load, Activated) run.</summary>
        public static void Show(Form oForm)
        {
            oForm.Show();
            Application.DoEvents();
        }

        static void CloseMessageBoxes()
        {
            List<Form> lstForms = new List<Form>();
            foreach (Form oForm in Application.OpenForms) lstForms.Add(oForm);
            foreach (Form oForm in lstForms)
            {
                if (oForm.GetType().Name != "MessageBoxForm") continue;
                FieldInfo oField = oForm.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                Messages.Add(oField == null ? "" : (string)oField.GetValue(oForm));
                oForm.DialogResult = Answer;
                oForm.Close();
            }
        }
    }
}
