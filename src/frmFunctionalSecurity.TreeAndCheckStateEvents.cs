/*
 * Filters the user list and keeps the rights check boxes of a functional-security form consistent,
 * through WinForms and DevExpress TreeList events. Selection-changed and focus events on the
 * group, user and function trees are passed on to their click handlers. The function-tree focus
 * events also map the focused function's FUNC_ID to the shared eMoudule value. Every
 * CheckStateChanged handler first decides whether btnSaveGrp is enabled, then applies
 * module-specific links between boxes. On a Report function, the Create, Maintain and Remove boxes
 * are tied to the report-view box in both directions. Setting one box from a handler raises that
 * box's own CheckStateChanged, so these rules can cascade.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using WBizLogics;

namespace WSecurity
{
    public partial class frmFunctionalSecurity : Form
    {
        /// <summary>
        /// Rebuilds xtlUser from the group chosen in cboUserGroup: a selected value of zero gives
        /// the full list, and any other value gives a filtered list. The group-box caption and
        /// iFiltered record which of the two is shown.
        /// </summary>
        private void filter()
        {
            try
            {
                // Assumes the filtered case; only the zero-value branch resets it to 0.
                iFiltered = 1;

                // SelectedIndex is already an int, so the parse always succeeds; iselecedIndex
                // gets -1 when nothing is selected.
                Int32.TryParse(cboUserGroup.SelectedIndex.ToString(), out iselecedIndex);
                // Int32.Equals(object) is true only for a boxed Int32 zero, so a zero of another
                // numeric type takes the filtered branch. A null SelectedValue throws here, and
                // the catch below reports it.
                if (cboUserGroup.SelectedValue.Equals(0))
                {
                    gboUser.Text = "List Of User Names (Full List)";
                    // iFiltered is cleared before the tree is refilled, so the fill runs with the
                    // list already marked as unfiltered.
                    iFiltered = 0;
                    FillTreelistUsers(xtlUser);
                }
                else
                {
                    gboUser.Text = "List Of User Names (Filtered)";
                    FilterUser(xtlUser);
                }
            }
            catch (Exception ex)
            {
                // The inner try keeps a failure while logging from hiding the message box that
                // follows.
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Security"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            // Runs on the normal path and after a handled error alike, so the status message and
            // the wait cursor are reset either way.
            oTools.Msg();
            Cursor.Current = Cursors.Default;
        }
        /// <summary>
        /// A selection change takes the same path as a click, and bflag is left as it stands.
        /// </summary>
        private void xtlUserGroups_SelectionChanged(object sender, EventArgs e)
        {
            xtlUserGroups_Click(sender, e);
        }

        /// <summary>
        /// Each time the form is activated, it moves back to the screen's top-left corner at 900 by
        /// 600, undoing any move or resize made by the user. Any failure is ignored.
        /// </summary>
        private void frmFunctionalSecurity_Activated(object sender, EventArgs e)
        {
            try
            {
                this.Top = 0;
                this.Left = 0;
                this.Width = 900;
                this.Height = 600;
            }
            catch { }
        }

        /// <summary>
        /// bflag is raised only on the focus path, before the same click handler runs; the
        /// SelectionChanged path leaves it alone.
        /// </summary>
        private void xtlUserGroups_AfterFocusNode(object sender, NodeEventArgs e)
        {
            bflag = true;
            xtlUserGroups_Click(sender, e);
        }

        /// <summary>
        /// Rebuilds the user list for the newly chosen group, then empties the name search box.
        /// </summary>
        private void cboUserGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            filter();
            txtLookForNames.Clear();
        }

        private void xtlListOfFunctions_SelectionChanged(object sender, EventArgs e)
        {
            // A cleared or reloaded list raises this with an empty selection; the click handler
            // copes with that, and the module name is then left as it was.
            if (xtlListOfFunctions.Selection.Count > 0) sSecletedModuleForGroup = xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString();
            xtlListOfFunctions_Click(sender, e);
        }

        private void xtlUser_SelectionChanged(object sender, EventArgs e)
        {
            xtlUser_Click(sender, e);
        }

        /// <summary>
        /// Raises bflag and runs the group-side function click handler, then sets eMoudule for the
        /// focused function. The check-box handlers read eMoudule for their module rules.
        /// </summary>
        private void xtlListOfFunctions_AfterFocusNode(object sender, NodeEventArgs e)
        {
            bflag = true;
            // The click handler runs before eMoudule is updated, so whatever it sets off still
            // sees the module of the previously focused function.
            xtlListOfFunctions_Click(sender, e);

            try
            {
                // The module is read from the selected node of this tab's xtlListOfFunctions. If
                // it has nodes but no selection, Selection[0] throws and the catch logs it.
                if (this.xtlListOfFunctions.Nodes.Count > 0)
                {
                    // For example, a FUNC_ID of " 14 " is trimmed to "14", becomes 14 and selects
                    // SystemSetup, while 5 falls to the default case. Text that is not a number,
                    // or that lies outside the Int16 range, throws; the catch logs it, and
                    // eMoudule keeps its old value.
                    int iFunctionId = Convert.ToInt16(xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim());
                    // Maps the numeric FUNC_ID to the module enum that drives the dependent-rights
                    // rules in the checkbox handlers. An id not listed here gives back the module
                    // the screen was opened with, so an earlier function's rules do not carry over.
                    switch (iFunctionId)
                    {
                        case 3:
                            eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.LicensingandRegulatoryApplications;
                            break;
                        case 4:
                            eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.LicensingandRegulatoryClients;
                            break;
                        case 6:
                            eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.LicensingandRegulatoryInspections;
                            break;
                        case 9:
                            eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.Applicationitems;
                            break;
                        case 12:
                            eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.Mapinformation;
                            break;
                        case 13:
                            eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.Companies;
                            break;
                        case 14:
                            eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.SystemSetup;
                            break;
                        case 16:
                            eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.Administrationmessages;
                            break;
                        case 26:
                            eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.Miscellaneous;
                            break;
                        case 27:
                            eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.Preferences;
                            break;
                        case 65:
                            eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.AppliationReports;
                            break;
                        case 86:
                            eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.RecordManagement;
                            break;
                        default:
                            eMoudule = eOpenerModule;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged here, with no message box, so a bad FUNC_ID does not
                // interrupt navigation.
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Security"); }
                catch { }
            }
        }

        /// <summary>
        /// Works like the group-side focus handler, but for the user tree.
        /// </summary>
        private void xtlUser_AfterFocusNode(object sender, NodeEventArgs e)
        {
            bflag = true;
            xtlUser_Click(sender, e);
        }

        private void xtlFunction_SelectionChanged(object sender, EventArgs e)
        {
            // An empty selection is passed on as for the group-side function list.
            if (xtlFunction.Selection.Count > 0) sSelectedModuleForUser = xtlFunction.Selection[0]["FUNC_DESCR"].ToString();
            xtlFunction_Click(sender, e);
        }

        /// <summary>
        /// User-side version of the function focus handler. With more than one user selected, it
        /// hands over to checkMultipleUserSelected, skips the click handler and leaves eMoudule
        /// unchanged.
        /// </summary>
        private void xtlFunction_AfterFocusNode(object sender, NodeEventArgs e)
        {
            bflag = true;
            // The user count comes from xtlUser, not from the function tree whose focus changed.
            if (xtlUser.Selection.Count > 1)
            {
                checkMultipleUserSelected();
            }
            else
            {
                xtlFunction_Click(sender, e);

                try
                {
                    if (this.xtlFunction.Nodes.Count > 0)
                    {
                        // Here the module is read from this tab's xtlFunction, whose user boxes
                        // the SystemSetup rule in chkUCreate_CheckStateChanged acts on. The same
                        // FUNC_ID-to-module table is used as in xtlListOfFunctions_AfterFocusNode,
                        // so the two switches must be kept in step.
                        int iFunctionId = Convert.ToInt16(xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim());
                        switch (iFunctionId)
                        {
                            case 3:
                                eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.LicensingandRegulatoryApplications;
                                break;
                            case 4:
                                eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.LicensingandRegulatoryClients;
                                break;
                            case 6:
                                eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.LicensingandRegulatoryInspections;
                                break;
                            case 9:
                                eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.Applicationitems;
                                break;
                            case 12:
                                eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.Mapinformation;
                                break;
                            case 13:
                                eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.Companies;
                                break;
                            case 14:
                                eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.SystemSetup;
                                break;
                            case 16:
                                eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.Administrationmessages;
                                break;
                            case 26:
                                eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.Miscellaneous;
                                break;
                            case 27:
                                eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.Preferences;
                                break;
                            case 65:
                                eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.AppliationReports;
                                break;
                            case 86:
                                eMoudule = Shared.NucleusEnumerators.Nucleus_Objects.RecordManagement;
                                break;
                            default:
                                eMoudule = eOpenerModule;
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    try { oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Security"); }
                    catch { }
                }
            }
        }

        private void tpUser_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Handles a state change of the group-side Create box. It sets the save button, links
        /// Create to Redirect for EventWorkflow and Tasks, and links Create to report view for a
        /// Report function. The nine handlers that follow use the same save-button block, each with
        /// a different list of other boxes.
        /// </summary>
        private void chkCreate_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
            // Stays -1 while every other box listed below is Indeterminate. It becomes 1 as soon
            // as one of them holds a definite state.
            int i = -1;
            // A Checked or Unchecked Create is a definite choice, so an admin can save at once. A
            // non-admin's button is left as it is, never disabled here.
            if (chkCreate.CheckState != CheckState.Indeterminate)
        {
            if (bIsAdminAccess) btnSaveGrp.Enabled = true;
            }
            else{
                // chkRedirect is not part of this scan, so its state never affects the save
                // button.
                if (chkMaintain.CheckState != CheckState.Indeterminate) i = 1;
                if (chkRelease.CheckState != CheckState.Indeterminate) i = 1;
                if (chkRemove.CheckState != CheckState.Indeterminate) i = 1;
                if (chkreassignresources.CheckState != CheckState.Indeterminate) i = 1;
                if (chkReassignAdd.CheckState != CheckState.Indeterminate) i = 1;
                if (chkReassignRemove.CheckState != CheckState.Indeterminate) i = 1;
                if (chkReassignSelf.CheckState != CheckState.Indeterminate) i = 1;
                if (chkBypass.CheckState != CheckState.Indeterminate) i = 1;
                if (chkRegret.CheckState != CheckState.Indeterminate) i = 1;
                if (chkReportView.CheckState != CheckState.Indeterminate) i = 1;
                // For example, with two groups selected and all ten other boxes Indeterminate,
                // Create turning Indeterminate leaves i at -1 and disables save. If Maintain were
                // Checked, i would be 1 and an admin could save.
                if (i != 1)
                {
                    // This is the only place the button is disabled: every box is mixed and
                    // several groups are selected. With a single group selected, an admin may
                    // still save.
                    if (xtlUserGroups.Selection.Count > 1) btnSaveGrp.Enabled = false;
                    else if (bIsAdminAccess) btnSaveGrp.Enabled = true;
                }
                else if (bIsAdminAccess)
                {
                    btnSaveGrp.Enabled = true;
                }
            }
                // The FUNC_ID switches above never produce EventWorkflow or Tasks; those reach
                // eMoudule in them only through the default case, from eOpenerModule.
                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.EventWorkflow)
                {
                    if (chkCreate.CheckState == CheckState.Checked)
                    {
                        // Only checking Create turns Redirect on; unchecking Create leaves
                        // Redirect as it was.
                        chkRedirect.CheckState = CheckState.Checked;
                    }
                }

                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.Tasks)
                {
                    if (chkCreate.CheckState == CheckState.Checked)
                    {
                        chkRedirect.CheckState = CheckState.Checked;
                    }
                }

                // The Selection count is tested first, so Selection[0] is never read on an empty
                // selection. The description must equal "Report" exactly, with the same case.
                if ((xtlListOfFunctions.Selection.Count > 0) && (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Report")))
                {
                    // Checked Create forces report view on. A mixed Create makes an unchecked
                    // report view mixed too. Each change raises chkReportView's CheckStateChanged,
                    // so the report-view rules below can then act on Create, Maintain and Remove.
                    if (chkCreate.CheckState == CheckState.Checked && chkReportView.CheckState != CheckState.Checked)
                    {
                        chkReportView.CheckState = CheckState.Checked;
                    }
                    else if (chkCreate.CheckState == CheckState.Indeterminate && chkReportView.CheckState == CheckState.Unchecked)
                    {
                        chkReportView.CheckState = CheckState.Indeterminate;
                    }
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "chkCreate_CheckStateChanged", this.Name, "Security"); }
                catch { }
            }
        }

        /// <summary>
        /// Same save-button logic as chkCreate_CheckStateChanged, scanning the boxes other than
        /// Maintain. On a Report function, Maintain pulls report view along in the same way Create
        /// does.
        /// </summary>
        private void chkMaintain_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                int i = -1;
                if (chkMaintain.CheckState != CheckState.Indeterminate)
                {
                    if (bIsAdminAccess) btnSaveGrp.Enabled = true;
                }

                else
                {
                    if (chkCreate.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRelease.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRemove.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkreassignresources.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReassignAdd.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReassignRemove.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReassignSelf.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkBypass.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRegret.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReportView.CheckState != CheckState.Indeterminate) i = 1;
                    if (i != 1)
                    {
                        if (xtlUserGroups.Selection.Count > 1) btnSaveGrp.Enabled = false;
                        else if (bIsAdminAccess) btnSaveGrp.Enabled = true;
                    }
                    else if (bIsAdminAccess)
                    {
                        btnSaveGrp.Enabled = true;
                    }
                }
                if ((xtlListOfFunctions.Selection.Count > 0) && (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Report")))
                {
                    // The Report rules only raise report view; when Maintain is unchecked, report
                    // view is left alone.
                    if (chkMaintain.CheckState == CheckState.Checked && chkReportView.CheckState != CheckState.Checked)
                    {
                        chkReportView.CheckState = CheckState.Checked;
                    }
                    else if (chkMaintain.CheckState == CheckState.Indeterminate && chkReportView.CheckState == CheckState.Unchecked)
                    {
                        chkReportView.CheckState = CheckState.Indeterminate;
                    }
                }

            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "chkMaintain_CheckStateChanged", this.Name, "Security"); }
                catch { }
            }
        }

        /// <summary>
        /// Save-button logic only. Release has no module or Report links here.
        /// </summary>
        private void chkRelease_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                int i = -1;
                if (chkRelease.CheckState != CheckState.Indeterminate)
                {
                    if (bIsAdminAccess) btnSaveGrp.Enabled = true;
                }
                else
                {
                    if (chkCreate.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkMaintain.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRemove.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkreassignresources.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReassignAdd.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReassignRemove.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReassignSelf.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkBypass.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRegret.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReportView.CheckState != CheckState.Indeterminate) i = 1;
                    if (i != 1)
                    {
                        if (xtlUserGroups.Selection.Count > 1) btnSaveGrp.Enabled = false;
                        else if (bIsAdminAccess) btnSaveGrp.Enabled = true;
                    }
                    else if (bIsAdminAccess)
                    {
                        btnSaveGrp.Enabled = true;
                    }
                }
                
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "chkRelease_CheckStateChanged", this.Name, "Security"); }
                catch { }
            }
        }

        /// <summary>
        /// Save-button logic plus the same Report link to report view as Create and Maintain.
        /// </summary>
        private void chkRemove_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                int i = -1;
                if (chkRemove.CheckState != CheckState.Indeterminate)
                {
                    if (bIsAdminAccess) btnSaveGrp.Enabled = true;
                }
                else
                {
                    if (chkCreate.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkMaintain.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRelease.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkreassignresources.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReassignAdd.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReassignRemove.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReassignSelf.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkBypass.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRegret.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReportView.CheckState != CheckState.Indeterminate) i = 1;
                    if (i != 1)
                    {
                        if (xtlUserGroups.Selection.Count > 1) btnSaveGrp.Enabled = false;
                        else if (bIsAdminAccess) btnSaveGrp.Enabled = true;
                    }
                    else if (bIsAdminAccess)
                    {
                        btnSaveGrp.Enabled = true;
                    }
                }
                
                if ((xtlListOfFunctions.Selection.Count > 0) && (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Report")))
                {
                    if (chkRemove.CheckState == CheckState.Checked && chkReportView.CheckState != CheckState.Checked)
                    {
                        chkReportView.CheckState = CheckState.Checked;
                    }
                    else if (chkRemove.CheckState == CheckState.Indeterminate && chkReportView.CheckState == CheckState.Unchecked)
                    {
                        chkReportView.CheckState = CheckState.Indeterminate;
                    }
                }
            }

            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "chkRemove_CheckStateChanged", this.Name, "Security"); }
                catch { }
            }
        }

        /// <summary>
        /// Save-button logic only, with no module or Report rules.
        /// </summary>
        private void chkreassignresources_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                int i = -1;
                // The Indeterminate branch does not consult the three reassign sub-boxes.
                if (chkreassignresources.CheckState != CheckState.Indeterminate)
                {
                    if (bIsAdminAccess) btnSaveGrp.Enabled = true;
                }
                else
                {
                    if (chkCreate.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkMaintain.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRelease.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRemove.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkBypass.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRegret.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReportView.CheckState != CheckState.Indeterminate) i = 1;
                    if (i != 1)
                    {
                        if (xtlUserGroups.Selection.Count > 1) btnSaveGrp.Enabled = false;
                        else if (bIsAdminAccess) btnSaveGrp.Enabled = true;
                    }
                    else if (bIsAdminAccess)
                    {
                        btnSaveGrp.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "chkreassignresources_CheckStateChanged", this.Name, "Security"); }
                catch { }
            }
        }

        /// <summary>
        /// Save-button logic only, with no module or Report rules.
        /// </summary>
        private void chkBypass_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                int i = -1;
                // The Indeterminate branch does not consult the three reassign sub-boxes.
                if (chkBypass.CheckState != CheckState.Indeterminate)
                {
                    if (bIsAdminAccess) btnSaveGrp.Enabled = true;
                }
                else
                {
                    if (chkCreate.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkMaintain.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRelease.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRemove.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkreassignresources.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRegret.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReportView.CheckState != CheckState.Indeterminate) i = 1;
                    if (i != 1)
                    {
                        if (xtlUserGroups.Selection.Count > 1) btnSaveGrp.Enabled = false;
                        else if (bIsAdminAccess) btnSaveGrp.Enabled = true;
                    }
                    else if (bIsAdminAccess)
                    {
                        btnSaveGrp.Enabled = true;
                    }
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "chkBypass_CheckStateChanged", this.Name, "Security"); }
                catch { }
            }
        }

        /// <summary>
        /// Save-button logic, and under EventWorkflow a Checked Regret also checks Create and
        /// Maintain.
        /// </summary>
        private void chkRegret_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                int i = -1;
                if (chkRegret.CheckState != CheckState.Indeterminate)
                {
                    if (bIsAdminAccess) btnSaveGrp.Enabled = true;
                }
                else
                {
                    if (chkCreate.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkMaintain.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRelease.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRemove.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkreassignresources.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReassignAdd.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReassignRemove.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReassignSelf.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkBypass.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReportView.CheckState != CheckState.Indeterminate) i = 1;
                    if (i != 1)
                    {
                        if (xtlUserGroups.Selection.Count > 1) btnSaveGrp.Enabled = false;
                        else if (bIsAdminAccess) btnSaveGrp.Enabled = true;
                    }
                    else if (bIsAdminAccess)
                    {
                        btnSaveGrp.Enabled = true;
                    }
                }

                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.EventWorkflow)
                {
                    // Checking Create here raises chkCreate_CheckStateChanged, which under
                    // EventWorkflow also checks Redirect. One Regret tick can therefore turn on
                    // three other boxes. Unchecking Regret undoes none of them.
                    if (chkRegret.CheckState == CheckState.Checked)
                    {
                        chkCreate.CheckState = CheckState.Checked;
                        chkMaintain.CheckState = CheckState.Checked;
                    }
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "chkRegret_CheckStateChanged", this.Name, "Security"); }
                catch { }
            }
        }

        /// <summary>
        /// Report view is the other end of the Report link. Besides the save-button logic, on a
        /// Report function it pushes its own state down onto Create, Maintain and Remove.
        /// </summary>
        private void chkReportView_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                int i = -1;
                if (chkReportView.CheckState != CheckState.Indeterminate)
                {
                    if (bIsAdminAccess) btnSaveGrp.Enabled = true;
                }
                else
                {
                    if (chkCreate.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkMaintain.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRelease.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRemove.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkreassignresources.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReassignAdd.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReassignRemove.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkReassignSelf.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkBypass.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRegret.CheckState != CheckState.Indeterminate) i = 1;
                    if (i != 1)
                    {
                        if (xtlUserGroups.Selection.Count > 1) btnSaveGrp.Enabled = false;
                        else if (bIsAdminAccess) btnSaveGrp.Enabled = true;
                    }
                    else if (bIsAdminAccess)
                    {
                        btnSaveGrp.Enabled = true;
                    }
                }

                if ((xtlListOfFunctions.Selection.Count > 0) && (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Report")))
                {
                    // Turning report view off also turns off the three rights that depend on it.
                    // Those handlers react only to Checked or Indeterminate, so unchecking them
                    // does not push report view back.
                    if (chkReportView.CheckState == CheckState.Unchecked)
                    {
                        chkRemove.CheckState = CheckState.Unchecked;
                        chkMaintain.CheckState = CheckState.Unchecked;
                        chkCreate.CheckState = CheckState.Unchecked;
                    }
                    else if (chkReportView.CheckState == CheckState.Indeterminate)
                    {
                        // A mixed report view makes each of the three mixed unless it is
                        // unchecked. For example, Create Checked, Maintain Unchecked and Remove
                        // Checked become Indeterminate, Unchecked and Indeterminate.
                        if (chkRemove.CheckState != CheckState.Unchecked) chkRemove.CheckState = CheckState.Indeterminate;
                        if (chkMaintain.CheckState != CheckState.Unchecked) chkMaintain.CheckState = CheckState.Indeterminate;
                        if (chkCreate.CheckState != CheckState.Unchecked) chkCreate.CheckState = CheckState.Indeterminate;
                    }
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "chkReportView_CheckStateChanged", this.Name, "Security"); }
                catch { }
            }
        }

        /// <summary>
        /// User-side Create box. The save-button logic matches the group side but scans the user
        /// boxes and counts users in xtlUser. The Report rule reads xtlFunction, and SystemSetup
        /// adds a link from Create to Maintain.
        /// </summary>
        private void chkUCreate_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                int i = -1;
                if (chkUCreate.CheckState != CheckState.Indeterminate)
                {
                    // Even on the user side, the button switched here is btnSaveGrp.
                    if (bIsAdminAccess) btnSaveGrp.Enabled = true;
                }
                else
                {
                    if (chkUMaintain.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkURelease.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkURemove.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkUbypass.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkUreassignresources.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkUReassignAdd.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkUReassignRemove.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkURegret.CheckState != CheckState.Indeterminate) i = 1;
                    // This scan covers nine user boxes; chkURedirect is not among them.
                    if (chkRepViewUser.CheckState != CheckState.Indeterminate) i = 1;
                    if (i != 1)
                    {
                        // The multi-selection test counts users in xtlUser rather than groups.
                        if (xtlUser.Selection.Count > 1) btnSaveGrp.Enabled = false;
                        else if (bIsAdminAccess) btnSaveGrp.Enabled = true;
                    }
                    else if (bIsAdminAccess)
                    {
                        btnSaveGrp.Enabled = true;
                    }
                }

                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.EventWorkflow)
                {
                    // Same Redirect link as on the group side, using the user-side boxes.
                    if (chkUCreate.CheckState == CheckState.Checked)
                    {
                        chkURedirect.CheckState = CheckState.Checked;
                    }
                }

                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.Tasks)
                {
                    if (chkUCreate.CheckState == CheckState.Checked)
                    {
                        chkURedirect.CheckState = CheckState.Checked;
                    }
                }

                if (eMoudule == Shared.NucleusEnumerators.Nucleus_Objects.SystemSetup)
                {
                    // Under SystemSetup, Maintain copies every Create state, including Unchecked
                    // and Indeterminate. The change raises chkUMaintain's CheckStateChanged, which
                    // applies its own Report rule.
                    chkUMaintain.CheckState = chkUCreate.CheckState;
                }

                // The user-side Report test reads xtlFunction, not xtlListOfFunctions.
                if ((xtlFunction.Selection.Count > 0) && (xtlFunction.Selection[0]["FUNC_DESCR"].ToString().Equals("Report")))
                {
                    // Here the Indeterminate case is tested before Checked. The two cases cannot
                    // both hold, so the order does not change the result.
                    if (chkUCreate.CheckState == CheckState.Indeterminate && chkRepViewUser.CheckState == CheckState.Unchecked)
                    {
                        chkRepViewUser.CheckState = CheckState.Indeterminate;
                    }
                    else if (chkUCreate.CheckState == CheckState.Checked && chkRepViewUser.CheckState != CheckState.Checked)
                    {
                        chkRepViewUser.CheckState = CheckState.Checked;
                    }
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "chkUCreate_CheckStateChanged", this.Name, "Security"); }
                catch { }
            }

        }

        /// <summary>
        /// User-side Maintain box, with the same save-button logic as chkUCreate_CheckStateChanged,
        /// scanning the other user boxes. On a Report function it raises the user report-view box
        /// like the group-side rule.
        /// </summary>
        private void chkUMaintain_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                int i = -1;
                if (chkUMaintain.CheckState != CheckState.Indeterminate)
                {
                    if (bIsAdminAccess) btnSaveGrp.Enabled = true;

                }
                else
                {
                    if (chkUCreate.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkURelease.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkURemove.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkUbypass.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkUreassignresources.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkUReassignAdd.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkUReassignRemove.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkURegret.CheckState != CheckState.Indeterminate) i = 1;
                    if (chkRepViewUser.CheckState != CheckState.Indeterminate) i = 1;
                    if (i != 1)
                    {
                        if (xtlUser.Selection.Count > 1) btnSaveGrp.Enabled = false;
                        else if (bIsAdminAccess) btnSaveGrp.Enabled = true;
                    }
                    else if (bIsAdminAccess)
                    {
                        btnSaveGrp.Enabled = true;
                    }
                }
                // Unlike chkUCreate, Maintain has no SystemSetup link back to Create, so changing
                // Maintain alone leaves Create as it is.
                if ((xtlFunction.Selection.Count > 0) && (xtlFunction.Selection[0]["FUNC_DESCR"].ToString().Equals("Report")))
                {
                    if (chkUMaintain.CheckState == CheckState.Indeterminate && chkRepViewUser.CheckState == CheckState.Unchecked)
                    {
                        chkRepViewUser.CheckState = CheckState.Indeterminate;
                    }
                    else if (chkUMaintain.CheckState == CheckState.Checked && chkRepViewUser.CheckState != CheckState.Checked)
                    {
                        chkRepViewUser.CheckState = CheckState.Checked;
                    }
                }
            }

            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "chkUMaintain_CheckStateChanged", this.Name, "Security"); }
                catch { }
            }
        }
    }
}
