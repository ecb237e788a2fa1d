/*
 * Builds a pair of SQL statements, one UPDATE and one INSERT, that store the permission flags of
 * one selected function at MODULE_ID -1; GetFileManagerQuery, GetMOMQuery, GetDCNQuery and
 * GetWRKFLWQuery each handle their own set of flag columns. Each method checks the selected tab of
 * tcFunctionalSecurity. Tab 0 targets SEC_MODULE_USER_GRP, keyed by the first selected node of
 * xtlListOfFunctions. Any other tab targets SEC_MODULE_USER, keyed by the first selected node of
 * xtlFunction. A flag becomes a column only when its form field holds 0 or 1, and the statements
 * are handed back through the ref parameters rather than run. The INSERT stops after its last
 * value, so the caller has to supply the group or login value and the closing parenthesis, and any
 * exception is logged through oTools.ErrorLog rather than thrown.
 */
using System;
using System.Windows.Forms;
using Shared;
using DevExpress.XtraTreeList;

namespace WSecurity
{
	public partial class frmFunctionalSecurity : System.Windows.Forms.Form
	{	
		/// <summary>
		/// Builds the statements for CAN_REPLACE, CAN_ADD_TO_WRENCH and CAN_SHARE. sUpdate is
		/// appended to, not replaced, so any text already in it ends up at the front of the SET
		/// list and also counts as an earlier assignment in the comma checks.
		/// </summary>
		private void GetFileManagerQuery(ref string sUpdate, ref string sInsert)
		{
			// One try covers the whole build, so a failure, for instance while reading FUNC_ID
			// from the selected node, is logged instead of thrown. The ref strings keep whatever
			// they held at that point, which can be a bare assignment list with no UPDATE around
			// it.
			try 
			{
                // sFieldList and sValues grow in step with sUpdate: every included flag adds its
                // column name to sFieldList and its value to sValues in the same block, so the
                // INSERT column list and VALUES list always line up.
                string sFieldList = string.Empty;
                string sValues = string.Empty;
                // strDate is filled by oTools.GetDate and written into LAST_EDITED_ON of the
                // INSERT.
                string strDate = string.Empty;
                string strTime = string.Empty;
                int iResult = -1;
                
                // -1 is the "not set" value. The checks below accept only 0 or 1, so a flag
                // holding -1 or any other number is left out of both statements.
                int iChange = -1;             
                int iChangerUser = -1;
                int iAddtoWrench = -1;
                int iShare = -1;

                // Only index 0 takes the group path (iChange 0). Every other SelectedIndex,
                // including -1 when no tab is selected, takes the user path (iChange 1).
                if (tcFunctionalSecurity.SelectedIndex == 0)
				{
					
					iChange =0;
                    // Both branches read the same three fields, iReplace, iAddToWrench and
                    // this.iShare, so for this method the tab only chooses the table and the tree
                    // list that supplies FUNC_ID.
                    iChangerUser = iReplace;
                    iAddtoWrench = iAddToWrench;
                    iShare = this.iShare;

                }
                else
				{
					//based on role users
					iChange =1;
                    iChangerUser = iReplace;
                    iAddtoWrench = iAddToWrench;
                    iShare = this.iShare;
					

				}
				// The date is fetched once, so the INSERT carries a single LAST_EDITED_ON text
				// whichever branch builds it.
				iResult=oTools.GetDate(ref strDate,ref strTime);
				
				
                // The first flag never needs a leading comma, because with an empty incoming
                // sUpdate nothing precedes it.
                if (iChangerUser == 0 || iChangerUser == 1)
                {
                    sUpdate = sUpdate + " CAN_REPLACE =" + iChangerUser.ToString();
                    sFieldList = " CAN_REPLACE ";
                    sValues = iChangerUser.ToString();
                }

                // A comma is added only when sUpdate already holds an assignment, and the same
                // comma goes into sFieldList and sValues. Example: iChangerUser -1, iAddtoWrench
                // 1, iShare 0 gives sUpdate ' CAN_ADD_TO_WRENCH =1, CAN_SHARE =0', sFieldList '
                // CAN_ADD_TO_WRENCH , CAN_SHARE ' and sValues '1,0'.
                if (iAddtoWrench == 0 || iAddtoWrench == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_ADD_TO_WRENCH =" + iAddtoWrench.ToString();
                    sFieldList += " CAN_ADD_TO_WRENCH ";
                    sValues += iAddtoWrench.ToString();
                }

                // CAN_SHARE is the last column, so its position is last in both the SET list and
                // the INSERT lists.
                if (iShare == 0 || iShare == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_SHARE =" + iShare.ToString();
                    sFieldList += " CAN_SHARE ";
                    sValues += iShare.ToString();
                }
				
				

				// A non-empty list means at least one flag, or caller text, is present, and it is
				// wrapped into real statements. An empty list sends control to the else branch,
				// which builds statements without flag columns.
				if (sUpdate.Trim().Length>0)
				{
                    // iChange is only ever set to 0 or 1 above, so exactly one of these two
                    // branches runs.
                    if (iChange == 0)
					{
						// FUNC_ID is read from the first selected node of xtlListOfFunctions,
						// trimmed and placed unquoted as a bare literal after FUNC_ID=.
						sUpdate = "UPDATE SEC_MODULE_USER_GRP SET " + 
							sUpdate + 
							" WHERE FUNC_ID=" +
                            xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim() + 
							" AND MODULE_ID = -1";


						// IS_MODIFIED is written as 0, and the login name and date go into N'...'
						// literals after passing through oTools.CompileSQL, followed by the flag
						// values. The text stops after sValues, so USER_GROUP_ID gets no value and
						// the parenthesis stays open. With FUNC_ID 42 and sValues '1,0', it ends
						// in "Values(42,-1,0, N'<login>', N'<date>' ,1,0".
						sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID, MODULE_ID, IS_MODIFIED, LAST_EDITED_BY, LAST_EDITED_ON," + sFieldList + ", USER_GROUP_ID) "+
							"Values(" + 
                            xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim() + 
							",-1,0, N'" +
							oTools.CompileSQL(oTools.LoginName) + 
							"', N'" +
							oTools.CompileSQL(strDate)+ "' ," +
							sValues;
					}
                    else if (iChange == 1)
					{
						//it is based on users\
						sUpdate = "UPDATE SEC_MODULE_USER SET " + 
							sUpdate + 
							" WHERE FUNC_ID=" +
                            
                            xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim() +
							" AND MODULE_ID = -1";

						// This INSERT has the same shape for a user row. FUNC_ID comes from
						// xtlFunction, and the open trailing column is LOGIN_NAME, whose value and
						// closing parenthesis are not added here.
						sInsert = "Insert into SEC_MODULE_USER (FUNC_ID, MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + sFieldList + ", LOGIN_NAME) "+
							"Values(" + 
                            
                             xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim()+
							",-1,0, N'" +
							oTools.CompileSQL(oTools.LoginName) +
							"', N'" +
							oTools.CompileSQL(strDate) + "' ," +
							sValues;
					}
					}
                else
				{	
                    // With no flags, the UPDATE sets FUNC_ID to its own value, which leaves every
                    // column as it was, and the INSERT carries only the key and audit columns.
                    if (iChange == 0)
					{
						sUpdate = "UPDATE SEC_MODULE_USER_GRP SET FUNC_ID =" +
                          xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim() +
							" WHERE FUNC_ID=" +
                              xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim() + 
							" AND MODULE_ID = -1 ";

						// Like the flag version, this INSERT ends without a trailing comma after
						// the last value, so the same appended suffix fits either form.
						sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, USER_GROUP_ID) "+
							"Values(" + 
                            xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim()+
							",-1,0, N'" +
							oTools.CompileSQL(oTools.LoginName) +
							"', N'" +
							oTools.CompileSQL(strDate) + "' ";
					}
                    else if (iChange == 1)
					{

						// The user-row counterpart of the flag-free pair uses xtlFunction for
						// FUNC_ID and keeps the MODULE_ID = -1 condition.
						sUpdate = "UPDATE SEC_MODULE_USER SET FUNC_ID =" +
                            xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim()+
							" WHERE FUNC_ID=" +
                             xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim() +
							" AND MODULE_ID = -1 ";

						sInsert = "Insert into SEC_MODULE_USER (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, LOGIN_NAME) " +
							"Values(" + 
                            xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim() + 
							",-1,0, N'" +
							oTools.CompileSQL(oTools.LoginName) +
							"', N'" +
							oTools.CompileSQL(strDate)+ "' ";
					}

				}
				
			}
			catch(Exception ex)
			{
				// ErrorLog has its own try with an empty catch, so a failure while logging is
				// swallowed and the method returns without throwing.
				try
				{
					oTools.ErrorLog(ex.ToString(), ex.Message, "GetFileManagerQuery", this.Name, "Security");
				}
				catch{}
				
			}
		}
        /// <summary>
        /// Builds the statements for CAN_ADD, CAN_EDIT, CAN_COMPLETE and CAN_DELETE. Tab 0 reads
        /// the fields iCreate, iManage, iApprove and iRemove, and other tabs read iUCreate,
        /// iUManage, iUApprove and iURemove. The comma and wrapping rules are those of
        /// GetFileManagerQuery.
        /// </summary>
        private void GetMOMQuery(ref string sUpdate, ref string sInsert)
        {
            // On an exception the outputs keep whatever they held, as in GetFileManagerQuery.
            try
            {
                string sFieldList = string.Empty;
                string sValues = string.Empty;
                string strDate = string.Empty;
                string strTime = string.Empty;
                int iResult = -1;

                // All locals start at -1, so a flag that neither branch sets to 0 or 1 drops out
                // of the statements.
                int iChange = -1;
                int iAdd = -1;
                int iEdit = -1;
                int iDone = -1;
                int iRemove = -1;


                // The local names differ from the column names: iAdd feeds CAN_ADD, iEdit feeds
                // CAN_EDIT, iDone feeds CAN_COMPLETE and iRemove feeds CAN_DELETE.
                if (tcFunctionalSecurity.SelectedIndex == 0)
                {

                    iChange = 0;
                    //used based program group security
                    iAdd = iCreate;
                    iEdit = iManage;
                    iDone = iApprove;
                    // The this. qualifier is required because the local iRemove hides the form
                    // field of the same name.
                    iRemove = this.iRemove;

                }
                else
                {
                    //based on role users
                    iChange = 1;
                    iAdd = iUCreate;
                    iEdit = iUManage;
                    iDone = iUApprove;
                    iRemove = iURemove;
                }
               
                // strDate is later embedded in both INSERT forms as LAST_EDITED_ON.
                iResult = oTools.GetDate(ref strDate, ref strTime);
                
                // Example: iAdd 1, iEdit -1, iDone 0, iRemove -1 gives sUpdate ' CAN_ADD =1,
                // CAN_COMPLETE =0', sFieldList ' CAN_ADD , CAN_COMPLETE ' and sValues '1,0'. With
                // all four at -1 and an empty incoming sUpdate, all three stay empty.
                if (iAdd == 0 || iAdd == 1)
                {
                    sUpdate = sUpdate + " CAN_ADD =" + iAdd.ToString();
                    sFieldList = " CAN_ADD ";
                    sValues = iAdd.ToString();
                }
                if (iEdit == 0 || iEdit == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_EDIT =" + iEdit.ToString();
                    sFieldList += " CAN_EDIT ";
                    sValues += iEdit.ToString();
                }
                if (iDone == 0 || iDone == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_COMPLETE =" + iDone.ToString();
                    sFieldList += " CAN_COMPLETE ";
                    sValues += iDone.ToString();
                }
               
                if (iRemove == 0 || iRemove == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    // The double space after CAN_DELETE is only whitespace in the SQL text and
                    // does not change the column name.
                    sUpdate = sUpdate + " CAN_DELETE  =" + iRemove.ToString();
                    sFieldList += " CAN_DELETE  ";
                    sValues += iRemove.ToString();
                }

                // With no flag set and no incoming text, this test fails and the else branch
                // builds the flag-free pair.
                if (sUpdate.Trim().Length > 0)
                {
                    // Both WHERE clauses filter on FUNC_ID and MODULE_ID = -1.
                    if (iChange == 0)
                    {
                        // For FUNC_ID 42 and the example above, this yields 'UPDATE
                        // SEC_MODULE_USER_GRP SET  CAN_ADD =1, CAN_COMPLETE =0 WHERE FUNC_ID=42
                        // AND MODULE_ID = -1 '.
                        sUpdate = "UPDATE SEC_MODULE_USER_GRP SET " +
                            sUpdate +
                            " WHERE FUNC_ID=" +
                            xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim() +
                            " AND MODULE_ID = -1 ";


                        // The INSERT stops after sValues with USER_GROUP_ID unfilled and the
                        // parenthesis open, matching the other methods.
                        sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + sFieldList + ", USER_GROUP_ID) " +
                            "Values(" +
                            xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim() +
                            ",-1,0, N'" +
                            oTools.CompileSQL(oTools.LoginName) +
                            "', N'" +
                            oTools.CompileSQL(strDate) + "' ," +
                            sValues;
                    }
                    else if (iChange == 1)
                    {
                        // For the user table, FUNC_ID comes from the first selected node of
                        // xtlFunction instead.
                        sUpdate = "UPDATE SEC_MODULE_USER SET " +
                            sUpdate +
                            " WHERE FUNC_ID=" +
                            xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim() +
                            " AND MODULE_ID = -1 ";

                        // The trailing column is LOGIN_NAME, and its value is not part of this
                        // string.
                        sInsert = "Insert into SEC_MODULE_USER (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + sFieldList + ", LOGIN_NAME) " +
                            "Values(" +
                            xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim() +
                            ",-1,0, N'" +
                            oTools.CompileSQL(oTools.LoginName) +
                            "', N'" +
                            oTools.CompileSQL(strDate) + "' ," +
                            sValues;
                    }
                }
                else
                {
                    if (iChange == 0)
                    {
                        // Unlike the flag form above, this WHERE clause tests FUNC_ID alone.
                        // Because FUNC_ID is set to its own value, no column changes in any
                        // matched row.
                        sUpdate = "UPDATE SEC_MODULE_USER_GRP SET FUNC_ID =" +
                            xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim() +
                            " WHERE FUNC_ID=" +
                            xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim() + " ";

                        // This INSERT lists only FUNC_ID, MODULE_ID, IS_MODIFIED, the two audit
                        // columns and the open USER_GROUP_ID column.
                        sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, USER_GROUP_ID) " +
                            "Values(" +
                            xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim() +
                            ",-1,0, N'" +
                            oTools.CompileSQL(oTools.LoginName) +
                            "', N'" +
                            oTools.CompileSQL(strDate) + "' ";


                    }
                    else if (iChange == 1)
                    {

                        // The user-table version also matches on FUNC_ID alone and sets it to
                        // itself.
                        sUpdate = "UPDATE SEC_MODULE_USER SET FUNC_ID =" +
                            xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim() +
                            " WHERE FUNC_ID=" +
                            xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim() + " ";

                        // As in every INSERT here, the text ends without a comma after the date
                        // literal.
                        sInsert = "Insert into SEC_MODULE_USER (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, LOGIN_NAME) " +
                            "Values(" +
                            xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim() +
                            ",-1,0, N'" +
                            oTools.CompileSQL(oTools.LoginName) +
                            "', N'" +
                            oTools.CompileSQL(strDate) + "' ";
                    }

                }

            }
            catch (Exception ex)
            {
                // A failure is logged under the name GetMOMQuery, and a failure inside ErrorLog is
                // swallowed as well.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "GetMOMQuery", this.Name, "Security");
                }
                catch { }

            }
        }
        /// <summary>
        /// Builds the statements for eleven flags: the four of GetMOMQuery, then
        /// CAN_REASSIGN_RESOURCES, CAN_REASSIGN_ADD, CAN_REASSIGN_REMOVE, CAN_REASSIGN_SELF,
        /// CAN_START_WORKFLOW, CAN_REDIRECT and CAN_BYPASS, appended in that order.
        /// </summary>
        private void GetDCNQuery(ref string sUpdate, ref string sInsert)
        {
            try
            {
                string sFieldList = string.Empty;
                string sValues = string.Empty;
                string strDate = string.Empty;
                string strTime = string.Empty;
                int iResult = -1;

                // Every flag local starts at -1, so a flag left at -1 by the branch below adds no
                // column.
                int iChange = -1;
                int iAdd = -1;
                int iEdit = -1;
                int iDone = -1;
                int iRemove = -1;
                int iReassignResource = -1;
                int iReassignAdd = -1;
                int iReassignRemove = -1;
                int iReassignSelf = -1;
                int iStartWorkflow = -1;
                int iRedirect = -1;
                int iByPass = -1;
               
                // Tab 0 reads the group fields and every other index reads the iU... user fields.
                // The four basic flags use the same fields as GetMOMQuery.
                if (tcFunctionalSecurity.SelectedIndex == 0)
                {
                    
                    iChange = 0;
                    //used based program group security
                    iAdd = iCreate;
                    iEdit = iManage;
                    iDone = iApprove;
                    // Here this.iRemove, and this.iRedirect below, are qualified because locals
                    // with the same names hide those fields.
                    iRemove = this.iRemove;
                    iReassignResource = ireassignuser;
                    iReassignAdd  = ireassignAdd;
                    iReassignRemove  = ireassignRemove;
                    iReassignSelf  = ireassignUserSelf;
                    iStartWorkflow  = iStartWF;
                    iRedirect  = this.iRedirect;
                    iByPass = iBypass;
                }
                else
                {
                    //based on role users
                    iChange =1;
                    iAdd = iUCreate;
                    iEdit = iUManage;
                    iDone = iUApprove;
                    iRemove = iURemove;
                    // The user side pairs iUreassignuser, iUreassignAdduser, iUreassignRemoveuser,
                    // iUreassignSelf, iUStartWF, iURedirect and iUbypass with the same columns as
                    // the group fields above.
                    iReassignResource = iUreassignuser;
                    iReassignAdd = iUreassignAdduser;
                    iReassignRemove = iUreassignRemoveuser;
                    iReassignSelf = iUreassignSelf;
                    iStartWorkflow = iUStartWF;
                    iRedirect = iURedirect;
                    iByPass = iUbypass;
                }
                
                // The date is fetched before any string is built, and both INSERT forms use it.
                iResult = oTools.GetDate(ref strDate, ref strTime);

                // Columns are appended in a fixed order, and each block adds the name and the
                // value together, so the INSERT lists match for any subset of set flags.
                if (iAdd == 0 || iAdd == 1)
                {
                    sUpdate = sUpdate + " CAN_ADD =" + iAdd.ToString();
                    sFieldList = " CAN_ADD ";
                    sValues = iAdd.ToString();
                }
                if (iEdit == 0 || iEdit == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_EDIT =" + iEdit.ToString();
                    sFieldList += " CAN_EDIT ";
                    sValues += iEdit.ToString();
                }
                if (iDone == 0 || iDone == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_COMPLETE =" + iDone.ToString();
                    sFieldList += " CAN_COMPLETE ";
                    sValues += iDone.ToString();
                }
               
                if (iRemove == 0 || iRemove == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_DELETE  =" + iRemove.ToString();
                    sFieldList += " CAN_DELETE  ";
                    sValues += iRemove.ToString();
                }
                // The four reassign flags follow CAN_DELETE, and each one is skipped independently
                // when it is not 0 or 1.
                if (iReassignResource == 0 || iReassignResource == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_REASSIGN_RESOURCES =" + iReassignResource.ToString();
                    sFieldList += " CAN_REASSIGN_RESOURCES ";
                    sValues += iReassignResource.ToString();
                }

                if (iReassignAdd == 0 || iReassignAdd == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_REASSIGN_ADD =" + iReassignAdd.ToString();
                    sFieldList += " CAN_REASSIGN_ADD ";
                    sValues += iReassignAdd.ToString();
                }

                if (iReassignRemove == 0 || iReassignRemove == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_REASSIGN_REMOVE =" + iReassignRemove.ToString();
                    sFieldList += " CAN_REASSIGN_REMOVE ";
                    sValues += iReassignRemove.ToString();
                }
                // Example: only iReassignSelf 1 and iByPass 0 set gives sFieldList '
                // CAN_REASSIGN_SELF , CAN_BYPASS ' and sValues '1,0'. No leading comma appears
                // because sUpdate was empty when CAN_REASSIGN_SELF was added.
                if (iReassignSelf == 0 || iReassignSelf == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_REASSIGN_SELF =" + iReassignSelf.ToString();
                    sFieldList += " CAN_REASSIGN_SELF ";
                    sValues += iReassignSelf.ToString();
                }
                if (iStartWorkflow == 0 || iStartWorkflow == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_START_WORKFLOW =" + iStartWorkflow.ToString();
                    sFieldList += " CAN_START_WORKFLOW ";
                    sValues += iStartWorkflow.ToString();
                }
                if (iRedirect == 0 || iRedirect == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_REDIRECT =" + iRedirect.ToString();
                    sFieldList += " CAN_REDIRECT ";
                    sValues += iRedirect.ToString();
                }
                // CAN_BYPASS comes last in this method, whereas GetWRKFLWQuery places it right
                // after CAN_DELETE.
                if (iByPass == 0 || iByPass == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_BYPASS =" + iByPass.ToString();
                    sFieldList += " CAN_BYPASS ";
                    sValues += iByPass.ToString();
                }
                // With all eleven flags at -1 and an empty incoming sUpdate, the else branch
                // builds the flag-free pair.
                if (sUpdate.Trim().Length > 0)
				{
                    if (iChange == 0)
					{
						sUpdate = "UPDATE SEC_MODULE_USER_GRP SET " + 
							sUpdate + 
							" WHERE FUNC_ID=" +
                            xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim() + 
							" AND MODULE_ID = -1 ";


						// Up to eleven flag columns sit between LAST_EDITED_ON and USER_GROUP_ID,
						// in the order they were appended.
						sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + sFieldList + ", USER_GROUP_ID) "+
							"Values(" + 
                            xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim() + 
							",-1,0, N'" +
							oTools.CompileSQL(oTools.LoginName) + 
							"', N'" +
							oTools.CompileSQL(strDate)+ "' ," +
							sValues;
					}
                    else if (iChange == 1)
					{
						//it is based on users\
						sUpdate = "UPDATE SEC_MODULE_USER SET " + 
							sUpdate + 
							" WHERE FUNC_ID=" +
                            
                            xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim()  + 
							" AND MODULE_ID = -1";

						// The user INSERT uses the same flag lists and leaves LOGIN_NAME open.
						sInsert = "Insert into SEC_MODULE_USER (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + sFieldList + ", LOGIN_NAME) "+
							"Values(" + 
                             xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim()+
							",-1,0, N'" +
							oTools.CompileSQL(oTools.LoginName) +
							"', N'" +
							oTools.CompileSQL(strDate) + "' ," +
							sValues;
					}
					}
                else
				{	
                    if (iChange == 0)
					{
						// The flag-free group UPDATE keeps the MODULE_ID = -1 condition here, as
						// GetFileManagerQuery does, and sets FUNC_ID to itself.
						sUpdate = "UPDATE SEC_MODULE_USER_GRP SET FUNC_ID =" + 
                            xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim() +
							" WHERE FUNC_ID=" +
                            xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim() +
							" AND MODULE_ID = -1";

						sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, USER_GROUP_ID) "+
							"Values(" + 
                            xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim()+
							",-1,0, N'" +
							oTools.CompileSQL(oTools.LoginName) +
							"', N'" +
							oTools.CompileSQL(strDate) + "' ";


					}
                    else if (iChange == 1)
					{

						// The flag-free user UPDATE has the same no-op SET against
						// SEC_MODULE_USER.
						sUpdate = "UPDATE SEC_MODULE_USER SET FUNC_ID =" +
                            xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim() + 
							" WHERE FUNC_ID=" +
                            xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim() +
							" AND MODULE_ID = -1";
                           

						// This INSERT ends after the date literal with no trailing comma, ready
						// for the LOGIN_NAME value.
						sInsert = "Insert into SEC_MODULE_USER (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, LOGIN_NAME) " +
							"Values(" + 
                            xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim() + 
							",-1,0, N'" +
							oTools.CompileSQL(oTools.LoginName) +
							"', N'" +
							oTools.CompileSQL(strDate)+ "' ";
					}

				}
                
			}
			catch(Exception ex)
			{
				try
				{
					// A failure is logged under GetDCNQuery, and errors from the logger itself are
					// swallowed.
					oTools.ErrorLog(ex.ToString(), ex.Message, "GetDCNQuery", this.Name, "Security");
				}
				catch{}
				
			}
		}
        /// <summary>
        /// Builds the statements for twelve flags: the four basic ones, CAN_BYPASS, the four
        /// reassign flags, CAN_REGRET, CAN_START_WORKFLOW and CAN_REDIRECT. Compared with
        /// GetDCNQuery, it adds CAN_REGRET and moves CAN_BYPASS up, so the INSERT column order
        /// differs between the two methods.
        /// </summary>
        private void GetWRKFLWQuery(ref string sUpdate, ref string sInsert)
        {
            try
            {
                string sFieldList = string.Empty;
                string sValues = string.Empty;
                string strDate = string.Empty;
                string strTime = string.Empty;
                int iResult = -1;

                // The date is fetched before the tab is read. It is used only when the strings are
                // assembled, so this earlier call gives the same result.
                iResult = oTools.GetDate(ref strDate, ref strTime);

                int iChange = -1;
                int iAdd = -1;
                int iEdit = -1;
                int iDone = -1;
                int iRemove = -1;
                int iByPass = -1;
                int iReassignResource = -1;
                int iReassignAdd = -1;
                int iReassignRemove = -1;
                int iReassignSelf = -1;
                int iRegret = -1;
                int iStartWorkflow = -1;
                int iRedirect = -1;

               

                // Tab 0 reads the group fields and any other index reads the iU... user fields,
                // including iURegret for CAN_REGRET.
                if (tcFunctionalSecurity.SelectedIndex == 0)
                {

                    iChange = 0;
                    //used based program group security
                    iAdd = iCreate;
                    iEdit = iManage;
                    iDone = iApprove;
                    iRemove = this.iRemove;
                    iReassignResource = ireassignuser;
                    iReassignAdd = ireassignAdd;
                    iReassignRemove = ireassignRemove;
                    iReassignSelf = ireassignUserSelf;
                    iByPass = iBypass;
                    // The this. qualifier is needed because the local iRegret, like iRemove and
                    // iRedirect, hides the form field.
                    iRegret = this.iRegret;
                    iStartWorkflow = iStartWF;
                    iRedirect = this.iRedirect;
                }
                else
                {
                    //based on role users
                    iChange = 1;
                    iAdd = iUCreate;
                    iEdit = iUManage;
                    iDone = iUApprove;
                    iRemove = iURemove;
                    iReassignResource = iUreassignuser;
                    iReassignAdd = iUreassignAdduser;
                    iReassignRemove = iUreassignRemoveuser;
                    iReassignSelf = iUreassignSelf;
                    iByPass = iUbypass;
                    iRegret = iURegret;
                    iStartWorkflow = iUStartWF;
                    iRedirect = iURedirect;
                }
                // The first included flag gets no comma, and each later one gets a comma in all
                // three lists together.
                if (iAdd == 0 || iAdd == 1)
                {
                    sUpdate = sUpdate + " CAN_ADD =" + iAdd.ToString();
                    sFieldList = " CAN_ADD ";
                    sValues = iAdd.ToString();
                }

                if (iEdit == 0 || iEdit == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_EDIT =" + iEdit.ToString();
                    sFieldList += " CAN_EDIT ";
                    sValues += iEdit.ToString();
                }
                if (iDone == 0 || iDone == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_COMPLETE =" + iDone.ToString();
                    sFieldList += " CAN_COMPLETE ";
                    sValues += iDone.ToString();
                }

                if (iRemove == 0 || iRemove == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    // Unlike the other two methods, CAN_DELETE here has a single space, which
                    // makes no difference to the SQL.
                    sUpdate = sUpdate + " CAN_DELETE =" + iRemove.ToString();
                    sFieldList += " CAN_DELETE ";
                    sValues += iRemove.ToString();
                }
                // CAN_BYPASS is fifth in this method, so, for example, iAdd 1 and iByPass 0 with
                // the others at -1 gives sValues '1,0'.
                if (iByPass == 0 || iByPass == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_BYPASS =" + iByPass.ToString();
                    sFieldList += " CAN_BYPASS ";
                    sValues += iByPass.ToString();
                }

                if (iReassignResource == 0 || iReassignResource == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_REASSIGN_RESOURCES =" + iReassignResource.ToString();
                    sFieldList += " CAN_REASSIGN_RESOURCES ";
                    sValues += iReassignResource.ToString();
                }

                if (iReassignAdd == 0 || iReassignAdd == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_REASSIGN_ADD =" + iReassignAdd.ToString();
                    sFieldList += " CAN_REASSIGN_ADD ";
                    sValues += iReassignAdd.ToString();
                }

                if (iReassignRemove == 0 || iReassignRemove == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_REASSIGN_REMOVE =" + iReassignRemove.ToString();
                    sFieldList += " CAN_REASSIGN_REMOVE ";
                    sValues += iReassignRemove.ToString();
                }
                if (iReassignSelf == 0 || iReassignSelf == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_REASSIGN_SELF =" + iReassignSelf.ToString();
                    sFieldList += " CAN_REASSIGN_SELF ";
                    sValues += iReassignSelf.ToString();
                }
                // CAN_REGRET appears only in this method, between the reassign flags and
                // CAN_START_WORKFLOW.
                if (iRegret == 0 || iRegret == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_REGRET =" + iRegret.ToString();
                    sFieldList += " CAN_REGRET ";
                    sValues += iRegret.ToString();
                }
                if (iStartWorkflow == 0 || iStartWorkflow == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_START_WORKFLOW =" + iStartWorkflow.ToString();
                    sFieldList += " CAN_START_WORKFLOW ";
                    sValues += iStartWorkflow.ToString();
                }
                if (iRedirect == 0 || iRedirect == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        sFieldList += ",";
                        sValues += ",";
                    }
                    sUpdate = sUpdate + " CAN_REDIRECT =" + iRedirect.ToString();
                    sFieldList += " CAN_REDIRECT ";
                    sValues += iRedirect.ToString();
                }
                // With all twelve at -1 and an empty incoming sUpdate, the flag-free pair in the
                // else branch is built.
                if (sUpdate.Trim().Length > 0)
                {
                    if (iChange == 0)
                    {
                        // This method writes MODULE_ID=-1 with no spaces, which the SQL reads the
                        // same way as the spaced form.
                        sUpdate = "UPDATE SEC_MODULE_USER_GRP SET " +
                            sUpdate +
                            " WHERE FUNC_ID=" +
                            xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim() + 
                            " AND MODULE_ID=-1 ";


                        // Up to twelve flag columns sit between LAST_EDITED_ON and USER_GROUP_ID,
                        // and the string stops after the last value.
                        sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + sFieldList + ", USER_GROUP_ID) " +
                            "Values(" +
                            xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim() +
                            ",-1,0, N'" +
                            oTools.CompileSQL(oTools.LoginName) +
                            "', N'" +
                            oTools.CompileSQL(strDate) + "' ," +
                            sValues;
                    }
                    else if (iChange == 1)
                    {
                        //it is based on users\
                        sUpdate = "UPDATE SEC_MODULE_USER SET " +
                            sUpdate +
                            " WHERE FUNC_ID=" +

                            xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim() +
                            " AND MODULE_ID=-1 ";

                        // The user INSERT takes FUNC_ID from xtlFunction and leaves LOGIN_NAME
                        // open.
                        sInsert = "Insert into SEC_MODULE_USER (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + sFieldList + ", LOGIN_NAME) " +
                            "Values(" +
                             xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim() + 
                            ",-1,0, N'" +
                            oTools.CompileSQL(oTools.LoginName) +
                            "', N'" +
                            oTools.CompileSQL(strDate) + "' ," +
                            sValues;
                    }
                }
                else
                {
                    if (iChange == 0)
                    {
                        // The flag-free group UPDATE sets FUNC_ID to itself, so no row data
                        // changes.
                        sUpdate = "UPDATE SEC_MODULE_USER_GRP SET FUNC_ID =" +
                            xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim() + 
                            " WHERE FUNC_ID=" +
                            xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim() + 
                            " AND MODULE_ID=-1 ";

                        // The flag-free INSERT ends after the date literal, without a trailing
                        // comma.
                        sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, USER_GROUP_ID) " +
                            "Values(" +
                            xtlListOfFunctions.Selection[0][("FUNC_ID")].ToString().Trim() +
                            ",-1,0, N'" +
                            oTools.CompileSQL(oTools.LoginName) +
                            "', N'" +
                            oTools.CompileSQL(strDate) + "' ";


                    }
                    else if (iChange == 1)
                    {

                        // The user-table version uses the first selected node of xtlFunction for
                        // both FUNC_ID references.
                        sUpdate = "UPDATE SEC_MODULE_USER SET FUNC_ID =" +
                            xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim()  +
                            " WHERE FUNC_ID=" +
                             xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim()  + 
                            " AND MODULE_ID=-1 ";

                        // Only key and audit columns are listed here, with LOGIN_NAME still to be
                        // filled.
                        sInsert = "Insert into SEC_MODULE_USER (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, LOGIN_NAME) " +
                            "Values(" +
                             xtlFunction.Selection[0][("FUNC_ID")].ToString().Trim()  +
                            ",-1,0, N'" +
                            oTools.CompileSQL(oTools.LoginName) +
                            "', N'" +
                            oTools.CompileSQL(strDate) + "' ";
                    }

                }

            }
            catch (Exception ex)
            {
                try
                {
                    // A failure is logged under GetWRKFLWQuery, and the empty catch keeps a
                    // failing logger from throwing out of the method.
                    oTools.ErrorLog(ex.ToString(), ex.Message, "GetWRKFLWQuery", this.Name, "Security");
                }
                catch { }

            }
        }

    }
	
}
