/*
 * Checks whether the session's login may perform one access on each object listed in a caller's
 * DataSet, and writes a verdict for each object back into that same DataSet. SM_CheckSecurity
 * filters first by oTools.DBTransactionExists and by object type. It then gets an empty request
 * schema from a Nucleus_GateWay.cSecurity gateway and fills its INPUT_MAIN table with one row per
 * caller row, turning the generic SecurityAccess value into the object type's own Security enum.
 * The whole batch goes to the gateway in one CheckSecurity call. The result columns are renamed to
 * the caller's names and merged onto the caller's rows by OBJECT_ID, and a select for
 * OBJECT_PERMISSION other than 1 decides the returned bool.
 */
using System;
using System.Data;

namespace WSecurity
{
    public partial class CSecurity
    {
        /// <summary>
        /// The DataSet passed by ref is changed in place, and its first table is the one that is
        /// read and written. It needs an OBJECT_ID column. The invalid-access paths write
        /// OBJECT_PERMISSION and SEC_MESSAGE straight into row 0, so those columns must already
        /// exist there; otherwise the write throws and the catch returns false. On the path that
        /// reaches the gateway, each caller row ends up with the verdict for its own OBJECT_ID. The
        /// return value answers for the whole batch, so one denied object makes the call return
        /// false.
        /// </summary>
        public bool SM_CheckSecurity(Shared.NucleusEnumerators.Nucleus_Objects iObjectType, ref DataSet oDsObjectAccess, string sLoginName, SecurityAccess iObjectAccess)
        {
            // Holds the caller rows still without permission 1 after the merge. A single such row
            // is enough to make the method return false.
            DataRow[] oDrSecurityAccessEditOut;
            // Single-column key array, built once for the caller's table and again for the merged
            // copy. Both keys must be OBJECT_ID so that Merge pairs each result with the caller
            // row it came from.
            DataColumn[] oCols;
            // GetSchemaCheckSecurity fills this on failure, and it then becomes the message of the
            // thrown exception, which the catch passes to oTools.ErrorLog.
            string sErrorMessage = string.Empty;

            // Failures below end in the catch, which logs them and returns false. These include
            // the thrown schema error and DataTable exceptions such as a missing column or a
            // duplicate or null OBJECT_ID when the key is set.
            try
            {
                // The gateway is asked only when oTools does not report DBTransactionExists equal
                // to 1 and the object type is in this list. Anything else goes to the else branch,
                // which returns true without building a request. A new object type must be added
                // both here and as a block below; if it is left out of this list, its block is
                // never reached and every access for that type returns true.
                if ((oTools.DBTransactionExists != 1) && ((iObjectType==Shared.NucleusEnumerators.Nucleus_Objects.DOCUMENT) ||
                (iObjectType==Shared.NucleusEnumerators.Nucleus_Objects.TRANSMITTAL) ||
                (iObjectType==Shared.NucleusEnumerators.Nucleus_Objects.SUBMITTAL) ||
                (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.WBS) || (iObjectType==Shared.NucleusEnumerators.Nucleus_Objects.TASK) ||
                (iObjectType==Shared.NucleusEnumerators.Nucleus_Objects.WORKFLOW) || (iObjectType==Shared.NucleusEnumerators.Nucleus_Objects.PROJECT) ||
                (iObjectType==Shared.NucleusEnumerators.Nucleus_Objects.CR) || (iObjectType==Shared.NucleusEnumerators.Nucleus_Objects.CN) ||
                (iObjectType==Shared.NucleusEnumerators.Nucleus_Objects.PART) || (iObjectType==Shared.NucleusEnumerators.Nucleus_Objects.PRODUCT_STRUCTURE) ||
                (iObjectType==Shared.NucleusEnumerators.Nucleus_Objects.MASTERS) || (iObjectType==Shared.NucleusEnumerators.Nucleus_Objects.MINUTES_OF_MEET) ||
                 iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.TIMESHEET || iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.REPORTS ||
                 iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.PERSONAL || iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.DASHBOARD ||
                 iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.CERTIFICATION_BREAKDOWNSTRUCTURE ||
                 iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.FACTORYORDER || iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.USERS || (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.IDEATION && (iObjectType != Shared.NucleusEnumerators.Nucleus_Objects.DOCUMENT || (iObjectAccess != SecurityAccess.Assign_Reassign_Resourse && iObjectAccess != SecurityAccess.ViewAttachment)))))
                {
                    // A null dataset, or one without tables, has no rows to check, so it is
                    // refused before the gateway is contacted. A first table with zero rows gets
                    // past this test. It adds no request rows below and, unless the request
                    // dataset's first table already holds rows, ends at the final return false.
                    if (oDsObjectAccess == null || oDsObjectAccess.Tables.Count < 1 || oDsObjectAccess.Tables[0].Rows.Count < 0)
                    {
                        return false;
                    }
                    // The request dataset starts as null. GetSchemaCheckSecurity replaces it,
                    // through its ref parameter, with the gateway's schema, whose INPUT_MAIN table
                    // receives one row per caller row.
                    DataSet oDsObjectInputForSecurity = null;
                    // Reused for every request row. NewRow gives a row with INPUT_MAIN's columns,
                    // but the row belongs to the table only after Rows.Add.
                    DataRow oDrObjectInputForSecurity = null;
                    // The gateway is built over this class's oTools passed by ref. The same oTools
                    // supplies LOGIN_NAME for each request row and ErrorLog in the catch.
                    Nucleus_GateWay.cSecurity oSecurity = new Nucleus_GateWay.cSecurity(ref oTools);
                    // Starts at FAIL so that only an OK actually returned by the gateway counts as
                    // success.
                    Shared.NucleusEnumerators.ReturnCode_Nucleus returnCode_Nucleus = Shared.NucleusEnumerators.ReturnCode_Nucleus.FAIL;
                    // The schema is fetched before the type blocks run. A schema failure therefore
                    // aborts the call even when the access is one the type's switch would reject
                    // anyway.
                    returnCode_Nucleus = oSecurity.GetSchemaCheckSecurity(ref oDsObjectInputForSecurity, ref sErrorMessage);
                    // Any result other than OK stops the check here, before any request row is
                    // written.
                    if (returnCode_Nucleus != Shared.NucleusEnumerators.ReturnCode_Nucleus.OK)
                    {
                        // Throwing instead of returning sends the gateway's message through the
                        // catch into oTools.ErrorLog, and the method still returns false.
                        throw new Exception(sErrorMessage);
                    }
                    // Documents accept the widest set of accesses in this method. Several accesses
                    // share one document right, so the gateway cannot tell them apart. Accesses
                    // with no case here, such as ViewAttachment or Assign_Reassign_Resourse, reach
                    // the default and are refused.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.DOCUMENT)
                    {
                        // Only a starting value. Every case below overwrites it before the request
                        // row is built, and the default returns before it is read.
                        Shared.NucleusEnumerators.Document.Security iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.CREATE;
                        // Builds one request row per caller row, in table order, so request row n
                        // stands for caller row n-1 until the merge pairs them by OBJECT_ID
                        // instead.
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            // iObjectAccess does not change inside the loop, so each pass picks
                            // the same right. An access this switch does not list is caught on the
                            // first pass, at iCurr 0, before any request row exists.
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.CREATE;
                                    break;
                                case SecurityAccess.Edit:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.EDIT;
                                    break;

                                // Editing a work-in-progress document is checked as plain EDIT.
                                // The request row carries no document state, only the right.
                                case SecurityAccess.EditWorkinProgress:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.EDIT;
                                    break;

                                // An edit after transmittal release is also sent as EDIT, the same
                                // value as Edit and EditWorkinProgress.
                                case SecurityAccess.EditTransmittalReleased:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.EDIT;
                                    break;

                                // An edit after a completed workflow joins the other edit variants
                                // as EDIT.
                                case SecurityAccess.EditWorkflowCompleted:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.EDIT;
                                    break;

                                // Cancelling someone else's checkout has its own right,
                                // CANCELOTHERSCHECKOUT, separate from CheckOut further down.
                                case SecurityAccess.CancelOthersCheckout:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.CANCELOTHERSCHECKOUT;
                                    break;

                                case SecurityAccess.Copy:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.COPY;
                                    break;
                                case SecurityAccess.Delete:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.DELETE;
                                    break;

                                // The view variants for work in progress, transmittal release and
                                // completed workflow all send VIEW. Later on, View,
                                // ViewObsoletedocuments and ViewOldRevisions send VIEW too.
                                case SecurityAccess.ViewWorkinProgress:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.VIEW;
                                    break;

                                case SecurityAccess.ViewTransmittalReleased:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.VIEW;
                                    break;

                                case SecurityAccess.ViewWorkflowCompleted:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.VIEW;
                                    break;
                                // ViewSpecter has its own right, VIEW_SPECTER, and is not folded
                                // into VIEW.
                                case SecurityAccess.ViewSpecter:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.VIEW_SPECTER;
                                    break;
                                // HandleOldRevisions maps to OLDREVISIONS, while ViewOldRevisions
                                // below maps only to VIEW. Handling old revisions and viewing them
                                // are therefore checked against different rights.
                                case SecurityAccess.HandleOldRevisions:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.OLDREVISIONS;
                                    break;
                                case SecurityAccess.Release:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.RELEASE;
                                    break;
                                case SecurityAccess.RaiseChagneRequest:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.RAISECRREQUEST;
                                    break;
                                case SecurityAccess.ApproveChagneRequest:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.APPROVECRREQUEST;
                                    break;

                                // BypassWorkflow on a document sends the document's own
                                // BYPASSWORKFLOW member. Parts, product structures, workflows and
                                // change requests map the same access into their own enums.
                                case SecurityAccess.BypassWorkflow:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.BYPASSWORKFLOW;
                                    break;

                                case SecurityAccess.ReDirect:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.REDIRECT;
                                    break;
                                // Scan and print requests each have separate rights to send,
                                // approve and handle them, six document rights in all.
                                case SecurityAccess.SendScanRequest:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.SENDSCANREQUEST;
                                    break;
                                // ApproveScanRequest sends ALLOWSCANREQUEST, and
                                // ApprovePrintRequest below sends ALLOWPRINTREQUEST. The access
                                // and the right use different names for the same step.
                                case SecurityAccess.ApproveScanRequest:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.ALLOWSCANREQUEST;
                                    break;
                                case SecurityAccess.SendPrintRequest:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.SENDPRINTREQUEST;
                                    break;
                                case SecurityAccess.ApprovePrintRequest:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.ALLOWPRINTREQUEST;
                                    break;
                                case SecurityAccess.HandlePrintRequest:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.HANDLEPRINTREQUEST;
                                    break;
                                case SecurityAccess.HandleScanRequest:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.HANDLESCANREQUEST;
                                    break;
                                // Adding an attachment is checked here. ViewAttachment has no
                                // case, so for a document it goes to the default.
                                case SecurityAccess.AddAttachment:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.ADDATTACHMENT;
                                    break;
                                case SecurityAccess.UpdateApprovalStatusCode:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.UPDATE_APPROVALSTATUSCODE;
                                    break;
                                case SecurityAccess.ReassignResource:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.REASSIGNRESOURCE;
                                    break;
                                case SecurityAccess.ConvertToPDF:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.CONVERT2PDF;
                                    break;
                                // Obsolete sends OBSOLETE, which is a different right from
                                // HANDLE_OBSOLETE further down.
                                case SecurityAccess.Obsolete:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.OBSOLETE;
                                    break;
                                case SecurityAccess.Revoke:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.REVOKE;
                                    break;
                                case SecurityAccess.Print:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.PRINT;
                                    break;
                                case SecurityAccess.View:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.VIEW;
                                    break;

                                // Squad-check comments have their own right, kept apart from
                                // ADD_COMMENTS.
                                case SecurityAccess.AddSquadCheckComments:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.ADD_SQUADCHECK_COMMENTS;
                                    break;

                                case SecurityAccess.AddComments:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.ADD_COMMENTS;
                                    break;

                                case SecurityAccess.AddSpecter:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.ADD_SPECTER;
                                    break;

                                // AddMarkup is checked with the same ADD_COMMENTS right as
                                // AddComments, so a user allowed one is allowed the other.
                                case SecurityAccess.AddMarkup:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.ADD_COMMENTS;
                                    break;

                                case SecurityAccess.CheckOut:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.CHECK_OUT;
                                    break;
                                // Editing an obsolete document is checked as plain EDIT, the same
                                // right as any other edit.
                                case SecurityAccess.EditObsoletedocuments:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.EDIT;
                                    break;

                                case SecurityAccess.ViewObsoletedocuments:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.VIEW;
                                    break;

                                // HandleObsolete sends HANDLE_OBSOLETE, distinct from OBSOLETE
                                // above and from the EDIT and VIEW used for obsolete documents.
                                case SecurityAccess.HandleObsolete:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.HANDLE_OBSOLETE;
                                    break;

                                // For documents, viewing old revisions needs only VIEW. Parts send
                                // the dedicated VIEWOLDREVS for the same access.
                                case SecurityAccess.ViewOldRevisions:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.VIEW;
                                    break;
                                case SecurityAccess.ManageSecurity:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.MANAGE_SECURITY;  
                                    break;
                                case SecurityAccess.CanStamp:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.CANSTAMP;
                                    break;
                                case SecurityAccess.AssignWorkflow:
                                    iDocumentSecurity = Shared.NucleusEnumerators.Document.Security.ASSIGN_WORKFLOW;
                                    break;
                                // Only row iCurr, which is row 0 here, is marked as denied with
                                // the message. Any other caller rows keep their values.
                                // AcceptChanges commits these edits on the caller's dataset, so
                                // RowState no longer shows them as modified, and false is returned
                                // before the gateway is called.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }
 
                            // NewRow takes INPUT_MAIN's column layout. Every field written below
                            // must name a column of that schema, or the assignment throws and the
                            // catch returns false.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            // PROCESS_ID is one-based. Caller row 0 becomes process 1, and row 4
                            // becomes process 5.
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.DOCUMENT;
                            // OBJECT_ID is copied from the caller's row. It is the value the merge
                            // later uses to put the verdict back on that same row.
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            // The gateway receives the document enum value cast to int. It reads
                            // SECURITY_TYPE together with OBJECT_TYPE, because the same integer
                            // names different rights in different object enums.
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iDocumentSecurity;
                            // Every request row in a batch carries the same login, taken from
                            // oTools when the row is built.
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            // Rows added here are the ones CheckSecurity evaluates. Its
                            // SECURITY_ACCESS and ERROR_MESSAGE answers are read back from this
                            // table after the call.
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // Transmittals accept only Create, Edit, Delete and Complete. View, Submit or
                    // any other access reaches the default and is refused.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.TRANSMITTAL)
                    {
                        // Only a starting value. The switch replaces it, or the default returns
                        // before it is used.
                        Shared.NucleusEnumerators.Transmittal.Security iTransmittalSecurity = Shared.NucleusEnumerators.Transmittal.Security.CREATE;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            // The access is the same on every pass, so all the transmittal rows in
                            // one call ask for the same right.
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iTransmittalSecurity = Shared.NucleusEnumerators.Transmittal.Security.CREATE;
                                    break;
                                case SecurityAccess.Edit:
                                    iTransmittalSecurity = Shared.NucleusEnumerators.Transmittal.Security.EDIT;
                                    break;
                                case SecurityAccess.Delete:
                                    iTransmittalSecurity = Shared.NucleusEnumerators.Transmittal.Security.DELETE;
                                    break;
                                case SecurityAccess.Complete:
                                    iTransmittalSecurity = Shared.NucleusEnumerators.Transmittal.Security.COMPLETE;
                                    break;
                                // A refused transmittal access marks only the first caller row as
                                // denied. The method then returns false without contacting the
                                // gateway.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // The transmittal request row differs from the document one only in
                            // OBJECT_TYPE and in the enum cast into SECURITY_TYPE.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.TRANSMITTAL;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iTransmittalSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    else if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.SUBMITTAL)
                    {
                        // Starting value, overwritten by the switch or never used.
                        Shared.NucleusEnumerators.Submittal.Security iSubmittalSecurity = Shared.NucleusEnumerators.Submittal.Security.CREATE;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iSubmittalSecurity = Shared.NucleusEnumerators.Submittal.Security.CREATE;
                                    break;
                                case SecurityAccess.Edit:
                                    iSubmittalSecurity = Shared.NucleusEnumerators.Submittal.Security.EDIT;
                                    break;
                                case SecurityAccess.Delete:
                                    iSubmittalSecurity = Shared.NucleusEnumerators.Submittal.Security.DELETE;
                                    break;
                                case SecurityAccess.Complete:
                                    iSubmittalSecurity = Shared.NucleusEnumerators.Submittal.Security.COMPLETE;
                                    break;
                                // Submit occurs only in the submittal switch in this method. For
                                // any other object type it falls to that type's default.
                                case SecurityAccess.Submit:
                                    iSubmittalSecurity = Shared.NucleusEnumerators.Submittal.Security.SUBMIT;
                                    break;
                                case SecurityAccess.View:
                                    iSubmittalSecurity = Shared.NucleusEnumerators.Submittal.Security.VIEW;
                                    break;
                                // A submittal access outside the six cases ends here: row 0 is
                                // marked with permission 0 and the message, and the call returns
                                // false.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // PROCESS_ID again counts from 1 over the caller's rows. For three
                            // submittals the rows are numbered 1, 2 and 3.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.SUBMITTAL;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iSubmittalSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // Work breakdown structure checks accept Create, Edit, Delete, Approve and
                    // ReDirect. There is no View case, so a view check for this type is refused at
                    // the default.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.WBS)
                    {
                        Shared.NucleusEnumerators.WorkbreakdownStructure.Security iWbsSecurity = Shared.NucleusEnumerators.WorkbreakdownStructure.Security.CREATE;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iWbsSecurity = Shared.NucleusEnumerators.WorkbreakdownStructure.Security.CREATE;
                                    break;
                                case SecurityAccess.Edit:
                                    iWbsSecurity = Shared.NucleusEnumerators.WorkbreakdownStructure.Security.EDIT;
                                    break;
                                case SecurityAccess.Delete:
                                    iWbsSecurity = Shared.NucleusEnumerators.WorkbreakdownStructure.Security.DELETE;
                                    break;
                                case SecurityAccess.Approve:
                                    iWbsSecurity = Shared.NucleusEnumerators.WorkbreakdownStructure.Security.APPROVE;
                                    break;
                                // ReDirect here maps into the WorkbreakdownStructure enum. It is a
                                // different member from the REDIRECT that documents, change
                                // requests and product structures send for the same access.
                                case SecurityAccess.ReDirect:
                                    iWbsSecurity = Shared.NucleusEnumerators.WorkbreakdownStructure.Security.REDIRECT;
                                    break;
                                // Any other access for this type marks row 0 as denied and returns
                                // before the gateway call.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // The request row carries OBJECT_TYPE WBS, so the gateway reads
                            // SECURITY_TYPE against work breakdown rights.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.WBS;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iWbsSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // Tasks accept Create, Edit, Copy, Delete, View, RaiseChagneRequest,
                    // ReassignResource, ManageSecurity and the three related-file accesses. Among
                    // the blocks with a switch, this is the only one that handles related files.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.TASK)
                    {
                        Shared.NucleusEnumerators.Task.Security iTaskSecurity = Shared.NucleusEnumerators.Task.Security.CREATE;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iTaskSecurity = Shared.NucleusEnumerators.Task.Security.CREATE;
                                    break;
                                case SecurityAccess.Edit:
                                    iTaskSecurity = Shared.NucleusEnumerators.Task.Security.EDIT;
                                    break;
                                case SecurityAccess.Copy:
                                    iTaskSecurity = Shared.NucleusEnumerators.Task.Security.COPY;
                                    break;
                                case SecurityAccess.Delete:
                                    iTaskSecurity = Shared.NucleusEnumerators.Task.Security.DELETE;
                                    break;
                                case SecurityAccess.View:
                                    iTaskSecurity = Shared.NucleusEnumerators.Task.Security.VIEW;
                                    break;
                                case SecurityAccess.RaiseChagneRequest:
                                    iTaskSecurity = Shared.NucleusEnumerators.Task.Security.RAISECRREQUEST;
                                    break;
                                case SecurityAccess.ReassignResource:
                                    iTaskSecurity = Shared.NucleusEnumerators.Task.Security.REASSIGNRESOURCE;
                                    break;
                                case SecurityAccess.ManageSecurity:
                                    iTaskSecurity = Shared.NucleusEnumerators.Task.Security.MANAGE_SECURITY;
                                    break;
                                // AddRelatedFiles, ViewRelatedFiles and ReplaceRemoveRelatedFile
                                // exist only for tasks in this method. For any other type they
                                // reach the default.
                                case SecurityAccess.AddRelatedFiles:
                                    iTaskSecurity = Shared.NucleusEnumerators.Task.Security.ADD_RELATEDFILES;
                                    break;
                                case SecurityAccess.ViewRelatedFiles:
                                    iTaskSecurity = Shared.NucleusEnumerators.Task.Security.VIEW_RELATEDFILES;
                                    break;
                                case SecurityAccess.ReplaceRemoveRelatedFile:
                                    iTaskSecurity = Shared.NucleusEnumerators.Task.Security.REPLACE_REMOVE_RELATEDFILES;
                                    break;
                                // Accesses outside the task list, for example Approve, end here
                                // with row 0 denied and false returned.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // Task request rows follow the same layout as the others, with
                            // OBJECT_TYPE TASK and the Task.Security value as SECURITY_TYPE.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.TASK;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iTaskSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // Workflow checks accept Create, Edit, Delete, Approve, Regret, BypassWorkflow
                    // and ReassignResource. Regret appears in no other switch here.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.WORKFLOW)
                    {
                        Shared.NucleusEnumerators.WorkFlow.Security iWorkflowSecurity = Shared.NucleusEnumerators.WorkFlow.Security.CREATE;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iWorkflowSecurity = Shared.NucleusEnumerators.WorkFlow.Security.CREATE;
                                    break;
                                case SecurityAccess.Edit:
                                    iWorkflowSecurity = Shared.NucleusEnumerators.WorkFlow.Security.EDIT;
                                    break;
                                case SecurityAccess.Delete:
                                    iWorkflowSecurity = Shared.NucleusEnumerators.WorkFlow.Security.DELETE;
                                    break;
                                case SecurityAccess.Approve:
                                    iWorkflowSecurity = Shared.NucleusEnumerators.WorkFlow.Security.APPROVE;
                                    break;
                                // Regret sends the workflow's REGRET right. For other object types
                                // Regret has no case and reaches their default.
                                case SecurityAccess.Regret:
                                    iWorkflowSecurity = Shared.NucleusEnumerators.WorkFlow.Security.REGRET;
                                    break;
                                case SecurityAccess.BypassWorkflow:
                                    iWorkflowSecurity = Shared.NucleusEnumerators.WorkFlow.Security.BYPASSWORKFLOW;
                                    break;
                                case SecurityAccess.ReassignResource:
                                    iWorkflowSecurity = Shared.NucleusEnumerators.WorkFlow.Security.REASSIGNRESOURCE;
                                    break;
                                // There is no View case for workflows, so a view check ends here
                                // and returns false.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // Workflow request rows carry OBJECT_TYPE WORKFLOW, so the gateway
                            // reads SECURITY_TYPE against workflow rights.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.WORKFLOW;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iWorkflowSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // Projects accept Create, Edit, Delete, Approve, View and ManageSecurity. Each
                    // one maps to the project member with the matching meaning.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.PROJECT)
                    {
                        Shared.NucleusEnumerators.Project.Security iProjectSecurity = Shared.NucleusEnumerators.Project.Security.CREATE;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iProjectSecurity = Shared.NucleusEnumerators.Project.Security.CREATE;
                                    break;
                                case SecurityAccess.Edit:
                                    iProjectSecurity = Shared.NucleusEnumerators.Project.Security.EDIT;
                                    break;
                                case SecurityAccess.Delete:
                                    iProjectSecurity = Shared.NucleusEnumerators.Project.Security.DELETE;
                                    break;
                                case SecurityAccess.Approve:
                                    iProjectSecurity = Shared.NucleusEnumerators.Project.Security.APPROVE;
                                    break;
                                case SecurityAccess.View:
                                    iProjectSecurity = Shared.NucleusEnumerators.Project.Security.VIEW;
                                    break;
                                case SecurityAccess.ManageSecurity:
                                    iProjectSecurity = Shared.NucleusEnumerators.Project.Security.MANAGE_SECURITY;
                                    break;
                                // Other accesses, such as Copy or BypassWorkflow, are refused for
                                // projects by marking row 0 and returning false.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // One request row per project row, numbered from 1 and keyed by the
                            // caller's OBJECT_ID.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.PROJECT;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iProjectSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // Change requests accept Create, Edit, Delete, Approve, BypassWorkflow,
                    // ReDirect and ReassignResource, and have no View case.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.CR)
                    {
                        // The change-note block below declares a local with this same name but of
                        // type ChangeNote.Security. This compiles because each local is scoped to
                        // its own if block.
                        Shared.NucleusEnumerators.ChangeRequest.Security iCRSecurity = Shared.NucleusEnumerators.ChangeRequest.Security.CREATE;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iCRSecurity = Shared.NucleusEnumerators.ChangeRequest.Security.CREATE;
                                    break;
                                case SecurityAccess.Edit:
                                    iCRSecurity = Shared.NucleusEnumerators.ChangeRequest.Security.EDIT;
                                    break;
                                case SecurityAccess.Delete:
                                    iCRSecurity = Shared.NucleusEnumerators.ChangeRequest.Security.DELETE;
                                    break;
                                case SecurityAccess.Approve:
                                    iCRSecurity = Shared.NucleusEnumerators.ChangeRequest.Security.APPROVE;
                                    break;
                                case SecurityAccess.BypassWorkflow:
                                    iCRSecurity = Shared.NucleusEnumerators.ChangeRequest.Security.BYPASSWORKFLOW;
                                    break;
                                case SecurityAccess.ReDirect:
                                    iCRSecurity = Shared.NucleusEnumerators.ChangeRequest.Security.REDIRECT;
                                    break;
                                case SecurityAccess.ReassignResource:
                                    iCRSecurity = Shared.NucleusEnumerators.ChangeRequest.Security.REASSIGNRESOURCE;
                                    break;
                                // A refused change-request access marks row 0 and returns false
                                // before the gateway is contacted.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // OBJECT_TYPE CR tells the gateway to read SECURITY_TYPE as a
                            // change-request right.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.CR;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iCRSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // Change notes accept the same seven accesses as change requests but map them
                    // into ChangeNote.Security. The local keeps the iCRSecurity name while holding
                    // a change-note value.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.CN)
                    {
                        Shared.NucleusEnumerators.ChangeNote.Security iCRSecurity = Shared.NucleusEnumerators.ChangeNote.Security.CREATE;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iCRSecurity = Shared.NucleusEnumerators.ChangeNote.Security.CREATE;
                                    break;
                                case SecurityAccess.Edit:
                                    iCRSecurity = Shared.NucleusEnumerators.ChangeNote.Security.EDIT;
                                    break;
                                case SecurityAccess.Delete:
                                    iCRSecurity = Shared.NucleusEnumerators.ChangeNote.Security.DELETE;
                                    break;
                                case SecurityAccess.Approve:
                                    iCRSecurity = Shared.NucleusEnumerators.ChangeNote.Security.APPROVE;
                                    break;
                                case SecurityAccess.BypassWorkflow:
                                    iCRSecurity = Shared.NucleusEnumerators.ChangeNote.Security.BYPASSWORKFLOW;
                                    break;
                                case SecurityAccess.ReDirect:
                                    iCRSecurity = Shared.NucleusEnumerators.ChangeNote.Security.REDIRECT;
                                    break;
                                case SecurityAccess.ReassignResource:
                                    iCRSecurity = Shared.NucleusEnumerators.ChangeNote.Security.REASSIGNRESOURCE;
                                    break;
                                // Accesses outside those seven, for example View, mark row 0 as
                                // denied and return false.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // The request row carries OBJECT_TYPE CN, so SECURITY_TYPE is read
                            // against change-note rights even though the local is named for change
                            // requests.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.CN;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iCRSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // Part checks cover both part rights and BOM rights on the same Part.Security
                    // enum, so BOM checks run under object type PART. CreateFrom and CreateSpecial
                    // both send CREATE. ApproveCNRequestOfPart sends APPROVECRREQUEST, the same
                    // value as ApproveCRRequestOfPart, while the two BOM approvals keep separate
                    // CR and CN members.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.PART)
                    {
                        Shared.NucleusEnumerators.Part.Security iPartSecurity = Shared.NucleusEnumerators.Part.Security.CREATE;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.CREATE;
                                    break;
                                case SecurityAccess.Edit:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.EDIT;
                                    break;
                                case SecurityAccess.Approve:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.APPROVE;
                                    break;
                                case SecurityAccess.Reject:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.REJECT;
                                    break;
                                case SecurityAccess.Release:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.RELEASE;
                                    break;
                                case SecurityAccess.Revise:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.REVISE;
                                    break;
                                case SecurityAccess.Obsolete:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.OBSOLETE;
                                    break;
                                case SecurityAccess.Delete:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.DELETE;
                                    break;
                                // Parts use a dedicated VIEWOLDREVS right for ViewOldRevisions,
                                // where documents send plain VIEW.
                                case SecurityAccess.ViewOldRevisions:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.VIEWOLDREVS;
                                    break;
                                case SecurityAccess.Revoke:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.REVOKE;
                                    break;
                                // Creating a part from another part is checked with the ordinary
                                // CREATE right.
                                case SecurityAccess.CreateFrom:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.CREATE;
                                    break;
                                // CreateSpecial is also checked with CREATE, so it needs no right
                                // beyond a plain create.
                                case SecurityAccess.CreateSpecial:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.CREATE;
                                    break;
                                // CreateBOM through ReviseBOM each map to their own BOM member:
                                // create, edit, view, complete, release, remove and revise.
                                case SecurityAccess.CreateBOM:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.CREATEBOM;
                                    break;
                                case SecurityAccess.EditBOM:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.EDITBOM;
                                    break;
                                case SecurityAccess.ViewBOM:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.VIEWBOM;
                                    break;
                                case SecurityAccess.CompleteBOM:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.COMPLETEBOM;
                                    break;
                                case SecurityAccess.ReleaseBOM:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.RELEASEBOM;
                                    break;
                                case SecurityAccess.RemoveBOM:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.REMOVEBOM;
                                    break;
                                case SecurityAccess.ReviseBOM:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.REVISEBOM;
                                    break;
                                // FastTrackOnBOM and FastTrackOnPart send FAST_TRACK_BOM and
                                // FAST_TRACK. Product structures instead accept the separate
                                // Fast_Track access.
                                case SecurityAccess.FastTrackOnBOM:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.FAST_TRACK_BOM;
                                    break;
                                case SecurityAccess.FastTrackOnPart:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.FAST_TRACK;
                                    break;
                                case SecurityAccess.ApproveCRRequestOfBOM:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.APPROVECRREQUESTBOM;
                                    break;
                                case SecurityAccess.ApproveCNRequestOfBOM:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.APPROVECNREQUESTBOM;
                                    break;
                                case SecurityAccess.ApproveCRRequestOfPart:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.APPROVECRREQUEST;
                                    break;
                                // The CN approval for a part is sent with the APPROVECRREQUEST
                                // member, so the gateway sees the same right for both part
                                // approvals.
                                case SecurityAccess.ApproveCNRequestOfPart:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.APPROVECRREQUEST;
                                    break;
                                case SecurityAccess.ReassignResource:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.REASSIGNRESOURCE;
                                    break;
                                case SecurityAccess.ManageSecurity:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.MANAGE_SECURITY;
                                    break;
                                case SecurityAccess.AssignWorkflow:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.ASSIGN_WORKFLOW;
                                    break;
                                case SecurityAccess.BypassWorkflow:
                                    iPartSecurity = Shared.NucleusEnumerators.Part.Security.BYPASSWORKFLOW;
                                    break;
                                // Parts have no View case, so plain View, as well as any access
                                // not listed above, marks row 0 and returns false.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // The request row carries OBJECT_TYPE PART for both part and BOM
                            // rights, so only SECURITY_TYPE tells them apart.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.PART;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iPartSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // Product structures accept fifteen accesses, among them View, Fast_Track, the
                    // two BOM approvals, ReDirect and AssignWorkflow. They map into
                    // ProductStructure.Security.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.PRODUCT_STRUCTURE)
                    {
                        Shared.NucleusEnumerators.ProductStructure.Security iPSSecurity = Shared.NucleusEnumerators.ProductStructure.Security.CREATE;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iPSSecurity = Shared.NucleusEnumerators.ProductStructure.Security.CREATE;
                                    break;
                                case SecurityAccess.Edit:
                                    iPSSecurity = Shared.NucleusEnumerators.ProductStructure.Security.EDIT;
                                    break;
                                case SecurityAccess.View:
                                    iPSSecurity = Shared.NucleusEnumerators.ProductStructure.Security.VIEW;
                                    break;
                                case SecurityAccess.Complete:
                                    iPSSecurity = Shared.NucleusEnumerators.ProductStructure.Security.COMPLETE;
                                    break;
                                case SecurityAccess.Release:
                                    iPSSecurity = Shared.NucleusEnumerators.ProductStructure.Security.RELEASE;
                                    break;
                                case SecurityAccess.Delete:
                                    iPSSecurity = Shared.NucleusEnumerators.ProductStructure.Security.DELETE;
                                    break;
                                case SecurityAccess.Revise:
                                    iPSSecurity = Shared.NucleusEnumerators.ProductStructure.Security.REVISE;
                                    break;
                                // Fast_Track is accepted only here. FastTrackOnBOM or
                                // FastTrackOnPart sent for a product structure reach the default.
                                case SecurityAccess.Fast_Track:
                                    iPSSecurity = Shared.NucleusEnumerators.ProductStructure.Security.FAST_TRACK;
                                    break;
                                // The BOM approval accesses are shared with parts but here map to
                                // ProductStructure members, so the gateway checks them under the
                                // product-structure type.
                                case SecurityAccess.ApproveCRRequestOfBOM:
                                    iPSSecurity = Shared.NucleusEnumerators.ProductStructure.Security.APPROVECRREQUESTBOM;
                                    break;
                                case SecurityAccess.ApproveCNRequestOfBOM:
                                    iPSSecurity = Shared.NucleusEnumerators.ProductStructure.Security.APPROVECNREQUESTBOM;
                                    break;
                                case SecurityAccess.ReassignResource:
                                    iPSSecurity = Shared.NucleusEnumerators.ProductStructure.Security.REASSIGNRESOURCE;
                                    break;
                                case SecurityAccess.ManageSecurity:
                                    iPSSecurity = Shared.NucleusEnumerators.ProductStructure.Security.MANAGE_SECURITY;
                                    break;
                                case SecurityAccess.BypassWorkflow:
                                    iPSSecurity = Shared.NucleusEnumerators.ProductStructure.Security.BYPASSWORKFLOW;
                                    break;
                                case SecurityAccess.ReDirect:
                                    iPSSecurity = Shared.NucleusEnumerators.ProductStructure.Security.REDIRECT;
                                    break;
                                case SecurityAccess.AssignWorkflow:
                                    iPSSecurity = Shared.NucleusEnumerators.ProductStructure.Security.ASSIGN_WORKFLOW;
                                    break;
                                // Accesses outside the fifteen cases, such as Obsolete or
                                // CreateBOM, mark row 0 as denied and return false.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // Request rows use OBJECT_TYPE PRODUCT_STRUCTURE, so the gateway reads
                            // SECURITY_TYPE against product-structure rights.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.PRODUCT_STRUCTURE;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iPSSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // Masters accept Create, Edit, View and Delete.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.MASTERS)
                    {
                        Shared.NucleusEnumerators.Masters.Security iMastersSecurity = Shared.NucleusEnumerators.Masters.Security.CREATE;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iMastersSecurity = Shared.NucleusEnumerators.Masters.Security.CREATE;
                                    break;
                                case SecurityAccess.Edit:
                                    iMastersSecurity = Shared.NucleusEnumerators.Masters.Security.EDIT;
                                    break;
                                case SecurityAccess.View:
                                    iMastersSecurity = Shared.NucleusEnumerators.Masters.Security.VIEW;
                                    break;
                                case SecurityAccess.Delete:
                                    iMastersSecurity = Shared.NucleusEnumerators.Masters.Security.DELETE;
                                    break;
                                // Any other master access, for example Approve, marks row 0 and
                                // returns false.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // Master request rows follow the shared layout, with OBJECT_TYPE
                            // MASTERS.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.MASTERS;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iMastersSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // Minutes of meeting accept Create, Edit, Approve and Delete, with no View
                    // case.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.MINUTES_OF_MEET)
                    {
                        Shared.NucleusEnumerators.MinutesOfMeeting.Security iMOMSecurity = Shared.NucleusEnumerators.MinutesOfMeeting.Security.CREATE;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iMOMSecurity = Shared.NucleusEnumerators.MinutesOfMeeting.Security.CREATE;
                                    break;
                                case SecurityAccess.Edit:
                                    iMOMSecurity = Shared.NucleusEnumerators.MinutesOfMeeting.Security.EDIT;
                                    break;
                                case SecurityAccess.Approve:
                                    iMOMSecurity = Shared.NucleusEnumerators.MinutesOfMeeting.Security.APPROVE;
                                    break;
                                case SecurityAccess.Delete:
                                    iMOMSecurity = Shared.NucleusEnumerators.MinutesOfMeeting.Security.DELETE;
                                    break;
                                // A view check or any other unlisted access for minutes of meeting
                                // ends here with false.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // OBJECT_TYPE MINUTES_OF_MEET selects which right set the gateway
                            // applies to SECURITY_TYPE.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.MINUTES_OF_MEET;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iMOMSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // Timesheets accept Create, Approve, Delete, Managetaskcode and AdminTimeLogs.
                    // There is no Edit or View case for them.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.TIMESHEET)
                    {
                        Shared.NucleusEnumerators.TimeSheet.Security iObjectSecurity = Shared.NucleusEnumerators.TimeSheet.Security.CREATE;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iObjectSecurity = Shared.NucleusEnumerators.TimeSheet.Security.CREATE;
                                    break;
                                case SecurityAccess.Approve:
                                    iObjectSecurity = Shared.NucleusEnumerators.TimeSheet.Security.APPROVE;
                                    break;          
                                case SecurityAccess.Delete:
                                    iObjectSecurity = Shared.NucleusEnumerators.TimeSheet.Security.DELETE;
                                    break;
                                // Managetaskcode and AdminTimeLogs appear only in the timesheet
                                // switch. For other types they reach the default.
                                case SecurityAccess.Managetaskcode:
                                    iObjectSecurity = Shared.NucleusEnumerators.TimeSheet.Security.MANAGETASKCODE;
                                    break;
                                case SecurityAccess.AdminTimeLogs:
                                    iObjectSecurity = Shared.NucleusEnumerators.TimeSheet.Security.ADMINTIMELOG;
                                    break;
                                // Edit and View for timesheets land here, so row 0 is marked as
                                // denied and the call returns false.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // Timesheet rows are sent with OBJECT_TYPE TIMESHEET and the
                            // TimeSheet.Security value.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.TIMESHEET;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iObjectSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // Reports accept Create, Edit, View and Delete.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.REPORTS)
                    {
                        Shared.NucleusEnumerators.Reports.Security iObjectSecurity = Shared.NucleusEnumerators.Reports.Security.CREATE;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iObjectSecurity = Shared.NucleusEnumerators.Reports.Security.CREATE;
                                    break;
                                case SecurityAccess.Edit:
                                    iObjectSecurity = Shared.NucleusEnumerators.Reports.Security.EDIT;
                                    break;
                                case SecurityAccess.View:
                                    iObjectSecurity = Shared.NucleusEnumerators.Reports.Security.VIEW;
                                    break;
                                case SecurityAccess.Delete:
                                    iObjectSecurity = Shared.NucleusEnumerators.Reports.Security.DELETE;
                                    break;
                                // Other report accesses mark row 0 and return false without
                                // contacting the gateway.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // Report request rows carry OBJECT_TYPE REPORTS.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.REPORTS;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iObjectSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // Personal folders accept only Create and Publish.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.PERSONAL)
                    {
                        Shared.NucleusEnumerators.PersonalFolder.Security iObjectSecurity = Shared.NucleusEnumerators.PersonalFolder.Security.CREATE;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iObjectSecurity = Shared.NucleusEnumerators.PersonalFolder.Security.CREATE;
                                    break;
                                // Publish is handled only for personal folders in this method. For
                                // any other type it reaches the default.
                                case SecurityAccess.Publish:
                                    iObjectSecurity = Shared.NucleusEnumerators.PersonalFolder.Security.PUBLISH;
                                    break;
                                // Every other access for a personal folder, even View or Edit,
                                // ends here with false.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // Personal folder rows carry OBJECT_TYPE PERSONAL and the
                            // PersonalFolder.Security value.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.PERSONAL;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iObjectSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // Dashboards accept only Edit and View.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.DASHBOARD)
                    {
                        // Starts from VIEW rather than CREATE. The switch overwrites it in both
                        // accepted cases, and the default returns before it is read.
                        Shared.NucleusEnumerators.DashBoard.Security iObjectSecurity = Shared.NucleusEnumerators.DashBoard.Security.VIEW;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Edit:
                                    iObjectSecurity = Shared.NucleusEnumerators.DashBoard.Security.EDIT;
                                    break;
                                case SecurityAccess.View:
                                    iObjectSecurity = Shared.NucleusEnumerators.DashBoard.Security.VIEW;
                                    break;
                                // Create, Delete or any other dashboard access marks row 0 and
                                // returns false.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // Dashboard rows carry OBJECT_TYPE DASHBOARD.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.DASHBOARD;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iObjectSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // Certification breakdown structures accept Create, Edit, Print and Delete.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.CERTIFICATION_BREAKDOWNSTRUCTURE)
                    {
                        Shared.NucleusEnumerators. CertificationBreakdownStructure.Security iObjectSecurity = Shared.NucleusEnumerators. CertificationBreakdownStructure.Security.CREATE;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iObjectSecurity = Shared.NucleusEnumerators. CertificationBreakdownStructure.Security.CREATE;
                                    break;
                                case SecurityAccess.Edit:
                                    iObjectSecurity = Shared.NucleusEnumerators. CertificationBreakdownStructure.Security.EDIT;
                                    break;
                                // Print is accepted here and for documents. For other types it
                                // reaches the default.
                                case SecurityAccess.Print:
                                    iObjectSecurity = Shared.NucleusEnumerators. CertificationBreakdownStructure.Security.PRINT;
                                    break;
                                case SecurityAccess.Delete:
                                    iObjectSecurity = Shared.NucleusEnumerators. CertificationBreakdownStructure.Security.DELETE;
                                    break;
                                // There is no View case for this type, so a view check ends here
                                // with row 0 denied.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // Rows carry OBJECT_TYPE CERTIFICATION_BREAKDOWNSTRUCTURE, so the
                            // gateway reads SECURITY_TYPE against that type's rights.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.CERTIFICATION_BREAKDOWNSTRUCTURE;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iObjectSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // Factory orders accept Create, Edit, Complete and Delete.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.FACTORYORDER)
                    {
                        Shared.NucleusEnumerators.FactoryOrder.Security iObjectSecurity = Shared.NucleusEnumerators.FactoryOrder.Security.CREATE;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iObjectSecurity = Shared.NucleusEnumerators.FactoryOrder.Security.CREATE;
                                    break;
                                case SecurityAccess.Edit:
                                    iObjectSecurity = Shared.NucleusEnumerators.FactoryOrder.Security.EDIT;
                                    break;
                                case SecurityAccess.Complete:
                                    iObjectSecurity = Shared.NucleusEnumerators.FactoryOrder.Security.COMPLETE;
                                    break;
                                case SecurityAccess.Delete:
                                    iObjectSecurity = Shared.NucleusEnumerators.FactoryOrder.Security.DELETE;
                                    break;
                                // Any other factory order access, such as View, marks row 0 and
                                // returns false.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // Factory order rows carry OBJECT_TYPE FACTORYORDER.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.FACTORYORDER;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iObjectSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // Ideation accepts Create, Ideation_Moderator and Delete.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.IDEATION)
                    {
                        Shared.NucleusEnumerators.Ideation.Security iObjectSecurity = Shared.NucleusEnumerators.Ideation.Security.CREATE;
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            switch (iObjectAccess)
                            {
                                case SecurityAccess.Create:
                                    iObjectSecurity = Shared.NucleusEnumerators.Ideation.Security.CREATE;
                                    break;
                                // Ideation_Moderator is handled only here and sends the MODERATION
                                // right.
                                case SecurityAccess.Ideation_Moderator:
                                    iObjectSecurity = Shared.NucleusEnumerators.Ideation.Security.MODERATION;
                                    break;
                                case SecurityAccess.Delete:
                                    iObjectSecurity = Shared.NucleusEnumerators.Ideation.Security.DELETE;
                                    break;
                                // Edit, View or any other ideation access ends here, with row 0
                                // denied and false returned.
                                default:
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_PERMISSION"] = 0;
                                    oDsObjectAccess.Tables[0].Rows[iCurr]["SEC_MESSAGE"] = "Invalid argument supplied.";
                                    oDsObjectAccess.AcceptChanges();
                                    return false;
                            }

                            // Ideation rows carry OBJECT_TYPE IDEATION and the Ideation.Security
                            // value.
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.IDEATION;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iObjectSecurity;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // The users object (Tools.GetUserManageRight) is checked with the access itself
                    // as the security type.
                    if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.USERS)
                    {
                        // This block has no switch, so for users no access value is rejected
                        // before the gateway call. Every caller row gets a request row, whatever
                        // iObjectAccess holds.
                        for (int iCurr = 0; iCurr < oDsObjectAccess.Tables[0].Rows.Count; iCurr++)
                        {
                            oDrObjectInputForSecurity = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].NewRow();
                            oDrObjectInputForSecurity["PROCESS_ID"] = iCurr + 1;
                            oDrObjectInputForSecurity["OBJECT_TYPE"] = (int)Shared.NucleusEnumerators.Nucleus_Objects.USERS;
                            oDrObjectInputForSecurity["OBJECT_ID"] = oDsObjectAccess.Tables[0].Rows[iCurr]["OBJECT_ID"];
                            // The gateway receives SecurityAccess's own numeric value here.
                            // Renumbering or reordering SecurityAccess therefore changes which
                            // user right is checked, while the other types are protected by their
                            // explicit mapping.
                            oDrObjectInputForSecurity["SECURITY_TYPE"] = (int)iObjectAccess;
                            oDrObjectInputForSecurity["LOGIN_NAME"] = oTools.LoginName;
                            oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Rows.Add(oDrObjectInputForSecurity);
                        }
                    }
                    // The gateway is called only when the request dataset exists and its first
                    // table holds rows. With an empty caller table nothing was added, and the
                    // method falls through to return false.
                    if (oDsObjectInputForSecurity != null && oDsObjectInputForSecurity.Tables.Count > 0 && oDsObjectInputForSecurity.Tables[0].Rows.Count > 0)
                    {
                        // One gateway call checks the whole batch. The request dataset is passed
                        // by ref and afterwards is expected to hold SECURITY_ACCESS and
                        // ERROR_MESSAGE columns in INPUT_MAIN.
                        returnCode_Nucleus = oSecurity.CheckSecurity(ref oDsObjectInputForSecurity);

                        // When CheckSecurity fails, nothing is merged. The caller's rows keep
                        // whatever OBJECT_PERMISSION and SEC_MESSAGE values they held before the
                        // call.
                        if (returnCode_Nucleus != Shared.NucleusEnumerators.ReturnCode_Nucleus.OK)
                        {
                            return false;
                        }
                        // Merge matches columns by name, so the gateway's result columns are
                        // renamed to the caller's names. Without the rename the verdicts would
                        // arrive as new SECURITY_ACCESS and ERROR_MESSAGE columns, and the select
                        // below would read stale permissions. A missing result column makes
                        // Columns return null and the rename throws, ending in false.
                        oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Columns["SECURITY_ACCESS"].ColumnName = "OBJECT_PERMISSION";
                        oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Columns["ERROR_MESSAGE"].ColumnName = "SEC_MESSAGE";
                        // Commits the gateway's values and the renames on the request dataset
                        // before the table is copied.
                        oDsObjectInputForSecurity.AcceptChanges();

                        // Builds a key on OBJECT_ID for the caller's table, so that Merge updates
                        // the existing row for each result instead of appending a second row.
                        oCols = new DataColumn[1];
                        oCols[0] = oDsObjectAccess.Tables[0].Columns["OBJECT_ID"];

                        // Clearing first drops any key the caller had set, so the single OBJECT_ID
                        // key replaces it. Setting the new key throws if OBJECT_ID holds
                        // duplicates or nulls, and the catch then returns false.
                        oDsObjectAccess.Tables[0].PrimaryKey = null;
                        oDsObjectAccess.Tables[0].PrimaryKey = oCols;
                        // Commits every pending change in the caller's dataset, including edits
                        // the caller made before this call, not only the key change.
                        oDsObjectAccess.AcceptChanges();

                        // The copy is a separate table with INPUT_MAIN's columns and rows, so
                        // setting its key leaves the gateway's dataset untouched.
                        DataTable oDtTemp = new DataTable();
                        oDtTemp = oDsObjectInputForSecurity.Tables["INPUT_MAIN"].Copy();
                        oCols = new DataColumn[1];
                        // The copy is keyed on the same column name, so both sides of the merge
                        // identify rows by OBJECT_ID. Its values come from the caller's rows,
                        // which the key set above has already proven unique.
                        oCols[0] = oDtTemp.Columns["OBJECT_ID"];

                        oDtTemp.PrimaryKey = null;
                        oDtTemp.PrimaryKey = oCols;
                        oDtTemp.AcceptChanges();

                        // Each result row overwrites OBJECT_PERMISSION and SEC_MESSAGE on the
                        // caller row with the same OBJECT_ID. Merge's default missing-schema
                        // action is Add, so columns found only in the copy, such as PROCESS_ID or
                        // SECURITY_TYPE, are added to the caller's table. Example: if the gateway
                        // answers 1 for object 101 and 0 for object 102, then caller row 102 ends
                        // up with permission 0.
                        oDsObjectAccess.Tables[0].Merge(oDtTemp);

                        // Scans every row of the caller's table after the merge. Example:
                        // permissions 1, 1 and 0 select one row and the method returns false;
                        // permissions 1 and 1 select none and it returns true.
                        oDrSecurityAccessEditOut = oDsObjectAccess.Tables[0].Select("OBJECT_PERMISSION <> 1");

                        // The denied rows stay in the caller's dataset with their SEC_MESSAGE
                        // values, so a caller can see which objects failed even though only one
                        // bool is returned.
                        if (oDrSecurityAccessEditOut != null && oDrSecurityAccessEditOut.Length != 0)
                            return false;
                        else
                            return true;
                    }
                    // Reached when no request rows exist, as with a caller table that has no rows.
                    // No verdict is written, and the result is false.
                    return false;
                }
                else
                {
                    // No gateway call is made here. An open transaction or an unlisted object type
                    // is reported as allowed, and the caller's dataset stays as it was passed.
                    return true;
                }
            }
            catch (Exception Ex)
            {
                // Logging has its own try so that an exception inside oTools.ErrorLog cannot
                // escape the catch. The method still returns false.
                try
                {
                    // The exception message is logged together with the method, class and
                    // namespace names, so the log shows where the failure happened.
                    oTools.ErrorLog(Ex.Message.ToString(), "", "SM_CheckSecurity", "CSecurity", "WSecurity");
                }
                catch
                { }
                // Any exception gives false. Changes already made to the caller's dataset, such as
                // the key set on OBJECT_ID or AcceptChanges, are not undone.
                return false;
            }
            finally
            {
                // Runs after every return above and after the catch, so the locals are cleared on
                // each way out of the method.
                oDrSecurityAccessEditOut = null;
                oCols = null;
            }
        }
    }
}
