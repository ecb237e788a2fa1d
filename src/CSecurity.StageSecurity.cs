/*
 * Decides, for each row of the caller's dataset, what a login may do with an object based on the
 * workflow stage the object is routed to, and writes OBJECT_PERMISSION and SEC_MESSAGE in place.
 * SM_IsLinkedToWF copies WF_RUN_ID and WF_TEAM_ID from WF_RUN. For documents without a run of
 * their own, it takes TASK_ID and the run of the linked task instead. SM_StageSecurity reads
 * status-0 routing-history rows joined to the team's stage settings. For documents it then
 * rechecks rows not at permission 1 against their task's workflow, a pass that needs the TASK_ID
 * column SM_IsLinkedToWF adds. Ids are converted to integer text before they are placed in SQL or
 * filter strings.
 */
using System;
using System.Text;
using Shared;
using Nucleus_Objects = Shared.NucleusEnumerators.Nucleus_Objects;

namespace WSecurity
{
    public partial class CSecurity
    {
        /// <summary>
        /// Expects the first table of oDsObjectAccess to hold OBJECT_ID, OBJECT_PERMISSION and
        /// SEC_MESSAGE, plus TASK_ID for the document task pass. Rows are changed in place. A
        /// failed query ends the call without an exception and leaves rows as they were set up to
        /// that point.
        /// </summary>
        private void SM_StageSecurity(Nucleus_Objects iObjectType, ref System.Data.DataSet oDsObjectAccess, string sLoginName, CSecurity.SecurityAccess iObjectAccess)
        {
            int iReturn = -1;
            string sObjectType = string.Empty;
            string sDbResult = string.Empty;
            StringBuilder sbObjectsIds = new StringBuilder();
            string sTableValue = string.Empty;
            string sSQL = string.Empty;
            string sAccess = string.Empty;
            string sMessage = string.Empty;
            System.Data.DataSet oDataSetAccess = new System.Data.DataSet();
            System.Data.DataSet oDataSetObjects = new System.Data.DataSet();
            string[] saSQLBatchCollection = new string[2];

            try
            {
                if (oDsObjectAccess == null || oDsObjectAccess.Tables.Count < 1 || oDsObjectAccess.Tables[0].Rows.Count < 1)
                {
                    return;
                }
                if (oDsObjectAccess.Tables[0].Rows.Count > 0)
                {
                    
                    // A single row with OBJECT_ID -1 makes the whole call return before any query,
                    // leaving every row unchanged.
                    System.Data.DataRow[] oDataRow = oDsObjectAccess.Tables[0].Select("OBJECT_ID = -1");
                    if (oDataRow != null && oDataRow.Length != 0)
                    {
                        return;
                    }
                }
                // Maps the type to the code compared with WF_RUN.OBJECT_TYPE; a type outside these
                // seven leaves sObjectType empty.
                switch ((int)iObjectType)
                {
                    case (int)Nucleus_Objects.Document:
                        sObjectType = "DOC";
                        break;
                    case (int)Nucleus_Objects.DCR:
                        sObjectType = "DCR";
                        break;
                    case (int)Nucleus_Objects.DCN:
                        sObjectType = "DCN";
                        break;
                    case (int)Nucleus_Objects.BOM:
                        sObjectType = "BOM";
                        break;
                    case (int)Nucleus_Objects.Parts:
                        sObjectType = "PRT";
                        break;
                    case (int)Nucleus_Objects.TaskMgt:
                        sObjectType = "TSK";
                        break;
                    case (int)Nucleus_Objects.DRM:
                        sObjectType = "MOM";
                        break;

                }
                // Supplies the name of the stage access column to read (sAccess) and the message
                // written with permission values 0 and 2. An empty column name ends the call with
                // rows untouched.
                SM_ResolveSecurityAccess(iObjectType, CSecurity.SecurityAccessType.Stage, iObjectAccess, CSecurity.TypeOfSecurity.Stage, ref oDsObjectAccess, sLoginName, ref sAccess, ref sMessage);
                if (sAccess.Length == 0)
                    return;
                if (iObjectType == Nucleus_Objects.TaskMgt && iObjectAccess == CSecurity.SecurityAccess.Edit)
                {
                    //TASK is not an workflow object, hence task edit options should not depend on workflow object permissions
                    for (int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++)
                    {
                        oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 2;
                    }
                    // Returning here also skips the AcceptChanges below, so these edits stay
                    // pending in the dataset.
                    return;
                }
                // Several rows build an IN list and one row builds an equality. For OBJECT_IDs 12
                // and 15 the filter is "AND WR.OBJECT_ID in (12,15)"; for a single 12 it is "AND
                // WR.OBJECT_ID =12".
                if (oDsObjectAccess.Tables[0].Rows.Count > 1)
                {
                    for (int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++)
                    {
                        if (sbObjectsIds.Length == 0)
                            sbObjectsIds.Append(SM_ToSqlId(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"]));
                        else
                            sbObjectsIds.Append("," + SM_ToSqlId(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"]));
                    }
                    if (sbObjectsIds.Length > 0)
                    {
                        sTableValue = "AND WR.OBJECT_ID in (" + sbObjectsIds.ToString() + ")";
                    }
                }
                else if (oDsObjectAccess.Tables[0].Rows.Count == 1)
                {
                    sbObjectsIds.Append(SM_ToSqlId(oDsObjectAccess.Tables[0].Rows[0]["OBJECT_ID"]));
                    sTableValue = "AND WR.OBJECT_ID =" + sbObjectsIds.ToString();
                }
                if (sbObjectsIds.Length > 0 && sTableValue.Length > 0)
                {
                    StringBuilder sbQuery = new StringBuilder();
                    // Reads, for each workflow run of these objects, its routing-history rows with
                    // STATUS 0, joined to the team stage settings of the stage each row was sent
                    // to. The stage access columns come back alongside RH.SENT_TO, which is
                    // matched against the login name below.
                    sbQuery.Append("*,SELECT WTSD.STAGE_TYPE,(SELECT IS_EXTERNAL FROM WF_RUN_STAGE_STATUS WHERE ROUTING_ID=RH.ROUTING_ID) IS_EXTERNAL,WR.GUIDED_UNGUIDED,");
                    sbQuery.Append(" WR.OBJECT_ID,WTSD.WF_TEAM_ID,WTSD.USR_ACCESS,WTSD.USER_ACCESS_COMMENT_MARKUP,");
                    sbQuery.Append(" WTSD.USER_ACCESS_SQUADCHECK,WTSD.USER_ACCESS_SPECTER,");
                    sbQuery.Append(" WTSD.USER_ACCESS_VIEW_DOC,USER_ACCESS_CHECKIN_CHECKOUT,RH.SENT_TO FROM WF_RUN WR ");
                    sbQuery.Append(" INNER JOIN WF_RUN_ROUTING_HISTORY RH ON RH.RUN_ID=WR.RUN_ID AND RH.STATUS=0 ");
                    sbQuery.Append(" INNER JOIN WF_TEAM_STAGE_DET WTSD ON WTSD.WF_TEAM_ID=WR.WF_TEAM_ID ");
                    sbQuery.Append(" AND WTSD.STAGE_ID=RH.SENT_TO_STAGE_ID ");
                    // DOC and TSK runs are read whatever RH.GUIDED_UNGUIDED holds; every other
                    // type only takes routing rows with RH.GUIDED_UNGUIDED = 1.
                    if (sObjectType == "DOC" || sObjectType == "TSK")
                    {
                        sbQuery.Append(" WHERE WR.OBJECT_TYPE= N'" + sObjectType + "'" + sTableValue);
                    }
                    else
                    {
                        sbQuery.Append(" WHERE WR.OBJECT_TYPE= N'" + sObjectType + "'" + sTableValue + " AND RH.GUIDED_UNGUIDED = 1");
                    }
                    saSQLBatchCollection[0] = sbQuery.ToString();
                    iReturn = oTools.GetData(oTools.Native, saSQLBatchCollection, ref oDataSetAccess, ref sDbResult);
                    // Anything other than 1 from GetData, or no result table, ends the call with
                    // no exception and no AcceptChanges.
                    if (iReturn != 1 || oDataSetAccess == null || oDataSetAccess.Tables.Count < 1)
                    {
                        return;
                    }
                    if (oDataSetAccess.Tables[0].Rows.Count > 0)
                    {

                        // Each caller row is matched by OBJECT_ID against the routing rows; an
                        // object with no routing row keeps its incoming permission and message.
                        for (int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++)
                        {
                            System.Data.DataRow[] oDataRow = oDataSetAccess.Tables[0].Select("OBJECT_ID=" + SM_ToSqlId(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"]));
                            // Several routing rows for one object are judged only by the rows
                            // whose SENT_TO is the login. If any has the access column at 1 the
                            // object is granted; otherwise any at 0 gives 0; otherwise 2. For
                            // example, rows (other user, 1) and (login, 0) give 0. Nothing changes
                            // if the result lacks the sAccess column.
                            if (oDataRow != null && oDataRow.Length > 1)
                            {
                                System.Data.DataSet oDataSetTemp = new System.Data.DataSet();
                                // Merge copies the matched rows with their schema into a new
                                // table, so the Selects below only see this object's routing rows.
                                oDataSetTemp.Merge(oDataRow);
                                oDataSetTemp.AcceptChanges();
                                if (oDataSetTemp != null && oDataSetTemp.Tables.Count > 0 && oDataSetTemp.Tables[0].Rows.Count > 0)
                                {
                                    if (oDataSetTemp.Tables[0].Columns.Contains(sAccess))
                                    {
                                        // The login passes through oTools.CompileSQL before it is
                                        // placed in the quoted filter value.
                                        System.Data.DataRow[] oDataRowAccessRights = oDataSetTemp.Tables[0].Select(sAccess + " = 1 AND SENT_TO ='" + oTools.CompileSQL(sLoginName) + "' ");
                                        if (oDataRowAccessRights != null && oDataRowAccessRights.Length != 0)
                                        {
                                            oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = (int)OBJECT_PERMISSION.GRANT;
                                            oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = string.Empty;
                                        }
                                        else
                                        {
                                            System.Data.DataRow[] oDataRowNoAccessRights = oDataSetTemp.Tables[0].Select(sAccess + " = 0 AND SENT_TO ='" + oTools.CompileSQL(sLoginName) + "' ");
                                            if (oDataRowNoAccessRights != null && oDataRowNoAccessRights.Length != 0)
                                            {
                                                oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 0;
                                                oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = sMessage.ToString();
                                            }
                                            else
                                            {
                                                // Reached when none of the routing rows were sent to
                                                // this login, so the object gets 2 with the message.
                                                oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 2;
                                                oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = sMessage.ToString();

                                            }
                                        }
                                    }
                                }
                            }
                            else if (oDataRow.Length == 1)
                            {

                                // A single routing row is copied as it is, without checking
                                // SENT_TO. Its value goes into OBJECT_PERMISSION, with sMessage
                                // for 0 or 2 and an empty message otherwise. An empty value leaves
                                // the row alone, and a non-numeric one makes Convert.ToInt32 throw
                                // FormatException.
                                if (oDataRow[0].Table.Columns.Contains(sAccess) && oDataRow[0][sAccess].ToString().Length > 0)
                                {
                                    if (System.Convert.ToInt32(oDataRow[0][sAccess].ToString()) == 0 || System.Convert.ToInt32(oDataRow[0][sAccess].ToString()) == 2)
                                    {
                                        oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = sMessage.ToString();
                                        oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = oDataRow[0][sAccess];
                                    }
                                    else
                                    {
                                        oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = oDataRow[0][sAccess];
                                        oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = string.Empty;
                                    }
                                }
                            }
                        }
                    }
                }
                // Marks the permission edits above as accepted before the document pass selects on
                // OBJECT_PERMISSION again.
                oDsObjectAccess.AcceptChanges();
                // Documents linked to a task get a second check: rows not at permission 1 with a
                // nonzero TASK_ID are judged against the task's own workflow. The selected
                // DataRows belong to the caller's table, so writing to them updates the caller's
                // dataset.
                if (iObjectType == Nucleus_Objects.Document)
                {
                    // TASK_ID is added by SM_IsLinkedToWF for documents; without that column this
                    // pass is skipped.
                    if (oDsObjectAccess.Tables[0].Columns.Contains("TASK_ID"))
                    {
                        sbObjectsIds = new StringBuilder();
                        sTableValue = string.Empty;
                        System.Data.DataRow[] oDataRowDocumentAccess = oDsObjectAccess.Tables[0].Select("OBJECT_PERMISSION <> 1 AND TASK_ID <> 0 AND TASK_ID IS NOT NULL");
                        // Builds the task id list the same way as the object list above, from
                        // TASK_ID instead of OBJECT_ID.
                        if (oDataRowDocumentAccess != null && oDataRowDocumentAccess.Length > 1)
                        {
                            for (int i = 0; i < oDataRowDocumentAccess.Length; i++)
                            {
                                if (sbObjectsIds.Length == 0)
                                    sbObjectsIds.Append(SM_ToSqlId(oDataRowDocumentAccess[i]["TASK_ID"]));
                                else
                                    sbObjectsIds.Append("," + SM_ToSqlId(oDataRowDocumentAccess[i]["TASK_ID"]));
                            }
                            if (sbObjectsIds.Length > 0)
                            {
                                sTableValue = "AND WR.OBJECT_ID in (" + sbObjectsIds.ToString() + ")";
                            }
                        }
                        else if (oDataRowDocumentAccess.Length == 1)
                        {
                            sbObjectsIds.Append(SM_ToSqlId(oDataRowDocumentAccess[0]["TASK_ID"]));
                            sTableValue = "AND WR.OBJECT_ID =" + sbObjectsIds.ToString();
                        }
                        if (sbObjectsIds.Length > 0 && sTableValue.Length > 0)
                        {
                            StringBuilder sbQuery = new StringBuilder();
                            sbQuery.Append("*,SELECT WTSD.STAGE_TYPE,(SELECT IS_EXTERNAL FROM WF_RUN_STAGE_STATUS WHERE ROUTING_ID=RH.ROUTING_ID) IS_EXTERNAL,WR.GUIDED_UNGUIDED,");
                            sbQuery.Append(" WR.OBJECT_ID,WTSD.WF_TEAM_ID,WTSD.USR_ACCESS,WTSD.USER_ACCESS_COMMENT_MARKUP,");
                            sbQuery.Append(" WTSD.USER_ACCESS_SQUADCHECK,WTSD.USER_ACCESS_SPECTER,");
                            sbQuery.Append(" WTSD.USER_ACCESS_VIEW_DOC,USER_ACCESS_CHECKIN_CHECKOUT,RH.SENT_TO FROM WF_RUN WR ");
                            sbQuery.Append(" INNER JOIN WF_RUN_ROUTING_HISTORY RH ON RH.RUN_ID=WR.RUN_ID AND RH.STATUS=0 ");
                            sbQuery.Append(" INNER JOIN WF_TEAM_STAGE_DET WTSD ON WTSD.WF_TEAM_ID=WR.WF_TEAM_ID ");
                            sbQuery.Append(" AND WTSD.STAGE_ID=RH.SENT_TO_STAGE_ID ");
                            // Unlike the first query, the type here is fixed to TSK and routing
                            // rows always need RH.GUIDED_UNGUIDED = 1.
                            sbQuery.Append(" WHERE WR.OBJECT_TYPE='TSK'" + sTableValue + " AND RH.GUIDED_UNGUIDED = 1");
                            saSQLBatchCollection[0] = sbQuery.ToString();
                            iReturn = oTools.GetData(oTools.Native, saSQLBatchCollection, ref oDataSetObjects, ref sDbResult);
                            // A failed task query returns quietly, leaving the edits already made
                            // in place.
                            if (iReturn != 1 || oDataSetObjects == null || oDataSetObjects.Tables.Count < 1)
                            {
                                return;
                            }
                            if (oDataSetObjects.Tables[0].Rows.Count > 0)
                            {
                                // Each document is matched to routing rows by its TASK_ID, and the
                                // same multi-row and single-row rules as the object pass decide
                                // its permission.
                                for (int i = 0; i < oDataRowDocumentAccess.Length; i++)
                                {
                                    System.Data.DataRow[] oDataRowTask = oDataSetObjects.Tables[0].Select("OBJECT_ID=" + SM_ToSqlId(oDataRowDocumentAccess[i]["TASK_ID"]));
                                    if (oDataRowTask != null && oDataRowTask.Length > 1)
                                    {
                                        System.Data.DataSet oDataSetTemp = new System.Data.DataSet();
                                        oDataSetTemp.Merge(oDataRowTask);
                                        oDataSetTemp.AcceptChanges();
                                        if (oDataSetTemp != null && oDataSetTemp.Tables.Count > 0 && oDataSetTemp.Tables[0].Rows.Count > 0)
                                        {
                                            if (oDataSetTemp.Tables[0].Columns.Contains(sAccess))
                                            {
                                                System.Data.DataRow[] oDataRowAccessRights = oDataSetTemp.Tables[0].Select(sAccess + " = 1 AND SENT_TO = '" + oTools.CompileSQL(sLoginName) + "' ");
                                                if (oDataRowAccessRights != null && oDataRowAccessRights.Length != 0)
                                                {
                                                    oDataRowDocumentAccess[i]["OBJECT_PERMISSION"] = (int)OBJECT_PERMISSION.GRANT;
                                                    oDataRowDocumentAccess[i]["SEC_MESSAGE"] = string.Empty;
                                                }
                                                else
                                                {
                                                    System.Data.DataRow[] oDataRowNoAccessRights = oDataSetTemp.Tables[0].Select(sAccess + " = 0 AND SENT_TO = '" + oTools.CompileSQL(sLoginName) + "' ");
                                                    if (oDataRowNoAccessRights != null && oDataRowNoAccessRights.Length != 0)
                                                    {
                                                        oDataRowDocumentAccess[i]["OBJECT_PERMISSION"] = 0;
                                                        oDataRowDocumentAccess[i]["SEC_MESSAGE"] = sMessage.ToString();
                                                    }
                                                    else
                                                    {
                                                        oDataRowDocumentAccess[i]["OBJECT_PERMISSION"] = 2;
                                                        oDataRowDocumentAccess[i]["SEC_MESSAGE"] = sMessage.ToString();

                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else if (oDataRowTask.Length == 1)
                                    {

                                        // As in the object pass, a lone task routing row is copied
                                        // without checking SENT_TO.
                                        if (oDataRowTask[0].Table.Columns.Contains(sAccess) && oDataRowTask[0][sAccess].ToString().Length > 0)
                                        {
                                            if (System.Convert.ToInt32(oDataRowTask[0][sAccess].ToString()) == 0 || System.Convert.ToInt32(oDataRowTask[0][sAccess].ToString()) == 2)
                                            {
                                                oDataRowDocumentAccess[i]["SEC_MESSAGE"] = sMessage.ToString();
                                                oDataRowDocumentAccess[i]["OBJECT_PERMISSION"] = oDataRowTask[0][sAccess];
                                            }
                                            else
                                            {
                                                oDataRowDocumentAccess[i]["OBJECT_PERMISSION"] = oDataRowTask[0][sAccess];
                                                oDataRowDocumentAccess[i]["SEC_MESSAGE"] = string.Empty;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                oDataSetAccess = null;
                oDataSetObjects = null;
                saSQLBatchCollection = null;
            }

        }


        /// <summary>
        /// Fills WF_RUN_ID and WF_TEAM_ID on the caller's rows, which must already have those
        /// columns. For documents with no run, it also sets TASK_ID from the task they are linked
        /// to. Unlike SM_StageSecurity, a failed WF_RUN read throws an exception carrying the
        /// database message.
        /// </summary>
        private void SM_IsLinkedToWF(Nucleus_Objects iObjectType, string sLoginName, ref System.Data.DataSet oDsObjectAccess)
        {
            int iReturn = -1;
            string sObjectType = string.Empty;
            string sDbResult = string.Empty;
            StringBuilder sbObjectsIds = new StringBuilder();
            string sTableValue = string.Empty;
            string sSQL = string.Empty;

            string sMessage = string.Empty;
            System.Data.DataSet oDataSetAccess = new System.Data.DataSet();
            System.Data.DataSet oDataSetObjects = new System.Data.DataSet();
            string[] saSQLBatchCollection = new string[2];

            try
            {
                if (oDsObjectAccess == null || oDsObjectAccess.Tables.Count < 1 || oDsObjectAccess.Tables[0].Rows.Count < 1)
                {
                    return;
                }
                if (oDsObjectAccess.Tables[0].Rows.Count > 0)
                {
                    // As in SM_StageSecurity, any row with OBJECT_ID -1 ends the call before any
                    // query.
                    System.Data.DataRow[] oDataRow = oDsObjectAccess.Tables[0].Select("OBJECT_ID = -1");
                    if (oDataRow != null && oDataRow.Length != 0)
                    {
                        return;
                    }
                }
                switch ((int)iObjectType)
                {
                    case (int)Nucleus_Objects.Document:
                        sObjectType = "DOC";
                        break;
                    case (int)Nucleus_Objects.DCR:
                        sObjectType = "DCR";
                        break;
                    case (int)Nucleus_Objects.DCN:
                        sObjectType = "DCN";
                        break;
                    case (int)Nucleus_Objects.BOM:
                        sObjectType = "BOM";
                        break;
                    case (int)Nucleus_Objects.Parts:
                        sObjectType = "PRT";
                        break;
                    case (int)Nucleus_Objects.TaskMgt:
                        sObjectType = "TSK";
                        break;
                    case (int)Nucleus_Objects.DRM:
                        sObjectType = "MOM";
                        break;

                }
                if (oDsObjectAccess != null && oDsObjectAccess.Tables.Count > 0 && oDsObjectAccess.Tables[0].Rows.Count > 0)
                {
                    // One row is quoted as a string literal, e.g. "AND OBJECT_ID=N'12'"; several
                    // rows give an unquoted list such as "AND OBJECT_ID IN (12,15)".
                    if (oDsObjectAccess.Tables[0].Rows.Count == 1)
                    {
                        sbObjectsIds.Append(SM_ToSqlId(oDsObjectAccess.Tables[0].Rows[0]["OBJECT_ID"]));
                        sTableValue = "AND OBJECT_ID=N'" + sbObjectsIds.ToString() + "'";
                    }
                    else
                    {
                        for (int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++)
                        {
                            if (sbObjectsIds.Length == 0)
                                sbObjectsIds.Append(SM_ToSqlId(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"]));
                            else
                                sbObjectsIds.Append("," + SM_ToSqlId(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"]));
                        }
                        if (sbObjectsIds.Length > 0)
                        {
                            sTableValue = "AND OBJECT_ID IN (" + sbObjectsIds.ToString() + ")";
                        }
                    }

                    // Only the seven mapped types are looked up; any other type returns here with
                    // the rows unchanged.
                    if (sObjectType != "DOC" && sObjectType != "DCN" && sObjectType != "DCR" && sObjectType != "MOM" && sObjectType != "TSK"
                        && sObjectType != "PRT" && sObjectType != "BOM")
                    {
                        return;
                    }
                    if (sTableValue.Length > 0)
                    {
                        // DOC and TSK runs are read regardless of GUIDED_UNGUIDED; other types
                        // need GUIDED_UNGUIDED = 1.
                        if (sObjectType == "DOC" || sObjectType == "TSK")
                        {
                            saSQLBatchCollection[0] = "*,select RUN_ID,STATUS,OBJECT_ID,OBJECT_TYPE,GUIDED_UNGUIDED,WF_TEAM_ID from WF_RUN WHERE OBJECT_TYPE =  N'" + sObjectType.ToString() + "'" + sTableValue;
                        }
                        else
                        {
                            saSQLBatchCollection[0] = "*,select RUN_ID,STATUS,OBJECT_ID,OBJECT_TYPE,GUIDED_UNGUIDED,WF_TEAM_ID from WF_RUN WHERE OBJECT_TYPE =  N'" + sObjectType.ToString() + "'" + sTableValue + "AND GUIDED_UNGUIDED =1";
                        }



                        iReturn = oTools.GetData(oTools.Native, saSQLBatchCollection, ref oDataSetAccess, ref sDbResult);

                        if (iReturn != 1 || oDataSetAccess == null || oDataSetAccess.Tables.Count < 1)
                        {
                            throw new System.Exception("Failed to read workflow details. ERROR :" + sDbResult);
                        }
                        if (oDataSetAccess.Tables[0].Rows.Count > 0)
                        {
                            int iRights = 0;
                            // OBJECT_RIGHTS is read only from the first row and applies to every
                            // row. A missing column or a value that does not parse leaves iRights
                            // at 0.
                            if (oDsObjectAccess.Tables[0].Columns.Contains("OBJECT_RIGHTS"))
                                int.TryParse(oDsObjectAccess.Tables[0].Rows[0]["OBJECT_RIGHTS"].ToString(), out iRights);
                            for (int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++)
                            {
                                System.Data.DataRow[] oDataRow;
                                // Documents whose rights equal ViewWorkflowCompleted match runs of
                                // any STATUS; everything else only matches runs with STATUS 0.
                                // Where several runs match, the first in result order is used.
                                if (iObjectType == Nucleus_Objects.Document && iRights == (int)CSecurity.SecurityAccess.ViewWorkflowCompleted)
                                    oDataRow = oDataSetAccess.Tables[0].Select("OBJECT_ID=" + Convert.ToInt32(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString()).ToString());
                                else
                                    oDataRow = oDataSetAccess.Tables[0].Select("OBJECT_ID=" + Convert.ToInt32(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString()).ToString() + " AND STATUS = 0");
                                if (oDataRow != null && oDataRow.Length != 0)
                                {


                                    // Empty RUN_ID or WF_TEAM_ID values are not copied, so the row
                                    // keeps what it had.
                                    if (oDataRow[0]["RUN_ID"].ToString().Length > 0)
                                        oDsObjectAccess.Tables[0].Rows[i]["WF_RUN_ID"] = oDataRow[0]["RUN_ID"];
                                    if (oDataRow[0]["WF_TEAM_ID"].ToString().Length > 0)
                                        oDsObjectAccess.Tables[0].Rows[i]["WF_TEAM_ID"] = oDataRow[0]["WF_TEAM_ID"];
                                }
                            }
                        }
                    }
                    // Marks the run ids written above as accepted before the rows still lacking a
                    // run are selected.
                    oDsObjectAccess.AcceptChanges();
                    sbObjectsIds = new StringBuilder();
                    sTableValue = string.Empty;
                    // Rows still without a run (WF_RUN_ID 0 or null) are gathered for the
                    // task-link lookup, with ids filtered under the WO alias.
                    System.Data.DataRow[] oDataRowObjectAccess = oDsObjectAccess.Tables[0].Select("WF_RUN_ID= 0 OR WF_RUN_ID IS NULL");
                    if (oDataRowObjectAccess != null && oDataRowObjectAccess.Length != 0)
                    {
                        if (oDataRowObjectAccess.Length == 1)
                        {
                            // One row gives "AND WO.OBJECT_ID=12"; several give an IN list.
                            sbObjectsIds.Append(SM_ToSqlId(oDataRowObjectAccess[0]["OBJECT_ID"]));
                            sTableValue = "AND WO.OBJECT_ID=" + sbObjectsIds.ToString();
                        }
                        else if (oDataRowObjectAccess.Length > 1)
                        {
                            for (int i = 0; i < oDataRowObjectAccess.Length; i++)
                            {
                                if (sbObjectsIds.Length == 0)
                                    sbObjectsIds.Append(SM_ToSqlId(oDataRowObjectAccess[i]["OBJECT_ID"]));
                                else
                                    sbObjectsIds.Append("," + SM_ToSqlId(oDataRowObjectAccess[i]["OBJECT_ID"]));
                            }
                            if (sbObjectsIds.Length > 0)
                            {
                                sTableValue = "AND WO.OBJECT_ID  in (" + sbObjectsIds.ToString() + ")";
                            }
                        }

                        // Only documents are looked up in WBS_OBJECTS, through links with
                        // WO.OBJECT_TYPE 0 and WO.LINK_TYPE 0. These are left-joined to the linked
                        // task's TSK run, so a task without a run still returns a row with null
                        // RUN_ID.
                        if (iObjectType == Nucleus_Objects.Document)
                        {
                            if (sbObjectsIds.Length > 0 && sTableValue.Length > 0)
                            {
                                if (sObjectType == "DOC")
                                {
                                    saSQLBatchCollection[0] = "*,SELECT WO.TASK_ID,WO.OBJECT_ID,WO.OBJECT_TYPE,WR.RUN_ID,WR.WF_TEAM_ID,WR.GUIDED_UNGUIDED FROM WBS_OBJECTS WO "
                                        + " LEFT OUTER JOIN WF_RUN WR ON WR.OBJECT_ID = WO.TASK_ID AND WR.OBJECT_TYPE = 'TSK' WHERE WO.OBJECT_TYPE = 0" + sTableValue + "AND WO.LINK_TYPE = 0";
                                }
                                else
                                {
                                    saSQLBatchCollection[0] = "*,SELECT WO.TASK_ID,WO.OBJECT_ID,WO.OBJECT_TYPE,WR.RUN_ID,WR.WF_TEAM_ID,WR.GUIDED_UNGUIDED FROM WBS_OBJECTS WO "
                                        + " LEFT OUTER JOIN WF_RUN WR ON WR.OBJECT_ID = WO.TASK_ID AND WR.OBJECT_TYPE = 'TSK' WHERE WO.OBJECT_TYPE = 0" + sTableValue + "AND WO.LINK_TYPE = 0 AND WR.GUIDED_UNGUIDED =1";
                                }

                                // A failed read or no link rows returns without adding TASK_ID or
                                // calling the final AcceptChanges.
                                iReturn = oTools.GetData(oTools.Native, saSQLBatchCollection, ref oDataSetObjects, ref sDbResult);
                                if (iReturn != 1 || oDataSetObjects == null || oDataSetObjects.Tables.Count < 1 || oDataSetObjects.Tables[0].Rows.Count < 1)
                                {
                                    return;
                                }
                            }
                            // TASK_ID is added as an int column when missing; SM_StageSecurity's
                            // document task pass runs only when this column exists.
                            if (!oDsObjectAccess.Tables[0].Columns.Contains("TASK_ID"))
                            {
                                oDsObjectAccess.Tables[0].Columns.Add("TASK_ID", typeof(int));
                            }
                            for (int i = 0; i < oDataRowObjectAccess.Length; i++)
                            {
                                if (oDataRowObjectAccess[i]["OBJECT_ID"].ToString().Length > 0)
                                {
                                    // Uses the first link row for each document. Its TASK_ID is
                                    // copied even when RUN_ID and WF_TEAM_ID are null, so a
                                    // document linked to a task without a run gets TASK_ID but
                                    // keeps its WF_RUN_ID.
                                    System.Data.DataRow[] oDataRowTaskWorkflow = oDataSetObjects.Tables[0].Select("OBJECT_ID=" + Convert.ToInt32(oDataRowObjectAccess[i]["OBJECT_ID"].ToString()).ToString() + " AND OBJECT_TYPE = 0");
                                    if (oDataRowTaskWorkflow != null && oDataRowTaskWorkflow.Length != 0)
                                    {
                                        if (oDataRowTaskWorkflow[0]["RUN_ID"].ToString().Length > 0)
                                            oDataRowObjectAccess[i]["WF_RUN_ID"] = oDataRowTaskWorkflow[0]["RUN_ID"];
                                        if (oDataRowTaskWorkflow[0]["WF_TEAM_ID"].ToString().Length > 0)
                                            oDataRowObjectAccess[i]["WF_TEAM_ID"] = oDataRowTaskWorkflow[0]["WF_TEAM_ID"];
                                        if (oDataRowTaskWorkflow[0]["TASK_ID"].ToString().Length > 0)
                                            oDataRowObjectAccess[i]["TASK_ID"] = oDataRowTaskWorkflow[0]["TASK_ID"];
                                    }
                                }
                            }
                        }
                        oDsObjectAccess.AcceptChanges();
                    }
                }
            }
            finally
            {
                oDataSetAccess = null;
                oDataSetObjects = null;
                saSQLBatchCollection = null;
            }
        }

        /// <summary>
        /// Turns a cell value into the integer text used in SQL and filter expressions. An empty
        /// string or DBNull gives an empty string, "0012" gives "12", and a non-numeric or
        /// out-of-range value throws from Convert.ToInt32.
        /// </summary>
        private static string SM_ToSqlId(object oValue)
        {
            string sValue = oValue.ToString();
            if (sValue.Length == 0)
                return sValue;
            return Convert.ToInt32(sValue).ToString();
        }
    }
}
