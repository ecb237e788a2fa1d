using System;
using System.Linq;
using System.Windows.Forms;

namespace WSecurity
{
    /// <summary>
    /// The part of the screen that opens it: the Load and tab handlers, the user-tab function
    /// click, and the helpers that reset the group (chk*) and user (chkU*) boxes.
    /// </summary>
    public partial class frmFunctionalSecurity : System.Windows.Forms.Form
    {
        /// <summary>
        /// Message-bundle names handed to oTools.GetMessage(string, string, bool) by the user-tab
        /// loader (frmFunctionalSecurity.UserRightsLoad.cs). Nested here so that it hides
        /// System.Windows.Forms.Message inside this class only.
        /// </summary>
        private static class Message
        {
            internal const string Security_Message_Bundle_XMLFile_Name = "Security_Message_Bundle.xml", ValidationSecurity_Message_Bundle_XMLFile_Name = "ValidationSecurity_Message_Bundle.xml";
        }

        /// <summary>
        /// The group-tab boxes, in the order fInsertCheckBoxValuesUserGrpSec reads them.
        /// </summary>
        private CheckBox[] GroupCheckBoxes()
        {
            return new CheckBox[] { chkCreate, chkMaintain, chkRemove, chkRelease, chkreassignresources, chkReassignAdd, chkReassignRemove, chkReassignSelf, chkBypass, chkReportView, chkRegret, chkStartWF, chkFlushWorkflow, chkRedirect, chkAdministerTimelogs, chkTransmitOldRevDoc, chkPublish, chkRevise, chkEditBudget, chkEditCommitment, chkEditCR, chkEditCO, chkApproveRejectCO, chkViewCst, chkReplace, chkAddToWrench, chkShare, chkManageRisk, chkManageSnag, chkManageIssue, chkManageNCRSafety, chkManageNCRQuality, chkObsolete, chkTendorView, chkAdministerSession };
        }

        /// <summary>
        /// The user-tab boxes, in the order fInsertCheckBoxValuesUserSec reads them, plus
        /// chkUAdministerTimelogs, which that method does not read.
        /// </summary>
        private CheckBox[] UserCheckBoxes()
        {
            return new CheckBox[] { chkUCreate, chkUMaintain, chkURemove, chkURelease, chkUbypass, chkUreassignresources, chkUReassignAdd, chkUReassignRemove, chkuReassignSelf, chkRepViewUser, chkURegret, chkUTransmitOldRevDoc, chkUAssignStartWf, chkUFlushWF, chkURedirect, chkURevise, chkUViewTendor, chkUObsolete, chkUPublish, chkUEditBudget, chkUEditCommitment, chkUEditCR, chkUEditCO, chkUApproveRejectCO, chkUViewCst, chkUReplace, chkUAddtoWrench, chkUShare, chkUManageRisk, chkUManageSnag, chkUManageIssue, chkUManageNCRSafety, chkUManageNCRQuality, chkUAdministerSession, chkUAdministerTimelogs };
        }

        /// <summary>
        /// The boxes of both tabs whose CheckStateChanged handlers decide btnSaveGrp
        /// (chkAdministerSession's handlers are empty).
        /// </summary>
        private CheckBox[] SaveRuleCheckBoxes()
        {
            return new CheckBox[] { chkCreate, chkMaintain, chkRelease, chkRemove, chkBypass, chkreassignresources, chkRegret, chkReportView, chkReplace, chkAddToWrench, chkShare, chkUCreate, chkUMaintain, chkURelease, chkURemove, chkUbypass, chkUreassignresources, chkURegret, chkRepViewUser, chkUReplace, chkUAddtoWrench, chkUShare };
        }

        /// <summary>
        /// A box without a save rule of its own (Manage Risk, the cost rights ...): a definite
        /// state enables btnSaveGrp for an admin, as the rule handlers do for their boxes, so that
        /// several selected groups or users can be saved on those functions too.
        /// </summary>
        private void chkWithoutSaveRule_CheckStateChanged(object sender, EventArgs e)
        {
            if (((CheckBox)sender).CheckState != CheckState.Indeterminate && bIsAdminAccess) btnSaveGrp.Enabled = true;
        }

