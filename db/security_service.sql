-- db/security_service.sql: additions of the security service (Nucleus_GateWay.cSecurity, issue 6).
-- To be appended to db/schema.sql at merge (after the rights tables SEC_MODULE_USER(_GRP) and
-- SEC_MASTER_USER(_GRP)). Generated once from a short spec; edit the rows, not the code, to renumber.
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
--    order of CSecurity.CSecurityMsg.SecurityModuleRightsMsg; SUBMITTAL = 20 is a placeholder),
--    SECURITY_TYPE = (int)Shared.NucleusEnumerators.<Object>.Security.<member> (1..n in the
--    alphabetical order of the members the code uses; DESCRIPTION names it). RIGHTS_AREA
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
    (101, 'CAN_APPROVE', 1, 1, 101, 'MODULE', 'Project.Security.APPROVE'),
    (102, 'CAN_ADD', 1, 2, 101, 'MODULE', 'Project.Security.CREATE'),
    (103, 'CAN_DELETE', 1, 3, 101, 'MODULE', 'Project.Security.DELETE'),
    (104, 'CAN_EDIT', 1, 4, 101, 'MODULE', 'Project.Security.EDIT'),
    (105, 'CAN_MANAGE_SECURITY', 1, 5, 101, 'MODULE', 'Project.Security.MANAGE_SECURITY'),
    (106, 'CAN_VIEW', 1, 6, 101, 'MODULE', 'Project.Security.VIEW')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.WBS = 2; WorkbreakdownStructure.Security; module 6
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (201, 'CAN_COMPLETE', 2, 1, 6, 'MODULE', 'WorkbreakdownStructure.Security.APPROVE'),
    (202, 'CAN_ADD', 2, 2, 6, 'MODULE', 'WorkbreakdownStructure.Security.CREATE'),
    (203, 'CAN_DELETE', 2, 3, 6, 'MODULE', 'WorkbreakdownStructure.Security.DELETE'),
    (204, 'CAN_EDIT', 2, 4, 6, 'MODULE', 'WorkbreakdownStructure.Security.EDIT'),
    (205, 'CAN_REDIRECT', 2, 5, 6, 'MODULE', 'WorkbreakdownStructure.Security.REDIRECT')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.TRANSMITTAL = 3; Transmittal.Security; module 13
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (301, 'CAN_COMPLETE', 3, 1, 13, 'MODULE', 'Transmittal.Security.COMPLETE'),
    (302, 'CAN_ADD', 3, 2, 13, 'MODULE', 'Transmittal.Security.CREATE'),
    (303, 'CAN_DELETE', 3, 3, 13, 'MODULE', 'Transmittal.Security.DELETE'),
    (304, 'CAN_EDIT', 3, 4, 13, 'MODULE', 'Transmittal.Security.EDIT')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.MINUTES_OF_MEET = 4; MinutesOfMeeting.Security; module 9
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (401, 'CAN_COMPLETE', 4, 1, 9, 'MODULE', 'MinutesOfMeeting.Security.APPROVE'),
    (402, 'CAN_ADD', 4, 2, 9, 'MODULE', 'MinutesOfMeeting.Security.CREATE'),
    (403, 'CAN_DELETE', 4, 3, 9, 'MODULE', 'MinutesOfMeeting.Security.DELETE'),
    (404, 'CAN_EDIT', 4, 4, 9, 'MODULE', 'MinutesOfMeeting.Security.EDIT')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.CR = 5; ChangeRequest.Security; module 3
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (501, 'CAN_COMPLETE', 5, 1, 3, 'MODULE', 'ChangeRequest.Security.APPROVE'),
    (502, 'CAN_BYPASS', 5, 2, 3, 'MODULE', 'ChangeRequest.Security.BYPASSWORKFLOW'),
    (503, 'CAN_ADD', 5, 3, 3, 'MODULE', 'ChangeRequest.Security.CREATE'),
    (504, 'CAN_DELETE', 5, 4, 3, 'MODULE', 'ChangeRequest.Security.DELETE'),
    (505, 'CAN_EDIT', 5, 5, 3, 'MODULE', 'ChangeRequest.Security.EDIT'),
    (506, 'CAN_REASSIGN_RESOURCES', 5, 6, 3, 'MODULE', 'ChangeRequest.Security.REASSIGNRESOURCE'),
    (507, 'CAN_REDIRECT', 5, 7, 3, 'MODULE', 'ChangeRequest.Security.REDIRECT')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.CN = 6; ChangeNote.Security; module 4
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (601, 'CAN_COMPLETE', 6, 1, 4, 'MODULE', 'ChangeNote.Security.APPROVE'),
    (602, 'CAN_BYPASS', 6, 2, 4, 'MODULE', 'ChangeNote.Security.BYPASSWORKFLOW'),
    (603, 'CAN_ADD', 6, 3, 4, 'MODULE', 'ChangeNote.Security.CREATE'),
    (604, 'CAN_DELETE', 6, 4, 4, 'MODULE', 'ChangeNote.Security.DELETE'),
    (605, 'CAN_EDIT', 6, 5, 4, 'MODULE', 'ChangeNote.Security.EDIT'),
    (606, 'CAN_REASSIGN_RESOURCES', 6, 6, 4, 'MODULE', 'ChangeNote.Security.REASSIGNRESOURCE'),
    (607, 'CAN_REDIRECT', 6, 7, 4, 'MODULE', 'ChangeNote.Security.REDIRECT')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.WORKFLOW = 7; WorkFlow.Security; module 12
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (701, 'CAN_COMPLETE', 7, 1, 12, 'MODULE', 'WorkFlow.Security.APPROVE'),
    (702, 'CAN_BYPASS', 7, 2, 12, 'MODULE', 'WorkFlow.Security.BYPASSWORKFLOW'),
    (703, 'CAN_ADD', 7, 3, 12, 'MODULE', 'WorkFlow.Security.CREATE'),
    (704, 'CAN_DELETE', 7, 4, 12, 'MODULE', 'WorkFlow.Security.DELETE'),
    (705, 'CAN_EDIT', 7, 5, 12, 'MODULE', 'WorkFlow.Security.EDIT'),
    (706, 'CAN_REASSIGN_RESOURCES', 7, 6, 12, 'MODULE', 'WorkFlow.Security.REASSIGNRESOURCE'),
    (707, 'CAN_REGRET', 7, 7, 12, 'MODULE', 'WorkFlow.Security.REGRET')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.TIMESHEET = 8; TimeSheet.Security; module 14
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (801, 'CAN_ADMIN_TIME_LOGS', 8, 1, 14, 'MODULE', 'TimeSheet.Security.ADMINTIMELOG'),
    (802, 'CAN_COMPLETE', 8, 2, 14, 'MODULE', 'TimeSheet.Security.APPROVE'),
    (803, 'CAN_ADD', 8, 3, 14, 'MODULE', 'TimeSheet.Security.CREATE'),
    (804, 'CAN_DELETE', 8, 4, 14, 'MODULE', 'TimeSheet.Security.DELETE'),
    (805, 'CAN_MANAGE_TASKCODE', 8, 5, 14, 'MODULE', 'TimeSheet.Security.MANAGETASKCODE')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.REPORTS = 9; Reports.Security; module 16
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (901, 'CAN_ADD', 9, 1, 16, 'MODULE', 'Reports.Security.CREATE'),
    (902, 'CAN_DELETE', 9, 2, 16, 'MODULE', 'Reports.Security.DELETE'),
    (903, 'CAN_EDIT', 9, 3, 16, 'MODULE', 'Reports.Security.EDIT'),
    (904, 'CAN_VIEW', 9, 4, 16, 'MODULE', 'Reports.Security.VIEW')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.MASTERS = 10; Masters.Security; master item = OBJECT_ID
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1001, 'CAN_ADD', 10, 1, NULL, 'MASTER', 'Masters.Security.CREATE'),
    (1002, 'CAN_DELETE', 10, 2, NULL, 'MASTER', 'Masters.Security.DELETE'),
    (1003, 'CAN_EDIT', 10, 3, NULL, 'MASTER', 'Masters.Security.EDIT'),
    (1004, 'CAN_VIEW', 10, 4, NULL, 'MASTER', 'Masters.Security.VIEW')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.IDEATION = 11; Ideation.Security; module 111
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1101, 'CAN_ADD', 11, 1, 111, 'MODULE', 'Ideation.Security.CREATE'),
    (1102, 'CAN_DELETE', 11, 2, 111, 'MODULE', 'Ideation.Security.DELETE'),
    (1103, 'CAN_MODERATOR', 11, 3, 111, 'MODULE', 'Ideation.Security.MODERATION')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.CERTIFICATION_BREAKDOWNSTRUCTURE = 12; CertificationBreakdownStructure.Security; module 112
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1201, 'CAN_ADD', 12, 1, 112, 'MODULE', 'CertificationBreakdownStructure.Security.CREATE'),
    (1202, 'CAN_DELETE', 12, 2, 112, 'MODULE', 'CertificationBreakdownStructure.Security.DELETE'),
    (1203, 'CAN_EDIT', 12, 3, 112, 'MODULE', 'CertificationBreakdownStructure.Security.EDIT'),
    (1204, 'CAN_PRINT', 12, 4, 112, 'MODULE', 'CertificationBreakdownStructure.Security.PRINT')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.DASHBOARD = 13; DashBoard.Security; module 113
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1301, 'CAN_EDIT', 13, 1, 113, 'MODULE', 'DashBoard.Security.EDIT'),
    (1302, 'CAN_VIEW', 13, 2, 113, 'MODULE', 'DashBoard.Security.VIEW')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.PRODUCT_STRUCTURE = 14; ProductStructure.Security; module 114
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1401, 'CAN_APP_REJ_CN_REQUEST_BOM', 14, 1, 114, 'MODULE', 'ProductStructure.Security.APPROVECNREQUESTBOM'),
    (1402, 'CAN_APP_REJ_CR_REQUEST_BOM', 14, 2, 114, 'MODULE', 'ProductStructure.Security.APPROVECRREQUESTBOM'),
    (1403, 'CAN_START_WORKFLOW', 14, 3, 114, 'MODULE', 'ProductStructure.Security.ASSIGN_WORKFLOW'),
    (1404, 'CAN_BYPASS', 14, 4, 114, 'MODULE', 'ProductStructure.Security.BYPASSWORKFLOW'),
    (1405, 'CAN_COMPLETE', 14, 5, 114, 'MODULE', 'ProductStructure.Security.COMPLETE'),
    (1406, 'CAN_ADD', 14, 6, 114, 'MODULE', 'ProductStructure.Security.CREATE'),
    (1407, 'CAN_DELETE', 14, 7, 114, 'MODULE', 'ProductStructure.Security.DELETE'),
    (1408, 'CAN_EDIT', 14, 8, 114, 'MODULE', 'ProductStructure.Security.EDIT'),
    (1409, 'CAN_FAST_TRACK_REVISE_BOM', 14, 9, 114, 'MODULE', 'ProductStructure.Security.FAST_TRACK'),
    (1410, 'CAN_MANAGE_SECURITY', 14, 10, 114, 'MODULE', 'ProductStructure.Security.MANAGE_SECURITY'),
    (1411, 'CAN_REASSIGN_RESOURCES', 14, 11, 114, 'MODULE', 'ProductStructure.Security.REASSIGNRESOURCE'),
    (1412, 'CAN_REDIRECT', 14, 12, 114, 'MODULE', 'ProductStructure.Security.REDIRECT'),
    (1413, 'CAN_RELEASE', 14, 13, 114, 'MODULE', 'ProductStructure.Security.RELEASE'),
    (1414, 'CAN_REVISE', 14, 14, 114, 'MODULE', 'ProductStructure.Security.REVISE'),
    (1415, 'CAN_VIEW', 14, 15, 114, 'MODULE', 'ProductStructure.Security.VIEW')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.DOCUMENT = 15; Document.Security; module 115
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1501, 'CAN_ADD_ATTACHMENTS', 15, 1, 115, 'MODULE', 'Document.Security.ADDATTACHMENT'),
    (1502, 'USER_ACCESS_COMMENT', 15, 2, 115, 'MODULE', 'Document.Security.ADD_COMMENTS'),
    (1503, 'USER_ACCESS_SPECTER', 15, 3, 115, 'MODULE', 'Document.Security.ADD_SPECTER'),
    (1504, 'USER_ACCESS_SQUADCHECK', 15, 4, 115, 'MODULE', 'Document.Security.ADD_SQUADCHECK_COMMENTS'),
    (1505, 'CAN_APPROVE_PRINT_REQUEST', 15, 5, 115, 'MODULE', 'Document.Security.ALLOWPRINTREQUEST'),
    (1506, 'CAN_APPROVE_SCAN_REQUEST', 15, 6, 115, 'MODULE', 'Document.Security.ALLOWSCANREQUEST'),
    (1507, 'CAN_APP_REJ_CR_REQUEST', 15, 7, 115, 'MODULE', 'Document.Security.APPROVECRREQUEST'),
    (1508, 'CAN_START_WORKFLOW', 15, 8, 115, 'MODULE', 'Document.Security.ASSIGN_WORKFLOW'),
    (1509, 'CAN_BYPASS', 15, 9, 115, 'MODULE', 'Document.Security.BYPASSWORKFLOW'),
    (1510, 'CAN_CANCEL_OTHERS_CHECKOUT', 15, 10, 115, 'MODULE', 'Document.Security.CANCELOTHERSCHECKOUT'),
    (1511, 'CAN_PRINT', 15, 11, 115, 'MODULE', 'Document.Security.CANSTAMP'),
    (1512, 'CAN_EDIT', 15, 12, 115, 'MODULE', 'Document.Security.CHECK_OUT'),
    (1513, 'CAN_CONVERTTO_PDF', 15, 13, 115, 'MODULE', 'Document.Security.CONVERT'),
    (1514, 'CAN_COPY', 15, 14, 115, 'MODULE', 'Document.Security.COPY'),
    (1515, 'CAN_ADD', 15, 15, 115, 'MODULE', 'Document.Security.CREATE'),
    (1516, 'CAN_DELETE', 15, 16, 115, 'MODULE', 'Document.Security.DELETE'),
    (1517, 'CAN_EDIT', 15, 17, 115, 'MODULE', 'Document.Security.EDIT'),
    (1518, 'CAN_HANDLE_PR', 15, 18, 115, 'MODULE', 'Document.Security.HANDLEPRINTREQUEST'),
    (1519, 'CAN_HANDLE_SR', 15, 19, 115, 'MODULE', 'Document.Security.HANDLESCANREQUEST'),
    (1520, 'CAN_HANDLE_OBSELETE', 15, 20, 115, 'MODULE', 'Document.Security.HANDLE_OBSOLETE'),
    (1521, 'CAN_MANAGE_SECURITY', 15, 21, 115, 'MODULE', 'Document.Security.MANAGE_SECURITY'),
    (1522, 'CAN_OBSOLETE', 15, 22, 115, 'MODULE', 'Document.Security.OBSOLETE'),
    (1523, 'CAN_HANDLE_OLD_REV', 15, 23, 115, 'MODULE', 'Document.Security.OLDREVISIONS'),
    (1524, 'CAN_PRINT', 15, 24, 115, 'MODULE', 'Document.Security.PRINT'),
    (1525, 'CAN_RAISE_CHANGE', 15, 25, 115, 'MODULE', 'Document.Security.RAISECRREQUEST'),
    (1526, 'CAN_REASSIGN_RESOURCES', 15, 26, 115, 'MODULE', 'Document.Security.REASSIGNRESOURCE'),
    (1527, 'CAN_REDIRECT', 15, 27, 115, 'MODULE', 'Document.Security.REDIRECT'),
    (1528, 'CAN_RELEASE', 15, 28, 115, 'MODULE', 'Document.Security.RELEASE'),
    (1529, 'CAN_REVOKE', 15, 29, 115, 'MODULE', 'Document.Security.REVOKE'),
    (1530, 'CAN_SEND_PRINT_REQUEST', 15, 30, 115, 'MODULE', 'Document.Security.SENDPRINTREQUEST'),
    (1531, 'CAN_SEND_SCAN_REQUEST', 15, 31, 115, 'MODULE', 'Document.Security.SENDSCANREQUEST'),
    (1532, 'CAN_UPDATE_APP_STAT_CODE', 15, 32, 115, 'MODULE', 'Document.Security.UPDATE_APPROVALSTATUSCODE'),
    (1533, 'CAN_VIEW', 15, 33, 115, 'MODULE', 'Document.Security.VIEW'),
    (1534, 'CAN_VIEW_SPECTOR', 15, 34, 115, 'MODULE', 'Document.Security.VIEW_SPECTER')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.TASK = 16; Task.Security; module 116
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1601, 'CAN_ADD_ATTACHMENTS', 16, 1, 116, 'MODULE', 'Task.Security.ADD_RELATEDFILES'),
    (1602, 'CAN_COPY', 16, 2, 116, 'MODULE', 'Task.Security.COPY'),
    (1603, 'CAN_ADD', 16, 3, 116, 'MODULE', 'Task.Security.CREATE'),
    (1604, 'CAN_DELETE', 16, 4, 116, 'MODULE', 'Task.Security.DELETE'),
    (1605, 'CAN_EDIT', 16, 5, 116, 'MODULE', 'Task.Security.EDIT'),
    (1606, 'CAN_MANAGE_SECURITY', 16, 6, 116, 'MODULE', 'Task.Security.MANAGE_SECURITY'),
    (1607, 'CAN_RAISE_CHANGE', 16, 7, 116, 'MODULE', 'Task.Security.RAISECRREQUEST'),
    (1608, 'CAN_REASSIGN_RESOURCES', 16, 8, 116, 'MODULE', 'Task.Security.REASSIGNRESOURCE'),
    (1609, 'CAN_REPLACE', 16, 9, 116, 'MODULE', 'Task.Security.REPLACE_REMOVE_RELATEDFILES'),
    (1610, 'CAN_VIEW', 16, 10, 116, 'MODULE', 'Task.Security.VIEW'),
    (1611, 'CAN_VIEW', 16, 11, 116, 'MODULE', 'Task.Security.VIEW_RELATEDFILES')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.PART = 17; Part.Security; module 117
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1701, 'CAN_APPROVE', 17, 1, 117, 'MODULE', 'Part.Security.APPROVE'),
    (1702, 'CAN_APP_REJ_CN_REQUEST_BOM', 17, 2, 117, 'MODULE', 'Part.Security.APPROVECNREQUESTBOM'),
    (1703, 'CAN_APP_REJ_CR_REQUEST_PART', 17, 3, 117, 'MODULE', 'Part.Security.APPROVECRREQUEST'),
    (1704, 'CAN_APP_REJ_CR_REQUEST_BOM', 17, 4, 117, 'MODULE', 'Part.Security.APPROVECRREQUESTBOM'),
    (1705, 'CAN_START_WORKFLOW', 17, 5, 117, 'MODULE', 'Part.Security.ASSIGN_WORKFLOW'),
    (1706, 'CAN_BYPASS', 17, 6, 117, 'MODULE', 'Part.Security.BYPASSWORKFLOW'),
    (1707, 'CAN_COMPLETE_BOM', 17, 7, 117, 'MODULE', 'Part.Security.COMPLETEBOM'),
    (1708, 'CAN_ADD', 17, 8, 117, 'MODULE', 'Part.Security.CREATE'),
    (1709, 'CAN_ADD_BOM', 17, 9, 117, 'MODULE', 'Part.Security.CREATEBOM'),
    (1710, 'CAN_DELETE', 17, 10, 117, 'MODULE', 'Part.Security.DELETE'),
    (1711, 'CAN_EDIT', 17, 11, 117, 'MODULE', 'Part.Security.EDIT'),
    (1712, 'CAN_EDIT_BOM', 17, 12, 117, 'MODULE', 'Part.Security.EDITBOM'),
    (1713, 'CAN_FAST_TRACK_REVISE_PART', 17, 13, 117, 'MODULE', 'Part.Security.FAST_TRACK'),
    (1714, 'CAN_FAST_TRACK_REVISE_BOM', 17, 14, 117, 'MODULE', 'Part.Security.FAST_TRACK_BOM'),
    (1715, 'CAN_MANAGE_SECURITY', 17, 15, 117, 'MODULE', 'Part.Security.MANAGE_SECURITY'),
    (1716, 'CAN_OBSOLETE', 17, 16, 117, 'MODULE', 'Part.Security.OBSOLETE'),
    (1717, 'CAN_REASSIGN_RESOURCES', 17, 17, 117, 'MODULE', 'Part.Security.REASSIGNRESOURCE'),
    (1718, 'CAN_REJECT', 17, 18, 117, 'MODULE', 'Part.Security.REJECT'),
    (1719, 'CAN_RELEASE', 17, 19, 117, 'MODULE', 'Part.Security.RELEASE'),
    (1720, 'CAN_RELEASE_BOM', 17, 20, 117, 'MODULE', 'Part.Security.RELEASEBOM'),
    (1721, 'CAN_REMOVE_BOM', 17, 21, 117, 'MODULE', 'Part.Security.REMOVEBOM'),
    (1722, 'CAN_REVISE', 17, 22, 117, 'MODULE', 'Part.Security.REVISE'),
    (1723, 'CAN_REVISE_BOM', 17, 23, 117, 'MODULE', 'Part.Security.REVISEBOM'),
    (1724, 'CAN_REVOKE', 17, 24, 117, 'MODULE', 'Part.Security.REVOKE'),
    (1725, 'CAN_VIEW_BOM', 17, 25, 117, 'MODULE', 'Part.Security.VIEWBOM'),
    (1726, 'CAN_VIEW_OLD_REVISIONS', 17, 26, 117, 'MODULE', 'Part.Security.VIEWOLDREVS')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.FACTORYORDER = 18; FactoryOrder.Security; module 26
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1801, 'CAN_COMPLETE', 18, 1, 26, 'MODULE', 'FactoryOrder.Security.COMPLETE'),
    (1802, 'CAN_ADD', 18, 2, 26, 'MODULE', 'FactoryOrder.Security.CREATE'),
    (1803, 'CAN_DELETE', 18, 3, 26, 'MODULE', 'FactoryOrder.Security.DELETE'),
    (1804, 'CAN_EDIT', 18, 4, 26, 'MODULE', 'FactoryOrder.Security.EDIT')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.PERSONAL = 19; PersonalFolder.Security; module 27
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (1901, 'CAN_ADD', 19, 1, 27, 'MODULE', 'PersonalFolder.Security.CREATE'),
    (1902, 'CAN_PUBLISH', 19, 2, 27, 'MODULE', 'PersonalFolder.Security.PUBLISH')
ON CONFLICT (FIELD_ID) DO NOTHING;

-- Nucleus_Objects.SUBMITTAL = 20; Submittal.Security; module 39
INSERT INTO SEC_SECURITY_FIELD (FIELD_ID, COLUMN_NAME, OBJECT_TYPE, SECURITY_TYPE, MODULE_ID, RIGHTS_AREA, DESCRIPTION) VALUES
    (2001, 'CAN_COMPLETE', 20, 1, 39, 'MODULE', 'Submittal.Security.COMPLETE'),
    (2002, 'CAN_ADD', 20, 2, 39, 'MODULE', 'Submittal.Security.CREATE'),
    (2003, 'CAN_DELETE', 20, 3, 39, 'MODULE', 'Submittal.Security.DELETE'),
    (2004, 'CAN_EDIT', 20, 4, 39, 'MODULE', 'Submittal.Security.EDIT'),
    (2005, 'CAN_SUBMIT', 20, 5, 39, 'MODULE', 'Submittal.Security.SUBMIT'),
    (2006, 'CAN_VIEW', 20, 6, 39, 'MODULE', 'Submittal.Security.VIEW')
ON CONFLICT (FIELD_ID) DO NOTHING;
