#!/usr/bin/env python3
"""Writes the five form .resx files (plain layout, typed entries). Run from the repo root."""
import os
from xml.sax.saxutils import escape

HEADER = '''<?xml version="1.0" encoding="utf-8"?>
<root>
  <resheader name="resmimetype"><value>text/microsoft-resx</value></resheader>
  <resheader name="version"><value>2.0</value></resheader>
  <resheader name="reader"><value>System.Resources.ResXResourceReader, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>
  <resheader name="writer"><value>System.Resources.ResXResourceWriter, System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089</value></resheader>
  <assembly alias="System.Drawing" name="System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a" />
  <assembly alias="System.Windows.Forms" name="System.Windows.Forms, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b77a5c561934e089" />
'''
T = {
    'Location': 'System.Drawing.Point, System.Drawing',
    'Size': 'System.Drawing.Size, System.Drawing',
    'ClientSize': 'System.Drawing.Size, System.Drawing',
    'Dock': 'System.Windows.Forms.DockStyle, System.Windows.Forms',
    'Anchor': 'System.Windows.Forms.AnchorStyles, System.Windows.Forms',
    'Orientation': 'System.Windows.Forms.Orientation, System.Windows.Forms',
    'FixedPanel': 'System.Windows.Forms.FixedPanel, System.Windows.Forms',
    'DisplayStyle': 'System.Windows.Forms.ToolStripItemDisplayStyle, System.Windows.Forms',
    'StartPosition': 'System.Windows.Forms.FormStartPosition, System.Windows.Forms',
    'SplitterDistance': 'System.Int32, mscorlib',
    'TabIndex': 'System.Int32, mscorlib',
    'ColumnCount': 'System.Int32, mscorlib',
    'RowCount': 'System.Int32, mscorlib',
    'VisibleIndex': 'System.Int32, mscorlib',
    'Width': 'System.Int32, mscorlib',
    'AutoSize': 'System.Boolean, mscorlib',
    'Visible': 'System.Boolean, mscorlib',
    'IsSplitterFixed': 'System.Boolean, mscorlib',
}

class Resx:
    def __init__(self):
        self.entries = []  # (name, type or None, value)
        self.names = set()
    def add(self, name, prop, value):
        key = f'{name}.{prop}'
        assert key not in self.names, key
        self.names.add(key)
        t = T.get(prop)
        if isinstance(value, tuple):
            value = f'{value[0]}, {value[1]}'
        if isinstance(value, bool):
            value = 'True' if value else 'False'
        self.entries.append((key, t, str(value)))
    def raw(self, key, t, value):
        self.names.add(key)
        self.entries.append((key, t, value))
    def ctl(self, name, text=None, loc=None, size=None, **kw):
        if text is not None: self.add(name, 'Text', text)
        if loc is not None: self.add(name, 'Location', loc)
        if size is not None: self.add(name, 'Size', size)
        for k, v in kw.items(): self.add(name, k, v)
    def chk(self, name, text, loc):
        # AutoSize check boxes: the code rewrites many captions at run time.
        self.ctl(name, text, loc, (len(text) * 7 + 24, 17), AutoSize=True)
    def col(self, name, caption, index, width):
        self.add(name, 'Caption', caption)
        self.add(name, 'Visible', True)
        self.add(name, 'VisibleIndex', index)
        self.add(name, 'Width', width)
    def write(self, path):
        with open(path, 'w', encoding='utf-8', newline='\n') as f:
            f.write(HEADER)
            for key, t, value in self.entries:
                if t == 'null':
                    f.write(f'  <data name="{escape(key)}" type="System.Resources.ResXNullRef, System.Windows.Forms"><value /></data>\n')
                elif t:
                    f.write(f'  <data name="{escape(key)}" type="{t}"><value>{escape(value)}</value></data>\n')
                else:
                    f.write(f'  <data name="{escape(key)}" xml:space="preserve"><value>{escape(value)}</value></data>\n')
            f.write('</root>\n')

FORM = (884, 561)