        /// <summary>
        /// Puts every box of aChk into eState. Each assignment raises that box's
        /// CheckStateChanged handler, as the siblings' helpers do.
        /// </summary>
        private void SetCheckStates(CheckBox[] aChk, CheckState eState)
        {
            foreach (CheckBox chkBox in aChk)
            {
                chkBox.CheckState = eState;
            }
        }

        /// <summary>
        /// Sets every group box to Unchecked, which is saved as 0 (denied).
        /// </summary>
        private void checkGroup()
        {
            SetCheckStates(GroupCheckBoxes(), CheckState.Unchecked);
        }

        /// <summary>
        /// Sets every user box to Unchecked, which is saved as 0 (denied).
        /// </summary>
        private void checkUser()
        {
            SetCheckStates(UserCheckBoxes(), CheckState.Unchecked);
        }

        /// <summary>
        /// Sets every group box to Indeterminate, which is saved as 2 (unspecified; only a group's
        /// 1 grants). The name keeps the spelling of its callers.
        /// </summary>
        private void CheckUnspecufiedGroup()
        {
            SetCheckStates(GroupCheckBoxes(), CheckState.Indeterminate);
        }

        /// <summary>
        /// Sets every user box to Indeterminate, which is saved as 2 (unspecified: the user's
        /// groups decide).
        /// </summary>
        private void CheckUnspecifiedUser()
        {
            SetCheckStates(UserCheckBoxes(), CheckState.Indeterminate);
        }

        /// <summary>
        /// Several groups are selected: their stored rights may differ, so every group box shows
        /// Indeterminate. With every box Indeterminate and several groups selected there is
        /// nothing definite to save, so btnSaveGrp is disabled, as the box handlers
        /// (chkCreate_CheckStateChanged ...) decide; setting a box later enables it for an admin
        /// (chkWithoutSaveRule_CheckStateChanged for the boxes without a handler of their own).
        /// </summary>
        private void checkMultiUser()
        {
            try
            {
                CheckUnspecufiedGroup();
                btnSaveGrp.Enabled = bIsAdminAccess && xtlUserGroups.Selection.Count <= 1;
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", "frmFunctionalSecurity", "Security"); }
                catch { }
            }
        }

        /// <summary>
        /// The user-tab twin of checkMultiUser: several users selected, every user box shows
        /// Indeterminate and btnSaveGrp is worked out as the user box handlers do.
        /// </summary>
        private void checkMultipleUserSelected()
        {
            try
            {
                CheckUnspecifiedUser();
                btnSaveGrp.Enabled = bIsAdminAccess && xtlUser.Selection.Count <= 1;
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", "frmFunctionalSecurity", "Security"); }
                catch { }
            }
        }

