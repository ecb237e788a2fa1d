/*
 * Event handlers for a security form that react to tri-state permission checkboxes and to two
 * search text boxes. Each permission checkbox handler decides whether btnSaveGrp may be enabled. A
 * box with a definite value enables saving for admin users. An indeterminate box disables saving
 * only when several rows are selected in the relevant tree list and no peer box holds a definite
 * value either. For the Report function, the remove, maintain, create and view boxes on the user
 * tab are kept in step, and because assigning CheckState from code raises the other box's
 * CheckStateChanged handler, these handlers call each other. The search boxes rebuild a DataView
 * RowFilter on every change, and two helpers hide every checkbox placed directly in a settings
 * group box.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using System.Linq;
using DevExpress.XtraTreeList;

namespace WSecurity
{
	public partial class frmFunctionalSecurity  : System.Windows.Forms.Form
	{
        #region Update Checkboxes
        /// <summary>
        /// Runs when the release box on the user tab changes. A definite value (Checked or
        /// Unchecked) enables saving for admins. An indeterminate value is the state that the
        /// disabling rule links to a multi-row selection in xtlUser, so in that case the peer boxes
        /// decide.
        /// </summary>
        private void chkURelease_CheckStateChanged(object sender, System.EventArgs e)
        {
            // Any exception in the handler is logged and not rethrown, so a failed check leaves
            // the button as it was and the form keeps running.
            try
            {
                // iPeerBoxSpecified starts at -1 and becomes 1 as soon as any peer box holds a
                // definite value. At that point some change exists that can still be saved for the
                // whole selection.
                int iPeerBoxSpecified = -1;

                if (chkURelease.CheckState != CheckState.Indeterminate)
                {
                    // Without admin access the button is left as it was. This branch only ever
                    // enables it and never disables it.
                    if(bIsAdminAccess == true)
                        btnSaveGrp.Enabled = true;
                }
                else
                {
                    // One peer holding Checked or Unchecked is enough. The flag is only ever set
                    // to 1 and never reset, so the order of these checks does not change the
                    // result.
                    if (chkUCreate.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUMaintain.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkURemove.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUbypass.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUreassignresources.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUReassignAdd.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUReassignRemove.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkURegret.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkRepViewUser.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;

                    // Example: three users are selected and this box and all nine peers are
                    // indeterminate, so the flag stays -1 and the button is disabled. With a
                    // single user selected, or with any peer definite, the else branch runs
                    // instead. Non-admins never get the button enabled here.
                    if (!(iPeerBoxSpecified == 1) && this.xtlUser.Selection.Count > 1)
                        btnSaveGrp.Enabled = false;
                    else
                    {
                        if (bIsAdminAccess == true)
                            btnSaveGrp.Enabled = true;
                    }
                }
            }
            catch (Exception oExept)
            {
                // The nested try stops a failure inside ErrorLog from escaping the event handler.
                // Such a failure is dropped silently.
                try
                {
                    oTools.ErrorLog(oExept.ToString(), oExept.Message, "chkURelease_CheckStateChanged", this.Name, "Security");
                }
                catch { }
            }
        }
        /// <summary>
        /// Uses the same save-button rule as the release handler, with the release box now among
        /// the peers, and then keeps the report view box in step when the selected function is
        /// Report.
        /// </summary>
        private void chkURemove_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                int iPeerBoxSpecified = -1;

                if (chkURemove.CheckState != CheckState.Indeterminate)
                {
                    if(bIsAdminAccess == true)
                        btnSaveGrp.Enabled = true;
                }
                else
                {
                    if (chkUCreate.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUMaintain.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkURelease.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUbypass.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUreassignresources.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUReassignAdd.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUReassignRemove.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkURegret.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkRepViewUser.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;

                    if (!(iPeerBoxSpecified == 1) && this.xtlUser.Selection.Count > 1)
                        btnSaveGrp.Enabled = false;
                    else
                    {
                        if (bIsAdminAccess == true)
                            btnSaveGrp.Enabled = true;
                    }
                }
                //Hiding and enabling change in row/reports when going for multiselect in individuals
                if ((this.xtlFunction.Selection.Count > 0) && this.xtlFunction.Selection[0]["FUNC_DESCR"].ToString().Equals("Report"))
                {
                    // When remove turns indeterminate while view is unchecked, view is raised to
                    // indeterminate. When remove becomes Checked, view is forced to Checked.
                    // Setting view raises chkRepViewUser_CheckStateChanged, which may set remove
                    // again. Example: remove goes indeterminate and view is unchecked, so view
                    // becomes indeterminate. The view handler then assigns indeterminate to
                    // remove, which it already holds, so no further event fires and the chain
                    // stops.
                    if (chkURemove.CheckState == CheckState.Indeterminate && chkRepViewUser.CheckState == CheckState.Unchecked)
                    {
                        chkRepViewUser.CheckState = CheckState.Indeterminate;
                    }
                    else if (chkURemove.CheckState == CheckState.Checked)
                    {
                        // An unchecked remove box leaves the view box untouched, so clearing
                        // remove never clears view from this side.
                        if (chkRepViewUser.CheckState != CheckState.Checked)
                        {
                            chkRepViewUser.CheckState = CheckState.Checked;
                        }
                    }
                }
            }
            catch (Exception oExept)
            {
                try
                {
                    oTools.ErrorLog(oExept.ToString(), oExept.Message, "chkURemove_CheckStateChanged", this.Name, "Security");
                }
                catch { }
            }
        }
        /// <summary>
        /// Same save-button rule for the bypass box, with the other eight user-tab boxes from the
        /// release handler acting as peers.
        /// </summary>
        private void chkUbypass_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                int iPeerBoxSpecified = -1;

                if (chkUbypass.CheckState != CheckState.Indeterminate)
                {
                    if(bIsAdminAccess == true)
                        btnSaveGrp.Enabled = true;
                }
                else
                {
                    if (chkUCreate.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUMaintain.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkURelease.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkURemove.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUreassignresources.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUReassignAdd.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUReassignRemove.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkURegret.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkRepViewUser.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;

                    if (!(iPeerBoxSpecified == 1) && this.xtlUser.Selection.Count > 1)
                        btnSaveGrp.Enabled = false;
                    else
                    {
                        if (bIsAdminAccess == true)
                            btnSaveGrp.Enabled = true;
                    }
                }
            }
            catch (Exception oExept)
            {
                try
                {
                    oTools.ErrorLog(oExept.ToString(), oExept.Message, "chkUbypass_CheckStateChanged", this.Name, "Security");
                }
                catch { }
            }
        }
        /// <summary>
        /// Same save-button rule for the reassign-resources box. Here the peers read are create,
        /// maintain, release, remove, bypass, regret and view.
        /// </summary>
        private void chkUreassignresources_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                int iPeerBoxSpecified = -1;

                if (chkUreassignresources.CheckState != CheckState.Indeterminate)
                {
                    if(bIsAdminAccess == true)
                        btnSaveGrp.Enabled = true;
                }
                else
                {
                    if (chkUCreate.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUMaintain.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkURelease.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkURemove.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUbypass.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkURegret.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkRepViewUser.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;

                    if (!(iPeerBoxSpecified == 1) && this.xtlUser.Selection.Count > 1)
                        btnSaveGrp.Enabled = false;
                    else
                    {
                        if (bIsAdminAccess == true)
                            btnSaveGrp.Enabled = true;
                    }
                }
            }
            catch (Exception oExept)
            {
                try
                {
                    oTools.ErrorLog(oExept.ToString(), oExept.Message, "chkUreassignresources_CheckStateChanged", this.Name, "Security");
                }
                catch { }
            }
        }
        /// <summary>
        /// Same save-button rule for the regret box, with the other eight user-tab boxes acting as
        /// peers.
        /// </summary>
        private void chkURegret_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                int iPeerBoxSpecified = -1;

                if (chkURegret.CheckState != CheckState.Indeterminate)
                {
                    if(bIsAdminAccess == true)
                        btnSaveGrp.Enabled = true;
                }
                else
                {
                    if (chkUCreate.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUMaintain.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkURelease.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkURemove.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUbypass.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUreassignresources.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUReassignAdd.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUReassignRemove.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkRepViewUser.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;

                    if (!(iPeerBoxSpecified == 1) && this.xtlUser.Selection.Count > 1)
                        btnSaveGrp.Enabled = false;
                    else
                    {
                        if (bIsAdminAccess == true)
                            btnSaveGrp.Enabled = true;
                    }
                }
            }
            catch (Exception oExept)
            {
                try
                {
                    oTools.ErrorLog(oExept.ToString(), oExept.Message, "chkURegret_CheckStateChanged", this.Name, "Security");
                }
                catch { }
            }
        }
        /// <summary>
        /// Same save-button rule for the report view box. Then, for the Report function only, its
        /// state is pushed down to the remove, maintain and create boxes.
        /// </summary>
        private void chkRepViewUser_CheckStateChanged(object sender, System.EventArgs e)
        {
            try
            {
                int iPeerBoxSpecified = -1;

                if (chkRepViewUser.CheckState != CheckState.Indeterminate)
                {
                    if (bIsAdminAccess == true)
                        btnSaveGrp.Enabled = true;
                }
                else
                {
                    if (chkUCreate.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUMaintain.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkURelease.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkURemove.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUbypass.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUreassignresources.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUReassignAdd.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUReassignRemove.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkURegret.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;

                    if (!(iPeerBoxSpecified == 1) && this.xtlUser.Selection.Count > 1)
                        btnSaveGrp.Enabled = false;
                    else
                    {
                        if (bIsAdminAccess == true)
                            btnSaveGrp.Enabled = true;
                    }
                }
                //Hiding and enabling change in row/reports when going for multiselect in individuals
                if ((this.xtlFunction.Selection.Count > 0) && this.xtlFunction.Selection[0]["FUNC_DESCR"].ToString().Equals("Report"))
                {
                    // An indeterminate view turns any of the three boxes that is not Unchecked
                    // into indeterminate, so an unchecked box stays unchecked. Each assignment
                    // raises that box's own handler. The remove handler then finds view
                    // indeterminate rather than unchecked, and does not assign view again.
                    if (chkRepViewUser.CheckState == CheckState.Indeterminate)
                    {
                        if (chkURemove.CheckState != CheckState.Unchecked)
                            chkURemove.CheckState = CheckState.Indeterminate;
                        if (chkUMaintain.CheckState != CheckState.Unchecked)
                            chkUMaintain.CheckState = CheckState.Indeterminate;
                        if (chkUCreate.CheckState != CheckState.Unchecked)
                            chkUCreate.CheckState = CheckState.Indeterminate;
                    }
                    // An unchecked view clears all three boxes. Assigning Unchecked to remove runs
                    // its handler, but that handler changes nothing on view, since remove is then
                    // neither indeterminate nor Checked.
                    if (chkRepViewUser.CheckState == CheckState.Unchecked)
                    {
                        chkURemove.CheckState = CheckState.Unchecked;
                        chkUMaintain.CheckState = CheckState.Unchecked;
                        chkUCreate.CheckState = CheckState.Unchecked;
                    }
                }
            }
            catch (Exception oExept)
            {
                try
                {
                    oTools.ErrorLog(oExept.ToString(), oExept.Message, "chkRepViewUser_CheckStateChanged", this.Name, "Security");
                }
                catch { }
            }
        }
        /// <summary>
        /// Has no body, so a change to this box runs no save-button or peer logic here.
        /// </summary>
        private void chkCreate_CheckedChanged(object sender, System.EventArgs e)
        {
        }
        #endregion
        /// <summary>
        /// Every text change re-applies the user filter through LookForNames.
        /// </summary>
        private void txtLookForNames_TextChanged(object sender, System.EventArgs e)
        {
                LookForNames();
        }
        /// <summary>
        /// Filters the user list to names that start with the typed text. When iFiltered equals 1
        /// the filter goes to oDsFiltered, and for any other value it goes to oDsUserList. Only the
        /// first table's DefaultView changes, so the rows stay in the table and only the visible
        /// set of the view differs.
        /// </summary>
        private void LookForNames()
        {
            string sLookFor = string.Empty;

            try
            {
                if (iFiltered == 1)
                {
                    sLookFor = txtLookForNames.Text.Trim();
                    // Square brackets are special in a DataView LIKE pattern, so each [ is written
                    // as [[] to match a literal bracket. Example: typing a[b gives a[[]b, and the
                    // trailing % turns it into a prefix match for names beginning with a[b, before
                    // the text passes through CompileSQL.
                    sLookFor = sLookFor.Replace("[", "[[]");
                    // Trim makes an all-blank box empty, which takes the else branch. That branch
                    // sets a comparison filter instead of clearing RowFilter.
                    if (sLookFor != string.Empty)
                        oDsFiltered.Tables[0].DefaultView.RowFilter = "USER_NAME LIKE '" + oTools.CompileSQL(sLookFor) + "%'";
                    else //just show the full list again
                        oDsFiltered.Tables[0].DefaultView.RowFilter = "USER_NAME <>'-999'";                 
                }
                else
                {
                    // Same steps as above, applied to oDsUserList.
                    sLookFor = txtLookForNames.Text.Trim();
                    sLookFor = sLookFor.Replace("[", "[[]");
                    if (sLookFor != string.Empty)
                        oDsUserList.Tables[0].DefaultView.RowFilter = "USER_NAME LIKE '" + oTools.CompileSQL(sLookFor) + "%'";
                    else //just show the full list again
                        oDsUserList.Tables[0].DefaultView.RowFilter = "USER_NAME <>'-999'"; 
                }
            }

            catch (Exception oExept)
            {
                // Logs with an empty method name. Message M_1883 is shown to the user even when
                // the logging itself failed.
                try
                {
                    oTools.ErrorLog(oExept.ToString(), oExept.Message, "", this.Name, "Master Security");
                }
                catch{}

                MessageBox.Show(WMsg.MsgManager.GetMessage("M_1883"), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            finally
            {
            }
        }
        /// <summary>
        /// Same prefix filter as LookForNames, applied to GROUP_DESC in oDsGroupList, with no
        /// iFiltered choice between data sets.
        /// </summary>
        private void txtGroupLookFor_TextChanged(object sender, System.EventArgs e)
        {
            string sLookFor = string.Empty;

            try
            {
                sLookFor = txtGroupLookFor.Text.Trim();
                // Brackets are escaped as [[] for the LIKE pattern here too, and the appended %
                // makes it a prefix match.
                sLookFor = sLookFor.Replace("[", "[[]");
                if (sLookFor != string.Empty)
                    oDsGroupList.Tables[0].DefaultView.RowFilter = "GROUP_DESC LIKE '" + oTools.CompileSQL(sLookFor) + "%'";
                else //just show the full list again
                    oDsGroupList.Tables[0].DefaultView.RowFilter = "GROUP_DESC <>'-999'";
                
            }

            catch (Exception oExept)
            {
                try
                {
                    oTools.ErrorLog(oExept.ToString(), oExept.Message, "", this.Name, "Master Security");
                }
                catch { }

                // The user is shown message M_1883 after any filter failure, whether or not the
                // log write succeeded.
                MessageBox.Show(WMsg.MsgManager.GetMessage("M_1883"), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation);
            }
            finally
            {

            }
        }

        #region Update Checkboxes
        /// <summary>
        /// Group-tab version of the save-button rule. Replace, AddToWrench and share are each
        /// other's peers, and the disabling test counts the selection in xtlUserGroups instead of
        /// xtlUser.
        /// </summary>
        private void chkReplace_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                int iPeerBoxSpecified = -1;

                if (chkReplace.CheckState != CheckState.Indeterminate)
                {
                    if (bIsAdminAccess == true)
                        btnSaveGrp.Enabled = true;
                }
                else
                {
                    if (chkAddToWrench.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkShare.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;

                    // Example: two groups are selected and all three boxes are indeterminate, so
                    // saving is disabled. With one group selected, or with any of the two peers
                    // definite, admins keep the button enabled.
                    if (!(iPeerBoxSpecified == 1) && this.xtlUserGroups.Selection.Count > 1)
                        btnSaveGrp.Enabled = false;
                    else
                    {
                        if (bIsAdminAccess == true)
                            btnSaveGrp.Enabled = true;
                    }
                }
            }
            catch (Exception oExept)
            {
                try
                {
                    oTools.ErrorLog(oExept.ToString(), oExept.Message, "chkReplace_CheckStateChanged", this.Name, "Security");
                }
                catch { }
            }
        }
        /// <summary>
        /// Same group-tab rule for the AddToWrench box, with replace and share as its peers.
        /// </summary>
        private void chkAddToWrench_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                int iPeerBoxSpecified = -1;

                if (chkAddToWrench.CheckState != CheckState.Indeterminate)
                {
                    if (bIsAdminAccess == true)
                        btnSaveGrp.Enabled = true;
                }
                else
                {
                    if (chkReplace.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkShare.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;

                    if (!(iPeerBoxSpecified == 1) && this.xtlUserGroups.Selection.Count > 1)
                        btnSaveGrp.Enabled = false;
                    else
                    {
                        if (bIsAdminAccess == true)
                            btnSaveGrp.Enabled = true;
                    }
                }
            }
            catch (Exception oExept)
            {
                try
                {
                    oTools.ErrorLog(oExept.ToString(), oExept.Message, "chkAddToWrench_CheckStateChanged", this.Name, "Security");
                }
                catch { }
            }
        }
        /// <summary>
        /// Same group-tab rule for the share box, with replace and AddToWrench as its peers.
        /// </summary>
        private void chkShare_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                int iPeerBoxSpecified = -1;

                if(chkShare.CheckState != CheckState.Indeterminate)
                {
                    if (bIsAdminAccess == true)
                        btnSaveGrp.Enabled = true;
                }
                else
                {
                    if (chkReplace.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkAddToWrench.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;

                    if (!(iPeerBoxSpecified == 1) && this.xtlUserGroups.Selection.Count > 1)
                        btnSaveGrp.Enabled = false;
                    else
                    {
                        if (bIsAdminAccess == true)
                            btnSaveGrp.Enabled = true;
                    }
                }
            }
            catch (Exception oExept)
            {
                try
                {
                    oTools.ErrorLog(oExept.ToString(), oExept.Message, "chkShare_CheckStateChanged", this.Name, "Security");
                }
                catch { }
            }
        }
        /// <summary>
        /// The U-prefixed replace, AddtoWrench and share boxes form their own peer set. Their
        /// multi-selection test also reads xtlUserGroups.
        /// </summary>
        private void chkUReplace_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                int iPeerBoxSpecified = -1;

                if (chkUReplace.CheckState != CheckState.Indeterminate)
                {
                    if (bIsAdminAccess == true)
                        btnSaveGrp.Enabled = true;
                }
                else
                {
                    if (chkUAddtoWrench.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUShare.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;

                    if (!(iPeerBoxSpecified == 1) && this.xtlUserGroups.Selection.Count > 1)
                        btnSaveGrp.Enabled = false;
                    else
                    {
                        if (bIsAdminAccess == true)
                            btnSaveGrp.Enabled = true;
                    }
                }
            }
            catch (Exception oExept)
            {
                try
                {
                    oTools.ErrorLog(oExept.ToString(), oExept.Message, "chkUReplace_CheckStateChanged", this.Name, "Security");
                }
                catch { }
            }
        }
        /// <summary>
        /// Same rule for the U-prefixed AddtoWrench box, with chkUReplace and chkUShare as its
        /// peers.
        /// </summary>
        private void chkUAddtoWrench_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                int iPeerBoxSpecified = -1;

                if (chkUAddtoWrench.CheckState != CheckState.Indeterminate)
                {
                    if (bIsAdminAccess == true)
                        btnSaveGrp.Enabled = true;
                }
                else
                {
                    if (chkUReplace.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUShare.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;

                    if (!(iPeerBoxSpecified == 1) && this.xtlUserGroups.Selection.Count > 1)
                        btnSaveGrp.Enabled = false;
                    else
                    {
                        if (bIsAdminAccess == true)
                            btnSaveGrp.Enabled = true;
                    }
                }
            }
            catch (Exception oExept)
            {
                try
                {
                    oTools.ErrorLog(oExept.ToString(), oExept.Message, "chkUAddtoWrench_CheckStateChanged", this.Name, "Security");
                }
                catch { }
            }
        }
        /// <summary>
        /// Same rule for the U-prefixed share box, with chkUReplace and chkUAddtoWrench as its
        /// peers.
        /// </summary>
        private void chkUShare_CheckStateChanged(object sender, EventArgs e)
        {
            try
            {
                int iPeerBoxSpecified = -1;

                if (chkUShare.CheckState != CheckState.Indeterminate)
                {
                    if (bIsAdminAccess == true)
                        btnSaveGrp.Enabled = true;
                }
                else
                {
                    if (chkUReplace.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;
                    if (chkUAddtoWrench.CheckState != CheckState.Indeterminate)
                        iPeerBoxSpecified = 1;

                    if (!(iPeerBoxSpecified == 1) && this.xtlUserGroups.Selection.Count > 1)
                        btnSaveGrp.Enabled = false;
                    else
                    {
                        if (bIsAdminAccess == true)
                            btnSaveGrp.Enabled = true;
                    }
                }
            }
            catch (Exception oExept)
            {
                try
                {
                    oTools.ErrorLog(oExept.ToString(), oExept.Message, "chkUShare_CheckStateChanged", this.Name, "Security");
                }
                catch { }
            }
        }
        /// <summary>
        /// Hides every CheckBox that is a direct child of gboSecuritySettings. OfType skips other
        /// control types, and boxes nested inside child containers are not reached. Any exception
        /// is swallowed, so a failure partway through can leave some boxes visible.
        /// </summary>
        private void HideAllCheckboxesUserGroupTab()
        {
            try
            {
                foreach (var chkCheckbox in gboSecuritySettings.Controls.OfType<CheckBox>())
                {
                    chkCheckbox.Visible = false;
                }
            }
            catch { }
        }
        /// <summary>
        /// Same as above for the direct CheckBox children of gboSecurity. Callers must make the
        /// needed boxes visible again themselves afterwards.
        /// </summary>
        private void HideAllCheckboxesUserTab()
        {
            try
            {
                foreach (var chkCheckbox in gboSecurity.Controls.OfType<CheckBox>())
                {
                    chkCheckbox.Visible = false;
                }
            }
            catch { }
        
        }
        #endregion

        /// <summary>
        /// Has no body, so a change to this box runs no save-button logic.
        /// </summary>
        private void chkAdministerSession_CheckStateChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Has no body, so a change to this user-tab box runs no save-button logic.
        /// </summary>
        private void chkUAdministerSession_CheckStateChanged(object sender, EventArgs e)
        {

        }



    }
}
