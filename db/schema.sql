-- db/schema.sql: the PostgreSQL 15 schema of the Security module (namespace WSecurity).
--
-- Holds every table and column the code's SQL and its result reads use, the three helpers
-- that let the given SQL (written for SQL Server) run unchanged, the procedures the code calls
-- (as set-returning functions) and the reference rows the code itself needs.
--
-- Load into an empty database as a superuser (the casts between built-in types need one):
--   createdb security && psql -v ON_ERROR_STOP=1 -d security -f db/schema.sql
--
-- Conventions:
--   * text columns are varchar COLLATE ci (case-insensitive, as SQL Server compared logins);
--   * right columns ("flags") are integer: 1 granted, 0 denied, 2 or NULL unspecified
--     (a user's own 0 or 1 decides; otherwise any group 1 grants);
--   * date-times are timestamp(3).
-- Shared.Tools.GetData/ExecuteSQL also rewrite N'…' to '…' and put a space into a number glued
-- to AND/OR (`= 0AND`) before sending; they send `NAME arg, …` as `SELECT * FROM NAME(arg, …)`.

-- ---------------------------------------------------------------------------------------------
-- H1: case-insensitive, accent-sensitive collation for every text column.
--     Note: PostgreSQL 15 refuses LIKE on nondeterministic collations; this module has no SQL LIKE.
CREATE COLLATION IF NOT EXISTS ci (provider = icu, locale = 'und-u-ks-level2', deterministic = false);

-- H2: N'…' literals are bpchar; these casts let them compare with / go into integer and
--     timestamp columns as SQL Server's implicit conversion did. (No further bpchar→numeric
--     casts: they would make int4 = bpchar ambiguous.)
DO $$
BEGIN
    IF NOT EXISTS (SELECT 1 FROM pg_cast WHERE castsource = 'bpchar'::regtype AND casttarget = 'integer'::regtype) THEN
        CREATE CAST (bpchar AS integer) WITH INOUT AS IMPLICIT;
    END IF;
    IF NOT EXISTS (SELECT 1 FROM pg_cast WHERE castsource = 'bpchar'::regtype AND casttarget = 'timestamp'::regtype) THEN
        CREATE CAST (bpchar AS timestamp) WITH INOUT AS ASSIGNMENT;
    END IF;
END
$$;

-- H3: T-SQL's two-argument ISNULL(a, b) (Tools.cs:1807, 1825).
CREATE OR REPLACE FUNCTION isnull(anycompatible, anycompatible) RETURNS anycompatible
    LANGUAGE sql IMMUTABLE AS 'SELECT COALESCE($1, $2)';

-- ---------------------------------------------------------------------------------------------
-- Tables
-- Users. SEC_ADMIN: 1 administers security, 0 does not, 2/NULL = as the groups say. No CAN_* columns here (unqualified in joins).
CREATE TABLE USER_MSTR (
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL,
    USER_NAME                    varchar(255) COLLATE ci,
    EMAIL_ID                     varchar(255) COLLATE ci,
    MOBILE_NO                    varchar(50) COLLATE ci,
    USERDISABLED                 integer NOT NULL DEFAULT 0,
    SEC_WBS_APPROVE              integer DEFAULT 2,   -- 2: not set, the groups decide
    SEC_ADMIN                    integer,
    PRIMARY KEY (LOGIN_NAME)
);

-- User groups. SEC_ADMIN 1: the members administer security (unless their own SEC_ADMIN is 0).
CREATE TABLE USER_GROUP_MSTR (
    GROUP_CODE                   integer NOT NULL,
    GROUP_DESC                   varchar(255) COLLATE ci,
    SEC_WBS_APPROVE              integer DEFAULT 0,   -- 0: not set, no approval
    SEC_ADMIN                    integer,
    PRIMARY KEY (GROUP_CODE)
);

