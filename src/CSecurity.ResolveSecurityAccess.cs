using System;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Data;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraGrid.Columns;

namespace WSecurity
{
    public partial class CSecurity
    {
        #region SM_ResolveSecurityAccess - Methods to resolve Security Access
        /// <summary>  
        /// To check the security permission based on object type,object access and its access. 
        /// </summary>  
        /// <param name="iObjectType">Object type from Nucleus object enums.</param>
        /// <param name="IsTypeOfAccess">taking type of access from My Enum.</param>
        /// <param name="iAccess">Object security Access from security Access Object Enums.</param>
        /// <param name="iTypeSecurity">Type of security from CSecurityMsg.</param>
        /// <param name="oDsObjectAccess"> dataset where we are checking the object access.</param>
        /// <param name="sPermission">permission check.</param>
        /// <param name="sMessage">display a message to user about security access failure.</param>
        private void SM_ResolveSecurityAccess(Shared.NucleusEnumerators.Nucleus_Objects iObjectType, SecurityAccessType IsTypeOfAccess, SecurityAccess iAccess, TypeOfSecurity iTypeSecurity, ref DataSet oDsObjectAccess, string sLoginName, ref string sPermission, ref string sMessage)
        {
            // The sPertmission, sObject and sType locals only feed sPermission and the failure
            // message; they are nulled again in the finally block.
            string sPertmission = string.Empty;
            string sObject = string.Empty;
            string sType = string.Empty;
            //To check Security Permission
            try
            {
                // Object enums start at 1 while the message table rows start at 0, so object type
                // 5 reads row 4. An object type of 0 gives index -1 and throws
                // IndexOutOfRangeException.
                int iModuleIndex = (int)iObjectType - 1;
                sObject = WSecurity.CSecurity.CSecurityMsg.SecurityModuleRightsMsg[iModuleIndex, (int)CSecurity.CSecurityMsg.EnumSecurityFields.Name];
                // sType starts as the generic rights text for the access. The branches below may
                // overwrite it with a more specific label, and the last assignment that runs is
                // the one used in the message.
                sType = WSecurity.CSecurity.CSecurityMsg.SecurityObjectRightsMsg[(int)iAccess, 1];

                if (IsTypeOfAccess == WSecurity.CSecurity.SecurityAccessType.Module) // if the Security type is Module Level
                {
                    switch (iAccess)
                    {
                        case WSecurity.CSecurity.SecurityAccess.Approve:
                            // At module level, Approve is stored in the CAN_COMPLETE column and is
                            // reported to the user as "Release". The column lookup table is not
                            // used for this case.
                            sPermission = "CAN_COMPLETE";
                            sType = "Release";
                            break;
                        default:
                            sPertmission = string.Empty;
                            sPertmission = WSecurity.CSecurity.CSecurityMsg.SecurityObjectColumns[(int)iAccess, 1];
                            sPermission = sPertmission;
                            break;
                    }

                    // This overrides the generic label for Create and Edit on every module. The
                    // per-object switch that follows can still replace it.
                    if (iAccess == WSecurity.CSecurity.SecurityAccess.Create)
                    {
                        sType = "Create";
                    }
                    else if (iAccess == WSecurity.CSecurity.SecurityAccess.Edit)
                    {
                        sType = "Edit";
                    }

                    // This applies only to object-specific label overrides. sPermission has
                    // already been chosen above and is not changed here.
                    switch (iObjectType)
                    {
                        // if the security level is checking for Transmittal
                        case Shared.NucleusEnumerators.Nucleus_Objects.TRANSMIT_REQUEST:
                            if (iAccess == WSecurity.CSecurity.SecurityAccess.Approve)
                            {
                                sType = "Release/Close";
                            }
                            break;
                        //if the security level is checking for Transmittal Response
                        case Shared.NucleusEnumerators.Nucleus_Objects.TRANSMIT_RESPONSE:
                            if (iAccess == WSecurity.CSecurity.SecurityAccess.Approve)
                            {
                                sType = "Release/Close";
                            }
                            break;
                        case Shared.NucleusEnumerators.Nucleus_Objects.ORDER:
                            if (iAccess == WSecurity.CSecurity.SecurityAccess.Complete)
                            {
                                sType = "Release";
                            }
                            break;
                        case Shared.NucleusEnumerators.Nucleus_Objects.SPLIT:
                            if (iAccess == WSecurity.CSecurity.SecurityAccess.Complete)
                            {
                                sType = "Release/Close";
                            }
                            break;
                        default:

                            break;
                    }
                }
                else if (IsTypeOfAccess == WSecurity.CSecurity.SecurityAccessType.Level && iAccess == WSecurity.CSecurity.SecurityAccess.AddAttachment)
                {
                    sPertmission = string.Empty;
                    sPertmission = WSecurity.CSecurity.CSecurityMsg.SecurityObjectColumns[(int)iAccess, 1];
                    sPermission = sPertmission;
                }
                else if (IsTypeOfAccess == WSecurity.CSecurity.SecurityAccessType.Level || IsTypeOfAccess == WSecurity.CSecurity.SecurityAccessType.Object)
                {
                    // sPermission is cleared first, so a caller-supplied value never survives into
                    // the Level/Object checks.
                    sPermission = string.Empty;
                    switch (iAccess)
                    {
                        case WSecurity.CSecurity.SecurityAccess.Edit:
                        case WSecurity.CSecurity.SecurityAccess.Copy:
                        case WSecurity.CSecurity.SecurityAccess.Delete:
                        case WSecurity.CSecurity.SecurityAccess.View:
                        case WSecurity.CSecurity.SecurityAccess.SendPrintRequest:
                        case WSecurity.CSecurity.SecurityAccess.SendScanRequest:
                        case WSecurity.CSecurity.SecurityAccess.Print:
                        case WSecurity.CSecurity.SecurityAccess.Freeze_UnFreeze:
                        case WSecurity.CSecurity.SecurityAccess.Supersed:
                        case WSecurity.CSecurity.SecurityAccess.Obsolete:
                        case WSecurity.CSecurity.SecurityAccess.ViewListView:
                        case WSecurity.CSecurity.SecurityAccess.ViewNewWindow:
                        case WSecurity.CSecurity.SecurityAccess.ViewSmartView:
                        case WSecurity.CSecurity.SecurityAccess.ViewSmartViewNewSheetWindow:
                        case WSecurity.CSecurity.SecurityAccess.ChangeDocumentType:
                            // These accesses are resolved per folder state by
                            // SM_CheckViewOrEditSecurity, which also sets sMessage. The method
                            // returns immediately after that call, so the generic failure message
                            // further down is never built for them.
                            SM_CheckViewOrEditSecurity(iObjectType, ref oDsObjectAccess, sLoginName, iAccess, IsTypeOfAccess, ref sPermission, ref sMessage);
                            return;
                        default:
                            sPertmission = string.Empty;
                            sPertmission = WSecurity.CSecurity.CSecurityMsg.SecurityObjectColumns[(int)iAccess, 1];
                            sPermission = sPertmission;

                            // For files, AddMarkup and AddComments share one column with
                            // attachments. A user holding CAN_ADD_ATTACHMENTS therefore gets all
                            // three.
                            if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.FILE)
                            {
                                if (iAccess == WSecurity.CSecurity.SecurityAccess.AddMarkup)
                                {
                                    sPermission = "CAN_ADD_ATTACHMENTS";
                                    sType = "Add Attachments/Comments/Markups";
                                }
                                if (iAccess == WSecurity.CSecurity.SecurityAccess.AddComments)
                                {
                                    sPermission = "CAN_ADD_ATTACHMENTS";
                                    sType = "Add Attachments/Comments/Markups";
                                }
                            }
                            else if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.RELESE)
                            {
                                if (iAccess == WSecurity.CSecurity.SecurityAccess.Complete)
                                {
                                    sPermission = "CAN_APPROVE";
                                    sType = "Validate/Complete";
                                }
                                else if (iAccess == WSecurity.CSecurity.SecurityAccess.Revise)
                                {
                                    sPermission = "CAN_RAISE_CHANGE";
                                    sType = "Revise";
                                }
                                else if (iAccess == WSecurity.CSecurity.SecurityAccess.Fast_Track)
                                {
                                    sPermission = "CAN_FAST_TRACK_REVISE_BOM";
                                    sType = "Fast Track Revision";
                                }
                                else if (iAccess == WSecurity.CSecurity.SecurityAccess.Approve_Reject_Request)
                                {
                                    sPermission = "CAN_APP_REJ_CR_REQUEST_BOM";
                                    sType = "Accept/Reject Change Request";
                                }
                                else if (iAccess == WSecurity.CSecurity.SecurityAccess.Approve_Reject_CN_Request)
                                {
                                    sPermission = "CAN_APP_REJ_CN_REQUEST_BOM";
                                    sType = "Accept/Reject Change Note Request";
                                }
                                else if (iAccess == WSecurity.CSecurity.SecurityAccess.Assign_Reassign_Resourse)
                                {
                                    sType = "Manage Workflow";
                                }
                                else if (iAccess == WSecurity.CSecurity.SecurityAccess.Delete)
                                {
                                    sType = "Remove";
                                }
                            }
                            // This is a separate if rather than an else-if. A TRANSMIT object is
                            // still checked here after the FILE and RELESE tests above have been
                            // skipped.
                            if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.TRANSMIT)
                            {
                                if (iAccess == WSecurity.CSecurity.SecurityAccess.Create)
                                {
                                    sType = "Create";
                                }
                                else if (iAccess == WSecurity.CSecurity.SecurityAccess.Edit)
                                {
                                    sType = "Edit";
                                }
                                else if (iAccess == WSecurity.CSecurity.SecurityAccess.Approve)
                                {
                                    sType = "Release/Close";
                                }
                                else if (iAccess == WSecurity.CSecurity.SecurityAccess.Delete)
                                {
                                    sType = "Remove";
                                }
                            }
                            //if the security level is checking for Workflow
                            if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.WORKFLOW || iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.STYLE)
                            {
                                if (iAccess == WSecurity.CSecurity.SecurityAccess.RaiseChagneRequest)
                                {
                                    sType = "Revise";
                                }
                            }
                            break;
                    }
                }
                //If the type of Security is Stage Related
                else if (IsTypeOfAccess == WSecurity.CSecurity.SecurityAccessType.Stage)
                {
                    // At stage level, only Edit on the release object maps to USR_ACCESS. Edit on
                    // any other object falls to the table lookup in the final else.
                    if (iAccess == WSecurity.CSecurity.SecurityAccess.Edit && iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.RELESE)
                    {
                        sPermission = "USR_ACCESS";
                        sType = "Edit BOM";
                    }
                    else if (iAccess == WSecurity.CSecurity.SecurityAccess.View)
                    {
                        sPermission = "USER_ACCESS_VIEW_DOC";
                    }
                    else if (iAccess == WSecurity.CSecurity.SecurityAccess.AddAttachment)
                    {
                        sPermission = "USER_ACCESS_COMMENT";
                        sType = "Add Attachment";
                    }
                    else if (iAccess == WSecurity.CSecurity.SecurityAccess.AddComments)
                    {
                        sPermission = "USER_ACCESS_COMMENT";
                        sType = "Add Comment";
                    }
                    else if (iAccess == WSecurity.CSecurity.SecurityAccess.ViewSpecter)
                    {
                        // An empty sPermission means there is no stage column to evaluate for
                        // ViewSpecter. The same holds for ViewAttachment below.
                        sPermission = string.Empty;
                    }
                    else if (iAccess == WSecurity.CSecurity.SecurityAccess.CheckOut)
                    {
                        sPermission = "USER_ACCESS_CHECKIN_CHECKOUT";
                        sType = "Check in/Check out/Replace";
                    }
                    else if (iAccess == WSecurity.CSecurity.SecurityAccess.ViewAttachment)
                    {
                        sPermission = string.Empty;
                    }
                    else
                    {
                        sPertmission = string.Empty;
                        sPertmission = WSecurity.CSecurity.CSecurityMsg.SecurityObjectColumns[(int)iAccess, 1];
                        sPermission = sPertmission;
                    }
                }

                // Show Failure Message based on Security Type
                if (sMessage.Length == 0)
                {
                    // The wording depends on the access type. Object access names "this <object>",
                    // Level names the genealogy except on release, Stage names the workflow stage,
                    // and Module names the module.
                    if (IsTypeOfAccess == WSecurity.CSecurity.SecurityAccessType.Object)
                        sMessage = "You do not have " + sType + " permission in this " + sObject + ".";
                    else if (IsTypeOfAccess == WSecurity.CSecurity.SecurityAccessType.Level)
                    {
                        if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.RELESE)
                            sMessage = "You do not have " + sType + " permission in " + sObject + ".";
                        else
                            sMessage = "You do not have " + sType + " permission in this genealogy:";
                    }
                    else if (IsTypeOfAccess == WSecurity.CSecurity.SecurityAccessType.Stage)
                        sMessage = "You do not have security permission to " + sType + " in this workflow stage.";
                    else if (IsTypeOfAccess == WSecurity.CSecurity.SecurityAccessType.Module)
                        sMessage = "You do not have " + sType + " permission in " + sObject + ".";
                }
            }
            finally
            {
                sPertmission = null;
                sObject = null;
                sType = null;
            }
        }
        #endregion SM_ResolveSecurityAccess

        #region SM_ColumnCreationForViewOrEdit - Method to Create Columns for ViewOrEdit in Security Process
        /// <summary>  
        /// To create a permissions based on object and access type for View or Edit secirity
        /// </summary>  
        /// <param name="iObjectType">Object type from Nucleus object enums.</param>
        /// <param name="iObjectAccess">Object security Access from security Access Object Enums.</param>
        /// <param name="iPermission">Object Security Permission - Can be VIEW_WIP|EDIT_WIP|DELETE_WIP|VIEW_TR_REL...</param>
        /// <param name="sRights">Final Rights that will be added / evaluated in the data base.</param>
        /// <param name="sfailureMessage">Returns the failure Message to the User.</param>
        /// <param name="IsTypeOfAccess">type of access from My Enum.</param>
        private void SM_ColumnCreationForViewOrEdit(Shared.NucleusEnumerators.Nucleus_Objects iObjectType, SecurityAccess iObjectAccess, int iPermission, ref string sRights, ref string sfailureMessage, SecurityAccessType IsTypeOfAccess)
        {
            string sObject = string.Empty;
            string sPermission = string.Empty;
            //To get Object Type and Security Rights for the selected Object
            try
            {
                // This uses the same 1-based object enum to 0-based message row offset as
                // SM_ResolveSecurityAccess.
                int iModuleIndex = (int)iObjectType - 1;
                sObject = WSecurity.CSecurity.CSecurityMsg.SecurityModuleRightsMsg[iModuleIndex, (int)CSecurity.CSecurityMsg.EnumSecurityFields.Name];
                // iPermission indexes the rights message table directly. The same number is also
                // matched against the SecurityAccess codes below.
                sPermission = WSecurity.CSecurity.CSecurityMsg.SecurityObjectRightsMsg[iPermission, 1];
                // Form Failure Message
                if (IsTypeOfAccess == WSecurity.CSecurity.SecurityAccessType.Object)
                    sfailureMessage = "You do not have " + sPermission + " permission in this " + sObject + ".";
                else
                    sfailureMessage = "You do not have " + sPermission + " permission in this genealogy:";

                //To craete column for Security Types(View,Edit,Copy,Print,Delete,Add Attachments.)
                if (iObjectAccess == WSecurity.CSecurity.SecurityAccess.View || iObjectAccess == WSecurity.CSecurity.SecurityAccess.ViewAttachment)
                {
                    // For WIP
                    if (iPermission == (int)SecurityAccess.ViewWorkinProgress) // WIP Folder
                    {
                        sRights = "CAN_VIEW_WORK_IN_PROGRESS";

                    }
                    else if (iPermission == (int)SecurityAccess.ViewTransmittalReleased) // Transmittal Released Folder
                    {
                        sRights = "CAN_VIEW_TRANSMITTAL_RELEASED";

                    }
                    else if (iPermission == (int)SecurityAccess.ViewWorkflowCompleted) // Workflow completed Folder
                    {
                        sRights = "CAN_VIEW_WORKFLOW_COMPLETED";

                    }
                    //if the object is for Excess Management - Recall File Security Rights
                    else if (iPermission == (int)SecurityAccess.ViewObsoletedocuments)
                    {
                        sRights = "CAN_HANDLE_OBSELETE";
                    }
                    //if the object is for FM - Resubmit Style Security Rights
                    else if (iPermission == (int)SecurityAccess.HandleObsolete)
                    {
                        sRights = "CAN_HANDLE_OBSELETE";
                    }
                }
                else
                {
                    //For Edit , Add Markups, Add Spector, Check Out , Check
                    if (iObjectAccess == WSecurity.CSecurity.SecurityAccess.Edit || iObjectAccess == WSecurity.CSecurity.SecurityAccess.AddMarkup || iObjectAccess == WSecurity.CSecurity.SecurityAccess.AddSpecter || iObjectAccess == WSecurity.CSecurity.SecurityAccess.CheckOut || iObjectAccess == WSecurity.CSecurity.SecurityAccess.AddSquadCheckComments)
                    {
                        // For WIP
                        if (iPermission == (int)SecurityAccess.EditWorkinProgress)
                        {
                            sRights = "CAN_EDIT_WORK_IN_PROGRESS";

                        }
                        else if (iPermission == (int)SecurityAccess.EditTransmittalReleased)
                        {
                            sRights = "CAN_EDIT_TRANSMITTAL_RELEASED";

                        }
                        else if (iPermission == (int)SecurityAccess.EditWorkflowCompleted)
                        {
                            sRights = "CAN_EDIT_WORKFLOW_COMPLETED";
                        }
                        //if the object is for Tech Pack - Edit Artwork
                        else if (iPermission == (int)SecurityAccess.EditObsoletedocuments)
                        {
                            sRights = "CAN_EDIT_WORKFLOW_COMPLETED";
                        }
                        //if the object is for FM - Resubmit Style Security Rights
                        else if (iPermission == (int)SecurityAccess.HandleObsolete)
                        {
                            sRights = "CAN_HANDLE_OBSELETE";
                        }

                    }
                }
                //For Copy and Copy Attachments
                if (iObjectAccess == WSecurity.CSecurity.SecurityAccess.Copy || iObjectAccess == WSecurity.CSecurity.SecurityAccess.CopyAttachment)
                {
                    if (iPermission == (int)SecurityAccess.CopyWorkinProgress)
                    {
                        sRights = "CAN_COPY_WIP";

                    }
                    else if (iPermission == (int)SecurityAccess.CopyTransReleasedORWFCompleted)
                    {
                        sRights = "CAN_COPY_TRANSREL_WFCOMP";

                    }
                    //if the object is for FM - Resubmit Style Security Rights
                    else if (iPermission == (int)SecurityAccess.HandleObsolete)
                    {
                        sRights = "CAN_HANDLE_OBSELETE";
                    }
                }

                // For Print
                if (iObjectAccess == WSecurity.CSecurity.SecurityAccess.Print)
                {
                    if (iPermission == (int)SecurityAccess.PrintWorkinProgress)
                    {
                        sRights = "CAN_PRINT_WIP";

                    }
                    else if (iPermission == (int)SecurityAccess.PrintTransReleasedORWFCompleted)
                    {
                        sRights = "CAN_PRINT_TRANSREL_WFCOMP";

                    }
                    //if the object is for FM - Resubmit Style Security Rights
                    else if (iPermission == (int)SecurityAccess.HandleObsolete)
                    {
                        sRights = "CAN_HANDLE_OBSELETE";
                    }
                }
                //For Delete
                if (iObjectAccess == WSecurity.CSecurity.SecurityAccess.Delete)
                {
                    // Delete has a single column, code 7, for all folder states.
                    if (iPermission == (int)SecurityAccess.Delete)
                    {
                        sRights = "CAN_DELETE";

                    }
                    //if the object is for FM - Resubmit Style Security Rights
                    else if (iPermission == (int)SecurityAccess.HandleObsolete)
                    {
                        sRights = "CAN_HANDLE_OBSELETE";
                    }
                }
                // For Send Print Request
                if (iObjectAccess == WSecurity.CSecurity.SecurityAccess.SendPrintRequest)
                {
                    if (iPermission == (int)SecurityAccess.SendPrintRequest)
                    {
                        sRights = "CAN_SEND_PRINT_REQUEST";

                    }
                    //if the object is for FM - Resubmit Style Security Rights
                    else if (iPermission == (int)SecurityAccess.HandleObsolete)
                    {
                        sRights = "CAN_HANDLE_OBSELETE";
                    }
                }
                // For Send Scan Request
                if (iObjectAccess == WSecurity.CSecurity.SecurityAccess.SendScanRequest)
                {
                    if (iPermission == (int)SecurityAccess.SendScanRequest)
                    {
                        sRights = "CAN_SEND_SCAN_REQUEST";

                    }
                    //if the object is for FM - Resubmit Style Security Rights
                    else if (iPermission == (int)SecurityAccess.HandleObsolete)
                    {
                        sRights = "CAN_HANDLE_OBSELETE";
                    }
                }
                //For View Spector 
                if (iObjectAccess == WSecurity.CSecurity.SecurityAccess.ViewSpecter)
                {
                    if (iPermission == (int)SecurityAccess.ViewSpecter)
                    {
                        sRights = "CAN_VIEW_SPECTOR";

                    }
                    //if the object is for FM - Resubmit Style Security Rights
                    else if (iPermission == (int)SecurityAccess.HandleObsolete)
                    {
                        sRights = "CAN_HANDLE_OBSELETE";
                    }
                }
                // for Add Attachements
                if (iObjectAccess == WSecurity.CSecurity.SecurityAccess.AddAttachment || iObjectAccess == WSecurity.CSecurity.SecurityAccess.AddComments)
                {
                    if (iPermission == (int)SecurityAccess.AddAttachment)
                    {
                        sRights = "CAN_ADD_ATTACHMENTS";

                    }
                    //if the object is for FM - Resubmit Style Security Rights
                    else if (iPermission == (int)SecurityAccess.HandleObsolete)
                    {
                        sRights = "CAN_HANDLE_OBSELETE";
                    }
                }
            }
            finally
            {
                sObject = null;
                sPermission = null;
            }
        }
        #endregion SM_ColumnCreationForViewOrEdit

        #region SM_CheckSecurity - Method to Check the Security Process
        /// <summary>  
        /// To check security based on the +type of the object and its access by checking DataBase.
        /// </summary>  
        /// <param name="iObjectType">Object type from Nucleus object enums.</param>
        /// <param name="oDsObjectAccess">DataSet is required to get the Object access in Database</param>
        /// <param name="sLoginName">Login Name is the present User login for NucleusNxG</param>
        /// <param name="iObjectAccess">Object security Access from security Access Object Enums.</param>
        /// <param name="iTypeOfSecurity">Type of security from CSecurityMsg.</param>
        private void SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects iObjectType, ref DataSet oDsObjectAccess, string sLoginName, SecurityAccess iObjectAccess, TypeOfSecurity iTypeOfSecurity)
        {
            // DsTempobjectAccess is rebuilt from the selected rows at each stage. Helpers work on
            // that subset and never on the full table.
            DataRow[] DrRow = null;
            DataSet DsTempobjectAccess = new DataSet();
            bool bIsVaultChkedOut = true;
            DataTable dtDataAfterFilter;
            DataTable dtVaultData;
            DataSet DstempVaultChkedOutInfo;
            DataSet DsTempChkedOutInfo;

            try
            {
                // If the security type is for Object type - to check object security
                if (iTypeOfSecurity == TypeOfSecurity.Object)
                {
                    // To get the Object Rights (CAN_VIEW_WIP-CAN_PRINT_WIP..) based on the object type and object access.
                    SM_ObjectSecurity(iObjectType, ref oDsObjectAccess, sLoginName, iObjectAccess);

                    // Filter out for all the Object Permission either 2 or NULL - Rights Need to Check in Database
                    DrRow = oDsObjectAccess.Tables[0].Select("OBJECT_PERMISSION =2OR OBJECT_PERMISSION IS NULL");
                    // call the db to get the security rights if it is not filtered yet
                    if (DrRow.Length == 0) return;

                    // Merging the DataRow array builds a table with the same schema and primary
                    // key. This lets the later Merge back into oDsObjectAccess update rows instead
                    // of appending them.
                    DsTempobjectAccess.Merge(DrRow);
                    DsTempobjectAccess.AcceptChanges();

                    // To check weather the object is linked to any Stage or not
                    SM_IsLinkedToWF(iObjectType, sLoginName, ref DsTempobjectAccess);
                    DrRow = null;

                    // If the object is linked to any Workflow, check weather the object is in active Wf_team or not
                    DrRow = DsTempobjectAccess.Tables[0].Select("WF_TEAM_ID <> 0 AND WF_TEAM_ID IS NOT NULL");
                    if (DrRow != null && DrRow.Length != 0)
                    {
                        DsTempobjectAccess = null;
                        DsTempobjectAccess = new DataSet();
                        DsTempobjectAccess.Merge(DrRow);
                        DsTempobjectAccess.AcceptChanges();

                        // To check weather the User is in active Stage or not
                        WF_IsUserInActiveWFStage(iObjectType, iObjectAccess, ref DsTempobjectAccess, sLoginName);

                        // if the user is in active stage then calling Stage Security
                        DrRow = null;
                        // Stage rights replace object rights only for users in the active stage.
                        // Other linked rows keep their undecided state but still carry the WF
                        // columns added above.
                        DrRow = DsTempobjectAccess.Tables[0].Select("USER_IN_ACTIVE = 1");
                        if (DrRow != null && DrRow.Length != 0)
                        {
                            DsTempobjectAccess = null;
                            DsTempobjectAccess = new DataSet();
                            DsTempobjectAccess.Merge(DrRow);
                            DsTempobjectAccess.AcceptChanges();

                            SM_StageSecurity(iObjectType, ref DsTempobjectAccess, sLoginName, iObjectAccess);

                            // This writes the stage results back, so the re-select below sees them
                            // as decided.
                            oDsObjectAccess.Tables[0].Merge(DsTempobjectAccess.Tables[0]);
                            oDsObjectAccess.AcceptChanges();

                            DsTempobjectAccess = null;
                        }
                        // if the user is not in active stage
                        else
                        {
                            if (DsTempobjectAccess != null && DsTempobjectAccess.Tables.Count > 0 && DsTempobjectAccess.Tables[0].Rows.Count > 0)
                            {
                                oDsObjectAccess.Tables[0].Merge(DsTempobjectAccess.Tables[0]);
                                oDsObjectAccess.AcceptChanges();
                                DsTempobjectAccess = null;
                            }
                        }
                    } //end of WF_TEAM_ID is not null or 0

                    DrRow = null;
                    DsTempobjectAccess = null;

                    // To check the permissions based on Genealogy 
                    DrRow = oDsObjectAccess.Tables[0].Select("OBJECT_PERMISSION =2OR OBJECT_PERMISSION IS NULL");
                    if (DrRow.Length == 0) return; //not to reload again

                    DsTempobjectAccess = new DataSet();
                    DsTempobjectAccess.Merge(DrRow);
                    DsTempobjectAccess.AcceptChanges();

                    // To check weather the Object is linked with any Genealoy
                    SM_IsObjectHavingGenealogy(iObjectType, ref DsTempobjectAccess, sLoginName);

                    DrRow = null;
                    // if the object is linked to any Genealogy
                    DrRow = DsTempobjectAccess.Tables[0].Select("GENO_KEY <> 0 AND GENO_KEY IS NOT NULL");
                    if (DrRow != null && DrRow.Length != 0)
                    {
                        DsTempobjectAccess = null;
                        DsTempobjectAccess = new DataSet();
                        DsTempobjectAccess.Merge(DrRow);
                        DsTempobjectAccess.AcceptChanges();

                        //Check file is checkedout to specific user or not
                        //only for checkout to vault and check-in we should apply this.
                        DsTempChkedOutInfo = new DataSet();
                        // The checkout state is consulted only for file checkout or edit on
                        // workflow rows where the user is not in the active stage. Active-stage
                        // rows were already decided by stage security.
                        if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.FILE)
                        {
                            if (iObjectAccess == WSecurity.CSecurity.SecurityAccess.CheckOut || iObjectAccess == WSecurity.CSecurity.SecurityAccess.Edit)
                            {
                                dtVaultData = new DataTable();
                                dtDataAfterFilter = new DataTable();
                                DstempVaultChkedOutInfo = new DataSet();

                                // If it is Workflow change only don't go here
                                DsTempobjectAccess.Tables[0].DefaultView.RowFilter = "WF_TEAM_ID <> 0 AND WF_TEAM_ID IS NOT NULL";
                                dtVaultData = DsTempobjectAccess.Tables[0].DefaultView.ToTable();
                                if (dtVaultData != null && dtVaultData.Rows.Count > 0)
                                {
                                    // If it is in Active Stage don't goto here
                                    dtVaultData.DefaultView.RowFilter = "ISNULL(USER_IN_ACTIVE,0) <> 1";
                                    dtDataAfterFilter = dtVaultData.DefaultView.ToTable();
                                    if (dtDataAfterFilter != null && dtDataAfterFilter.Rows.Count > 0)
                                    {
                                        // dtDataAfterFilter comes from DefaultView.ToTable and has
                                        // no parent DataSet, so it can be added here.
                                        DstempVaultChkedOutInfo.Tables.Add(dtDataAfterFilter);
                                        SM_CheckEnableFileEdit(ref DstempVaultChkedOutInfo, iObjectType, ref bIsVaultChkedOut);
                                        DsTempobjectAccess.Tables[0].Merge(DstempVaultChkedOutInfo.Tables[0]);
                                        DsTempobjectAccess.AcceptChanges();

                                        oDsObjectAccess.Tables[0].Merge(DsTempobjectAccess.Tables[0]);
                                        oDsObjectAccess.AcceptChanges();

                                        DsTempobjectAccess = null;
                                        DsTempobjectAccess = new DataSet();

                                        // get the Remaining records from Data set where permission is 2 and Null
                                        DrRow = null;
                                        DrRow = oDsObjectAccess.Tables[0].Select("OBJECT_PERMISSION =2OR OBJECT_PERMISSION IS NULL");
                                        // Returning here skips genealogy and module checks
                                        // entirely, which is correct only because no rows are left
                                        // undecided.
                                        if (DrRow.Length == 0) return;

                                        DsTempobjectAccess = new DataSet();
                                        DsTempobjectAccess.Merge(DrRow);
                                        DsTempobjectAccess.AcceptChanges();
                                    }
                                }
                            }

                        }

                        // To get Genealogy Rights
                        SM_GenealogySecurity(iObjectType, ref DsTempobjectAccess, sLoginName, iObjectAccess);

                        oDsObjectAccess.Tables[0].Merge(DsTempobjectAccess.Tables[0]);
                        oDsObjectAccess.AcceptChanges();
                        DsTempobjectAccess = null;

                        DsTempobjectAccess = new DataSet();
                        // Secured genealogy only restricts viewing. Other accesses stop after
                        // ordinary genealogy rights.
                        if (iObjectAccess == WSecurity.CSecurity.SecurityAccess.View)
                        {
                            DrRow = null;
                            // To get the Genealogies for Secured Genealogy - Only for view
                            DrRow = oDsObjectAccess.Tables[0].Select("GENO_KEY <> 0 AND GENO_KEY IS NOT NULL AND OBJECT_PERMISSION <> 1");
                            if (DrRow != null && DrRow.Length != 0)
                            {
                                DsTempobjectAccess = null;
                                DsTempobjectAccess = new DataSet();
                                DsTempobjectAccess.Merge(DrRow);
                                DsTempobjectAccess.AcceptChanges();

                                // To check weather the genealogy is Secured Genealogy 
                                SM_CheckSecuredGenealogySecurity(iObjectType, ref DsTempobjectAccess, sLoginName, iObjectAccess);

                                // get only the genealogies that have secure genealogy and in workflow stage
                                DrRow = null;
                                // A secured genealogy limits visibility only while a workflow run
                                // exists. Then only active resources of that run may view it.
                                DrRow = DsTempobjectAccess.Tables[0].Select("SECURE_GENO = 1 AND WF_RUN_ID <> 0 AND WF_RUN_ID IS NOT NULL");
                                if (DrRow != null && DrRow.Length != 0)
                                {
                                    DsTempobjectAccess = null;
                                    DsTempobjectAccess = new DataSet();
                                    DsTempobjectAccess.Merge(DrRow);
                                    DsTempobjectAccess.AcceptChanges();

                                    // Call to check weather the user is in active resource
                                    WF_IsUserInActiveWFResource(iObjectType, ref DsTempobjectAccess, sLoginName);

                                    oDsObjectAccess.Tables[0].Merge(DsTempobjectAccess.Tables[0]);
                                    oDsObjectAccess.AcceptChanges();

                                    DsTempobjectAccess = null;
                                    DsTempobjectAccess = new DataSet();
                                }
                            }
                        }
                    }

                    DrRow = null;
                    //To get the remaining object permission from Database for project based Module only.
                    DrRow = oDsObjectAccess.Tables[0].Select("ISNULL(GENO_KEY,0) = 0  AND OBJECT_PERMISSION = 2");
                    if (DrRow != null && DrRow.Length != 0)
                    {
                        DsTempobjectAccess = null;
                        DsTempobjectAccess = new DataSet();
                        DsTempobjectAccess.Merge(DrRow);
                        DsTempobjectAccess.AcceptChanges();

                        SM_ModuleSecurity(iObjectType, ref DsTempobjectAccess, sLoginName, iObjectAccess);

                        oDsObjectAccess.Tables[0].Merge(DsTempobjectAccess.Tables[0]);
                        oDsObjectAccess.AcceptChanges();

                        DsTempobjectAccess = null;
                        DsTempobjectAccess = new DataSet();
                    }
                }
                //To get the security for genealogy Related objects only...
                else if (iTypeOfSecurity == TypeOfSecurity.Level)
                {
                    // to get the genealogy Rights
                    SM_GenealogySecurity(iObjectType, ref oDsObjectAccess, sLoginName, iObjectAccess);
                    oDsObjectAccess.AcceptChanges();
                }
                //To get the Stage Rights for the user
                else if (iTypeOfSecurity == TypeOfSecurity.Stage)
                {
                    //To check weather the object is linked to any Stage or not
                    SM_IsLinkedToWF(iObjectType, sLoginName, ref oDsObjectAccess);

                    //if the object is linked with WF, check the user is in Active stage or not
                    DrRow = null;
                    DrRow = oDsObjectAccess.Tables[0].Select("WF_TEAM_ID <> 0 AND WF_TEAM_ID IS NOT NULL");
                    if (DrRow != null && DrRow.Length != 0)
                    {
                        DsTempobjectAccess = null;
                        DsTempobjectAccess = new DataSet();
                        DsTempobjectAccess.Merge(DrRow);
                        DsTempobjectAccess.AcceptChanges();

                        WF_IsUserInActiveWFStage(iObjectType, iObjectAccess, ref DsTempobjectAccess, sLoginName);

                        DrRow = null;
                        // For stage checks, rows with a workflow team but no active-stage user are
                        // refused outright. Rows without a workflow are left as they are.
                        DrRow = DsTempobjectAccess.Tables[0].Select("USER_IN_ACTIVE = 0");
                        // DrRow comes from Select, which never returns null, so only the length is
                        // tested.
                        if (DrRow.Length != 0)
                        {
                            for (int i = 0; i < DrRow.Length; i++)
                            {
                                // The loop edits rows inside DsTempobjectAccess, not
                                // oDsObjectAccess. They are merged back after the loop.
                                DrRow[i]["OBJECT_PERMISSION"] = 0;
                                DrRow[i]["SEC_MESSAGE"] = "You are not a active stage user.You can not add object.";
                            }
                            oDsObjectAccess.Tables[0].Merge(DsTempobjectAccess.Tables[0]);
                        }
                    }
                    oDsObjectAccess.AcceptChanges();
                }
                else if (iTypeOfSecurity == TypeOfSecurity.StageSecurity)
                {
                    //To check weather the object is linked to any Stage or not
                    SM_IsLinkedToWF(iObjectType, sLoginName, ref oDsObjectAccess);

                    DrRow = null;
                    // StageSecurity differs from Stage in that objects with no workflow are
                    // refused with their own message instead of being left alone.
                    DrRow = oDsObjectAccess.Tables[0].Select("WF_TEAM_ID = 0 OR WF_TEAM_ID IS NULL");
                    if (DrRow != null && DrRow.Length != 0)
                    {
                        for (int i = 0; i < DrRow.Length; i++)
                        {
                            DrRow[i]["OBJECT_PERMISSION"] = 0;
                            DrRow[i]["SEC_MESSAGE"] = "Current object havn't a work flow. you can not check stage permission for this object.";
                        }
                    }

                    //if the object is linked with WF, check the user is in Active stage or not
                    DrRow = null;
                    DrRow = oDsObjectAccess.Tables[0].Select("WF_TEAM_ID <> 0 AND WF_TEAM_ID IS NOT NULL");
                    if (DrRow != null && DrRow.Length != 0)
                    {
                        DsTempobjectAccess = null;
                        DsTempobjectAccess = new DataSet();
                        DsTempobjectAccess.Merge(DrRow);
                        DsTempobjectAccess.AcceptChanges();

                        WF_IsUserInActiveWFStage(iObjectType, iObjectAccess, ref DsTempobjectAccess, sLoginName);

                        DrRow = null;
                        DrRow = DsTempobjectAccess.Tables[0].Select("USER_IN_ACTIVE = 0");
                        if (DrRow != null && DrRow.Length != 0)
                        {
                            for (int i = 0; i < DrRow.Length; i++)
                            {
                                DrRow[i]["OBJECT_PERMISSION"] = 0;
                                DrRow[i]["SEC_MESSAGE"] = "You are not a active stage user.You can not check stage permission.";
                            }
                            oDsObjectAccess.Tables[0].Merge(DsTempobjectAccess.Tables[0]);
                        }

                        DrRow = null;
                        DrRow = DsTempobjectAccess.Tables[0].Select("USER_IN_ACTIVE = 1");
                        if (DrRow != null && DrRow.Length != 0)
                        {
                            DsTempobjectAccess = null;
                            DsTempobjectAccess = new DataSet();
                            DsTempobjectAccess.Merge(DrRow);
                            DsTempobjectAccess.AcceptChanges();

                            // Only active-stage rows reach stage rights. Refusals set above were
                            // already merged back.
                            SM_StageSecurity(iObjectType, ref DsTempobjectAccess, sLoginName, iObjectAccess); 
                            
                            oDsObjectAccess.Tables[0].Merge(DsTempobjectAccess.Tables[0]);
                            oDsObjectAccess.AcceptChanges();

                            DsTempobjectAccess = null;
                        }
                    }
                    oDsObjectAccess.AcceptChanges();
                }
            }
            finally
            {
                DrRow = null;
                DsTempobjectAccess = null;
                dtVaultData = null;
                dtDataAfterFilter = null;
                DstempVaultChkedOutInfo = null;
                DsTempChkedOutInfo = null;

            }
        }
        #endregion SM_CheckSecurity

        #region ViewResourcesUserSecurity - Methods to check the user has permission to view works from Release/Files Module
        /// <summary>
        /// This builds a join to ORDER_VIEW_RESOURCES and an OR clause for the caller's WHERE. The
        /// user then also sees orders where they are an assigned view resource, or every user's
        /// orders when the order has ORDER_VIEW_ALL_RESOURCES = 1.
        /// </summary>
        public void ProjectViewResourcesSecurity(ref string sJoin, ref string sQuery, string sJoinType, string sLoginName, string sAlias, int iOrder_ID, string sOrder_Name, string sAllUserAlias)
        {
            string[] sSqlQuery = new string[1];
            DataSet dsResult = new DataSet();
            string sErr = string.Empty;
            string sAllResourcesClause = string.Empty;

            try
            {

                // An empty order name makes the lookup go by numeric id. Otherwise the order
                // number wins and iOrder_ID is ignored.
                if (sOrder_Name.Length < 1)
                {
                    sSqlQuery[0] = " *,SELECT ORDER_VIEW_ALL_RESOURCES  FROM ORDER_MASTER WHERE ORDER_ID=" + iOrder_ID.ToString();
                }
                else
                {
                    // Single quotes are doubled so the name stays inside the N'' literal. N keeps
                    // Unicode order numbers intact.
                    sSqlQuery[0] = " *,SELECT ORDER_VIEW_ALL_RESOURCES  FROM ORDER_MASTER WHERE ORDER_NO= N'" + sOrder_Name.Replace("'", "''") + "'";
                }

                // If the lookup fails or returns no row, the all-resources clause is left empty
                // and only the assigned-resource condition is applied.
                if (oTools.GetData(oTools.Native, sSqlQuery, ref dsResult, ref sErr) == 1)
                {
                    if (dsResult != null && dsResult.Tables.Count > 0 && dsResult.Tables[0].Rows.Count > 0)
                    {
                        if (dsResult.Tables[0].Rows[0]["ORDER_VIEW_ALL_RESOURCES"].ToString().Equals("1"))
                        {
                            // This compares a caller-supplied column alias against every login, so
                            // it matches any row whose value is a known user.
                            sAllResourcesClause = " OR " + sAllUserAlias + " IN (SELECT LOGIN_NAME FROM USER_MSTR)";
                        }
                    }
                }
                sJoin = " " + sJoinType + " ORDER_VIEW_RESOURCES ON ORDER_VIEW_RESOURCES.ORDER_ID= " + sAlias + ".ORDER_ID ";
                // A null login name becomes an empty literal instead of throwing. The clause
                // starts with OR, so the caller must already have an open condition to attach it
                // to.
                sQuery = " OR ORDER_VIEW_RESOURCES.LOGIN_NAME= N'" + (sLoginName ?? string.Empty).Replace("'", "''") + "' " + sAllResourcesClause + "";
            }
            finally
            {
            }
        }
        public void ProjectViewResourcesSecurity(ref string sJoin, ref string sQuery, string sJoinType, string sLoginName, string sAlias)
        {
            try
            {
                string sCondtion = string.Empty;

                // Only these aliases are known to name ORDER_MASTER, which carries the
                // all-resources flag. Any other alias gets the assigned-resource condition only.
                if (sAlias.Equals("OM") || sAlias.Equals("ORD") || sAlias.Equals("ORDER_MASTER"))
                {
                    sCondtion = " OR " + sAlias + ".ORDER_VIEW_ALL_RESOURCES =1";
                }
                sJoin = " " + sJoinType + " ORDER_VIEW_RESOURCES ON ORDER_VIEW_RESOURCES.ORDER_ID= " + sAlias + ".ORDER_ID ";
                // The login is escaped the same way as in the overload above. sAlias and sJoinType
                // are inserted as given.
                sQuery = " OR ORDER_VIEW_RESOURCES.LOGIN_NAME=N'" + (sLoginName ?? string.Empty).Replace("'", "''") + "'" + sCondtion + "";
            }
            finally
            {
            }
        }
        #endregion ViewResourcesUserSecurity
    }
}
