/*
 * Works out which permission keys a user needs for a requested action, and records a rights code
 * on each object row. The caller's dataset must have rows in its first table, or nothing happens.
 * For documents, the numeric OBJECT_IDs become an IDOC_ID condition, and one DOC_INFO query
 * returns each document's status and an obsolete flag. Each row's status and the requested action
 * then choose a key, which is appended once to the comma-separated sPermission, and a
 * SecurityAccess code goes into an OBJECT_RIGHTS column. For other object types, the method sets
 * sPermission to one key and writes a denial text into sMessage. Both outputs come back through
 * the ref parameters, and a query error is raised as an exception to the caller.
 */
#region USING DIRECTIVES

using System;
using System.Data;
using System.Text;
using WNccGateWay = Nucleus_GateWay.CNccGateway;
using WShared = Shared;
using WTools = Shared.Tools;

#endregion USING DIRECTIVES

namespace WSecurity
{
    #region CSECURITY

    /// <summary>
    /// The Primary class for Security module. 
    /// </summary>
    public partial class CSecurity
    {
        #region SM_CheckViewOrEditSecurity

        /// <summary>
        /// This method is used to get the user's permission on the selected object.
        /// </summary>
        private void SM_CheckViewOrEditSecurity(
            WShared.NucleusEnumerators.Nucleus_Objects iObjectType,
            ref DataSet oDsObjectAccess,
            string sLoginName,
            SecurityAccess iObjectAccess,
            SecurityAccessType iAccessType,
            ref string sPermission,
            ref string sMessage
            )
        {
            // Holds no query text at any point in the method; only the finally block touches it.
            string sSQL = string.Empty;
            // Slot 0 receives the DOC_INFO query, and the whole array is handed to oTools.GetData,
            // which fills oDsPromotionHistory by reference.
            string[] aSQLQuery = new string[2];
            string sErrorDescription = string.Empty;
            // Becomes either " IDOC_ID = n" or " IDOC_ID in(a,b,...)". It stays empty when no
            // OBJECT_ID parses as an integer, and then the query and all per-row work are skipped.
            string sCondition = string.Empty;
            // Collects the parsed document ids in row order, separated by commas, so the IN list
            // can be built in one pass.
            StringBuilder oStrContainerIDs = new StringBuilder();
            // Receives the DOC_INFO result with DOC_STATUS, OBSOLETE_STATUS and IDOC_ID. Its first
            // table is searched once per object row.
            DataSet oDsPromotionHistory = new DataSet();
            // Starts at -1 so that only a GetData return of exactly 1 counts as success below; any
            // other value takes the failure path.
            int intCnt = -1;
            // Receives each int.TryParse result. Because the SQL condition is built from this
            // parsed integer re-rendered with ToString, and not from the raw cell text, only
            // integer text reaches the condition.
            int iDocId = 0;
            string sObject = string.Empty;
            // Holds the DataTable.Select matches for the current row's id. Only element 0 is ever
            // read, so a duplicate IDOC_ID in the result adds nothing.
            DataRow[] oDrDocStatus;

            // There is no catch block. Exceptions from GetData, the conversions or the array
            // lookup reach the caller after the finally block runs.
            try
            {

                //Nothing to do if there is no data in the dataset
                if (!(oDsObjectAccess != null && oDsObjectAccess.Tables.Count >= 1))
                {
                    // A null dataset or one with no tables leaves sPermission, sMessage and the
                    // dataset exactly as passed in. This holds for non-document object types as
                    // well, since this check comes before the type test.
                    return;
                }
                if (oDsObjectAccess.Tables[0].Rows.Count < 1)
                {
                    // An empty first table also returns before anything is set. A caller that
                    // tests sPermission afterwards therefore sees its own starting value, which
                    // may be empty.
                    return;
                }

                //Check to see if the object is a document.

                if (iObjectType == WShared.NucleusEnumerators.Nucleus_Objects.DOCUMENT)
                {
                    // A single row gets an equality condition. For example, OBJECT_ID "12" gives "
                    // IDOC_ID = 12".
                    if (oDsObjectAccess.Tables[0].Rows.Count == 1)
                    {
                        // A cell that is DBNull or non-numeric fails TryParse and adds nothing.
                        // With only one row the condition then stays empty, and the method ends
                        // without querying.
                        if (int.TryParse(oDsObjectAccess.Tables[0].Rows[0]["OBJECT_ID"].ToString(), out iDocId))
                            oStrContainerIDs.Append(iDocId.ToString());

                        // Guards the case where the single OBJECT_ID did not parse, so no
                        // condition with a missing right-hand side is ever produced.
                        if (oStrContainerIDs.Length > 0)
                            sCondition = " IDOC_ID = " + oStrContainerIDs.ToString();
                    }
                    else if (oDsObjectAccess.Tables[0].Rows.Count > 1)
                    {

                        // Walks every row and keeps only ids that parse. For example, OBJECT_IDs
                        // "12", "x", "30" give the text "12,30".
                        for (int intCount = 0; intCount < oDsObjectAccess.Tables[0].Rows.Count; intCount++)
                        {
                            // Skips unparsable ids here, so those rows have no IDOC_ID in the
                            // query. The per-row loop later finds no status for them.
                            if (!int.TryParse(oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_ID"].ToString(), out iDocId))
                                continue;

                            // The comma goes before every id except the first, so the list never
                            // starts or ends with a separator.
                            if (oStrContainerIDs.Length == 0)
                                oStrContainerIDs.Append(iDocId.ToString());
                            else
                                oStrContainerIDs.Append("," + iDocId.ToString());
                        }
                        // With the example above, the condition becomes " IDOC_ID in(12,30)". If
                        // every id failed to parse, the builder is empty and the condition stays
                        // empty.
                        if (oStrContainerIDs.Length > 0)
                            sCondition = " IDOC_ID in(" + oStrContainerIDs.ToString() + ")";
                    }

                    // Everything that follows, including adding the OBJECT_RIGHTS column and
                    // AcceptChanges, happens only when at least one id parsed.
                    if (sCondition.Length > 0)
                    {
                        // OBSOLETE_STATUS is computed in SQL as 1 when DOC_STATUS equals 4 and 0
                        // otherwise. Each row therefore carries its own flag, which the
                        // workflow-completed branch reads later. The text is passed to GetData as
                        // written.
                        aSQLQuery[0] = "*,SELECT DOC_STATUS, CASE WHEN DOC_STATUS = 4 THEN 1 ELSE 0 END AS OBSOLETE_STATUS,IDOC_ID FROM DOC_INFO WHERE " + sCondition;
                        // The return value is compared with 1 below. The error text comes back
                        // through sErrorDescription, which decides between throwing and a silent
                        // return.
                        intCnt = oTools.GetData(oTools.Native, aSQLQuery, ref oDsPromotionHistory, ref sErrorDescription);
                        // Fails when the call did not return 1, when the dataset is null or has no
                        // table, or when the first table has no rows. Because of the
                        // short-circuit, the row count is read only once a table is known to
                        // exist.
                        if (!(intCnt == 1 && oDsPromotionHistory != null && oDsPromotionHistory.Tables.Count >= 1) || oDsPromotionHistory.Tables[0].Rows.Count < 1)
                        {
                            // A non-empty error description becomes an exception carrying that
                            // text. A failure without a description, or simply no matching
                            // documents, returns quietly with sPermission unchanged and no
                            // OBJECT_RIGHTS column added.
                            if (sErrorDescription.Length > 0)
                                throw new Exception("Failed to read document details. ERROR :" + sErrorDescription);
                            return;
                        }

                        // Adds the column only when it is absent, so a caller's dataset that
                        // already carries OBJECT_RIGHTS keeps its type and values. New cells start
                        // as DBNull.
                        if (oDsObjectAccess.Tables[0].Columns.Contains("OBJECT_RIGHTS") == false)
                        {
                            // Rows whose status is not handled below keep DBNull in this column.
                            // Rows that held a caller-supplied value keep that value.
                            oDsObjectAccess.Tables[0].Columns.Add("OBJECT_RIGHTS", typeof(int));
                        }

                        // Rows are handled in table order. This order matters because sPermission
                        // builds up across rows, and the obsolete case below replaces whatever was
                        // collected before it.
                        for (int intCount = 0; intCount < oDsObjectAccess.Tables[0].Rows.Count; intCount++)
                        {
                            // An empty or DBNull OBJECT_ID gives empty text and the row is
                            // skipped. Its OBJECT_RIGHTS cell is left as it was.
                            if (oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_ID"].ToString().Length > 0)
                            {
                                // Convert.ToInt32 throws FormatException for non-empty text that
                                // is not an integer. The call is not caught, so the exception
                                // reaches the caller. For id 12 the filter expression is
                                // "IDOC_ID=12".
                                oDrDocStatus = oDsPromotionHistory.Tables[0].Select("IDOC_ID=" + Convert.ToInt32(oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_ID"].ToString()).ToString());

                                // A row whose id is absent from the query result, for example one
                                // not found in DOC_INFO, is left without a rights value and adds
                                // nothing to sPermission.
                                if (oDrDocStatus == null || oDrDocStatus.Length == 0)
                                    continue;


                                // A DBNull DOC_STATUS gives empty text and the row is skipped, so
                                // Convert.ToInt32 is never handed a null value here.
                                if (oDrDocStatus[0]["DOC_STATUS"].ToString().Length > 0)
                                {
                                    // The status integer is compared with the DocStatus values
                                    // cast to int. Three statuses are handled, and any other value
                                    // falls to the default case.
                                    switch (Convert.ToInt32(oDrDocStatus[0]["DOC_STATUS"]))
                                    {
                                        #region IN PROGRESS
                                        // For an in-progress document, Edit, AddMarkup, CheckOut,
                                        // AddSpecter and AddSquadCheckComments all require the
                                        // same edit-in-progress key and rights code. This first
                                        // matching branch catches all five actions.
                                        case (int)WNccGateWay.DocStatus.IN_PROGRESS:
                                            //In Progress
                                            if (iObjectAccess == SecurityAccess.Edit || iObjectAccess == SecurityAccess.AddMarkup || iObjectAccess == SecurityAccess.CheckOut || iObjectAccess == SecurityAccess.AddSpecter || iObjectAccess == SecurityAccess.AddSquadCheckComments)
                                            {
                                                // Every key in this method follows the same append
                                                // rule: an empty list takes the key as it is, and a
                                                // non-empty list gets a comma and the key, unless
                                                // the key's text already occurs anywhere in the
                                                // list.
                                                if (sPermission.Length == 0)
                                                {
                                                    // Example: with an empty starting list and two
                                                    // in-progress rows, the first row sets this key. The
                                                    // second row finds it through Contains and leaves
                                                    // the list unchanged.
                                                    sPermission = "CAN_EDIT_WORK_IN_PROGRESS";
                                                }
                                                else
                                                {
                                                    // Contains is a plain substring test on the whole
                                                    // comma-separated string. A key counts as present if
                                                    // its text appears anywhere in the list, including
                                                    // inside a longer key.
                                                    if (sPermission.Contains("CAN_EDIT_WORK_IN_PROGRESS") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_EDIT_WORK_IN_PROGRESS";
                                                    }
                                                }
                                                // The rights code is written per row, even when the
                                                // key was already in the list. A caller can
                                                // therefore read from each row which right that
                                                // particular document needs.
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.EditWorkinProgress;
                                            }
                                            else if (iObjectAccess == SecurityAccess.View || iObjectAccess == SecurityAccess.ViewAttachment)
                                            {
                                                // ViewAttachment is treated the same as View here,
                                                // so attachment viewing on an in-progress document
                                                // needs the view-in-progress key.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_VIEW_WORK_IN_PROGRESS";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_VIEW_WORK_IN_PROGRESS") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_VIEW_WORK_IN_PROGRESS";
                                                    }
                                                }
                                                // Stores the SecurityAccess value as an int,
                                                // matching the column type added above.
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.ViewWorkinProgress;
                                            }
                                            else if (iObjectAccess == SecurityAccess.Print)
                                            {
                                                // Printing an in-progress document needs a key that
                                                // is separate from the key used for released or
                                                // workflow-completed documents below.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_PRINT_WIP";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_PRINT_WIP") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_PRINT_WIP";
                                                    }
                                                }
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.PrintWorkinProgress;
                                            }
                                            else if (iObjectAccess == SecurityAccess.Delete)
                                            {
                                                // Delete maps to the plain CAN_DELETE key in all
                                                // three statuses, so the document's status does not
                                                // change which key deletion requires.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_DELETE";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_DELETE") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_DELETE";
                                                    }
                                                }
                                                // The rights code for delete is the requested access
                                                // value itself and not a status-specific variant.
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.Delete;
                                            }
                                            else if (iObjectAccess == SecurityAccess.Copy || iObjectAccess == SecurityAccess.CopyAttachment)
                                            {
                                                // CopyAttachment is grouped with Copy. Both need the
                                                // in-progress copy key and get the
                                                // CopyWorkinProgress code.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_COPY_WIP";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_COPY_WIP") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_COPY_WIP";
                                                    }
                                                }
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.CopyWorkinProgress;
                                            }
                                            else if (iObjectAccess == SecurityAccess.SendPrintRequest)
                                            {
                                                // Sending a print request needs the same key in
                                                // every status. The rights code is again the
                                                // requested access value.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_SEND_PRINT_REQUEST";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_SEND_PRINT_REQUEST") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_SEND_PRINT_REQUEST";
                                                    }
                                                }
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.SendPrintRequest;
                                            }
                                            else if (iObjectAccess == SecurityAccess.SendScanRequest)
                                            {
                                                // Sending a scan request works like print requests:
                                                // the key and the rights code are the same in every
                                                // handled status.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_SEND_SCAN_REQUEST";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_SEND_SCAN_REQUEST") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_SEND_SCAN_REQUEST";
                                                    }
                                                }
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.SendScanRequest;
                                            }
                                            else if (iObjectAccess == SecurityAccess.ViewSpecter)
                                            {
                                                // ViewSpecter uses the key text CAN_VIEW_SPECTOR,
                                                // spelled as it stands here and in the other status
                                                // cases. The Contains check therefore matches it
                                                // consistently across rows.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_VIEW_SPECTOR";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_VIEW_SPECTOR") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_VIEW_SPECTOR";
                                                    }
                                                }
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.ViewSpecter;
                                            }
                                            else if (iObjectAccess == SecurityAccess.AddAttachment || iObjectAccess == SecurityAccess.AddComments)
                                            {
                                                // AddComments shares the attachment key and the
                                                // AddAttachment rights code, so a single key covers
                                                // both adding attachments and adding comments.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_ADD_ATTACHMENTS";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_ADD_ATTACHMENTS") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_ADD_ATTACHMENTS";
                                                    }
                                                }
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.AddAttachment;
                                            }
                                            else if (iObjectAccess == SecurityAccess.AddMarkup)
                                            {
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "USER_ACCESS_MARKUP";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("USER_ACCESS_MARKUP") == false)
                                                    {
                                                        sPermission = sPermission + ",USER_ACCESS_MARKUP";
                                                    }
                                                }
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.AddMarkup;
                                            }
                                            // Access values not listed in this chain leave both
                                            // the list and the row's OBJECT_RIGHTS untouched for
                                            // in-progress rows.
                                            break;
                                        #endregion IN PROGRESS
                                        #region RELEASE
                                        // Released documents use the transmittal-released keys for
                                        // edit and view. Print and copy use keys shared with
                                        // workflow-completed documents.
                                        case (int)WNccGateWay.DocStatus.RELEASE:
                                            //Released
                                            if (iObjectAccess == SecurityAccess.Edit || iObjectAccess == SecurityAccess.AddMarkup || iObjectAccess == SecurityAccess.CheckOut || iObjectAccess == SecurityAccess.AddSpecter || iObjectAccess == SecurityAccess.AddSquadCheckComments)
                                            {
                                                // The same five edit-type actions as in the
                                                // in-progress case are grouped here, now requiring
                                                // the released-edit key.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_EDIT_TRANSMITTAL_RELEASED";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_EDIT_TRANSMITTAL_RELEASED") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_EDIT_TRANSMITTAL_RELEASED";
                                                    }
                                                }
                                                // Example: Edit on one in-progress row and one
                                                // released row gives
                                                // "CAN_EDIT_WORK_IN_PROGRESS,CAN_EDIT_TRANSMITTAL_RELEASED",
                                                // with each row holding its own rights code.
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.EditTransmittalReleased;
                                            }
                                            else if (iObjectAccess == SecurityAccess.View || iObjectAccess == SecurityAccess.ViewAttachment)
                                            {
                                                // View and ViewAttachment on a released document
                                                // both need the released-view key.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_VIEW_TRANSMITTAL_RELEASED";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_VIEW_TRANSMITTAL_RELEASED") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_VIEW_TRANSMITTAL_RELEASED";
                                                    }
                                                }
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.ViewTransmittalReleased;
                                            }
                                            else if (iObjectAccess == SecurityAccess.Print)
                                            {
                                                // This print key is also used for workflow-completed
                                                // documents, so a mix of released and completed rows
                                                // adds it only once.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_PRINT_TRANSREL_WFCOMP";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_PRINT_TRANSREL_WFCOMP") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_PRINT_TRANSREL_WFCOMP";
                                                    }
                                                }
                                                // The rights code PrintTransReleasedORWFCompleted is
                                                // likewise shared with the workflow-completed case.
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.PrintTransReleasedORWFCompleted;
                                            }
                                            else if (iObjectAccess == SecurityAccess.Delete)
                                            {
                                                // Deletion of a released document requires the same
                                                // CAN_DELETE key as the other statuses.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_DELETE";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_DELETE") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_DELETE";
                                                    }
                                                }
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.Delete;
                                            }
                                            else if (iObjectAccess == SecurityAccess.Copy || iObjectAccess == SecurityAccess.CopyAttachment)
                                            {
                                                // The copy key is shared with workflow-completed
                                                // documents, so the Contains check keeps it to a
                                                // single entry across those rows.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_COPY_TRANSREL_WFCOMP";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_COPY_TRANSREL_WFCOMP") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_COPY_TRANSREL_WFCOMP";
                                                    }
                                                }
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.CopyTransReleasedORWFCompleted;
                                            }
                                            else if (iObjectAccess == SecurityAccess.SendPrintRequest)
                                            {
                                                // Print requests on released documents use the
                                                // status-independent key and code.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_SEND_PRINT_REQUEST";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_SEND_PRINT_REQUEST") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_SEND_PRINT_REQUEST";
                                                    }
                                                }
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.SendPrintRequest;
                                            }
                                            else if (iObjectAccess == SecurityAccess.SendScanRequest)
                                            {
                                                // Scan requests on released documents use the
                                                // status-independent key and code.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_SEND_SCAN_REQUEST";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_SEND_SCAN_REQUEST") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_SEND_SCAN_REQUEST";
                                                    }
                                                }
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.SendScanRequest;
                                            }
                                            else if (iObjectAccess == SecurityAccess.ViewSpecter)
                                            {
                                                // Viewing the specter of a released document uses
                                                // the same key as the other statuses.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_VIEW_SPECTOR";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_VIEW_SPECTOR") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_VIEW_SPECTOR";
                                                    }
                                                }
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.ViewSpecter;
                                            }
                                            else if (iObjectAccess == SecurityAccess.AddAttachment || iObjectAccess == SecurityAccess.AddComments)
                                            {
                                                // Attachments and comments on released documents
                                                // need the shared attachment key.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_ADD_ATTACHMENTS";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_ADD_ATTACHMENTS") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_ADD_ATTACHMENTS";
                                                    }
                                                }
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.AddAttachment;
                                            }
                                            else if (iObjectAccess == SecurityAccess.AddMarkup)
                                            {
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "USER_ACCESS_MARKUP";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("USER_ACCESS_MARKUP") == false)
                                                    {
                                                        sPermission = sPermission + ",USER_ACCESS_MARKUP";
                                                    }
                                                }
                                                oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.AddMarkup;
                                            }
                                            // There is no obsolete check in the released case.
                                            // OBSOLETE_STATUS is read only for workflow-completed
                                            // rows.
                                            break;
                                        #endregion RELEASE
                                        #region WORK FLOW COMPLETED
                                        // Every branch of this case first appends its usual key,
                                        // then checks the row's OBSOLETE_STATUS. A flag of 1
                                        // overrides both the list and the rights code.
                                        case (int)WNccGateWay.DocStatus.WORKFLOW_COMPLETED:
                                            //Workflow Completion
                                            if (iObjectAccess == SecurityAccess.Edit || iObjectAccess == SecurityAccess.AddMarkup || iObjectAccess == SecurityAccess.CheckOut || iObjectAccess == SecurityAccess.AddSpecter || iObjectAccess == SecurityAccess.AddSquadCheckComments)
                                            {
                                                // The edit-type actions on a completed document need
                                                // the workflow-completed edit key, unless the
                                                // obsolete override below applies.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_EDIT_WORKFLOW_COMPLETED";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_EDIT_WORKFLOW_COMPLETED") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_EDIT_WORKFLOW_COMPLETED";
                                                    }
                                                }
                                                // A DBNull flag gives empty text and is treated as
                                                // not obsolete, so the normal rights code is written
                                                // in the else branch.
                                                if (oDrDocStatus[0]["OBSOLETE_STATUS"].ToString().Length > 0)
                                                {
                                                    // Only the value 1 triggers the override. The SQL
                                                    // CASE above produces 1 or 0, and 0 keeps the normal
                                                    // code.
                                                    if (Convert.ToInt32(oDrDocStatus[0]["OBSOLETE_STATUS"].ToString()) == 1)
                                                    {
                                                        // The override discards everything gathered so far.
                                                        // Example:
                                                        // "CAN_VIEW_WORK_IN_PROGRESS,CAN_VIEW_WORKFLOW_COMPLETED"
                                                        // becomes "CAN_HANDLE_OBSELETE" alone. Keys from
                                                        // earlier rows and from the caller are lost.
                                                        sPermission = string.Empty;
                                                        // The key is spelled CAN_HANDLE_OBSELETE as it
                                                        // stands. Rows processed after this one append their
                                                        // keys to it, so the final list depends on where the
                                                        // obsolete row falls in the table.
                                                        sPermission = "CAN_HANDLE_OBSELETE";
                                                        // The row is marked HandleObsolete in place of the
                                                        // edit code. This tells the caller that this
                                                        // document needs the obsolete-handling right.
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.HandleObsolete;
                                                    }
                                                    else
                                                    {
                                                        // A completed, non-obsolete document keeps the edit
                                                        // key appended above and gets the
                                                        // EditWorkflowCompleted code.
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.EditWorkflowCompleted;
                                                    }
                                                }
                                                else
                                                {
                                                    // Same result as a 0 flag: the row needs the normal
                                                    // workflow-completed edit right.
                                                    oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.EditWorkflowCompleted;
                                                }
                                            }
                                            else if (iObjectAccess == SecurityAccess.View || iObjectAccess == SecurityAccess.ViewAttachment)
                                            {
                                                // View and ViewAttachment on a completed document
                                                // need the completed-view key, subject to the same
                                                // obsolete override.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_VIEW_WORKFLOW_COMPLETED";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_VIEW_WORKFLOW_COMPLETED") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_VIEW_WORKFLOW_COMPLETED";
                                                    }
                                                }
                                                // The obsolete test is repeated in each branch, so
                                                // the override applies whatever action was
                                                // requested.
                                                if (oDrDocStatus[0]["OBSOLETE_STATUS"].ToString().Length > 0)
                                                {
                                                    if (Convert.ToInt32(oDrDocStatus[0]["OBSOLETE_STATUS"].ToString()) == 1)
                                                    {
                                                        // As in the edit branch, the whole collected list is
                                                        // replaced by the single obsolete key.
                                                        sPermission = string.Empty;
                                                        sPermission = "CAN_HANDLE_OBSELETE";
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.HandleObsolete;
                                                    }
                                                    else
                                                    {
                                                        // Non-obsolete rows get ViewWorkflowCompleted.
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.ViewWorkflowCompleted;
                                                    }
                                                }
                                                else
                                                {
                                                    oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.ViewWorkflowCompleted;
                                                }
                                            }
                                            else if (iObjectAccess == SecurityAccess.Print)
                                            {
                                                // Print on a completed document uses the key shared
                                                // with released documents, then the obsolete test.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_PRINT_TRANSREL_WFCOMP";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_PRINT_TRANSREL_WFCOMP") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_PRINT_TRANSREL_WFCOMP";
                                                    }
                                                }
                                                // For an obsolete row, the shared print key appended
                                                // just above is discarded by the replacement below.
                                                if (oDrDocStatus[0]["OBSOLETE_STATUS"].ToString().Length > 0)
                                                {
                                                    if (Convert.ToInt32(oDrDocStatus[0]["OBSOLETE_STATUS"].ToString()) == 1)
                                                    {
                                                        sPermission = string.Empty;
                                                        sPermission = "CAN_HANDLE_OBSELETE";
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.HandleObsolete;
                                                    }
                                                    else
                                                    {
                                                        // Non-obsolete rows keep the shared print rights
                                                        // code.
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.PrintTransReleasedORWFCompleted;
                                                    }
                                                }
                                                else
                                                {
                                                    oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.PrintTransReleasedORWFCompleted;
                                                }

                                            }
                                            else if (iObjectAccess == SecurityAccess.Copy || iObjectAccess == SecurityAccess.CopyAttachment)
                                            {
                                                // Copy and CopyAttachment on a completed document
                                                // use the shared copy key, unless the row is
                                                // obsolete.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_COPY_TRANSREL_WFCOMP";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_COPY_TRANSREL_WFCOMP") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_COPY_TRANSREL_WFCOMP";
                                                    }
                                                }
                                                // An obsolete flag turns the row's rights code into
                                                // HandleObsolete in place of the copy code.
                                                if (oDrDocStatus[0]["OBSOLETE_STATUS"].ToString().Length > 0)
                                                {
                                                    if (Convert.ToInt32(oDrDocStatus[0]["OBSOLETE_STATUS"].ToString()) == 1)
                                                    {
                                                        sPermission = string.Empty;
                                                        sPermission = "CAN_HANDLE_OBSELETE";
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.HandleObsolete;
                                                    }
                                                    else
                                                    {
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.CopyTransReleasedORWFCompleted;
                                                    }
                                                }
                                                else
                                                {
                                                    oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.CopyTransReleasedORWFCompleted;
                                                }
                                            }
                                            else if (iObjectAccess == SecurityAccess.SendPrintRequest)
                                            {
                                                // Print requests on completed documents are also
                                                // subject to the obsolete override, unlike in the
                                                // released case.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_SEND_PRINT_REQUEST";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_SEND_PRINT_REQUEST") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_SEND_PRINT_REQUEST";
                                                    }
                                                }
                                                // When OBSOLETE_STATUS is 1, the print-request key
                                                // is replaced and the row is marked HandleObsolete.
                                                if (oDrDocStatus[0]["OBSOLETE_STATUS"].ToString().Length > 0)
                                                {
                                                    if (Convert.ToInt32(oDrDocStatus[0]["OBSOLETE_STATUS"].ToString()) == 1)
                                                    {
                                                        sPermission = string.Empty;
                                                        sPermission = "CAN_HANDLE_OBSELETE";
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.HandleObsolete;
                                                    }
                                                    else
                                                    {
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.SendPrintRequest;
                                                    }
                                                }
                                                else
                                                {
                                                    oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.SendPrintRequest;
                                                }
                                            }
                                            else if (iObjectAccess == SecurityAccess.SendScanRequest)
                                            {
                                                // Scan requests follow the same pattern: append,
                                                // then override if the row is obsolete.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_SEND_SCAN_REQUEST";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_SEND_SCAN_REQUEST") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_SEND_SCAN_REQUEST";
                                                    }
                                                }
                                                // A non-obsolete or DBNull flag leaves the
                                                // scan-request key and code in place.
                                                if (oDrDocStatus[0]["OBSOLETE_STATUS"].ToString().Length > 0)
                                                {
                                                    if (Convert.ToInt32(oDrDocStatus[0]["OBSOLETE_STATUS"].ToString()) == 1)
                                                    {
                                                        sPermission = string.Empty;
                                                        sPermission = "CAN_HANDLE_OBSELETE";
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.HandleObsolete;
                                                    }
                                                    else
                                                    {
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.SendScanRequest;
                                                    }
                                                }
                                                else
                                                {
                                                    oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.SendScanRequest;
                                                }
                                            }
                                            else if (iObjectAccess == SecurityAccess.Delete)
                                            {
                                                // Delete on a completed document needs CAN_DELETE,
                                                // unless the row is obsolete.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_DELETE";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_DELETE") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_DELETE";
                                                    }
                                                }
                                                // For an obsolete row, the deletion key is dropped
                                                // from the list along with every other key, and only
                                                // the obsolete key remains.
                                                if (oDrDocStatus[0]["OBSOLETE_STATUS"].ToString().Length > 0)
                                                {
                                                    if (Convert.ToInt32(oDrDocStatus[0]["OBSOLETE_STATUS"].ToString()) == 1)
                                                    {
                                                        sPermission = string.Empty;
                                                        sPermission = "CAN_HANDLE_OBSELETE";
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.HandleObsolete;
                                                    }
                                                    else
                                                    {
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.Delete;
                                                    }
                                                }
                                                else
                                                {
                                                    oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.Delete;
                                                }
                                            }
                                            else if (iObjectAccess == SecurityAccess.ViewSpecter)
                                            {
                                                // Specter viewing on a completed document is subject
                                                // to the same override.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_VIEW_SPECTOR";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_VIEW_SPECTOR") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_VIEW_SPECTOR";
                                                    }
                                                }
                                                // A flag of 1 replaces the specter key and sets
                                                // HandleObsolete.
                                                if (oDrDocStatus[0]["OBSOLETE_STATUS"].ToString().Length > 0)
                                                {
                                                    if (Convert.ToInt32(oDrDocStatus[0]["OBSOLETE_STATUS"].ToString()) == 1)
                                                    {
                                                        sPermission = string.Empty;
                                                        sPermission = "CAN_HANDLE_OBSELETE";
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.HandleObsolete;
                                                    }
                                                    else
                                                    {
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.ViewSpecter;
                                                    }
                                                }
                                                else
                                                {
                                                    oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.ViewSpecter;
                                                }
                                            }
                                            else if (iObjectAccess == SecurityAccess.AddAttachment || iObjectAccess == SecurityAccess.AddComments)
                                            {
                                                // Attachments and comments on a completed document
                                                // need the attachment key, unless the row is
                                                // obsolete.
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "CAN_ADD_ATTACHMENTS";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("CAN_ADD_ATTACHMENTS") == false)
                                                    {
                                                        sPermission = sPermission + ",CAN_ADD_ATTACHMENTS";
                                                    }
                                                }
                                                // For an obsolete row, the attachment key is
                                                // replaced by the obsolete key and the row gets
                                                // HandleObsolete.
                                                if (oDrDocStatus[0]["OBSOLETE_STATUS"].ToString().Length > 0)
                                                {
                                                    if (Convert.ToInt32(oDrDocStatus[0]["OBSOLETE_STATUS"].ToString()) == 1)
                                                    {
                                                        sPermission = string.Empty;
                                                        sPermission = "CAN_HANDLE_OBSELETE";
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.HandleObsolete;
                                                    }
                                                    else
                                                    {
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.AddAttachment;
                                                    }
                                                }
                                                else
                                                {
                                                    oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.AddAttachment;
                                                }
                                            }
                                            else if (iObjectAccess == SecurityAccess.AddMarkup)
                                            {
                                                if (sPermission.Length == 0)
                                                {
                                                    sPermission = "USER_ACCESS_MARKUP";
                                                }
                                                else
                                                {
                                                    if (sPermission.Contains("USER_ACCESS_MARKUP") == false)
                                                    {
                                                        sPermission = sPermission + ",USER_ACCESS_MARKUP";
                                                    }
                                                }
                                                if (oDrDocStatus[0]["OBSOLETE_STATUS"].ToString().Length > 0)
                                                {
                                                    if (Convert.ToInt32(oDrDocStatus[0]["OBSOLETE_STATUS"].ToString()) == 1)
                                                    {
                                                        sPermission = string.Empty;
                                                        sPermission = "CAN_HANDLE_OBSELETE";
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.HandleObsolete;
                                                    }
                                                    else
                                                    {
                                                        oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.AddMarkup;
                                                    }
                                                }
                                                else
                                                {
                                                    oDsObjectAccess.Tables[0].Rows[intCount]["OBJECT_RIGHTS"] = (int)SecurityAccess.AddMarkup;
                                                }
                                            }
                                            // Access values outside these branches leave completed
                                            // rows untouched, including the obsolete check.
                                            break;
                                        #endregion WORK FLOW COMPLETED
                                        // Any other document status adds no key and leaves
                                        // OBJECT_RIGHTS as it was, which is DBNull if the column
                                        // was just added.
                                        default:
                                            break;

                                    }
                                }
                            }
                        }
                        // Commits the OBJECT_RIGHTS edits and any added column into the rows'
                        // current values, so the caller receives them with RowState Unchanged.
                        // This is reached only when the query succeeded.
                        oDsObjectAccess.AcceptChanges();
                    }
                }
                else
                {
                    // Non-document types set sPermission outright, replacing any incoming value,
                    // where documents appended to it. OBJECT_RIGHTS is not used here.
                    sObject = string.Empty;
                    // The object type's integer value minus one selects a row of the
                    // SecurityModuleRightsMsg table. The enum values must therefore start at 1 and
                    // follow the table's row order, and a value of 0 would index -1 and throw.
                    int iindex = (int)iObjectType - 1;
                    // The name read from that row is inserted into the object-level messages, for
                    // example "You do not have view permission in this " + name + ".".
                    sObject = CSecurity.CSecurityMsg.SecurityModuleRightsMsg[iindex, (int)CSecurity.CSecurityMsg.EnumSecurityFields.Name];
                    #region CAN_EDIT
                    // Access values that match none of the branches below leave sPermission and
                    // sMessage as passed in.
                    if (iObjectAccess == SecurityAccess.Edit)
                    {
                        // The key is set before the message text and does not depend on the access
                        // type. Only sMessage varies by object type and access type.
                        sPermission = "CAN_EDIT";
                        // An object-level check names the object type in the message. The
                        // genealogy wording is used for any other access type value.
                        if (iAccessType == SecurityAccessType.Object)
                        {

                            // Notification profiles get "manage" wording in place of "edit", but
                            // the required key is still CAN_EDIT.
                            if (iObjectType == WShared.NucleusEnumerators.Nucleus_Objects.NOTIFICATION_PROFILE)
                                sMessage = "You do not have manage permission in this " + sObject + ".";
                            else
                                sMessage = "You do not have edit permission in this " + sObject + ".";
                        }
                        else
                        {

                            // The genealogy texts end with a colon and no name, as they stand.
                            // Product Structure gets its own sentence without the colon.
                            if (iObjectType == WShared.NucleusEnumerators.Nucleus_Objects.NOTIFICATION_PROFILE)
                                sMessage = "You do not have manage permission in this genealogy:";
                            else if (iObjectType == WShared.NucleusEnumerators.Nucleus_Objects.PRODUCT_STRUCTURE)
                                sMessage = "You do not have edit permission in Product Structure.";
                            else
                                sMessage = "You do not have edit permission in this genealogy:";
                        }
                    }
                    #endregion CAN_EDIT
                    #region CAN_VIEW
                    else if (iObjectAccess == SecurityAccess.View)
                    {
                        // Only View is matched here. ViewAttachment, which the document path
                        // treats like View, matches no branch in this path and leaves both outputs
                        // unchanged.
                        sPermission = "CAN_VIEW";
                        // Object-level view checks use the type name. Other access types fall to
                        // the genealogy or Product Structure text.
                        if (iAccessType == SecurityAccessType.Object)
                            sMessage = "You do not have view permission in this " + sObject + ".";
                        else
                        {

                            // Product Structure is the only type with its own non-object view
                            // message. Notification profiles use the generic genealogy text here.
                            if (iObjectType == WShared.NucleusEnumerators.Nucleus_Objects.PRODUCT_STRUCTURE)
                                sMessage = "You do not have view permission in Product Structure.";
                            else
                                sMessage = "You do not have view permission in this genealogy:";
                        }
                    }
                    #endregion CAN_VIEW
                    #region CAN_COPY
                    else if (iObjectAccess == SecurityAccess.Copy)
                    {
                        // Only Copy is matched here. CopyAttachment matches no branch in this path
                        // and leaves both outputs unchanged.
                        sPermission = "CAN_COPY";
                        if (iAccessType == SecurityAccessType.Object)
                            sMessage = "You do not have copy permission in this " + sObject + ".";
                        else
                        {

                            if (iObjectType == WShared.NucleusEnumerators.Nucleus_Objects.PRODUCT_STRUCTURE)
                                sMessage = "You do not have copy permission in Product Structure.";
                            else
                                sMessage = "You do not have copy permission in this genealogy:";
                        }
                    }
                    #endregion CAN_COPY_TO
                    #region CAN_DELETE
                    else if (iObjectAccess == SecurityAccess.Delete)
                    {
                        // Delete needs the same key here as in the document path, and the messages
                        // follow the view and copy pattern.
                        sPermission = "CAN_DELETE";
                        if (iAccessType == SecurityAccessType.Object)
                            sMessage = "You do not have delete permission in this " + sObject + ".";
                        else
                        {

                            if (iObjectType == WShared.NucleusEnumerators.Nucleus_Objects.PRODUCT_STRUCTURE)
                                sMessage = "You do not have delete permission in Product Structure.";
                            else
                                sMessage = "You do not have delete permission in this genealogy:";
                        }
                    }
                    #endregion CAN_DELETE
                    #region CAN_PRINT
                    else if (iObjectAccess == SecurityAccess.Print)
                    {
                        // Print has no Product Structure special case. Non-object checks always
                        // use the genealogy text.
                        sPermission = "CAN_PRINT";
                        if (iAccessType == SecurityAccessType.Object)
                            sMessage = "You do not have print permission in this " + sObject + ".";
                        else
                            sMessage = "You do not have print permission in this genealogy:";
                    }
                    #endregion CAN_PRINT
                    #region CAN_SEND_PRINT_REQUEST
                    else if (iObjectAccess == SecurityAccess.SendPrintRequest)
                    {
                        // Print requests use the same key as in the document path, with object or
                        // genealogy wording.
                        sPermission = "CAN_SEND_PRINT_REQUEST";
                        if (iAccessType == SecurityAccessType.Object)
                            sMessage = "You do not have send print request permission in this " + sObject + ".";
                        else
                            sMessage = "You do not have send print request permission in this genealogy:";
                    }
                    #endregion CAN_SEND_PRINT_REQUEST
                    #region CAN_SEND_SCAN_REQUEST
                    else if (iObjectAccess == SecurityAccess.SendScanRequest)
                    {
                        // Scan requests mirror print requests: a fixed key with object or
                        // genealogy wording.
                        sPermission = "CAN_SEND_SCAN_REQUEST";
                        if (iAccessType == SecurityAccessType.Object)
                            sMessage = "You do not have send scan request permission in this " + sObject + ".";
                        else
                            sMessage = "You do not have send scan request permission in this genealogy:";
                    }
                    #endregion CAN_SEND_SCAN_REQUEST
                    #region CAN_ADD_ATTACHMENTS_OR_COMMENTS
                    else if (iObjectAccess == SecurityAccess.AddAttachment || iObjectAccess == SecurityAccess.AddComments)
                    {
                        // AddComments shares the attachment key and the attachment wording, as in
                        // the document path.
                        sPermission = "CAN_ADD_ATTACHMENTS";
                        if (iAccessType == SecurityAccessType.Object)
                            sMessage = "You do not have add attachment permission in this " + sObject + ".";
                        else
                            sMessage = "You do not have add attachment permission in this genealogy:";
                    }
                    #endregion CAN_ADD_ATTACHMENTS_OR_COMMENTS
                    #region ADD_MARKUP
                    else if (iObjectAccess == SecurityAccess.AddMarkup)
                    {
                        // Markup uses USER_ACCESS_MARKUP, the same key as the document path.
                        sPermission = "USER_ACCESS_MARKUP";
                        if (iAccessType == SecurityAccessType.Object)
                            sMessage = "You do not have add markup permission in this " + sObject + ".";
                        else
                            sMessage = "You do not have add markup permission in this genealogy:";
                    }
                    #endregion ADD_MARKUP
                }
            }
            finally
            {
                // Runs on every exit, including the early returns and thrown exceptions. It clears
                // only local references; the ref parameters, and the dataset edits made above,
                // keep their values for the caller.
                aSQLQuery = null;
                oDsPromotionHistory = null;
                sSQL = null;
                sErrorDescription = null;
                sCondition = null;
                oStrContainerIDs = null;
                sObject = null;
                oDrDocStatus = null;
            }
        }

        #endregion SM_CheckViewOrEditSecurity
    }

    #endregion CSECURITY
}