-- Membership. Only these two columns (others would be ambiguous in the code's joins).
CREATE TABLE USERS_IN_GROUP (
    GROUP_CODE                   integer NOT NULL REFERENCES USER_GROUP_MSTR (GROUP_CODE) ON DELETE CASCADE,
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL REFERENCES USER_MSTR (LOGIN_NAME) ON DELETE CASCADE,
    PRIMARY KEY (GROUP_CODE, LOGIN_NAME)
);

-- The groups a login may manage (Tools.GetUserManageRight).
CREATE TABLE USER_GROUP_ACCESS (
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL,
    GROUP_CODE                   integer NOT NULL,
    PRIMARY KEY (LOGIN_NAME, GROUP_CODE)
);

-- System configuration, one row.
CREATE TABLE SYS_CONFIG (
    ALLOW_LOGIN_WITH_EMAIL       integer NOT NULL DEFAULT 0,
    ALLOW_LOGIN_WITH_MOBILE_NO   integer NOT NULL DEFAULT 0
);

-- Document categories.
CREATE TABLE DOC_CATE_MSTR (
    CATE_CODE                    varchar(50) COLLATE ci NOT NULL,
    CATE_DESC                    varchar(255) COLLATE ci,
    PRIMARY KEY (CATE_CODE)
);

-- Document-category rights per group (1/0/2).
CREATE TABLE SEC_DOC_UG (
    DOC_CATE_CODE                varchar(50) COLLATE ci NOT NULL,
    USER_GROUP_ID                integer NOT NULL,
    DOC_ADD                      integer,
    DOC_EDIT                     integer,
    DOC_COPY                     integer,
    DOC_DELETE                   integer,
    DOC_VIEW_ORIGINAL            integer,
    DOC_VIEW_SPECTOR             integer,
    DOC_APPROVE                  integer,
    DOC_APPROVE_CR               integer,
    DOC_RAISE_CR                 integer,
    DOC_BYPASS_WF                integer,
    DOC_VIEW_OLD_REV             integer,
    DOC_SEND_SR                  integer,
    DOC_SEND_PR                  integer,
    DOC_HANDLE_SR                integer,
    DOC_HANDLE_PR                integer,
    DOC_MAKE_TRANSMITTAL         integer,
    UNDO_CHECK_OUT               integer,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    PRIMARY KEY (DOC_CATE_CODE, USER_GROUP_ID)
);

-- Document-category rights per user (1/0/2).
CREATE TABLE SEC_DOC_UN (
    CATE_CODE                    varchar(50) COLLATE ci NOT NULL,
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL,
    DOC_ADD                      integer,
    DOC_EDIT                     integer,
    DOC_COPY                     integer,
    DOC_DELETE                   integer,
    DOC_VIEW_ORIGINAL            integer,
    DOC_VIEW_SPECTOR             integer,
    DOC_APPROVE                  integer,
    DOC_APPROVE_CR               integer,
    DOC_RAISE_CR                 integer,
    DOC_BYPASS_WF                integer,
    DOC_VIEW_OLD_REV             integer,
    DOC_SEND_SR                  integer,
    DOC_SEND_PR                  integer,
    DOC_HANDLE_SR                integer,
    DOC_HANDLE_PR                integer,
    DOC_MAKE_TRANSMITTAL         integer,
    UNDO_CHECK_OUT               integer,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    PRIMARY KEY (CATE_CODE, LOGIN_NAME)
);

-- Older functional rights per user: columns <MOD>_<RIGHT> (Tools.cs:281-302).
CREATE TABLE SEC_FUNC_UN (
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL,
    MODULE_ID                    integer NOT NULL,
    ORD_READ                     integer,
    ORD_ADD                      integer,
    ORD_EDIT                     integer,
    ORD_DELETE                   integer,
    WBS_READ                     integer,
    WBS_ADD                      integer,
    WBS_EDIT                     integer,
    WBS_DELETE                   integer,
    TRN_READ                     integer,
    TRN_ADD                      integer,
    TRN_EDIT                     integer,
    TRN_DELETE                   integer,
    MOM_READ                     integer,
    MOM_ADD                      integer,
    MOM_EDIT                     integer,
    MOM_DELETE                   integer,
    DCR_READ                     integer,
    DCR_ADD                      integer,
    DCR_EDIT                     integer,
    DCR_DELETE                   integer,
    DCN_READ                     integer,
    DCN_ADD                      integer,
    DCN_EDIT                     integer,
    DCN_DELETE                   integer,
    WF_READ                      integer,
    WF_ADD                       integer,
    WF_EDIT                      integer,
    WF_DELETE                    integer,
    TS_READ                      integer,
    TS_ADD                       integer,
    TS_EDIT                      integer,
    TS_DELETE                    integer,
    REPORT_READ                  integer,
    REPORT_ADD                   integer,
    REPORT_EDIT                  integer,
    REPORT_DELETE                integer,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    PRIMARY KEY (LOGIN_NAME, MODULE_ID)
);

-- Older functional rights per group (Tools.cs:281-340), one row per group and MODULE_ID.
CREATE TABLE SEC_FUNC_UG (
    USER_GROUP_ID                integer NOT NULL,
    MODULE_ID                    integer NOT NULL,
    ORD_READ                     integer,
    ORD_ADD                      integer,
    ORD_EDIT                     integer,
    ORD_DELETE                   integer,
    WBS_READ                     integer,
    WBS_ADD                      integer,
    WBS_EDIT                     integer,
    WBS_DELETE                   integer,
    TRN_READ                     integer,
    TRN_ADD                      integer,
    TRN_EDIT                     integer,
    TRN_DELETE                   integer,
    MOM_READ                     integer,
    MOM_ADD                      integer,
    MOM_EDIT                     integer,
    MOM_DELETE                   integer,
    DCR_READ                     integer,
    DCR_ADD                      integer,
    DCR_EDIT                     integer,
    DCR_DELETE                   integer,
    DCN_READ                     integer,
    DCN_ADD                      integer,
    DCN_EDIT                     integer,
    DCN_DELETE                   integer,
    WF_READ                      integer,
    WF_ADD                       integer,
    WF_EDIT                      integer,
    WF_DELETE                    integer,
    TS_READ                      integer,
    TS_ADD                       integer,
    TS_EDIT                      integer,
    TS_DELETE                    integer,
    REPORT_READ                  integer,
    REPORT_ADD                   integer,
    REPORT_EDIT                  integer,
    REPORT_DELETE                integer,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    PRIMARY KEY (USER_GROUP_ID, MODULE_ID)
);

-- The right flags the rights tables share (copied into each with LIKE, then dropped).
CREATE TABLE SEC_RIGHT_FLAGS (
    CAN_ADD                      integer,
    CAN_ADD_ATTACHMENTS          integer,
    CAN_ADD_ATTACHMENTS_OR_COMMENTS integer,
    CAN_ADD_BOM                  integer,
    CAN_ADD_TO_WRENCH            integer,
    CAN_ADMIN_SESSION            integer,
    CAN_ADMIN_TIME_LOGS          integer,
    CAN_APPROVE                  integer,
    CAN_APPROVE_CHANGE           integer,
    CAN_APPROVE_PRINT_REQUEST    integer,
    CAN_APPROVE_SCAN_REQUEST     integer,
    CAN_APPR_REJ_CST_CHG_ORD     integer,
    CAN_APP_REJ_CN_REQUEST       integer,
    CAN_APP_REJ_CN_REQUEST_BOM   integer,
    CAN_APP_REJ_CN_REQUEST_PART  integer,
    CAN_APP_REJ_CR_REQUEST       integer,
    CAN_APP_REJ_CR_REQUEST_BOM   integer,
    CAN_APP_REJ_CR_REQUEST_PART  integer,
    CAN_BYPASS                   integer,
    CAN_CANCEL_OTHERS_CHECKOUT   integer,
    CAN_COMPLETE                 integer,
    CAN_COMPLETE_BOM             integer,
    CAN_CONVERTTO_PDF            integer,
    CAN_COPY                     integer,
    CAN_COPY_TO                  integer,
    CAN_COPY_TRANSREL_WFCOMP     integer,
    CAN_COPY_WIP                 integer,
    CAN_CREATE_FROM              integer,
    CAN_CREATE_SPECIAL           integer,
    CAN_DELETE                   integer,
    CAN_EDIT                     integer,
    CAN_EDIT_BOM                 integer,
    CAN_EDIT_CST_BUDGET          integer,
    CAN_EDIT_CST_CHG_ORD         integer,
    CAN_EDIT_CST_CMTMNT          integer,
    CAN_EDIT_CST_CR              integer,
    CAN_EDIT_TRANSMITTAL_RELEASED integer,
    CAN_EDIT_WORKFLOW_COMPLETED  integer,
    CAN_EDIT_WORK_IN_PROGRESS    integer,
    CAN_FAST_TRACK_REVISE        integer,
    CAN_FAST_TRACK_REVISE_BOM    integer,
    CAN_FAST_TRACK_REVISE_PART   integer,
    CAN_FLUSH_WORKFLOW           integer,
    CAN_HANDLE_OBSELETE          integer,
    CAN_HANDLE_OLD_REV           integer,
    CAN_HANDLE_PR                integer,
    CAN_HANDLE_SR                integer,
    CAN_MANAGE_SECURITY          integer,
    CAN_MANAGE_TASKCODE          integer,
    CAN_MODERATOR                integer,
    CAN_OBSOLETE                 integer,
    CAN_PRINT                    integer,
    CAN_PRINT_TRANSREL_WFCOMP    integer,
    CAN_PRINT_WIP                integer,
    CAN_PUBLISH                  integer,
    CAN_RAISE_CHANGE             integer,
    CAN_REASSIGN_ADD             integer,
    CAN_REASSIGN_REMOVE          integer,
    CAN_REASSIGN_RESOURCES       integer,
    CAN_REASSIGN_SELF            integer,
    CAN_REDIRECT                 integer,
    CAN_REGRET                   integer,
    CAN_REJECT                   integer,
    CAN_RELEASE                  integer,
    CAN_RELEASE_BOM              integer,
    CAN_REMOVE_BOM               integer,
    CAN_REPLACE                  integer,
    CAN_REVISE                   integer,
    CAN_REVISE_BOM               integer,
    CAN_REVOKE                   integer,
    CAN_SEND_PRINT_REQUEST       integer,
    CAN_SEND_SCAN_REQUEST        integer,
    CAN_SHARE                    integer,
    CAN_START_WORKFLOW           integer,
    CAN_SUBMIT                   integer,
    CAN_TRANSMIT_OLD_REVISION    integer,
    CAN_UPDATE_APP_STAT_CODE     integer,
    CAN_VIEW                     integer,
    CAN_VIEW_BOM                 integer,
    CAN_VIEW_OLD_REVISIONS       integer,
    CAN_VIEW_SPECTOR             integer,
    CAN_VIEW_TRANSMITTAL_RELEASED integer,
    CAN_VIEW_WIP                 integer,
    CAN_VIEW_WORKFLOW_COMPLETED  integer,
    CAN_VIEW_WORK_IN_PROGRESS    integer,
    USER_ACCESS_COMMENT          integer,
    USER_ACCESS_MARKUP           integer,
    USER_ACCESS_SPECTER          integer,
    USER_ACCESS_SQUADCHECK       integer,
    USR_ACCESS                   integer
);

-- Module (functional) rights per user. MODULE_ID -1 on function rows (FUNC_ID set). Not unique.
CREATE TABLE SEC_MODULE_USER (
    SEC_ID                       integer GENERATED BY DEFAULT AS IDENTITY PRIMARY KEY,
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL,
    FUNC_ID                      integer,
    MODULE_ID                    integer NOT NULL DEFAULT -1,
    IS_MODIFIED                  integer DEFAULT 0,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    -- right flags (1 granted, 0 denied, 2 or NULL unspecified)
    LIKE SEC_RIGHT_FLAGS
);

-- Module (functional) rights per group.
CREATE TABLE SEC_MODULE_USER_GRP (
    SEC_ID                       integer GENERATED BY DEFAULT AS IDENTITY PRIMARY KEY,
    USER_GROUP_ID                integer NOT NULL,
    FUNC_ID                      integer,
    MODULE_ID                    integer NOT NULL DEFAULT -1,
    IS_MODIFIED                  integer DEFAULT 0,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    -- right flags (1 granted, 0 denied, 2 or NULL unspecified)
    LIKE SEC_RIGHT_FLAGS
);

-- Rights on one object (OBJECT_ID = DOC_INFO.IDOC_ID) per user.
CREATE TABLE SEC_OBJECT_USER (
    OBJECT_TYPE                  integer NOT NULL,
    OBJECT_ID                    integer NOT NULL,
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    -- right flags (1 granted, 0 denied, 2 or NULL unspecified)
    LIKE SEC_RIGHT_FLAGS,
    PRIMARY KEY (OBJECT_TYPE, OBJECT_ID, LOGIN_NAME)
);

-- Rights on one object per group.
CREATE TABLE SEC_OBJECT_USER_GRP (
    OBJECT_TYPE                  integer NOT NULL,
    OBJECT_ID                    integer NOT NULL,
    USER_GROUP_ID                integer NOT NULL,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    -- right flags (1 granted, 0 denied, 2 or NULL unspecified)
    LIKE SEC_RIGHT_FLAGS,
    PRIMARY KEY (OBJECT_TYPE, OBJECT_ID, USER_GROUP_ID)
);

-- Rights on a genealogy node (level) per user.
CREATE TABLE SEC_GENEALOGY_USER (
    GENO_KEY                     integer NOT NULL,
    OBJECT_TYPE                  integer NOT NULL,
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    -- right flags (1 granted, 0 denied, 2 or NULL unspecified)
    LIKE SEC_RIGHT_FLAGS,
    PRIMARY KEY (GENO_KEY, OBJECT_TYPE, LOGIN_NAME)
);

-- Rights on a genealogy node per group.
CREATE TABLE SEC_GENEALOGY_USER_GRP (
    GENO_KEY                     integer NOT NULL,
    OBJECT_TYPE                  integer NOT NULL,
    USER_GROUP_ID                integer NOT NULL,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    -- right flags (1 granted, 0 denied, 2 or NULL unspecified)
    LIKE SEC_RIGHT_FLAGS,
    PRIMARY KEY (GENO_KEY, OBJECT_TYPE, USER_GROUP_ID)
);

-- Level security (doc) per user.
CREATE TABLE SEC_LEVEL_DOC_USER (
    GENO_KEY                     integer NOT NULL,
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    -- right flags (1 granted, 0 denied, 2 or NULL unspecified)
    LIKE SEC_RIGHT_FLAGS,
    PRIMARY KEY (GENO_KEY, LOGIN_NAME)
);

-- Level security (doc) per group.
CREATE TABLE SEC_LEVEL_DOC_USER_GRP (
    GENO_KEY                     integer NOT NULL,
    USER_GROUP_ID                integer NOT NULL,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    -- right flags (1 granted, 0 denied, 2 or NULL unspecified)
    LIKE SEC_RIGHT_FLAGS,
    PRIMARY KEY (GENO_KEY, USER_GROUP_ID)
);

-- Level security (part) per user.
CREATE TABLE SEC_LEVEL_PART_USER (
    GENO_KEY                     integer NOT NULL,
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    -- right flags (1 granted, 0 denied, 2 or NULL unspecified)
    LIKE SEC_RIGHT_FLAGS,
    PRIMARY KEY (GENO_KEY, LOGIN_NAME)
);

-- Level security (part) per group.
CREATE TABLE SEC_LEVEL_PART_USER_GRP (
    GENO_KEY                     integer NOT NULL,
    USER_GROUP_ID                integer NOT NULL,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    -- right flags (1 granted, 0 denied, 2 or NULL unspecified)
    LIKE SEC_RIGHT_FLAGS,
    PRIMARY KEY (GENO_KEY, USER_GROUP_ID)
);

-- Level security (bom) per user.
CREATE TABLE SEC_LEVEL_BOM_USER (
    GENO_KEY                     integer NOT NULL,
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    -- right flags (1 granted, 0 denied, 2 or NULL unspecified)
    LIKE SEC_RIGHT_FLAGS,
    PRIMARY KEY (GENO_KEY, LOGIN_NAME)
);

-- Level security (bom) per group.
CREATE TABLE SEC_LEVEL_BOM_USER_GRP (
    GENO_KEY                     integer NOT NULL,
    USER_GROUP_ID                integer NOT NULL,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    -- right flags (1 granted, 0 denied, 2 or NULL unspecified)
    LIKE SEC_RIGHT_FLAGS,
    PRIMARY KEY (GENO_KEY, USER_GROUP_ID)
);

-- Level security (task) per user.
CREATE TABLE SEC_LEVEL_TASK_USER (
    GENO_KEY                     integer NOT NULL,
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    -- right flags (1 granted, 0 denied, 2 or NULL unspecified)
    LIKE SEC_RIGHT_FLAGS,
    PRIMARY KEY (GENO_KEY, LOGIN_NAME)
);

-- Level security (task) per group.
CREATE TABLE SEC_LEVEL_TASK_USER_GRP (
    GENO_KEY                     integer NOT NULL,
    USER_GROUP_ID                integer NOT NULL,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    -- right flags (1 granted, 0 denied, 2 or NULL unspecified)
    LIKE SEC_RIGHT_FLAGS,
    PRIMARY KEY (GENO_KEY, USER_GROUP_ID)
);

-- Rights on one part per user.
CREATE TABLE SEC_OBJECT_PART_USER (
    PART_ID                      integer NOT NULL,
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    -- right flags (1 granted, 0 denied, 2 or NULL unspecified)
    LIKE SEC_RIGHT_FLAGS,
    PRIMARY KEY (PART_ID, LOGIN_NAME)
);

-- Rights on one part per group.
CREATE TABLE SEC_OBJECT_PART_USER_GRP (
    PART_ID                      integer NOT NULL,
    USER_GROUP_ID                integer NOT NULL,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    -- right flags (1 granted, 0 denied, 2 or NULL unspecified)
    LIKE SEC_RIGHT_FLAGS,
    PRIMARY KEY (PART_ID, USER_GROUP_ID)
);

DROP TABLE SEC_RIGHT_FLAGS;

-- Rights on a master item per user. MASTER_ID (Tools.cs:810) is the same value as MASTER_ITEM_ID (frmMasterSecurity).
CREATE TABLE SEC_MASTER_USER (
    MASTER_ITEM_ID               integer NOT NULL,
    MASTER_ID                    integer GENERATED ALWAYS AS (MASTER_ITEM_ID) STORED,
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL,
    CAN_ADD                      integer,
    CAN_EDIT                     integer,
    CAN_DELETE                   integer,
    CAN_VIEW                     integer,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    PRIMARY KEY (MASTER_ITEM_ID, LOGIN_NAME)
);

-- Rights on a master item per group.
CREATE TABLE SEC_MASTER_USER_GRP (
    MASTER_ITEM_ID               integer NOT NULL,
    MASTER_ID                    integer GENERATED ALWAYS AS (MASTER_ITEM_ID) STORED,
    USER_GROUP_ID                integer NOT NULL,
    CAN_ADD                      integer,
    CAN_EDIT                     integer,
    CAN_DELETE                   integer,
    CAN_VIEW                     integer,
    LAST_EDITED_BY               varchar(128) COLLATE ci,
    LAST_EDITED_ON               timestamp(3),
    PRIMARY KEY (MASTER_ITEM_ID, USER_GROUP_ID)
);

-- Scratch list of the logins/groups chosen for the master report, per workstation (MAC_ID).
CREATE TABLE SEC_MASTER_SECURITY_LIST (
    LOGIN_NAME                   varchar(128) COLLATE ci,
    GROUP_CODE                   integer,
    MAC_ID                       varchar(50) COLLATE ci
);

-- The master-data tree; the start fills frmMasterSecurity.oDsStructure from it.
CREATE TABLE MASTER_STRUCTURE (
    MASTER_KEY                   integer NOT NULL,
    PARENT_MASTER_KEY            integer,
    LEVEL_NUMBER                 integer NOT NULL DEFAULT 1,
    MASTER_NAME                  varchar(255) COLLATE ci,
    PRIMARY KEY (MASTER_KEY)
);

-- Orders (projects).
CREATE TABLE ORDER_MASTER (
    ORDER_ID                     integer NOT NULL,
    ORDER_NO                     varchar(100) COLLATE ci,
    PROJECT_MANAGER              varchar(128) COLLATE ci,
    ORDER_VIEW_ALL_RESOURCES     integer,
    GENO_KEY                     integer,
    PRIMARY KEY (ORDER_ID)
);

-- Resources of an order. WBS_PERMISSION lives here only (unqualified at CSecurity.ProjectTaskSecurity.cs).
CREATE TABLE ORDER_RESOURCES (
    ORDER_ID                     integer NOT NULL,
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL,
    EDIT_PROJECT                 integer,
    EDIT_WBS                     integer,
    WBS_PERMISSION               integer,
    PRIMARY KEY (ORDER_ID, LOGIN_NAME)
);

-- Logins that may view an order's resources.
CREATE TABLE ORDER_VIEW_RESOURCES (
    ORDER_ID                     integer NOT NULL,
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL,
    PRIMARY KEY (ORDER_ID, LOGIN_NAME)
);

-- WBS headers.
CREATE TABLE WBS_HEADER (
    WBS_ID                       integer NOT NULL,
    ORDER_ID                     integer,
    PRIMARY KEY (WBS_ID)
);

-- WBS users.
CREATE TABLE WBS_USERS (
    WBS_ID                       integer NOT NULL,
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL,
    WBS_PERMISSION               integer,
    PRIMARY KEY (WBS_ID, LOGIN_NAME)
);

-- WBS tasks.
CREATE TABLE WBS_DETAILS (
    TASK_ID                      integer NOT NULL,
    WBS_ID                       integer,
    GENO_KEY                     integer,
    PRIMARY KEY (TASK_ID)
);

-- Task users.
CREATE TABLE WBS_TASK_USERS (
    TASK_ID                      integer NOT NULL,
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL,
    PRIMARY KEY (TASK_ID, LOGIN_NAME)
);

-- Objects linked to a task (OBJECT_TYPE 0 = document).
CREATE TABLE WBS_OBJECTS (
    TASK_ID                      integer NOT NULL,
    OBJECT_TYPE                  integer NOT NULL,
    OBJECT_ID                    integer NOT NULL,
    LINK_TYPE                    integer,
    PRIMARY KEY (TASK_ID, OBJECT_TYPE, OBJECT_ID)
);

-- Workflow runs (OBJECT_TYPE 'DOC','TSK','BOM','PRT','DCR','DCN','MOM'; STATUS 0 active).
CREATE TABLE WF_RUN (
    RUN_ID                       integer NOT NULL,
    OBJECT_ID                    integer,
    OBJECT_TYPE                  varchar(10) COLLATE ci,
    STATUS                       integer DEFAULT 0,
    GUIDED_UNGUIDED              integer,
    WF_TEAM_ID                   integer,
    PRIMARY KEY (RUN_ID)
);

-- Workflow routing.
CREATE TABLE WF_RUN_ROUTING_HISTORY (
    ROUTING_ID                   integer NOT NULL,
    RUN_ID                       integer,
    SENT_TO                      varchar(128) COLLATE ci,
    SENT_TO_STAGE_ID             integer,
    STATUS                       integer DEFAULT 0,
    GUIDED_UNGUIDED              integer,
    PRIMARY KEY (ROUTING_ID)
);

-- Workflow stage status.
CREATE TABLE WF_RUN_STAGE_STATUS (
    ROUTING_ID                   integer NOT NULL,
    IS_EXTERNAL                  integer,
    PRIMARY KEY (ROUTING_ID)
);

-- Workflow team stages and their access flags.
CREATE TABLE WF_TEAM_STAGE_DET (
    WF_TEAM_ID                   integer NOT NULL,
    STAGE_ID                     integer NOT NULL,
    STAGE_TYPE                   integer,
    USR_ACCESS                   integer,
    USER_ACCESS_COMMENT_MARKUP   integer,
    USER_ACCESS_SQUADCHECK       integer,
    USER_ACCESS_SPECTER          integer,
    USER_ACCESS_VIEW_DOC         integer,
    USER_ACCESS_CHECKIN_CHECKOUT integer,
    PRIMARY KEY (WF_TEAM_ID, STAGE_ID)
);

-- Resources of a run's stage.
CREATE TABLE WF_RUN_STAGE_RES_LIST (
    RUN_ID                       integer NOT NULL,
    LOGIN_NAME                   varchar(128) COLLATE ci NOT NULL,
    PRIMARY KEY (RUN_ID, LOGIN_NAME)
);

-- The genealogy (level) tree. OBJECT 8 = BOM. No LOGIN_NAME/OBJECT_TYPE/OBJECT_ID/CAN_* here.
CREATE TABLE GENEALOGY (
    GENO_KEY                     integer NOT NULL,
    PARENT_GENO_KEY              integer,
    GENEALOGY_STRING             varchar(2000) COLLATE ci,
    OBJECT                       integer,
    OBJECT_CATEGORY              integer,
    PRIMARY KEY (GENO_KEY)
);

-- BOM headers.
CREATE TABLE BOM_HDR (
    BOM_ID                       integer NOT NULL,
    BOM_CATEGORY_ID              integer,
    PRIMARY KEY (BOM_ID)
);

-- Documents (DOC_STATUS 4 cancelled, 5 obsolete).
CREATE TABLE DOC_INFO (
    IDOC_ID                      integer NOT NULL,
    GENO_KEY                     integer,
    DOC_STATUS                   integer,
    PRIMARY KEY (IDOC_ID)
);

-- Parts.
CREATE TABLE PART_MASTER (
    PART_ID                      integer NOT NULL,
    GENO_KEY                     integer,
    PRIMARY KEY (PART_ID)
);

-- Level document settings.
CREATE TABLE DP_LEVEL_DOC (
    GENO_KEY                     integer NOT NULL,
    SEC_GENO_WF_RES              integer,
    ENABLE_FILE_EDIT             integer,
    PRIMARY KEY (GENO_KEY)
);

-- ---------------------------------------------------------------------------------------------
-- Procedures (as functions; Shared.Tools runs `NAME args` as `SELECT * FROM NAME(args)`).

-- Security_Tools_GetAdminAccess(login, allow_email, allow_mobile, err): one row, whose first
-- column ADMIN_ACCESS is 1 when the login administers security and 0 otherwise
-- (caller: WSecurity.Tools.GetAdminAccess, Tools.cs:599-660; the flags from SYS_CONFIG, :1904).
-- The login is found by LOGIN_NAME, or by EMAIL_ID / MOBILE_NO when the flag allows it.
-- A disabled or unknown login gets 0. Otherwise the user's own SEC_ADMIN 0 or 1 decides, and
-- when it is 2 or NULL, any of the user's groups with SEC_ADMIN 1 grants.
CREATE OR REPLACE FUNCTION Security_Tools_GetAdminAccess(
    p_login        varchar,
    p_allow_email  integer DEFAULT 0,
    p_allow_mobile integer DEFAULT 0,
    p_err          varchar DEFAULT '')
RETURNS TABLE (ADMIN_ACCESS integer)
LANGUAGE sql STABLE AS $$
    WITH u AS (
        SELECT um.LOGIN_NAME, um.USERDISABLED, um.SEC_ADMIN
          FROM USER_MSTR um
         WHERE um.LOGIN_NAME = p_login::varchar COLLATE ci
            OR (COALESCE(p_allow_email, 0) = 1 AND um.EMAIL_ID = p_login::varchar COLLATE ci)
            OR (COALESCE(p_allow_mobile, 0) = 1 AND um.MOBILE_NO = p_login::varchar COLLATE ci)
         ORDER BY (um.LOGIN_NAME = p_login::varchar COLLATE ci) DESC
         LIMIT 1)
    SELECT COALESCE((
        SELECT CASE
                   WHEN COALESCE(u.USERDISABLED, 0) = 1 THEN 0
                   WHEN u.SEC_ADMIN IN (0, 1) THEN u.SEC_ADMIN
                   WHEN EXISTS (SELECT 1
                                  FROM USERS_IN_GROUP uig
                                  JOIN USER_GROUP_MSTR ugm ON ugm.GROUP_CODE = uig.GROUP_CODE
                                 WHERE uig.LOGIN_NAME = u.LOGIN_NAME AND ugm.SEC_ADMIN = 1) THEN 1
                   ELSE 0
               END
          FROM u), 0)::integer;
$$;

-- ---------------------------------------------------------------------------------------------
-- Reference rows the code needs.

-- One configuration row (Tools.GetLogin reads it before every admin look-up).
INSERT INTO SYS_CONFIG (ALLOW_LOGIN_WITH_EMAIL, ALLOW_LOGIN_WITH_MOBILE_NO) VALUES (0, 0);

-- The login of App.config's LoginName ("admin"), so that the program starts as a security
-- administrator on a fresh database.
INSERT INTO USER_MSTR (LOGIN_NAME, USER_NAME, USERDISABLED, SEC_ADMIN) VALUES ('admin', 'Administrator', 0, 1);

-- ---------------------------------------------------------------------------------------------
-- Right numbering of the security service (Nucleus_GateWay.cSecurity). Edit the rows, not the
-- code, to renumber.
--
-- SEC_SECURITY_FIELD numbers each right column. Two kinds of rows:
--  * number rows (OBJECT_TYPE IS NULL, FIELD_ID 1..99): the SECURITY_ID that
--    cSecurity.GetSecurityAccessFieldID(module, moduleId, column) hands to the screens and that
--    cSecurity.ManageSecurity turns back into the column it writes. MODULE_ID NULL = the number
--    holds for every module; a row with a MODULE_ID numbers the column for that module only and
--    wins over the NULL row. RIGHTS_AREA 'ANY': the same number serves SEC_MODULE_USER(_GRP) and
--    SEC_MASTER_USER(_GRP) (ManageSecurity checks the column exists in the table it writes).
--  * check rows (OBJECT_TYPE NOT NULL, FIELD_ID = OBJECT_TYPE * 100 + SECURITY_TYPE): the right
--    that cSecurity.CheckSecurity reads for INPUT_MAIN(OBJECT_TYPE, SECURITY_TYPE).
--    OBJECT_TYPE = (int)Shared.NucleusEnumerators.Nucleus_Objects.<member> (1..19 in the row
--    order of CSecurity.CSecurityMsg.SecurityModuleRightsMsg; SUBMITTAL = 20),
--    SECURITY_TYPE = (int)Shared.NucleusEnumerators.<Object>.Security.<member>, which is the
--    number of the CSecurity.SecurityAccess member it stands for (CREATE = 0, EDIT = 1 ...;
--    DESCRIPTION names the member). RIGHTS_AREA
--    'MODULE': the rows of SEC_MODULE_USER / SEC_MODULE_USER_GRP with MODULE_ID = this row's
--    MODULE_ID decide (the MODULE_ID frmFunctionalSecurity stores for that function; 101..117 =
--    100 + object type where the function tree has no row for the object). 'MASTER': the rows
--    of SEC_MASTER_USER / SEC_MASTER_USER_GRP with MASTER_ITEM_ID = INPUT_MAIN.OBJECT_ID decide.
CREATE TABLE IF NOT EXISTS SEC_SECURITY_FIELD (
    FIELD_ID      integer      NOT NULL PRIMARY KEY,
    COLUMN_NAME   varchar(128) NOT NULL,
    OBJECT_TYPE   integer      NULL,
    SECURITY_TYPE integer      NULL,
    MODULE_ID     integer      NULL,
    RIGHTS_AREA   varchar(10)  NOT NULL DEFAULT 'ANY' CHECK (RIGHTS_AREA IN ('ANY', 'MODULE', 'MASTER')),
    DESCRIPTION   varchar(255) NULL,
    CONSTRAINT UQ_SEC_SECURITY_FIELD_CHECK UNIQUE (OBJECT_TYPE, SECURITY_TYPE)
);

-- Number rows: SECURITY_ID of each right column (GetSecurityAccessFieldID / ManageSecurity).
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1, 'CAN_ADD', NULL, NULL, NULL, 'ANY', NULL),
    (2, 'CAN_EDIT', NULL, NULL, NULL, 'ANY', NULL),
    (3, 'CAN_DELETE', NULL, NULL, NULL, 'ANY', NULL),
    (4, 'CAN_VIEW', NULL, NULL, NULL, 'ANY', NULL),
    (5, 'CAN_COMPLETE', NULL, NULL, NULL, 'ANY', NULL),
    (6, 'CAN_PUBLISH', NULL, NULL, NULL, 'ANY', NULL),
    (7, 'CAN_SUBMIT', NULL, NULL, NULL, 'ANY', NULL),
    (8, 'CAN_BYPASS', NULL, NULL, NULL, 'ANY', NULL),
    (9, 'CAN_REGRET', NULL, NULL, NULL, 'ANY', NULL),
    (10, 'CAN_REDIRECT', NULL, NULL, NULL, 'ANY', NULL),
    (11, 'CAN_START_WORKFLOW', NULL, NULL, NULL, 'ANY', NULL),
    (12, 'CAN_FLUSH_WORKFLOW', NULL, NULL, NULL, 'ANY', NULL),
    (13, 'CAN_MANAGE_TASKCODE', NULL, NULL, NULL, 'ANY', NULL),
    (14, 'CAN_REASSIGN_RESOURCES', NULL, NULL, NULL, 'ANY', NULL),
    (15, 'CAN_REASSIGN_ADD', NULL, NULL, NULL, 'ANY', NULL),
    (16, 'CAN_REASSIGN_REMOVE', NULL, NULL, NULL, 'ANY', NULL),
    (17, 'CAN_REASSIGN_SELF', NULL, NULL, NULL, 'ANY', NULL),
    (18, 'CAN_ADMIN_TIME_LOGS', NULL, NULL, NULL, 'ANY', NULL),
    (19, 'CAN_ADMIN_SESSION', NULL, NULL, NULL, 'ANY', NULL),
    (20, 'CAN_TRANSMIT_OLD_REVISION', NULL, NULL, NULL, 'ANY', NULL),
    (21, 'CAN_OBSOLETE', NULL, NULL, NULL, 'ANY', NULL),
    (22, 'CAN_REVISE', NULL, NULL, NULL, 'ANY', NULL),
    (23, 'CAN_RELEASE', NULL, NULL, NULL, 'ANY', NULL),
    (24, 'CAN_PRINT', NULL, NULL, NULL, 'ANY', NULL),
    (25, 'CAN_MODERATOR', NULL, NULL, NULL, 'ANY', NULL),
    (26, 'CAN_FAST_TRACK_REVISE', NULL, NULL, NULL, 'ANY', NULL),
    (27, 'CAN_APP_REJ_CN_REQUEST', NULL, NULL, NULL, 'ANY', NULL),
    (28, 'CAN_APP_REJ_CR_REQUEST', NULL, NULL, NULL, 'ANY', NULL),
    (29, 'CAN_REPLACE', NULL, NULL, NULL, 'ANY', NULL),
    (30, 'CAN_ADD_TO_WRENCH', NULL, NULL, NULL, 'ANY', NULL),
    (31, 'CAN_SHARE', NULL, NULL, NULL, 'ANY', NULL),
    (32, 'CAN_EDIT_CST_BUDGET', NULL, NULL, NULL, 'ANY', NULL),
    (33, 'CAN_EDIT_CST_CMTMNT', NULL, NULL, NULL, 'ANY', NULL),
    (34, 'CAN_EDIT_CST_CR', NULL, NULL, NULL, 'ANY', NULL),
    (35, 'CAN_EDIT_CST_CHG_ORD', NULL, NULL, NULL, 'ANY', NULL),
    (36, 'CAN_APPR_REJ_CST_CHG_ORD', NULL, NULL, NULL, 'ANY', NULL),
    (37, 'CAN_ADD_ATTACHMENTS', NULL, NULL, NULL, 'ANY', NULL),
    (38, 'CAN_ADD_BOM', NULL, NULL, NULL, 'ANY', NULL),
    (39, 'CAN_APPROVE', NULL, NULL, NULL, 'ANY', NULL),
    (40, 'CAN_APPROVE_CHANGE', NULL, NULL, NULL, 'ANY', NULL),
    (41, 'CAN_APPROVE_PRINT_REQUEST', NULL, NULL, NULL, 'ANY', NULL),
    (42, 'CAN_APPROVE_SCAN_REQUEST', NULL, NULL, NULL, 'ANY', NULL),
    (43, 'CAN_APP_REJ_CN_REQUEST_BOM', NULL, NULL, NULL, 'ANY', NULL),
    (44, 'CAN_APP_REJ_CN_REQUEST_PART', NULL, NULL, NULL, 'ANY', NULL),
    (45, 'CAN_APP_REJ_CR_REQUEST_BOM', NULL, NULL, NULL, 'ANY', NULL),
    (46, 'CAN_APP_REJ_CR_REQUEST_PART', NULL, NULL, NULL, 'ANY', NULL),
    (47, 'CAN_CANCEL_OTHERS_CHECKOUT', NULL, NULL, NULL, 'ANY', NULL),
    (48, 'CAN_COMPLETE_BOM', NULL, NULL, NULL, 'ANY', NULL),
    (49, 'CAN_CONVERTTO_PDF', NULL, NULL, NULL, 'ANY', NULL),
    (50, 'CAN_COPY', NULL, NULL, NULL, 'ANY', NULL),
    (51, 'CAN_COPY_TRANSREL_WFCOMP', NULL, NULL, NULL, 'ANY', NULL),
    (52, 'CAN_COPY_WIP', NULL, NULL, NULL, 'ANY', NULL),
    (53, 'CAN_CREATE_FROM', NULL, NULL, NULL, 'ANY', NULL),
    (54, 'CAN_CREATE_SPECIAL', NULL, NULL, NULL, 'ANY', NULL),
    (55, 'CAN_EDIT_BOM', NULL, NULL, NULL, 'ANY', NULL),
    (56, 'CAN_EDIT_TRANSMITTAL_RELEASED', NULL, NULL, NULL, 'ANY', NULL),
    (57, 'CAN_EDIT_WORKFLOW_COMPLETED', NULL, NULL, NULL, 'ANY', NULL),
    (58, 'CAN_EDIT_WORK_IN_PROGRESS', NULL, NULL, NULL, 'ANY', NULL),
    (59, 'CAN_FAST_TRACK_REVISE_BOM', NULL, NULL, NULL, 'ANY', NULL),
    (60, 'CAN_FAST_TRACK_REVISE_PART', NULL, NULL, NULL, 'ANY', NULL),
    (61, 'CAN_HANDLE_OBSELETE', NULL, NULL, NULL, 'ANY', NULL),
    (62, 'CAN_HANDLE_OLD_REV', NULL, NULL, NULL, 'ANY', NULL),
    (63, 'CAN_HANDLE_PR', NULL, NULL, NULL, 'ANY', NULL),
    (64, 'CAN_HANDLE_SR', NULL, NULL, NULL, 'ANY', NULL),
    (65, 'CAN_MANAGE_SECURITY', NULL, NULL, NULL, 'ANY', NULL),
    (66, 'CAN_PRINT_TRANSREL_WFCOMP', NULL, NULL, NULL, 'ANY', NULL),
    (67, 'CAN_PRINT_WIP', NULL, NULL, NULL, 'ANY', NULL),
    (68, 'CAN_RAISE_CHANGE', NULL, NULL, NULL, 'ANY', NULL),
    (69, 'CAN_REJECT', NULL, NULL, NULL, 'ANY', NULL),
    (70, 'CAN_RELEASE_BOM', NULL, NULL, NULL, 'ANY', NULL),
    (71, 'CAN_REMOVE_BOM', NULL, NULL, NULL, 'ANY', NULL),
    (72, 'CAN_REVISE_BOM', NULL, NULL, NULL, 'ANY', NULL),
    (73, 'CAN_REVOKE', NULL, NULL, NULL, 'ANY', NULL),
    (74, 'CAN_SEND_PRINT_REQUEST', NULL, NULL, NULL, 'ANY', NULL),
    (75, 'CAN_SEND_SCAN_REQUEST', NULL, NULL, NULL, 'ANY', NULL),
    (76, 'CAN_UPDATE_APP_STAT_CODE', NULL, NULL, NULL, 'ANY', NULL),
    (77, 'CAN_VIEW_BOM', NULL, NULL, NULL, 'ANY', NULL),
    (78, 'CAN_VIEW_OLD_REVISIONS', NULL, NULL, NULL, 'ANY', NULL),
    (79, 'CAN_VIEW_SPECTOR', NULL, NULL, NULL, 'ANY', NULL),
    (80, 'CAN_VIEW_TRANSMITTAL_RELEASED', NULL, NULL, NULL, 'ANY', NULL),
    (81, 'CAN_VIEW_WORKFLOW_COMPLETED', NULL, NULL, NULL, 'ANY', NULL),
    (82, 'CAN_VIEW_WORK_IN_PROGRESS', NULL, NULL, NULL, 'ANY', NULL),
    (83, 'USER_ACCESS_COMMENT', NULL, NULL, NULL, 'ANY', NULL),
    (84, 'USER_ACCESS_MARKUP', NULL, NULL, NULL, 'ANY', NULL),
    (85, 'USER_ACCESS_SPECTER', NULL, NULL, NULL, 'ANY', NULL),
    (86, 'USER_ACCESS_SQUADCHECK', NULL, NULL, NULL, 'ANY', NULL),
    (87, 'USR_ACCESS', NULL, NULL, NULL, 'ANY', NULL),
    (88, 'CAN_ADD_ATTACHMENTS_OR_COMMENTS', NULL, NULL, NULL, 'ANY', NULL),
    (89, 'CAN_COPY_TO', NULL, NULL, NULL, 'ANY', NULL),
    (90, 'CAN_VIEW_WIP', NULL, NULL, NULL, 'ANY', NULL)
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Check rows: (object type, <Object>.Security value) -> right column and module (CheckSecurity).
-- Nucleus_Objects.PROJECT = 1; Project.Security; module 101
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (100, 'CAN_ADD', 1, 0, 101, 'MODULE', 'Project.Security.CREATE'),
    (101, 'CAN_EDIT', 1, 1, 101, 'MODULE', 'Project.Security.EDIT'),
    (107, 'CAN_DELETE', 1, 7, 101, 'MODULE', 'Project.Security.DELETE'),
    (115, 'CAN_APPROVE', 1, 15, 101, 'MODULE', 'Project.Security.APPROVE'),
    (147, 'CAN_VIEW', 1, 47, 101, 'MODULE', 'Project.Security.VIEW'),
    (172, 'CAN_MANAGE_SECURITY', 1, 72, 101, 'MODULE', 'Project.Security.MANAGE_SECURITY')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.WBS = 2; WorkbreakdownStructure.Security; module 6
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (200, 'CAN_ADD', 2, 0, 6, 'MODULE', 'WorkbreakdownStructure.Security.CREATE'),
    (201, 'CAN_EDIT', 2, 1, 6, 'MODULE', 'WorkbreakdownStructure.Security.EDIT'),
    (207, 'CAN_DELETE', 2, 7, 6, 'MODULE', 'WorkbreakdownStructure.Security.DELETE'),
    (215, 'CAN_COMPLETE', 2, 15, 6, 'MODULE', 'WorkbreakdownStructure.Security.APPROVE'),
    (218, 'CAN_REDIRECT', 2, 18, 6, 'MODULE', 'WorkbreakdownStructure.Security.REDIRECT')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.TRANSMITTAL = 3; Transmittal.Security; module 13
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (300, 'CAN_ADD', 3, 0, 13, 'MODULE', 'Transmittal.Security.CREATE'),
    (301, 'CAN_EDIT', 3, 1, 13, 'MODULE', 'Transmittal.Security.EDIT'),
    (307, 'CAN_DELETE', 3, 7, 13, 'MODULE', 'Transmittal.Security.DELETE'),
    (348, 'CAN_COMPLETE', 3, 48, 13, 'MODULE', 'Transmittal.Security.COMPLETE')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.MINUTES_OF_MEET = 4; MinutesOfMeeting.Security; module 9
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (400, 'CAN_ADD', 4, 0, 9, 'MODULE', 'MinutesOfMeeting.Security.CREATE'),
    (401, 'CAN_EDIT', 4, 1, 9, 'MODULE', 'MinutesOfMeeting.Security.EDIT'),
    (407, 'CAN_DELETE', 4, 7, 9, 'MODULE', 'MinutesOfMeeting.Security.DELETE'),
    (415, 'CAN_COMPLETE', 4, 15, 9, 'MODULE', 'MinutesOfMeeting.Security.APPROVE')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.CR = 5; ChangeRequest.Security; module 3
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (500, 'CAN_ADD', 5, 0, 3, 'MODULE', 'ChangeRequest.Security.CREATE'),
    (501, 'CAN_EDIT', 5, 1, 3, 'MODULE', 'ChangeRequest.Security.EDIT'),
    (507, 'CAN_DELETE', 5, 7, 3, 'MODULE', 'ChangeRequest.Security.DELETE'),
    (515, 'CAN_COMPLETE', 5, 15, 3, 'MODULE', 'ChangeRequest.Security.APPROVE'),
    (517, 'CAN_BYPASS', 5, 17, 3, 'MODULE', 'ChangeRequest.Security.BYPASSWORKFLOW'),
    (518, 'CAN_REDIRECT', 5, 18, 3, 'MODULE', 'ChangeRequest.Security.REDIRECT'),
    (527, 'CAN_REASSIGN_RESOURCES', 5, 27, 3, 'MODULE', 'ChangeRequest.Security.REASSIGNRESOURCE')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.CN = 6; ChangeNote.Security; module 4
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (600, 'CAN_ADD', 6, 0, 4, 'MODULE', 'ChangeNote.Security.CREATE'),
    (601, 'CAN_EDIT', 6, 1, 4, 'MODULE', 'ChangeNote.Security.EDIT'),
    (607, 'CAN_DELETE', 6, 7, 4, 'MODULE', 'ChangeNote.Security.DELETE'),
    (615, 'CAN_COMPLETE', 6, 15, 4, 'MODULE', 'ChangeNote.Security.APPROVE'),
    (617, 'CAN_BYPASS', 6, 17, 4, 'MODULE', 'ChangeNote.Security.BYPASSWORKFLOW'),
    (618, 'CAN_REDIRECT', 6, 18, 4, 'MODULE', 'ChangeNote.Security.REDIRECT'),
    (627, 'CAN_REASSIGN_RESOURCES', 6, 27, 4, 'MODULE', 'ChangeNote.Security.REASSIGNRESOURCE')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.WORKFLOW = 7; WorkFlow.Security; module 12
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (700, 'CAN_ADD', 7, 0, 12, 'MODULE', 'WorkFlow.Security.CREATE'),
    (701, 'CAN_EDIT', 7, 1, 12, 'MODULE', 'WorkFlow.Security.EDIT'),
    (707, 'CAN_DELETE', 7, 7, 12, 'MODULE', 'WorkFlow.Security.DELETE'),
    (715, 'CAN_COMPLETE', 7, 15, 12, 'MODULE', 'WorkFlow.Security.APPROVE'),
    (717, 'CAN_BYPASS', 7, 17, 12, 'MODULE', 'WorkFlow.Security.BYPASSWORKFLOW'),
    (727, 'CAN_REASSIGN_RESOURCES', 7, 27, 12, 'MODULE', 'WorkFlow.Security.REASSIGNRESOURCE'),
    (754, 'CAN_REGRET', 7, 54, 12, 'MODULE', 'WorkFlow.Security.REGRET')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.TIMESHEET = 8; TimeSheet.Security; module 14
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (800, 'CAN_ADD', 8, 0, 14, 'MODULE', 'TimeSheet.Security.CREATE'),
    (807, 'CAN_DELETE', 8, 7, 14, 'MODULE', 'TimeSheet.Security.DELETE'),
    (815, 'CAN_COMPLETE', 8, 15, 14, 'MODULE', 'TimeSheet.Security.APPROVE'),
    (863, 'CAN_MANAGE_TASKCODE', 8, 63, 14, 'MODULE', 'TimeSheet.Security.MANAGETASKCODE'),
    (878, 'CAN_ADMIN_TIME_LOGS', 8, 78, 14, 'MODULE', 'TimeSheet.Security.ADMINTIMELOG')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.REPORTS = 9; Reports.Security; module 16
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (900, 'CAN_ADD', 9, 0, 16, 'MODULE', 'Reports.Security.CREATE'),
    (901, 'CAN_EDIT', 9, 1, 16, 'MODULE', 'Reports.Security.EDIT'),
    (907, 'CAN_DELETE', 9, 7, 16, 'MODULE', 'Reports.Security.DELETE'),
    (947, 'CAN_VIEW', 9, 47, 16, 'MODULE', 'Reports.Security.VIEW')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.MASTERS = 10; Masters.Security; master item = OBJECT_ID
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1000, 'CAN_ADD', 10, 0, NULL, 'MASTER', 'Masters.Security.CREATE'),
    (1001, 'CAN_EDIT', 10, 1, NULL, 'MASTER', 'Masters.Security.EDIT'),
    (1007, 'CAN_DELETE', 10, 7, NULL, 'MASTER', 'Masters.Security.DELETE'),
    (1047, 'CAN_VIEW', 10, 47, NULL, 'MASTER', 'Masters.Security.VIEW')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.IDEATION = 11; Ideation.Security; module 111
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1100, 'CAN_ADD', 11, 0, 111, 'MODULE', 'Ideation.Security.CREATE'),
    (1107, 'CAN_DELETE', 11, 7, 111, 'MODULE', 'Ideation.Security.DELETE'),
    (1153, 'CAN_MODERATOR', 11, 53, 111, 'MODULE', 'Ideation.Security.MODERATION')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.CERTIFICATION_BREAKDOWNSTRUCTURE = 12; CertificationBreakdownStructure.Security; module 112
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1200, 'CAN_ADD', 12, 0, 112, 'MODULE', 'CertificationBreakdownStructure.Security.CREATE'),
    (1201, 'CAN_EDIT', 12, 1, 112, 'MODULE', 'CertificationBreakdownStructure.Security.EDIT'),
    (1207, 'CAN_DELETE', 12, 7, 112, 'MODULE', 'CertificationBreakdownStructure.Security.DELETE'),
    (1231, 'CAN_PRINT', 12, 31, 112, 'MODULE', 'CertificationBreakdownStructure.Security.PRINT')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.DASHBOARD = 13; DashBoard.Security; module 113
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1301, 'CAN_EDIT', 13, 1, 113, 'MODULE', 'DashBoard.Security.EDIT'),
    (1347, 'CAN_VIEW', 13, 47, 113, 'MODULE', 'DashBoard.Security.VIEW')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.PRODUCT_STRUCTURE = 14; ProductStructure.Security; module 114
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1400, 'CAN_ADD', 14, 0, 114, 'MODULE', 'ProductStructure.Security.CREATE'),
    (1401, 'CAN_EDIT', 14, 1, 114, 'MODULE', 'ProductStructure.Security.EDIT'),
    (1407, 'CAN_DELETE', 14, 7, 114, 'MODULE', 'ProductStructure.Security.DELETE'),
    (1413, 'CAN_RELEASE', 14, 13, 114, 'MODULE', 'ProductStructure.Security.RELEASE'),
    (1417, 'CAN_BYPASS', 14, 17, 114, 'MODULE', 'ProductStructure.Security.BYPASSWORKFLOW'),
    (1418, 'CAN_REDIRECT', 14, 18, 114, 'MODULE', 'ProductStructure.Security.REDIRECT'),
    (1427, 'CAN_REASSIGN_RESOURCES', 14, 27, 114, 'MODULE', 'ProductStructure.Security.REASSIGNRESOURCE'),
    (1433, 'CAN_REVISE', 14, 33, 114, 'MODULE', 'ProductStructure.Security.REVISE'),
    (1442, 'CAN_APP_REJ_CR_REQUEST_BOM', 14, 42, 114, 'MODULE', 'ProductStructure.Security.APPROVECRREQUESTBOM'),
    (1443, 'CAN_APP_REJ_CN_REQUEST_BOM', 14, 43, 114, 'MODULE', 'ProductStructure.Security.APPROVECNREQUESTBOM'),
    (1447, 'CAN_VIEW', 14, 47, 114, 'MODULE', 'ProductStructure.Security.VIEW'),
    (1448, 'CAN_COMPLETE', 14, 48, 114, 'MODULE', 'ProductStructure.Security.COMPLETE'),
    (1449, 'CAN_FAST_TRACK_REVISE_BOM', 14, 49, 114, 'MODULE', 'ProductStructure.Security.FAST_TRACK'),
    (1472, 'CAN_MANAGE_SECURITY', 14, 72, 114, 'MODULE', 'ProductStructure.Security.MANAGE_SECURITY'),
    (1475, 'CAN_START_WORKFLOW', 14, 75, 114, 'MODULE', 'ProductStructure.Security.ASSIGN_WORKFLOW')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.DOCUMENT = 15; Document.Security; module 115
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1500, 'CAN_ADD', 15, 0, 115, 'MODULE', 'Document.Security.CREATE'),
    (1501, 'CAN_EDIT', 15, 1, 115, 'MODULE', 'Document.Security.EDIT'),
    (1505, 'CAN_CANCEL_OTHERS_CHECKOUT', 15, 5, 115, 'MODULE', 'Document.Security.CANCELOTHERSCHECKOUT'),
    (1506, 'CAN_COPY', 15, 6, 115, 'MODULE', 'Document.Security.COPY'),
    (1507, 'CAN_DELETE', 15, 7, 115, 'MODULE', 'Document.Security.DELETE'),
    (1511, 'CAN_VIEW_SPECTOR', 15, 11, 115, 'MODULE', 'Document.Security.VIEW_SPECTER'),
    (1512, 'CAN_HANDLE_OLD_REV', 15, 12, 115, 'MODULE', 'Document.Security.OLDREVISIONS'),
    (1513, 'CAN_RELEASE', 15, 13, 115, 'MODULE', 'Document.Security.RELEASE'),
    (1514, 'CAN_RAISE_CHANGE', 15, 14, 115, 'MODULE', 'Document.Security.RAISECRREQUEST'),
    (1516, 'CAN_APP_REJ_CR_REQUEST', 15, 16, 115, 'MODULE', 'Document.Security.APPROVECRREQUEST'),
    (1517, 'CAN_BYPASS', 15, 17, 115, 'MODULE', 'Document.Security.BYPASSWORKFLOW'),
    (1518, 'CAN_REDIRECT', 15, 18, 115, 'MODULE', 'Document.Security.REDIRECT'),
    (1519, 'CAN_SEND_SCAN_REQUEST', 15, 19, 115, 'MODULE', 'Document.Security.SENDSCANREQUEST'),
    (1520, 'CAN_APPROVE_SCAN_REQUEST', 15, 20, 115, 'MODULE', 'Document.Security.ALLOWSCANREQUEST'),
    (1521, 'CAN_SEND_PRINT_REQUEST', 15, 21, 115, 'MODULE', 'Document.Security.SENDPRINTREQUEST'),
    (1522, 'CAN_APPROVE_PRINT_REQUEST', 15, 22, 115, 'MODULE', 'Document.Security.ALLOWPRINTREQUEST'),
    (1523, 'CAN_HANDLE_PR', 15, 23, 115, 'MODULE', 'Document.Security.HANDLEPRINTREQUEST'),
    (1524, 'CAN_HANDLE_SR', 15, 24, 115, 'MODULE', 'Document.Security.HANDLESCANREQUEST'),
    (1525, 'CAN_ADD_ATTACHMENTS', 15, 25, 115, 'MODULE', 'Document.Security.ADDATTACHMENT'),
    (1526, 'CAN_UPDATE_APP_STAT_CODE', 15, 26, 115, 'MODULE', 'Document.Security.UPDATE_APPROVALSTATUSCODE'),
    (1527, 'CAN_REASSIGN_RESOURCES', 15, 27, 115, 'MODULE', 'Document.Security.REASSIGNRESOURCE'),
    (1528, 'CAN_CONVERTTO_PDF', 15, 28, 115, 'MODULE', 'Document.Security.CONVERT2PDF'),
    (1529, 'CAN_OBSOLETE', 15, 29, 115, 'MODULE', 'Document.Security.OBSOLETE'),
    (1530, 'CAN_REVOKE', 15, 30, 115, 'MODULE', 'Document.Security.REVOKE'),
    (1531, 'CAN_PRINT', 15, 31, 115, 'MODULE', 'Document.Security.PRINT'),
    (1547, 'CAN_VIEW', 15, 47, 115, 'MODULE', 'Document.Security.VIEW'),
    (1555, 'USER_ACCESS_SQUADCHECK', 15, 55, 115, 'MODULE', 'Document.Security.ADD_SQUADCHECK_COMMENTS'),
    (1556, 'USER_ACCESS_COMMENT', 15, 56, 115, 'MODULE', 'Document.Security.ADD_COMMENTS'),
    (1557, 'USER_ACCESS_SPECTER', 15, 57, 115, 'MODULE', 'Document.Security.ADD_SPECTER'),
    (1559, 'CAN_EDIT', 15, 59, 115, 'MODULE', 'Document.Security.CHECK_OUT'),
    (1570, 'CAN_HANDLE_OBSELETE', 15, 70, 115, 'MODULE', 'Document.Security.HANDLE_OBSOLETE'),
    (1572, 'CAN_MANAGE_SECURITY', 15, 72, 115, 'MODULE', 'Document.Security.MANAGE_SECURITY'),
    (1575, 'CAN_START_WORKFLOW', 15, 75, 115, 'MODULE', 'Document.Security.ASSIGN_WORKFLOW'),
    (1577, 'CAN_PRINT', 15, 77, 115, 'MODULE', 'Document.Security.CANSTAMP')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.TASK = 16; Task.Security; module 116
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1600, 'CAN_ADD', 16, 0, 116, 'MODULE', 'Task.Security.CREATE'),
    (1601, 'CAN_EDIT', 16, 1, 116, 'MODULE', 'Task.Security.EDIT'),
    (1606, 'CAN_COPY', 16, 6, 116, 'MODULE', 'Task.Security.COPY'),
    (1607, 'CAN_DELETE', 16, 7, 116, 'MODULE', 'Task.Security.DELETE'),
    (1614, 'CAN_RAISE_CHANGE', 16, 14, 116, 'MODULE', 'Task.Security.RAISECRREQUEST'),
    (1627, 'CAN_REASSIGN_RESOURCES', 16, 27, 116, 'MODULE', 'Task.Security.REASSIGNRESOURCE'),
    (1647, 'CAN_VIEW', 16, 47, 116, 'MODULE', 'Task.Security.VIEW'),
    (1672, 'CAN_MANAGE_SECURITY', 16, 72, 116, 'MODULE', 'Task.Security.MANAGE_SECURITY'),
    (1682, 'CAN_ADD_ATTACHMENTS', 16, 82, 116, 'MODULE', 'Task.Security.ADD_RELATEDFILES'),
    (1683, 'CAN_VIEW', 16, 83, 116, 'MODULE', 'Task.Security.VIEW_RELATEDFILES'),
    (1684, 'CAN_REPLACE', 16, 84, 116, 'MODULE', 'Task.Security.REPLACE_REMOVE_RELATEDFILES')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.PART = 17; Part.Security; module 117
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1700, 'CAN_ADD', 17, 0, 117, 'MODULE', 'Part.Security.CREATE'),
    (1701, 'CAN_EDIT', 17, 1, 117, 'MODULE', 'Part.Security.EDIT'),
    (1707, 'CAN_DELETE', 17, 7, 117, 'MODULE', 'Part.Security.DELETE'),
    (1713, 'CAN_RELEASE', 17, 13, 117, 'MODULE', 'Part.Security.RELEASE'),
    (1715, 'CAN_APPROVE', 17, 15, 117, 'MODULE', 'Part.Security.APPROVE'),
    (1717, 'CAN_BYPASS', 17, 17, 117, 'MODULE', 'Part.Security.BYPASSWORKFLOW'),
    (1727, 'CAN_REASSIGN_RESOURCES', 17, 27, 117, 'MODULE', 'Part.Security.REASSIGNRESOURCE'),
    (1729, 'CAN_OBSOLETE', 17, 29, 117, 'MODULE', 'Part.Security.OBSOLETE'),
    (1730, 'CAN_REVOKE', 17, 30, 117, 'MODULE', 'Part.Security.REVOKE'),
    (1732, 'CAN_REJECT', 17, 32, 117, 'MODULE', 'Part.Security.REJECT'),
    (1733, 'CAN_REVISE', 17, 33, 117, 'MODULE', 'Part.Security.REVISE'),
    (1734, 'CAN_ADD_BOM', 17, 34, 117, 'MODULE', 'Part.Security.CREATEBOM'),
    (1735, 'CAN_EDIT_BOM', 17, 35, 117, 'MODULE', 'Part.Security.EDITBOM'),
    (1736, 'CAN_VIEW_BOM', 17, 36, 117, 'MODULE', 'Part.Security.VIEWBOM'),
    (1737, 'CAN_COMPLETE_BOM', 17, 37, 117, 'MODULE', 'Part.Security.COMPLETEBOM'),
    (1738, 'CAN_RELEASE_BOM', 17, 38, 117, 'MODULE', 'Part.Security.RELEASEBOM'),
    (1739, 'CAN_REMOVE_BOM', 17, 39, 117, 'MODULE', 'Part.Security.REMOVEBOM'),
    (1740, 'CAN_REVISE_BOM', 17, 40, 117, 'MODULE', 'Part.Security.REVISEBOM'),
    (1741, 'CAN_FAST_TRACK_REVISE_BOM', 17, 41, 117, 'MODULE', 'Part.Security.FAST_TRACK_BOM'),
    (1742, 'CAN_APP_REJ_CR_REQUEST_BOM', 17, 42, 117, 'MODULE', 'Part.Security.APPROVECRREQUESTBOM'),
    (1743, 'CAN_APP_REJ_CN_REQUEST_BOM', 17, 43, 117, 'MODULE', 'Part.Security.APPROVECNREQUESTBOM'),
    (1744, 'CAN_FAST_TRACK_REVISE_PART', 17, 44, 117, 'MODULE', 'Part.Security.FAST_TRACK'),
    (1745, 'CAN_APP_REJ_CR_REQUEST_PART', 17, 45, 117, 'MODULE', 'Part.Security.APPROVECRREQUEST'),
    (1771, 'CAN_VIEW_OLD_REVISIONS', 17, 71, 117, 'MODULE', 'Part.Security.VIEWOLDREVS'),
    (1772, 'CAN_MANAGE_SECURITY', 17, 72, 117, 'MODULE', 'Part.Security.MANAGE_SECURITY'),
    (1775, 'CAN_START_WORKFLOW', 17, 75, 117, 'MODULE', 'Part.Security.ASSIGN_WORKFLOW')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.FACTORYORDER = 18; FactoryOrder.Security; module 26
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1800, 'CAN_ADD', 18, 0, 26, 'MODULE', 'FactoryOrder.Security.CREATE'),
    (1801, 'CAN_EDIT', 18, 1, 26, 'MODULE', 'FactoryOrder.Security.EDIT'),
    (1807, 'CAN_DELETE', 18, 7, 26, 'MODULE', 'FactoryOrder.Security.DELETE'),
    (1848, 'CAN_COMPLETE', 18, 48, 26, 'MODULE', 'FactoryOrder.Security.COMPLETE')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.PERSONAL = 19; PersonalFolder.Security; module 27
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1900, 'CAN_ADD', 19, 0, 27, 'MODULE', 'PersonalFolder.Security.CREATE'),
    (1981, 'CAN_PUBLISH', 19, 81, 27, 'MODULE', 'PersonalFolder.Security.PUBLISH')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.SUBMITTAL = 20; Submittal.Security; module 39
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (2000, 'CAN_ADD', 20, 0, 39, 'MODULE', 'Submittal.Security.CREATE'),
    (2001, 'CAN_EDIT', 20, 1, 39, 'MODULE', 'Submittal.Security.EDIT'),
    (2007, 'CAN_DELETE', 20, 7, 39, 'MODULE', 'Submittal.Security.DELETE'),
    (2047, 'CAN_VIEW', 20, 47, 39, 'MODULE', 'Submittal.Security.VIEW'),
    (2048, 'CAN_COMPLETE', 20, 48, 39, 'MODULE', 'Submittal.Security.COMPLETE'),
    (2079, 'CAN_SUBMIT', 20, 79, 39, 'MODULE', 'Submittal.Security.SUBMIT')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- ---------------------------------------------------------------------------------------------
