/*
 * Fills the security form's lists: a tree of functional modules built in memory, tree lists of
 * user groups and users loaded through oTools.GetData, a user list limited to one group, and the
 * group combo box. Each loader clears its control, fetches or builds a DataTable, and binds that
 * table's DefaultView as the DataSource. The group, user and combo loaders keep their data in
 * form-level DataSets (oDsGroupList, oDsUserList, oDsFiltered, oDsFillCombo) that outlive the
 * call. FillTreelistUsers also rebinds the group tree from oDsGroupList, so FillTreelistUserGroup
 * must fill that set first. Every method catches exceptions, tries to log them, and shows a
 * warning box.
 */
#region

using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using Shared;
using WMsg;

#endregion

namespace WSecurity
{
    public partial class frmFunctionalSecurity : Form
    {
        /// <summary>
        /// Builds a fixed list of functional modules as rows of an in-memory table, binds it to the
        /// tree, and focuses the row for the current module eMoudule. iCount tracks that row's
        /// index: it starts at -1, and each added row raises it until a row matches eMoudule, after
        /// which bExpand stops the counting. For example, with eMoudule DCS, the WBS row makes
        /// iCount 0 and the Document Submittal row makes it 1 and sets bExpand, so node 1 is
        /// focused. With no match, iCount ends on the last row added.
        /// </summary>
        public int FillTreelistFunctions(TreeList xtlObject)
        {
            var oDs = new DataSet();

            // The old nodes and source are cleared first so each call starts from an empty tree;
            // if an exception occurs before the new DataSource is assigned, the tree stays empty.
            xtlObject.Nodes.Clear();
            xtlObject.DataSource = null;

            var iCount = -1;
            var bExpand = false;

            try
            {
                // Columns are added without a type, so they are string columns, and the int values
                // assigned below are stored as their string forms, such as "6".
                oDs.Tables.Add();

                oDs.Tables[0].Columns.Add("FUNC_ID");
                oDs.Tables[0].Columns.Add("FUNC_DESCR");
                oDs.Tables[0].Columns.Add("MODULE_ID");
                oDs.AcceptChanges();

                // Each block below repeats one pattern: add a row whose FUNC_ID and MODULE_ID are
                // equal, count it toward iCount unless the focus row was already found, then mark
                // it found if it belongs to eMoudule. The count comes before the match test so
                // that the matching row itself is counted.
                var oRow = oDs.Tables[0].NewRow();
                oRow["FUNC_ID"] = 6;
                oRow["FUNC_DESCR"] = "Work Break Down Structure";
                oRow["MODULE_ID"] = 6;
                oDs.Tables[0].Rows.Add(oRow);
                oDs.AcceptChanges();

                if (!bExpand)
                    iCount++;
                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.WBS)
                {
                    bExpand = true;
                }

                oRow = oDs.Tables[0].NewRow();
                oRow["FUNC_ID"] = 39;
                oRow["FUNC_DESCR"] = "Document Submittal";
                oRow["MODULE_ID"] = 39;
                oDs.Tables[0].Rows.Add(oRow);
                oDs.AcceptChanges();

                if (!bExpand)
                    iCount++;
                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.DCS)
                {
                    bExpand = true;
                }

                oRow = oDs.Tables[0].NewRow();
                oRow["FUNC_ID"] = 40;
                oRow["FUNC_DESCR"] = "Document Package";
                oRow["MODULE_ID"] = 40;
                oDs.Tables[0].Rows.Add(oRow);
                oDs.AcceptChanges();

                if (!bExpand)
                    iCount++;
                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.DCP)
                {
                    bExpand = true;
                }

                oRow = oDs.Tables[0].NewRow();
                oRow["FUNC_ID"] = 13;
                oRow["FUNC_DESCR"] = "Document Transmittal";
                oRow["MODULE_ID"] = 13;
                oDs.Tables[0].Rows.Add(oRow);
                oDs.AcceptChanges();

