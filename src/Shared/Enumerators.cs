namespace Shared
{
    /// <summary>
    /// Enumerations and right-column tables of the product's own screens and look-ups.
    /// </summary>
    /// <remarks>
    /// A static class, not a namespace: frmSelectionWindow only imports <c>Shared</c> and writes
    /// <c>Enumerators.Objects.Master</c>. Each rights enum is the row index of its
    /// SecurityColumns_* table; column 0 of a row is the rights column in the database, column 1
    /// the label.
    /// </remarks>
    public static class Enumerators
    {
        /// <summary>
        /// Forms that Shared.Tools.Localize translates.
        /// </summary>
        public enum FormID
        {
            Security = 4
        }

        /// <summary>
        /// Modules of the product; Security is the same code as
        /// NucleusEnumerators.NucleusBizObjects.NDOC_SECURITY.
        /// </summary>
        public enum Module
        {
            Security = 4
        }

        /// <summary>
        /// Object types of the security status report; Master is NucleusEnumerators.Nucleus_Objects.MASTERS.
        /// </summary>
        public enum Objects
        {
            Master = 10
        }

        /// <summary>
        /// Master items (MASTER_KEY / MASTER_ID); the values are those of CSecurity.SecurityMastersDetails.
        /// </summary>
        public enum MastersDetails
        {
            /// <summary>The root "Masters" node.</summary>
            Master = 0,
            /// <summary>Checklists.</summary>
            Checklist = 25,
            /// <summary>List of checkpoints.</summary>
            Checkpoint = 26
        }

        /// <summary>
        /// Rights on master items, kept in SEC_MASTER_USER / SEC_MASTER_USER_GRP.
        /// </summary>
        public static class MasterSecurity
        {
            /// <summary>
            /// Row index into SecurityColumns_Master.
            /// </summary>
            public enum MasterRights
            {
                Add = 0,
                Edit = 1,
                Delete = 2,
                View = 3
            }

            /// <summary>
            /// { rights column, label } for each MasterRights value.
            /// </summary>
            public static readonly string[,] SecurityColumns_Master = new string[,]
            {
                { "CAN_ADD", "Add" },
                { "CAN_EDIT", "Edit" },
                { "CAN_DELETE", "Delete" },
                { "CAN_VIEW", "View" }
            };
        }

        /// <summary>
        /// Rights set on a genealogy level, kept in SEC_LEVEL_DOC_*, SEC_LEVEL_PART_* (and
        /// SEC_OBJECT_PART_*), SEC_LEVEL_BOM_* and SEC_LEVEL_TASK_*.
        /// </summary>
        public static class LevelSecurity
        {
            /// <summary>
            /// Row index into SecurityColumns_Document.
            /// </summary>
            public enum DocumentRights
            {
                Add = 0,
                Edit = 1,
                VIEWORIGINAL = 2,
                CANCELOTHERS = 3,
                COPYWIP = 4,
                Delete = 5,
                VIEWSTAMPED = 6,
                VIEWHISTORY = 7,
                Release = 8,
                RAISECR = 9,
                APPROVECR = 10,
                BYPASSWF = 11,
                Redirect = 12,
                SendScanRequest = 13,
                ApproveScanRequest = 14,
                SendPrintRequest = 15,
                ApprovePrintRequest = 16,
                HandlePrintRequest = 17,
                HandleScanRequest = 18
            }

            /// <summary>
            /// { rights column, label } for each DocumentRights value.
            /// </summary>
            public static readonly string[,] SecurityColumns_Document = new string[,]
            {
                { "CAN_ADD", "Add" },
                { "CAN_EDIT", "Edit" },
                { "CAN_VIEW", "View Original" },
                { "CAN_CANCEL_OTHERS_CHECKOUT", "Cancel Others Check out" },
                { "CAN_COPY_WIP", "Copy Work in Progress" },
                { "CAN_DELETE", "Delete" },
                { "CAN_VIEW_SPECTOR", "View Specter" },
                { "CAN_VIEW_OLD_REVISIONS", "View Old Revisions" },
                { "CAN_RELEASE", "Release" },
                { "CAN_RAISE_CHANGE", "Raise Change Request" },
                { "CAN_APPROVE_CHANGE", "Approve Change Request" },
                { "CAN_BYPASS", "Bypass Workflow" },
                { "CAN_REDIRECT", "Redirect" },
                { "CAN_SEND_SCAN_REQUEST", "Send Scan Request" },
                { "CAN_APPROVE_SCAN_REQUEST", "Approve Scan Request" },
                { "CAN_SEND_PRINT_REQUEST", "Send Print Request" },
                { "CAN_APPROVE_PRINT_REQUEST", "Approve Print Request" },
                { "CAN_HANDLE_PR", "Handle Print Request" },
                { "CAN_HANDLE_SR", "Handle Scan Request" }
            };

            /// <summary>
            /// Row index into SecurityColumns_Part.
            /// </summary>
            public enum PartRights
            {
                Add = 0,
                Edit = 1,
                View = 2,
                Delete = 3,
                Approve = 4,
                Reject = 5,
                Release = 6,
                Revise = 7,
                Obsolete = 8,
                Revoke = 9,
                ViewOldRevisions = 10
            }

            /// <summary>
            /// { rights column, label } for each PartRights value.
            /// </summary>
            public static readonly string[,] SecurityColumns_Part = new string[,]
            {
                { "CAN_ADD", "Add" },
                { "CAN_EDIT", "Edit" },
                { "CAN_VIEW", "View" },
                { "CAN_DELETE", "Delete" },
                { "CAN_APPROVE", "Approve" },
                { "CAN_REJECT", "Reject" },
                { "CAN_RELEASE", "Release" },
                { "CAN_REVISE", "Revise" },
                { "CAN_OBSOLETE", "Obsolete" },
                { "CAN_REVOKE", "Revoke" },
                { "CAN_VIEW_OLD_REVISIONS", "View Old Revisions" }
            };

            /// <summary>
            /// Row index into SecurityColumns_BOM.
            /// </summary>
            public enum BOMRights
            {
                Add = 0,
                Edit = 1,
                View = 2,
                Complete = 3,
                Release = 4,
                Remove = 5,
                Revise = 6
            }

            /// <summary>
            /// { rights column, label } for each BOMRights value.
            /// </summary>
            public static readonly string[,] SecurityColumns_BOM = new string[,]
            {
                { "CAN_ADD_BOM", "Add" },
                { "CAN_EDIT_BOM", "Edit" },
                { "CAN_VIEW_BOM", "View" },
                { "CAN_COMPLETE_BOM", "Complete" },
                { "CAN_RELEASE_BOM", "Release" },
                { "CAN_REMOVE_BOM", "Remove" },
                { "CAN_REVISE_BOM", "Revise" }
            };

            /// <summary>
            /// Row index into SecurityColumns_Task.
            /// </summary>
            public enum TaskRights
            {
                Add = 0,
                Edit = 1,
                View = 2,
                Delete = 3,
                Copy = 4,
                Complete = 5,
                ReassignResources = 6,
                ManageSecurity = 7
            }

            /// <summary>
            /// { rights column, label } for each TaskRights value.
            /// </summary>
            public static readonly string[,] SecurityColumns_Task = new string[,]
            {
                { "CAN_ADD", "Add" },
                { "CAN_EDIT", "Edit" },
                { "CAN_VIEW", "View" },
                { "CAN_DELETE", "Delete" },
                { "CAN_COPY", "Copy" },
                { "CAN_COMPLETE", "Complete" },
                { "CAN_REASSIGN_RESOURCES", "Reassign Resources" },
                { "CAN_MANAGE_SECURITY", "Manage Security" }
            };
        }
    }
}
