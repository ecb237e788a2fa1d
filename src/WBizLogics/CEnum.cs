namespace WBizLogics
{
    /// <summary>
    /// Enumerations of the business-logic layer.
    /// </summary>
    public class CEnum
    {
        /// <summary>
        /// Result of a business-logic call. Callers use -1 for "not yet set", so neither
        /// value is -1.
        /// </summary>
        public enum ReturnCodes
        {
            rcFailure = 0,
            rcSuccess = 1
        }
    }
}