        /// <summary>
        /// Opens the screen: works out admin access (a non-admin can browse but not change or
        /// save), fills the group tab's function list and groups and the user tab's group combo
        /// (which also fills the user list), then sets bflag so that tree events load rights, and
        /// hands the form to CWEIManager as the sibling screens do.
        /// </summary>
        private void frmFunctionalSecurity_Load(object sender, EventArgs e)
        {
            oTools.Msg("Initilising...");
            Cursor.Current = Cursors.WaitCursor;
            int iRetVal = -1;
            string sError = string.Empty;
            try
            {
                oTools.Localize(this, Shared.Enumerators.FormID.Security);
                eOpenerModule = eMoudule;

                // The boxes without a save rule of their own (no CheckStateChanged handler, or an
                // empty one) enable saving when set, as the rule handlers do for theirs.
                foreach (CheckBox chkBox in GroupCheckBoxes().Concat(UserCheckBoxes()).Except(SaveRuleCheckBoxes()))
                {
                    chkBox.CheckStateChanged += chkWithoutSaveRule_CheckStateChanged;
                }

                // The opener may already have set bIsAdminAccess; otherwise the database decides.
                // -1 shows the error and stops loading, as in frmMasterSecurity.
                iRetVal = new WSecurity.Tools(ref oTools).GetAdminAccess(oTools.LoginName, ref sError);
                if (iRetVal == 1)
                {
                    bIsAdminAccess = true;
                }
                if (!bIsAdminAccess)
                {
                    btnSaveGrp.Enabled = false;
                    btnsaveUsr.Enabled = false;
                    btnSelect.Enabled = false;
                    btnDeselect.Enabled = false;
                    btnunSp.Enabled = false;
                    btnselectall.Enabled = false;
                    btndeselectall.Enabled = false;
                    btnUnSpecify.Enabled = false;
                }
                if (iRetVal == -1)
                {
                    // GetAdminAccess has already shown its own message when sError is empty.
                    if (sError.Length > 0)
                    {
                        MessageBox.Show(sError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    return;
                }

                // The groups are loaded before the combo: FillTreelistUsers (reached through
                // FillComboUserGroup and filter) also rebinds the group tree from oDsGroupList.
                tpGroup.Select();
                FillTreelistFunctions(xtlListOfFunctions);
                FillTreelistUserGroup(xtlUserGroups);
                FillComboUserGroup();

                // Tree events and tab changes load rights and refill lists only from here on.
                bflag = true;

                Shared.CWEIManager oWei = new Shared.CWEIManager(ref oTools);
                object oForm = this;
                string sModuleName = string.Empty;
                // A result other than 1 is ignored, and the form stays usable.
                oWei.Initialise(System.Reflection.Assembly.GetExecutingAssembly().ManifestModule.Name, this.Name, ref oForm, ref sModuleName);
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", "frmFunctionalSecurity", "Security"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // finally, so the early return above also resets the status and the cursor.
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Refills the tab being shown, once the form has loaded: the group tab's function list
        /// and groups, or the user tab's function list and group combo (which refills the users,
        /// keeping the remembered combo index).
        /// </summary>
        private void tcFunctionalSecurity_Selected(object sender, TabControlEventArgs e)
        {
            try
            {
                if (bflag && e.TabPage != null)
                {
                    oTools.Msg("Initilising...");
                    Cursor.Current = Cursors.WaitCursor;
                    if (e.TabPage == tpGroup)
                    {
                        FillTreelistFunctions(xtlListOfFunctions);
                        FillTreelistUserGroup(xtlUserGroups);
                    }
                    else if (e.TabPage == tpUser)
                    {
                        FillTreelistFunctions(xtlFunction);
                        FillComboUserGroup();
                    }
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", "frmFunctionalSecurity", "Security"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            finally
            {
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// User-tab function click: records the module and, once loaded, shows the rights of the
        /// one selected user (fcheckboxselectUSer), Indeterminate for several users, or Unchecked
        /// when no user or no function is selected. Also called with a NodeEventArgs by the
        /// tree's SelectionChanged and AfterFocusNode handlers.
        /// </summary>
        private void xtlFunction_Click(object sender, EventArgs e)
        {
            try
            {
                if (bflag)
                {
                    if (xtlUser.Selection.Count > 0 && xtlFunction.Selection.Count > 0)
                    {
                        if (xtlUser.Selection.Count == 1)
                        {
                            fcheckboxselectUSer();
                        }
                        else
                        {
                            checkMultipleUserSelected();
                        }
                    }
                    else
                    {
                        checkUser();
                    }
                }
                if (xtlFunction.Selection.Count > 0)
                {
                    sSelectedModuleForUser = xtlFunction.Selection[0]["FUNC_DESCR"].ToString();
                }
            }
            catch (Exception ex)
            {
                try { oTools.ErrorLog(ex.ToString(), ex.Message, "", "frmFunctionalSecurity", "Security"); }
                catch { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                oTools.Msg();
                Cursor.Current = Cursors.Default;
            }
        }
    }
}
