/*
 * Defines fixed numeric codes, nested in the partial class CSecurity, for permissions, secured
 * objects, access kinds, access results, document statuses and master screens. Every member is
 * given an explicit number, so the code a name stands for does not depend on where the member sits
 * in its list. Casting an integer to one of these types yields the member with that number, or an
 * unnamed value if none matches. The types hold no state and run no code of their own; document
 * statuses are plain Int32 constants rather than an enum, so they compare with integers without a
 * cast.
 */
using System;
using System.Collections.Generic;
using WBizLogics;

namespace WSecurity
{
    #region Enum
    /// <summary>
    /// This file contains all the enums that are being used when referring the securities.
    /// </summary>
    /// <remarks>
    /// This is externalized as an enum because the value and the corresponding meaning can be easily seen 
    /// instead of a true and false boolean value that may not clearly indicate the intension.
    /// </remarks>
    /// 
    public partial class CSecurity
    {

        /// <summary>
        /// Different type of Security and permissions that happen accross the modules.
        /// </summary>
        public enum SecurityAccess
        {
            /// <summary>
            /// Members are listed mostly by name, not by number, and each number from 0 to 91 is
            /// used exactly once, so reordering these lines changes nothing while a new access must
            /// take an unused number such as 92.
            /// </summary>
            AddAttachment = 25,
            AddComments = 56,
            AddMarkup = 58,
            AddReferenceDocuments = 80,
            AddRelatedFiles =82,
            AddSpecter = 57,
            AddSquadCheckComments = 55,
            AdminTimeLogs = 78,
            Approve = 15,
            ApproveChagneRequest = 16,
            ApproveCNRequestOfBOM = 43,
            ApproveCNRequestOfPart = 46,
            ApproveCRRequestOfBOM = 42,
            ApproveCRRequestOfPart = 45,
            ApprovePrintRequest = 22,
            Approve_Reject_Request = 50,
            Approve_Reject_CN_Request = 51,
            ApproveScanRequest = 20,
            Assign_Reassign_Resourse = 52,
            AssignWorkflow = 75,
            BypassWorkflow = 17,
            CanStamp = 77,
            CancelOthersCheckout = 5,
            CheckOut = 59,
            ClientComment = 76,
            Complete = 48,
            CompleteBOM = 37,
            ConvertToPDF = 28,
            Copy = 6,
            CopyAttachment = 64,
            CopyTransReleasedORWFCompleted = 67,
            CopyWorkinProgress = 66,
            CreateBOM = 34,
            CreateFrom = 74,
            /// <summary>
            /// Create is 0, so an unassigned SecurityAccess field or default(SecurityAccess) reads
            /// as Create rather than as "no access chosen".
            /// </summary>
            Create = 0,
            CreateSpecial = 73,
            Delete = 7,
            /// <summary>
            /// Edit is 1 and the per-status edits follow at 2 (WorkinProgress), 3
            /// (TransmittalReleased) and 4 (WorkflowCompleted), while the matching views sit at 8,
            /// 9 and 10 and plain View is 47.
            /// </summary>
            Edit = 1,
            EditBOM = 35,
            EditObsoletedocuments = 60,
            EditTransmittalReleased = 3,
            EditWorkflowCompleted = 4,
            EditWorkinProgress = 2,
            Fast_Track = 49,
            FastTrackOnBOM = 41,
            FastTrackOnPart = 44,
            HandleObsolete = 70,
            HandleOldRevisions = 12,
            HandlePrintRequest = 23,
            HandleScanRequest = 24,
            Ideation_Moderator = 53,
            Managetaskcode = 63,
            ManageSecurity = 72,
            Obsolete = 29,
            Print = 31,
            PrintTransReleasedORWFCompleted = 69,
            PrintWorkinProgress = 68,
            RaiseChagneRequest = 14,
            ReassignResource = 27,
            Regret = 54,
            ReDirect = 18,
            Reject = 32,
            Release_Close = 62,
            Release = 13,
            ReleaseBOM = 38,
            RemoveBOM = 39,
            ReplaceRemoveRelatedFile = 84,
            Revise = 33,
            ReviseBOM = 40,
            Revoke = 30,
            SendPrintRequest = 21,
            SendScanRequest = 19,
            UpdateApprovalStatusCode = 26,
            View = 47,
            ViewAttachment = 65,
            ViewBOM = 36,
            ViewObsoletedocuments = 61,
            ViewOldRevisions = 71,
            ViewRelatedFiles = 83,
            ViewSpecter = 11,
            ViewTransmittalReleased = 9,
            ViewWorkflowCompleted = 10,
            ViewWorkinProgress = 8,
            Submit = 79,
            Publish = 81,
            // Accesses that SM_ResolveSecurityAccess (CSecurity.ResolveSecurityAccess.cs) sends to SM_CheckViewOrEditSecurity; numbered on from 84.
            Freeze_UnFreeze = 85, Supersed = 86, ViewListView = 87, ViewNewWindow = 88, ViewSmartView = 89, ViewSmartViewNewSheetWindow = 90, ChangeDocumentType = 91
        }

