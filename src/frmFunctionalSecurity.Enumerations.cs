using System.Windows.Forms;
using WBizLogics;
using WMsg;
using Shared;
using Nucleus_GateWay;
using System.IO;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;

namespace WSecurity
{
    /// <summary>
    /// Represents a Form to administer the Functional Security <i>(External Use)</i>
    /// </summary>
    public partial class frmFunctionalSecurity : Form
    {

        #region Enumerations

        /// <summary>
        /// Represents all the Encode values of the firstly loaded treelist nodes
        /// </summary>
        public enum DefaultFunSecurity
        {
            /// <summary>
            /// Represents all the Encode values of the firstly loaded treelist nodes
            /// </summary>
            Project = -1,
            /// <summary>
            /// Represents all the Encode values of the firstly loaded treelist nodes
            /// </summary>
            WBS = 0,
            /// <summary>
            /// Represents all the Encode values of the firstly loaded treelist nodes
            /// </summary>
            Transmittal = 1,
            /// <summary>
            /// Represents all the Encode values of the firstly loaded treelist nodes
            /// </summary>
            MOM = 2,
            /// <summary>
            /// Represents all the Encode values of the firstly loaded treelist nodes
            /// </summary>
            DCR = 3,
            /// <summary>
            /// Represents all the Encode values of the firstly loaded treelist nodes
            /// </summary>
            DCN = 4,
            /// <summary>
            /// Represents all the Encode values of the firstly loaded treelist nodes
            /// </summary>
            WorkFlow = 5,
            /// <summary>
            /// Represents all the Encode values of the firstly loaded treelist nodes
            /// </summary>
            Timesheet = 6,
            /// <summary>
            /// Represents all the Encode values of the firstly loaded treelist nodes
            /// </summary>
            Report = 7,
            /// <summary>
            /// Represents all the Encode values of the firstly loaded treelist nodes
            /// </summary>
            FO = 8,
            /// <summary>
            /// Represents all the Encode values of the firstly loaded treelist nodes
            /// </summary>
            PersonalFolder = 9
        }

        /// <summary>
        /// Represents all the Functional Modules uaed by the Smart Applications
        /// </summary>
        public static class FunctionalModules
        {
            /// <summary>
            /// Represents Functional Module which maps to Work Breakdown Structure Screen
            /// </summary>
            public const string FM_WBS_Rights = "Work Break Down Structure";

            /// <summary>
            /// Represents Functional Module which maps to Project Management
            /// </summary>
            public const string FM_PROJECT_Rights = "Project/Enquiry Management";

            /// <summary>
            /// Represents Functional Module which maps to Document Transmittal
            /// </summary>
            public const string FM_TRANSMITTAL_Rights = "Document Transmittal";

            /// <summary>
            /// Represents Functional Module which maps to MOM
            /// </summary>
            public const string FM_MOM_Rights = "MOM";

            /// <summary>
            /// Represents Functional Module which maps to Change Proposal
            /// </summary>
            public const string FM_DCR_Rights = "CP";

            /// <summary>
            /// Represents Functional Module which maps to Change Notice
            /// </summary>
            public const string FM_DCN_Rights = "CN";

            /// <summary>
            /// Represents Functional Module which maps to Workflow Management
            /// </summary>
            public const string FM_WORKFLOW_Rights = "Workflow";

            /// <summary>
            /// Represents Functional Module which maps to Timesheet
            /// </summary>
            public const string FM_TIMESHEET_Rights = "TimeSheet";

            /// <summary>
            /// Represents Functional Module which maps to Report Screens
            /// </summary>
            public const string FM_REPORT_Rights = "Report";

            /// <summary>
            /// Represents Functional Module which maps to Factory Order
            /// </summary>
            public const string FM_FACTORY_ORDER = "Factory Order";

            /// <summary>
            /// Represents Functional Module which maps to Personal folder
            /// </summary>
            public const string FM_PERSONAL_FOLDER = "Smart Folders";

            /// <summary>
            /// Represents Functional Module which maps to Document Submittal
            /// </summary>
            public const string FM_SUBMITTAL_Rights = "Document Submittal";

            /// <summary>
            /// Represents Functional Module which maps to Document Package
            /// </summary>
            public const string FM_PACKAGE_Rights = "Document Package";

            /// <summary>
            /// Represents Functional Module which maps to Project Cost
            /// </summary>
            public const string FM_COST_Rights = "Cost";

            /// <summary>
            /// Represents Functional Module which maps to File Manager Screens
            /// </summary>
            public const string FM_FILE_MANAGER = "File Manager";

            /// <summary>
            /// Represents Functional Module which maps to Risk Analysis Screens
            /// </summary>
            public const string FM_RISK = "Risk";

            /// <summary>
            /// Represents Functional Module which maps to DefectManagement/Ncr Screens
            /// </summary>
            public const string FM_DEFECTMANAGEMENT = "Defects and NCR";

            /// <summary>
            /// Represents Functional Module which maps to Tendor Screens
            /// </summary>
            public const string FM_TENDOR = "E-Tendering";

            /// <summary>
            /// Represents Functional Module which maps to Live Review Screens
            /// </summary>
            public const string FM_LIVE_REVIEW = "Live Review";

        }

        #endregion
    }
}
