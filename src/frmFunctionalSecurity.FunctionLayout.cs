/*
 * Reconfigures the rights checkboxes of the functional security form each time an entry in the
 * function tree list is clicked, so that each module shows only its own rights, with its own
 * captions and rows. When bflag is set, a reset block first restores a common default layout. The
 * FUNC_DESCR text of the first selected function node then picks a branch that hides, shows,
 * relabels, enables and moves checkboxes on a 20-pixel grid at x = 19. Afterwards
 * fcheckboxselectGroup is called when both a user group and a function are selected, and
 * checkGroup is called otherwise. The module name is then stored in sSecletedModuleForGroup unless
 * the checkGroup path ran.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using WMsg;
using WBizLogics;

namespace WSecurity
{
	public partial class frmFunctionalSecurity : System.Windows.Forms.Form
	{
        /// <summary>
        /// Click handler for xtlListOfFunctions. The layout work runs only while bflag is true.
        /// With bflag false, the handler only records the selected module name and then runs the
        /// cursor and message clean-up at the end. Any exception raised in the body is logged and
        /// shown as a warning rather than passed to the caller.
        /// </summary>
        private void xtlListOfFunctions_Click(object sender, System.EventArgs e)
        {
            // The try covers both the layout pass and the recording of the module name, so a
            // failure in either ends up in the same catch.
            try
            {
                // Only the checkGroup path sets this to true. In that case it stops
                // sSecletedModuleForGroup from being overwritten.
                bool bSkipModule = false;
                // The branches below assume that the reset block which follows has already run.
                // Several of them change only some properties, such as Visible or Text, and rely
                // on this baseline for the rest, for example Location and Enabled.
                if (bflag)
                {
                    // Replace, AddToWrench and Share are hidden here, and only the File Manager
                    // branch shows them. chkAdministerSession is hidden here, and only the Live
                    // Review branch shows it. Switching modules therefore never leaves these four
                    // showing.
                    chkReplace.Visible = false;
                    chkAddToWrench.Visible = false;
                    chkShare.Visible = false;
                    chkAdministerSession.Visible = false;

                    // The common rights are made visible again before branching, and each branch
                    // hides what its module lacks. For example, chkReassignAdd, shown here, stays
                    // visible only for Workflow, Work Break Down Structure, CP and CN. Every other
                    // branch hides it, including the final else.
                    chkCreate.Visible = true;
                    chkMaintain.Visible = true;
                    chkRelease.Visible = true;
                    chkRemove.Visible = true;
                    chkreassignresources.Visible = true;
                    chkReassignAdd.Visible = true;
                    chkReassignRemove.Visible = true;
                    chkReassignSelf.Visible = true;
                    chkBypass.Visible = true;
                    chkRegret.Visible = true;
                    chkReportView.Visible = true;
                    // No branch shows chkAdministerTimelogs again. Even TimeSheet hides it, and
                    // relabels chkreassignresources as "Administer Time logs" instead.
                    chkAdministerTimelogs.Visible = false;
                    // chkTransmitOldRevDoc is shown here, but every named branch hides it and the
                    // final else does not touch it. It therefore stays visible only for a module
                    // name that matches none of the listed strings and is not Report.
                    chkTransmitOldRevDoc.Visible = true;

                    // These positions sit on the same 20-pixel grid at x = 19 that the branches use
                    // (18, 38, 58, 78, 98, 118, 138).
                    chkTransmitOldRevDoc.Location = new System.Drawing.Point(19, 98);
                    // Tender moves chkCreate and chkMaintain, and Document Package moves
                    // chkRemove. These rows are restored on every click before a branch runs, so a
                    // moved checkbox does not carry its position into the next module.
                    chkRemove.Location = new System.Drawing.Point(19, 78);
                    chkCreate.Location = new System.Drawing.Point(19, 18);
                    chkMaintain.Location = new System.Drawing.Point(19, 38);

                    // Captions that some branches change are restored here. Document Submittal and
                    // Document Package relabel chkRedirect to "View" and chkRegret to "Submit",
                    // Workflow relabels chkRemove, and DashBoard relabels chkCreate. The captions
                    // of chkMaintain, chkRelease and chkStartWF are not reset; each branch that
                    // leaves them visible sets its own caption.
                    chkRedirect.Text = "Redirect";
                    chkRegret.Text = "Regret";
                    chkRemove.Text = "Remove";
                    chkCreate.Text = "Create";
                    // The default spot of chkReportView is (143, 19), away from the left column.
                    // The Report branch moves it onto the position of chkRelease.
                    chkReportView.Left = 143;
                    chkReportView.Top = 19;
                    Point point = new Point(19, 118);

                    // Report is tested in its own if, not as part of the chain below. A Report
                    // selection therefore runs this block and then, because it matches none of the
                    // chain's strings, the final else as well. That else skips its
                    // Remove/ReportView/Release step for Report, but it still assigns captions
                    // such as "Release/Close" to controls hidden here.
                    if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Report"))
                    {
                        // Report hides chkTransmitOldRevDoc, the reassign group and Bypass. Once
                        // the rest of this block has run, the visible rights are Create, Edit,
                        // Remove and Report View.
                        chkTransmitOldRevDoc.Visible = false;

                        chkreassignresources.Visible = false;
                        chkReassignAdd.Visible = false;
                        chkReassignRemove.Visible = false;
                        chkReassignSelf.Visible = false;
                        chkBypass.Visible = false;
                        // Report grants Create, Edit and Remove but not Release. chkRelease is
                        // disabled and hidden, and its slot goes to chkReportView.
                        chkRemove.Enabled = true;

                        chkRemove.Location = new System.Drawing.Point(19, 78);
                        chkMaintain.Enabled = true;
                        chkCreate.Enabled = true;
                        chkRelease.Enabled = false;
                        chkreassignresources.Enabled = false;
                        chkRegret.Visible = false;
                        chkReportView.Visible = true;
                        chkReportView.Enabled = true;
                        chkRemove.Text = "Remove";
                        chkRemove.Enabled = true;
                        chkRelease.Visible = false;
                        // chkReportView takes the current Left and Top of chkRelease. This handler
                        // never sets the position of chkRelease, so the result depends on where
                        // that control already sits.
                        chkReportView.Left = chkRelease.Left;
                        chkReportView.Top = chkRelease.Top;
                        chkRedirect.Visible = false;
                        chkStartWF.Visible = false;
                        // chkMaintain is captioned "Edit" in every case where it is visible,
                        // except Smart Folders, which uses "Publish".
                        chkMaintain.Text = "Edit";
                        chkFlushWorkflow.Visible = false;
                        chkManageRisk.Visible = false;
                        chkObsolete.Visible = false;
                        chkPublish.Visible = false;
                        chkRevise.Visible = false;
                        chkTendorView.Visible = false;
                        chkEditBudget.Visible = false;
                        chkEditCommitment.Visible = false;
                        chkEditCR.Visible = false;
                        chkEditCO.Visible = false;
                        chkApproveRejectCO.Visible = false;
                        chkViewCst.Visible = false;
                        chkManageSnag.Visible = false;
                        chkManageIssue.Visible = false;
                        chkManageNCRSafety.Visible = false;
                        chkManageNCRQuality.Visible = false;
                    }
                    // The else-if chain starts here. Each test uses String.Equals, which is exact
                    // and case-sensitive. A FUNC_DESCR value that differs only in case or spacing
                    // falls through to the final else.
                    if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Workflow"))
                    {
                        chkTransmitOldRevDoc.Visible = false;
                        // Workflow shows the full reassign group together with Bypass, Regret,
                        // Redirect and chkFlushWorkflow. It is the only module that shows
                        // chkFlushWorkflow, and the only one that shows chkRegret under its
                        // default "Regret" caption.
                        chkreassignresources.Visible = true;
                        chkReassignAdd.Visible = true;
                        chkReassignRemove.Visible = true;
                        chkReassignSelf.Visible = true;
                        chkBypass.Enabled = true;
                        chkBypass.Visible = true;
                        chkRemove.Enabled = true;
                        chkRemove.Location = new System.Drawing.Point(19, 78);
                        chkMaintain.Enabled = true;
                        chkCreate.Enabled = true;
                        chkMaintain.Text = "Edit";
                        // This "Release" caption differs from the "Release/Close" used by Work
                        // Break Down Structure, CP, CN and the final else.
                        chkRelease.Text = "Release";
                        chkreassignresources.Text = "Reassign Resources";
                        chkRemove.Text = "Remove/" + "Obsolete";
                        chkBypass.Text = "Bypass";
                        chkRegret.Visible = true;
                        chkRegret.Enabled = true;
                        chkReportView.Visible = false;
                        chkRelease.Enabled = true;
                        chkreassignresources.Enabled = true;
                        chkRelease.Visible = true;
                        chkRedirect.Visible = true;
                        chkStartWF.Visible = true;
                        // Here, assigning or starting a workflow and flushing one are two
                        // checkboxes, chkStartWF and chkFlushWorkflow. Work Break Down Structure,
                        // CP and CN instead show one chkStartWF captioned "Assign/Start/Flush
                        // Workflow" and hide chkFlushWorkflow.
                        chkStartWF.Text = "Assign/Start Workflow";
                        chkFlushWorkflow.Visible = true;
                        chkManageRisk.Visible = false;
                        chkObsolete.Visible = false;
                        chkPublish.Visible = false;
                        chkRevise.Visible = false;
                        chkTendorView.Visible = false;
                        chkEditBudget.Visible = false;
                        chkEditCommitment.Visible = false;
                        chkEditCR.Visible = false;
                        chkEditCO.Visible = false;
                        chkApproveRejectCO.Visible = false;
                        chkViewCst.Visible = false;
                        chkManageSnag.Visible = false;
                        chkManageIssue.Visible = false;
                        chkManageNCRSafety.Visible = false;
                        chkManageNCRQuality.Visible = false;
                    }
                    else if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("TimeSheet"))
                    {
                        chkTransmitOldRevDoc.Visible = false;

                        // TimeSheet reuses workflow checkboxes under other captions: chkStartWF
                        // becomes "Manage Activity", chkRelease becomes "Approve" and
                        // chkreassignresources becomes "Administer Time logs".
                        chkStartWF.Text = "Manage Activity";
                        chkRelease.Text = "Approve";
                        chkStartWF.Visible = true;
                        chkBypass.Visible = false;
                        // Create, Edit and Remove are forced on and disabled, so for TimeSheet
                        // these three rights are always checked and cannot be cleared in the form.
                        // The reset block does not re-enable them. Every later branch that shows
                        // one of them sets Enabled = true itself.
                        chkCreate.Checked = true;
                        chkCreate.Enabled = false;
                        chkMaintain.Checked = true;
                        chkMaintain.Enabled = false;
                        chkRemove.Text = "Remove";
                        chkRemove.Location = new System.Drawing.Point(19, 78);
                        chkRemove.Checked = true;
                        chkRemove.Enabled = false;
                        chkRegret.Visible = false;
                        chkReportView.Visible = false;
                        chkRelease.Enabled = true;
                        chkreassignresources.Enabled = true;
                        chkRelease.Visible = true;
                        chkRedirect.Visible = false;
                        // chkreassignresources is shown while its three sub-options (Self, Add,
                        // Remove) are hidden, so it stands alone under its TimeSheet caption.
                        chkreassignresources.Visible = true;
                        chkreassignresources.Enabled = true;
                        chkReassignSelf.Visible = false;
                        chkReassignAdd.Visible = false;
                        chkReassignRemove.Visible = false;
                        chkreassignresources.Text = "Administer Time logs";
                        chkMaintain.Text = "Edit";
                        chkAdministerTimelogs.Visible = false;
                        chkAdministerTimelogs.Enabled = false;
                        chkFlushWorkflow.Visible = false;

                        chkManageRisk.Visible = false;
                        chkObsolete.Visible = false;
                        chkPublish.Visible = false;
                        chkRevise.Visible = false;
                        chkTendorView.Visible = false;
                        chkEditBudget.Visible = false;
                        chkEditCommitment.Visible = false;
                        chkEditCR.Visible = false;
                        chkEditCO.Visible = false;
                        chkApproveRejectCO.Visible = false;
                        chkViewCst.Visible = false;
                        chkManageSnag.Visible = false;
                        chkManageIssue.Visible = false;
                        chkManageNCRSafety.Visible = false;
                        chkManageNCRQuality.Visible = false;
                    }
                    else if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Work Break Down Structure"))
                    {
                        chkTransmitOldRevDoc.Visible = false;

                        // Work Break Down Structure, CP and CN show the same set of rights: the
                        // full reassign group, Bypass, Release captioned "Release/Close", Redirect
                        // and one combined workflow checkbox. None of them shows Regret or Report
                        // View.
                        chkBypass.Visible = true;
                        chkRemove.Text = "Remove";

                        chkRemove.Location = new System.Drawing.Point(19, 78);
                        chkRemove.Enabled = true;
                        chkMaintain.Enabled = true;
                        chkCreate.Enabled = true;
                        chkRelease.Text = "Release/Close";
                        chkRelease.Enabled = true;
                        chkreassignresources.Visible = true;
                        chkReassignAdd.Visible = true;
                        chkReassignRemove.Visible = true;
                        chkreassignresources.Enabled = true;
                        chkReassignSelf.Visible = true;
                        chkreassignresources.Text = "Reassign Resources";
                        chkBypass.Text = "Bypass";
                        chkRegret.Visible = false;
                        chkReportView.Visible = false;
                        chkRelease.Visible = true;
                        chkRedirect.Visible = true;
                        chkStartWF.Visible = true;
                        chkMaintain.Text = "Edit";
                        chkStartWF.Text = "Assign/Start/Flush Workflow";
                        chkFlushWorkflow.Visible = false;
                        chkManageRisk.Visible = false;
                        chkObsolete.Visible = false;
                        chkPublish.Visible = false;
                        chkRevise.Visible = false;
                        chkTendorView.Visible = false;
                        chkEditBudget.Visible = false;
                        chkEditCommitment.Visible = false;
                        chkEditCR.Visible = false;
                        chkEditCO.Visible = false;
                        chkApproveRejectCO.Visible = false;
                        chkViewCst.Visible = false;
                        chkManageSnag.Visible = false;
                        chkManageIssue.Visible = false;
                        chkManageNCRSafety.Visible = false;
                        chkManageNCRQuality.Visible = false;


                    }
                    else if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("CP"))
                    {
                        // The CP and CN branches run the same statements, so after the shared
                        // reset block the two modules always end with the same layout.
                        chkTransmitOldRevDoc.Visible = false;

                        chkreassignresources.Visible = true;
                        chkReassignAdd.Visible = true;
                        chkReassignRemove.Visible = true;
                        chkReassignSelf.Visible = true;
                        chkBypass.Visible = true;
                        chkBypass.Enabled = true;
                        chkRemove.Text = "Remove";
                        chkRemove.Location = new System.Drawing.Point(19, 78);
                        chkRemove.Enabled = true;
                        chkReportView.Visible = false;
                        chkRelease.Enabled = true;
                        chkMaintain.Enabled = true;
                        chkCreate.Enabled = true;
                        chkRelease.Text = "Release/Close";
                        chkreassignresources.Text = "Reassign Resources";
                        chkBypass.Text = "Bypass";
                        chkRegret.Visible = false;
                        point = new Point(19, 98);
                        chkRelease.Visible = true;
                        chkRedirect.Visible = true;
                        chkStartWF.Visible = true;
                        chkMaintain.Text = "Edit";
                        chkStartWF.Text = "Assign/Start/Flush Workflow";
                        chkFlushWorkflow.Visible = false;
                        chkManageRisk.Visible = false;
                        chkObsolete.Visible = false;
                        chkPublish.Visible = false;
                        chkRevise.Visible = false;
                        chkTendorView.Visible = false;
                        chkEditBudget.Visible = false;
                        chkEditCommitment.Visible = false;
                        chkEditCR.Visible = false;
                        chkEditCO.Visible = false;
                        chkApproveRejectCO.Visible = false;
                        chkViewCst.Visible = false;
                        chkManageSnag.Visible = false;
                        chkManageIssue.Visible = false;
                        chkManageNCRSafety.Visible = false;
                        chkManageNCRQuality.Visible = false;
                    }
                    else if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("CN"))
                    {
                        // Same statements as the CP branch above. A change to one leaves the two
                        // modules looking different unless it is repeated here.
                        chkTransmitOldRevDoc.Visible = false;

                        chkreassignresources.Visible = true;
                        chkReassignAdd.Visible = true;
                        chkReassignRemove.Visible = true;
                        chkReassignSelf.Visible = true;
                        chkBypass.Visible = true;
                        chkBypass.Enabled = true;
                        chkRemove.Text = "Remove";
                        chkRemove.Location = new System.Drawing.Point(19, 78);
                        chkRemove.Enabled = true;
                        chkReportView.Visible = false;
                        chkRelease.Enabled = true;
                        chkMaintain.Enabled = true;
                        chkCreate.Enabled = true;
                        chkRelease.Text = "Release/Close";
                        chkreassignresources.Text = "Reassign Resources";
                        chkBypass.Text = "Bypass";
                        chkRegret.Visible = false;
                        point = new Point(19, 98);
                        chkRelease.Visible = true;
                        chkRedirect.Visible = true;
                        chkStartWF.Visible = true;
                        chkMaintain.Text = "Edit";
                        chkStartWF.Text = "Assign/Start/Flush Workflow";
                        chkFlushWorkflow.Visible = false;
                        chkManageRisk.Visible = false;
                        chkObsolete.Visible = false;
                        chkPublish.Visible = false;
                        chkRevise.Visible = false;
                        chkTendorView.Visible = false;
                        chkEditBudget.Visible = false;
                        chkEditCommitment.Visible = false;
                        chkEditCR.Visible = false;
                        chkEditCO.Visible = false;
                        chkApproveRejectCO.Visible = false;
                        chkViewCst.Visible = false;
                        chkManageSnag.Visible = false;
                        chkManageIssue.Visible = false;
                        chkManageNCRSafety.Visible = false;
                        chkManageNCRQuality.Visible = false;
                    }
                    else if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("MOM"))
                    {
                        chkTransmitOldRevDoc.Visible = false;

                        // MOM offers only Create, Edit, Remove and Release, with Release captioned
                        // "Approve" as in TimeSheet. All workflow, redirect and reassign options
                        // are hidden.
                        chkreassignresources.Visible = false;
                        chkReassignAdd.Visible = false;
                        chkReassignRemove.Visible = false;
                        chkReassignSelf.Visible = false;
                        chkBypass.Visible = false;
                        chkRemove.Text = "Remove";
                        chkRemove.Location = new System.Drawing.Point(19, 78);
                        chkRemove.Enabled = true;
                        chkReportView.Visible = false;
                        chkRelease.Enabled = true;
                        chkMaintain.Enabled = true;
                        chkCreate.Enabled = true;
                        chkRelease.Text = "Approve";
                        chkRegret.Visible = false;
                        point = new Point(19, 98);
                        chkRelease.Visible = true;
                        chkRedirect.Visible = false;
                        chkStartWF.Visible = false;
                        chkMaintain.Text = "Edit";
                        chkFlushWorkflow.Visible = false;
                        chkManageRisk.Visible = false;
                        chkObsolete.Visible = false;
                        chkPublish.Visible = false;
                        chkRevise.Visible = false;
                        chkTendorView.Visible = false;
                        chkEditBudget.Visible = false;
                        chkEditCommitment.Visible = false;
                        chkEditCR.Visible = false;
                        chkEditCO.Visible = false;
                        chkApproveRejectCO.Visible = false;
                        chkViewCst.Visible = false;
                        chkManageSnag.Visible = false;
                        chkManageIssue.Visible = false;
                        chkManageNCRSafety.Visible = false;
                        chkManageNCRQuality.Visible = false;
                    }
                    else if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Smart Folders"))
                    {
                        chkTransmitOldRevDoc.Visible = false;

                        // Smart Folders shows only chkCreate and chkMaintain, with chkMaintain
                        // captioned "Publish".
                        chkRelease.Visible = false;
                        chkCreate.Text = "Create";
                        chkCreate.Visible = true;
                        chkCreate.Enabled = true;
                        chkMaintain.Enabled = true;
                        chkMaintain.Text = "Publish";
                        chkMaintain.Visible = true;
                        chkRelease.Visible = false;
                        chkRemove.Text = "Remove";
                        chkRemove.Location = new System.Drawing.Point(19, 78);
                        // chkRemove is given its caption and row and is then hidden, so only
                        // Create and Publish remain for this module.
                        chkRemove.Visible = false;
                        chkreassignresources.Visible = false;
                        chkReassignAdd.Visible = false;
                        chkReassignRemove.Visible = false;
                        chkReassignSelf.Visible = false;
                        chkBypass.Visible = false;
                        chkRegret.Visible = false;
                        chkReportView.Visible = false;

                        chkRedirect.Visible = false;
                        chkStartWF.Visible = false;
                        chkFlushWorkflow.Visible = false;
                        chkManageRisk.Visible = false;
                        chkObsolete.Visible = false;
                        chkPublish.Visible = false;
                        chkRevise.Visible = false;
                        chkTendorView.Visible = false;
                        chkEditBudget.Visible = false;
                        chkEditCommitment.Visible = false;
                        chkEditCR.Visible = false;
                        chkEditCO.Visible = false;
                        chkApproveRejectCO.Visible = false;
                        chkViewCst.Visible = false;
                        chkManageSnag.Visible = false;
                        chkManageIssue.Visible = false;
                        chkManageNCRSafety.Visible = false;
                        chkManageNCRQuality.Visible = false;
                    }
                    else if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("DashBoard"))
                    {
                        // DashBoard leaves a single right visible, chkCreate. chkMaintain,
                        // chkRemove and chkRelease are all hidden.
                        chkRelease.Visible = false;
                        // DashBoard relabels chkCreate as "Publish".
                        chkCreate.Text = "Publish";
                        chkTransmitOldRevDoc.Visible = false;
                        chkEditBudget.Visible = false;
                        chkEditCommitment.Visible = false;
                        chkEditCR.Visible = false;
                        chkEditCO.Visible = false;
                        chkApproveRejectCO.Visible = false;
                        chkViewCst.Visible = false;
                        chkCreate.Visible = true;
                        chkCreate.Enabled = true;
                        chkMaintain.Visible = false;
                        chkRelease.Visible = false;
                        chkRemove.Text = "Remove";
                        chkRemove.Location = new System.Drawing.Point(19, 78);
                        chkRemove.Visible = false;
                        chkreassignresources.Visible = false;
                        chkReassignAdd.Visible = false;
                        chkReassignRemove.Visible = false;
                        chkReassignSelf.Visible = false;
                        chkBypass.Visible = false;
                        chkRegret.Visible = false;
                        chkReportView.Visible = false;

                        chkRedirect.Visible = false;
                        chkStartWF.Visible = false;
                        chkFlushWorkflow.Visible = false;

                        chkManageRisk.Visible = false;
                        chkObsolete.Visible = false;
                        chkPublish.Visible = false;
                        chkRevise.Visible = false;
                        chkTendorView.Visible = false;
                        chkManageSnag.Visible = false;
                        chkManageIssue.Visible = false;
                        chkManageNCRSafety.Visible = false;
                        chkManageNCRQuality.Visible = false;
                    }
                    else if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Document Submittal"))
                    {
                        // Document Submittal relabels three workflow checkboxes: chkRelease
                        // becomes "Complete/Register/Download", chkRedirect becomes "View" and
                        // chkRegret becomes "Submit". The reset block restores the captions of
                        // Redirect and Regret on the next click. For chkRelease, the next branch
                        // that shows it sets its own caption.
                        chkTransmitOldRevDoc.Visible = false;

                        chkMaintain.Text = "Edit";
                        chkreassignresources.Visible = false;
                        chkReassignAdd.Visible = false;
                        chkReassignRemove.Visible = false;
                        chkReassignSelf.Visible = false;
                        chkBypass.Visible = false;
                        chkMaintain.Enabled = true;
                        chkCreate.Enabled = true;
                        chkRemove.Enabled = true;
                        chkRelease.Text = "Complete/Register/Download";
                        chkRelease.Enabled = true;
                        chkRedirect.Visible = true;
                        chkRedirect.Enabled = true;
                        // "View" here and in Document Package is the only caption chkRedirect gets
                        // besides the default "Redirect" restored at the top.
                        chkRedirect.Text = "View";
                        chkReportView.Visible = false;
                        chkStartWF.Visible = false;
                        chkRegret.Visible = true;
                        chkRegret.Enabled = true;
                        chkRegret.Text = "Submit";
                        chkRemove.Location = new System.Drawing.Point(19, 78);
                        chkFlushWorkflow.Visible = false;

                        chkManageRisk.Visible = false;
                        chkObsolete.Visible = false;
                        chkPublish.Visible = false;
                        chkRevise.Visible = false;
                        chkTendorView.Visible = false;
                        chkEditBudget.Visible = false;
                        chkEditCommitment.Visible = false;
                        chkEditCR.Visible = false;
                        chkEditCO.Visible = false;
                        chkApproveRejectCO.Visible = false;
                        chkViewCst.Visible = false;
                        chkManageSnag.Visible = false;
                        chkManageIssue.Visible = false;
                        chkManageNCRSafety.Visible = false;
                        chkManageNCRQuality.Visible = false;
                    }
                    else if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Document Package"))
                    {
                        // Document Package uses the Submittal layout without Release and without
                        // Complete/Register/Download.
                        chkTransmitOldRevDoc.Visible = false;

                        chkMaintain.Text = "Edit";
                        chkreassignresources.Visible = false;
                        chkReassignAdd.Visible = false;
                        chkReassignRemove.Visible = false;
                        chkReassignSelf.Visible = false;
                        chkBypass.Visible = false;
                        chkMaintain.Enabled = true;
                        chkCreate.Enabled = true;
                        chkRemove.Enabled = true;
                        chkRelease.Text = "Complete/Register";
                        // The caption of chkRelease is set just before the control is hidden, so
                        // it is not seen for this module.
                        chkRelease.Visible = false;
                        chkRedirect.Visible = true;
                        chkRedirect.Enabled = true;
                        chkRedirect.Text = "View";
                        chkReportView.Visible = false;
                        chkStartWF.Visible = false;
                        chkRegret.Visible = true;
                        chkRegret.Enabled = true;
                        chkRegret.Text = "Submit";
                        // chkRemove moves up to y = 58, one 20-pixel row above the y = 78 every
                        // other branch uses. The reset block puts it back on the next click.
                        chkRemove.Location = new System.Drawing.Point(19, 58);
                        chkFlushWorkflow.Visible = false;

                        chkManageRisk.Visible = false;
                        chkObsolete.Visible = false;
                        chkPublish.Visible = false;
                        chkRevise.Visible = false;
                        chkTendorView.Visible = false;
                        chkEditBudget.Visible = false;
                        chkEditCommitment.Visible = false;
                        chkEditCR.Visible = false;
                        chkEditCO.Visible = false;
                        chkApproveRejectCO.Visible = false;
                        chkViewCst.Visible = false;
                        chkManageSnag.Visible = false;
                        chkManageIssue.Visible = false;
                        chkManageNCRSafety.Visible = false;
                        chkManageNCRQuality.Visible = false;
                    }
                    else if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Live Review"))
                    {
                        // Live Review shows only chkAdministerSession. It is placed where
                        // chkCreate sits.
                        chkCreate.Visible = false;
                        chkMaintain.Visible = false;
                        chkRelease.Visible = false;
                        chkRemove.Visible = false;
                        chkreassignresources.Visible = false;
                        chkReassignAdd.Visible = false;
                        chkReassignRemove.Visible = false;
                        chkReassignSelf.Visible = false;
                        chkBypass.Visible = false;
                        chkRegret.Visible = false;
                        chkReportView.Visible = false;
                        chkRedirect.Visible = false;
                        chkTransmitOldRevDoc.Visible = false;

                        chkStartWF.Visible = false;
                        chkViewCst.Visible = false;
                        chkEditBudget.Visible = false;
                        chkEditCommitment.Visible = false;
                        chkEditCR.Visible = false;
                        chkEditCO.Visible = false;
                        chkApproveRejectCO.Visible = false;
                        chkManageRisk.Visible = false;
                        chkObsolete.Visible = false;
                        chkPublish.Visible = false;
                        chkRevise.Visible = false;
                        chkTendorView.Visible = false;
                        chkFlushWorkflow.Visible = false;
                        chkManageSnag.Visible = false;
                        chkManageIssue.Visible = false;
                        chkManageNCRSafety.Visible = false;
                        chkManageNCRQuality.Visible = false;

                        chkAdministerSession.Visible = true;
                        // The reset block put chkCreate at (19, 18), so chkAdministerSession lands
                        // on the first row. Hiding a control does not change its Location, so
                        // copying it after chkCreate is hidden still gives that position.
                        chkAdministerSession.Location = chkCreate.Location;
                    }
                    else if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Risk"))
                    {
                        // Risk hides every standard right and shows only chkManageRisk.
                        chkTransmitOldRevDoc.Visible = false;

                        chkreassignresources.Visible = false;
                        chkReassignAdd.Visible = false;
                        chkReassignRemove.Visible = false;
                        chkReassignSelf.Visible = false;
                        chkBypass.Visible = false;
                        // While chkMaintain and chkRemove are hidden, disabling them has no
                        // visible effect. Every branch that shows them again sets Enabled = true.
                        chkMaintain.Enabled = false;
                        chkMaintain.Visible = false;
                        chkCreate.Visible = false;
                        chkRemove.Enabled = false;
                        chkRemove.Visible = false;
                        chkRelease.Visible = false;

                        chkRedirect.Visible = false;
                        chkRedirect.Enabled = false;
                        chkReportView.Visible = false;
                        chkStartWF.Visible = false;
                        chkRegret.Visible = false;
                        chkRegret.Enabled = false;
                        chkFlushWorkflow.Visible = false;

                        // chkManageRisk sits on the second row (y = 38), and the first row is left
                        // empty for this module.
                        chkManageRisk.Location = new Point(19, 38);
                        chkManageRisk.Visible = true;
                        chkObsolete.Visible = false;
                        chkPublish.Visible = false;
                        chkRevise.Visible = false;
                        chkTendorView.Visible = false;
                        chkEditBudget.Visible = false;
                        chkEditCommitment.Visible = false;
                        chkEditCR.Visible = false;
                        chkEditCO.Visible = false;
                        chkApproveRejectCO.Visible = false;
                        chkViewCst.Visible = false;
                        chkManageSnag.Visible = false;
                        chkManageIssue.Visible = false;
                        chkManageNCRSafety.Visible = false;
                        chkManageNCRQuality.Visible = false;
                    }
                    else if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Defects and NCR"))
                    {
                        // Defects and NCR hides every standard right. Its four checkboxes (Snag,
                        // Issue, NCR Safety, NCR Quality) take the first four rows, y = 18 to y =
                        // 78, which Create, Maintain and Remove use elsewhere.
                        chkMaintain.Visible = false;
                        chkTransmitOldRevDoc.Visible = false;

                        chkreassignresources.Visible = false;
                        chkReassignAdd.Visible = false;
                        chkReassignRemove.Visible = false;
                        chkReassignSelf.Visible = false;
                        chkBypass.Visible = false;
                        chkMaintain.Enabled = false;
                        chkCreate.Visible = false;
                        chkRemove.Enabled = false;
                        chkRemove.Visible = false;
                        chkRelease.Visible = false;

                        chkRedirect.Visible = false;
                        chkRedirect.Enabled = false;
                        chkReportView.Visible = false;
                        chkStartWF.Visible = false;
                        chkRegret.Visible = false;
                        chkRegret.Enabled = false;
                        chkFlushWorkflow.Visible = false;
                        chkManageRisk.Visible = false;
                        chkObsolete.Visible = false;
                        chkPublish.Visible = false;
                        chkRevise.Visible = false;
                        chkTendorView.Visible = false;
                        chkEditBudget.Visible = false;
                        chkEditCommitment.Visible = false;
                        chkEditCR.Visible = false;
                        chkEditCO.Visible = false;
                        chkApproveRejectCO.Visible = false;
                        chkViewCst.Visible = false;

                        chkManageSnag.Location = new Point(19, 18);
                        chkManageSnag.Visible = true;
                        chkManageIssue.Location = new Point(19, 38);
                        chkManageIssue.Visible = true;
                        chkManageNCRSafety.Location = new Point(19, 58);
                        chkManageNCRSafety.Visible = true;
                        chkManageNCRQuality.Location = new Point(19, 78);
                        chkManageNCRQuality.Visible = true;
                    }
                    else if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Cost"))
                    {
                        // Cost hides every standard right and shows six cost rights in the first
                        // six rows, from y = 18 to y = 118 in steps of 20, starting with
                        // chkViewCst.
                        chkCreate.Visible = false;
                        chkMaintain.Visible = false;
                        chkRelease.Visible = false;
                        chkRemove.Visible = false;
                        chkreassignresources.Visible = false;
                        chkReassignAdd.Visible = false;
                        chkReassignRemove.Visible = false;
                        chkReassignSelf.Visible = false;
                        chkBypass.Visible = false;
                        chkRegret.Visible = false;
                        chkReportView.Visible = false;
                        chkRedirect.Visible = false;
                        chkTransmitOldRevDoc.Visible = false;

                        chkStartWF.Visible = false;
                        chkViewCst.Visible = true;
                        chkViewCst.Location = new Point(19, 18);
                        chkEditBudget.Visible = true;
                        chkEditBudget.Location = new Point(19, 38);
                        chkEditCommitment.Visible = true;
                        chkEditCommitment.Location = new Point(19, 58);
                        chkEditCR.Visible = true;
                        chkEditCR.Location = new Point(19, 78);
                        chkEditCO.Visible = true;
                        chkEditCO.Location = new Point(19, 98);
                        chkApproveRejectCO.Visible = true;
                        chkApproveRejectCO.Location = new Point(19, 118);

                        chkManageRisk.Visible = false;
                        chkObsolete.Visible = false;
                        chkPublish.Visible = false;
                        chkRevise.Visible = false;
                        chkTendorView.Visible = false;
                        chkFlushWorkflow.Visible = false;
                        chkManageSnag.Visible = false;
                        chkManageIssue.Visible = false;
                        chkManageNCRSafety.Visible = false;
                        chkManageNCRQuality.Visible = false;
                    }
                    else if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("File Manager"))
                    {
                        // The File Manager checkboxes copy the current positions of Create,
                        // Maintain and Release before those are hidden. Create and Maintain are
                        // set back to their default rows at the top.
                        chkReplace.Visible = true;
                        chkAddToWrench.Visible = true;
                        chkShare.Visible = true;
                        chkReplace.Location = chkCreate.Location;
                        chkAddToWrench.Location = chkMaintain.Location;
                        // This handler never sets the Location of chkRelease, so chkShare takes
                        // whatever position chkRelease already has.
                        chkShare.Location = chkRelease.Location;
                        chkReportView.Visible = false;

                        chkStartWF.Visible = false;
                        chkCreate.Visible = false;
                        chkMaintain.Visible = false;
                        chkRelease.Visible = false;
                        chkRemove.Visible = false;
                        chkreassignresources.Visible = false;
                        chkReassignAdd.Visible = false;
                        chkReassignRemove.Visible = false;
                        chkReassignSelf.Visible = false;
                        chkBypass.Visible = false;
                        chkRegret.Visible = false;
                        chkRedirect.Visible = false;
                        chkTransmitOldRevDoc.Visible = false;
                        chkEditBudget.Visible = false;
                        chkEditCommitment.Visible = false;
                        chkEditCR.Visible = false;
                        chkEditCO.Visible = false;
                        chkViewCst.Visible = false;
                        chkApproveRejectCO.Visible = false;
                        chkManageRisk.Visible = false;
                        chkObsolete.Visible = false;
                        chkPublish.Visible = false;
                        chkRevise.Visible = false;
                        chkTendorView.Visible = false;
                        chkManageSnag.Visible = false;
                        chkManageIssue.Visible = false;
                        chkManageNCRSafety.Visible = false;
                        chkManageNCRQuality.Visible = false;
                    }
                    else if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Tender"))
                    {
                        // Tender lays out seven rights from y = 18 to y = 138. This moves
                        // chkCreate and chkMaintain away from their usual rows; the resets at the
                        // top move them back for other modules.
                        chkTendorView.Visible = true;
                        // chkTendorView takes the first row, which pushes Create, Edit and Remove
                        // down by one row each.
                        chkTendorView.Location = new Point(19, 18);
                        chkCreate.Visible = true;
                        chkCreate.Location = new Point(19, 38);
                        chkCreate.Enabled = true;
                        chkMaintain.Visible = true;
                        chkMaintain.Enabled = true;
                        chkMaintain.Text = "Edit";
                        chkMaintain.Location = new Point(19, 58);
                        chkRemove.Visible = true;
                        chkRemove.Enabled = true;
                        chkRemove.Location = new Point(19, 78);
                        // chkPublish, chkObsolete, chkRevise and chkTendorView are shown only by
                        // this branch. Every other branch, including the final else, hides them.
                        chkPublish.Visible = true;
                        chkPublish.Location = new Point(19, 98);
                        chkObsolete.Visible = true;
                        chkObsolete.Location = new Point(19, 118);
                        chkRevise.Visible = true;
                        chkRevise.Location = new Point(19, 138);

                        chkRelease.Visible = false;
                        chkReportView.Visible = false;
                        chkreassignresources.Visible = false;
                        chkReassignAdd.Visible = false;
                        chkReassignRemove.Visible = false;
                        chkReassignSelf.Visible = false;
                        chkViewCst.Visible = false;
                        chkBypass.Visible = false;
                        chkRegret.Visible = false;
                        chkRedirect.Visible = false;
                        chkTransmitOldRevDoc.Visible = false;
                        chkEditBudget.Visible = false;
                        chkEditCommitment.Visible = false;
                        chkEditCR.Visible = false;
                        chkEditCO.Visible = false;
                        chkApproveRejectCO.Visible = false;
                        chkManageRisk.Visible = false;
                        chkStartWF.Visible = false;
                        chkManageSnag.Visible = false;
                        chkManageIssue.Visible = false;
                        chkManageNCRSafety.Visible = false;
                        chkManageNCRQuality.Visible = false;
                    }
                    else
                    {
                        // This is the fallback for any module name not matched above. It is also
                        // the second step for Report, because the separate Report if does not take
                        // Report out of this chain. The reassign group and Bypass are hidden.
                        chkreassignresources.Visible = false;
                        chkReassignAdd.Visible = false;
                        chkReassignRemove.Visible = false;
                        chkReassignSelf.Visible = false;
                        chkBypass.Visible = false;
                        // This guard keeps Report's own settings. Without it, Report would get
                        // chkReportView hidden and chkRelease enabled, which would undo the Report
                        // block.
                        if (!xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Report"))
                        {
                            chkRemove.Text = "Remove";
                            chkRemove.Enabled = true;
                            chkReportView.Visible = false;
                            chkRelease.Enabled = true;
                            // An unmatched module keeps the reset rows: Create at 18, Maintain at
                            // 38, Remove at 78 and chkTransmitOldRevDoc at 98.
                            chkRemove.Location = new System.Drawing.Point(19, 78);
                        }
                        chkMaintain.Enabled = true;
                        chkCreate.Enabled = true;
                        chkRelease.Text = "Release/Close";
                        // chkreassignresources is hidden a few lines above, so this "Bypass"
                        // caption is not seen. Every branch that shows the control sets its own
                        // caption.
                        chkreassignresources.Text = "Bypass";
                        chkRegret.Visible = false;
                        chkManageRisk.Visible = false;
                        chkRedirect.Visible = false;
                        chkStartWF.Visible = false;
                        chkMaintain.Text = "Edit";
                        chkFlushWorkflow.Visible = false;

                        chkObsolete.Visible = false;
                        chkPublish.Visible = false;
                        chkRevise.Visible = false;
                        chkTendorView.Visible = false;
                        chkEditBudget.Visible = false;
                        chkEditCommitment.Visible = false;
                        chkEditCR.Visible = false;
                        chkEditCO.Visible = false;
                        chkViewCst.Visible = false;
                        chkApproveRejectCO.Visible = false;
                        chkManageSnag.Visible = false;
                        chkManageIssue.Visible = false;
                        chkManageNCRSafety.Visible = false;
                        chkManageNCRQuality.Visible = false;
                    }

                    // fcheckboxselectGroup is called only when both tree lists have a selection;
                    // otherwise checkGroup runs. Selection[0] of xtlListOfFunctions has already
                    // been read above, so in practice this test matters mostly for xtlUserGroups.
                    if ((xtlUserGroups.Selection.Count > 0) && (xtlListOfFunctions.Selection.Count > 0))
                    {
                        fcheckboxselectGroup();
                    }
                    else
                    {
                        checkGroup();
                        // Setting the flag here keeps sSecletedModuleForGroup at its previous
                        // value when no group or function is selected.
                        bSkipModule = true;
                    }
                }
                // Control reaches this point after the layout pass, and directly when bflag is
                // false. In the second case bSkipModule is still false, so the module name is
                // recorded.
                if (!bSkipModule)
                {
                    // The stored name is the same FUNC_DESCR text that every branch above compared
                    // against.
                    sSecletedModuleForGroup = xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString();
                }
            }
            catch (Exception ex)
            {

                // Logging has its own try with an empty catch, so a failure inside ErrorLog cannot
                // stop the warning below from being shown.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Security");
                }
                catch
                {
                }

                // The exception is shown as a warning and swallowed. Any assignments a branch made
                // before the failure stay in effect, so the checkboxes can be left partly
                // configured.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            // These calls follow the try/catch rather than sitting in a finally. Because the catch
            // handles every Exception, they run after a normal click and after a handled error.
            oTools.Msg();
            // The cursor goes back to the default arrow at the end of each click.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }
	}
}
