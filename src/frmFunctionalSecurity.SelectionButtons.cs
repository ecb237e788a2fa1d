/*
 * Ticks permission check boxes for the function chosen in one of two tree lists, and clears them
 * again. btnSelect and btnDeselect read xtlListOfFunctions and drive the chk boxes through
 * checkGroup, while btnselectall and btndeselectall read xtlFunction and drive the chkU boxes
 * through checkUser. Most select paths first call the matching reset, then tick a broad set of
 * boxes, then apply overrides keyed on the selected node's FUNC_DESCR text. Because those
 * overrides run after the broad ticks, they decide the final checked and visible state.
 */
using System;
using System.Windows.Forms;
using Shared;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace WSecurity
{
	public partial class frmFunctionalSecurity : System.Windows.Forms.Form
	{	    

		#region Private Methods
		/// <summary>
		/// Starts from whatever checkGroup leaves, ticks the shared set of rights, and then adjusts
		/// a few boxes for specific functions, all based on the first selected node in
		/// xtlListOfFunctions.
		/// </summary>
		private void btnSelect_Click(object sender, System.EventArgs e)
		{
				
			// This runs before any ticking, so whatever checkGroup does to these boxes cannot undo
			// the ticks below; btnDeselect_Click calls only this method.
			checkGroup();

			// These four basic rights are ticked for every function. The Report case further down
			// unticks Release again afterwards.
			chkCreate.Checked = true;
			chkMaintain.Checked = true;		
			chkRelease.Checked = true;
			chkRemove.Checked = true;

			// The reassign rights are ticked together here, so a selection always carries the
			// whole reassign family.
			chkreassignresources.Checked = true;
            chkReassignAdd.Checked = true;
            chkReassignRemove.Checked = true;
			chkReassignSelf.Checked = true;

            chkBypass.Checked = true;
			chkRegret.Checked= true;
			chkReportView.Checked = true;
			chkPublish.Checked = true;
			chkObsolete.Checked = true;
			chkRevise.Checked = true;
			chkTendorView.Checked = true;
			chkStartWF.Checked = true;
			chkRedirect.Checked = true;
	
			// These rights are ticked whatever the selected function is; unlike the user side,
			// nothing here hides them for particular functions.
			chkFlushWorkflow.Checked = true;
			chkAdministerTimelogs .Checked = true;
			chkTransmitOldRevDoc .Checked = true;
			chkManageRisk.Checked = true;

			// The cost-related rights are ticked for every function on this side too.
			chkAdministerSession.Checked =true;
			chkEditBudget.Checked = true;
			chkEditCommitment.Checked = true;
			chkEditCR.Checked = true;
			chkEditCO.Checked = true;
			chkApproveRejectCO.Checked = true;
			chkViewCst.Checked = true;


			// The snag, issue and NCR rights are ticked for all functions here, whereas the user
			// side ticks them only for "Defects and NCR".
			chkManageSnag.Checked = true;
			chkManageIssue.Checked = true;
			chkManageNCRSafety.Checked = true;
			chkManageNCRQuality.Checked = true;

			// Each FUNC_DESCR test is an exact, case-sensitive string comparison, so only a value
			// spelled exactly like "Report" takes this branch. Release was ticked above, so for
			// Report it ends up unticked but still visible.
			if(this.xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Report")){
				chkRelease.Checked = false;
			}
			// For Smart Folders and DashBoard, Release is only hidden, not unticked, so it keeps
			// the checked state set above.
			if(this.xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Smart Folders")){
				chkRelease.Visible = false;
			}
            if (this.xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("DashBoard")) {
                chkRelease.Visible = false;
            }
			// Replace, AddToWrench and Share are ticked only for File Manager; for any other
			// function they keep whatever state checkGroup left them in.
			if(this.xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("File Manager")){
				chkReplace.Checked = true;
				chkAddToWrench.Checked = true;
				chkShare.Checked = true;
			}
		}

		/// <summary>
		/// Only resets through checkGroup; it does not touch visibility, so a Release box hidden by
		/// btnSelect_Click stays hidden.
		/// </summary>
		private void btnDeselect_Click(object sender, System.EventArgs e)
		{
			checkGroup();
		}

		/// <summary>
		/// Sets the user-side boxes for the first selected node in xtlFunction. Which branch runs
		/// depends on whether that tree has any nodes, and then on the node's FUNC_DESCR text.
		/// </summary>
		private void btnselectall_Click(object sender, System.EventArgs e)
		{
			// Only the user tree's node count is tested, yet the populated branch reads
			// Selection[0], so with nodes present but nothing selected it still indexes the
			// selection.
			if(this.xtlFunction.Nodes.Count>0){
				// The three file rights are hidden first for every function; only the File Manager
				// paths below tick them and show them again.
				chkUReplace.Visible = false;
				chkUAddtoWrench.Visible = false;
				chkUShare.Visible = false;

                // TimeSheet is the only path here that skips checkUser, so boxes not named in this
                // block keep their previous state.
                if (this.xtlFunction.Selection[0]["FUNC_DESCR"].ToString().Equals("TimeSheet"))
                {
                    this.chkUCreate.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkUMaintain.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkURelease.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkURemove.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkUbypass.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkUreassignresources.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkuReassignSelf.CheckState = System.Windows.Forms.CheckState.Checked;
                    // For TimeSheet, Regret and report view get Indeterminate rather than Checked,
                    // a third state that differs from what the other functions get.
                    this.chkURegret.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                    this.chkRepViewUser.CheckState = System.Windows.Forms.CheckState.Indeterminate;
                    this.chkUAssignStartWf.CheckState = System.Windows.Forms.CheckState.Checked;
                    this.chkUAdministerTimelogs.CheckState = System.Windows.Forms.CheckState.Checked;
                }
                else
                {
                    // For every function other than TimeSheet, this resets first and then ticks
                    // the broad set below. The Risk, Defects and NCR, and Tender blocks afterwards
                    // narrow it by hiding boxes.
                    checkUser();
                    // This ticks the boxes and leaves their visibility alone. A box hidden by an
                    // earlier click stays hidden, unless checkUser changes visibility.
                    chkUCreate.Checked = true;
                    chkUAdministerSession.Checked = true;
                    chkUMaintain.Checked = true;
                    chkURelease.Checked = true;
                    chkURemove.Checked = true;
                    chkUbypass.Checked = true;
                    chkUreassignresources.Checked = true;
                    chkUReassignAdd.Checked = true;
                    chkUReassignRemove.Checked = true;
                    chkuReassignSelf.Checked = true;
                    chkURegret.Checked = true;
                    chkRepViewUser.Checked = true;
                    chkUAssignStartWf.Checked = true;
                    chkURedirect.Checked = true;
                    chkUFlushWF.Checked = true;
                    chkUTransmitOldRevDoc.Checked = true;
                    chkUEditBudget.Checked = true;
                    chkUEditCommitment.Checked = true;
                    chkUEditCR.Checked = true;
                    chkUEditCO.Checked = true;
                    chkUViewCst.Checked = true;
                    chkUApproveRejectCO.Checked = true;
                    chkUViewCst.Checked = true;
                    // These function checks are separate ifs rather than else-ifs, but FUNC_DESCR
                    // can equal only one string, so at most one of them takes effect.
                    if (this.xtlFunction.Selection[0]["FUNC_DESCR"].ToString().Equals("Smart Folder")) {
                        chkURelease.Visible = false;
                    }
                    if (this.xtlFunction.Selection[0]["FUNC_DESCR"].ToString().Equals("DashBoard")) {
                        chkURelease.Visible = false;
                    }
                       
                    // Risk shows only Manage Risk and hides the rest. The hidden boxes are still
                    // ticked from the lines above; they are just hidden.
                    if (this.xtlFunction.Selection[0]["FUNC_DESCR"].ToString().Equals("Risk"))
                    {
                        this.chkUManageRisk.Visible = true;
                        this.chkUManageRisk.CheckState = System.Windows.Forms.CheckState.Checked;

                        chkUReplace.Visible = false;
                        chkUAddtoWrench.Visible = false;
                        chkUShare.Visible = false;

                        chkUCreate.Visible = false;
                        chkUMaintain.Visible = false;
                        chkURelease.Visible = false;
                        chkURemove.Visible = false;
                        chkUbypass.Visible = false;
                        chkUreassignresources.Visible = false;
                        chkUReassignAdd.Visible = false;
                        chkUReassignRemove.Visible = false;
                        chkuReassignSelf.Visible = false;
                        chkURegret.Visible = false;
                        chkRepViewUser.Visible = false;
                        chkUAssignStartWf.Visible = false;
                        chkUFlushWF.Visible = false;
                        chkURedirect.Visible = false;
                        chkUTransmitOldRevDoc.Visible = false;
                        chkUEditBudget.Visible = false;
                        chkUEditCommitment.Visible = false;
                        chkUEditCR.Visible = false;
                        chkUEditCO.Visible = false;
                        chkUApproveRejectCO.Visible = false;
                        chkUViewCst.Visible = false;

                    }
			
                    // Defects and NCR hides Manage Risk and the general rights, and ticks only the
                    // four snag, issue and NCR boxes.
                    if (this.xtlFunction.Selection[0]["FUNC_DESCR"].ToString().Equals("Defects and NCR"))
                    {
                        this.chkUManageRisk.Visible = false;

                        chkUReplace.Visible = false;
                        chkUAddtoWrench.Visible = false;
                        chkUShare.Visible = false;

                        chkUCreate.Visible = false;
                        chkUMaintain.Visible = false;
                        chkURelease.Visible = false;
                        chkURemove.Visible = false;
                        chkUbypass.Visible = false;
                        chkUreassignresources.Visible = false;
                        chkUReassignAdd.Visible = false;
                        chkUReassignRemove.Visible = false;
                        chkuReassignSelf.Visible = false;
                        chkURegret.Visible = false;
                        chkRepViewUser.Visible = false;
                        chkUAssignStartWf.Visible = false;
                        chkUFlushWF.Visible = false;
                        chkURedirect.Visible = false;
                        chkUTransmitOldRevDoc.Visible = false;
                        chkUEditBudget.Visible = false;
                        chkUEditCommitment.Visible = false;
                        chkUEditCR.Visible = false;
                        chkUEditCO.Visible = false;
                        chkUApproveRejectCO.Visible = false;
                        chkUViewCst.Visible = false;

                        // These four boxes are set only here on this path, so for other functions
                        // they keep the state checkUser gave them.
                        chkUManageSnag.CheckState = System.Windows.Forms.CheckState.Checked;
                        chkUManageIssue.CheckState = System.Windows.Forms.CheckState.Checked;
                        chkUManageNCRSafety.CheckState = System.Windows.Forms.CheckState.Checked;
                        chkUManageNCRQuality.CheckState = System.Windows.Forms.CheckState.Checked;
                    }

					// Tender keeps Create, Maintain and Remove visible and ticked, hides most
					// workflow and cost rights, and ticks the four tender-specific rights.
					if(this.xtlFunction.Selection[0]["FUNC_DESCR"].ToString().Equals("Tender")) {
                        this.chkUManageRisk.Visible = false;
                        chkUReplace.Visible = false;
                        chkUAddtoWrench.Visible = false;
                        chkUShare.Visible = false;

						this.chkRepViewUser.Visible =false;

						// Release was ticked above and is now hidden, so for Tender it stays
						// checked but cannot be seen.
						this.chkUCreate.CheckState = System.Windows.Forms.CheckState.Checked;
						this.chkUMaintain.CheckState = System.Windows.Forms.CheckState.Checked;			
						this.chkURelease.Visible =false;
						this.chkURemove.CheckState = System.Windows.Forms.CheckState.Checked;
						
						this.chkUbypass.Visible = false;
						this.chkUreassignresources.Visible = false;
                        this.chkUReassignAdd.Visible = false;
                        this.chkUReassignRemove.Visible = false;
						this.chkuReassignSelf.Visible = false;
			 
						this.chkURegret.Visible =false;
						this.chkUViewTendor.CheckState = System.Windows.Forms.CheckState.Checked;
						this.chkUPublish.CheckState = System.Windows.Forms.CheckState.Checked;
						this.chkUObsolete.CheckState = System.Windows.Forms.CheckState.Checked;
						this.chkURevise.CheckState = System.Windows.Forms.CheckState.Checked;
						this.chkUAssignStartWf.Visible = false;
						this.chkUFlushWF.Visible = false;
						this.chkURedirect.Visible = false;
						this.chkUTransmitOldRevDoc.Visible = false ;
						this.chkUEditBudget.Visible = false;
						this.chkUEditCommitment.Visible = false;
						this.chkUEditCR.Visible  = false;
						this.chkUEditCO.Visible = false;
						this.chkUApproveRejectCO.Visible = false;
						this.chkUViewCst.Visible  = false;

						this.chkUManageSnag.Visible  = false;
						this.chkUManageIssue.Visible  = false;
						this.chkUManageNCRSafety.Visible  = false;
						this.chkUManageNCRQuality.Visible = false;
			}

                }

				// This runs after the TimeSheet/else split. A File Manager node therefore first
				// gets the general ticks from the else branch, and then has everything except the
				// three file rights hidden.
				if(this.xtlFunction.Selection[0]["FUNC_DESCR"].ToString().Equals("File Manager")){                
					chkUReplace.CheckState = System.Windows.Forms.CheckState.Checked;
					chkUAddtoWrench.CheckState = System.Windows.Forms.CheckState.Checked;
					chkUShare.CheckState = System.Windows.Forms.CheckState.Checked;
					chkUReplace.Visible = true;
					chkUAddtoWrench.Visible = true;
					chkUShare.Visible = true;
					
					// The general rights hidden here are still ticked from the else branch above.
					chkUCreate.Visible = false;
					chkUMaintain.Visible = false;
					chkURelease.Visible = false;
					chkURemove.Visible = false;
					chkUbypass.Visible = false;
					chkUreassignresources.Visible = false;
                    chkUReassignAdd.Visible = false;
                    chkUReassignRemove.Visible = false;
					chkuReassignSelf.Visible = false;
					chkURegret.Visible = false;
					chkRepViewUser.Visible = false;
					chkUAssignStartWf.Visible = false;
					chkUFlushWF.Visible = false;
					chkURedirect.Visible = false;
					chkUTransmitOldRevDoc.Visible = false ;
					chkUEditBudget.Visible = false;
					chkUEditCommitment.Visible = false;
					chkUEditCR.Visible  = false;
					chkUEditCO.Visible = false;
					chkUApproveRejectCO.Visible = false;
					chkUViewCst.Visible  = false;
				}
            }
			else{				

			// The tree has no nodes on this path, so the selection count is checked before
			// Selection[0] is read.
			if(this.xtlFunction.Selection.Count>0 && this.xtlFunction.Selection[0]["FUNC_DESCR"].ToString().Equals("File Manager")){
				chkUReplace.Visible = true;
				chkUAddtoWrench.Visible = true;
				chkUShare.Visible = true;

				// This moves the three file rights into the positions of Create, Maintain and
				// Release, which are hidden below, so they fill those slots on screen. The
				// populated branch does not move them.
				chkUReplace.Location = chkUCreate.Location;
				chkUAddtoWrench.Location = chkUMaintain.Location;
				chkUShare.Location = chkURelease.Location;

				chkUReplace.CheckState = System.Windows.Forms.CheckState.Checked;
				chkUAddtoWrench.CheckState = System.Windows.Forms.CheckState.Checked;
				chkUShare.CheckState = System.Windows.Forms.CheckState.Checked;
			
				chkUCreate.Visible = false;
				chkUMaintain.Visible = false;
				chkURelease.Visible = false;
				chkURemove.Visible = false;
				chkUbypass.Visible = false;
				chkUreassignresources.Visible = false;
                chkUReassignAdd.Visible = false;
                chkUReassignRemove.Visible = false;
				chkuReassignSelf.Visible = false;
				chkURegret.Visible = false;
				chkRepViewUser.Visible = false;
				chkUAssignStartWf.Visible = false;
				chkUFlushWF.Visible = false;
				chkURedirect.Visible = false;
				chkUTransmitOldRevDoc.Visible = false ;
				chkUEditBudget.Visible = false;
				chkUEditCommitment.Visible = false;
				chkUEditCR.Visible  = false;
				chkUEditCO.Visible = false;
				chkUApproveRejectCO.Visible = false;
				chkUViewCst.Visible  = false;
				
			}
			else{
				// With no File Manager selection, this resets and ticks only the basic and
				// reassign rights. It ticks a smaller set than the else branch of the populated
				// path.
				checkUser();
				chkUCreate.Checked = true;
				chkUMaintain.Checked = true;
				chkURelease.Checked = true;
				chkURemove.Checked = true;
				chkUbypass .Checked = true;
				chkUreassignresources.Checked = true;
                chkUReassignAdd.Checked = true;
                chkUReassignRemove.Checked = true;
				chkuReassignSelf.Checked = true;
				chkURegret .Checked = true;
				chkRepViewUser.Checked = true;
			}
			}
			// This runs after either outer branch. Release was ticked on both non-File-Manager
			// paths, so for Report it ends up unticked.
			if(this.xtlFunction.Selection.Count>0 && this.xtlFunction.Selection[0]["FUNC_DESCR"].ToString().Equals("Report")){
				chkURelease.Checked = false;
			}
 
		}

		/// <summary>
		/// Only resets through checkUser. Boxes hidden or moved by btnselectall_Click keep their
		/// visibility and position unless checkUser changes them.
		/// </summary>
		private void btndeselectall_Click(object sender, System.EventArgs e)
		{
			checkUser();
		}

		/// <summary>
		/// Closing the form ends this screen; nothing here saves the check box states first.
		/// </summary>
		private void btnExit_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion

	}
}
