/*
 * Builds the SQL UPDATE and INSERT text that stores one function's permission flags for either a
 * user group or a single user, and decides whether a user's row must be inserted or updated. Four
 * builders share one pattern: the selected tab picks either the group-level flag fields or the
 * user-level ones, and each flag equal to 0 or 1 becomes a column assignment. The result goes back
 * through the two ref strings. The group tab writes SEC_MODULE_USER_GRP, keyed by the row selected
 * in xtlListOfFunctions, and the user tab writes SEC_MODULE_USER, keyed by the row selected in
 * xtlFunction. CheckExistUser reads SEC_MODULE_USER for the selected function and user, then hands
 * off to fUserFuncInsertion or fUserFuncUpdation.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Resources;
namespace WSecurity
{
	//------------------------------------------------------------------------------------------------
	public partial class frmFunctionalSecurity: System.Windows.Forms.Form
	{

		#region For Update and Insert DCR Group
        /// <summary>
        /// To frame the update and Insert String for DCR Group
        /// </summary>
		private void GetDCRGrpQuery(ref string sUpdate, ref string sInsert )
		{
			// Both ref strings are outputs, and sUpdate should arrive empty. The first flag is
			// appended to whatever sUpdate already holds, and every later flag decides whether it
			// needs a comma from sUpdate's non-blank length. sInsert's incoming text is replaced
			// once a statement is framed.
			try 
			{
				// sColumnNames and sColumnValues are built in lockstep with sUpdate, holding the
				// same flags in the same order with the same commas.
				string sColumnNames=string.Empty;;
				string sColumnValues=string.Empty;;
				string sDate1="",sDate2="";
				
				int ireturn=-1;
				int iTab=-1;

				// Only 0 and 1 are ever written. Any other value, such as the -1 these locals
				// start with, leaves its column out of both statements.
				int Cm_idCreate=-1,Cm_idManage=-1,Cm_idRemove=-1,Cm_idApprove=-1,Cm_reassignuser=-1,Cm_reassignAdd=-1,Cm_reassignRemove=-1,Cm_ReassignUserSelf=-1,Cm_StartWF=-1,CM_Redirect=-1,Cm_iBypass=-1;
				// Tab index 0 reads the group-level fields; any other index reads the user-level
				// fields with the U infix. iTab records which table and which selection grid the
				// framed statements use.
				if (tcFunctionalSecurity.SelectedIndex==0)
				{
					iTab=0;
					//Created
					Cm_idCreate=iCreate;
					//Modified
					Cm_idManage=iManage;
					//Deleted
					Cm_idRemove=iRemove;
					//Completed
					Cm_idApprove=iApprove;
                    //reassign for resources
                    Cm_reassignuser = ireassignuser;
                    Cm_reassignAdd = ireassignAdd;
                    Cm_reassignRemove = ireassignRemove;
                    Cm_ReassignUserSelf = ireassignUserSelf;

                    Cm_StartWF = iStartWF;
                    CM_Redirect = iRedirect;
                    Cm_iBypass = iBypass;
				}
				else
				{
					iTab=1;
					//Created
					Cm_idCreate=iUCreate;
					//Modified
					Cm_idManage=iUManage;
					//Deleted
					Cm_idRemove=iURemove;
					//Completed
					Cm_idApprove=iUApprove;

                    Cm_reassignuser = iUreassignuser;
                    Cm_reassignAdd = iUreassignAdduser;
                    Cm_reassignRemove = iUreassignRemoveuser;
                    Cm_ReassignUserSelf = iUreassignSelf;
                    Cm_StartWF = iUStartWF;
                    CM_Redirect = iURedirect;
                    Cm_iBypass = iUbypass;

                }

				// sDate1 becomes the LAST_EDITED_ON value of the INSERT.
				ireturn=oTools.GetDate(ref sDate1,ref sDate2);
				
				
				// The first included flag needs no comma. Example: on the group tab with
				// iCreate=1, iApprove=0 and every other flag outside 0..1, sUpdate becomes "
				// CAN_ADD =1, CAN_COMPLETE =0", sColumnNames " CAN_ADD , CAN_COMPLETE " and
				// sColumnValues "1,0".
				if(Cm_idCreate==0||Cm_idCreate==1)
				{
					sUpdate=sUpdate+" CAN_ADD ="+Cm_idCreate.ToString();

					sColumnNames=" CAN_ADD ";
					sColumnValues=Cm_idCreate.ToString();

				}
				if(Cm_idManage==0||Cm_idManage==1)
				{
					// The comma goes into all three strings together because the INSERT pairs
					// columns with values by position. Appending a flag to the names but not the
					// values, or in another order, shifts every later value into the wrong column.
					if(sUpdate.Trim().Length>0)
					{
						sUpdate=sUpdate+",";
						sColumnNames+=",";
						sColumnValues+=",";
					}

					sUpdate=sUpdate+" CAN_EDIT ="+Cm_idManage.ToString();
					sColumnNames+=" CAN_EDIT ";
					sColumnValues+=Cm_idManage.ToString();

				}
				if(Cm_idApprove==0||Cm_idApprove==1)
				{
					if(sUpdate.Trim().Length>0)
					{
						sUpdate=sUpdate+",";
						sColumnNames+=",";
						sColumnValues+=",";
					}

					sUpdate=sUpdate+" CAN_COMPLETE ="+Cm_idApprove.ToString();
					sColumnNames+=" CAN_COMPLETE ";
					sColumnValues+=Cm_idApprove.ToString();


				}

                // CAN_DELETE follows CAN_COMPLETE here. Because the INSERT names its columns, only
                // the pairing of names and values must match, not the table's column order.
                if (Cm_idRemove == 0 || Cm_idRemove == 1)
				{
					if(sUpdate.Trim().Length>0)
					{
						sUpdate=sUpdate+",";
						sColumnNames+=",";
						sColumnValues+=",";
					}

					sUpdate=sUpdate+" CAN_DELETE  ="+Cm_idRemove.ToString();
					sColumnNames+=" CAN_DELETE  ";
					sColumnValues+=Cm_idRemove.ToString();
				}
                // The reassignment flags are written only by this builder and GetTimeSheetQuery,
                // which uses a different order; either order works while names and values stay
                // paired.
                if (Cm_reassignAdd == 0 || Cm_reassignAdd == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sColumnNames += ",";
                        sColumnValues += ",";
                    }

                    sUpdate = sUpdate + " CAN_REASSIGN_ADD =" + Cm_reassignAdd.ToString();
                    sColumnNames += " CAN_REASSIGN_ADD ";
                    sColumnValues += Cm_reassignAdd.ToString();
                }

                if (Cm_reassignRemove == 0 || Cm_reassignRemove == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sColumnNames += ",";
                        sColumnValues += ",";
                    }

                    sUpdate = sUpdate + " CAN_REASSIGN_REMOVE =" + Cm_reassignRemove.ToString();
                    sColumnNames += " CAN_REASSIGN_REMOVE ";
                    sColumnValues += Cm_reassignRemove.ToString();
                }

                if (Cm_ReassignUserSelf == 0 || Cm_ReassignUserSelf == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sColumnNames += ",";
                        sColumnValues += ",";
                    }

                    sUpdate = sUpdate + " CAN_REASSIGN_SELF =" + Cm_ReassignUserSelf.ToString();
                    sColumnNames += " CAN_REASSIGN_SELF ";
                    sColumnValues += Cm_ReassignUserSelf.ToString();
                }

                if (Cm_reassignuser == 0 || Cm_reassignuser == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sColumnNames += ",";
                        sColumnValues += ",";
                    }

                    sUpdate = sUpdate + " CAN_REASSIGN_RESOURCES =" + Cm_reassignuser.ToString();
                    sColumnNames += " CAN_REASSIGN_RESOURCES ";
                    sColumnValues += Cm_reassignuser.ToString();
                }
                // CAN_START_WORKFLOW and CAN_REDIRECT are written by no other builder in this
                // file.
                if (Cm_StartWF == 0 || Cm_StartWF == 1)
                {
                    
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sColumnNames += ",";
                        sColumnValues += ",";
                    }

                    sUpdate = sUpdate + " CAN_START_WORKFLOW =" + Cm_StartWF.ToString();
                    sColumnNames += " CAN_START_WORKFLOW ";
                    sColumnValues += Cm_StartWF.ToString();

                }

                if (CM_Redirect == 0 || CM_Redirect == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sColumnNames += ",";
                        sColumnValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_REDIRECT =" + CM_Redirect.ToString();
                    sColumnNames += " CAN_REDIRECT ";
                    sColumnValues += CM_Redirect.ToString();

                }
                // The bypass value lands in CAN_BYPASS here, while GetTimeSheetQuery stores the
                // same iBypass or iUbypass field in CAN_MANAGE_TASKCODE.
                if (Cm_iBypass == 0 || Cm_iBypass == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sColumnNames += ",";
                        sColumnValues += ",";
                    }

                    sUpdate = sUpdate + " CAN_BYPASS =" + Cm_iBypass.ToString();
                    sColumnNames += " CAN_BYPASS ";
                    sColumnValues += Cm_iBypass.ToString();

                }

				// A non-blank sUpdate means at least one flag was 0 or 1, so the collected parts
				// are wrapped into full statements. Otherwise the else branch frames statements
				// that carry no permission columns.
				if (sUpdate.Trim().Length>0)
				{
                    if (iTab == 0)
					
					{
						// FUNC_ID from the selected grid row is spliced in unquoted, while the
						// login name and date pass through oTools.CompileSQL inside N'' literals.
						// MODULE_ID = -1 limits the UPDATE to rows holding the same MODULE_ID
						// value the INSERT stores.
						sUpdate="UPDATE SEC_MODULE_USER_GRP SET "+ sUpdate+ " WHERE FUNC_ID="+ xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()+ " AND MODULE_ID = -1";
                        // The INSERT names USER_GROUP_ID as its last column but ends right after
                        // the final permission value with no closing parenthesis. The caller has
                        // to append a comma, the group id and ')' before the text can run; with
                        // the example flags above it ends in "' ,1,0".
                        sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + sColumnNames + ", USER_GROUP_ID) Values(" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(sDate1) + "' ," + sColumnValues;
					}
					else if (iTab==1)
					{
						sUpdate="UPDATE SEC_MODULE_USER SET "+ sUpdate+ " WHERE FUNC_ID="+ xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim()+ "AND MODULE_ID = -1 ";
                        // Same shape for one user: LOGIN_NAME is the last named column, and its
                        // value and the closing parenthesis are again left for the caller.
                        sInsert = "Insert into SEC_MODULE_USER (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + sColumnNames + ", LOGIN_NAME) Values(" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(sDate1) + "' ," + sColumnValues;

					}
				
				}
				else
				{
					if (iTab==0)
					{
						// With no flag in range, the UPDATE sets FUNC_ID to its own value, so the
						// update text is still a runnable statement that changes nothing.
						sUpdate="UPDATE SEC_MODULE_USER_GRP SET FUNC_ID ="+xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()+" WHERE FUNC_ID="+ xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()+ " AND MODULE_ID = -1";
                        // This INSERT lists only the fixed columns and ends after the date literal
                        // with no trailing comma. The caller's appended key value therefore needs
                        // the same leading comma as in the branch above, and the new row gets no
                        // permission columns at all.
                        sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, USER_GROUP_ID) Values(" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(sDate1) + "' ";

					}
					else if (iTab==1)
					{
						sUpdate="UPDATE SEC_MODULE_USER SET FUNC_ID ="+xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim()+" WHERE FUNC_ID="+ xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim()+ " AND MODULE_ID = -1";
						sInsert = "Insert into SEC_MODULE_USER (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, LOGIN_NAME) Values(" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(sDate1) + "' ";

					}
				}
			}
			catch(Exception ex)
			{
				// Any exception while framing is logged and swallowed, so sUpdate and sInsert keep
				// whatever state they had reached, possibly a bare SET fragment. The inner try
				// keeps a failing logger from escaping the handler.
				try
				{
					oTools.ErrorLog(ex.ToString(),ex.Message,"GetDCRGrpQuery",this.Name,"Security");
				}
				catch
				{
				}
			}
		}
		#endregion

		#region For Update and Insert TimeSheet
		/// <summary>
		/// To frame Update and Insert for TimeSheet
		/// </summary>
		private void GetTimeSheetQuery(ref string sUpdate,ref string sInsert)
		{
			// Same scheme as GetDCRGrpQuery with fewer flags: no workflow or redirect columns, the
			// reassignment flags in another order, and the bypass value stored as
			// CAN_MANAGE_TASKCODE. sUpdate must again arrive empty for the first flag and the
			// comma checks to come out right.
			try 
			{
				string sColumnNames=string.Empty;;
				string sColumnValues=string.Empty;;
				string sDate1="",sDate2="";
				int ireturn=-1;
				ireturn=oTools.GetDate(ref sDate1,ref sDate2);
				int iTab=-1;
				int Cm_idCreate=-1,Cm_idManage=-1,Cm_idRemove=-1,Cm_idApprove=-1,Cm_reassignuser=-1,Cm_reassignAdd=-1,Cm_reassignRemove=-1,Cm_ReassignUserSelf=-1,Cm_iBypass=-1;
				// Tab 0 reads the group fields and any other tab the user fields. The bypass flag
				// comes from iBypass or iUbypass, the same fields GetDCRGrpQuery writes to
				// CAN_BYPASS.
				if (tcFunctionalSecurity.SelectedIndex==0)
				{
					iTab=0;
					//Created
					Cm_idCreate=iCreate;
					//Modified
					Cm_idManage=iManage;
					//Deleted
					Cm_idRemove=iRemove;
					//Completed
					Cm_idApprove=iApprove;
                    //reassign for resources
                    Cm_reassignuser=ireassignuser;
                    Cm_reassignAdd=ireassignAdd;
                    Cm_reassignRemove=ireassignRemove;
                    Cm_ReassignUserSelf=ireassignUserSelf;
                    Cm_iBypass=iBypass;
				}
				else
				{
					iTab=1;
					//Created
					Cm_idCreate=iUCreate;
					//Modified
					Cm_idManage=iUManage;
					//Deleted
					Cm_idRemove=iURemove;
					//Completed
					Cm_idApprove=iUApprove;

					Cm_reassignuser=iUreassignuser;
					Cm_reassignAdd=iUreassignAdduser;
					Cm_reassignRemove=iUreassignRemoveuser;
					Cm_ReassignUserSelf=iUreassignSelf;
                    Cm_iBypass=iUbypass;
				}
				// Example on the user tab with iUCreate=0, iUManage=1 and the rest outside 0..1:
				// sUpdate becomes " CAN_ADD =0, CAN_EDIT =1" and sColumnValues "0,1".
				if (Cm_idCreate==0||Cm_idCreate==1)
				{
					sUpdate=sUpdate+" CAN_ADD ="+Cm_idCreate.ToString();

					sColumnNames=" CAN_ADD ";
					sColumnValues=Cm_idCreate.ToString();

				}
				if (Cm_idManage==0||Cm_idManage==1)
				{
					if(sUpdate.Trim().Length>0)
					{
						sUpdate=sUpdate+",";
						sColumnNames+=",";
						sColumnValues+=",";
					}

					sUpdate=sUpdate+" CAN_EDIT ="+Cm_idManage.ToString();
					sColumnNames+=" CAN_EDIT ";
					sColumnValues+=Cm_idManage.ToString();

				}
				
				if (Cm_idApprove==0||Cm_idApprove==1)
				{
					if(sUpdate.Trim().Length>0)
					{
						sUpdate=sUpdate+",";
						sColumnNames+=",";
						sColumnValues+=",";
					}

					sUpdate=sUpdate+" CAN_COMPLETE ="+Cm_idApprove.ToString();
					sColumnNames+=" CAN_COMPLETE ";
					sColumnValues+=Cm_idApprove.ToString();

				}
				if (Cm_idRemove==0||Cm_idRemove==1)
				{
					if(sUpdate.Trim().Length>0)
					{
						sUpdate=sUpdate+",";
						sColumnNames+=",";
						sColumnValues+=",";
					}

					sUpdate=sUpdate+" CAN_DELETE ="+Cm_idRemove.ToString();
					sColumnNames+=" CAN_DELETE ";
					sColumnValues+=Cm_idRemove.ToString();
				}
				// CAN_REASSIGN_RESOURCES comes before the other reassignment columns here, unlike
				// in GetDCRGrpQuery. Both orders are valid because each value is appended in the
				// same step as its column name.
				if (Cm_reassignuser==0 || Cm_reassignuser==1)
					
				{
					if(sUpdate.Trim().Length>0)
					{
						sUpdate=sUpdate+",";
						sColumnNames+=",";
						sColumnValues+=",";
					}

					sUpdate=sUpdate+" CAN_REASSIGN_RESOURCES ="+Cm_reassignuser.ToString();
					sColumnNames+=" CAN_REASSIGN_RESOURCES ";
					sColumnValues+=Cm_reassignuser.ToString();
				}

				if (Cm_reassignAdd==0|| Cm_reassignAdd==1)
				{
					if(sUpdate.Trim().Length>0)
					{
						sUpdate=sUpdate+",";
						sColumnNames+=",";
						sColumnValues+=",";
					}
					sUpdate=sUpdate+" CAN_REASSIGN_ADD ="+Cm_reassignAdd.ToString();
					sColumnNames+=" CAN_REASSIGN_ADD ";
					sColumnValues+=Cm_reassignAdd.ToString();

				}
				if (Cm_reassignRemove==0|| Cm_reassignRemove==1)
				{
					if(sUpdate.Trim().Length>0)
					{
						sUpdate=sUpdate+",";
						sColumnNames+=",";
						sColumnValues+=",";
					}
					sUpdate=sUpdate+" CAN_REASSIGN_REMOVE ="+Cm_reassignRemove.ToString();
					sColumnNames+=" CAN_REASSIGN_REMOVE ";
					sColumnValues+=Cm_reassignRemove.ToString();

				}

				if (Cm_ReassignUserSelf==0|| Cm_ReassignUserSelf==1)
				{
					if(sUpdate.Trim().Length>0)
					{
						sUpdate=sUpdate+",";
						sColumnNames+=",";
						sColumnValues+=",";
					}
					sUpdate=sUpdate+" CAN_REASSIGN_SELF ="+Cm_ReassignUserSelf.ToString();
					sColumnNames+=" CAN_REASSIGN_SELF ";
					sColumnValues+=Cm_ReassignUserSelf.ToString();

				}
				// In this builder the bypass flag fills CAN_MANAGE_TASKCODE, so the same form
				// field controls a different column depending on which builder runs.
				if (Cm_iBypass==0 || Cm_iBypass==1)
				{
					if(sUpdate.Trim().Length>0)
					{
						sUpdate=sUpdate+",";
						sColumnNames+=",";
						sColumnValues+=",";
					}
					sUpdate=sUpdate+" CAN_MANAGE_TASKCODE ="+Cm_iBypass.ToString();
					sColumnNames+=" CAN_MANAGE_TASKCODE ";
					sColumnValues+=Cm_iBypass.ToString();

				}
				

				// Completion mirrors GetDCRGrpQuery: full statements when any flag was in range,
				// otherwise a no-op UPDATE and a fixed-column INSERT. In both cases the INSERT
				// stays open for the caller's key value and closing parenthesis.
				if (sUpdate.Trim().Length>0)
				{
					if (iTab==0)
					{
						sUpdate="UPDATE SEC_MODULE_USER_GRP SET "+ sUpdate+ " WHERE FUNC_ID="+ xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()+ " AND MODULE_ID = -1 ";						
                        sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID, MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + sColumnNames + ", USER_GROUP_ID) Values(" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(sDate1) + "' ," + sColumnValues;
					}
					else if(iTab==1)
					{
						// The user tab takes its function from xtlFunction rather than
						// xtlListOfFunctions, so that grid needs a selected row for these
						// statements.
						sUpdate="UPDATE SEC_MODULE_USER SET "+ sUpdate+ " WHERE FUNC_ID="+ xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim()+ " AND MODULE_ID = -1 ";
                        sInsert = "Insert into SEC_MODULE_USER (FUNC_ID, MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + sColumnNames + ", LOGIN_NAME) Values(" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(sDate1) + "' ," + sColumnValues;					

					}
				
				}
				else
				{
					if (iTab==0)
					{
						sUpdate="UPDATE SEC_MODULE_USER_GRP SET FUNC_ID ="+xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()+" WHERE FUNC_ID="+ xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()+" AND MODULE_ID = -1 ";
                        sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID, MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, USER_GROUP_ID) Values(" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(sDate1) + "' ";
					}
					else if (iTab==1)
					{						
						sUpdate="UPDATE SEC_MODULE_USER SET FUNC_ID ="+xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim()+" WHERE FUNC_ID="+ xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim()+ " AND MODULE_ID = -1 ";
                        sInsert = "Insert into SEC_MODULE_USER (FUNC_ID, MODULE_ID, IS_MODIFIED, LAST_EDITED_BY, LAST_EDITED_ON, LOGIN_NAME) Values(" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(sDate1) + "' ";
					}
				}
			}
			catch(Exception ex)
			{
				// Errors are logged under this method's name and swallowed, leaving the ref
				// strings partly built.
				try
				{
					oTools.ErrorLog(ex.ToString(),ex.Message,"GetTimeSheetQuery",this.Name,"Security");
				}
				catch
				{
				}
			}

		}
		#endregion

		#region For Update and Insert Report
		/// <summary>
		/// To frame the update and Insert string for Report
		/// </summary>
		private void GetReportQuery(ref string sUpdate,ref string sInsert)
		{
			// Report permissions use four flags, including CAN_VIEW fed by iView or iUView, and
			// have no completion flag. Column building, comma handling and statement framing match
			// the other builders.
			try 
			{
				string sColumnNames=string.Empty;;
				string sColumnValues=string.Empty;;
				string sDate1="",sDate2="";
				int ireturn=-1;
				ireturn=oTools.GetDate(ref sDate1,ref sDate2);
				// All five locals are overwritten in both tab branches, so their -1 start values
				// only take effect if a branch stops assigning one of them.
				int iTab=-1,Cm_idCreate=-1,Cm_idManage=-1,Cm_idRemove=-1,Cm_View=-1;
				if (tcFunctionalSecurity.SelectedIndex==0)
				{
					iTab=0;
					//Created
					Cm_idCreate=iCreate;
					//Modified
					Cm_idManage=iManage;
					//Deleted
					Cm_idRemove=iRemove;
					//Viewed
					Cm_View=iView;
				}
				else
				{
					iTab=1;
					//Created
					Cm_idCreate=iUCreate;
					//Modified
					Cm_idManage=iUManage;
					//Deleted
					Cm_idRemove=iURemove;
					//Viewed
					Cm_View=iUView;
				}
				if (Cm_idCreate==0||Cm_idCreate==1)
				{
					sUpdate=sUpdate+" CAN_ADD ="+Cm_idCreate.ToString();

					sColumnNames=" CAN_ADD ";
					sColumnValues=Cm_idCreate.ToString();

				}
				if (Cm_idManage==0||Cm_idManage==1)
				{
					if(sUpdate.Trim().Length>0)
					{
						sUpdate=sUpdate+",";
						sColumnNames+=",";
						sColumnValues+=",";
					}

					sUpdate=sUpdate+" CAN_EDIT ="+Cm_idManage.ToString();
					sColumnNames+=" CAN_EDIT ";
					sColumnValues+=Cm_idManage.ToString();

				}
				
				// Example: iView=1 with every other flag outside 0..1 finds sUpdate still empty,
				// so no comma is added; sUpdate becomes " CAN_VIEW =1" and sColumnValues "1".
				if (Cm_View==0||Cm_View==1)
				{
					if(sUpdate.Trim().Length>0)
					{
						sUpdate=sUpdate+",";
						sColumnNames+=",";
						sColumnValues+=",";
					}

					sUpdate=sUpdate+" CAN_VIEW ="+Cm_View.ToString();
					sColumnNames+=" CAN_VIEW ";
					sColumnValues+=Cm_View.ToString();

				}
				if (Cm_idRemove==0||Cm_idRemove==1)
				{
					if(sUpdate.Trim().Length>0)
					{
						sUpdate=sUpdate+",";
						sColumnNames+=",";
						sColumnValues+=",";
					}

					sUpdate=sUpdate+" CAN_DELETE ="+Cm_idRemove.ToString();
					sColumnNames+=" CAN_DELETE ";
					sColumnValues+=Cm_idRemove.ToString();
				}

		

				// MODULE_ID=-1 is written without spaces here but selects the same rows as the
				// spaced form in the other builders.
				if (sUpdate.Trim().Length>0)
				{
					if (iTab==0)
					{
						sUpdate="UPDATE SEC_MODULE_USER_GRP SET "+ sUpdate+ " WHERE FUNC_ID="+ xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()+ " AND MODULE_ID=-1 ";						
                        sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + sColumnNames + ", USER_GROUP_ID) Values(" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(sDate1) + "' ," + sColumnValues;

					}
					else if (iTab==1)
					{
						sUpdate="UPDATE SEC_MODULE_USER SET "+ sUpdate+ " WHERE FUNC_ID="+ xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim()+ " AND MODULE_ID=-1 ";
                        sInsert = "Insert into SEC_MODULE_USER (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + sColumnNames + ", LOGIN_NAME) Values(" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(sDate1) + "' ," + sColumnValues;						

					}
				
				}
				else
				{
					if (iTab==0)
					{
						sUpdate="UPDATE SEC_MODULE_USER_GRP SET FUNC_ID ="+xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()+" WHERE FUNC_ID="+ xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()+ " AND MODULE_ID=-1 ";
                        sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, USER_GROUP_ID) Values(" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(sDate1) + "' ";

					}
					else if (iTab==1)
					{
						sUpdate="UPDATE SEC_MODULE_USER SET FUNC_ID ="+xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim()+" WHERE FUNC_ID="+ xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim()+ " AND MODULE_ID=-1 ";
                        sInsert = "Insert into SEC_MODULE_USER (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, LOGIN_NAME) Values(" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(sDate1) + "' ";

					}
					
				}
			}
			catch(Exception ex)
			{
				try
				{
					// Logged under GetReportQuery and swallowed; the ref strings keep their
					// partial state.
					oTools.ErrorLog(ex.ToString(),ex.Message,"GetReportQuery",this.Name,"Security");
				}
				catch
				{
				}
			}
			
			
		}
		#endregion

		#region For Update and Insert FieldOffice
		/// <summary>
		/// To frame Update and Insert query For FieldOffice
		/// </summary>
		private void GetFOQuery(ref string sUpdate,ref string sInsert)
		{
			// Field office permissions use the same four flags as the start of GetDCRGrpQuery:
			// add, edit, complete and delete.
			try 
			{
				string sColumnNames=string.Empty;;
				string sColumnValues=string.Empty;;
				string sDate1="",sDate2="";
				
				int ireturn=-1;
				int iTab=-1,Cm_idCreate=-1,Cm_idManage=-1,Cm_idRemove=-1,Cm_idApprove=-1;
				if (tcFunctionalSecurity.SelectedIndex==0)
				{
					iTab=0;
					//Created
					Cm_idCreate=iCreate;
					//Modified
					Cm_idManage=iManage;
					//Deleted
					Cm_idRemove=iRemove;
					//Completed
					Cm_idApprove=iApprove;
				}
				else
				{
					iTab=1;
					//Created
					Cm_idCreate=iUCreate;
					//Modified
					Cm_idManage=iUManage;
					//Deleted
					Cm_idRemove=iURemove;
					//Completed
					Cm_idApprove=iUApprove;
				}
				// The date is fetched after the tab fields are read; only sDate1 is used, as
				// LAST_EDITED_ON.
				ireturn=oTools.GetDate(ref sDate1,ref sDate2);
				if (Cm_idCreate==0||Cm_idCreate==1)
				{
					sUpdate=sUpdate+" CAN_ADD ="+Cm_idCreate.ToString();

					sColumnNames=" CAN_ADD ";
					sColumnValues=Cm_idCreate.ToString();

				}
				if (Cm_idManage==0||Cm_idManage==1)
				{
					if(sUpdate.Trim().Length>0)
					{
						sUpdate=sUpdate+",";
						sColumnNames+=",";
						sColumnValues+=",";
					}

					sUpdate=sUpdate+" CAN_EDIT ="+Cm_idManage.ToString();
					sColumnNames+=" CAN_EDIT ";
					sColumnValues+=Cm_idManage.ToString();

				}
				if (Cm_idApprove==0||Cm_idApprove==1)
				{
					if(sUpdate.Trim().Length>0)
					{
						sUpdate=sUpdate+",";
						sColumnNames+=",";
						sColumnValues+=",";
					}

					sUpdate=sUpdate+" CAN_COMPLETE ="+Cm_idApprove.ToString();
					sColumnNames+=" CAN_COMPLETE ";
					sColumnValues+=Cm_idApprove.ToString();

				}
				if (Cm_idRemove==0||Cm_idRemove==1)
				{
					if(sUpdate.Trim().Length>0)
					{
						sUpdate=sUpdate+",";
						sColumnNames+=",";
						sColumnValues+=",";
					}

					sUpdate=sUpdate+" CAN_DELETE  ="+Cm_idRemove.ToString();
					sColumnNames+=" CAN_DELETE  ";
					sColumnValues+=Cm_idRemove.ToString();
				}
				// Unlike the other three builders, the UPDATE statements framed here filter on
				// FUNC_ID alone, so they match rows for every MODULE_ID of that function, while
				// the INSERT still writes MODULE_ID -1.
				if (sUpdate.Trim().Length>0)
				{
					if (iTab==0)
					{
                        sUpdate = "UPDATE SEC_MODULE_USER_GRP SET " + sUpdate + " WHERE FUNC_ID=" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() + " ";
                        sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + sColumnNames + ", USER_GROUP_ID) Values(" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(sDate1) + "' ," + sColumnValues;
					}
					else if (iTab==1)
					{
						sUpdate = "UPDATE SEC_MODULE_USER SET " + sUpdate + " WHERE FUNC_ID=" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() + " ";
                        sInsert = "Insert into SEC_MODULE_USER (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + sColumnNames + ", LOGIN_NAME) Values(" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(sDate1) + "' ," + sColumnValues;						

					}
				
				}
				else
				{
					if (iTab==0)
					{
						// The no-op UPDATE sets FUNC_ID to itself for every row of the function,
						// keeping the update text a valid statement when no flag is in range.
						sUpdate="UPDATE SEC_MODULE_USER_GRP SET FUNC_ID ="+xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()+" WHERE FUNC_ID="+ xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()+ " ";
						sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, USER_GROUP_ID) Values(" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(sDate1) + "' ";

					}
					else if (iTab==1)
					{
						sUpdate="UPDATE SEC_MODULE_USER SET FUNC_ID ="+xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim()+" WHERE FUNC_ID="+ xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim()+ " ";
						sInsert = "Insert into SEC_MODULE_USER (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, LOGIN_NAME) Values(" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(sDate1) + "' ";

					}
					
				}
			}
			catch(Exception ex)
			{
				try
				{
					// Logged under GetFOQuery and swallowed, like the other builders.
					oTools.ErrorLog(ex.ToString(),ex.Message,"GetFOQuery",this.Name,"Security");
				}
				catch
				{
				}
			}
			
			
		}
		#endregion

		#region All  Functions related to Insert and Update user level Functions
		/// <summary>
		/// To check if the entry for user in SEC_MODULE_USER table is exist
		/// </summary>
		public int CheckExistUser()
		{
			// Returns 1 after routing to fUserFuncInsertion or fUserFuncUpdation, returns the
			// GetData code when the query fails, and returns -1 after an exception. A result of 1
			// does not prove that either write ran, because the no-table path below also returns
			// 1.
			int intRet=-1;
			string sMsg="";
			string [] sSQL=new string[1];
			DataSet ds=new DataSet();
			try
			{
				// The function comes from xtlFunction and the user from xtlUser, so both grids
				// need a selected row. Both values pass through oTools.CompileSQL inside N''
				// literals, and the statement goes into the one-element array that oTools.GetData
				// takes.
				sSQL[0]="*,"+"SELECT * FROM SEC_MODULE_USER where  FUNC_ID = N'"+oTools.CompileSQL(xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim()) + "'  and LOGIN_NAME= N'" + oTools.CompileSQL(xtlUser.Selection[0]["LOGIN_NAME"].ToString().Trim()) + "' ";
				intRet=oTools.GetData(oTools.Native,sSQL,ref ds,ref sMsg);
				// The code treats 1 from GetData as success. Any other code is shown with the
				// message GetData placed in sMsg and is returned unchanged.
				if (intRet!=1)
				{
					System.Windows.Forms.MessageBox.Show(sMsg,oTools.ApplicationName,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
					return intRet;
				}

				// A missing DataSet or one without tables is reported with a stored message, and
				// the method returns without inserting or updating. intRet is 1 at this point.
				if (ds == null || ds.Tables.Count.Equals(0))
				{
                    System.Windows.Forms.MessageBox.Show(oTools.GetMessage(WMsg.MsgManager.GetMessage("M_4083"), 1600045, true), oTools.ApplicationName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
					return intRet;
				}
				// Zero matching rows means the user has no entry for this function yet, so a row
				// is inserted. One or more rows, duplicates included, take the update path.
				if(ds.Tables[0].Rows.Count.Equals(0))
				{
					fUserFuncInsertion();
				}
				else
				{
					fUserFuncUpdation();
				}
			}
			catch(Exception ex)
			{
				// The error is logged with an empty method name, shown to the user and turned into
				// -1. A failure inside the logger is ignored, so the message box still appears.
				try
				{
					oTools.ErrorLog(ex.ToString(),ex.Message,"",this.Name,"Security");
				}
				catch
				{
				}
				System.Windows.Forms.MessageBox.Show(ex.Message,oTools.ApplicationName,System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Warning);
				intRet=-1;	
			
			}
			return intRet;
		}

		#endregion
	}
}
