using System;
using System.Data;

namespace WBizLogics
{
    /// <summary>
    /// Static data access for screens that hold no session of their own.
    /// </summary>
    /// <remarks>
    /// Not a second data layer: every call runs through Shared.Tools.GetData on the session the
    /// host created (Shared.Tools.Current), so the batch format, the database and the result
    /// tables are exactly those of Shared.Tools.
    /// </remarks>
    public static class CAccessGateway
    {
        /// <summary>
        /// Runs a batch of queries and returns one table per entry.
        /// </summary>
        /// <param name="saSQL">Entries in the Shared.Tools batch format ("*," then SQL).</param>
        /// <param name="oDs">Replaced by the result tables, in entry order.</param>
        /// <param name="sErr">Why the batch failed; empty when it was done.</param>
        /// <returns>rcSuccess when the batch was done, otherwise rcFailure.</returns>
        public static CEnum.ReturnCodes GetData(string[] saSQL, ref DataSet oDs, ref string sErr)
        {
            CEnum.ReturnCodes eRetVal = CEnum.ReturnCodes.rcFailure;
            Shared.Tools oTools = Shared.Tools.Current;
            try
            {
                sErr = string.Empty;
                if (oTools == null)
                {
                    sErr = "No session is open: Shared.Tools has not been created.";
                    return CEnum.ReturnCodes.rcFailure;
                }

                int iRetVal = oTools.GetData(oTools.Native, saSQL, ref oDs, ref sErr);
                if (iRetVal == 1)
                {
                    eRetVal = CEnum.ReturnCodes.rcSuccess;
                }
                else if (iRetVal == 0 && string.IsNullOrEmpty(sErr))
                {
                    sErr = "The batch holds no statement to run.";
                }
            }
            catch (Exception exp)
            {
                sErr = exp.Message;
                try
                {
                    oTools.ErrorLog(exp.ToString(), exp.Message, "", "CAccessGateway", "WBizLogics");
                }
                catch
                {
                }
                eRetVal = CEnum.ReturnCodes.rcFailure;
            }
            return eRetVal;
        }
    }
}