        public enum SecurityObject
        {
            /// <summary>
            /// Module is 0, so a default SecurityObject is Module.
            /// </summary>
            Module = 0,
            Object = 1
        }


        public enum SecurityAccessType
        {
            /// <summary>
            /// Numbering starts at 1, so default(SecurityAccessType) is 0, which has no name and
            /// fails Enum.IsDefined.
            /// </summary>
            Module = 1,
            Level = 2,
            Object = 3,
            /// <summary>
            /// These numbers differ from TypeOfSecurity for the same words: Object is 3 here but 1
            /// there, and Stage is 4 here but 3 there, so a cast such as
            /// (TypeOfSecurity)SecurityAccessType.Object gives Stage, not Object.
            /// </summary>
            Stage = 4
        }

        /// <summary>
        /// Specifies the access values
        /// </summary>
        public enum SecurityAccessValues
        {
            /// <summary>
            /// Deny is 0, so an unset SecurityAccessValues reads as Deny, not as Unspecfiled.
            /// </summary>
            Deny = 0,
            Permitted = 1,
            /// <summary>
            /// Unspecfiled, 2, is a third state beside Deny and Permitted, so a value of this type
            /// cannot be handled as a plain true or false.
            /// </summary>
            Unspecfiled = 2
        }

        /// <summary>
        /// Value of a row's OBJECT_PERMISSION column: GRANT (1) is granted, as SecurityAccessValues.Permitted.
        /// </summary>
        public enum OBJECT_PERMISSION { GRANT = 1 }


        /// <summary>
        /// List of objects for which security can be set and retrieved.
        /// </summary>
        public enum SecurityObjectType
        {
            /// <summary>
            /// Numbers run from 1 to 19 with no gaps and none is 0, so default(SecurityObjectType)
            /// is unnamed; the list order is by name, not by number.
            /// </summary>
            CertificationBreakdownStructure = 12,
            ChangeNote = 6,
            ChangeRequest = 5,
            DashBoard = 13,
            Documents = 15,
            FactoryOrder = 18,
            Ideation = 11,
            Masters = 10,
            MOM = 4,
            Part = 17,
            PersonalFolder = 19,
            ProductStructure = 14,
            Project = 1,
            Reports = 9,
            Task = 16,
            TimeSheet = 8,
            Transmittal = 3,
            Workflow = 7,
            WorkBreakdownStructure = 2
        }
       
        /// <summary>
        /// Different status document type has. Additionally this should also link to the DocumentMaster.StatusCode values
        /// </summary>
        public static class SecurityDocumentStatus
        {
            /// <summary>
            /// Work in progress.
            /// </summary>
            public const Int32 S_WorkInProgress = 0;
            /// <summary>
            /// Document is release.
            /// </summary>
            public const Int32 S_Released = 1;
            /// <summary>
            /// Work flow is completed by all resources allocated to it.
            /// </summary>
            public const Int32 S_WorkflowCompleted = 2;
            /// <summary>
            /// Document is approved by the approver
            /// </summary>
            public const Int32 S_Approved = 3;
            /// <summary>
            /// Document was cancelled.
            /// </summary>
            public const Int32 S_Cancelled = 4;
            /// <summary>
            /// Document is obsolete.
            /// </summary>
            public const Int32 S_Obsolete = 5;
        }