# ---------------------------------------------------------------- frmFunctionalSecurity
def functional():
    r = Resx()
    # not placed on the form by the designer code (tcSecurity is never added), kept minimal
    r.ctl('tcSecurity', None, (0, 0), (10, 10), Visible=False)
    r.ctl('tpUserGroup', 'User Group', (4, 22), (10, 10))
    r.ctl('btndeleteRight', 'Delete Right', (6, 6), (90, 25))
    r.ctl('xtlUserGroup', None, (6, 36), (10, 10))

    r.ctl('tcFunctionalSecurity', None, (6, 6), (872, 512))
    for tp, text in (('tpGroup', 'Group Rights'), ('tpUser', 'User Rights')):
        r.ctl(tp, text, (4, 22), (864, 486))
    # group tab
    r.ctl('groupBox1', 'User Groups', (6, 6), (300, 256))
    r.ctl('label2', 'Look for', (8, 22), (56, 17))
    r.ctl('txtGroupLookFor', None, (70, 19), (220, 20))
    r.ctl('xtlUserGroups', None, (8, 46), (284, 202))
    r.col('tlcGroupCode', 'Group Code', 0, 100)
    r.col('tlcGroupDesc', 'Group Description', 1, 160)
    r.ctl('lblListofFunctions', 'List of Functions', (6, 268), (200, 17))
    r.ctl('xtlListOfFunctions', None, (6, 288), (300, 190))
    r.col('tlcFunctionalId', 'ID', 0, 40)
    r.col('tlcFunctinalDesc', 'Function', 1, 220)
    r.ctl('gboSecuritySettings', 'Security Settings', (314, 6), (544, 472))
    # user tab
    r.ctl('gboUser', 'List Of User Names (Full List)', (6, 6), (300, 256))
    r.ctl('lblUserGroup', 'Group', (8, 22), (56, 17))
    r.ctl('cboUserGroup', None, (70, 19), (156, 21))
    r.ctl('btnFilter', 'Filter', (232, 18), (60, 23))
    r.ctl('label1', 'Look for', (8, 50), (56, 17))
    r.ctl('txtLookForNames', None, (70, 47), (222, 20))
    r.ctl('xtlUser', None, (8, 74), (284, 174))
    r.col('tlcLoginName', 'Login Name', 0, 100)
    r.col('tlcUserName', 'User Name', 1, 160)
    r.ctl('lblFunctionLists', 'List of Functions', (6, 268), (200, 17))
    r.ctl('xtlFunction', None, (6, 288), (300, 190))
    r.col('treeListColumn1', 'ID', 0, 40)
    r.col('treeListColumn2', 'Function', 1, 220)
    r.ctl('gboSecurity', 'Security Settings', (314, 6), (544, 472))

    # Rights boxes. Column x = 19 with 20-pixel rows is the grid the code moves boxes onto
    # (frmFunctionalSecurity.9.cs); chkReportView's home is (143, 19) there.
    # (group name, user name, caption, location)
    A, B, C = 19, 143, 350
    rights = [
        ('chkCreate', 'chkUCreate', 'Create', (A, 18)),
        ('chkMaintain', 'chkUMaintain', 'Maintain', (A, 38)),
        ('chkRelease', 'chkURelease', 'Release', (A, 58)),
        ('chkRemove', 'chkURemove', 'Remove', (A, 78)),
        ('chkTransmitOldRevDoc', 'chkUTransmitOldRevDoc', 'Transmit Old Rev.', (A, 98)),
        ('chkReportView', 'chkRepViewUser', 'Report View', (B, 19)),
        ('chkRedirect', 'chkURedirect', 'Redirect', (B, 38)),
        ('chkStartWF', 'chkUAssignStartWf', 'Assign/Start Workflow', (B, 58)),
        ('chkRegret', 'chkURegret', 'Regret', (B, 78)),
        ('chkAdministerTimelogs', 'chkUAdministerTimelogs', 'Administer Time logs', (B, 98)),
        ('chkFlushWorkflow', 'chkUFlushWF', 'Flush Workflow', (B, 118)),
        ('chkreassignresources', 'chkUreassignresources', 'Reassign Resources', (C, 18)),
        ('chkReassignAdd', 'chkUReassignAdd', 'Reassign (Add)', (C, 38)),
        ('chkReassignRemove', 'chkUReassignRemove', 'Reassign (Remove)', (C, 58)),
        ('chkReassignSelf', 'chkuReassignSelf', 'Reassign (Self)', (C, 78)),
        ('chkBypass', 'chkUbypass', 'Bypass', (C, 98)),
        # module-specific boxes; the code moves them onto column x = 19 when their module is picked
        ('chkViewCst', 'chkUViewCst', 'View Cost', (A, 170)),
        ('chkEditBudget', 'chkUEditBudget', 'Edit Budget', (A, 190)),
        ('chkEditCommitment', 'chkUEditCommitment', 'Edit Commitment', (A, 210)),
        ('chkEditCR', 'chkUEditCR', 'Edit CR', (A, 230)),
        ('chkEditCO', 'chkUEditCO', 'Edit CO', (A, 250)),
        ('chkApproveRejectCO', 'chkUApproveRejectCO', 'Approve/Reject CO', (A, 270)),
        ('chkTendorView', 'chkUViewTendor', 'Tender View', (200, 170)),
        ('chkPublish', 'chkUPublish', 'Publish', (200, 190)),
        ('chkObsolete', 'chkUObsolete', 'Obsolete', (200, 210)),
        ('chkRevise', 'chkURevise', 'Revise', (200, 230)),
        ('chkManageRisk', 'chkUManageRisk', 'Manage Risk', (200, 250)),
        ('chkAdministerSession', 'chkUAdministerSession', 'Administer Session', (200, 270)),
        ('chkManageSnag', 'chkUManageSnag', 'Manage Snag', (370, 170)),
        ('chkManageIssue', 'chkUManageIssue', 'Manage Issue', (370, 190)),
        ('chkManageNCRSafety', 'chkUManageNCRSafety', 'Manage NCR Safety', (370, 210)),
        ('chkManageNCRQuality', 'chkUManageNCRQuality', 'Manage NCR Quality', (370, 230)),
        ('chkReplace', 'chkUReplace', 'Replace', (370, 250)),
        ('chkAddToWrench', 'chkUAddtoWrench', 'Add to Wrench', (370, 270)),
        ('chkShare', 'chkUShare', 'Share', (370, 290)),
    ]
    for g, u, text, loc in rights:
        r.chk(g, text, loc)
        r.chk(u, text, loc)
    for g, u, text, x in (('btnSelect', 'btnselectall', 'Select All', 19),
                          ('btnDeselect', 'btndeselectall', 'Deselect All', 127),
                          ('btnunSp', 'btnUnSpecify', 'Unspecify All', 235)):
        r.ctl(g, text, (x, 432), (100, 28))
        r.ctl(u, text, (x, 432), (100, 28))

    r.ctl('btnSaveGrp', 'Save Group Rights', (520, 526), (120, 28))
    r.ctl('btnsaveUsr', 'Save User Rights', (646, 526), (120, 28))
    r.ctl('btnExit', 'Exit', (772, 526), (100, 28))
    r.add('$this', 'Text', 'Functional Security')
    r.add('$this', 'ClientSize', FORM)
    return r

