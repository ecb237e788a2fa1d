namespace Nucleus_GateWay
{
    /// <summary>
    /// Gateway constants of the Nucleus document service.
    /// </summary>
    public class CNccGateway
    {
        /// <summary>
        /// Values of DOC_INFO.DOC_STATUS, as CSecurity.SecurityDocumentStatus numbers them
        /// (4 is obsolete in the SQL of CSecurity.SM_CheckViewOrEditSecurity).
        /// </summary>
        public enum DocStatus
        {
            IN_PROGRESS = 0,
            RELEASE = 1,
            WORKFLOW_COMPLETED = 2
        }
    }
}