        /// <summary>
        /// Different security types.
        /// </summary>
        public enum TypeOfSecurity
        {
            /// <summary>
            /// No member is 0, so an unset TypeOfSecurity holds an unnamed value.
            /// </summary>
            Object = 1,
            Level = 2,
            Stage = 3,
            /// <summary>
            /// StageSecurity is 4, the same number SecurityAccessType gives Stage, while Stage here
            /// is 3.
            /// </summary>
            StageSecurity = 4            
        }


        public enum SecurityTypes
        {
            /// <summary>
            /// Only 1 and 2 are named, so default(SecurityTypes), 0, has no name; the trailing
            /// comma after the second member adds no member.
            /// </summary>
            AssignCheckList=1,
            UpdateMultipleCheckList=2,
        }

        public enum SecurityMastersDetails
        {
         /// <summary>
         /// Masters is 0 and is therefore the default value; numbers 0 to 13 follow without gaps
         /// before the jump below.
         /// </summary>
         Masters                       =0,
       ChangeManagement              =1,
       Check_list                    =2,
       CRMS                          =3,
       Custom_Characteristic         =4,
       Document                      =5,
       Number_Generation             =6,
       Others                        =7,
        Part                          =8,
        Product_Structure              =9,
        Project                        =10,
        Resources                      =11,
        Scheduling                     =12,
        WrenchBlog                     =13,
        /// <summary>
        /// Numbering jumps from 13 to 21, so casting any of 14 to 20 yields an unnamed value whose
        /// ToString is just the digits.
        /// </summary>
        CauseCodes                     =21,
        ChangeRequestNarration         =22,
        CRCategoryMaster               =23,
        ReasonChange                   =24,
        CheckLists                     =25,
        MasterListofChecks             =26,
        ItemCharMaster                 =27,
        ItemClassCharLink = 28,
        CertificateMaster              =29,
        Characteristics                =30,
        CharacteristicSecurity         =31,
        ClassCharactericsLink          =32,
        /// <summary>
        /// 33 is skipped between ClassCharactericsLink (32) and Classes (34), so casting 33 gives
        /// an unnamed value.
        /// </summary>
        Classes = 34,

        ObjectClassLink                =35,
        ApprovalReqCode                =36,
        ApprovalStatCode               =37,
        AssociationPurpose             =38,
        InternalStatCode               =39,
        LifeCycleMaster                =40,
        LinkTypeMaster                 =41,
        SheetSize                      =42,
        TemplateMaster_Mapp_Unmapp     =43,
        BlockMaster                    =44,
        TemplateMaster                 =45,
       ActionPoints                   =46,
       ActionTypeMast                 =47,
       ActivityMaster                 =48,
       CustomTemplateMapping          =49,
       Disciplines                    =50,
       Comments                       =51,
       PrintPurposes                  =52,
       RevisionSeries                 =53,
       TransmittalTemplate            =54,
       TransmittalType                =55,
       UOM                            =56,
       PartTypeMaster                 =57,
       ShapeMaster                    =58,
        SourceMaster                   =59,
        BOMGroupMaster                 =60,
        BOMUsageMaster                 =61,
        ConversionTypeMaster           =62,
        SubItemSeriesMaster            =63,
        ProjectPositionMaster          =64,
        ProjectType                    =65,
        SystemMaster                   =66,
        Customers                      =67,
        MeetingBoard                   =68,
        Otherunits                     =69,
        Approvers                      =70,
        Vendors                        =71,
        TaskGenealogy                  =72,
        WBSMaster                      =73,
        ConfigurableTemplateMapping    =74,
        BlogDiscussionGroups           =75,
        BlogRatingCriteria             =76,
        BlogRatingCriteriaGroup        =77,
        NotificationCalendarMaster     =78,
        Transmittal_Mail_Tmpl          =79,
        PlantAttributeCategory         =80,
        PlantAttributeCategoryLink     =81,
        PlantMaster                    =82,
        PlantAttribute                 =83,
        CostCode                       =84,
        /// <summary>
        /// 85 is skipped after CostCode (84), so DistributionList is 86 and SubmittalDocumentType
        /// 87.
        /// </summary>
        DistributionList               =86,
        SubmittalDocumentType = 87,
        /// <summary>
        /// MeetingTypeMaster jumps to 118, leaving 88 to 117 unnamed; any of those cast to this
        /// type prints as its number and fails Enum.IsDefined.
        /// </summary>
        MeetingTypeMaster=118

        }
     
    }
    #endregion Enum

}