# ---------------------------------------------------------------- frmDocumentSecurity
DOC_RIGHTS = [  # group box, user box, caption
    ('chkgAddDocuments', 'chkAddDoc', 'Add Documents'),
    ('chkgEdit', 'chkEdit', 'Edit'),
    ('chkgdelete', 'chkDelete', 'Delete'),
    ('chkgcopy', 'chkCopy', 'Copy'),
    ('chkgViewOriginal', 'chkViewOriginal', 'View Original'),
    ('chkgViewSpector', 'chkViewSpector', 'View in Viewer'),
    ('chkgViewOldRevision', 'chkOldRevision', 'View Old Revisions'),
    ('chkgCancelCheckout', 'chkCancelCheckout', 'Cancel Check-out'),
    ('chkMaketrans', 'chkmaketransmittal', 'Make Transmittal'),
    ('chkSendPrintReq', 'chkSendPrint', 'Send Print Request'),
    ('chkgHandlePrintReq', 'chkhandleprintrequest', 'Handle Print Request'),
    ('chkgsendScanReq', 'chkSendScan', 'Send Scan Request'),
    ('chkHandleScanReq', 'chkHandleScanRequest', 'Handle Scan Request'),
    ('chkgApproveDoc', 'chkApproveDoc', 'Approve Document'),
    ('chkgBypassWF', 'chkBypassWF', 'Bypass Workflow'),
    ('chkgRaiseChangeReq', 'chkRaiseChangeReq', 'Raise Change Request'),
    ('chkApproveChangeReq', 'chkChangeReq', 'Approve Change Request'),
]