-- Security status report (frmSelectionWindow.btnGenerateReport_Click).
-- A row per subject and right holder: the holder's NAME (GROUP_DESC in group mode, LOGIN_NAME
-- in user mode), then the right columns with the screens' tri-state values (1 granted, 0 denied,
-- 2 unspecified; NULL is shown as 2). Holders with no row for the subject are left out.

-- One report row of GET_SECURITY_STATUS: NAME, then every right column of the level/object
-- rights tables (SEC_GENEALOGY_USER and SEC_OBJECT_USER(_GRP) hold the same ones), in table order.
DO $$
BEGIN
    EXECUTE (SELECT 'CREATE TYPE SEC_STATUS_ROW AS (NAME varchar, '
                    || string_agg(column_name || ' integer', ', ' ORDER BY ordinal_position) || ')'
               FROM information_schema.columns
              WHERE table_schema = current_schema() AND table_name = 'sec_genealogy_user'
                AND column_name NOT IN ('geno_key', 'object_type', 'login_name', 'last_edited_by', 'last_edited_on'));
END
$$;

-- GET_SECURITY_STATUS(object type, logins 'a,b' or '', group codes '3,7' or '-1', node, level):
-- the rights on genealogy node p_geno_key for object type p_object_type, from
-- SEC_GENEALOGY_USER(_GRP) (level 0, "Genealogy") or SEC_OBJECT_USER(_GRP) with OBJECT_ID = the
-- node (level 1, "Object"); the users' own rows when the groups are '-1' (the user tab), else
-- the groups' rows (the group tab sends the logins as a lone quote).
CREATE OR REPLACE FUNCTION GET_SECURITY_STATUS(
    p_object_type integer,
    p_logins      varchar,
    p_groups      varchar,
    p_geno_key    integer,
    p_level       integer)
