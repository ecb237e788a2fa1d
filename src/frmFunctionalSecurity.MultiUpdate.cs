/*
 * Writes permission flags for one function to many user groups or many users in a single batch of
 * SQL. UpdateMultyGrpSec and UpdateMultyUserSec pick a query builder from the selected function's
 * description. The builder fills an UPDATE head and an INSERT head through ref strings, reading
 * flag fields chosen by the active tab of tcFunctionalSecurity. The caller wraps that pair in one
 * IF EXISTS ... else statement per selected group or user and sends them all to oTools.ExecuteSQL.
 * CheckExistGroup instead checks one group's row and hands off to an insert or update routine.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Columns;
using WMsg;
using Nucleus_GateWay;
namespace WSecurity
{
	public partial class frmFunctionalSecurity : System.Windows.Forms.Form
	{
		/// <summary>
		/// Asks oTools.GetDate for the current date string and returns it on success. When GetDate
		/// returns a code other than 1, the error text is shown and rsDate is returned as GetDate
		/// left it. When an exception escapes, it is logged and shown and the literal "Error" is
		/// returned. A non-empty result therefore does not by itself mean success.
		/// </summary>
		public string fGetDate()
		{
			int riRetVal=-1;
			string rsFnRetVal=null;	
			string rsErrMsg= "";
			string rsDate="";
			rsFnRetVal="Error";

			try
			{
				// GetDate fills rsDate and rsErrMsg by reference and reports success with 1.
				riRetVal = oTools.GetDate(ref rsDate,ref rsErrMsg);
                if (riRetVal != 1)
                {
                    System.Windows.Forms.MessageBox.Show(rsErrMsg,oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return rsDate;
                }
			}
			catch (Exception ex)
			{
                // Logging has its own try, so a failure while logging cannot stop the message box
                // below from showing.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, String.Empty, this.Name, "Security");
                }
                catch { }

				System.Windows.Forms.MessageBox.Show(ex.Message,oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				// rsFnRetVal was set to "Error" before the try, and this exception path is the
				// only one that returns it.
				return rsFnRetVal;
			}

			return rsDate;
		}

		/// <summary>
		/// Looks up the row for the first selected function and first selected user group with
		/// MODULE_ID -1. It calls fUserGroupFuncInsertion when no row exists and
		/// fUserGroupFuncUpdation when one does. Returns the GetData code, so 1 means the lookup
		/// ran; the code says nothing about what the insertion or update did. Any exception,
		/// including one from an empty selection, is logged and shown and turned into -1.
		/// </summary>
		public int CheckExistGroup()
		{
			int riRetVal = -1;
			string rsErr="";
			String[] rsSQLArray=new String[1];
			System.Data.DataSet oDS= new System.Data.DataSet();

			try
			{
                // The function id is passed through oTools.CompileSQL and placed inside an N''
                // literal, while GROUP_CODE is appended as a bare value. Only Selection[0] of each
                // list is read, so with several groups selected just the first one is checked. The
                // leading "*," is part of the string GetData receives.
                rsSQLArray[0] = "*,SELECT * FROM SEC_MODULE_USER_GRP where  FUNC_ID = N'" + oTools.CompileSQL(xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()) + "'  and USER_GROUP_ID=" + xtlUserGroups.Selection[0]["GROUP_CODE"] + " AND MODULE_ID =-1 ";
                riRetVal = oTools.GetData(oTools.Native,rsSQLArray,ref oDS,ref rsErr);

                if (riRetVal != 1)
                {
                    System.Windows.Forms.MessageBox.Show(rsErr, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return riRetVal;
                }
                // Reached only after GetData returned 1, so riRetVal is still 1 here and the
                // method returns 1 after showing this message.
                if ((oDS == null) || (oDS.Tables.Count.Equals(0)))
                {
                    System.Windows.Forms.MessageBox.Show(oTools.GetMessage(MsgManager.GetMessage("M_4083"), 1600044, true), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return riRetVal;
                }

				// Zero rows means this group has no row for the function yet, so one is inserted;
				// any other row count updates the existing row instead.
				if(oDS.Tables[0].Rows.Count.Equals(0))
				{
					fUserGroupFuncInsertion();
				}
				else
				{
					fUserGroupFuncUpdation();
				}


			}
			catch(Exception ex)
			{
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, String.Empty, this.Name, "Security");
                }
                catch { }

				System.Windows.Forms.MessageBox.Show(ex.Message,oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				riRetVal=-1 ;
			}

			return riRetVal;
		}

		/// <summary>
		/// Writes the same flags for the first selected function to every selected user group in
		/// one batch. The builder chosen by FUNC_DESCR returns an UPDATE head ending in its WHERE
		/// clause and an INSERT head ending just before the USER_GROUP_ID value; the loop below
		/// completes both for each group. Returns the ExecuteSQL code, or -1 for an unknown
		/// description or an exception. sErr carries the error text, and the exception path shows
		/// no message box.
		/// </summary>
		public int UpdateMultyGrpSec(ref string sErr)
		{
			int riRetVal= -1;

			int iCount=0;

			String lsUpd = String.Empty;
			string lsIns = String.Empty;
			string lsSql = String.Empty;
			string[] lsQry = null;

			string lsLastEditBy, lsLastEditOn;

			String[] lsErr = new String[1];

			System.Data.DataSet oDS= new System.Data.DataSet();

			try
			{
				lsLastEditBy = oTools.LoginName;
				lsLastEditOn = fGetDate();
				// One statement is built per selected group; with no group selected the array is
				// empty.
				iCount=xtlUserGroups.Selection.Count;

				lsQry= new string[iCount];


				// Called once, before any builder runs, however many groups are selected.
				fInsertCheckBoxValuesUserGrpSec();

				// Each test is an exact Equals on the cell value, so a description spelled or
				// cased differently falls through to the message at the end. lsUpd and lsIns start
				// empty, and the builders rely on that to decide where commas go.
				if(xtlListOfFunctions.Selection[0]["FUNC_DESCR"].Equals("Work Break Down Structure"))
				{
					GetWBSQuery(ref lsUpd, ref lsIns);
				}
				else if(xtlListOfFunctions.Selection[0]["FUNC_DESCR"].Equals("Document Transmittal"))
				{
					GetTransmittalQuery(ref lsUpd, ref lsIns);
				}
				else if(xtlListOfFunctions.Selection[0]["FUNC_DESCR"].Equals("MOM"))
				{
					GetMOMQuery(ref lsUpd, ref lsIns);
				}
				else if(xtlListOfFunctions.Selection[0]["FUNC_DESCR"].Equals("CP"))
				{
					GetDCRGrpQuery(ref lsUpd, ref lsIns);
				}
				else if(xtlListOfFunctions.Selection[0]["FUNC_DESCR"].Equals("CN"))
				{
					GetDCNQuery(ref lsUpd, ref lsIns);
				}
				else if(xtlListOfFunctions.Selection[0]["FUNC_DESCR"].Equals("Workflow"))
				{
					GetWRKFLWQuery(ref lsUpd, ref lsIns);
				}
				else if(xtlListOfFunctions.Selection[0]["FUNC_DESCR"].Equals("TimeSheet"))
				{
					GetTimeSheetQuery(ref lsUpd, ref lsIns);
				}
				else if(xtlListOfFunctions.Selection[0]["FUNC_DESCR"].Equals("Report"))
				{
					GetReportQuery(ref lsUpd, ref lsIns);
				}
				else if(xtlListOfFunctions.Selection[0]["FUNC_DESCR"].Equals("Factory Order"))
				{
					GetFOQuery(ref lsUpd, ref lsIns);
				}
                else if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].Equals("Smart Folders"))
                {
                    // Smart Folders uses the same builder as Factory Order.
                    GetFOQuery(ref lsUpd, ref lsIns);
                }
                else if(xtlListOfFunctions.Selection[0]["FUNC_DESCR"].Equals("File Manager"))
				{
					GetFileManagerQuery(ref lsUpd, ref lsIns);
				}
                else
				{
					// An unmatched description stops here before any SQL runs, returning -1
					// without setting sErr.
					MessageBox.Show(MsgManager.GetMessage("M_2779"),oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return -1;
				}

				for(int i=0;i<iCount;i++)
				{
					// lsSql is the existence test for this group's row with MODULE_ID -1; it is
					// wrapped in IF EXISTS below.
					lsSql="select * from SEC_MODULE_USER_GRP WHERE FUNC_ID=" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() + " AND MODULE_ID=-1"
						+ "  AND USER_GROUP_ID=" + xtlUserGroups.Selection[i]["GROUP_CODE"].ToString().Trim();

					// Example: with FUNC_ID 12, group 7 and a builder that kept CAN_ADD 1 and
					// CAN_DELETE 0, the statement is IF EXISTS(select ... AND USER_GROUP_ID=7)
					// UPDATE SEC_MODULE_USER_GRP SET  CAN_ADD =1, CAN_DELETE =0 WHERE FUNC_ID=12
					// AND MODULE_ID=-1 AND USER_GROUP_ID=7 else Insert into ... Values(12,-1,0,
					// N'login', N'date' ,1,0,7). The group code closes the values list, so the
					// builder's INSERT must end at its last value with no closing parenthesis.
					lsQry[i]= "IF EXISTS(" + lsSql + ") " + lsUpd + "AND USER_GROUP_ID=" + xtlUserGroups.Selection[i]["GROUP_CODE"].ToString().Trim() + " else " + lsIns + "," + xtlUserGroups.Selection[i]["GROUP_CODE"].ToString().Trim() + ")";
				}

				// All statements go to the native connection in one call; lsErr and sErr are
				// filled by reference.
				riRetVal=oTools.ExecuteSQL(oTools.Native,lsQry,ref lsErr,ref sErr);

				if(riRetVal != 1)
				{
					MessageBox.Show(sErr,oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch(Exception ex)
			{
				sErr=ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "UpdateMultyGrpSec", this.Name, "Security");
                }
                catch { }
				
				riRetVal=-1 ;
			}
			finally
			{}

		    return(riRetVal);
		}

		/// <summary>
		/// Follows the same flow as the group version but targets SEC_MODULE_USER. It writes for
		/// every user selected in xtlUser, uses the function selected in xtlFunction and matches
		/// rows by LOGIN_NAME. This description chain has no Smart Folders entry, so that
		/// description reaches the unknown-function message. Return codes and sErr behave as in
		/// UpdateMultyGrpSec.
		/// </summary>
		public int UpdateMultyUserSec(ref string sErr)
		{
			int riRetVal = -1;

            int iCount = 0;

			String lsUpd = string.Empty;
			string lsIns = string.Empty;
			string lsSql = string.Empty;

            string[] lsQry = null;

            string lsLastEditBy, lsLastEditOn;

			String[] lsErr = new String[1];

            System.Data.DataSet oDS = new System.Data.DataSet();

			try
			{
                lsLastEditBy = oTools.LoginName;
                lsLastEditOn = fGetDate();
                iCount = xtlUser.Selection.Count;

                lsQry = new string[iCount];


                // Called once, before the builder is chosen, regardless of how many users are
                // selected.
                fInsertCheckBoxValuesUserSec();

                if (xtlFunction.Selection[0]["FUNC_DESCR"].Equals("Work Break Down Structure"))
                {
                    GetWBSQuery(ref lsUpd, ref  lsIns);
                }
                else if (xtlFunction.Selection[0]["FUNC_DESCR"].Equals("Document Transmittal"))
                {
                    GetTransmittalQuery(ref lsUpd, ref lsIns);
                }
                else if (xtlFunction.Selection[0]["FUNC_DESCR"].Equals("MOM"))
                {
                    GetMOMQuery(ref lsUpd, ref lsIns);
                }
                else if (xtlFunction.Selection[0]["FUNC_DESCR"].Equals("CP"))
                {
                    GetDCRGrpQuery(ref lsUpd, ref lsIns);
                }
                else if (xtlFunction.Selection[0]["FUNC_DESCR"].Equals("CN"))
                {
                    GetDCNQuery(ref lsUpd, ref lsIns);
                }
                else if (xtlFunction.Selection[0]["FUNC_DESCR"].Equals("Workflow"))
                {
                    GetWRKFLWQuery(ref lsUpd, ref lsIns);
                }
                else if (xtlFunction.Selection[0]["FUNC_DESCR"].Equals("TimeSheet"))
                {
                    GetTimeSheetQuery(ref lsUpd, ref lsIns);
                }
                else if (xtlFunction.Selection[0]["FUNC_DESCR"].Equals("Report"))
                {
                    GetReportQuery(ref lsUpd, ref lsIns);
                }
                else if (xtlFunction.Selection[0]["FUNC_DESCR"].Equals("Factory Order"))
                {
                    GetFOQuery(ref lsUpd, ref lsIns);
                }
                else if (xtlFunction.Selection[0]["FUNC_DESCR"].Equals("File Manager"))
                {
                    GetFileManagerQuery(ref lsUpd, ref lsIns);
                }
                else
                {
                    MessageBox.Show(MsgManager.GetMessage("M_2779"), oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // Returns -1 before any SQL is built, leaving sErr untouched.
                    return -1;
                }

                for (int i = 0; i < iCount; i++)
				{
					// The login name passes through oTools.CompileSQL and is wrapped in an N''
					// literal in each of its three uses: the existence test, the UPDATE filter and
					// the INSERT value.
					lsSql="select * from SEC_MODULE_USER WHERE FUNC_ID=" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() + " AND MODULE_ID=-1"
						+ "  AND LOGIN_NAME=  N'" + oTools.CompileSQL(xtlUser.Selection[i]["LOGIN_NAME"].ToString().Trim()) + "'";

					// Example: for login jdoe the tail of the statement is ... AND MODULE_ID=-1
					// AND LOGIN_NAME=  N'jdoe' else Insert into SEC_MODULE_USER (..., LOGIN_NAME)
					// Values(12,-1,0, N'login', N'date' ,1,  N'jdoe'). The login name fills the
					// LOGIN_NAME column that the user-side builders list last.
					lsQry[i]="IF EXISTS(" + lsSql + ") " + lsUpd + "  AND LOGIN_NAME=  N'" + oTools.CompileSQL(xtlUser.Selection[i]["LOGIN_NAME"].ToString().Trim()) + "' else " 
						+ lsIns + ",  N'" + oTools.CompileSQL(xtlUser.Selection[i]["LOGIN_NAME"].ToString().Trim()) + "')";
				}

				// A result other than 1 shows sErr, and the code is still returned to the caller.
				riRetVal=oTools.ExecuteSQL(oTools.Native,lsQry,ref lsErr,ref sErr);

				if(riRetVal != 1)
				{
					MessageBox.Show(sErr,oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				}
			}
			catch(Exception ex)
			{
				sErr=ex.Message;
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "UpdateMultyUserSec", this.Name, "Security");
                }
                catch { }
				riRetVal=-1 ;
			}
			finally
			{}

		    return(riRetVal);
		}

        /// <summary>
        /// Builds UPDATE and INSERT heads for four flags: add, edit, complete and delete. It
        /// appends to whatever sUpdate already holds, so it must start empty for the comma logic to
        /// work. The tab index decides whether the group or user fields are read and which table is
        /// targeted. Exceptions are logged and not rethrown, which leaves the ref strings as far as
        /// they had been built.
        /// </summary>
        private void GetProjectQuery(ref string sUpdate,ref string sInsert)
        {
            try
            {
                string lsFields = string.Empty;
                string lsValues = string.Empty;
                string lsLastEditOn = string.Empty;
                string lsSQl = string.Empty;

                int riRetVal = -1;
                int riFrom = -1;
                int riCreate = -1;
                int riManage = -1;
                int riRemove = -1;
                int riApprove = -1;

                // Tab 0 is the group side and reads iCreate and its siblings; every other index
                // takes the user side and the iU fields.
                if (tcFunctionalSecurity.SelectedIndex == 0)
                {
                    riFrom = 0;
                    riCreate = iCreate;
                    riManage = iManage;
                    riRemove = iRemove;
                    riApprove = iApprove;
                }
                else
                {
                    riFrom = 1;
                    riCreate = iUCreate;
                    riManage = iUManage;
                    riRemove = iURemove;
                    riApprove = iUApprove;
                }

                // Only lsLastEditOn is used afterwards, as the LAST_EDITED_ON value. The return
                // code and the error text left in lsSQl are not checked.
                riRetVal = oTools.GetDate(ref lsLastEditOn, ref lsSQl);

                // A flag is written only when it is 0 or 1. Any other value, such as the starting
                // -1, leaves that column out of the SET list and both INSERT lists. The first
                // block assigns lsFields and lsValues rather than appending to them.
                if (riCreate == 0 || riCreate == 1)
                {
                    sUpdate = sUpdate + " CAN_ADD =" + riCreate.ToString();
                    lsFields =" CAN_ADD ";
                    lsValues = riCreate.ToString();
                }

                if (riManage == 0 || riManage == 1)
                {
                    // A comma is added only when sUpdate already holds something, and all three
                    // strings grow together so columns and values stay aligned. Example: create 1,
                    // manage -1, approve 0 and remove 1 give sUpdate ' CAN_ADD =1, CAN_COMPLETE
                    // =0, CAN_DELETE =1', lsFields ' CAN_ADD , CAN_COMPLETE , CAN_DELETE ' and
                    // lsValues '1,0,1'.
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        lsFields += ",";
                        lsValues += ",";

                    }
                    sUpdate = sUpdate + " CAN_EDIT =" + riManage.ToString();
                    lsFields += " CAN_EDIT ";
                    lsValues += riManage.ToString();
                }

                if (riApprove == 0 || riApprove == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        lsFields += ",";
                        lsValues += ",";

                    }
                    sUpdate = sUpdate + " CAN_COMPLETE =" + riApprove.ToString();
                    lsFields += " CAN_COMPLETE ";
                    lsValues += riApprove.ToString();
                }

                if (riRemove == 0 || riRemove == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        lsFields += ",";
                        lsValues += ",";

                    }
                    sUpdate = sUpdate + " CAN_DELETE =" + riRemove.ToString();
                    lsFields += " CAN_DELETE ";
                    lsValues += riRemove.ToString();
                }

                // A non-empty sUpdate means at least one flag was included, so the statements
                // carry the flag columns.
                if (sUpdate.Trim().Length > 0)
                {
                    if (riFrom == 0)
                    {
                        // This UPDATE filters on MODULE_ID equal to the function id, and the
                        // INSERT puts the function id in MODULE_ID. Neither statement includes the
                        // group id or the closing parenthesis; those are left to be appended
                        // afterwards.
                        sUpdate = "UPDATE SEC_MODULE_USER_GRP SET " + sUpdate + " WHERE MODULE_ID=" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim();

                        sInsert = "Insert into SEC_MODULE_USER_GRP (MODULE_ID,IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + lsFields + ", USER_GROUP_ID) Values("
                         + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() + ",0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(lsLastEditOn) + "' ," + lsValues;
                    }
                    else if (riFrom == 1)
                    {
                        sUpdate = "UPDATE SEC_MODULE_USER SET " + sUpdate + " WHERE MODULE_ID=" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim();

                        sInsert = "Insert into SEC_MODULE_USER (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + lsFields + ", LOGIN_NAME) Values("
                         + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(lsLastEditOn) + "' ," + lsValues;
                    }
                }
                else
                {
                    // With no flag to write, the UPDATE sets FUNC_ID to its own value, so it still
                    // has a SET clause and a WHERE clause that can be extended. The INSERT then
                    // lists only the key and audit columns.
                    if (riFrom == 0)
                    {
                        sUpdate = "UPDATE SEC_MODULE_USER_GRP SET FUNC_ID =" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() + " WHERE FUNC_ID=" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()
                            + " AND MODULE_ID=-1";

                        sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, USER_GROUP_ID) Values(" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()
                        + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(lsLastEditOn) + "' ";
                    }
                    else
                    {
                        sUpdate = "UPDATE SEC_MODULE_USER SET FUNC_ID =" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() + " WHERE FUNC_ID=" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim()
                            + "  AND MODULE_ID=-1";

                        sInsert = "Insert into SEC_MODULE_USER (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, LOGIN_NAME) Values(" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim()
                          + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(lsLastEditOn) + "' ";
                    }
                }


            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "GetProjectQuery", this.Name, "Security");
                }
                catch { }
            }
        }

        /// <summary>
        /// Builds the same kind of UPDATE and INSERT heads as the four-flag builders, extended with
        /// workflow flags: bypass, start workflow, redirect and the reassign set. Every branch
        /// filters updates by FUNC_ID with MODULE_ID -1. Each INSERT head starts with the function
        /// id, -1, IS_MODIFIED 0, the login name and the edit date, then the included flags.
        /// sUpdate must arrive empty.
        /// </summary>
        private void GetWBSQuery(ref string sUpdate, ref string sInsert)
        {
            try
            {
                string lsFields = string.Empty;
                string lsValues = string.Empty;
                string lsLastEditOn = string.Empty;
                string lsSQl = string.Empty;

                int riRetVal = -1;
                int riFrom = -1;
                int riCreate = -1;
                int riManage = -1;
                int riRemove = -1;
                int riApprove = -1;
                int riBypass = -1;
                int riStartWF = -1;
                int riRedirect = -1;
                int riReAssign = -1;
                int riReAssignAdd = -1;
                int riReAssignRemove = -1;
                int riReAssignSelf = -1;

                // For reassign, the group tab reads ireassignuser and the user tab reads
                // iUreassignuser. Both tabs read ireassignUserSelf for reassign-self.
                if (tcFunctionalSecurity.SelectedIndex == 0)
                {
                    riFrom = 0;
                    riCreate = iCreate;
                    riManage = iManage;
                    riRemove = iRemove;
                    riApprove = iApprove;
                    riBypass = iBypass;
                    riStartWF = iStartWF;
                    riRedirect = iRedirect;
                    riReAssign = ireassignuser;
                    riReAssignSelf = ireassignUserSelf;
                }
                else
                {
                    riFrom = 1;
                    riCreate = iUCreate;
                    riManage = iUManage;
                    riRemove = iURemove;
                    riApprove = iUApprove;
                    riBypass = iUbypass;
                    riStartWF = iUStartWF;
                    riRedirect = iURedirect;
                    riReAssign = iUreassignuser;
                    riReAssignSelf = ireassignUserSelf;
                }

                // The date fills LAST_EDITED_ON; the result code is not checked.
                riRetVal = oTools.GetDate(ref lsLastEditOn, ref lsSQl);

                if (riCreate == 0 || riCreate == 1)
                {
                    sUpdate = sUpdate + " CAN_ADD =" + riCreate.ToString();
                    lsFields = " CAN_ADD ";
                    lsValues = riCreate.ToString();
                }

                if (riManage == 0 || riManage == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        lsFields += ",";
                        lsValues += ",";

                    }
                    sUpdate = sUpdate + " CAN_EDIT =" + riManage.ToString();
                    lsFields += " CAN_EDIT ";
                    lsValues += riManage.ToString();
                }

                if (riApprove == 0 || riApprove == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        lsFields += ",";
                        lsValues += ",";

                    }
                    sUpdate = sUpdate + " CAN_COMPLETE =" + riApprove.ToString();
                    lsFields += " CAN_COMPLETE ";
                    lsValues += riApprove.ToString();
                }

                if (riRemove == 0 || riRemove == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        lsFields += ",";
                        lsValues += ",";

                    }
                    sUpdate = sUpdate + " CAN_DELETE =" + riRemove.ToString();
                    lsFields += " CAN_DELETE ";
                    lsValues += riRemove.ToString();
                }

                // Each added flag follows the same 0-or-1 rule and comma placement as the first
                // four. The order of the blocks fixes the column order in the SET list and both
                // INSERT lists.
                if (riBypass == 0 || riBypass == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        lsFields += ",";
                        lsValues += ",";

                    }
                    sUpdate = sUpdate + " CAN_BYPASS =" + riBypass.ToString();
                    lsFields += " CAN_BYPASS ";
                    lsValues += riBypass.ToString();
                }

                if (riStartWF == 0 || riStartWF == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        lsFields += ",";
                        lsValues += ",";

                    }
                    sUpdate = sUpdate + " CAN_START_WORKFLOW =" + riStartWF.ToString();
                    lsFields += " CAN_START_WORKFLOW ";
                    lsValues += riStartWF.ToString();
                }

                if (riRedirect == 0 || riRedirect == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        lsFields += ",";
                        lsValues += ",";

                    }
                    sUpdate = sUpdate + " CAN_REDIRECT =" + riRedirect.ToString();
                    lsFields += " CAN_REDIRECT ";
                    lsValues += riRedirect.ToString();
                }

                if (riReAssign == 0 || riReAssign == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        lsFields += ",";
                        lsValues += ",";

                    }
                    sUpdate = sUpdate + " CAN_REASSIGN_RESOURCES =" + riReAssign.ToString();
                    lsFields += " CAN_REASSIGN_RESOURCES ";
                    lsValues += riReAssign.ToString();
                }
                if (riReAssignAdd == 0 || riReAssignAdd == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        lsFields += ",";
                        lsValues += ",";

                    }
                    sUpdate = sUpdate + " CAN_REASSIGN_ADD =" + riReAssignAdd.ToString();
                    lsFields += " CAN_REASSIGN_ADD ";
                    lsValues += riReAssignAdd.ToString();
                }
                if (riReAssignRemove == 0 || riReAssignRemove == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        lsFields += ",";
                        lsValues += ",";

                    }
                    sUpdate = sUpdate + " CAN_REASSIGN_REMOVE =" + riReAssignRemove.ToString();
                    lsFields += " CAN_REASSIGN_REMOVE ";
                    lsValues += riReAssignRemove.ToString();
                }
                if (riReAssignSelf == 0 || riReAssignSelf == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        lsFields += ",";
                        lsValues += ",";

                    }
                    sUpdate = sUpdate + " CAN_REASSIGN_SELF =" + riReAssignSelf.ToString();
                    lsFields += " CAN_REASSIGN_SELF ";
                    lsValues += riReAssignSelf.ToString();
                }

                // Example on the group tab, with only bypass set to 1 and FUNC_ID 12: sUpdate
                // becomes 'UPDATE SEC_MODULE_USER_GRP SET  CAN_BYPASS =1 WHERE FUNC_ID=12 AND
                // MODULE_ID=-1 ', and sInsert ends with "' ,1", waiting for the group id and the
                // closing parenthesis.
                if (sUpdate.Trim().Length > 0)
                {
                    if (riFrom == 0)
                    {
                        sUpdate = "UPDATE SEC_MODULE_USER_GRP SET " + sUpdate + " WHERE FUNC_ID=" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()
                            + " AND MODULE_ID=-1 ";

                        sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + lsFields + ", USER_GROUP_ID) Values("
                         + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(lsLastEditOn) + "' ," + lsValues;

                   
                    }
                    else if (riFrom == 1)
                    {
                        sUpdate = "UPDATE SEC_MODULE_USER SET " + sUpdate + " WHERE FUNC_ID=" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() + " AND MODULE_ID=-1" ;

                        sInsert = "Insert into SEC_MODULE_USER (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + lsFields + ", LOGIN_NAME) Values("
                         + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(lsLastEditOn) + "' ," + lsValues;

                       
                    }
                }
                else
                {
                    // Uses the same SET FUNC_ID fallback as the other builders, for when no flag
                    // is 0 or 1.
                    if (riFrom == 0)
                    {
                        sUpdate = "UPDATE SEC_MODULE_USER_GRP SET FUNC_ID =" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() + " WHERE FUNC_ID=" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()
                           + " AND MODULE_ID=-1";

                        sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, USER_GROUP_ID) Values(" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()
                        + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(lsLastEditOn) + "' ";
                    }
                    else if (riFrom == 1)
                    {
                        sUpdate = "UPDATE SEC_MODULE_USER SET FUNC_ID =" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() + " WHERE FUNC_ID=" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim()
                            + " AND MODULE_ID=-1 ";

                        sInsert = "Insert into SEC_MODULE_USER (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, LOGIN_NAME) Values(" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim()
                          + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(lsLastEditOn) + "' ";
                    }
                }

            }
            catch (Exception ex)
            {
                // Exceptions, such as one from an empty function selection, are logged under
                // GetWBSQuery and not rethrown.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "GetWBSQuery", this.Name, "Security");
                }
                catch { }
            }
        }

		/// <summary>
		/// Builds four-flag UPDATE and INSERT heads for the group or user table, using the same
		/// 0-or-1 and comma rules as GetProjectQuery. Updates filter by FUNC_ID with MODULE_ID =
		/// -1, and inserts put the function id and -1 first. The trailing group id or login name,
		/// and the closing parenthesis of the INSERT, come from the calling loop.
		/// </summary>
		private void GetTransmittalQuery(ref string sUpdate,ref string sInsert)
		{
			try
			{
                string lsFields = string.Empty;
                string lsValues = string.Empty;
                string lsLastEditOn = string.Empty;
                string lsSQl = string.Empty;

                int riRetVal = -1;
                int riFrom = -1;
                int riCreate = -1;
                int riManage = -1;
                int riRemove = -1;
                int riApprove = -1;

                // Tab 0 reads the group fields; every other tab index reads the iU user fields and
                // targets SEC_MODULE_USER.
                if (tcFunctionalSecurity.SelectedIndex == 0)
                {
                    riFrom = 0;
                    riCreate = iCreate;
                    riManage = iManage;
                    riRemove = iRemove;
                    riApprove = iApprove;
                }
                else
                {
                    riFrom = 1;
                    riCreate = iUCreate;
                    riManage = iUManage;
                    riRemove = iURemove;
                    riApprove = iUApprove;
                }

                // Supplies the LAST_EDITED_ON text; the return code and the error text in lsSQl
                // are ignored.
                riRetVal = oTools.GetDate(ref lsLastEditOn, ref lsSQl);

                // Only 0 or 1 puts a flag into the statements; a flag left at -1 is omitted from
                // both.
                if (riCreate == 0 || riCreate == 1)
                {
                    sUpdate = sUpdate + " CAN_ADD =" + riCreate.ToString();
                    lsFields = " CAN_ADD ";
                    lsValues = riCreate.ToString();
                }

                if (riManage == 0 || riManage == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        lsFields += ",";
                        lsValues += ",";

                    }
                    sUpdate = sUpdate + " CAN_EDIT =" + riManage.ToString();
                    lsFields += " CAN_EDIT ";
                    lsValues += riManage.ToString();
                }

                if (riApprove == 0 || riApprove == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        lsFields += ",";
                        lsValues += ",";

                    }
                    sUpdate = sUpdate + " CAN_COMPLETE =" + riApprove.ToString();
                    lsFields += " CAN_COMPLETE ";
                    lsValues += riApprove.ToString();
                }

                if (riRemove == 0 || riRemove == 1)
                {
                    if (sUpdate.Trim().Length > 0)
                    {
                        sUpdate = sUpdate + ",";
                        lsFields += ",";
                        lsValues += ",";

                    }
                    sUpdate = sUpdate + " CAN_DELETE  =" + riRemove.ToString();
                    lsFields += " CAN_DELETE  ";
                    lsValues += riRemove.ToString();
                }

                // When flags are present, the INSERT column order is FUNC_ID, MODULE_ID,
                // IS_MODIFIED, the two audit columns and the flags, then the identity column the
                // caller fills.
                if (sUpdate.Trim().Length > 0)
                {
                    if (riFrom == 0)
                    {
                        sUpdate = "UPDATE SEC_MODULE_USER_GRP SET " + sUpdate + " WHERE FUNC_ID=" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()
                            + " AND MODULE_ID = -1";

                        sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID, MODULE_ID, IS_MODIFIED, LAST_EDITED_BY, LAST_EDITED_ON," + lsFields + ", USER_GROUP_ID) Values("
                         + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(lsLastEditOn) + "' ," + lsValues;
                    }
                    else if (riFrom == 1)
                    {
                        sUpdate = "UPDATE SEC_MODULE_USER SET " + sUpdate + " WHERE FUNC_ID=" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() + " AND MODULE_ID = -1";

                        sInsert = "Insert into SEC_MODULE_USER (FUNC_ID, MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON," + lsFields + ", LOGIN_NAME) Values("
                         + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(lsLastEditOn) + "' ," + lsValues;

                    }
                }
                else
                {
                    // No flags: a self-assigning SET FUNC_ID keeps the UPDATE valid, and the
                    // INSERT carries only the key and audit values.
                    if (riFrom == 0)
                    {
                        sUpdate = "UPDATE SEC_MODULE_USER_GRP SET FUNC_ID =" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim() + " WHERE FUNC_ID=" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()
                            + " AND MODULE_ID = -1 ";

                        sInsert = "Insert into SEC_MODULE_USER_GRP (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, USER_GROUP_ID) Values(" + xtlListOfFunctions.Selection[0]["FUNC_ID"].ToString().Trim()
                        + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(lsLastEditOn) + "' ";
                    }
                    else if (riFrom == 1)
                    {
                        sUpdate = "UPDATE SEC_MODULE_USER SET FUNC_ID =" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim() + " WHERE FUNC_ID=" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim()
                            + " AND MODULE_ID = -1 ";

                        sInsert = "Insert into SEC_MODULE_USER (FUNC_ID,MODULE_ID, IS_MODIFIED,LAST_EDITED_BY, LAST_EDITED_ON, LOGIN_NAME) Values(" + xtlFunction.Selection[0]["FUNC_ID"].ToString().Trim()
                          + ",-1,0, N'" + oTools.CompileSQL(oTools.LoginName) + "', N'" + oTools.CompileSQL(lsLastEditOn) + "' ";
                    }
                }
			}
			catch(Exception ex)
			{
                // Logged under GetTransmittalQuery and not rethrown, so the caller goes on with
                // whatever was built.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "GetTransmittalQuery", this.Name, "Security");
                }
                catch { }
			}
		}
	}
}