def document():
    r = Resx()
    W, H = FORM
    # splitContainer1: tabs above, the button row below; btnsaveUser sits on the form under it.
    r.ctl('splitContainer1', None, (0, 0), (W, 524), Orientation='Horizontal',
          SplitterDistance=488, IsSplitterFixed=True)
    r.ctl('tcSecurity', None, (0, 0), (W, 488), Dock='Fill')
    for tp, text in (('tpUserGroup', 'Group Rights'), ('tpUser', 'User Rights')):
        r.ctl(tp, text, (4, 22), (W - 8, 462))
    r.ctl('tableLayoutPanel2', None, (420, 0), (460, 32), ColumnCount=3, RowCount=1)
    r.ctl('btnSaveRight', 'Save Group Rights', None, (130, 26))
    r.ctl('btnExit', 'Exit', None, (100, 26))
    r.ctl('btnsaveUser', 'Save User Rights', (W - 270, 528), (130, 28))

    def lists(outer, left, lbl, lbltext, tree, right):
        r.ctl(outer, None, (0, 0), (W - 8, 462), Dock='Fill', SplitterDistance=250)
        r.ctl(left, None, (0, 0), (250, 462), Dock='Fill', Orientation='Horizontal', SplitterDistance=22)
        r.ctl(lbl, lbltext, (0, 0), (250, 22), Dock='Fill')
        r.ctl(tree, None, (0, 0), (250, 436), Dock='Fill')
        r.ctl(right, None, (0, 0), (W - 8 - 254, 462), Dock='Fill', SplitterDistance=W - 8 - 254 - 324)
    # group tab
    lists('splitContainer2', 'splitContainer4', 'lblDocumentCat', 'Document Categories',
          'xtlDocCategory', 'splitContainer3')
    r.col('tlcCode', 'Code', 0, 70)
    r.col('tlcCategory', 'Category', 1, 160)
    r.ctl('splitContainer5', None, (0, 0), (W - 8 - 254 - 328, 462), Dock='Fill',
          Orientation='Horizontal', SplitterDistance=22)
    r.ctl('lblListofUserGrp', 'List of User Groups', (0, 0), (200, 22), Dock='Fill')
    r.ctl('xtlUserGroup', None, (0, 0), (200, 436), Dock='Fill')
    r.col('tlcGroupCode', 'Group Code', 0, 90)
    r.col('tlcGroupDesc', 'Group Description', 1, 160)
    r.ctl('gboSecuritySettings', 'Security Settings', (0, 0), (324, 462), Dock='Fill')
    # user tab
    lists('splitContainer6', 'splitContainer8', 'lblDocCat', 'Document Categories',
          'xtlDocCat', 'splitContainer7')
    r.col('tlcCateCode', 'Code', 0, 70)
    r.col('tlcCateDesc', 'Category', 1, 160)
    r.ctl('gboUser', 'List Of User Names (Full List)', (0, 0), (200, 462), Dock='Fill')
    r.ctl('tableLayoutPanel1', None, (3, 16), (194, 443), Dock='Fill', ColumnCount=1, RowCount=7)
    r.ctl('xtlUser', None, None, (188, 340), Dock='Fill')
    r.col('tlcLoginName', 'Login Name', 0, 90)
    r.col('tlcUserName', 'User Name', 1, 160)
    r.ctl('lblUserGroup', 'Group', None, (188, 17), Dock='Fill')
    r.ctl('cboUserGroup', None, None, (188, 21), Dock='Fill')
    r.ctl('btnFilter', 'Filter', None, (80, 25))
    r.ctl('gboSecurity', 'Security Settings', (0, 0), (324, 462), Dock='Fill')
    # the rights boxes, one column, and the three buttons below them
    for sc in ('splitContainer10', 'splitContainer9'):
        r.ctl(sc, None, (3, 16), (318, 443), Dock='Fill', Orientation='Horizontal',
              SplitterDistance=372, FixedPanel='Panel2')
    for i, (g, u, text) in enumerate(DOC_RIGHTS):
        for n in (g, u):
            r.chk(n, text, (12, 4 + i * 21))
    for g, u, text, x in (('btnSelect', 'btnselectall', 'Select All', 4),
                          ('btnDeselect', 'btndeselectall', 'Deselect All', 108),
                          ('btnunSpecified', 'btnunSP', 'Unspecify All', 212)):
        r.ctl(g, text, (x, 8), (100, 28))
        r.ctl(u, text, (x, 8), (100, 28))
    r.add('$this', 'Text', 'Document Security')
    r.add('$this', 'ClientSize', FORM)
    return r

