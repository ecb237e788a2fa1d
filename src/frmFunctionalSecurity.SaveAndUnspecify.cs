/*
 * Turns the selections and check-box state on the functional-security form into a security DataSet
 * and saves it through cSecurity. The save handler gets its schema from GetSchemaManageSecurity
 * and picks the group or user path from the active tab. For each selected group or user it adds
 * INPUT_MAIN rows with a running PROCESS_ID, plus matching INPUT_GROUPS or INPUT_USERS rows. Each
 * permission column of the loaded security table is mapped to a security id and gets an
 * INPUT_SECURITY_DETAILS row, whose VALUE is picked per module from the form's i-prefixed members.
 * The other handlers delegate to CheckExistUser and the CheckUnspecified helpers.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Shared;
using Nucleus_GateWay;
using WBizLogics;

namespace WSecurity
{
    public partial class frmFunctionalSecurity : Form
    {
        /// <summary>
        /// Module id that both switches compare directly with iModuleId in the CAN_PUBLISH,
        /// CAN_VIEW, CAN_REVISE and CAN_OBSOLETE cases. The row-building code, the CAN_EDIT
        /// expansion and the add guard after each switch test NDOC_FUNC.NR_TENDOR instead. Changing
        /// either value therefore affects only the checks that use it.
        /// </summary>
        private const int TENDOR_MODULE_ID = 90;

        #region to Save & UnSpecify
        /// <summary>
        /// Builds the security DataSet for the active tab and hands it to ManageSecurity in one
        /// call. Process ids run from 1 across the whole save. Every INPUT_MAIN row, its
        /// INPUT_GROUPS or INPUT_USERS row and its INPUT_SECURITY_DETAILS rows share one
        /// PROCESS_ID, and no id is reused between selected entries. Only the first selected
        /// function is saved, for every selected group or user. Nothing is written unless the first
        /// and fourth tables of the DataSet both end up with rows.
        /// </summary>
        private void btnSaveGrp_Click(object sender, EventArgs e)
        {
            // The status text set here is cleared by the parameterless Msg call at the end of the
            // method. That call is reached after a normal run and after an exception handled by
            // the catch block.
            oTools.Msg("Saving Security details...");
            // Filled through ref by the business-layer calls and shown unchanged when one of them
            // reports an error.
            string strError = "";

            // The wait cursor is put back to Default after the try/catch, on both the success path
            // and the handled-error path.
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            // One cSecurity instance serves the schema request, every GetSecurityAccessFieldID
            // lookup and the final ManageSecurity call. It is built over the form's oTools, passed
            // by reference.
            cSecurity oSecurity = new cSecurity(ref oTools);
            // Filled through the ref parameter of GetSchemaManageSecurity. The code below reads
            // its tables by name (INPUT_MAIN, INPUT_GROUPS, INPUT_USERS, INPUT_SECURITY_DETAILS)
            // and, in the final check, by index.
            DataSet dsSec = null;

            // Reused for every row built in this method. After the tender CAN_EDIT expansion it
            // refers to a row already added to INPUT_SECURITY_DETAILS, which is why the add after
            // each switch is guarded.
            DataRow drSec = null;

            // Starts as the error code and is only replaced by the result of ManageSecurity, so it
            // stays at error if the save call is never reached.
            NucleusEnumerators.ReturnCode_Nucleus iRet = NucleusEnumerators.ReturnCode_Nucleus.INT_RC_ERROR;
            int iSelectedCount = -1;
            // Running PROCESS_ID counter. It starts at 0 and is incremented before each use, so
            // the first INPUT_MAIN row gets 1. With three groups selected for an ordinary module
            // the ids are 1, 2 and 3; with two groups for the tender module they are 1 to 8.
            int iPID = 0;
            // Holds -1 until the selected function's MODULE_ID is parsed. int.TryParse writes 0
            // when the text cannot be parsed, so a bad value is saved and looked up as module 0
            // rather than -1.
            int iModuleId = -1;
            int blnGroup = 1;
            // -1 is the value that marks a column with no security field for the module. It is
            // reset before every lookup.
            int iSecurityId = -1;


            #region 0.Creating Security DataSet
            // A single try covers both building and saving. An exception in any row stops the
            // whole save, and nothing is sent to ManageSecurity.
            try
            {
                // A failure is reported to the user, but the method does not return here. It
                // carries on building rows against whatever dsSec holds, and any exception that
                // follows is caught below.
                if (oSecurity.GetSchemaManageSecurity((int)NucleusEnumerators.NucleusBizObjects.NDOC_SECURITY, ref dsSec, ref strError) == NucleusEnumerators.ReturnCode_Nucleus.INT_RC_ERROR)
                {
                    MessageBox.Show(strError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Tab 0 saves permissions for the selected user groups and tab 1 for the selected
                // users. On any other tab no rows are added.
                if (tcFunctionalSecurity.SelectedIndex == 0)//Based on groups
                {
                    // Both a group and a function must be selected; otherwise this branch adds no
                    // rows.
                    if (xtlUserGroups.Selection.Count > 0 && xtlListOfFunctions.Selection.Count > 0)
                    {
                        // Only the first selected function is read. A multi-selection in
                        // xtlListOfFunctions therefore still saves a single module for all
                        // selected groups.
                        int.TryParse(xtlListOfFunctions.Selection[0]["MODULE_ID"].ToString(), out iModuleId);
                        blnGroup = iModuleId;

                        // Called once, with no arguments, before the per-group loop. The switch
                        // below reads the form's i-prefixed value members (iCreate, iManage and
                        // the rest) for every group.
                        fInsertCheckBoxValuesUserGrpSec();

                        // Read once, so the loop bound does not change while rows are added.
                        iSelectedCount = xtlUserGroups.Selection.Count;
                        // Each selected group gets its own PROCESS_ID block and its own full set
                        // of detail rows. The values are the same for every group, because they
                        // are not read per group.
                        for (int iCount = 0; iCount < iSelectedCount; iCount++)
                        {

                            // The tender function is stored as four sub-functions, each with its
                            // own PROCESS_ID. Their order (evaluation, evaluation report, tender
                            // report, dashboard) must not change. The CAN_EDIT case recognises
                            // each sub-function only by PROCESS_ID modulo 4. This works because
                            // every block in this save has exactly four ids, starting at 4k+1.
                            if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_TENDOR)
                            {
                                #region to insert function id for evaluation
                                // For the k-th selected group, counting from 0, this row takes
                                // PROCESS_ID 4k+1; for example, 5 for the second group.
                                drSec = dsSec.Tables["INPUT_MAIN"].NewRow();
                                iPID += 1;
                                drSec["PROCESS_ID"] = iPID;
                                drSec["MODULE_ID"] = (int)NucleusEnumerators.NDOC_FUNC.TENDOR_EVALUATION;
                                dsSec.Tables["INPUT_MAIN"].Rows.Add(drSec);

                                // Links the group to the sub-function through the same PROCESS_ID.
                                // The CAN_EDIT case later finds these four rows again by filtering
                                // INPUT_GROUPS on GROUP_ID.
                                drSec = dsSec.Tables["INPUT_GROUPS"].NewRow();
                                drSec["PROCESS_ID"] = iPID;
                                drSec["GROUP_ID"] = xtlUserGroups.Selection[iCount]["GROUP_CODE"];
                                dsSec.Tables["INPUT_GROUPS"].Rows.Add(drSec);
                                #endregion

                                #region to insert function id for evaluation reports
                                // PROCESS_ID 4k+2. Modulo 4 this gives 2, which CAN_EDIT maps to
                                // iManageIssue.
                                drSec = dsSec.Tables["INPUT_MAIN"].NewRow();
                                iPID += 1;
                                drSec["PROCESS_ID"] = iPID;
                                drSec["MODULE_ID"] = (int)NucleusEnumerators.NDOC_FUNC.EVALUATION_REPORT;
                                dsSec.Tables["INPUT_MAIN"].Rows.Add(drSec);

                                drSec = dsSec.Tables["INPUT_GROUPS"].NewRow();
                                drSec["PROCESS_ID"] = iPID;
                                drSec["GROUP_ID"] = xtlUserGroups.Selection[iCount]["GROUP_CODE"];
                                dsSec.Tables["INPUT_GROUPS"].Rows.Add(drSec);
                                #endregion


                                #region to insert function id for tender report
                                // PROCESS_ID 4k+3. Modulo 4 this gives 3, which CAN_EDIT maps to
                                // iManageNCRSafety.
                                drSec = dsSec.Tables["INPUT_MAIN"].NewRow();
                                iPID += 1;
                                drSec["PROCESS_ID"] = iPID;
                                drSec["MODULE_ID"] = (int)NucleusEnumerators.NDOC_FUNC.TENDOR_REPORT;
                                dsSec.Tables["INPUT_MAIN"].Rows.Add(drSec);

                                drSec = dsSec.Tables["INPUT_GROUPS"].NewRow();
                                drSec["PROCESS_ID"] = iPID;
                                drSec["GROUP_ID"] = xtlUserGroups.Selection[iCount]["GROUP_CODE"];
                                dsSec.Tables["INPUT_GROUPS"].Rows.Add(drSec);
                                #endregion

                                #region to insert function id for tender dashboard
                                // PROCESS_ID 4k+4. Modulo 4 this gives 0, which CAN_EDIT maps to
                                // iManageNCRQuality. After this block iPID points at the dashboard
                                // row.
                                drSec = dsSec.Tables["INPUT_MAIN"].NewRow();
                                iPID += 1;
                                drSec["PROCESS_ID"] = iPID;
                                drSec["MODULE_ID"] = (int)NucleusEnumerators.NDOC_FUNC.TENDOR_DASHBOARD;
                                dsSec.Tables["INPUT_MAIN"].Rows.Add(drSec);

                                drSec = dsSec.Tables["INPUT_GROUPS"].NewRow();
                                drSec["PROCESS_ID"] = iPID;
                                drSec["GROUP_ID"] = xtlUserGroups.Selection[iCount]["GROUP_CODE"];
                                dsSec.Tables["INPUT_GROUPS"].Rows.Add(drSec);
                                #endregion
                            }
                            else
                            {
                                // Any other module gets one INPUT_MAIN row carrying the parsed
                                // module id. It also gets one INPUT_GROUPS row with the group's
                                // GROUP_CODE under the same PROCESS_ID.
                                drSec = dsSec.Tables["INPUT_MAIN"].NewRow();
                                iPID += 1;
                                drSec["PROCESS_ID"] = iPID;
                                drSec["MODULE_ID"] = iModuleId;
                                dsSec.Tables["INPUT_MAIN"].Rows.Add(drSec);

                                drSec = dsSec.Tables["INPUT_GROUPS"].NewRow();
                                drSec["PROCESS_ID"] = iPID;
                                drSec["GROUP_ID"] = xtlUserGroups.Selection[iCount]["GROUP_CODE"];
                                dsSec.Tables["INPUT_GROUPS"].Rows.Add(drSec);
                            }//end of else
                            // Each column of the loaded group security table names a permission.
                            // The same set of columns is walked for every selected group.
                            for (int iCol = 0; iCol < oDs_Group_Security.Tables[0].Columns.Count; iCol++)
                            {
                                string strMName = string.Empty;
                                strMName = oDs_Group_Security.Tables[0].Columns[iCol].ColumnName;
                                // Identity and audit columns are not permissions and are skipped
                                // before any lookup.
                                if (strMName != "MODULE_ID" && strMName != "USER_GROUP_ID" && strMName != "GROUP_DESC"
                                    && strMName != "LOGIN_NAME" && strMName != "LAST_EDITED_BY" && strMName != "LAST_EDITED_ON")
                                {
                                    iSecurityId = -1;
                                    // The lookup uses the selected module id, not the tender
                                    // sub-function ids. For the tender module, all four
                                    // sub-functions therefore share the security ids of the parent
                                    // module.
                                    iSecurityId = oSecurity.GetSecurityAccessFieldID((int)NucleusEnumerators.NucleusBizObjects.NDOC_SECURITY, iModuleId, strMName);
                                    // A column with no security field for this module gets no
                                    // detail row at all.
                                    if (iSecurityId != -1)
                                    {
                                        #region Enter Selected CheckBox Value
                                        // The row is tied to iPID, the latest process id. For an
                                        // ordinary module that is the id of this group's
                                        // INPUT_MAIN row.
                                        drSec = dsSec.Tables["INPUT_SECURITY_DETAILS"].NewRow();
                                        drSec["PROCESS_ID"] = iPID;
                                        drSec["SECURITY_ID"] = iSecurityId;
                                        // Maps the permission column to the value to store. A case
                                        // that assigns nothing, or whose module test fails, leaves
                                        // VALUE at the new row's column default (DBNull unless the
                                        // schema sets one). Column names with no case fall through
                                        // the same way. Such rows are still added for non-tender
                                        // modules.
                                        switch (strMName)
                                        {
                                            case "CAN_ADD":
                                                {
                                                    // CAN_ADD takes iCreate for every module, including
                                                    // those handled specially in other cases.
                                                    drSec["VALUE"] = iCreate;

                                                    break;
                                                }
                                            case "CAN_EDIT":
                                                {
                                                    // The three tests are exclusive. Most modules take
                                                    // iManage, SF_White_Board takes iManageRisk,
                                                    // NR_TENDOR writes one row per sub-function, and
                                                    // DASHBOARD gets no value at all.
                                                    if (iModuleId != (int)NucleusEnumerators.NDOC_FUNC.DASHBOARD && iModuleId != (int)NucleusEnumerators.NDOC_FUNC.SF_White_Board
                                                         && iModuleId != (int)NucleusEnumerators.NDOC_FUNC.NR_TENDOR)
                                                    {
                                                        drSec["VALUE"] = iManage;
                                                    }
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.SF_White_Board)
                                                    {
                                                        drSec["VALUE"] = iManageRisk;
                                                    }
                                                    if ((iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_TENDOR))
                                                    {
                                                        
                                                        // Selects this group's rows in INPUT_GROUPS. The
                                                        // code is concatenated without quotes, so it must
                                                        // print as a numeric literal for the filter
                                                        // expression to parse. The filter stays on the
                                                        // DefaultView after the loop and is replaced on the
                                                        // next group's CAN_EDIT pass.
                                                        dsSec.Tables["INPUT_GROUPS"].DefaultView.RowFilter = "GROUP_ID = " + xtlUserGroups.Selection[iCount]["GROUP_CODE"]; ;

                                                        DataTable distinctValues = new DataTable();
                                                        
                                                        // ToTable copies the filtered rows into a separate
                                                        // table, so adding detail rows inside the loop
                                                        // cannot change what is being iterated. If one group
                                                        // code were selected twice, the second pass would
                                                        // match eight rows and write detail rows for the
                                                        // first block again.
                                                        distinctValues = dsSec.Tables["INPUT_GROUPS"].DefaultView.ToTable();
                                                        // For a group selected once, this runs over exactly
                                                        // four rows: the block just built for it.
                                                        for (int i = 0; i < distinctValues.Rows.Count; i++)
                                                        {
                                                            // Picks the value from the sub-function's position
                                                            // in its block of four. For the second group:
                                                            // PROCESS_ID 5 gives 1 (evaluation, iManageSnag); 6
                                                            // gives 2 (evaluation report, iManageIssue); 7 gives
                                                            // 3 (tender report, iManageNCRSafety); 8 gives 0
                                                            // (tender dashboard, iManageNCRQuality).
                                                            if ((Convert.ToInt32(distinctValues.Rows[i]["PROCESS_ID"]) % 4) == 1)
                                                            {
                                                                // A new row per sub-function, built directly with
                                                                // the parent module's security id. These are the
                                                                // only detail rows saved for the tender module.
                                                                drSec = dsSec.Tables["INPUT_SECURITY_DETAILS"].NewRow();
                                                                drSec["PROCESS_ID"] = Convert.ToInt32(distinctValues.Rows[i]["PROCESS_ID"]);
                                                                drSec["SECURITY_ID"] = iSecurityId;
                                                                drSec["VALUE"] = iManageSnag;
                                                                dsSec.Tables["INPUT_SECURITY_DETAILS"].Rows.Add(drSec);
                                                            }
                                                            else if ((Convert.ToInt32(distinctValues.Rows[i]["PROCESS_ID"]) % 4) == 2)
                                                            {
                                                                drSec = dsSec.Tables["INPUT_SECURITY_DETAILS"].NewRow();
                                                                drSec["PROCESS_ID"] = Convert.ToInt32(distinctValues.Rows[i]["PROCESS_ID"]);
                                                                drSec["SECURITY_ID"] = iSecurityId;
                                                                drSec["VALUE"] = iManageIssue;
                                                                dsSec.Tables["INPUT_SECURITY_DETAILS"].Rows.Add(drSec);
                                                            }
                                                            else if ((Convert.ToInt32(distinctValues.Rows[i]["PROCESS_ID"]) % 4) == 3)
                                                            {
                                                                drSec = dsSec.Tables["INPUT_SECURITY_DETAILS"].NewRow();
                                                                drSec["PROCESS_ID"] = Convert.ToInt32(distinctValues.Rows[i]["PROCESS_ID"]);
                                                                drSec["SECURITY_ID"] = iSecurityId;
                                                                drSec["VALUE"] = iManageNCRSafety;
                                                                dsSec.Tables["INPUT_SECURITY_DETAILS"].Rows.Add(drSec);
                                                            }
                                                            else if ((Convert.ToInt32(distinctValues.Rows[i]["PROCESS_ID"]) % 4) == 0)
                                                            {
                                                                drSec = dsSec.Tables["INPUT_SECURITY_DETAILS"].NewRow();
                                                                drSec["PROCESS_ID"] = Convert.ToInt32(distinctValues.Rows[i]["PROCESS_ID"]);
                                                                drSec["SECURITY_ID"] = iSecurityId;
                                                                drSec["VALUE"] = iManageNCRQuality;
                                                                dsSec.Tables["INPUT_SECURITY_DETAILS"].Rows.Add(drSec);
                                                            }
                                                            else
                                                            {
                                                            }
                                                        }
                                                    }

                                                    break;

                                                }

                                            // DASHBOARD and DOC_FOLDERS reuse the iManage value
                                            // for CAN_PUBLISH, while the TENDOR_MODULE_ID module
                                            // takes iPublish. Every other module leaves VALUE
                                            // unset.
                                            case "CAN_PUBLISH":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.DASHBOARD || iModuleId == (int)NucleusEnumerators.NDOC_FUNC.DOC_FOLDERS)
                                                    {
                                                        drSec["VALUE"] = iManage;
                                                    }
                                                    if (iModuleId == TENDOR_MODULE_ID)
                                                    {
                                                        drSec["VALUE"] = iPublish;
                                                    }
                                                    break;

                                                }
                                            // CAN_BYPASS is stored from iBypass for every module.
                                            case "CAN_BYPASS":
                                                {
                                                    drSec["VALUE"] = iBypass;
                                                    break;

                                                }
                                            // The three reassign columns are filled for every
                                            // module except NR_WF. For NR_WF, the ireassignuser
                                            // value goes into CAN_ADMIN_TIME_LOGS instead.
                                            case "CAN_REASSIGN_RESOURCES":
                                                {
                                                    if (iModuleId != (int)NucleusEnumerators.NDOC_FUNC.NR_WF)
                                                    {
                                                        drSec["VALUE"] = ireassignuser;
                                                    }
                                                    break;

                                                }
                                            // Same NR_WF exclusion as CAN_REASSIGN_RESOURCES,
                                            // storing ireassignAdd.
                                            case "CAN_REASSIGN_ADD":
                                                {
                                                    if (iModuleId != (int)NucleusEnumerators.NDOC_FUNC.NR_WF)
                                                    {
                                                        drSec["VALUE"] = ireassignAdd;
                                                    }
                                                    break;

                                                }
                                            // Same NR_WF exclusion, storing ireassignRemove.
                                            case "CAN_REASSIGN_REMOVE":
                                                {
                                                    if (iModuleId != (int)NucleusEnumerators.NDOC_FUNC.NR_WF)
                                                    {
                                                        drSec["VALUE"] = ireassignRemove;
                                                    }
                                                    break;

                                                }
                                            // Unlike the other reassign columns, CAN_REASSIGN_SELF
                                            // is set for NR_WF too.
                                            case "CAN_REASSIGN_SELF":
                                                {
                                                    drSec["VALUE"] = ireassignUserSelf;
                                                    break;
                                                }
                                            // iStartWF feeds CAN_MANAGE_TASKCODE only for NR_WF,
                                            // and CAN_START_WORKFLOW for every other module. One
                                            // value therefore lands in exactly one of the two
                                            // columns, depending on the module.
                                            case "CAN_MANAGE_TASKCODE":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_WF)
                                                    {
                                                        drSec["VALUE"] = iStartWF;
                                                    }
                                                    break;
                                                }
                                            // Skipped for NR_NWF_WF, whose iRedirect value is
                                            // stored under CAN_VIEW instead.
                                            case "CAN_REDIRECT":
                                                {
                                                    if (iModuleId != (int)NucleusEnumerators.NDOC_FUNC.NR_NWF_WF)
                                                        drSec["VALUE"] = iRedirect;
                                                    break;
                                                }
                                            // Skipped for NR_NWF_WF, whose iRegret value is stored
                                            // under CAN_SUBMIT instead.
                                            case "CAN_REGRET":
                                                {
                                                    if (iModuleId != (int)NucleusEnumerators.NDOC_FUNC.NR_NWF_WF)
                                                        drSec["VALUE"] = iRegret;
                                                    break;
                                                }
                                            // CAN_DELETE takes iRemove for every module.
                                            case "CAN_DELETE":
                                                {
                                                    drSec["VALUE"] = iRemove;
                                                    break;
                                                }
                                            // The first matching test wins. NR_TRANSMITTAL and
                                            // NR_NWF_WF store iRedirect, the TENDOR_MODULE_ID
                                            // module stores iTendorView, NR_CST stores iViewCst,
                                            // and any other module stores iView. CAN_VIEW always
                                            // gets a value.
                                            case "CAN_VIEW":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_TRANSMITTAL || iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_NWF_WF)
                                                        drSec["VALUE"] = iRedirect;
                                                    else if (iModuleId == TENDOR_MODULE_ID)
                                                        drSec["VALUE"] = iTendorView;
                                                    else if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_CST)
                                                        drSec["VALUE"] = iViewCst;
                                                    else
                                                        drSec["VALUE"] = iView;
                                                    break;
                                                }
                                            // These cases assign nothing. The detail row is still
                                            // added for non-tender modules, with VALUE left at its
                                            // default.
                                            case "CAN_MODERATOR":
                                                {

                                                    break;
                                                }
                                            case "CAN_PRINT":
                                                {

                                                    break;
                                                }
                                            // CAN_COMPLETE takes iApprove for every module.
                                            case "CAN_COMPLETE":
                                                {
                                                    drSec["VALUE"] = iApprove;
                                                    break;
                                                }
                                            case "CAN_RELEASE":
                                                {

                                                    break;
                                                }
                                            // Only the TENDOR_MODULE_ID module gets iRevise; for
                                            // the others VALUE stays unset.
                                            case "CAN_REVISE":
                                                {
                                                    if (iModuleId == TENDOR_MODULE_ID)
                                                        drSec["VALUE"] = iRevise;
                                                    break;
                                                }
                                            case "CAN_FAST_TRACK_REVISE":
                                                {

                                                    break;
                                                }

                                            case "CAN_APP_REJ_CR_REQUEST":
                                                {

                                                    break;
                                                }
                                            case "CAN_APP_REJ_CN_REQUEST":
                                                {

                                                    break;
                                                }
                                            // Paired with CAN_MANAGE_TASKCODE: every module except
                                            // NR_WF stores iStartWF here.
                                            case "CAN_START_WORKFLOW":
                                                {
                                                    if (iModuleId != (int)NucleusEnumerators.NDOC_FUNC.NR_WF)
                                                    {
                                                        drSec["VALUE"] = iStartWF;
                                                    }

                                                    break;
                                                }

                                            // Tested against NR_NWF, a different enumerator from
                                            // the NR_NWF_WF used in the redirect, regret, view and
                                            // submit cases.
                                            case "CAN_FLUSH_WORKFLOW":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_NWF)
                                                    {
                                                        drSec["VALUE"] = iFlushWF;
                                                    }

                                                    break;
                                                }
                                            // For NR_WF this column takes ireassignuser, the same
                                            // value the reassign columns take for other modules.
                                            case "CAN_ADMIN_TIME_LOGS":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_WF)
                                                    {
                                                        drSec["VALUE"] = ireassignuser;
                                                    }

                                                    break;
                                                }

                                            // Holds iRegret for NR_TRANSMITTAL and NR_NWF_WF. This
                                            // matches the CAN_VIEW case, which stores iRedirect
                                            // for the same two modules.
                                            case "CAN_SUBMIT":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_TRANSMITTAL || iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_NWF_WF)
                                                        drSec["VALUE"] = iRegret;
                                                    break;
                                                }

                                            // Only the NR_DOC_TXN module stores
                                            // iTransmitOldRevDoc.
                                            case "CAN_TRANSMIT_OLD_REVISION":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_DOC_TXN)
                                                    {
                                                        drSec["VALUE"] = iTransmitOldRevDoc;
                                                    }

                                                    break;

                                                }
                                            // This column and the next four CST columns are filled
                                            // only for NR_CST, each from its own value member.
                                            case "CAN_EDIT_CST_BUDGET":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_CST)
                                                    {
                                                        drSec["VALUE"] = iEditBudget;
                                                    }

                                                    break;

                                                }
                                            case "CAN_EDIT_CST_CMTMNT":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_CST)
                                                    {
                                                        drSec["VALUE"] = iEditCommitment;
                                                    }

                                                    break;

                                                }
                                            case "CAN_EDIT_CST_CR":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_CST)
                                                    {
                                                        drSec["VALUE"] = iEditCR;
                                                    }

                                                    break;

                                                }
                                            case "CAN_EDIT_CST_CHG_ORD":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_CST)
                                                    {
                                                        drSec["VALUE"] = iEditCO;
                                                    }

                                                    break;

                                                }
                                            case "CAN_APPR_REJ_CST_CHG_ORD":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_CST)
                                                    {
                                                        drSec["VALUE"] = iApproveRejectCO;
                                                    }

                                                    break;

                                                }
                                            // This column and the two that follow are filled only
                                            // for NR_TRANSMIT_DOCS.
                                            case "CAN_REPLACE":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_TRANSMIT_DOCS)
                                                    {
                                                        drSec["VALUE"] = iReplace;
                                                    }

                                                    break;
                                                }
                                            case "CAN_ADD_TO_WRENCH":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_TRANSMIT_DOCS)
                                                    {
                                                        drSec["VALUE"] = iAddToWrench;
                                                    }

                                                    break;
                                                }
                                            case "CAN_SHARE":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_TRANSMIT_DOCS)
                                                    {
                                                        drSec["VALUE"] = iShare;
                                                    }

                                                    break;
                                                }
                                            // Only the TENDOR_MODULE_ID module stores iObsolte.
                                            case "CAN_OBSOLETE":
                                                {
                                                    if (iModuleId == TENDOR_MODULE_ID)
                                                    {
                                                        drSec["VALUE"] = iObsolte;
                                                    }

                                                    break;
                                                }


                                            // Only NR_LIVEREVIEW stores iAdministerSession.
                                            case "CAN_ADMIN_SESSION":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_LIVEREVIEW)
                                                    {
                                                        drSec["VALUE"] = iAdministerSession;
                                                    }
                                                    break;
                                                }

                                        }

                                        // For NR_TENDOR the pre-built row is dropped, and by now
                                        // drSec may refer to a row the CAN_EDIT expansion already
                                        // added. DataRowCollection.Add throws if a row already
                                        // belongs to the table, so the guard is needed. Every
                                        // other module adds one row per found security id.
                                        if (iModuleId != (int)NucleusEnumerators.NDOC_FUNC.NR_TENDOR)
                                            dsSec.Tables["INPUT_SECURITY_DETAILS"].Rows.Add(drSec);

                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                }
                else if (tcFunctionalSecurity.SelectedIndex == 1)
                {
                    //tcFunctionalSecurity.SelectedIndex==1(User Level)

                    if (xtlUser.Selection.Count > 0 && xtlFunction.Selection.Count > 0)
                    {
                        // Same parsing rule as the group tab: only the first selected function is
                        // used, and an unparseable id becomes 0.
                        int.TryParse(xtlFunction.Selection[0]["MODULE_ID"].ToString(), out iModuleId);
                        blnGroup = iModuleId;

                        // Called once before the per-user loop. The switch below reads the
                        // iU-prefixed value members.
                        fInsertCheckBoxValuesUserSec();
                        iSelectedCount = xtlUser.Selection.Count;
                        // Each selected user gets its own PROCESS_ID block and its own detail
                        // rows, just as groups do on the other tab.
                        for (int iCount = 0; iCount < iSelectedCount; iCount++)
                        {
                            // Same four-row tender expansion and order as on the group tab, linked
                            // through INPUT_USERS by LOGIN_NAME. The modulo-4 mapping in CAN_EDIT
                            // depends on this order.
                            if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_TENDOR)
                            {
                                #region to insert function id for evaluation
                                drSec = dsSec.Tables["INPUT_MAIN"].NewRow();
                                iPID += 1;
                                drSec["PROCESS_ID"] = iPID;
                                drSec["MODULE_ID"] = (int)NucleusEnumerators.NDOC_FUNC.TENDOR_EVALUATION;
                                dsSec.Tables["INPUT_MAIN"].Rows.Add(drSec);

                                drSec = dsSec.Tables["INPUT_USERS"].NewRow();
                                drSec["PROCESS_ID"] = iPID;
                                drSec["LOGIN_NAME"] = xtlUser.Selection[iCount]["LOGIN_NAME"];
                                dsSec.Tables["INPUT_USERS"].Rows.Add(drSec);
                                #endregion

                                #region to insert function id for evaluation reports
                                drSec = dsSec.Tables["INPUT_MAIN"].NewRow();
                                iPID += 1;
                                drSec["PROCESS_ID"] = iPID;
                                drSec["MODULE_ID"] = (int)NucleusEnumerators.NDOC_FUNC.EVALUATION_REPORT;
                                dsSec.Tables["INPUT_MAIN"].Rows.Add(drSec);

                                drSec = dsSec.Tables["INPUT_USERS"].NewRow();
                                drSec["PROCESS_ID"] = iPID;
                                drSec["LOGIN_NAME"] = xtlUser.Selection[iCount]["LOGIN_NAME"];
                                dsSec.Tables["INPUT_USERS"].Rows.Add(drSec);
                                #endregion

                                #region to insert function id for tender report
                                drSec = dsSec.Tables["INPUT_MAIN"].NewRow();
                                iPID += 1;
                                drSec["PROCESS_ID"] = iPID;
                                drSec["MODULE_ID"] = (int)NucleusEnumerators.NDOC_FUNC.TENDOR_REPORT;
                                dsSec.Tables["INPUT_MAIN"].Rows.Add(drSec);

                                drSec = dsSec.Tables["INPUT_USERS"].NewRow();
                                drSec["PROCESS_ID"] = iPID;
                                drSec["LOGIN_NAME"] = xtlUser.Selection[iCount]["LOGIN_NAME"];
                                dsSec.Tables["INPUT_USERS"].Rows.Add(drSec);
                                #endregion

                                #region to insert function id for tender dashboard
                                drSec = dsSec.Tables["INPUT_MAIN"].NewRow();
                                iPID += 1;
                                drSec["PROCESS_ID"] = iPID;
                                drSec["MODULE_ID"] = (int)NucleusEnumerators.NDOC_FUNC.TENDOR_DASHBOARD;
                                dsSec.Tables["INPUT_MAIN"].Rows.Add(drSec);

                                drSec = dsSec.Tables["INPUT_USERS"].NewRow();
                                drSec["PROCESS_ID"] = iPID;
                                drSec["LOGIN_NAME"] = xtlUser.Selection[iCount]["LOGIN_NAME"];
                                dsSec.Tables["INPUT_USERS"].Rows.Add(drSec);
                                #endregion
                            }
                            else
                            {
                                // Any other module gets one INPUT_MAIN row and one INPUT_USERS row
                                // per user.
                                drSec = dsSec.Tables["INPUT_MAIN"].NewRow();
                                iPID += 1;

                                drSec["PROCESS_ID"] = iPID;
                                drSec["MODULE_ID"] = iModuleId;
                                dsSec.Tables["INPUT_MAIN"].Rows.Add(drSec);

                                drSec = dsSec.Tables["INPUT_USERS"].NewRow();
                                drSec["PROCESS_ID"] = iPID;
                                drSec["LOGIN_NAME"] = xtlUser.Selection[iCount]["LOGIN_NAME"];
                                dsSec.Tables["INPUT_USERS"].Rows.Add(drSec);
                            }
                            // Walks the columns of the loaded user security table. Only four
                            // identity and audit columns are excluded here, fewer than the group
                            // tab excludes.
                            for (int iCol = 0; iCol < oDs_User_Security.Tables[0].Columns.Count; iCol++)
                            {
                                string strMName = string.Empty;
                                strMName = oDs_User_Security.Tables[0].Columns[iCol].ColumnName;
                                if (strMName != "MODULE_ID" && strMName != "LOGIN_NAME" && strMName != "LAST_EDITED_BY" && strMName != "LAST_EDITED_ON")
                                {
                                    iSecurityId = -1;
                                    // Same lookup as on the group tab, using the selected module
                                    // id for all tender sub-functions.
                                    iSecurityId = oSecurity.GetSecurityAccessFieldID((int)NucleusEnumerators.NucleusBizObjects.NDOC_SECURITY, iModuleId, strMName);
                                    if (iSecurityId != -1)
                                    {
                                        #region Enter Selected CheckBox Value
                                        // Tied to the latest PROCESS_ID, which for ordinary
                                        // modules is this user's INPUT_MAIN row.
                                        drSec = dsSec.Tables["INPUT_SECURITY_DETAILS"].NewRow();
                                        drSec["PROCESS_ID"] = iPID;
                                        drSec["SECURITY_ID"] = iSecurityId;
                                        // Mirrors the group switch, using the iU-prefixed values.
                                        // One difference: CAN_REDIRECT and CAN_REGRET are set for
                                        // every module, NR_NWF_WF included.
                                        switch (strMName)
                                        {
                                            // CAN_ADD takes iUCreate for every module.
                                            case "CAN_ADD":
                                                {
                                                    drSec["VALUE"] = iUCreate;
                                                    break;
                                                }
                                            case "CAN_EDIT":
                                                {

                                                    // Exclusive tests, as on the group tab: iUManage for
                                                    // most modules, iUManageRisk for SF_White_Board,
                                                    // per-sub-function rows for NR_TENDOR, and nothing
                                                    // for DASHBOARD.
                                                    if (iModuleId != (int)NucleusEnumerators.NDOC_FUNC.DASHBOARD && iModuleId != (int)NucleusEnumerators.NDOC_FUNC.SF_White_Board
                                                        && iModuleId!= (int)NucleusEnumerators.NDOC_FUNC.NR_TENDOR)
                                                    {
                                                        drSec["VALUE"] = iUManage;
                                                    }
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.SF_White_Board)
                                                    {
                                                        drSec["VALUE"] = iUManageRisk;
                                                    }
                                                    if ((iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_TENDOR))
                                                    {

                                                        // Login names are text, so the value is quoted and
                                                        // each single quote doubled, as DataView filter
                                                        // syntax requires; a name a'b becomes LOGIN_NAME =
                                                        // 'a''b'. A DBNull login converts to an empty string
                                                        // and matches only empty names.
                                                        dsSec.Tables["INPUT_USERS"].DefaultView.RowFilter = "LOGIN_NAME = '" + Convert.ToString(xtlUser.Selection[iCount]["LOGIN_NAME"]).Replace("'", "''") + "'";

                                                        DataTable distinctValues = new DataTable();
                                                        
                                                        // A copy of this user's rows, so the loop is not
                                                        // affected by the rows it adds. A login selected
                                                        // twice would match both blocks.
                                                        distinctValues = dsSec.Tables["INPUT_USERS"].DefaultView.ToTable();
                                                        for (int i = 0; i < distinctValues.Rows.Count; i++)
                                                        {
                                                            // Same modulo-4 mapping with the user values. For
                                                            // the first user, PROCESS_ID 1 gets iUManageSnag, 2
                                                            // gets iUManageIssue, 3 gets iUManageNCRSafety and 4
                                                            // gets iUManageNCRQuality.
                                                            if ((Convert.ToInt32(distinctValues.Rows[i]["PROCESS_ID"]) % 4) == 1)
                                                            {
                                                                drSec = dsSec.Tables["INPUT_SECURITY_DETAILS"].NewRow();
                                                                drSec["PROCESS_ID"] = Convert.ToInt32(distinctValues.Rows[i]["PROCESS_ID"]);
                                                                drSec["SECURITY_ID"] = iSecurityId;
                                                                drSec["VALUE"] = iUManageSnag;
                                                                dsSec.Tables["INPUT_SECURITY_DETAILS"].Rows.Add(drSec);
                                                            }
                                                            else if ((Convert.ToInt32(distinctValues.Rows[i]["PROCESS_ID"]) % 4) == 2)
                                                            {
                                                                drSec = dsSec.Tables["INPUT_SECURITY_DETAILS"].NewRow();
                                                                drSec["PROCESS_ID"] = Convert.ToInt32(distinctValues.Rows[i]["PROCESS_ID"]);
                                                                drSec["SECURITY_ID"] = iSecurityId;
                                                                drSec["VALUE"] = iUManageIssue;
                                                                dsSec.Tables["INPUT_SECURITY_DETAILS"].Rows.Add(drSec);
                                                            }
                                                            else if ((Convert.ToInt32(distinctValues.Rows[i]["PROCESS_ID"]) % 4) == 3)
                                                            {
                                                                drSec = dsSec.Tables["INPUT_SECURITY_DETAILS"].NewRow();
                                                                drSec["PROCESS_ID"] = Convert.ToInt32(distinctValues.Rows[i]["PROCESS_ID"]);
                                                                drSec["SECURITY_ID"] = iSecurityId;
                                                                drSec["VALUE"] = iUManageNCRSafety;
                                                                dsSec.Tables["INPUT_SECURITY_DETAILS"].Rows.Add(drSec);
                                                            }
                                                            else if ((Convert.ToInt32(distinctValues.Rows[i]["PROCESS_ID"]) % 4) == 0)
                                                            {
                                                                drSec = dsSec.Tables["INPUT_SECURITY_DETAILS"].NewRow();
                                                                drSec["PROCESS_ID"] = Convert.ToInt32(distinctValues.Rows[i]["PROCESS_ID"]);
                                                                drSec["SECURITY_ID"] = iSecurityId;
                                                                drSec["VALUE"] = iUManageNCRQuality;
                                                                dsSec.Tables["INPUT_SECURITY_DETAILS"].Rows.Add(drSec);
                                                            }
                                                            else
                                                            {
                                                            }
                                                        }
                                                    }

                                                    break;

                                                }
                                            // DASHBOARD and DOC_FOLDERS store iUManage, and the
                                            // TENDOR_MODULE_ID module stores iUPublish.
                                            case "CAN_PUBLISH":
                                                {

                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.DASHBOARD || iModuleId == (int)NucleusEnumerators.NDOC_FUNC.DOC_FOLDERS)
                                                    {
                                                        drSec["VALUE"] = iUManage;
                                                    }
                                                    if (iModuleId == TENDOR_MODULE_ID)
                                                    {
                                                        drSec["VALUE"] = iUPublish;
                                                    }
                                                    break;

                                                }
                                            // iUbypass is stored for every module.
                                            case "CAN_BYPASS":
                                                {

                                                    drSec["VALUE"] = iUbypass;
                                                    break;

                                                }
                                            // Filled for every module except NR_WF, where
                                            // iUreassignuser goes into CAN_ADMIN_TIME_LOGS
                                            // instead.
                                            case "CAN_REASSIGN_RESOURCES":
                                                {
                                                    if (iModuleId != (int)NucleusEnumerators.NDOC_FUNC.NR_WF)
                                                    {
                                                        drSec["VALUE"] = iUreassignuser;
                                                    }
                                                    break;

                                                }
                                            case "CAN_REASSIGN_ADD":
                                                {
                                                    if (iModuleId != (int)NucleusEnumerators.NDOC_FUNC.NR_WF)
                                                    {
                                                        drSec["VALUE"] = iUreassignAdduser;
                                                    }
                                                    break;

                                                }
                                            case "CAN_REASSIGN_REMOVE":
                                                {
                                                    if (iModuleId != (int)NucleusEnumerators.NDOC_FUNC.NR_WF)
                                                    {
                                                        drSec["VALUE"] = iUreassignRemoveuser;
                                                    }
                                                    break;

                                                }
                                            // Set for NR_WF too, unlike the other reassign
                                            // columns.
                                            case "CAN_REASSIGN_SELF":
                                                {
                                                    drSec["VALUE"] = iUreassignSelf;
                                                    break;
                                                }
                                            // iUStartWF lands in CAN_MANAGE_TASKCODE for NR_WF and
                                            // in CAN_START_WORKFLOW for every other module.
                                            case "CAN_MANAGE_TASKCODE":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_WF)
                                                    {
                                                        drSec["VALUE"] = iUStartWF;
                                                    }
                                                    break;
                                                }
                                            // Set for every module here, whereas the group tab
                                            // skips NR_NWF_WF. For NR_NWF_WF, the same iURedirect
                                            // value is also written under CAN_VIEW.
                                            case "CAN_REDIRECT":
                                                {
                                                    drSec["VALUE"] = iURedirect;
                                                    break;
                                                }
                                            // Set for every module. For NR_TRANSMITTAL and
                                            // NR_NWF_WF, iURegret is also stored under CAN_SUBMIT.
                                            case "CAN_REGRET":
                                                {
                                                    drSec["VALUE"] = iURegret;
                                                    break;
                                                }
                                            case "CAN_DELETE":
                                                {
                                                    drSec["VALUE"] = iURemove;
                                                    break;
                                                }
                                            // First match wins, as on the group tab, so CAN_VIEW
                                            // always receives a value.
                                            case "CAN_VIEW":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_TRANSMITTAL || iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_NWF_WF)
                                                        drSec["VALUE"] = iURedirect;
                                                    else if (iModuleId == TENDOR_MODULE_ID)
                                                        drSec["VALUE"] = iUViewTendor;
                                                    else if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_CST)
                                                        drSec["VALUE"] = iUViewCst;
                                                    else
                                                        drSec["VALUE"] = iUView;

                                                    break;
                                                }
                                            // No value is assigned, but the row is still added for
                                            // non-tender modules.
                                            case "CAN_MODERATOR":
                                                {

                                                    break;
                                                }
                                            case "CAN_PRINT":
                                                {

                                                    break;
                                                }
                                            // iUApprove is stored for every module.
                                            case "CAN_COMPLETE":
                                                {
                                                    drSec["VALUE"] = iUApprove;
                                                    break;
                                                }
                                            case "CAN_RELEASE":
                                                {

                                                    break;
                                                }
                                            // Only the TENDOR_MODULE_ID module stores iURevise.
                                            case "CAN_REVISE":
                                                {
                                                    if (iModuleId == TENDOR_MODULE_ID)
                                                        drSec["VALUE"] = iURevise;
                                                    break;
                                                }
                                            case "CAN_FAST_TRACK_REVISE":
                                                {

                                                    break;
                                                }
                                            case "CAN_APP_REJ_CR_REQUEST":
                                                {

                                                    break;
                                                }
                                            case "CAN_APP_REJ_CN_REQUEST":
                                                {

                                                    break;
                                                }

                                            // Only the TENDOR_MODULE_ID module stores iUObsolte.
                                            case "CAN_OBSOLETE":
                                                {
                                                    if (iModuleId == TENDOR_MODULE_ID)
                                                        drSec["VALUE"] = iUObsolte;
                                                    break;
                                                }
                                            // Every module except NR_WF stores iUStartWF here.
                                            case "CAN_START_WORKFLOW":
                                                {
                                                    if (iModuleId != (int)NucleusEnumerators.NDOC_FUNC.NR_WF)
                                                    {
                                                        drSec["VALUE"] = iUStartWF;
                                                    }

                                                    break;
                                                }
                                            // Only NR_NWF stores iUFlushWF.
                                            case "CAN_FLUSH_WORKFLOW":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_NWF)
                                                    {
                                                        drSec["VALUE"] = iUFlushWF;
                                                    }

                                                    break;
                                                }
                                            // For NR_WF, the reassign value iUreassignuser is
                                            // stored here instead of under the reassign columns.
                                            case "CAN_ADMIN_TIME_LOGS":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_WF)
                                                    {
                                                        drSec["VALUE"] = iUreassignuser;
                                                    }

                                                    break;
                                                }

                                            // iURegret is stored for NR_TRANSMITTAL and NR_NWF_WF
                                            // only.
                                            case "CAN_SUBMIT":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_TRANSMITTAL || iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_NWF_WF)
                                                    {
                                                        drSec["VALUE"] = iURegret;
                                                    }

                                                    break;
                                                }

                                            // Only NR_DOC_TXN stores iUTransmitOldRevDoc.
                                            case "CAN_TRANSMIT_OLD_REVISION":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_DOC_TXN)
                                                    {
                                                        drSec["VALUE"] = iUTransmitOldRevDoc;
                                                    }

                                                    break;

                                                }
                                            // The CST columns are filled only for NR_CST.
                                            case "CAN_EDIT_CST_BUDGET":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_CST)
                                                    {
                                                        drSec["VALUE"] = iUEditBudget;
                                                    }

                                                    break;

                                                }
                                            case "CAN_EDIT_CST_CMTMNT":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_CST)
                                                    {
                                                        drSec["VALUE"] = iUEditCommitment;
                                                    }

                                                    break;

                                                }
                                            case "CAN_EDIT_CST_CR":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_CST)
                                                    {
                                                        drSec["VALUE"] = iUEditCR;
                                                    }

                                                    break;

                                                }
                                            case "CAN_EDIT_CST_CHG_ORD":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_CST)
                                                    {
                                                        drSec["VALUE"] = iUEditCO;
                                                    }

                                                    break;

                                                }
                                            case "CAN_APPR_REJ_CST_CHG_ORD":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_CST)
                                                    {
                                                        drSec["VALUE"] = iUApproveRejectCO;
                                                    }

                                                    break;

                                                }
                                            // Filled only for NR_TRANSMIT_DOCS, like the next two
                                            // cases.
                                            case "CAN_REPLACE":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_TRANSMIT_DOCS)
                                                    {
                                                        drSec["VALUE"] = iUReplace;
                                                    }

                                                    break;
                                                }
                                            case "CAN_ADD_TO_WRENCH":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_TRANSMIT_DOCS)
                                                    {
                                                        drSec["VALUE"] = iUAddtoWrench;
                                                    }

                                                    break;
                                                }

                                            case "CAN_SHARE":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_TRANSMIT_DOCS)
                                                    {
                                                        drSec["VALUE"] = iUShare;
                                                    }

                                                    break;
                                                }

                                            // Only NR_LIVEREVIEW stores iUAdministerSession.
                                            case "CAN_ADMIN_SESSION":
                                                {
                                                    if (iModuleId == (int)NucleusEnumerators.NDOC_FUNC.NR_LIVEREVIEW)
                                                    {
                                                        drSec["VALUE"] = iUAdministerSession;
                                                    }
                                                    break;
                                                }

                                        }

                                        // Same guard as on the group tab. Tender detail rows were
                                        // already added in the CAN_EDIT expansion, and re-adding
                                        // drSec would throw.
                                        if (iModuleId != (int)NucleusEnumerators.NDOC_FUNC.NR_TENDOR)
                                            dsSec.Tables["INPUT_SECURITY_DETAILS"].Rows.Add(drSec);

                                        #endregion
                                    }
                                }
                            }
                        }
                    }
                }

                 // The save runs only when rows were built. The first and fourth tables of dsSec
                 // are checked by position, so the schema's table order decides which tables these
                 // are.
                 if (dsSec != null)
                {
                    if (dsSec.Tables.Count > 0 && dsSec.Tables[0].Rows.Count > 0 && dsSec.Tables[3].Rows.Count > 0)
                    {
                        // dsSec is passed by reference, and the whole DataSet, with all tables and
                        // all selected entries, is sent in one call.
                        iRet = oSecurity.ManageSecurity((int)NucleusEnumerators.NucleusBizObjects.NDOC_SECURITY, ref dsSec, ref strError);

                        // A failed save shows strError as a warning. On success nothing is shown
                        // beyond clearing the status text.
                        if (iRet == NucleusEnumerators.ReturnCode_Nucleus.INT_RC_ERROR)
                        {
                            MessageBox.Show(strError, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                } 
            }
            catch (Exception ex)
            {
                // Logging has its own try, so a failure while writing the log cannot stop the user
                // from seeing the message.
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Security");
                }
                catch
                { }
                // The exception message is shown with an Information icon, not the Warning icon
                // used for business-layer errors.
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            #endregion

            // Reached after success and after a handled exception, so the status text and cursor
            // are always restored.
            oTools.Msg();
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Delegates to CheckUnspecifiedUser, with no wait cursor, status message or exception
        /// handling of its own.
        /// </summary>
        private void btnUnSpecify_Click(object sender, EventArgs e)
        {
            CheckUnspecifiedUser();
        }
        #endregion

        #region to Save And Unspecify for User Level
        /// <summary>
        /// Saves through CheckExistUser instead of building the DataSet here. The selections are
        /// checked first, and errors are logged and shown the same way as in btnSaveGrp_Click.
        /// </summary>
        private void btnsaveUsr_Click(object sender, EventArgs e)
        {
            oTools.Msg("Saving Security details...");
            Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            try
            {
                // With no user or no function selected, the handler does nothing besides the
                // status and cursor changes.
                if (xtlUser.Selection.Count > 0 && xtlFunction.Selection.Count > 0)
                {
                    // Runs inside the try, so anything CheckExistUser throws is logged and shown
                    // below.
                    CheckExistUser();
                }
            }
            catch (Exception ex)
            {
                try
                {
                    oTools.ErrorLog(ex.ToString(), ex.Message, "", this.Name, "Security");
                }
                catch
                { }
                MessageBox.Show(ex.Message, oTools.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Clears the status text and restores the cursor on both the normal path and the
            // handled-error path.
            oTools.Msg();
            Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Calls CheckUnspecufiedGroup, then adjusts check boxes according to the description of
        /// the first function selected in xtlListOfFunctions.
        /// </summary>
        private void btnunSp_Click(object sender, EventArgs e)
        {
            // Runs first, so the check-box changes below are applied after it returns.
            CheckUnspecufiedGroup();

            // Selection[0] needs at least one selected function, and this handler has no exception
            // handling of its own. string.Equals is ordinal and case-sensitive, so each
            // description must match exactly, including the capitalisation of DashBoard.
            if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Report"))
            { chkRelease.CheckState = CheckState.Indeterminate; }

            // chkRelease is hidden for Smart Folders and DashBoard, and this handler never makes
            // it visible again.
            if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Smart Folders"))
            { chkRelease.Visible = false; }

            if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("DashBoard"))
            { chkRelease.Visible = false; }

            // For Risk, only chkManageRisk is set to Indeterminate, the third state alongside
            // Checked and Unchecked.
            if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Risk"))
            { chkManageRisk.CheckState = CheckState.Indeterminate; }

            if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Live Review"))
            { chkAdministerSession.CheckState = CheckState.Indeterminate; }

            // Defects and NCR resets all four manage boxes together.
            if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Defects and NCR"))
            {
                chkManageSnag.CheckState = CheckState.Indeterminate;
                chkManageIssue.CheckState = CheckState.Indeterminate;
                chkManageNCRSafety.CheckState = CheckState.Indeterminate;
                chkManageNCRQuality.CheckState = CheckState.Indeterminate;

            }
            // Both Tender tests run for the same description, so choosing Tender sets four boxes
            // to Indeterminate: publish, obsolete, revise and tender view.
            if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Tender"))
            {
                chkPublish.CheckState = CheckState.Indeterminate;
                chkObsolete.CheckState = CheckState.Indeterminate;
                chkRevise.CheckState = CheckState.Indeterminate;
            }

            if (xtlListOfFunctions.Selection[0]["FUNC_DESCR"].ToString().Equals("Tender"))
            { chkTendorView.CheckState = CheckState.Indeterminate; }

        }

        private void btnFilter_Click(object sender, EventArgs e)
        {

        }
        #endregion
    }
}
