/*
 * These partial CSecurity methods refine an object-access DataSet that the caller passes by
 * reference and that they edit in place. Each query method reads the ids in table 0 (OBJECT_ID or
 * WF_RUN_ID) and normalises them through ToIntegerText. It joins them into an SQL list, runs the
 * query through oTools.GetData, and writes the answer back into the same rows as USER_IN_ACTIVE,
 * GENO_KEY, OBJECT_PERMISSION or SEC_MESSAGE. Each of the four query methods leaves the DataSet
 * untouched when it is null or empty, or when any row has OBJECT_ID -1. CallGarbageCollector runs
 * only at the end of SM_ProjectObjectSecurity.
 */
using System;
using System.Text;
using Shared;
using System.Data;
using WMsg;
using WBizLogics;


namespace WSecurity
{
    /// <summary>
    /// Summary description for CSecurity.
    /// </summary>
    public partial class CSecurity
    {
		#region Private Methods

        /// <summary>
        /// Sets USER_IN_ACTIVE to 1 on each row whose workflow run has a routing-history entry sent
        /// to sLoginName. For a BOM edit check, it then denies every non-ADMIN row left unmarked. A
        /// failed read that returns an error message throws. A failed read without a message
        /// returns quietly, and the BOM step is then skipped.
        /// </summary>
        private void WF_IsUserInActiveWFStage(NucleusEnumerators.Nucleus_Objects iObjectType, SecurityAccess iObjectAccess, ref System.Data.DataSet oDsObjectAccess, string sLoginName)
        {
            int  iResult                      = -1;
            string sErrorMessage              = string.Empty;
            // Only slot 0 is filled here; the array shape follows what oTools.GetData is given
            // throughout this class.
            string[] sSQL                     = new string[2];
            string sSQLColumns                = string.Empty;
            string sSQLTableNames             = string.Empty;
            string sSQLFilterCriteria         = string.Empty;
            string sSQLFilterSortCriteria     = string.Empty;
            string sSQLGroupCriteria          = string.Empty;
            DataSet oDataSetGetData           = new DataSet();
            DataRow[] oDataRows               = null;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();

            try
            {            
                // Any missing table or empty first table ends the method with nothing changed. The
                // inner Rows.Count > 0 test repeats this guard and is always true once inside.
                if ( oDsObjectAccess != null && oDsObjectAccess.Tables.Count >=1  && oDsObjectAccess.Tables[0].Rows.Count >= 1 )
                {                
                    if ( oDsObjectAccess.Tables[0].Rows.Count > 0 )
                    {
                        // A row with OBJECT_ID -1 makes the whole set pass through unchanged,
                        // whatever the other rows hold.
                        oDataRows = oDsObjectAccess.Tables[0].Select("OBJECT_ID = -1");
                        if ( oDataRows != null && oDataRows.Length != 0 )
                            return;
                        else
                        {
                            // Check current WF stage.
                            for (int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++)
                            {
                                // Add to list.
                                if ( oDsObjectAccess.Tables[0].Rows[i]["WF_RUN_ID"].ToString().Length > 0 )
                                    // Append to bulder.
                                    if ( builder.Length == 0 )
                                        builder.Append(ToIntegerText(oDsObjectAccess.Tables[0].Rows[i]["WF_RUN_ID"]));
                                    else
                                        builder.Append("," + ToIntegerText(oDsObjectAccess.Tables[0].Rows[i]["WF_RUN_ID"]));
                            }//for.
                            // Create strings.
                            if ( oDsObjectAccess.Tables[0].Rows.Count == 1 )
                            {
                                // The filter shape depends on the row count, not on how many ids
                                // were collected. With two rows holding run ids 40 and 41, the
                                // list is "40,41" and the criterion is " WR.RUN_ID in (40,41)".
                                // With one row whose WF_RUN_ID is empty, the criterion is
                                // "WR.RUN_ID =" but the builder stays empty, so the check below
                                // skips building the query.
                                sSQLGroupCriteria = "WR.RUN_ID =" + builder.ToString();
                            }
                            else if ( oDsObjectAccess.Tables[0].Rows.Count > 1 )
                            {
                                sSQLGroupCriteria = " WR.RUN_ID in (" + builder.ToString() + ")";
                            }
                            // Create sql.
                            if ( builder.Length > 0 && sSQLGroupCriteria.Length > 0 )
                            {
                                // The access level is read from row 0 alone and applied to the
                                // whole batch. A missing column or non-numeric text leaves it 0,
                                // and 0 always takes the status-filtered query.
                                int iObjAccess = 0;
                                if ( oDsObjectAccess.Tables[0].Columns.Contains("OBJECT_RIGHTS") ) int.TryParse(oDsObjectAccess.Tables[0].Rows[0]["OBJECT_RIGHTS"].ToString(), out iObjAccess);

                                // For DMS with ViewWorkflowCompleted rights, the STATUS filters
                                // are dropped. Any guided history entry sent to the user then
                                // counts, including ones on runs no longer at status 0.
                                if ( iObjectType == NucleusEnumerators.Nucleus_Objects.DMS && iObjAccess == (int)SecurityAccess.ViewWorkflowCompleted )
                                {
                                    sSQL[0] = "*,select WFRH.SENT_TO,WFRH.RUN_ID from WF_RUN_ROUTING_HISTORY WFRH,WF_RUN WR WHERE WR.RUN_ID = WFRH.RUN_ID AND "
                                                + sSQLGroupCriteria + "  AND WFRH.SENT_TO =  N'" + oTools.CompileSQL(sLoginName.ToString()) + "' AND WFRH.GUIDED_UNGUIDED = 1";
                                }
                                else
                                {
                                    // Default case: both the history entry and the run must have
                                    // STATUS 0, so only a current, open assignment marks the row.
                                    // The login name goes through oTools.CompileSQL before being
                                    // placed inside the N'' literal.
                                    sSQL[0] = "*,select WFRH.SENT_TO,WFRH.RUN_ID from WF_RUN_ROUTING_HISTORY WFRH,WF_RUN WR WHERE WR.RUN_ID = WFRH.RUN_ID AND "
                                                + sSQLGroupCriteria + "  and  WFRH.STATUS = 0 AND WR.STATUS = 0 and WFRH.SENT_TO =  N'" + oTools.CompileSQL(sLoginName.ToString()) + "' AND WFRH.GUIDED_UNGUIDED = 1";
                                }
                            }
                        }
                    }
                    // Check result.
                    iResult = oTools.GetData(oTools.Native, 
                                             sSQL,
                                             ref oDataSetGetData,
                                             ref sErrorMessage);

                    // Validate result.
                    if ( iResult == 1 && oDataSetGetData != null && oDataSetGetData.Tables.Count >= 1 )
                    {
                        // An empty result is not an error. No row is marked, AcceptChanges is not
                        // called, and the BOM step below still runs, so every row will be unmarked
                        // for it.
                        if ( oDataSetGetData.Tables[0].Rows.Count > 0 )
                        {
                            // Compare results.
                            for ( int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++ )
                            {
                                // Add to list.
                                if ( oDsObjectAccess.Tables[0].Rows[i]["WF_RUN_ID"].ToString().Length > 0 )
                                {
                                    // Convert.ToInt32 throws on a non-numeric WF_RUN_ID. Such a
                                    // value would already have thrown in ToIntegerText while the
                                    // list was built. Several rows sharing one run id are all
                                    // marked from the same result.
                                    oDataRows = oDataSetGetData.Tables[0].Select("RUN_ID=" + Convert.ToInt32(oDsObjectAccess.Tables[0].Rows[i]["WF_RUN_ID"].ToString()).ToString());
                                    if ( oDataRows != null && oDataRows.Length != 0 )
                                    {
                                        // The flag is only ever raised to 1 here, never reset. A
                                        // row that arrived with USER_IN_ACTIVE = 1 keeps it even
                                        // if the query finds no match.
                                        oDsObjectAccess.Tables[0].Rows[i]["USER_IN_ACTIVE"] = 1;
                                    }
                                }
                            }
                            // Commits the USER_IN_ACTIVE writes, so these rows read as unchanged
                            // to anything that later inspects row state.
                            oDsObjectAccess.AcceptChanges();
                        }
                    }
                    else
                    {
                        // GetData result other than 1, or a null or tableless DataSet: the error
                        // text decides whether this is fatal. With no text, the method returns
                        // before the BOM rule, leaving rows as they were.
                        if ( sErrorMessage.Length > 0 )
                            throw new Exception("Failed to read workflow details. ERROR :" + sErrorMessage);
                        else
                            return;
                    }
                  
                    // Handle BOM security.
                    if ( iObjectType == NucleusEnumerators.Nucleus_Objects.BOM && iObjectAccess == SecurityAccess.Edit)
                    {
                        // The comparison is an exact, case-sensitive string match on "ADMIN"; any
                        // other spelling of the name goes through the check.
                        if ( sLoginName != "ADMIN" )
                        {
                            // ISNULL treats a DBNull USER_IN_ACTIVE as 0. Rows never matched in
                            // the history query are therefore selected along with any set to other
                            // values.
                            oDataRows = oDsObjectAccess.Tables[0].Select("ISNULL(USER_IN_ACTIVE,0) <> 1");
                            if ( oDataRows != null && oDataRows.Length != 0 )
                            {
                               for ( int i = 0; i < oDataRows.Length; i++ )
                               {
                                    // These writes come after AcceptChanges, so the denied rows
                                    // stay in a modified state in the caller's DataSet.
                                    oDataRows[i]["OBJECT_PERMISSION"] = 0;
                                    oDataRows[i]["SEC_MESSAGE"]       = "Failed to Edit BOM,"+ sLoginName +" not the current stage resource of the Workflow. Only Admin users or current stage users can edit the BOM.";
                               }
                            }
                        }
                    }
                
                   
                }
            }
            finally
            {
                // Only local references are dropped here; the caller's DataSet keeps every change
                // made above.
                oDataSetGetData = null;
                sSQL            = null;
                sSQLColumns     = string.Empty;
                sSQLTableNames  = string.Empty;
                sSQLFilterCriteria = string.Empty;
                sSQLFilterSortCriteria = string.Empty;
                sSQLGroupCriteria   = string.Empty;
                builder         = null;
                oDataRows       = null;
            }
        }
        /// <summary>
        /// Copies each object's GENO_KEY into the matching row of table 0, looking it up in the
        /// master table for the object type, or in GENEALOGY for BOMs. True is returned when the
        /// lookup runs, or when there are no ids to look up, whether or not any key is found. False
        /// is returned for an empty input or an OBJECT_ID -1 row. False is also returned for an
        /// unmapped type, a failed query, or an empty result.
        /// </summary>
        private bool SM_IsObjectHavingGenealogy(NucleusEnumerators.Nucleus_Objects iObjectType, ref System.Data.DataSet oDsObjectAccess, string sLoginName)
        {
            int     iResult                 = -1;
            string[] sSQL                   = new string[2];
            string sErrorMessage            = string.Empty;
            string sType                    = string.Empty;
            string sID                      = string.Empty;
            string sSQLWhereClause          = string.Empty;
            string sList                    = string.Empty;
            DataSet oDataSetTasks           = new DataSet();
            bool bResult                    = false;
            DataRow[] oDataRows             = null;

            // Local builder object.
            StringBuilder builder;

            try
            {
                // Validate user data set data.
                if ( oDsObjectAccess != null && oDsObjectAccess.Tables.Count >=1  && oDsObjectAccess.Tables[0].Rows.Count >= 1 )
                {                
                    if ( oDsObjectAccess.Tables[0].Rows.Count > 0 )
                    {
                        oDataRows = oDsObjectAccess.Tables[0].Select("OBJECT_ID = -1");
                        if ( oDataRows != null && oDataRows.Length != 0 )
                            return bResult;
                        else
                        {
                            // Prepare variables.
                            switch ( iObjectType )
                            {
                                // Each supported type maps to a table and its key column. These
                                // two strings are pasted straight into the SELECT and WHERE text
                                // below.
                                case NucleusEnumerators.Nucleus_Objects.DMS:
                                    {
                                        sType = "DOC_INFO";
                                        sID = "IDOC_ID";

                                        break;
                                    }
                                case NucleusEnumerators.Nucleus_Objects.Part:
                                    {
                                        sType = "PART_MASTER";
                                        sID = "PART_ID";

                                        break;
                                    }
                                case NucleusEnumerators.Nucleus_Objects.Task:
                                    {
                                        sType = "WBS_DETAILS";
                                        sID = "TASK_ID";

                                        break;
                                    }
                                case NucleusEnumerators.Nucleus_Objects.Enquiry:
                                    {
                                        sType = "ORDER_MASTER";
                                        sID = "ORDER_ID";

                                        break;
                                    }
                            
                                case NucleusEnumerators.Nucleus_Objects.BOM:
                                    {
                                        sType = "BOM_HDR";
                                        sID = "BOM_ID";

                                        break;
                                    }
                                // Any type not listed, Project for example, returns false before
                                // any SQL is built.
                                default:
                                    return bResult;
                            }

                            // Create local builder.
                            builder = new StringBuilder();

                            // Compile SQL where clause.
                            for ( int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++ )
                            {
                                // Add to list.
                                if ( oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString().Length > 0 )
                                    // Append to bulder.
                                    if ( builder.Length == 0 )
                                        builder.Append(ToIntegerText(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"]));
                                    else
                                        builder.Append("," + ToIntegerText(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"]));
                            }//for.

                            // Retrieve list.
                            sList = builder.ToString();

                            // Clear builder.
                            builder = null;
                            // Create strings.
                            if ( oDsObjectAccess.Tables[0].Rows.Count == 1 )
                            {
                                // For a Part with OBJECT_IDs 12 and 15, the list is "12,15" and
                                // the clause becomes "WHERE PART_ID in(12,15)". With a single row,
                                // "=" is used instead.
                                sSQLWhereClause = "WHERE " + sID + " = " + sList;
                            }
                            else if ( oDsObjectAccess.Tables[0].Rows.Count > 1 )
                            {
                                sSQLWhereClause = "WHERE " + sID + " in(" + sList + ")";
                            }

                            // Create sql.
                            if ( sList.Length > 0 && sType.Length > 0 && sID.Length > 0 )
                            {
                                // BOMs take their key from GENEALOGY by joining BOM_HDR on the
                                // category, limited to GEN.OBJECT = 8. The WHERE clause built
                                // above names BOM_ID unqualified and is placed before that AND.
                                // Through the left outer join, the query can return several keys
                                // per BOM; the copy step uses the first.
                                if ( iObjectType == NucleusEnumerators.Nucleus_Objects.BOM )
                                {
                                    sSQL[0] = "*,SELECT DISTINCT GEN.GENO_KEY,BH.BOM_CATEGORY_ID,BH.BOM_ID " 
                                                        + "FROM GENEALOGY GEN "
                                                        + " LEFT OUTER JOIN BOM_HDR BH ON BH.BOM_CATEGORY_ID = GEN.OBJECT_CATEGORY " + sSQLWhereClause
                                                        + " AND GEN.OBJECT = 8";
                                }
                                else
                                {
                                    // Continuing the Part example, this gives "*,SELECT
                                    // GENO_KEY,PART_ID FROM PART_MASTER WHERE PART_ID in(12,15)".
                                    sSQL[0] = "*,SELECT GENO_KEY," + sID + " FROM " + sType + " " + sSQLWhereClause;
                                }
                                // Check result.
                                iResult = oTools.GetData(oTools.Native, 
                                                         sSQL,
                                                         ref oDataSetTasks,
                                                         ref sErrorMessage);
                                // Validate result.
                                if ( iResult != 1 || oDataSetTasks == null || oDataSetTasks.Tables.Count < 1 || oDataSetTasks.Tables[0].Rows.Count < 1 )
                                {
                                    // A failed or empty lookup returns false and leaves GENO_KEY
                                    // untouched on every row.
                                    return bResult;
                                }
                                else if ( oDataSetTasks.Tables[0].Rows.Count > 0 )
                                {
                                    // Compare results.
                                    for ( int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++ )
                                    {
                                        if ( oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString().Length > 0 )
                                        {
                                            // The result is searched by the same id column. Only
                                            // the first match's GENO_KEY is copied, as text. Rows
                                            // with no match keep their old value. No AcceptChanges
                                            // follows, so these edits remain pending.
                                            oDataRows = oDataSetTasks.Tables[0].Select(sID + " = " + Convert.ToInt32(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString()).ToString());
                                            if ( oDataRows != null && oDataRows.Length != 0 )
                                            {
                                                oDsObjectAccess.Tables[0].Rows[i]["GENO_KEY"] = oDataRows[0]["GENO_KEY"].ToString();                                      
                                            }
                                        }
                                    }
                                }
                            }

                            // Set result.
                            bResult = true;
                        }
                    }
                }

                // Return result.
                return bResult;
            }
            finally
            {
                sSQL            = null;
                oDataSetTasks   = null;
                sErrorMessage   = string.Empty;
                sType           = string.Empty;
                sID             = string.Empty;
                sSQLWhereClause = string.Empty;
                sList           = string.Empty;
                oDataRows       = null;
                builder         = null;
            }

        }
        /// <summary>
        /// Sets edit permission for Enquiry or Project rows from the user's ORDER_RESOURCES entry.
        /// For Project rows it then applies WBS_USERS entries, which take precedence. In
        /// OBJECT_PERMISSION, 0 means denied, with a SEC_MESSAGE, and 2 means allowed. Values the
        /// queries do not decide are left as the caller set them. Other object types pass through
        /// unchanged.
        /// </summary>
        private void SM_ProjectObjectSecurity(ref System.Data.DataSet oDsObjectAccess, string sLoginName, NucleusEnumerators.Nucleus_Objects iObjectType)
        {
            // Local variables.
            string  sObjectPermission   = string.Empty;
            string[] sSQL               = new string[2];
            string sErrorMessage        = string.Empty;
            string sSQLWhereClause      = string.Empty;
            DataRow[] oDataRows         = null;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            string sSecMessage          = string.Empty;
            DataSet oDataSetGetData     = new DataSet();
            int iResult                 = -1;

            try
            {                
                if ( oDsObjectAccess != null && oDsObjectAccess.Tables.Count >=1  && oDsObjectAccess.Tables[0].Rows.Count >= 1 )
                {                
                    if ( oDsObjectAccess.Tables[0].Rows.Count > 0 )
                    {
                        oDataRows = oDsObjectAccess.Tables[0].Select("OBJECT_ID = -1");
                        if ( oDataRows != null && oDataRows.Length != 0 )
                            return;
                        else
                        {
                            // Every other object type skips all queries but still reaches the
                            // garbage collection in the finally block.
                            if ( iObjectType == NucleusEnumerators.Nucleus_Objects.Enquiry || iObjectType == NucleusEnumerators.Nucleus_Objects.Project )
                            {
                                if ( iObjectType == NucleusEnumerators.Nucleus_Objects.Enquiry )
                                {
                                    sObjectPermission = "EDIT_PROJECT";
                                    sSecMessage       = "You do not have edit security permission in this enquiry/project.";
                                }
                                else if ( iObjectType == NucleusEnumerators.Nucleus_Objects.Project )
                                {
                                    // For Project, this is a column list, not one column. It
                                    // selects the permission and the WBS id from the joined
                                    // WBS_HEADER, which is why the lookup below renames it.
                                    sObjectPermission = "WBS_PERMISSION,WBS_HEADER.WBS_ID";
                                    sSecMessage       = "You do not have edit security permission in this WBS.";
                                }

                                // With one row, only row 0 is read. An empty OBJECT_ID there
                                // leaves the builder and the WHERE clause empty, so no query runs
                                // and nothing changes.
                                if ( oDsObjectAccess.Tables[0].Rows.Count == 1 )
                                {
                                    builder.Append(ToIntegerText(oDsObjectAccess.Tables[0].Rows[0]["OBJECT_ID"]));
                                    if ( builder.Length > 0 )
                                    {
                                        // Enquiry ids are order ids, matched directly. Project ids
                                        // are WBS ids: the subquery turns them into order ids, and
                                        // the join returns one row per WBS of each such order for
                                        // this login.
                                        if ( iObjectType != NucleusEnumerators.Nucleus_Objects.Project )
                                            sSQLWhereClause = " WHERE ORDER_ID = " + builder.ToString() + " AND ORDER_RESOURCES.LOGIN_NAME = N'" + oTools.CompileSQL(sLoginName) + "'";
                                        else
                                            sSQLWhereClause = " INNER JOIN WBS_HEADER ON WBS_HEADER.ORDER_ID = ORDER_RESOURCES.ORDER_ID WHERE ORDER_RESOURCES.ORDER_ID in(" 
                                                            + "SELECT ORDER_ID FROM WBS_HEADER WHERE WBS_ID =" + builder.ToString() + ") AND ORDER_RESOURCES.LOGIN_NAME = N'" + oTools.CompileSQL(sLoginName) + "'";
                                    }
                                }
                                else if ( oDsObjectAccess.Tables[0].Rows.Count > 1 )
                                {
                                    // Rows with empty OBJECT_ID are left out of the list, so ids
                                    // 5, empty and 7 give "5,7".
                                    for ( int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++ )
                                    {
                                        // Add to list.
                                        if ( oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString().Length > 0 )
                                            // Append to bulder.
                                            if ( builder.Length == 0 )
                                                builder.Append(ToIntegerText(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"]));
                                            else
                                                builder.Append("," + ToIntegerText(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"]));
                                    }//for.

                                    if ( builder.Length > 0 )
                                    {
                                        if ( iObjectType != NucleusEnumerators.Nucleus_Objects.Project )
                                            sSQLWhereClause = " WHERE ORDER_ID in(" + builder.ToString() + ")AND ORDER_RESOURCES.LOGIN_NAME = N'" + oTools.CompileSQL(sLoginName) + "'";
                                        else
                                            sSQLWhereClause = " INNER JOIN WBS_HEADER ON WBS_HEADER.ORDER_ID = ORDER_RESOURCES.ORDER_ID WHERE ORDER_RESOURCES.ORDER_ID in(" 
                                                            + "SELECT ORDER_ID FROM WBS_HEADER WHERE WBS_ID in (" + builder.ToString() + ")) AND ORDER_RESOURCES.LOGIN_NAME = N'" + oTools.CompileSQL(sLoginName) + "'";
                                    }
                                }

                                if ( sObjectPermission.Length > 0 && sSQLWhereClause.Length >0 )
                                {
                                    // For WBS ids 5 and 7, the second query reads the user's
                                    // WBS_USERS rows for both. Its result arrives as table 1 and
                                    // is applied after the ORDER_RESOURCES pass.
                                    sSQL[0] = "*,SELECT " + sObjectPermission + ",ORDER_RESOURCES.ORDER_ID FROM ORDER_RESOURCES " + sSQLWhereClause;
                                    if(  iObjectType == NucleusEnumerators.Nucleus_Objects.Project )
                                        sSQL[1] = "*,SELECT WBS_PERMISSION,WBS_ID FROM WBS_USERS WHERE LOGIN_NAME = N'" + oTools.CompileSQL(sLoginName) + "' AND WBS_ID in(" + builder.ToString() + ")";

                                    // Check result.
                                    iResult = oTools.GetData(oTools.Native, 
                                                             sSQL,
                                                             ref oDataSetGetData,
                                                             ref sErrorMessage);

                                    // Validate result.
                                    if ( iResult != 1 || oDataSetGetData == null || oDataSetGetData.Tables.Count < 1 )
                                    {
                                        // A failed read returns with nothing changed, without
                                        // throwing and without looking at sErrorMessage.
                                        return;
                                    }

                                    // No ORDER_RESOURCES row for this login denies every input
                                    // row, including rows with empty OBJECT_ID. For Project,
                                    // WBS_USERS can still grant access below.
                                    if ( oDataSetGetData.Tables[0].Rows.Count < 1 )
                                    {
                                       for ( int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++ )
                                        {
                                            oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 0;
                                            oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"]       = sSecMessage.ToString();
                                        }
                                    }
                                    else if ( oDataSetGetData.Tables[0].Rows.Count > 0 )
                                    {

                                        for ( int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++ )
                                        {
                                            if ( oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString().Length > 0 )
                                            {
                                                oDataRows = null;
                                                if ( iObjectType == NucleusEnumerators.Nucleus_Objects.Project )
                                                {
                                                    // For Project, the match is on the WBS id returned
                                                    // by the join. The permission name is cut down to
                                                    // the single result column WBS_PERMISSION before it
                                                    // is read below.
                                                    oDataRows = oDataSetGetData.Tables[0].Select("WBS_ID =" + Convert.ToInt32(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString()).ToString());
                                                    sObjectPermission = "WBS_PERMISSION";
                                                    sSecMessage       = "You do not have edit security permission in this WBS.";
                                                }
                                                else
                                                {
                                                    // For Enquiry, the match is on
                                                    // ORDER_RESOURCES.ORDER_ID, which appears in the
                                                    // result as ORDER_ID.
                                                    oDataRows = oDataSetGetData.Tables[0].Select("ORDER_ID =" + Convert.ToInt32(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString()).ToString());
                                                }

                                                if ( oDataRows != null && oDataRows.Length != 0 )
                                                {
                                                    // Only 0 and 1 are acted on: 0 denies with the
                                                    // message, and 1 becomes 2. Empty values, other
                                                    // numbers and rows with no match leave
                                                    // OBJECT_PERMISSION as it was. Non-numeric text
                                                    // makes Convert.ToInt32 throw.
                                                    if ( oDataRows[0][sObjectPermission].ToString().Length > 0 && Convert.ToInt32(oDataRows[0][sObjectPermission].ToString()) == 0 )
                                                    {
                                                        oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 0;
                                                        oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"]       = sSecMessage.ToString();
                                                    }
                                                    else if ( oDataRows[0][sObjectPermission].ToString().Length > 0 && Convert.ToInt32(oDataRows[0][sObjectPermission].ToString()) == 1)
                                                    {
                                                        oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 2;                                      
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // This pass runs even when the first table was empty, and
                                    // whenever the user has any WBS_USERS row for the requested
                                    // ids. From then on, a WBS with no entry of its own is denied.
                                    if ( iObjectType == NucleusEnumerators.Nucleus_Objects.Project )
                                    {
                                        if ( oDataSetGetData.Tables.Count > 1 && oDataSetGetData.Tables[1].Rows.Count > 0 )
                                        {
                                            for ( int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++ )
                                            {
                                                oDataRows = null;
                                                // Empty ids are skipped as in the loop above.
                                                // Convert.ToInt32 throws on a non-numeric OBJECT_ID.
                                                if ( oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString().Length == 0 )
                                                    continue;
                                                // Worked case: ORDER_RESOURCES gives WBS 5 and WBS 7
                                                // a permission of 1, so both get 2. WBS_USERS holds
                                                // only (5, 0), so WBS 5 becomes 0 through the match,
                                                // and WBS 7 becomes 0 through the no-match branch.
                                                oDataRows = oDataSetGetData.Tables[1].Select("WBS_ID =" + Convert.ToInt32(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString()).ToString());
                                                if ( oDataRows != null && oDataRows.Length != 0 )
                                                {
                                                    if ( oDataRows[0]["WBS_PERMISSION"].ToString().Length > 0  && Convert.ToInt32(oDataRows[0]["WBS_PERMISSION"].ToString()) == 0 )
                                                    {
                                                        oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 0;
                                                        oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"]       = "You do not have edit security permission in this WBS.";
                                                    }
                                                    else if ( oDataRows[0]["WBS_PERMISSION"].ToString().Length > 0 && Convert.ToInt32(oDataRows[0]["WBS_PERMISSION"].ToString()) == 1)
                                                    {
                                                        oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 2;                                      
                                                    }
                                                }
                                                else
                                                {
                                                    // Missing from a non-empty WBS_USERS result
                                                    // overrides any grant from the ORDER_RESOURCES pass.
                                                    oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 0;
                                                    oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"]       = "You do not have edit security permission in this WBS.";
                                                }
                                            }//for
                                        }
                                    }
                                }
                            }//if.
                        }//else
                    }//if.
                }//if.
            }
            finally
            {
                // The finally block runs on every exit, including the early returns, so each call
                // ends with a forced collection.
                sSQL                    = null;
                oDataSetGetData         = null;
                sObjectPermission       = string.Empty;
                sErrorMessage           = null;
                sSQLWhereClause         = null;
                builder                 = null;
                sSecMessage             = null;
                oDataRows               = null;
                CallGarbageCollector();
            }
        }

        /// <summary>
        /// Forces a full garbage collection and blocks until pending finalizers have run. Any
        /// exception from either call is swallowed, so the caller never sees a failure from here.
        /// </summary>
        private void CallGarbageCollector()
        {
            try
            {
                System.GC.Collect();
                System.GC.WaitForPendingFinalizers();
            }
            catch
            {}
        }

        /// <summary>
        /// Makes sure only integer text reaches the SQL strings. For example, "0012" becomes "12",
        /// and DBNull or empty text stays empty. Text such as "12.5" throws FormatException, a
        /// value outside the Int32 range throws OverflowException, and a null argument throws
        /// NullReferenceException.
        /// </summary>
        private static string ToIntegerText(object oValue)
        {
            string sValue = oValue.ToString();
            return sValue.Length > 0 ? Convert.ToInt32(sValue).ToString() : sValue;
        }

        /// <summary>
        /// Sets task access from WBS_TASK_USERS. A task with no listed users is open to everyone
        /// and gets 2. A task with listed users gets 2 only for a listed login, and otherwise 0
        /// with a message. Only Task objects are handled, and a failed read changes nothing.
        /// </summary>
        private void SM_TaskAccessUserSecurity(ref System.Data.DataSet oDsObjectAccess, string sLoginName, NucleusEnumerators.Nucleus_Objects iObjectType)
        {
            // Local variables.
            string[] sSQL = new string[2];
            string sSQLWhereClause      = string.Empty;
            string sErrorMessage        = string.Empty;
            DataRow[] oDataRows         = null;
            System.Text.StringBuilder builder = new System.Text.StringBuilder();
            string sSecMessage          = string.Empty;
            DataSet oDataSetGetData     = new DataSet();
            int iResult                 = -1;

            try
            {
                if ( oDsObjectAccess != null && oDsObjectAccess.Tables.Count >=1  && oDsObjectAccess.Tables[0].Rows.Count >= 1 )
                {                
                    if ( oDsObjectAccess.Tables[0].Rows.Count > 0 )
                    {
                        oDataRows = oDsObjectAccess.Tables[0].Select("OBJECT_ID = -1");
                        if ( oDataRows != null && oDataRows.Length != 0 )
                            return;
                        else
                        {
                            if ( iObjectType == NucleusEnumerators.Nucleus_Objects.Task )
                            {
                                sSecMessage = "You do not have task access permission on this task";

                                // With a single row, an empty OBJECT_ID leaves the WHERE clause
                                // empty, so no query runs and the row keeps its permission.
                                if ( oDsObjectAccess.Tables[0].Rows.Count == 1 )
                                {
                                    builder.Append(ToIntegerText(oDsObjectAccess.Tables[0].Rows[0]["OBJECT_ID"]));
                                    if ( builder.Length > 0 )
                                        sSQLWhereClause = " WHERE TASK_ID = " + builder.ToString();
                                }
                                else if ( oDsObjectAccess.Tables[0].Rows.Count > 1 )
                                {
                                    for ( int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++ )
                                    {
                                        // Add to list.
                                        if ( oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString().Length > 0 )
                                            // Append to bulder.
                                            if ( builder.Length == 0 )
                                                builder.Append(ToIntegerText(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"]));
                                            else
                                                builder.Append("," + ToIntegerText(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"]));
                                    }//for.

                                    if ( builder.Length > 0 )
                                        sSQLWhereClause = " WHERE TASK_ID IN(" + builder.ToString() + ")";
                                }

                                if ( sSQLWhereClause.Length >0 )
                                {
                                    // The query returns every user assigned to the listed tasks,
                                    // not just this login. The split between restricted and open
                                    // tasks is made in memory below.
                                    sSQL[0] = "*,SELECT TASK_ID,LOGIN_NAME FROM WBS_TASK_USERS " + sSQLWhereClause; 

                                    // Check result.
                                    iResult = oTools.GetData(oTools.Native, 
                                                             sSQL,
                                                             ref oDataSetGetData,
                                                             ref sErrorMessage);

                                    // Validate result.
                                    if ( iResult != 1 || oDataSetGetData == null || oDataSetGetData.Tables.Count < 1 )
                                    {
                                        return;
                                    }

                                    // No assignments for any requested task opens all rows, even
                                    // those with empty OBJECT_ID.
                                    if ( oDataSetGetData.Tables[0].Rows.Count < 1 )
                                    {
                                       for ( int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++ )
                                            oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 2;
                                    }
                                    else if ( oDataSetGetData.Tables[0].Rows.Count > 0 )
                                    {
                                        oDataRows = null;

                                        for ( int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++ )
                                        {
                                            if ( oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString().Length > 0 )
                                            {
                                                oDataRows = null;
                                                // The first Select only asks whether the task has
                                                // any assigned users at all. Tasks with none fall to
                                                // the else branch further down and are allowed.
                                                oDataRows = oDataSetGetData.Tables[0].Select("TASK_ID =" + Convert.ToInt32(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString()).ToString());
                                                if ( oDataRows != null && oDataRows.Length != 0 )
                                                {
                                                    oDataRows = null;
                                                    // This is a DataTable filter expression, not SQL.
                                                    // Whether the login comparison is case-sensitive
                                                    // follows the result table's CaseSensitive setting.
                                                    // Example: with (10, A), (10, B) and (11, B)
                                                    // assigned and login A, task 10 gets 2, task 11 gets
                                                    // 0 and task 12, not listed, gets 2.
                                                    oDataRows = oDataSetGetData.Tables[0].Select("TASK_ID =" + Convert.ToInt32(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_ID"].ToString()).ToString()
                                                                                                + " AND LOGIN_NAME='" + oTools.CompileSQL(sLoginName) + "'");
                                                    if ( oDataRows != null && oDataRows.Length != 0 )
                                                        oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 2;                                      
                                                    else
                                                    {
                                                        oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 0;
                                                        oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"]       = sSecMessage.ToString();
                                                    }
                                                }
                                                else
                                                    oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 2;                                      
                                            }
                                        }
                                    }
                                }
                            }//if.
                        }//else
                    }//if.
                }//if.
            }
            finally
            {
                // Only locals are cleared; unlike SM_ProjectObjectSecurity, no garbage collection
                // is forced here.
                sSQL                    = null;
                oDataSetGetData         = null;
                sErrorMessage           = null;
                sSQLWhereClause         = null;
                builder                 = null;
                sSecMessage             = null;
                oDataRows               = null;
            }
        }
        #endregion

    }
}