# ---------------------------------------------------------------- frmMasterSecurity
def master():
    r = Resx()
    W, H = FORM
    r.ctl('groupBox1', 'Master Item', (6, 4), (W - 12, 50))
    r.ctl('label1', 'Master', (10, 22), (60, 17))
    r.ctl('txtMaster', None, (76, 19), (W - 12 - 90, 20))
    r.ctl('tcFunctionalSecurity', None, (6, 60), (W - 12, 458))
    for tp, text in (('tpGroup', 'Group Rights'), ('tpUser', 'User Rights')):
        r.ctl(tp, text, (4, 22), (W - 20, 432))
    # group tab
    r.ctl('groupBox3', 'User Groups', (6, 6), (440, 420))
    r.ctl('grdGroups', None, (3, 16), (434, 401), Dock='Fill')
    r.col('gcGroupCode', 'Group Code', 0, 130)
    r.col('gcGroupDesc', 'Group Description', 1, 280)
    r.ctl('rpiSelect', None)
    # user tab
    r.ctl('gboUser', 'List Of User Names', (6, 6), (440, 420))
    r.ctl('panel1', None, (3, 16), (434, 34), Dock='Top')
    r.ctl('lblUserGroup', 'Group', (6, 9), (50, 17))
    r.ctl('cboUserGroup', None, (60, 6), (280, 21))
    r.ctl('btnFilter', 'Filter', (350, 5), (75, 23))
    r.ctl('panel2', None, (3, 50), (434, 367), Dock='Fill')
    r.ctl('grdUsers', None, (0, 0), (434, 367), Dock='Fill')
    r.col('gridColumn2', 'Login Name', 0, 130)
    r.col('gridColumn3', 'User Name', 1, 280)
    r.ctl('repositoryItemCheckEdit2', None)
    for sfx, box, sel, desel, unsp in (('UG', 'gboSecuritySettings', 'btnSelectUG', 'btnDeselectUG', 'btnUnSpecUG'),
                                       ('U', 'groupBox2', 'btnselectU', 'btnDeselectU', 'btnUnSpecU')):
        r.chk('chkInherit' + sfx, 'Inherit from parent', (460, 14))
        r.chk('chkExtend' + sfx, 'Extend to children', (460, 38))
        r.ctl(box, 'Security Settings', (460, 66), (330, 124))
        r.chk('chkView' + sfx, 'View', (19, 22))
        r.chk('chkCreate' + sfx, 'Create', (19, 46))
        r.chk('chkEdit' + sfx, 'Edit', (19, 70))
        r.chk('chkRemove' + sfx, 'Remove', (19, 94))
        r.ctl(sel, 'Select All', (460, 200), (104, 28))
        r.ctl(desel, 'Deselect All', (570, 200), (104, 28))
        r.ctl(unsp, 'Unspecify All', (680, 200), (104, 28))
    r.ctl('btnOK', 'OK', (560, 526), (100, 28))
    r.ctl('btnSave', 'Save', (666, 526), (100, 28))
    r.ctl('btnClose', 'Close', (772, 526), (100, 28))
    r.add('$this', 'Text', 'Master Security')
    r.add('$this', 'ClientSize', FORM)
    return r