                if (!bExpand)
                    iCount++;
                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.DTM)
                {
                    bExpand = true;
                }

                oRow = oDs.Tables[0].NewRow();
                oRow["FUNC_ID"] = 9;
                oRow["FUNC_DESCR"] = "MOM";
                oRow["MODULE_ID"] = 9;
                oDs.Tables[0].Rows.Add(oRow);
                oDs.AcceptChanges();

                if (!bExpand)
                    iCount++;
                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.TMB)
                {
                    bExpand = true;
                }

                oRow = oDs.Tables[0].NewRow();
                oRow["FUNC_ID"] = 3;
                oRow["FUNC_DESCR"] = "CP";
                oRow["MODULE_ID"] = 3;
                oDs.Tables[0].Rows.Add(oRow);
                oDs.AcceptChanges();

                if (!bExpand)
                    iCount++;
                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.CP)
                {
                    bExpand = true;
                }

                oRow = oDs.Tables[0].NewRow();
                oRow["FUNC_ID"] = 4;
                oRow["FUNC_DESCR"] = "CN";
                oRow["MODULE_ID"] = 4;
                oDs.Tables[0].Rows.Add(oRow);
                oDs.AcceptChanges();

                if (!bExpand)
                    iCount++;
                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.CN)
                {
                    bExpand = true;
                }

                oRow = oDs.Tables[0].NewRow();
                oRow["FUNC_ID"] = 12;
                oRow["FUNC_DESCR"] = "Workflow";
                oRow["MODULE_ID"] = 12;
                oDs.Tables[0].Rows.Add(oRow);
                oDs.AcceptChanges();

                if (!bExpand)
                    iCount++;
                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.WFL)
                {
                    bExpand = true;
                }

                oRow = oDs.Tables[0].NewRow();
                oRow["FUNC_ID"] = 86;
                oRow["FUNC_DESCR"] = "Live Review";
                oRow["MODULE_ID"] = 86;
                oDs.Tables[0].Rows.Add(oRow);
                oDs.AcceptChanges();

                if (!bExpand)
                    iCount++;
                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.LRE)
                {
                    bExpand = true;
                }

                oRow = oDs.Tables[0].NewRow();
                oRow["FUNC_ID"] = 14;
                oRow["FUNC_DESCR"] = "TimeSheet";
                oRow["MODULE_ID"] = 14;
                oDs.Tables[0].Rows.Add(oRow);
                oDs.AcceptChanges();

                if (!bExpand)
                    iCount++;
                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.TIM)
                {
                    bExpand = true;
                }

                oRow = oDs.Tables[0].NewRow();
                oRow["FUNC_ID"] = 16;
                oRow["FUNC_DESCR"] = "Report";
                oRow["MODULE_ID"] = 16;
                oDs.Tables[0].Rows.Add(oRow);
                oDs.AcceptChanges();

                if (!bExpand)
                    iCount++;
                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.REP)
                {
                    bExpand = true;
                }

                // The Factory Order row is added only when IntegrateFactoryOrder is 1. Its
                // counting sits inside the same block, so iCount still equals each later row's
                // position when this row is left out.
                if (oTools.IntegrateFactoryOrder == 1)
                {
                    oRow = oDs.Tables[0].NewRow();
                    oRow["FUNC_ID"] = 26;
                    oRow["FUNC_DESCR"] = "Factory Order";
                    oRow["MODULE_ID"] = 26;
                    oDs.Tables[0].Rows.Add(oRow);
                    oDs.AcceptChanges();

                    if (!bExpand)
                        iCount++;
                    if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.WFO)
                    {
                        bExpand = true;
                    }
                }

                oRow = oDs.Tables[0].NewRow();
                oRow["FUNC_ID"] = 27;
                oRow["FUNC_DESCR"] = "Smart Folders";
                oRow["MODULE_ID"] = 27;
                oDs.Tables[0].Rows.Add(oRow);
                oDs.AcceptChanges();

                if (!bExpand)
                    iCount++;
                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.FLD)
                {
                    bExpand = true;
                }

                oRow = oDs.Tables[0].NewRow();
                oRow["FUNC_ID"] = 72;
                oRow["FUNC_DESCR"] = "Risk";
                oRow["MODULE_ID"] = 72;
                oDs.Tables[0].Rows.Add(oRow);
                oDs.AcceptChanges();

                if (!bExpand)
                    iCount++;
                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.RSK)
                {
                    bExpand = true;
                }

                oRow = oDs.Tables[0].NewRow();
                oRow["FUNC_ID"] = 68;
                oRow["FUNC_DESCR"] = "Defects and NCR";
                oRow["MODULE_ID"] = 68;
                oDs.Tables[0].Rows.Add(oRow);
                oDs.AcceptChanges();

                if (!bExpand)
                    iCount++;
                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.DFT)
                {
                    bExpand = true;
                }

                oRow = oDs.Tables[0].NewRow();
                oRow["FUNC_ID"] = 54;
                oRow["FUNC_DESCR"] = "Cost";
                oRow["MODULE_ID"] = 54;
                oDs.Tables[0].Rows.Add(oRow);
                oDs.AcceptChanges();

                if (!bExpand)
                    iCount++;
                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.BUD)
                {
                    bExpand = true;
                }

                oRow = oDs.Tables[0].NewRow();
                oRow["FUNC_ID"] = 65;
                oRow["FUNC_DESCR"] = "File Manager";
                oRow["MODULE_ID"] = 65;
                oDs.Tables[0].Rows.Add(oRow);
                
                if (!bExpand)
                    iCount++;
                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.WFM)
                {
                    bExpand = true;
                }

                xtlObject.KeyFieldName = "FUNC_Id";
                xtlObject.DataSource = oDs.Tables[0].DefaultView;
                xtlObject.ExpandAll();
                // The Nodes.Count guard skips focusing on an empty tree. Otherwise iCount, which
                // ranges from 0 to the number of rows added minus one, picks the node to focus and
                // select.
                if (xtlObject.Nodes.Count > 0)
                {
                    xtlObject.FocusedNode = xtlObject.Nodes[iCount];
                    xtlObject.FocusedNode.Selected = true;
                }
            }
            catch (Exception ex)
            {
                // Logging has its own try with an empty catch so that a failing logger cannot stop
                // the warning from being shown; the same pattern ends every method here.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", Name, "Security");
                }
                catch
                {
                }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Returns 1 on every path, including after a caught exception.
            return 1;
        }

        /// <summary>
        /// Loads every distinct group code and description into oDsGroupList, then shows only the
        /// groups whose description starts with the text in txtGroupLookFor. The filtering is done
        /// by a RowFilter on the DefaultView, not in the query. Returns GetData's result, or -1
        /// after an exception.
        /// </summary>
        public int FillTreelistUserGroup(TreeList xtlUserGroups)
        {
            var iReturn = -1;
            var sMessage = "";
            var sSql = new String[1];

            var sLookFor = String.Empty;
            xtlUserGroups.ClearNodes();
            try
            {
                sLookFor = txtGroupLookFor.Text;
                sLookFor = sLookFor.Replace("[", "[[]");//when [ char sent as parameter like this we must us [[]
                sSql[0] = "*,SELECT DISTINCT GROUP_CODE,GROUP_DESC FROM USER_GROUP_MSTR";
                // GetData fills oDsGroupList by reference and passes back error text through
                // sMessage; the code below treats a return of 1 as success and shows sMessage
                // otherwise.
                iReturn = oTools.GetData(oTools.Native, sSql, ref oDsGroupList, ref sMessage);

                // This check runs before the success test. An empty result calls checkGroup, then
                // continues into the binding logic, which skips an empty table, so the tree stays
                // cleared and the method still returns 1.
                if (oDsGroupList.Tables[0].Rows.Count.Equals(0))
                {
                    checkGroup();
                }

                if (iReturn.Equals(1))
                {
                    if (oDsGroupList == null || oDsGroupList.Tables.Count.Equals(0))
                    {
                        MessageBox.Show(
                            oTools.GetMessage(MsgManager.GetMessage("M_4083"), 1600039, true),
                            oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else if (!oDsGroupList.Tables[0].Rows.Count.Equals(0))
                    {
                        // GROUP_CODE becomes the primary key so rows can be found by code.
                        // DISTINCT covers the code and description as a pair, so if one code comes
                        // back with two descriptions, this assignment throws and the catch returns
                        // -1.
                        oDsGroupList.Tables[0].PrimaryKey = new[] {oDsGroupList.Tables[0].Columns["GROUP_CODE"]};
                        oDsGroupList.AcceptChanges();

                        xtlUserGroups.KeyFieldName = "GROUP_CODe";

                        // The RowFilter keeps rows whose GROUP_DESC begins with the search text,
                        // which has had the bracket replacement and then CompileSQL applied,
                        // followed by the % wildcard.
                        oDsGroupList.Tables[0].DefaultView.RowFilter = "GROUP_DESC LIKE '" +
                            oTools.CompileSQL(sLookFor) + "%'";
                        xtlUserGroups.DataSource = oDsGroupList.Tables[0].DefaultView;
                    }
                }
                else
                {
                    MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", Name, "Security");
                }
                catch
                {
                }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                iReturn = -1;
            }

            return iReturn;
        }

        /// <summary>
        /// Loads every user whose USERDISABLED is not 1, sorted by USER_NAME, into oDsUserList, and
        /// shows only those whose USER_NAME starts with the text in txtLookForNames. It also
        /// rebinds the xtlUserGroups tree to oDsGroupList. If that set is null or has no table, the
        /// access throws and the catch returns -1.
        /// </summary>
        public int FillTreelistUsers(TreeList xtlUser)
        {
            var iReturn = -1;
            var sMessage = "";
            string[] sSQL = { "*,SELECT DISTINCT LOGIN_NAME,USER_NAME FROM USER_MSTR where USERDISABLED!=1 ORDER BY USER_NAME " };
            var sLookFor = String.Empty;
            xtlUser.ClearNodes();
            try
            {
                sLookFor = txtLookForNames.Text.ToString();
                sLookFor = sLookFor.Replace("[", "[[]");//when [ char sent as parameter like this we must us [[]

                // The query string is fixed; the search text is applied only afterwards, through
                // the DefaultView filter.
                iReturn = oTools.GetData(oTools.Native, sSQL, ref oDsUserList, ref sMessage);

                // As in the group loader, this empty-result check comes before the success test:
                // checkUser runs when no enabled users are returned, and the binding below still
                // proceeds.
                if (oDsUserList.Tables[0].Rows.Count.Equals(0))
                {
                    checkUser();
                }

                if (iReturn.Equals(1))
                {
                    
                    if (oDsUserList == null || oDsUserList.Tables.Count.Equals(0))
                    {
                        MessageBox.Show(
                            oTools.GetMessage(MsgManager.GetMessage("M_4083"), 1600040, true),
                            oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // KeyFieldName is set before the DataSource, so the tree knows its key
                        // column when the rows arrive.
                        xtlUser.KeyFieldName = "LOGIN_NAMe";
                        oDsUserList.Tables[0].DefaultView.RowFilter = "USER_NAME LIKE '" +
                            oTools.CompileSQL(sLookFor) + "%'";
                        xtlUserGroups.DataSource = oDsGroupList.Tables[0].DefaultView;
                        xtlUser.DataSource = oDsUserList.Tables[0].DefaultView;
                        // The LOGIN_NAME primary key is set after binding. A login returned twice
                        // with different user names makes this assignment throw; the catch then
                        // returns -1 even though the tree is already bound.
                        oDsUserList.Tables[0].PrimaryKey = new[] {oDsUserList.Tables[0].Columns["LOGIN_NAME"]};
                    }
                }
                else
                {
                    MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", Name, "Security");
                }
                catch
                {
                }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                iReturn = -1;
            }

            return iReturn;
        }

        /// <summary>
        /// Shows the users who belong to the group selected in cboUserGroup, by joining USER_MSTR
        /// to USERS_IN_GROUP on LOGIN_NAME, and keeps the rows in oDsFiltered. Unlike
        /// FillTreelistUsers, it applies no name-prefix filter and does not skip disabled users.
        /// </summary>
        public int FilterUser(TreeList xtlUser)
        {
            var iReturn = -1;
            var sMessage = "";
            String[] sSQL = new String[1];
            xtlUser.ClearNodes();
            try
            {
                // The selected value is parsed to a long before it is joined into the SQL, so only
                // a number reaches the query; for a selected GROUP_CODE of 12, the query ends with
                // GROUP_CODE=12. A null or non-numeric SelectedValue throws, and the catch returns
                // -1.
                sSQL[0] = "*,SELECT DISTINCT USERS_IN_GROUP.LOGIN_NAME, USER_MSTR.USER_NAME " +
                          " FROM USER_MSTR,USERS_IN_GROUP " +
                          " WHERE USER_MSTR.LOGIN_NAME = USERS_IN_GROUP.LOGIN_NAME " +
                          " AND USERS_IN_GROUP.GROUP_CODE=" + long.Parse(cboUserGroup.SelectedValue.ToString().Trim());
                iReturn = oTools.GetData(oTools.Native, sSQL, ref oDsFiltered, ref sMessage);
                // checkUser runs when the selected group has no members; this happens before the
                // success test.
                if (oDsFiltered.Tables[0].Rows.Count.Equals(0))
                {
                    checkUser();
                }

                if (iReturn.Equals(1))
                {
                    if (oDsFiltered == null || oDsFiltered.Tables.Count.Equals(0))
                    {
                        MessageBox.Show(
                            oTools.GetMessage(MsgManager.GetMessage("M_4083"), 1600041, true),
                            oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        xtlUser.KeyFieldName = "LOGIN_NAMe";
                        xtlUser.DataSource = oDsFiltered.Tables[0].DefaultView;
                        // The primary key is again set after binding, so a duplicate LOGIN_NAME
                        // throws here with the tree already showing the rows.
                        oDsFiltered.Tables[0].PrimaryKey = new[] {oDsFiltered.Tables[0].Columns["LOGIN_NAME"]};
                    }
                }
                else
                {
                    MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", Name, "Security");
                }
                catch
                {
                }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                iReturn = -1;
            }

            return iReturn;
        }

        /// <summary>
        /// Loads all groups into oDsFillCombo, appends an &lt;ALL&gt; entry with code 0, binds the
        /// table to cboUserGroup and restores the selection, then calls filter and LookForNames.
        /// Returns GetData's result unless an exception occurs, in which case it returns -1.
        /// </summary>
        public int FillComboUserGroup()
        {
            var iReturn = -1;
            var sMessage = "";
            var sSql = new String[1];
            try
            {
                sSql[0] = "*, SELECT GROUP_CODE,GROUP_DESC FROM USER_GROUP_MSTR";
                iReturn = oTools.GetData(oTools.Native, sSql, ref oDsFillCombo, ref sMessage);

                if (iReturn.Equals(1))
                {
                    if (oDsFillCombo == null || oDsFillCombo.Tables.Count.Equals(0))
                    {
                        MessageBox.Show(
                            oTools.GetMessage(MsgManager.GetMessage("M_4083"), 1600042, true),
                            oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // The <ALL> row is added after the loaded rows, so it is the last row, and
                        // Rows.Count - 1 below points at it.
                        var oRow = oDsFillCombo.Tables[0].NewRow();
                        oRow["GROUP_CODE"] = 0;
                        oRow["GROUP_DESC"] = "<ALL>";
                        oDsFillCombo.Tables[0].Rows.Add(oRow);
                        oDsFillCombo.AcceptChanges();

                        // The change handler is removed before binding because setting DataSource
                        // and SelectedIndex raise SelectedIndexChanged; this keeps the handler
                        // from running on half-bound data.
                        cboUserGroup.SelectedIndexChanged -= cboUserGroup_SelectedIndexChanged;
                        cboUserGroup.DataSource = oDsFillCombo.Tables[0];
                        cboUserGroup.ValueMember = "GROUP_CODE";
                        cboUserGroup.DisplayMember = "GROUP_DESC";

                        if (cboUserGroup.Items.Count > 0)
                        {
                            // An iselecedIndex of -1 selects the <ALL> row. Any other value is
                            // applied as it is, and an index at or past the item count throws
                            // ArgumentOutOfRangeException, which the catch reports before
                            // returning -1.
                            if (iselecedIndex == -1)
                            {
                                cboUserGroup.SelectedIndex = oDsFillCombo.Tables[0].Rows.Count - 1;
                            }
                            else
                            {
                                cboUserGroup.SelectedIndex = iselecedIndex;
                            }
                        }

                        // With the handler detached, the selection set above triggers nothing, so
                        // these two calls run here explicitly, after the combo is bound and its
                        // selection is set.
                        filter();
                        LookForNames();

                        iReturn = 1;
                    }
                }
                else
                {
                    MessageBox.Show(sMessage, oTools.ApplicationName, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", Name, "Security");
                }
                catch
                {
                }

                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                iReturn = -1;
            }

            // The handler is re-attached after the try block, so this runs whether binding
            // succeeded, GetData failed, or an exception was caught.
            cboUserGroup.SelectedIndexChanged += cboUserGroup_SelectedIndexChanged;
            return iReturn;
        }
    }
}