RETURNS SETOF SEC_STATUS_ROW
LANGUAGE plpgsql STABLE AS $$
DECLARE
    v_cols  text;
    v_table text := CASE WHEN p_level = 1 THEN 'SEC_OBJECT_USER' ELSE 'SEC_GENEALOGY_USER' END;
    v_key   text := CASE WHEN p_level = 1 THEN 'OBJECT_ID' ELSE 'GENO_KEY' END;
BEGIN
    SELECT string_agg('COALESCE(r.' || a.attname || ', 2)', ', ' ORDER BY a.attnum) INTO v_cols
      FROM pg_attribute a
     WHERE a.attrelid = 'sec_status_row'::regclass AND a.attnum > 1 AND NOT a.attisdropped;
    IF p_groups = '-1' THEN
        RETURN QUERY EXECUTE format('SELECT r.LOGIN_NAME::varchar, %s FROM %s r'
            || ' WHERE r.OBJECT_TYPE = $1 AND r.%s = $2 AND r.LOGIN_NAME = ANY (string_to_array($3, '',''))'
            || ' ORDER BY 1', v_cols, v_table, v_key)
            USING p_object_type, p_geno_key, p_logins;
    ELSE
        RETURN QUERY EXECUTE format('SELECT g.GROUP_DESC::varchar, %s FROM %s_GRP r'
            || ' JOIN USER_GROUP_MSTR g ON g.GROUP_CODE = r.USER_GROUP_ID'
            || ' WHERE r.OBJECT_TYPE = $1 AND r.%s = $2 AND r.USER_GROUP_ID = ANY (string_to_array($3, '','')::integer[])'
            || ' ORDER BY 1', v_cols, v_table, v_key)
            USING p_object_type, p_geno_key, p_groups;
    END IF;