# ---------------------------------------------------------------- frmSelectionWindow
def selection():
    r = Resx()
    W, H = FORM
    r.ctl('tcSecurity', None, (0, 0), (10, 10), Visible=False)
    r.ctl('tpUserGroup', 'User Group', (4, 22), (10, 10))
    r.ctl('btndeleteRight', 'Delete Right', (6, 6), (90, 25))
    r.ctl('xtlUserGroup', None, (6, 36), (10, 10))
    r.ctl('btnsaveUsr', 'Save', (0, 0), (75, 23), Visible=False)  # no handler; hidden
    r.ctl('pnlMain', None, (0, 0), FORM, Dock='Fill')
    r.ctl('spcMain', None, (0, 0), FORM, Dock='Fill', Orientation='Horizontal',
          SplitterDistance=56, IsSplitterFixed=True)
    r.ctl('gpbReportType', 'Report Type', (0, 0), (W, 56), Dock='Fill')
    r.ctl('rdoGenealogy', 'Genealogy Security', (16, 22), (180, 22))
    r.ctl('rdoObject', 'Object Security', (220, 22), (180, 22))
    r.ctl('splitContainer2', None, (0, 0), (W, H - 60), Dock='Fill', Orientation='Horizontal',
          SplitterDistance=H - 60 - 46, IsSplitterFixed=True, FixedPanel='Panel2')
    r.ctl('tcFunctionalSecurity', None, (0, 0), (W, H - 60 - 46), Dock='Fill')
    for tp, text in (('tpGroup', 'User Groups'), ('tpUser', 'Users')):
        r.ctl(tp, text, (4, 22), (W - 8, H - 60 - 46 - 26))
    ph = H - 60 - 46 - 26  # tab page height
    r.ctl('chkGroupSelect', 'Select All', (6, 6), (120, 20))
    r.ctl('grdGroups', None, (0, 30), (W - 8, ph - 34))
    r.col('gcChk', ' ', 0, 30)  # check-box column: blank header
    r.col('gcGroupCode', 'Group Code', 1, 200)
    r.col('gcGroupDesc', 'Group Description', 2, 500)
    r.ctl('rpiSelect', None)
    r.ctl('panel2', None, (0, 0), (W - 8, 32))
    r.ctl('lblUserGroup', 'Group', (6, 9), (50, 17))
    r.ctl('cboUserGroup', None, (60, 6), (280, 21))
    r.ctl('btnFilter', 'Filter', (350, 5), (75, 23))
    r.ctl('chkUserSelect', 'Select All', (6, 36), (120, 20))
    r.ctl('grdUsers', None, (0, 60), (W - 8, ph - 64))
    r.col('gridColumn1', ' ', 0, 30)
    r.col('gridColumn2', 'Login Name', 1, 200)
    r.col('gridColumn3', 'User Name', 2, 500)
    r.ctl('repositoryItemCheckEdit2', None)
    r.ctl('pnlButtons', None, (0, 0), (W, 46), Dock='Fill')
    r.ctl('btnGenerateReport', 'Generate Report', (W - 258, 9), (140, 28))
    r.ctl('btnExit', 'Exit', (W - 112, 9), (100, 28))
    r.add('$this', 'Text', 'Security Status Report - Selection')
    r.add('$this', 'ClientSize', FORM)
    return r

# ---------------------------------------------------------------- frmSecStatusReport
def status():
    r = Resx()
    W, H = FORM
    r.ctl('toolStrip1', None, (0, 0), (W, 25), Dock='Top')
    r.ctl('btnExport', 'Export to Excel', None, None, DisplayStyle='ImageAndText')
    r.ctl('btnClose', 'Close', None, None, DisplayStyle='Text')
    r.ctl('tsbHelp', 'Help', None, None, DisplayStyle='Text')
    r.ctl('groupBox1', 'Security Status', (0, 28), (W, H - 28))
    r.ctl('grdLog', None, (3, 16), (W - 6, H - 28 - 19), Dock='Fill')
    # GridGroupSummaryItem(SummaryItemType, fieldName, showInColumn, displayFormat)
    # SummaryItemType is read with a cast from GetObject: an Int32 unboxes into any int enum
    # (3 = Count in DevExpress's numbering); the column is null (no column).
    r.raw('gvLog.GroupSummary', 'System.Int32, mscorlib', '3')
    r.raw('gvLog.GroupSummary1', None, '')
    r.raw('gvLog.GroupSummary2', 'null', '')
    r.raw('gvLog.GroupSummary3', None, '(Count = {0})')
    r.add('$this', 'Text', 'Security Status Report')
    r.add('$this', 'ClientSize', FORM)
    return r

if __name__ == '__main__':
    for name, fn in (('frmFunctionalSecurity', functional), ('frmDocumentSecurity', document),
                     ('frmMasterSecurity', master), ('frmSelectionWindow', selection),
                     ('frmSecStatusReport', status)):
        fn().write(os.path.join('src', name + '.resx'))
        print('wrote', name)
