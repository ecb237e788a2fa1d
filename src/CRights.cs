/*
 * Holds permission codes as constants: string codes for document actions, a system-administrator
 * code, integer identifiers for functional areas, and generic string rights. The class has no
 * state or methods.
 */
using System;

namespace WSecurity
{
    public static class CRights
    {
        /// <summary>
        /// Each document right's value is the same text as its constant name, except
        /// DOC_UNDO_CHECK_OUT.
        /// </summary>
        public const String DOC_ADD = "DOC_ADD";
        public const String DOC_EDIT = "DOC_EDIT";
        public const String DOC_COPY = "DOC_COPY";
        public const String DOC_DELETE = "DOC_DELETE";
        public const String DOC_VIEW_ORIGINAL = "DOC_VIEW_ORIGINAL";
        public const String DOC_VIEW_SPECTOR = "DOC_VIEW_SPECTOR";
        public const String DOC_APPROVE = "DOC_APPROVE";
        public const String DOC_APPROVE_CR = "DOC_APPROVE_CR";
        public const String DOC_RAISE_CR = "DOC_RAISE_CR";
        public const String DOC_BYPASS_WF = "DOC_BYPASS_WF";
        public const String DOC_VIEW_OLD_REV = "DOC_VIEW_OLD_REV";
        public const String DOC_SEND_SR = "DOC_SEND_SR";
        public const String DOC_SEND_PR = "DOC_SEND_PR";
        public const String DOC_HANDLE_SR = "DOC_HANDLE_SR";
        public const String DOC_HANDLE_PR = "DOC_HANDLE_PR";
        public const String DOC_MAKE_TRANSMITTAL = "DOC_MAKE_TRANSMITTAL";
        /// <summary>
        /// The value has no DOC_ prefix, so any stored code for this right must read
        /// "UNDO_CHECK_OUT", not "DOC_UNDO_CHECK_OUT".
        /// </summary>
        public const String DOC_UNDO_CHECK_OUT = "UNDO_CHECK_OUT";

        public const String FUNC_SYS_ADMIN = "SYS_ADMIN";
        /// <summary>
        /// The function identifiers are consecutive integers from 1 to 8 and are distinct from the
        /// string codes. Renumbering one changes which function any stored number refers to.
        /// </summary>
        public const int FUNC_ORDER = 1;
        public const int FUNC_WBS = 2;
        public const int FUNC_TRANSMITTAL = 3;
        public const int FUNC_MOM = 4;
        public const int FUNC_DCR = 5;
        public const int FUNC_DCN = 6;
        public const int FUNC_WORKFLOW = 7;
        public const int FUNC_TIMESHEET = 8;

        /// <summary>
        /// right for all functions
        /// </summary>
        public const String CREATE = "CREATE";
        /// <summary>
        /// The generic rights from MANAGE through REGRET also use their own names as their values.
        /// </summary>
        public const String MANAGE = "MANAGE";
        public const String APPROVE = "APPROVE";
        public const String REMOVE = "REMOVE";
        public const String BYPASS = "BYPASS";
        public const String MANAGE_TASKCODE = "MANAGE_TASKCODE";
        public const String REASSIGNRESOURCES = "REASSIGNRESOURCES";
        public const String REGRET = "REGRET";
    }
}