END
$$;

-- GET_MASTER_SECURITY_REPORT(MAC id, group codes '3,7' or '-1', master id): the rights on master
-- item p_master_id and the items under it in MASTER_STRUCTURE (all items when it is empty), from
-- SEC_MASTER_USER_GRP for the groups, or, when the groups are '-1', from SEC_MASTER_USER for the
-- logins this machine put into SEC_MASTER_SECURITY_LIST. MODULE is MASTER_STRUCTURE.MASTER_NAME;
-- the screen replaces it by its own name for the MASTER_ID and then drops MASTER_ID.
CREATE OR REPLACE FUNCTION GET_MASTER_SECURITY_REPORT(
    p_mac_id    varchar,
    p_groups    varchar,
    p_master_id varchar)
RETURNS TABLE (MASTER_ID integer, MODULE varchar, NAME varchar,
               CAN_ADD integer, CAN_EDIT integer, CAN_DELETE integer, CAN_VIEW integer)
LANGUAGE sql STABLE AS $$
    WITH RECURSIVE items (MASTER_KEY) AS (
        SELECT NULLIF(p_master_id, '')::integer
        UNION
        SELECT ms.MASTER_KEY FROM MASTER_STRUCTURE ms JOIN items i ON ms.PARENT_MASTER_KEY = i.MASTER_KEY),
    rights AS (
        SELECT r.MASTER_ITEM_ID, g.GROUP_DESC::varchar AS HOLDER, r.CAN_ADD, r.CAN_EDIT, r.CAN_DELETE, r.CAN_VIEW
          FROM SEC_MASTER_USER_GRP r
          JOIN USER_GROUP_MSTR g ON g.GROUP_CODE = r.USER_GROUP_ID
         WHERE p_groups <> '-1' AND r.USER_GROUP_ID = ANY (string_to_array(p_groups, ',')::integer[])
        UNION ALL
        SELECT r.MASTER_ITEM_ID, r.LOGIN_NAME::varchar, r.CAN_ADD, r.CAN_EDIT, r.CAN_DELETE, r.CAN_VIEW
          FROM SEC_MASTER_USER r
         WHERE p_groups = '-1'
           AND r.LOGIN_NAME IN (SELECT l.LOGIN_NAME FROM SEC_MASTER_SECURITY_LIST l
                                 WHERE l.MAC_ID = p_mac_id AND l.GROUP_CODE = -1))
    SELECT r.MASTER_ITEM_ID, COALESCE(ms.MASTER_NAME, r.MASTER_ITEM_ID::varchar)::varchar, r.HOLDER,
           COALESCE(r.CAN_ADD, 2), COALESCE(r.CAN_EDIT, 2), COALESCE(r.CAN_DELETE, 2), COALESCE(r.CAN_VIEW, 2)
      FROM rights r
      LEFT JOIN MASTER_STRUCTURE ms ON ms.MASTER_KEY = r.MASTER_ITEM_ID
     WHERE COALESCE(p_master_id, '') = '' OR r.MASTER_ITEM_ID IN (SELECT i.MASTER_KEY FROM items i)
     ORDER BY 1, 3;
$$;

-- Public rights API.
-- Nucleus_Objects.USERS = 22 (Tools.GetUserManageRight through CSecurity.SM_CheckSecurity): the
-- SecurityAccess asked is the security type; module 122 (100 + object type, no function-tree row).
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (2200, 'CAN_ADD', 22, 0, 122, 'MODULE', 'SecurityAccess.Create'),
    (2201, 'CAN_EDIT', 22, 1, 122, 'MODULE', 'SecurityAccess.Edit'),
    (2207, 'CAN_DELETE', 22, 7, 122, 'MODULE', 'SecurityAccess.Delete'),
    (2247, 'CAN_VIEW', 22, 47, 122, 'MODULE', 'SecurityAccess.View')
ON CONFLICT (FIELD_ID) DO NOTHING;
