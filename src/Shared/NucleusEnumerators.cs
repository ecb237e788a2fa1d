namespace Shared
{
    /// <summary>
    /// Enumerations shared with the Nucleus security service: object types, return codes,
    /// functional modules and the per-object rights (SECURITY_TYPE) of a check request.
    /// </summary>
    /// <remarks>
    /// A static class, not a namespace: files that only import <c>Shared</c> write
    /// <c>NucleusEnumerators.Nucleus_Objects...</c>. Names that mean the same thing are aliases
    /// with one value. The values travel to Nucleus_GateWay.cSecurity and into the database
    /// (OBJECT_TYPE, MODULE_ID, SECURITY_TYPE), so they are chosen here once.
    /// </remarks>
    public static class NucleusEnumerators
    {
        /// <summary>
        /// Object types. 1 to 19 follow the rows of CSecurity.CSecurityMsg.SecurityModuleRightsMsg
        /// (and CSecurity.SecurityObjectType), because the message of a failing check reads row
        /// (value - 1). Mixed-case and short names of the same object are aliases.
        /// </summary>
        public enum Nucleus_Objects
        {
            /// <summary>No module chosen.</summary>
            None = 0,
            PROJECT = 1,
            Project = 1,
            Enquiry = 1,
            WBS = 2,
            Wbs = 2,
            TRANSMITTAL = 3,
            MINUTES_OF_MEET = 4,
            /// <summary>Meeting object; its workflow object code is MOM.</summary>
            DRM = 4,
            CR = 5,
            /// <summary>Change request; its workflow object code is DCR.</summary>
            DCR = 5,
            CN = 6,
            /// <summary>Change note; its workflow object code is DCN.</summary>
            DCN = 6,
            WORKFLOW = 7,
            TIMESHEET = 8,
            REPORTS = 9,
            MASTERS = 10,
            IDEATION = 11,
            CERTIFICATION_BREAKDOWNSTRUCTURE = 12,
            DASHBOARD = 13,
            PRODUCT_STRUCTURE = 14,
            BOM = 14,
            DOCUMENT = 15,
            Document = 15,
            DMS = 15,
            TASK = 16,
            Task = 16,
            TaskMgt = 16,
            Tasks = 16,
            PART = 17,
            Part = 17,
            Parts = 17,
            FACTORYORDER = 18,
            PERSONAL = 19,

            // Objects without a row in SecurityModuleRightsMsg.
            SUBMITTAL = 20,
            NOTIFICATION_PROFILE = 21,
            USERS = 22,
            TAB = 23,

            // Object types that CSecurity.SM_ResolveSecurityAccess names but no screen of this
            // product checks; kept apart from every object above.
            TRANSMIT_REQUEST = 24,
            TRANSMIT_RESPONSE = 25,
            ORDER = 26,
            SPLIT = 27,
            FILE = 28,
            RELESE = 29,
            TRANSMIT = 30,
            STYLE = 31,

            // Functions of frmFunctionalSecurity (eMoudule): 100 + the FUNC_ID of the function.
            CP = 103,
            TMB = 109,
            WFL = 112,
            DTM = 113,
            TIM = 114,
            REP = 116,
            WFO = 126,
            FLD = 127,
            DCS = 139,
            DCP = 140,
            BUD = 154,
            WFM = 165,
            DFT = 168,
            RSK = 172,
            LRE = 186,

            // Functions of the licensing flavour of frmFunctionalSecurity: 200 + the FUNC_ID.
            LicensingandRegulatoryApplications = 203,
            LicensingandRegulatoryClients = 204,
            LicensingandRegulatoryInspections = 206,
            Applicationitems = 209,
            Mapinformation = 212,
            Companies = 213,
            SystemSetup = 214,
            Administrationmessages = 216,
            Miscellaneous = 226,
            Preferences = 227,
            AppliationReports = 265,
            RecordManagement = 286,
            EventWorkflow = 300
        }

        /// <summary>
        /// Result of a Nucleus_GateWay.cSecurity call. The three success names are aliases, and
        /// so are the two failure names (-1, which frmMasterSecurity also tests as a literal).
        /// </summary>
        public enum ReturnCode_Nucleus
        {
            INT_RC_ERROR = -1,
            FAIL = -1,
            OK = 1,
            Success = 1,
            rcSuccess = 1
        }

        /// <summary>
        /// Business objects whose settings cSecurity manages. NDOC_SECURITY is the same code as
        /// Shared.Enumerators.Module.Security.
        /// </summary>
        public enum NucleusBizObjects
        {
            NDOC_SECURITY = 4
        }

        /// <summary>
        /// MODULE_ID of the functions that frmFunctionalSecurity lists (FillTreelistFunctions) and
        /// saves. Tender (90) is saved as its four sub-functions 91 to 94.
        /// </summary>
        public enum NDOC_FUNC
        {
            /// <summary>Workflow (flush workflow, regret).</summary>
            NR_NWF = 12,
            /// <summary>Document Transmittal (transmit old revision).</summary>
            NR_DOC_TXN = 13,
            /// <summary>TimeSheet (task codes, time logs).</summary>
            NR_WF = 14,
            /// <summary>Smart Folders.</summary>
            DOC_FOLDERS = 27,
            /// <summary>Document Submittal.</summary>
            NR_TRANSMITTAL = 39,
            /// <summary>Document Package.</summary>
            NR_NWF_WF = 40,
            /// <summary>Cost.</summary>
            NR_CST = 54,
            /// <summary>File Manager (replace, add, share).</summary>
            NR_TRANSMIT_DOCS = 65,
            /// <summary>Risk white board.</summary>
            SF_White_Board = 72,
            /// <summary>Live Review (administer session).</summary>
            NR_LIVEREVIEW = 86,
            /// <summary>Tender, as the functions list shows it.</summary>
            NR_TENDOR = 90,
            TENDOR_EVALUATION = 91,
            EVALUATION_REPORT = 92,
            TENDOR_REPORT = 93,
            TENDOR_DASHBOARD = 94,
            DASHBOARD = 95
        }

        /// <summary>
        /// Rights of the Project object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class Project
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                EDIT = 1,
                DELETE = 7,
                APPROVE = 15,
                VIEW = 47,
                MANAGE_SECURITY = 72
            }
        }

        /// <summary>
        /// Rights of the WorkbreakdownStructure object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class WorkbreakdownStructure
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                EDIT = 1,
                DELETE = 7,
                APPROVE = 15,
                REDIRECT = 18
            }
        }

        /// <summary>
        /// Rights of the Transmittal object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class Transmittal
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                EDIT = 1,
                DELETE = 7,
                COMPLETE = 48
            }
        }

        /// <summary>
        /// Rights of the Submittal object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class Submittal
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                EDIT = 1,
                DELETE = 7,
                VIEW = 47,
                COMPLETE = 48,
                SUBMIT = 79
            }
        }

        /// <summary>
        /// Rights of the MinutesOfMeeting object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class MinutesOfMeeting
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                EDIT = 1,
                DELETE = 7,
                APPROVE = 15
            }
        }

        /// <summary>
        /// Rights of the ChangeRequest object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class ChangeRequest
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                EDIT = 1,
                DELETE = 7,
                APPROVE = 15,
                BYPASSWORKFLOW = 17,
                REDIRECT = 18,
                REASSIGNRESOURCE = 27
            }
        }

        /// <summary>
        /// Rights of the ChangeNote object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class ChangeNote
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                EDIT = 1,
                DELETE = 7,
                APPROVE = 15,
                BYPASSWORKFLOW = 17,
                REDIRECT = 18,
                REASSIGNRESOURCE = 27
            }
        }

        /// <summary>
        /// Rights of the WorkFlow object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class WorkFlow
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                EDIT = 1,
                DELETE = 7,
                APPROVE = 15,
                BYPASSWORKFLOW = 17,
                REASSIGNRESOURCE = 27,
                REGRET = 54
            }
        }

        /// <summary>
        /// Rights of the TimeSheet object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class TimeSheet
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                DELETE = 7,
                APPROVE = 15,
                MANAGETASKCODE = 63,
                ADMINTIMELOG = 78
            }
        }

        /// <summary>
        /// Rights of the Reports object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class Reports
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                EDIT = 1,
                DELETE = 7,
                VIEW = 47
            }
        }

        /// <summary>
        /// Rights of the Masters object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class Masters
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                EDIT = 1,
                DELETE = 7,
                VIEW = 47
            }
        }

        /// <summary>
        /// Rights of the Ideation object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class Ideation
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                DELETE = 7,
                MODERATION = 53
            }
        }

        /// <summary>
        /// Rights of the CertificationBreakdownStructure object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class CertificationBreakdownStructure
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                EDIT = 1,
                DELETE = 7,
                PRINT = 31
            }
        }

        /// <summary>
        /// Rights of the DashBoard object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class DashBoard
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                EDIT = 1,
                VIEW = 47
            }
        }

        /// <summary>
        /// Rights of the ProductStructure object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class ProductStructure
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                EDIT = 1,
                DELETE = 7,
                RELEASE = 13,
                BYPASSWORKFLOW = 17,
                REDIRECT = 18,
                REASSIGNRESOURCE = 27,
                REVISE = 33,
                APPROVECRREQUESTBOM = 42,
                APPROVECNREQUESTBOM = 43,
                VIEW = 47,
                COMPLETE = 48,
                FAST_TRACK = 49,
                MANAGE_SECURITY = 72,
                ASSIGN_WORKFLOW = 75
            }
        }

        /// <summary>
        /// Rights of the Document object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class Document
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                EDIT = 1,
                CANCELOTHERSCHECKOUT = 5,
                COPY = 6,
                DELETE = 7,
                VIEW_SPECTER = 11,
                OLDREVISIONS = 12,
                RELEASE = 13,
                RAISECRREQUEST = 14,
                APPROVECRREQUEST = 16,
                BYPASSWORKFLOW = 17,
                REDIRECT = 18,
                SENDSCANREQUEST = 19,
                ALLOWSCANREQUEST = 20,
                SENDPRINTREQUEST = 21,
                ALLOWPRINTREQUEST = 22,
                HANDLEPRINTREQUEST = 23,
                HANDLESCANREQUEST = 24,
                ADDATTACHMENT = 25,
                UPDATE_APPROVALSTATUSCODE = 26,
                REASSIGNRESOURCE = 27,
                CONVERT2PDF = 28,
                OBSOLETE = 29,
                REVOKE = 30,
                PRINT = 31,
                VIEW = 47,
                ADD_SQUADCHECK_COMMENTS = 55,
                ADD_COMMENTS = 56,
                ADD_SPECTER = 57,
                CHECK_OUT = 59,
                HANDLE_OBSOLETE = 70,
                MANAGE_SECURITY = 72,
                ASSIGN_WORKFLOW = 75,
                CANSTAMP = 77
            }
        }

        /// <summary>
        /// Rights of the Task object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class Task
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                EDIT = 1,
                COPY = 6,
                DELETE = 7,
                RAISECRREQUEST = 14,
                REASSIGNRESOURCE = 27,
                VIEW = 47,
                MANAGE_SECURITY = 72,
                ADD_RELATEDFILES = 82,
                VIEW_RELATEDFILES = 83,
                REPLACE_REMOVE_RELATEDFILES = 84
            }
        }

        /// <summary>
        /// Rights of the Part object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class Part
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                EDIT = 1,
                DELETE = 7,
                RELEASE = 13,
                APPROVE = 15,
                BYPASSWORKFLOW = 17,
                REASSIGNRESOURCE = 27,
                OBSOLETE = 29,
                REVOKE = 30,
                REJECT = 32,
                REVISE = 33,
                CREATEBOM = 34,
                EDITBOM = 35,
                VIEWBOM = 36,
                COMPLETEBOM = 37,
                RELEASEBOM = 38,
                REMOVEBOM = 39,
                REVISEBOM = 40,
                FAST_TRACK_BOM = 41,
                APPROVECRREQUESTBOM = 42,
                APPROVECNREQUESTBOM = 43,
                FAST_TRACK = 44,
                APPROVECRREQUEST = 45,
                VIEWOLDREVS = 71,
                MANAGE_SECURITY = 72,
                ASSIGN_WORKFLOW = 75
            }
        }

        /// <summary>
        /// Rights of the FactoryOrder object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class FactoryOrder
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                EDIT = 1,
                DELETE = 7,
                COMPLETE = 48
            }
        }

        /// <summary>
        /// Rights of the PersonalFolder object (SECURITY_TYPE of a check request).
        /// </summary>
        public static class PersonalFolder
        {
            /// <summary>
            /// Each value is the number of the CSecurity.SecurityAccess member it stands for.
            /// </summary>
            public enum Security
            {
                CREATE = 0,
                PUBLISH = 81
            }
        }
    }
}
