/*
 * Works out, for each genealogy-keyed record in the caller's dataset, whether the login may
 * perform the requested access, and writes OBJECT_PERMISSION, SEC_MESSAGE and GENEALOGY_STRING
 * back into the caller's rows in place. SM_ResolveSecurityAccess first supplies a shared
 * permission column and message. The record keys then drive one GetData call that carries three
 * queries: the user's direct grants, the grants of the user's groups, and the genealogy paths. A
 * user pass writes direct grants and marks keys that have none with 2, and a group pass then
 * revisits only rows holding 2, so the user pass has to run first. A read failure is thrown to the
 * caller after the finally block clears the locals.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Windows.Forms;
using Shared;
using Nucleus_GateWay;

namespace WSecurity
{
    public partial class CSecurity
    {
        #region GenealogySecurity
        /// <summary>
        /// Derives the access level for the security access type Level applied to genealogy based objects
        /// </summary>
        private void SM_GenealogySecurity(Shared.NucleusEnumerators.Nucleus_Objects iObjectType, ref DataSet oDsObjectAccess, string sLoginName, SecurityAccess iObjectAccess)
        {
            // sColumnName and sViewColMsg are the shared column and message for rows without
            // OBJECT_RIGHTS. sViewColumn and sColumnMsg are cleared and refilled for each row that
            // has one, so neither pair ever replaces the other.
            string sColumnName = string.Empty;
            string sViewColumn = string.Empty;
            string sColumnMsg = string.Empty;
            string sViewColMsg = string.Empty;
            // sGenoKey is the condition appended after a table name or WHERE in all three queries,
            // built from the comma-joined keys in sGenoKeyList. It stays empty when no key text is
            // found, which blocks every query further down.
            string sGenoKey = string.Empty;
            string sGenoKeyList = string.Empty;

            // One slot per query. The results come back in oDsSecurity as tables in the same order
            // as the slots.
            string[] sbQuery = new string[3];
            string sErrorMsg = string.Empty;
            // Stays -1 until GetData runs. Only a negative result is treated as a failure.
            int iRetVal = -1;
            DataSet oDsSecurity = new DataSet();
            // oDrProcess is reused for every lookup into the user and group result tables, so its
            // contents are only valid inside the branch that filled it.
            DataRow[] oDrProcess;
            // iVal holds the user grant read through the shared column, iVal1 the parsed
            // OBJECT_RIGHTS of the current row, and iVal2 the group grant read during the group
            // pass.
            int iVal = -1;
            int iVal1 = -1;
            int iVal2 = -1;
            // Path of the current record, appended to denial messages for non-TAB objects. It is
            // reset before every lookup so a missing path never borrows the previous row's.
            string sGenoString = string.Empty;

            // Only used when there is more than one record. The single-record case builds the
            // condition directly.
            StringBuilder oSB;

            // There is no catch, only a finally. Every exception, including the thrown read
            // failure and any conversion error, therefore leaves the method after the cleanup.
            try
            {
                // A null dataset, no tables or no rows leaves the caller's dataset untouched, so
                // callers must not expect OBJECT_PERMISSION or SEC_MESSAGE to be set in that case.
                if (oDsObjectAccess == null || !(oDsObjectAccess.Tables.Count >= 1) || oDsObjectAccess.Tables[0].Rows.Count < 1)
                {
                    // Returning here skips the finally-only cleanup of nothing yet assigned. The
                    // caller's dataset is not modified.
                    return;
                }

                if (oDsObjectAccess.Tables[0].Rows.Count > 0)
                {
                    // Any row with OBJECT_ID -1 makes the whole method return with every row left
                    // as it came in. Select needs an OBJECT_ID column in the table.
                    DataRow[] dataRows = oDsObjectAccess.Tables[0].Select("OBJECT_ID= -1");
                    if (dataRows != null && dataRows.Length > 0)
                        return;
                }

                // This sets sColumnName and sViewColMsg. They are used for rows that have no
                // OBJECT_RIGHTS column, where no per-row column is chosen.
                SM_ResolveSecurityAccess(iObjectType, SecurityAccessType.Level, iObjectAccess, TypeOfSecurity.Level, ref oDsObjectAccess, sLoginName, ref sColumnName, ref sViewColMsg);

                // This builds the key filter. Keys 12 and 40 give " GENO_KEY in(12,40)", and a
                // single key 12 gives " GENO_KEY=12".
                if (oDsObjectAccess.Tables[0].Rows.Count > 1)
                {
                    // Keys are joined in row order. A key repeated across records appears twice in
                    // the list, which the IN condition still matches once per grant row.
                    oSB = new StringBuilder(); 
                    for (int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++)
                    {
                        if (oSB.Length == 0)
                            oSB.Append(oDsObjectAccess.Tables[0].Rows[i]["GENO_KEY"].ToString());
                        else
                            oSB.Append("," + oDsObjectAccess.Tables[0].Rows[i]["GENO_KEY"].ToString());
                    }

                    sGenoKeyList = oSB.ToString();
                    oSB = null;

                    if (sGenoKeyList.Length > 0)
                    {
                        sGenoKey = " GENO_KEY in(" + sGenoKeyList + ")";
                    }
                }
                else if (oDsObjectAccess.Tables[0].Rows.Count == 1)
                {
                    // One record gives an equality condition instead of IN. A blank GENO_KEY here
                    // leaves sGenoKey empty, so no query runs.
                    sGenoKeyList = oDsObjectAccess.Tables[0].Rows[0]["GENO_KEY"].ToString();
                    if (sGenoKeyList.Length > 0)
                    {
                        sGenoKey = " GENO_KEY=" + sGenoKeyList;
                    }
                }

                // An empty column name or no key skips all queries, and the records keep whatever
                // permission values they already had.
                if (sColumnName.Length > 0 && sGenoKey.Length > 0)
                {
                    // Result tables are read by position: table 0 holds the user grants, table 1
                    // the group grants and table 2 the genealogy paths. Reordering these queries
                    // breaks every lookup below.
                    sbQuery[0] = "*,SELECT " + sColumnName + ",SEC_GENEALOGY_USER.GENO_KEY AS OBJECT_ID,GENEALOGY.GENEALOGY_STRING FROM  SEC_GENEALOGY_USER " +
                                " INNER JOIN GENEALOGY on GENEALOGY.GENO_KEY = SEC_GENEALOGY_USER.GENO_KEY " +
                                " WHERE UPPER(LOGIN_NAME) =  N'" + oTools.CompileSQL(sLoginName.ToUpper()) + "' AND OBJECT_TYPE = " + ((int)iObjectType).ToString() + " AND SEC_GENEALOGY_USER." + sGenoKey + " ";
                    // As in the user query, both sides of the login comparison are upper-cased, so
                    // case differences in LOGIN_NAME do not matter. A user in several groups that
                    // each hold a grant on the same key returns several rows for that key, and the
                    // group pass resolves them further down.
                    sbQuery[1] = "*,SELECT " + sColumnName + ",SEC_GENEALOGY_USER_GRP.GENO_KEY AS OBJECT_ID,GENEALOGY.GENEALOGY_STRING FROM  SEC_GENEALOGY_USER_GRP" +
                                   " INNER JOIN USERS_IN_GROUP ON " +
                                   "  SEC_GENEALOGY_USER_GRP.USER_GROUP_ID = USERS_IN_GROUP.GROUP_CODE " +
                                   " INNER JOIN GENEALOGY on GENEALOGY.GENO_KEY = SEC_GENEALOGY_USER_GRP.GENO_KEY " +
                                   " WHERE UPPER(USERS_IN_GROUP.LOGIN_NAME) = N'" +
                                        oTools.CompileSQL(sLoginName.ToUpper()) + "' AND OBJECT_TYPE = " + ((int)iObjectType).ToString() + " AND SEC_GENEALOGY_USER_GRP." + sGenoKey;
                    // sGenoKey carries its own leading space, which keeps WHERE separated from the
                    // condition. Without any key no path query is sent, and table 2 is then never
                    // consulted.
                    if (sGenoKey.Length > 0)
                        sbQuery[2] = "*,SELECT GENEALOGY_STRING,GENO_KEY FROM GENEALOGY WHERE" + sGenoKey;


                    // A negative return is a read failure. It is raised as an exception, and no
                    // catch is present, so it reaches the caller after the finally block runs.
                    iRetVal = oTools.GetData(oTools.Native, sbQuery, ref oDsSecurity, ref sErrorMsg);
                    if (iRetVal < 0)
                    {
                        throw new Exception("Failed to read user access permissions. ERROR : " + sErrorMsg);
                    }

                    // This is the user-level pass, used when the user holds at least one direct
                    // grant.
                    if (oDsSecurity != null && oDsSecurity.Tables.Count > 0 && oDsSecurity.Tables[0].Rows.Count > 0)
                    {
                        // The records are edited by index in the caller's own table. The caller's
                        // table therefore needs the GENO_KEY, OBJECT_PERMISSION, SEC_MESSAGE and
                        // GENEALOGY_STRING columns, or the assignments below throw.
                        for (int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++)
                        {
                            // A record with a blank GENO_KEY is skipped in this pass and keeps its
                            // incoming OBJECT_PERMISSION. The group pass then sees it only if it
                            // already arrived holding 2.
                            if (oDsObjectAccess.Tables[0].Rows[i]["GENO_KEY"].ToString().Length > 0)
                            {
                                iVal = -1;
                                // Rows with an OBJECT_RIGHTS column get their own permission
                                // column and message chosen from that value. Rows without one fall
                                // back to sColumnName and sViewColMsg.
                                if (oDsObjectAccess.Tables[0].Rows[i]["GENO_KEY"].ToString().Length > 0 && oDsObjectAccess.Tables[0].Columns.Contains("OBJECT_RIGHTS"))
                                {
                                    // These are cleared for each row. A blank OBJECT_RIGHTS then
                                    // passes -1 into the column choice rather than the previous
                                    // row's parsed value.
                                    iVal1 = -1;
                                    sViewColumn = string.Empty;
                                    sColumnMsg = string.Empty;

                                    if (oDsObjectAccess.Tables[0].Rows[i]["OBJECT_RIGHTS"].ToString().Length > 0)
                                    {
                                        // A blank or non-numeric OBJECT_RIGHTS leaves iVal1 at -1
                                        // when blank, or 0 when TryParse fails, before the column
                                        // is chosen.
                                        int.TryParse(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_RIGHTS"].ToString(), out iVal1);
                                    }

                                    // Its two ref outputs are used below as the grant column to
                                    // read from the user row and as the prefix for a denial
                                    // message.
                                    SM_ColumnCreationForViewOrEdit(iObjectType, iObjectAccess, iVal1, ref sViewColumn, ref sColumnMsg, SecurityAccessType.Level);

                                    // Convert.ToInt32 throws on a GENO_KEY that is not an integer.
                                    // When several user rows match the same key, only the first is
                                    // used.
                                    oDrProcess = oDsSecurity.Tables[0].Select("OBJECT_ID=" + Convert.ToInt32(oDsObjectAccess.Tables[0].Rows[i]["GENO_KEY"].ToString()).ToString());

                                    // A match means the user holds a direct grant on this key. The
                                    // first matching row decides.
                                    if (oDrProcess != null && oDrProcess.Length > 0)
                                    {
                                        // If sViewColumn is not a column of the user result (for
                                        // example an empty name), the record is left exactly as it
                                        // came in. It is not marked 2, so the group pass also
                                        // passes over it.
                                        if (oDrProcess[0].Table.Columns.Contains(sViewColumn))
                                        {
                                            if (oDrProcess[0][sViewColumn].ToString().Length > 0)
                                            {
                                                // A blank cell leaves OBJECT_PERMISSION unchanged,
                                                // so that record stays as it came in.
                                                oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = Convert.ToInt32(oDrProcess[0][sViewColumn].ToString());

                                                sGenoString = string.Empty;

                                                // Table 2 exists only when the path query ran.
                                                // Without it the record gets no path and the message
                                                // ends straight after the prefix.
                                                if (oDsSecurity.Tables.Count > 2 && oDsSecurity.Tables[2].Rows.Count > 0)
                                                {
                                                    DataRow[] drGenealogy = oDsSecurity.Tables[2].Select("GENO_KEY=" + Convert.ToInt32(oDsObjectAccess.Tables[0].Rows[i]["GENO_KEY"].ToString()).ToString());
                                                    if (drGenealogy != null && drGenealogy.Length > 0 && drGenealogy[0]["GENEALOGY_STRING"].ToString().Length > 0)
                                                    {
                                                        // The path is copied into the caller's row whether
                                                        // or not access is denied, so allowed records also
                                                        // show where they sit.
                                                        oDsObjectAccess.Tables[0].Rows[i]["GENEALOGY_STRING"] = drGenealogy[0]["GENEALOGY_STRING"];
                                                        sGenoString = drGenealogy[0]["GENEALOGY_STRING"].ToString();
                                                    }
                                                }

                                                // 1 means allowed and leaves the message untouched.
                                                // Any other value gets the message, and for non-TAB
                                                // objects the genealogy path follows it, e.g. "…:" +
                                                // "A/B" + ".".
                                                if (Convert.ToInt32(oDrProcess[0][sViewColumn].ToString()) != 1)
                                                {
                                                    if (iObjectType != Shared.NucleusEnumerators.Nucleus_Objects.TAB)
                                                        oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = sColumnMsg + sGenoString + ".";
                                                    else
                                                        oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = sColumnMsg + ".";
                                                }
                                            }
                                        }
                                    }
                                    // A key without a user row is left to the group pass.
                                    else
                                        oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 2;
                                }
                                else if (oDsObjectAccess.Tables[0].Rows[i]["GENO_KEY"].ToString().Length > 0)
                                {
                                    // The caller's table has no OBJECT_RIGHTS column, so every
                                    // record is judged by the shared column chosen by
                                    // SM_ResolveSecurityAccess.
                                    oDrProcess = oDsSecurity.Tables[0].Select("OBJECT_ID=" + Convert.ToInt32(oDsObjectAccess.Tables[0].Rows[i]["GENO_KEY"].ToString()).ToString());

                                    if (oDrProcess != null && oDrProcess.Length > 0)
                                    {
                                        // sColumnName was already required to be non-empty before
                                        // any query ran. This check only guards a user result that
                                        // lacks that column, in which case the record is left
                                        // unchanged.
                                        if (oDrProcess[0].Table.Columns.Contains(sColumnName))
                                        {
                                            // A non-numeric cell parses to 0, which is then stored
                                            // and treated as not allowed.
                                            int.TryParse(oDrProcess[0][sColumnName].ToString(), out iVal);
                                            // Unlike the OBJECT_RIGHTS branch, a blank cell is
                                            // written too. An empty string fails TryParse, so for
                                            // example "" becomes 0 here and the record gets a
                                            // denial message.
                                            oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = iVal;
                                            sGenoString = string.Empty;

                                            if (oDsSecurity.Tables.Count > 2 && oDsSecurity.Tables[2].Rows.Count > 0)
                                            {
                                                DataRow[] drGenealogy = oDsSecurity.Tables[2].Select("GENO_KEY=" + Convert.ToInt32(oDsObjectAccess.Tables[0].Rows[i]["GENO_KEY"].ToString()).ToString());
                                                if (drGenealogy != null && drGenealogy.Length > 0 && drGenealogy[0]["GENEALOGY_STRING"].ToString().Length > 0)
                                                {
                                                    oDsObjectAccess.Tables[0].Rows[i]["GENEALOGY_STRING"] = drGenealogy[0]["GENEALOGY_STRING"];
                                                    sGenoString = drGenealogy[0]["GENEALOGY_STRING"].ToString();
                                                }
                                            }

                                            // Any value other than 1, including 0 from a failed
                                            // parse and an explicit 2, counts as not allowed for
                                            // the message.
                                            if (iVal != 1)
                                            {

                                                if (iObjectType == Shared.NucleusEnumerators.Nucleus_Objects.TAB)
                                                {
                                                    // TAB messages carry no path, so a trailing colon is
                                                    // swapped for a full stop.
                                                    if (sViewColMsg.EndsWith(":"))
                                                    {
                                                        // For example, a message "X:" becomes "X." because
                                                        // no path follows it.
                                                        oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = sViewColMsg.Substring(0, sViewColMsg.Length - 1) + ".";
                                                    }
                                                    else
                                                    {
                                                        // A message that does not end in a colon is used as
                                                        // it is.
                                                        oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = sViewColMsg;
                                                    }
                                                }
                                                else
                                                    oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = sViewColMsg + sGenoString + ".";
                                            }

                                        }
                                    }
                                    else
                                        oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 2;
                                }
                            }
                        }
                    }
                    else if (oDsSecurity != null && oDsSecurity.Tables.Count > 0 && oDsSecurity.Tables[0].Rows.Count < 1)
                    {
                        // No user-level grant exists, so every record is first marked 2 (unset).
                        // The group pass below then only reconsiders rows carrying 2.
                        for (int i = 0; i < oDsObjectAccess.Tables[0].Rows.Count; i++)
                        {
                            // The column test gives the same answer for every row, so all records
                            // take the same branch in this loop.
                            if (oDsObjectAccess.Tables[0].Columns.Contains("OBJECT_RIGHTS"))
                            {
                                // This is the same per-row reset as in the user pass, so a blank
                                // OBJECT_RIGHTS gives -1.
                                iVal1 = -1;
                                sViewColumn = string.Empty;
                                sColumnMsg = string.Empty;

                                if (oDsObjectAccess.Tables[0].Rows[i]["OBJECT_RIGHTS"].ToString().Length > 0)
                                {
                                    int.TryParse(oDsObjectAccess.Tables[0].Rows[i]["OBJECT_RIGHTS"].ToString(), out iVal1);
                                }

                                // Only sColumnMsg from this call is used in this branch, as the
                                // prefix of the message stored with the unset value.
                                SM_ColumnCreationForViewOrEdit(iObjectType, iObjectAccess, iVal1, ref sViewColumn, ref sColumnMsg, SecurityAccessType.Level);

                                oDrProcess = oDsSecurity.Tables[0].Select("OBJECT_ID=" + Convert.ToInt32(oDsObjectAccess.Tables[0].Rows[i]["GENO_KEY"].ToString()).ToString());

                                // Reset before the path lookup so a record with no path gets just
                                // the prefix and a full stop.
                                sGenoString = string.Empty;

                                if (oDsSecurity.Tables.Count > 2 && oDsSecurity.Tables[2].Rows.Count > 0)
                                {
                                    DataRow[] drGenealogy = oDsSecurity.Tables[2].Select("GENO_KEY=" + Convert.ToInt32(oDsObjectAccess.Tables[0].Rows[i]["GENO_KEY"].ToString()).ToString());
                                    if (drGenealogy != null && drGenealogy.Length > 0 && drGenealogy[0]["GENEALOGY_STRING"].ToString().Length > 0)
                                    {
                                        oDsObjectAccess.Tables[0].Rows[i]["GENEALOGY_STRING"] = drGenealogy[0]["GENEALOGY_STRING"];
                                        sGenoString = drGenealogy[0]["GENEALOGY_STRING"].ToString();
                                    }
                                }

                                // Every record here is marked 2 with the path appended. The group
                                // pass may still override that.
                                sColumnMsg = sColumnMsg + sGenoString + ".";
                                // Marking 2 is what makes the record visible to the group pass's
                                // OBJECT_PERMISSION = 2 filter.
                                oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 2;
                                oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = sColumnMsg.ToString();
                            }
                            else
                            {
                                oDrProcess = oDsSecurity.Tables[0].Select("OBJECT_ID=" + Convert.ToInt32(oDsObjectAccess.Tables[0].Rows[i]["GENO_KEY"].ToString()).ToString());

                                sGenoString = string.Empty;

                                if (oDsSecurity.Tables.Count > 2 && oDsSecurity.Tables[2].Rows.Count > 0)
                                {
                                    DataRow[] drGenealogy = oDsSecurity.Tables[2].Select("GENO_KEY=" + Convert.ToInt32(oDsObjectAccess.Tables[0].Rows[i]["GENO_KEY"].ToString()).ToString());
                                    if (drGenealogy != null && drGenealogy.Length > 0 && drGenealogy[0]["GENEALOGY_STRING"].ToString().Length > 0)
                                    {
                                        oDsObjectAccess.Tables[0].Rows[i]["GENEALOGY_STRING"] = drGenealogy[0]["GENEALOGY_STRING"];
                                        sGenoString = drGenealogy[0]["GENEALOGY_STRING"].ToString();
                                    }
                                }

                                // Each non-TAB row appends its own path to a copy of sViewColMsg,
                                // so no row carries the path of another.
                                string sRowMsg = sViewColMsg;
                                // TAB records keep the shared message with no path and no added
                                // full stop.
                                if (iObjectType != Shared.NucleusEnumerators.Nucleus_Objects.TAB)
                                    sRowMsg = sViewColMsg + sGenoString + ".";
                                // As in the OBJECT_RIGHTS branch above, 2 queues the record for
                                // the group pass. The message set here remains if no group grant
                                // changes it.
                                oDsObjectAccess.Tables[0].Rows[i]["OBJECT_PERMISSION"] = 2;
                                oDsObjectAccess.Tables[0].Rows[i]["SEC_MESSAGE"] = sRowMsg.ToString();
                            }
                        }
                    }

                    // This pass runs whenever group grants came back, whichever user branch ran
                    // before it.
                    if (oDsSecurity != null && oDsSecurity.Tables.Count > 1 && oDsSecurity.Tables[1].Rows.Count > 0)
                    {
                        // The group pass touches only rows still at 2. A user-level grant of 0 or
                        // 1 always takes precedence over group grants.
                        string sBaseViewColMsg = sViewColMsg;
                        // Select returns the caller's own rows, so every write to drObjects below
                        // changes oDsObjectAccess directly. Rows that arrived holding 2 are
                        // included as well as those marked by the user pass.
                        DataRow[] drObjects = oDsObjectAccess.Tables[0].Select("OBJECT_PERMISSION = 2");
                        if (drObjects != null && drObjects.Length > 0)
                        {
                            // The loop works only on the selected rows, so records already settled
                            // at 0 or 1 by a user grant are never read again.
                            for (int i = 0; i < drObjects.Length; i++)
                            {

                                // iVal2 is reset so that a failed parse on one row cannot carry a
                                // value over from the previous row.
                                iVal2 = -1;
                                // A blank GENO_KEY skips the record, which then keeps 2 and
                                // whatever message it already had.
                                if (drObjects[i]["GENO_KEY"].ToString().Length > 0 && drObjects[i].Table.Columns.Contains("OBJECT_RIGHTS"))
                                {
                                    // This is the same per-row reset as in the user pass, so a
                                    // row's column and message never come from the row before.
                                    iVal1 = -1;
                                    sViewColumn = string.Empty;
                                    sColumnMsg = string.Empty;

                                    if (drObjects[i]["OBJECT_RIGHTS"].ToString().Length > 0)
                                    {
                                        int.TryParse(drObjects[i]["OBJECT_RIGHTS"].ToString(), out iVal1);
                                    }

                                    // The group grant is read through the column chosen for this
                                    // row's OBJECT_RIGHTS, exactly as the user pass did.
                                    SM_ColumnCreationForViewOrEdit(iObjectType, iObjectAccess, iVal1, ref sViewColumn, ref sColumnMsg, SecurityAccessType.Level);

                                    // Each group of the user that holds a grant on the key gives
                                    // one row. With no row at all, neither branch below runs and
                                    // the record stays at 2 with the user-pass message.
                                    oDrProcess = oDsSecurity.Tables[1].Select("OBJECT_ID=" + Convert.ToInt32(drObjects[i]["GENO_KEY"].ToString()).ToString());

                                    // A single group grant is copied as it is. A non-numeric value
                                    // leaves iVal2 at 0 after TryParse, which reads as denied.
                                    if (oDrProcess != null && oDrProcess.Length == 1)
                                    {
                                        // If the chosen column is missing from the group result,
                                        // the record is left at 2 unchanged.
                                        if (oDrProcess[0].Table.Columns.Contains(sViewColumn))
                                        {
                                            int.TryParse(oDrProcess[0][sViewColumn].ToString(), out iVal2);
                                            // The value is stored as it is, so a group grant of 2
                                            // leaves the record at 2 but still gives it a fresh
                                            // message below.
                                            drObjects[i]["OBJECT_PERMISSION"] = iVal2;

                                            sGenoString = string.Empty;

                                            // The path comes from the same result table the user
                                            // pass used, looked up by this record's key.
                                            if (oDsSecurity.Tables.Count > 2 && oDsSecurity.Tables[2].Rows.Count > 0)
                                            {
                                                DataRow[] drGenealogy = oDsSecurity.Tables[2].Select("GENO_KEY=" + Convert.ToInt32(drObjects[i]["GENO_KEY"].ToString()).ToString());
                                                if (drGenealogy != null && drGenealogy.Length > 0 && drGenealogy[0]["GENEALOGY_STRING"].ToString().Length > 0)
                                                {
                                                    drObjects[i]["GENEALOGY_STRING"] = drGenealogy[0]["GENEALOGY_STRING"];
                                                    sGenoString = drGenealogy[0]["GENEALOGY_STRING"].ToString();
                                                }
                                            }

                                            if (iVal2 != 1)
                                            {

                                                if (iObjectType != Shared.NucleusEnumerators.Nucleus_Objects.TAB)
                                                {
                                                    if (!sColumnMsg.Contains(sGenoString))
                                                    {
                                                        sColumnMsg = sColumnMsg + sGenoString + ".";
                                                    }
                                                }

                                                // Value 1 clears the message. Any other value sets a
                                                // message, with the path appended once for non-TAB
                                                // objects.
                                                drObjects[i]["SEC_MESSAGE"] = sColumnMsg;
                                            }
                                            else
                                            {
                                                // Clearing here removes the denial text the user
                                                // pass wrote when it marked the record 2.
                                                drObjects[i]["SEC_MESSAGE"] = string.Empty;
                                            }

                                        }
                                    }
                                    else if (oDrProcess.Length > 1)
                                    {
                                        // Merging the matched rows into their own dataset lets
                                        // Select filter only this record's group grants by value.
                                        DataSet oDs = new DataSet();
                                        oDs.Merge(oDrProcess);
                                        oDs.AcceptChanges();
                                        // A missing column leaves the record at 2 with its earlier
                                        // message.
                                        if (oDs.Tables[0].Columns.Contains(sViewColumn))
                                        {
                                            // With several group grants the best one wins: any 1
                                            // gives 1, otherwise any 0 gives 0, otherwise 2. For
                                            // example, grants {2,0} give 0, {0,1} give 1 and {2,2}
                                            // give 2.
                                            oDrProcess = oDs.Tables[0].Select(sViewColumn + "= 1");
                                            // No group grants access, so the record falls through
                                            // to an explicit denial or stays unset.
                                            if (oDrProcess.Length == 0)
                                            {
                                                DataRow[] oDrPro = oDs.Tables[0].Select(sViewColumn + "= 0");
                                                if (oDrPro.Length == 0)
                                                {
                                                    // Every group row for this key holds neither 1 nor
                                                    // 0, so the record stays unset but still gets a
                                                    // message.
                                                    drObjects[i]["OBJECT_PERMISSION"] = 2;
                                                    // The message is built fresh for each row, so the
                                                    // Contains check only keeps the path from being
                                                    // added twice. TAB objects never get a path.
                                                    if (!sColumnMsg.Contains(oDs.Tables[0].Rows[0]["GENEALOGY_STRING"].ToString()))
                                                    {
                                                        if (iObjectType != Shared.NucleusEnumerators.Nucleus_Objects.TAB)
                                                            sColumnMsg = sColumnMsg + oDs.Tables[0].Rows[0]["GENEALOGY_STRING"]?.ToString() + ".";
                                                    }
                                                    drObjects[i]["SEC_MESSAGE"] = sColumnMsg;
                                                }
                                                else
                                                {
                                                    // At least one group denies and none grants, so the
                                                    // denial wins over the unset rows.
                                                    drObjects[i]["OBJECT_PERMISSION"] = 0;
                                                    if (!sColumnMsg.Contains(oDs.Tables[0].Rows[0]["GENEALOGY_STRING"].ToString()))
                                                    {
                                                        if (iObjectType != Shared.NucleusEnumerators.Nucleus_Objects.TAB)
                                                            sColumnMsg = sColumnMsg + oDs.Tables[0].Rows[0]["GENEALOGY_STRING"]?.ToString() + ".";
                                                    }
                                                    drObjects[i]["SEC_MESSAGE"] = sColumnMsg;
                                                }
                                            }
                                            else
                                            {
                                                // GRANT equals 1, the same value the single-grant
                                                // branch treats as allowed.
                                                drObjects[i]["OBJECT_PERMISSION"] = (int)OBJECT_PERMISSION.GRANT;
                                                // The path shown is taken from the group row that
                                                // granted access.
                                                drObjects[i]["GENEALOGY_STRING"] = oDrProcess[0]["GENEALOGY_STRING"];
                                                // The earlier denial text is cleared so an allowed
                                                // record carries no message.
                                                drObjects[i]["SEC_MESSAGE"]= string.Empty;                                              
                                            }
                                        }
                                    }
                                }
                                else if (drObjects[i]["GENO_KEY"].ToString().Length > 0)
                                {
                                    // sBaseViewColMsg was captured before the loop, so each row
                                    // starts from the message SM_ResolveSecurityAccess supplied
                                    // rather than the text appended for the previous row.
                                    sViewColMsg = sBaseViewColMsg;
                                    oDrProcess = oDsSecurity.Tables[1].Select("OBJECT_ID=" + Convert.ToInt32(drObjects[i]["GENO_KEY"].ToString()).ToString());

                                    if (oDrProcess != null && oDrProcess.Length == 1)
                                    {
                                        // sColumnName is the shared column. A group result without
                                        // it leaves the record at 2.
                                        if (oDrProcess[0].Table.Columns.Contains(sColumnName))
                                        {
                                            int.TryParse(oDrProcess[0][sColumnName].ToString(), out iVal2);
                                            // Here only value 1 clears the message straight away.
                                            // Any other value keeps the earlier text until the
                                            // non-1 block below replaces it.
                                            drObjects[i]["OBJECT_PERMISSION"] = iVal2;
                                            if (iVal2 == 1)
                                                drObjects[i]["SEC_MESSAGE"] = string.Empty;

                                            sGenoString = string.Empty;

                                            if (oDsSecurity.Tables.Count > 2 && oDsSecurity.Tables[2].Rows.Count > 0)
                                            {
                                                DataRow[] drGenealogy = oDsSecurity.Tables[2].Select("GENO_KEY=" + Convert.ToInt32(drObjects[i]["GENO_KEY"].ToString()).ToString());
                                                if (drGenealogy != null && drGenealogy.Length > 0 && drGenealogy[0]["GENEALOGY_STRING"].ToString().Length > 0)
                                                {
                                                    drObjects[i]["GENEALOGY_STRING"] = drGenealogy[0]["GENEALOGY_STRING"];
                                                    sGenoString = drGenealogy[0]["GENEALOGY_STRING"].ToString();
                                                }
                                            }

                                            if (iVal2 != 1)
                                            {

                                                // TAB records get the base message unchanged, with
                                                // neither a path nor a full stop.
                                                if (iObjectType != Shared.NucleusEnumerators.Nucleus_Objects.TAB)
                                                {
                                                    // sViewColMsg is reset for each row, so the Contains
                                                    // check only stops the same path being appended again.
                                                    if (!sViewColMsg.Contains(sGenoString))
                                                    {
                                                        sViewColMsg = sViewColMsg + sGenoString + ".";
                                                    }
                                                }

                                                drObjects[i]["SEC_MESSAGE"] = sViewColMsg;
                                            }                                           

                                        }
                                    }
                                    else if (oDrProcess.Length > 1)
                                    {
                                        // This repeats the merge used in the OBJECT_RIGHTS branch
                                        // so that this record's group grants can be filtered by
                                        // value through the shared column.
                                        DataSet oDs = new DataSet();
                                        oDs.Merge(oDrProcess);
                                        oDs.AcceptChanges();
                                        if (oDs.Tables[0].Columns.Contains(sColumnName))
                                        {
                                            // This is the same best-grant rule as the
                                            // OBJECT_RIGHTS branch: 1 beats 0, and 0 beats unset
                                            // 2. Here the shared sColumnName column is used.
                                            oDrProcess = oDs.Tables[0].Select(sColumnName + "= 1");
                                            if (oDrProcess.Length == 0)
                                            {
                                                DataRow[] oDrPro = oDs.Tables[0].Select(sColumnName + "= 0");
                                                if (oDrPro.Length == 0)
                                                {
                                                    // No group row holds 1 or 0 for this key, so the
                                                    // record stays unset with the path appended once.
                                                    drObjects[i]["OBJECT_PERMISSION"] = 2;
                                                    if (!sViewColMsg.Contains(oDs.Tables[0].Rows[0]["GENEALOGY_STRING"].ToString()))
                                                    {
                                                        if (iObjectType != Shared.NucleusEnumerators.Nucleus_Objects.TAB)
                                                            sViewColMsg = sViewColMsg + oDs.Tables[0].Rows[0]["GENEALOGY_STRING"]?.ToString() + ".";
                                                    }
                                                    drObjects[i]["SEC_MESSAGE"] = sViewColMsg;
                                                }
                                                else
                                                {
                                                    // At least one group denies and none grants, so the
                                                    // record is stored as explicitly denied.
                                                    drObjects[i]["OBJECT_PERMISSION"] = 0;
                                                    if (!sViewColMsg.Contains(oDs.Tables[0].Rows[0]["GENEALOGY_STRING"].ToString()))
                                                    {
                                                        if (iObjectType != Shared.NucleusEnumerators.Nucleus_Objects.TAB)
                                                            sViewColMsg = sViewColMsg + oDs.Tables[0].Rows[0]["GENEALOGY_STRING"]?.ToString() + ".";
                                                    }
                                                    drObjects[i]["SEC_MESSAGE"] = sViewColMsg;
                                                }
                                            }
                                            else
                                            {
                                                // One group grant of 1 is enough. The path is taken
                                                // from that granting row, and the message is
                                                // cleared.
                                                drObjects[i]["OBJECT_PERMISSION"] = (int)OBJECT_PERMISSION.GRANT;
                                                drObjects[i]["GENEALOGY_STRING"] = oDrProcess[0]["GENEALOGY_STRING"];
                                                drObjects[i]["SEC_MESSAGE"] = string.Empty;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // This commits the edits so the caller gets rows without pending changes.
                        // It runs only when group grants exist.
                        oDsObjectAccess.AcceptChanges();
                    }

                }
            }           
            finally
            {
                // The references are cleared whether the method returns, completes or throws.
                sbQuery = null;
                // Clearing the locals has no effect on the caller's dataset, which is passed by
                // reference and keeps every change made above.
                oDsSecurity = null;

                sColumnName = null;
                sViewColumn = null;
                sColumnMsg = null;
                sViewColMsg = null;
                sGenoKey = null;
                sGenoKeyList = null;
                sErrorMsg = null;

                oDsSecurity = null;
                oDrProcess = null;
                sGenoString = null;
                oSB = null;
            }
        }
        #endregion
    }
}
