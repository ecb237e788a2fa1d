/*
 * Holds the lookup tables of security rights and a set of wrappers that check one user's access to
 * objects through a row-per-object DataSet. Each public check first adds any missing working
 * columns (OBJECT_PERMISSION, SEC_MESSAGE, WF_TEAM_ID and the rest). It then resets every row to a
 * zero or empty state and hands the table to an SM_CheckSecurity overload, which fills in each
 * row's verdict. Afterwards the DataSet overloads treat any row whose OBJECT_PERMISSION is not 1
 * as a refusal. The single-ID overloads build a one-row table, run the matching DataSet overload
 * and copy the row's SEC_MESSAGE into rsErr when access is refused. SM_CheckEnableFileEdit can
 * later overturn a grant for rows whose level is flagged in DP_LEVEL_DOC.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

using Shared;
using WMsg;

namespace WSecurity
{
    public partial class CSecurity
    {
        #region Security Messages

        /// <summary>
        /// Static lookup tables, each a two-column string array: column 0 is a right or module key
        /// and column 1 its counterpart (a display label or a database column name).
        /// </summary>
        public static class CSecurityMsg
        {
            /// <summary>
            /// Column index into SecurityModuleRightsMsg: Name (1) is the label shown to users.
            /// </summary>
            public enum EnumSecurityFields { Name = 1 }
                  
            /// <summary>
            /// Pairs each module key with the label shown for it, so a label is read as
            /// SecurityModuleRightsMsg[row, (int)EnumSecurityFields.Name]. Most rows have different
            /// key and label text, for example Ideation is shown as Post and PersonalFolder as
            /// Smart Folder.
            /// </summary>
            public static string[,] SecurityModuleRightsMsg = new string[,]			
			{{"Project","Enquiry/Project Management"},
			{"WorkBreakdownStructure","Work Break Down Structure"},
			{"Transmittal","Document Transmittal"},
			{"MOM","Minutes of Meeting"},
			{"ChangeRequest","Change Request"},
			{"ChangeNote","Change Note"},
			{"Workflow","WorkFlow"},
			{"TimeSheet","TimeSheet"},
			{"Reports","Report"},
			{"Masters","Masters"},
			{"Ideation","Post"},			
			{"CertificationBreakdownStructure","Certification Breakdown Structure"},			
			{"DashBoard","Dashboard"},
			{"ProductStructure","Product Structure"},
			{"Documents","Document"},
			{"Task","Task"},
			{"Part","Part"},
			{"FactoryOrder","Factory Order"},            
            {"PersonalFolder", "Smart Folder"}                
          };
            /// <summary>
            /// Pairs each object-level right key with its display label. Labels are not unique:
            /// ReassignResource and Assign_Reassign_Resourse both read "Reassign Resources", and
            /// Copy/CopyAttachment and View/ViewAttachment share their labels. A label therefore
            /// cannot be mapped back to a single key.
            /// </summary>
            public static string[,] SecurityObjectRightsMsg = new string[,]	
            {{"Create","add"},
             {"Edit","edit"},
             {"EditWorkinProgress","Edit Work in Progress"},
             {"EditTransmittalReleased","Edit Transmittal Released"},
             {"EditWorkflowCompleted","Edit Workflow Completed"},
             {"CancelOthersCheckout","Cancel Others Checkout"},   
             {"Copy","Copy"},
             {"Delete","Delete"},
             {"ViewWorkinProgress ","View Work in Progress"},
             {"ViewTransmittalReleased","View Transmittal Released"},
             {"ViewWorkflowCompleted","View Workflow Completed"},
             {"ViewSpecter","View Specter"},
             {"HandleOldRevisions","Handle Old Revisions"},
             {"Release","Release"},
             {"RaiseChagneRequest","Raise Change Request"},
             {"Approve","Approve"},
             {"ApproveChagneRequest","Approve Change Request"},
             {"BypassWorkflow","Bypass Workflow"},
             {"BypassWorkflowFromAnyStage","Redirect"},
             {"SendScanRequest","Send Scan Request"},
             {"ApproveScanRequest","Approve Scan Request"},
             {"SendPrintRequest", "Send Print Request"},
             {"ApprovePrintRequest", "Approve Print Request"},
             {"HandlePrintRequest", "Handle Print Request"},
             {"HandleScanRequest", "Handle Scan Request"},
             {"AddAttachment","Add Attachments/Comments/Markups"},
             {"UpdateApprovalStatusCode","Update Approval Status Code"},
             {"ReassignResource","Reassign Resources"},
             {"ConvertToPDF","Convert To PDF"},
             {"Obsolete","Obsolete"},
             {"Revoke","Revoke"},
             {"Print","Print"},
             {"Reject", "Reject"},
             {"Revise", "Revise"},
             {"CreateBOM", "Create BOM"},
             {"EditBOM", "Edit BOM"},
             {"ViewBOM", "View BOM"},
             {"CompleteBOM", "Validate/Complete BOM"},
             {"ReleaseBOM", "Release BOM"},
             {"RemoveBOM", "Remove BOM"},
             {"ReviseBOM", "Revise BOM"},
             {"FastTrackOnBOM", "Fast Track Revision On BOM"},
             {"ApproveCRRequestOfBOM", "Accept/Reject Change Request Of BOM"},
             {"ApproveCNRequestOfBOM", "Accept/Reject Change Note Request Of BOM"},
             {"FastTrackOnPart", "Fast Track Revision On Part"},
             {"ApproveCRRequestOfPart", "Accept/Reject Change Request Of Part"},
             {"ApproveCNRequestOfPart", "Accept/Reject Change Note Request Of Part"},  
             {"View","View"},
             {"Complete","Complete"},
             {"Fast_Track","Fast Track Revision"},
             {"Approve_Reject_Request","Accept/Reject Change Request"},
             {"Approve_Reject_CN_Request", "Accept/Reject Change Note Request"},
             {"Assign_Reassign_Resourse","Reassign Resources"},
             {"Ideation_Moderator","Ideation Moderator"},
             {"Regret","Regret"},
             {"AddSquadCheckComments ","Add squad check comment"},
             { "AddComments"," Add attachments/comments/markups"},
             {"AddSpecter","Add specter"},
             { "AddMarkup","Add MarkUp"},
             {"CheckOut","CheckOut/Checkin/Replace"},
             {"EditObsoletedocuments","Edit Obsolete"},
             { "ViewObsoletedocuments","View Obsolete"},
             {"Release_Close", "Release/Close"},
             {"Managetaskcode", "Manage Activity"},
             {"CopyAttachment", "Copy"},
             {"ViewAttachment", "View"},
             {"CopyWorkinProgress","Copy Work in Progress"},
             {"CopyTransReleasedORWFCompleted", "Copy Transmittal Released/Workflow Completed"},

             { "PrintWorkinProgress","Print Work in Progress"},
             {"PrintTransReleasedORWFCompleted","Print Transmittal Released/Workflow Completed"},
             {"HandleObsolete", "Handle Obsolete"},  
              {"ViewOldRevisions","View Old Revision"},
              {"ManageSecurity", "Manage Security"},
              {"CreateSpecial", "Create Special"},
              {"CreateFrom", "Create From"},
              {"AssignWorkflow", "Assign/Start/Flush Workflow"}     
        };

            /// <summary>
            /// Maps each object-level right key to the permission column that holds it, with rows
            /// in the same order as SecurityObjectRightsMsg. Several keys share a column: Approve
            /// and Release_Close both use CAN_APPROVE, and Copy/CopyAttachment use CAN_COPY.
            /// View/ViewAttachment use CAN_VIEW, and EditObsoletedocuments and
            /// ViewObsoletedocuments reuse the workflow-completed columns. Granting one of these
            /// columns therefore grants every key mapped to it.
            /// </summary>
            public static string[,] SecurityObjectColumns = new string[,]	
            {{"Create","CAN_ADD"},
             {"Edit","CAN_EDIT"},
             {"EditWorkinProgress","CAN_EDIT_WORK_IN_PROGRESS"},
             {"EditTransmittalReleased","CAN_EDIT_TRANSMITTAL_RELEASED"},
             {"EditWorkflowCompleted","CAN_EDIT_WORKFLOW_COMPLETED"},
             {"CancelOthersCheckout","CAN_CANCEL_OTHERS_CHECKOUT"},
             {"Copy","CAN_COPY"},
             {"Delete","CAN_DELETE"},
             {"ViewWorkinProgress ","CAN_VIEW_WORK_IN_PROGRESS"},
             {"ViewTransmittalReleased","CAN_VIEW_TRANSMITTAL_RELEASED"},
             {"ViewWorkflowCompleted","CAN_VIEW_WORKFLOW_COMPLETED"},
             {"ViewSpecter","CAN_VIEW_SPECTOR"},
             {"HandleOldRevisions","CAN_HANDLE_OLD_REV"},
             {"Release","CAN_RELEASE"},
             {"RaiseChagneRequest","CAN_RAISE_CHANGE"},
             {"Approve","CAN_APPROVE"},
             {"ApproveChagneRequest","CAN_APPROVE_CHANGE"},
             {"BypassWorkflow","CAN_BYPASS"},
             {"BypassWorkflowFromAnyStage","CAN_REDIRECT"},
             {"SendScanRequest","CAN_SEND_SCAN_REQUEST"},
             {"ApproveScanRequest","CAN_APPROVE_SCAN_REQUEST"},
             {"SendPrintRequest","CAN_SEND_PRINT_REQUEST"},
             {"ApprovePrintRequest","CAN_APPROVE_PRINT_REQUEST"},
             {"HandlePrintRequest","CAN_HANDLE_PR"},
             {"HandleScanRequest","CAN_HANDLE_SR"},
             {"AddAttachment","CAN_ADD_ATTACHMENTS"},
             {"UpdateApprovalStatusCode","CAN_UPDATE_APP_STAT_CODE"},
             {"ReassignResource","CAN_REASSIGN_RESOURCES"},
             {"ConvertToPDF","CAN_CONVERTTO_PDF"},
             {"Obsolete","CAN_OBSOLETE"},
             {"Revoke","CAN_REVOKE"},
             {"Print","CAN_PRINT"},
             {"Reject","CAN_REJECT"},
             {"Revise","CAN_REVISE"},
             {"CreateBOM","CAN_ADD_BOM"},
              {"EditBOM","CAN_EDIT_BOM"},
              {"ViewBOM","CAN_VIEW_BOM"},
              {"CompleteBOM","CAN_COMPLETE_BOM"},
              {"ReleaseBOM","CAN_RELEASE_BOM"},
              {"RemoveBOM","CAN_REMOVE_BOM"},
              {"ReviseBOM","CAN_REVISE_BOM"},
              {"FastTrackOnBOM","CAN_FAST_TRACK_REVISE_BOM"},
              {"ApproveCRRequestOfBOM","CAN_APP_REJ_CR_REQUEST_BOM"},
              {"ApproveCNRequestOfBOM","CAN_APP_REJ_CN_REQUEST_BOM"},
              {"FastTrackOnPart","CAN_FAST_TRACK_REVISE_PART"},
              {"ApproveCRRequestOfPart","CAN_APP_REJ_CR_REQUEST_PART"},
              {"ApproveCNRequestOfPart","CAN_APP_REJ_CN_REQUEST_PART"},
              {"View","CAN_VIEW"},
             {"Complete","CAN_COMPLETE"},
             {"Fast_Track","CAN_FAST_TRACK_REVISE"},
             {"Approve_Reject_Request","CAN_APP_REJ_CR_REQUEST"},
             {"Approve_Reject_CN_Request","CAN_APP_REJ_CN_REQUEST"},
             {"Assign_Reassign_Resourse","CAN_REASSIGN_RESOURCES"},
             {"Ideation_Moderator","CAN_MODERATOR"},
             {"Regret","CAN_REGRET"},
             {"AddSquadCheckComments","USER_ACCESS_SQUADCHECK"},
             {"AddComments","USER_ACCESS_COMMENT"},
             {"AddSpecter","USER_ACCESS_SPECTER"},
             {"AddMarkup","USER_ACCESS_MARKUP"},
             {"CheckOut","USR_ACCESS"},
             {"EditObsoletedocuments","CAN_EDIT_WORKFLOW_COMPLETED"},
             {"ViewObsoletedocuments","CAN_VIEW_WORKFLOW_COMPLETED"},
             {"Release_Close","CAN_APPROVE"},
             {"Managetaskcode","CAN_MANAGE_TASKCODE"},
             {"CopyAttachment","CAN_COPY"},
             {"ViewAttachment","CAN_VIEW"},
             {"CopyWorkinProgress","CAN_COPY_WIP"},
             {"CopyTransReleasedORWFCompleted","CAN_COPY_TRANSREL_WFCOMP"},
             {"PrintWorkinProgress","CAN_PRINT_WIP"},
             {"PrintTransReleasedORWFCompleted","CAN_PRINT_TRANSREL_WFCOMP"},
             {"HandleObsolete","CAN_HANDLE_OBSELETE"},
              {"ViewOldRevisions","CAN_VIEW_OLD_REVISIONS"},
              {"ManageSecurity","CAN_MANAGE_SECURITY"},
              {"CreateSpecial","CAN_CREATE_SPECIAL"},
              {"CreateFrom","CAN_CREATE_FROM"},
              {"AssignWorkflow","CAN_START_WORKFLOW"}
        };
        }

        #endregion

        /// <summary>
        /// Checks one object by its ID. It builds a one-row table keyed on OBJECT_ID and runs the
        /// DataSet overload of SM_CheckSecurity on it. It returns false with rsErr set only when
        /// that overload returns false and the row's OBJECT_PERMISSION is non-empty and differs
        /// from OBJECT_PERMISSION.GRANT. In every other case it returns true and leaves rsErr
        /// untouched.
        /// </summary>
        public bool SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects iObjectType, int iObjectID, string sLoginName, SecurityAccess iObjectAccess, ref string rsErr)
        {
            DataSet oDsObjectAccess = new DataSet();
            DataTable oDtObject = new DataTable();

            try
            {
                // Builds the same column set that the DataSet overloads fill in, so the single row
                // can be passed to them without any columns being added.
                oDtObject.Columns.Add("OBJECT_ID", typeof(int));
                oDtObject.Columns.Add("OBJECT_PERMISSION", typeof(int));
                oDtObject.Columns.Add("SEC_MESSAGE", typeof(string));
                oDtObject.Columns.Add("WF_TEAM_ID", typeof(int));
                oDtObject.Columns.Add("WF_RUN_ID", typeof(int));
                oDtObject.Columns.Add("GENO_KEY", typeof(int));
                oDtObject.Columns.Add("GENEALOGY_STRING", typeof(string));
                oDtObject.Columns.Add("USER_IN_ACTIVE", typeof(int));
                oDtObject.Columns.Add("SECURE_GENO", typeof(int));
                oDtObject.Columns.Add("IS_WF_RES", typeof(int));

                // OBJECT_ID is the key here, so the table can hold only one row per object; this
                // overload adds just one row.
                DataColumn[] PK = new DataColumn[1];
                PK[0] = oDtObject.Columns["OBJECT_ID"];
                oDtObject.PrimaryKey = PK;

                oDsObjectAccess.Tables.Add(oDtObject);
                oDsObjectAccess.AcceptChanges();

                // Seeds the row with the object ID. OBJECT_PERMISSION starts at 2, unlike the
                // other single-ID wrappers, which start it at 0. The remaining flags start at 0
                // and the text columns start empty.
                DataRow oRow = oDsObjectAccess.Tables[0].NewRow();
                oRow["OBJECT_ID"] = iObjectID;
                oRow["OBJECT_PERMISSION"] = 2;
                oRow["WF_TEAM_ID"] = 0;
                oRow["WF_RUN_ID"] = 0;
                oRow["GENO_KEY"] = 0;
                oRow["USER_IN_ACTIVE"] = 0;
                oRow["IS_WF_RES"] = 0;
                oRow["SEC_MESSAGE"] = string.Empty;
                oRow["GENEALOGY_STRING"] = string.Empty;
                oDsObjectAccess.Tables[0].Rows.Add(oRow);
                oDsObjectAccess.AcceptChanges();

                // The verdict is read back from row 0 after the call. A false return on its own is
                // not enough to fail: the row must also carry a non-GRANT permission.
                if (!SM_CheckSecurity(iObjectType, ref oDsObjectAccess, sLoginName, iObjectAccess))
                {
                    if (oDsObjectAccess != null && oDsObjectAccess.Tables.Count > 0 && oDsObjectAccess.Tables[0].Rows.Count > 0)
                    {
                        // An empty OBJECT_PERMISSION (for example DBNull after the call) has
                        // length 0, so this branch is skipped and the method falls through to
                        // return true.
                        if (oDsObjectAccess.Tables[0].Rows[0]["OBJECT_PERMISSION"].ToString().Length > 0 && Convert.ToInt32((oDsObjectAccess.Tables[0].Rows[0]["OBJECT_PERMISSION"].ToString())) != (int)OBJECT_PERMISSION.GRANT)
                        {
                            rsErr = oDsObjectAccess.Tables[0].Rows[0]["SEC_MESSAGE"].ToString();
                            return false;
                        }
                    }
                }

                return true;
            }
            finally
            {
                // Only clears the local references; the result and rsErr have already been set.
                oDsObjectAccess = null;
                oDtObject = null;
            }
        }

        /// <summary>
        /// Checks a batch of objects identified by GENO_KEY. The table must have at least one row
        /// and a GENO_KEY column, otherwise the method returns false without checking anything. It
        /// returns true only when every row ends with OBJECT_PERMISSION equal to 1; otherwise every
        /// refused row is set to 0 and it returns false. The caller's DataSet is changed in place:
        /// columns are added, the primary key is replaced and all per-row verdict columns are
        /// overwritten.
        /// </summary>
        public bool SM_CheckGenealogySecurity(Shared.NucleusEnumerators.Nucleus_Objects iObjectType, ref DataSet oDsObjectAccess, string sLoginName,
            SecurityAccess iObjectAccess)
        {
            DataRow[] iUnauthorisedRows;
            DataColumn[] PK;
            try
            {
                // A null DataSet, a DataSet without tables or a table with no rows is rejected as
                // false, which callers cannot tell apart from a denial.
                if (!(oDsObjectAccess != null && oDsObjectAccess.Tables.Count >= 1) || oDsObjectAccess.Tables[0].Rows.Count < 1)
                    return false;

                if (!oDsObjectAccess.Tables[0].Columns.Contains("GENO_KEY"))
                    return false;


                // Adds each working column the check writes to, so a caller may pass a table
                // containing little more than GENO_KEY. Columns that already exist are kept,
                // whatever their type.
                if (!oDsObjectAccess.Tables[0].Columns.Contains("OBJECT_PERMISSION"))
                    oDsObjectAccess.Tables[0].Columns.Add("OBJECT_PERMISSION", typeof(int));

                if (!oDsObjectAccess.Tables[0].Columns.Contains("SEC_MESSAGE"))
                    oDsObjectAccess.Tables[0].Columns.Add("SEC_MESSAGE", typeof(string));

                if (!oDsObjectAccess.Tables[0].Columns.Contains("WF_TEAM_ID"))
                    oDsObjectAccess.Tables[0].Columns.Add("WF_TEAM_ID", typeof(int));

                if (!oDsObjectAccess.Tables[0].Columns.Contains("OBJECT_ID"))
                    oDsObjectAccess.Tables[0].Columns.Add("OBJECT_ID", typeof(int));

                if (!oDsObjectAccess.Tables[0].Columns.Contains("GENEALOGY_STRING"))
                    oDsObjectAccess.Tables[0].Columns.Add("GENEALOGY_STRING", typeof(string));

                if (!oDsObjectAccess.Tables[0].Columns.Contains("USER_IN_ACTIVE"))
                    oDsObjectAccess.Tables[0].Columns.Add("USER_IN_ACTIVE", typeof(int));

                if (!oDsObjectAccess.Tables[0].Columns.Contains("SECURE_GENO"))
                    oDsObjectAccess.Tables[0].Columns.Add("SECURE_GENO", typeof(int));

                if (!oDsObjectAccess.Tables[0].Columns.Contains("IS_WF_RES"))
                    oDsObjectAccess.Tables[0].Columns.Add("IS_WF_RES", typeof(int));

                if (!oDsObjectAccess.Tables[0].Columns.Contains("WF_RUN_ID"))
                    oDsObjectAccess.Tables[0].Columns.Add("WF_RUN_ID", typeof(int));

                // ENABLE_FILE_EDIT is added here, though the single-ID wrappers never create it,
                // so it is always present before SM_CheckEnableFileEdit reads it.
                if (!oDsObjectAccess.Tables[0].Columns.Contains("ENABLE_FILE_EDIT"))
                    oDsObjectAccess.Tables[0].Columns.Add("ENABLE_FILE_EDIT", typeof(int));

                // Making GENO_KEY the primary key requires every row to have a unique, non-null
                // GENO_KEY. DataTable throws on duplicates or nulls before any check runs.
                PK = new DataColumn[1];
                PK[0] = oDsObjectAccess.Tables[0].Columns["GENO_KEY"];
                oDsObjectAccess.Tables[0].PrimaryKey = PK;
                oDsObjectAccess.AcceptChanges();

                // Resets every row so that no verdict from an earlier call survives.
                // GENEALOGY_STRING is not reset and keeps whatever the caller supplied.
                for (int Index = 0; Index < oDsObjectAccess.Tables[0].Rows.Count; ++Index)
                {
                    oDsObjectAccess.Tables[0].Rows[Index]["OBJECT_PERMISSION"] = 0;
                    oDsObjectAccess.Tables[0].Rows[Index]["WF_TEAM_ID"] = 0;
                    oDsObjectAccess.Tables[0].Rows[Index]["WF_RUN_ID"] = 0;

                    // For Create, ManageSecurity and Copy, OBJECT_ID takes the GENO_KEY value, so
                    // the check sees the level itself as the object. For example, GENO_KEY 57
                    // gives OBJECT_ID 57. Every other access kind sets OBJECT_ID to 0.
                    if (iObjectAccess == SecurityAccess.Create || iObjectAccess == SecurityAccess.ManageSecurity || iObjectAccess == SecurityAccess.Copy)
                    {
                        oDsObjectAccess.Tables[0].Rows[Index]["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[Index]["GENO_KEY"];
                    }
                    else
                    {
                        oDsObjectAccess.Tables[0].Rows[Index]["OBJECT_ID"] = 0;
                    }

                    oDsObjectAccess.Tables[0].Rows[Index]["USER_IN_ACTIVE"] = 0;
                    oDsObjectAccess.Tables[0].Rows[Index]["SECURE_GENO"] = 0;
                    oDsObjectAccess.Tables[0].Rows[Index]["IS_WF_RES"] = 0;
                    oDsObjectAccess.Tables[0].Rows[Index]["ENABLE_FILE_EDIT"] = 0;                    
                    oDsObjectAccess.Tables[0].Rows[Index]["SEC_MESSAGE"] = string.Empty;
                }

                // Copy is the only access kind routed to the overload that takes
                // TypeOfSecurity.Level; all others use the four-argument overload.
                if (iObjectAccess == SecurityAccess.Copy)
                {
                    
                    SM_CheckSecurity(iObjectType, ref oDsObjectAccess, sLoginName, iObjectAccess, TypeOfSecurity.Level);
                }
                else
                { 
                      SM_CheckSecurity(iObjectType, ref oDsObjectAccess, sLoginName, iObjectAccess); 
                }

                // The return value of SM_CheckSecurity is ignored; the outcome is judged only from
                // the OBJECT_PERMISSION values it leaves in the table.
                if (oDsObjectAccess != null && oDsObjectAccess.Tables.Count > 0 && oDsObjectAccess.Tables[0].Rows.Count > 0)
                {
                    // Only the literal value 1 counts as permitted here. A row with permission 2,
                    // or any other value, is selected as unauthorised. In a DataTable filter a
                    // DBNull never matches "<> 1", so a null row is not selected.
                    iUnauthorisedRows = oDsObjectAccess.Tables[0].Select("OBJECT_PERMISSION <> 1");

                    if (iUnauthorisedRows != null && iUnauthorisedRows.Length > 0)
                    {
                        for (int Index = 0; Index < iUnauthorisedRows.Length; Index++)
                        {
                            // Normalises every refused row to 0 so callers see a single denial
                            // value, while SEC_MESSAGE keeps the reason the check wrote.
                            iUnauthorisedRows[Index]["OBJECT_PERMISSION"] = 0;                           
                        }
                        return false;
                    }
                }

                return true;
            }
            finally
            {
                iUnauthorisedRows = null;
                PK = null;
            }
        }

        /// <summary>
        /// Checks one level by its genealogy key. It rejects IDs of 0 or below with message M_6563
        /// before building anything. Otherwise it puts the ID in GENO_KEY of a one-row table and
        /// lets the DataSet overload decide, copying that row's SEC_MESSAGE to rsErr when the
        /// permission is non-empty and not GRANT.
        /// </summary>
        public bool SM_CheckGenealogySecurity(Shared.NucleusEnumerators.Nucleus_Objects iObjectType, int iObjectID, string sLoginName, SecurityAccess iObjectAccess, ref string rsErr)
        {
            DataSet oDsObjectAccess = new DataSet();
            DataTable oDtObject = new DataTable();


            try
            {
                // The guard covers both 0 and negative IDs.
                if (!(iObjectID > 0))
                {
                    rsErr = MsgManager.GetMessage("M_6563");
                    return false;
                }

                oDtObject.Columns.Add("OBJECT_ID", typeof(int));
                oDtObject.Columns.Add("OBJECT_PERMISSION", typeof(int));
                oDtObject.Columns.Add("SEC_MESSAGE", typeof(string));
                oDtObject.Columns.Add("GENEALOGY_STRING", typeof(string));
                oDtObject.Columns.Add("WF_TEAM_ID", typeof(int));
                oDtObject.Columns.Add("WF_RUN_ID", typeof(int));
                oDtObject.Columns.Add("GENO_KEY", typeof(int));
                oDtObject.Columns.Add("USER_IN_ACTIVE", typeof(int));
                oDtObject.Columns.Add("SECURE_GENO", typeof(int));
                oDtObject.Columns.Add("IS_WF_RES", typeof(int));


                DataColumn[] PK = new DataColumn[1];
                PK[0] = oDtObject.Columns["OBJECT_ID"];
                oDtObject.PrimaryKey = PK;

                oDsObjectAccess.Tables.Add(oDtObject);
                oDsObjectAccess.AcceptChanges();

                // The ID goes into GENO_KEY and OBJECT_ID starts at 0 because the DataSet overload
                // keys and checks rows by GENO_KEY. That overload overwrites OBJECT_ID anyway,
                // copying the key for Create, ManageSecurity and Copy.
                DataRow oRow = oDsObjectAccess.Tables[0].NewRow();
                oRow["OBJECT_ID"] = 0;
                oRow["OBJECT_PERMISSION"] = 0;
                oRow["WF_TEAM_ID"] = 0;
                oRow["WF_RUN_ID"] = 0;
                oRow["GENO_KEY"] = iObjectID;
                oRow["USER_IN_ACTIVE"] = 0;
                oRow["IS_WF_RES"] = 0;
                oRow["SEC_MESSAGE"] = string.Empty;
                oRow["GENEALOGY_STRING"] = string.Empty;
                oDsObjectAccess.Tables[0].Rows.Add(oRow);
                oDsObjectAccess.AcceptChanges();

                // The DataSet overload replaces this table's OBJECT_ID primary key with GENO_KEY
                // before it runs the check.
                if (!SM_CheckGenealogySecurity(iObjectType, ref oDsObjectAccess, sLoginName, iObjectAccess))
                {
                    if (oDsObjectAccess != null && oDsObjectAccess.Tables.Count > 0 && oDsObjectAccess.Tables[0].Rows.Count > 0)
                    {
                        // Same rule as the object wrapper: rsErr is set only for a non-empty,
                        // non-GRANT permission, and every other outcome returns true.
                        if (oDsObjectAccess.Tables[0].Rows[0]["OBJECT_PERMISSION"].ToString().Length > 0 && Convert.ToInt32((oDsObjectAccess.Tables[0].Rows[0]["OBJECT_PERMISSION"].ToString())) != (int)OBJECT_PERMISSION.GRANT)
                        {
                            rsErr = oDsObjectAccess.Tables[0].Rows[0]["SEC_MESSAGE"].ToString();
                            return false;
                        }
                    }
                }

                return true;
            }
            finally
            {
                oDsObjectAccess = null;
                oDtObject = null;
            }
        }

        /// <summary>
        /// Checks a batch of objects keyed by OBJECT_ID for the linked-object workflow case. It
        /// mirrors the genealogy overload, but OBJECT_ID is required and kept as given, and
        /// GENO_KEY is only defaulted. It returns false if the table is empty, lacks OBJECT_ID, or
        /// ends with any row whose permission is not 1; those rows are set to 0.
        /// </summary>
        public bool SM_CheckLinkedObjectWF(Shared.NucleusEnumerators.Nucleus_Objects iObjectType, ref DataSet oDsObjectAccess, string sLoginName,SecurityAccess iObjectAccess)
        {
            DataRow[] iUnauthorisedRows;
            DataColumn[] PK;
           

            try
            {
                // An empty or missing table returns false without running a check.
                if (!(oDsObjectAccess != null && oDsObjectAccess.Tables.Count >= 1) || oDsObjectAccess.Tables[0].Rows.Count < 1)
                    return false;

                // OBJECT_ID is required because it becomes the primary key and is never generated
                // here.
                if (!oDsObjectAccess.Tables[0].Columns.Contains("OBJECT_ID"))
                    return false;


                if (!oDsObjectAccess.Tables[0].Columns.Contains("OBJECT_PERMISSION"))
                    oDsObjectAccess.Tables[0].Columns.Add("OBJECT_PERMISSION", typeof(int));

                if (!oDsObjectAccess.Tables[0].Columns.Contains("SEC_MESSAGE"))
                    oDsObjectAccess.Tables[0].Columns.Add("SEC_MESSAGE", typeof(string));

                if (!oDsObjectAccess.Tables[0].Columns.Contains("WF_TEAM_ID"))
                    oDsObjectAccess.Tables[0].Columns.Add("WF_TEAM_ID", typeof(int));

                if (!oDsObjectAccess.Tables[0].Columns.Contains("WF_RUN_ID"))
                    oDsObjectAccess.Tables[0].Columns.Add("WF_RUN_ID", typeof(int));
                
                if (!oDsObjectAccess.Tables[0].Columns.Contains("GENO_KEY"))
                    oDsObjectAccess.Tables[0].Columns.Add("GENO_KEY", typeof(int));

                if (!oDsObjectAccess.Tables[0].Columns.Contains("GENEALOGY_STRING"))
                    oDsObjectAccess.Tables[0].Columns.Add("GENEALOGY_STRING", typeof(string));

                if (!oDsObjectAccess.Tables[0].Columns.Contains("USER_IN_ACTIVE"))
                    oDsObjectAccess.Tables[0].Columns.Add("USER_IN_ACTIVE", typeof(int));

                if (!oDsObjectAccess.Tables[0].Columns.Contains("SECURE_GENO"))
                    oDsObjectAccess.Tables[0].Columns.Add("SECURE_GENO", typeof(int));

                if (!oDsObjectAccess.Tables[0].Columns.Contains("IS_WF_RES"))
                    oDsObjectAccess.Tables[0].Columns.Add("IS_WF_RES", typeof(int));

                if (!oDsObjectAccess.Tables[0].Columns.Contains("ENABLE_FILE_EDIT"))
                    oDsObjectAccess.Tables[0].Columns.Add("ENABLE_FILE_EDIT", typeof(int));


                // Every row needs a unique, non-null OBJECT_ID; otherwise DataTable throws when
                // the key is set.
                PK = new DataColumn[1];
                PK[0] = oDsObjectAccess.Tables[0].Columns["OBJECT_ID"];
                oDsObjectAccess.Tables[0].PrimaryKey = PK;
                oDsObjectAccess.AcceptChanges();

                foreach (DataRow oDr in oDsObjectAccess.Tables[0].Rows)
                {
                    oDr["OBJECT_PERMISSION"] = 0;
                    oDr["WF_TEAM_ID"] = 0;
                    oDr["WF_RUN_ID"] = 0;

                    // Only a blank GENO_KEY is replaced with 0; a supplied key is left as it is,
                    // unlike OBJECT_ID in the genealogy overload.
                    if (oDr["GENO_KEY"].ToString().Length == 0)
                        oDr["GENO_KEY"] =0;

                    oDr["USER_IN_ACTIVE"] = 0;
                    oDr["SECURE_GENO"] = 0;
                    oDr["IS_WF_RES"] = 0;                    
                    oDr["ENABLE_FILE_EDIT"] = 0;
                    oDr["SEC_MESSAGE"] = string.Empty;
                }

                // The check always runs with the four-argument overload, with no per-access
                // routing as in the genealogy overload, and its return value is ignored.
                SM_CheckSecurity(iObjectType, ref oDsObjectAccess, sLoginName, iObjectAccess);

                if (oDsObjectAccess != null && oDsObjectAccess.Tables.Count > 0 && oDsObjectAccess.Tables[0].Rows.Count > 0)
                {
                    // As in the genealogy overload, only OBJECT_PERMISSION equal to 1 counts as
                    // allowed.
                    iUnauthorisedRows = oDsObjectAccess.Tables[0].Select("OBJECT_PERMISSION <> 1");

                    if (iUnauthorisedRows != null && iUnauthorisedRows.Length > 0)
                    {
                        for (int Index = 0; Index < iUnauthorisedRows.Length; Index++)
                        {
                            iUnauthorisedRows[Index]["OBJECT_PERMISSION"] = 0;                            
                        }
                        return false;
                    }
                }

                return true;
            }
            finally
            {
                iUnauthorisedRows = null;
                PK = null;
               
            }


        }

        /// <summary>
        /// Single-ID entry point for the linked-object workflow check. It rejects IDs of 0 or below
        /// with message M_6563, then builds a one-row table keyed on OBJECT_ID. It reports the
        /// denial message in rsErr only when the row's permission is non-empty and not GRANT.
        /// </summary>
        public bool SM_CheckLinkedObjectWF(Shared.NucleusEnumerators.Nucleus_Objects iObjectType, int iObjectID, string sLoginName, SecurityAccess iObjectAccess, ref string rsErr)
        {
            DataSet oDsObjectAccess = new DataSet();
            DataTable oDtObject = new DataTable();
            

            try
            {
                // An ID of 0 or a negative ID fails before any table is built.
                if (!(iObjectID > 0))
                {
                    rsErr = MsgManager.GetMessage("M_6563");
                    return false;
                }

                oDtObject.Columns.Add("OBJECT_ID", typeof(int));
                oDtObject.Columns.Add("OBJECT_PERMISSION", typeof(int));
                oDtObject.Columns.Add("SEC_MESSAGE", typeof(string));
                oDtObject.Columns.Add("GENEALOGY_STRING", typeof(string));
                oDtObject.Columns.Add("WF_TEAM_ID", typeof(int));
                oDtObject.Columns.Add("WF_RUN_ID", typeof(int));
                oDtObject.Columns.Add("GENO_KEY", typeof(int));
                oDtObject.Columns.Add("USER_IN_ACTIVE", typeof(int));
                oDtObject.Columns.Add("SECURE_GENO", typeof(int));
                oDtObject.Columns.Add("IS_WF_RES", typeof(int));             

                DataColumn[] PK = new DataColumn[1];
                PK[0] = oDtObject.Columns["OBJECT_ID"];
                oDtObject.PrimaryKey = PK;

                oDsObjectAccess.Tables.Add(oDtObject);
                oDsObjectAccess.AcceptChanges();

                // OBJECT_PERMISSION starts at 0 here rather than 2. The DataSet overload resets it
                // to 0 anyway before the check runs. The table has no ENABLE_FILE_EDIT column; the
                // DataSet overload adds it.
                DataRow oRow = oDsObjectAccess.Tables[0].NewRow();
                oRow["OBJECT_ID"] = iObjectID;
                oRow["OBJECT_PERMISSION"] = 0;
                oRow["WF_TEAM_ID"] = 0;
                oRow["WF_RUN_ID"] = 0;
                oRow["GENO_KEY"] = 0;
                oRow["USER_IN_ACTIVE"] = 0;
                oRow["IS_WF_RES"] = 0;
                oRow["SEC_MESSAGE"] = string.Empty;
                oRow["GENEALOGY_STRING"] = string.Empty;
                oDsObjectAccess.Tables[0].Rows.Add(oRow);
                oDsObjectAccess.AcceptChanges();

                // A false result with a GRANT or empty permission still falls through to return
                // true.
                if (!SM_CheckLinkedObjectWF(iObjectType, ref oDsObjectAccess, sLoginName, iObjectAccess))
                {
                    if (oDsObjectAccess != null && oDsObjectAccess.Tables.Count > 0 && oDsObjectAccess.Tables[0].Rows.Count > 0)
                    {
                        if (oDsObjectAccess.Tables[0].Rows[0]["OBJECT_PERMISSION"].ToString().Length > 0 && Convert.ToInt32((oDsObjectAccess.Tables[0].Rows[0]["OBJECT_PERMISSION"].ToString())) != (int)OBJECT_PERMISSION.GRANT)
                        {
                            rsErr = oDsObjectAccess.Tables[0].Rows[0]["SEC_MESSAGE"].ToString();
                            return false;
                        }
                    }
                }

                return true;
            }
            finally
            {
                oDsObjectAccess = null;
                oDtObject = null;
            }
        }


        /// <summary>
        /// Revokes permission on rows whose genealogy level is flagged for file-edit restriction in
        /// DP_LEVEL_DOC. Each row with ENABLE_FILE_EDIT equal to 1 gets OBJECT_PERMISSION 0 and a
        /// fixed message about current workflow stage resources. The table must already have
        /// GENO_KEY, ENABLE_FILE_EDIT, OBJECT_PERMISSION and SEC_MESSAGE columns, as the DataSet
        /// overloads above ensure. Rows that are not flagged are left unchanged, and bAllowEdit is
        /// not written in this method.
        /// </summary>
        private void SM_CheckEnableFileEdit(ref DataSet oDsObjectAccess, Shared.NucleusEnumerators.Nucleus_Objects iObjectType,ref bool bAllowEdit)
        {
            DataSet oDs = new DataSet();

            int iValue = 0;
            int iGenoKey = 0;
            string[] sarrMsg = new string[1];
            string sMessage = string.Empty;
            int iRetvalue = -1;
            string sGenoKey = string.Empty;       
            
            DataRow[] iFilterRows;
            StringBuilder sBuilder;


            try
            {
                sBuilder = new StringBuilder();

                // Joins every GENO_KEY that parses as an int into a comma list for the IN clause.
                // For example, rows with keys 12, blank and 40 give "12,40". Rows whose key does
                // not parse are left out of the query, and they get no ENABLE_FILE_EDIT value from
                // it.
                for (int Index = 0; Index < oDsObjectAccess.Tables[0].Rows.Count; Index++)
                {
                    if (!int.TryParse(oDsObjectAccess.Tables[0].Rows[Index]["GENO_KEY"].ToString(), out iGenoKey))
                        continue;

                    // The comma goes before each key after the first, so the list has no leading
                    // or trailing comma.
                    if (sBuilder.Length == 0)
                        sBuilder.Append(iGenoKey.ToString());
                    else
                        sBuilder.Append("," + iGenoKey.ToString());
                }

                sGenoKey = sBuilder.ToString();

                sBuilder = null;

                //Native Connection
                sarrMsg[0] = "*,SELECT ENABLE_FILE_EDIT, GENO_KEY FROM DP_LEVEL_DOC WHERE GENO_KEY IN (" + sGenoKey + ")";
                // A negative return from GetData is treated as a read failure and raised with the
                // returned message.
                iRetvalue = oTools.GetData(oTools.Native, sarrMsg, ref oDs, ref sMessage);

                if (iRetvalue < 0)
                {
                    throw (new Exception("Failed to read user access permissions. ERROR : " + sMessage));
                }

                // If the query returns no rows, nothing in the caller's table changes, including
                // OBJECT_PERMISSION.
                if (oDs != null && oDs.Tables.Count > 0 && oDs.Tables[0].Rows.Count > 0)
                {
                    for (int Row = 0; Row < oDsObjectAccess.Tables[0].Rows.Count; ++Row)
                    {
                        // Matches query rows to this row by its GENO_KEY value. If several rows
                        // share the key, the last one's ENABLE_FILE_EDIT is the one kept.
                        iFilterRows = oDs.Tables[0].Select("GENO_KEY = " + oDsObjectAccess.Tables[0].Rows[Row]["GENO_KEY"]?.ToString());

                        if (iFilterRows != null && iFilterRows.Length > 0)
                        {
                            for (int Index = 0; Index < iFilterRows.Length; Index++)
                            {
                                if (iFilterRows[Index] != null)
                                {
                                    oDsObjectAccess.Tables[0].Rows[Row]["ENABLE_FILE_EDIT"] = iFilterRows[Index]["ENABLE_FILE_EDIT"];
                                }
                            }
                        }

                        // Commits each row as it is updated, so the table carries no pending
                        // changes before the permission pass below.
                        oDsObjectAccess.Tables[0].Rows[Row].AcceptChanges();
                    }

                    oDsObjectAccess.AcceptChanges();

                    // TryParse sets iValue to 0 when ENABLE_FILE_EDIT is blank or not numeric, so
                    // only a stored value of exactly 1 revokes permission.
                    for (int Index = 0; Index < oDsObjectAccess.Tables[0].Rows.Count; ++Index)
                    {
                        int.TryParse(oDsObjectAccess.Tables[0].Rows[Index]["ENABLE_FILE_EDIT"].ToString(), out iValue);

                        // Sets the permission to 0 and overwrites SEC_MESSAGE, so this message
                        // replaces any reason written earlier by the security check.
                        if (iValue == 1)
                        {
                                oDsObjectAccess.Tables[0].Rows[Index]["OBJECT_PERMISSION"] = 0;
                                oDsObjectAccess.Tables[0].Rows[Index]["SEC_MESSAGE"] = "Failed to edit the Document.You are not the current stage resource of the Workflow. As per the genealogy settings, only current stage users can edit the Document.";
                        }
                    }

                    oDsObjectAccess.AcceptChanges();
                }
            }
            catch (Exception oExp)
            {
                // Rethrows as a plain Exception carrying only the message, so callers see neither
                // the original exception type nor its stack trace.
                throw (new Exception(oExp.Message));
            }
            finally
            {
                // Only releases local references; the caller's DataSet keeps every change made
                // above.
                oDs = null;
                sarrMsg = null;
                sMessage = null;
                sGenoKey = null;                
                iFilterRows = null;
                sBuilder = null;
            }

        }
    }
}
