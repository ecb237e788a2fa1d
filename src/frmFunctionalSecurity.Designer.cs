using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nucleus_GateWay;
using DevExpress.XtraGrid;

namespace WSecurity
{
    public partial class frmFunctionalSecurity : Form
    {
    	private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFunctionalSecurity));
            this.tcSecurity = new System.Windows.Forms.TabControl();
            this.tpUserGroup = new System.Windows.Forms.TabPage();
            this.btndeleteRight = new System.Windows.Forms.Button();
            this.xtlUserGroup = new DevExpress.XtraTreeList.TreeList();
            this.tcFunctionalSecurity = new System.Windows.Forms.TabControl();
            this.tpGroup = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.xtlUserGroups = new DevExpress.XtraTreeList.TreeList();
            this.tlcGroupCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcGroupDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.txtGroupLookFor = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gboSecuritySettings = new System.Windows.Forms.GroupBox();
            this.chkReassignRemove = new System.Windows.Forms.CheckBox();
            this.chkReassignAdd = new System.Windows.Forms.CheckBox();
            this.chkReassignSelf = new System.Windows.Forms.CheckBox();
            this.chkViewCst = new System.Windows.Forms.CheckBox();
            this.chkTendorView = new System.Windows.Forms.CheckBox();
            this.chkObsolete = new System.Windows.Forms.CheckBox();
            this.chkRevise = new System.Windows.Forms.CheckBox();
            this.chkPublish = new System.Windows.Forms.CheckBox();
            this.chkManageNCRQuality = new System.Windows.Forms.CheckBox();
            this.chkManageNCRSafety = new System.Windows.Forms.CheckBox();
            this.chkManageIssue = new System.Windows.Forms.CheckBox();
            this.chkManageSnag = new System.Windows.Forms.CheckBox();
            this.chkManageRisk = new System.Windows.Forms.CheckBox();
            this.chkShare = new System.Windows.Forms.CheckBox();
            this.chkAddToWrench = new System.Windows.Forms.CheckBox();
            this.chkAdministerSession = new System.Windows.Forms.CheckBox();
            this.chkReplace = new System.Windows.Forms.CheckBox();
            this.chkApproveRejectCO = new System.Windows.Forms.CheckBox();
            this.chkEditCO = new System.Windows.Forms.CheckBox();
            this.chkEditCR = new System.Windows.Forms.CheckBox();
            this.chkEditCommitment = new System.Windows.Forms.CheckBox();
            this.chkEditBudget = new System.Windows.Forms.CheckBox();
            this.chkTransmitOldRevDoc = new System.Windows.Forms.CheckBox();
            this.chkFlushWorkflow = new System.Windows.Forms.CheckBox();
            this.chkAdministerTimelogs = new System.Windows.Forms.CheckBox();
            this.chkRedirect = new System.Windows.Forms.CheckBox();
            this.chkStartWF = new System.Windows.Forms.CheckBox();
            this.chkRegret = new System.Windows.Forms.CheckBox();
            this.chkreassignresources = new System.Windows.Forms.CheckBox();
            this.chkBypass = new System.Windows.Forms.CheckBox();
            this.btnunSp = new System.Windows.Forms.Button();
            this.btnDeselect = new System.Windows.Forms.Button();
            this.btnSelect = new System.Windows.Forms.Button();
            this.chkRemove = new System.Windows.Forms.CheckBox();
            this.chkRelease = new System.Windows.Forms.CheckBox();
            this.chkMaintain = new System.Windows.Forms.CheckBox();
            this.chkCreate = new System.Windows.Forms.CheckBox();
            this.chkReportView = new System.Windows.Forms.CheckBox();
            this.lblListofFunctions = new System.Windows.Forms.Label();
            this.xtlListOfFunctions = new DevExpress.XtraTreeList.TreeList();
            this.tlcFunctionalId = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcFunctinalDesc = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tpUser = new System.Windows.Forms.TabPage();
            this.gboUser = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtLookForNames = new System.Windows.Forms.TextBox();
            this.xtlUser = new DevExpress.XtraTreeList.TreeList();
            this.tlcLoginName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.tlcUserName = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.cboUserGroup = new System.Windows.Forms.ComboBox();
            this.lblUserGroup = new System.Windows.Forms.Label();
            this.btnFilter = new System.Windows.Forms.Button();
            this.lblFunctionLists = new System.Windows.Forms.Label();
            this.gboSecurity = new System.Windows.Forms.GroupBox();
            this.chkUReassignRemove = new System.Windows.Forms.CheckBox();
            this.chkuReassignSelf = new System.Windows.Forms.CheckBox();
            this.chkUAdministerSession = new System.Windows.Forms.CheckBox();
            this.chkUViewCst = new System.Windows.Forms.CheckBox();
            this.chkUViewTendor = new System.Windows.Forms.CheckBox();
            this.chkURevise = new System.Windows.Forms.CheckBox();
            this.chkUObsolete = new System.Windows.Forms.CheckBox();
            this.chkUPublish = new System.Windows.Forms.CheckBox();
            this.chkUManageNCRQuality = new System.Windows.Forms.CheckBox();
            this.chkUManageNCRSafety = new System.Windows.Forms.CheckBox();
            this.chkUManageIssue = new System.Windows.Forms.CheckBox();
            this.chkUManageSnag = new System.Windows.Forms.CheckBox();
            this.chkUManageRisk = new System.Windows.Forms.CheckBox();
            this.chkUShare = new System.Windows.Forms.CheckBox();
            this.chkUAddtoWrench = new System.Windows.Forms.CheckBox();
            this.chkUReplace = new System.Windows.Forms.CheckBox();
            this.chkUApproveRejectCO = new System.Windows.Forms.CheckBox();
            this.chkUEditCO = new System.Windows.Forms.CheckBox();
            this.chkUEditCR = new System.Windows.Forms.CheckBox();
            this.chkUEditCommitment = new System.Windows.Forms.CheckBox();
            this.chkUEditBudget = new System.Windows.Forms.CheckBox();
            this.chkUTransmitOldRevDoc = new System.Windows.Forms.CheckBox();
            this.chkUFlushWF = new System.Windows.Forms.CheckBox();
            this.chkUAdministerTimelogs = new System.Windows.Forms.CheckBox();
            this.chkURedirect = new System.Windows.Forms.CheckBox();
            this.chkUAssignStartWf = new System.Windows.Forms.CheckBox();
            this.chkURegret = new System.Windows.Forms.CheckBox();
            this.chkUbypass = new System.Windows.Forms.CheckBox();
            this.chkUReassignAdd = new System.Windows.Forms.CheckBox();
            this.chkUreassignresources = new System.Windows.Forms.CheckBox();
            this.btnUnSpecify = new System.Windows.Forms.Button();
            this.btndeselectall = new System.Windows.Forms.Button();
            this.btnselectall = new System.Windows.Forms.Button();
            this.chkURemove = new System.Windows.Forms.CheckBox();
            this.chkURelease = new System.Windows.Forms.CheckBox();
            this.chkUMaintain = new System.Windows.Forms.CheckBox();
            this.chkUCreate = new System.Windows.Forms.CheckBox();
            this.chkRepViewUser = new System.Windows.Forms.CheckBox();
            this.xtlFunction = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColumn2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnSaveGrp = new System.Windows.Forms.Button();
            this.btnsaveUsr = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.tpUserGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlUserGroup)).BeginInit();
            this.tcFunctionalSecurity.SuspendLayout();
            this.tpGroup.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlUserGroups)).BeginInit();
            this.gboSecuritySettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlListOfFunctions)).BeginInit();
            this.tpUser.SuspendLayout();
            this.gboUser.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlUser)).BeginInit();
            this.gboSecurity.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlFunction)).BeginInit();
            this.SuspendLayout();
            // 
            // tcSecurity
            // 
            resources.ApplyResources(this.tcSecurity, "tcSecurity");
            this.tcSecurity.Name = "tcSecurity";
            this.tcSecurity.SelectedIndex = 0;
            // 
            // tpUserGroup
            // 
            this.tpUserGroup.Controls.Add(this.btndeleteRight);
            resources.ApplyResources(this.tpUserGroup, "tpUserGroup");
            this.tpUserGroup.Name = "tpUserGroup";
            // 
            // btndeleteRight
            // 
            resources.ApplyResources(this.btndeleteRight, "btndeleteRight");
            this.btndeleteRight.Name = "btndeleteRight";
            // 
            // xtlUserGroup
            // 
            resources.ApplyResources(this.xtlUserGroup, "xtlUserGroup");
            this.xtlUserGroup.Name = "xtlUserGroup";
            // 
            // tcFunctionalSecurity
            // 
            this.tcFunctionalSecurity.Controls.Add(this.tpGroup);
            this.tcFunctionalSecurity.Controls.Add(this.tpUser);
            resources.ApplyResources(this.tcFunctionalSecurity, "tcFunctionalSecurity");
            this.tcFunctionalSecurity.Name = "tcFunctionalSecurity";
            this.tcFunctionalSecurity.SelectedIndex = 0;
            this.tcFunctionalSecurity.Selected += new System.Windows.Forms.TabControlEventHandler(this.tcFunctionalSecurity_Selected);
            // 
            // tpGroup
            // 
            this.tpGroup.Controls.Add(this.groupBox1);
            this.tpGroup.Controls.Add(this.gboSecuritySettings);
            this.tpGroup.Controls.Add(this.lblListofFunctions);
            this.tpGroup.Controls.Add(this.xtlListOfFunctions);
            resources.ApplyResources(this.tpGroup, "tpGroup");
            this.tpGroup.Name = "tpGroup";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.xtlUserGroups);
            this.groupBox1.Controls.Add(this.txtGroupLookFor);
            this.groupBox1.Controls.Add(this.label2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // xtlUserGroups
            // 
            this.xtlUserGroups.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcGroupCode,
            this.tlcGroupDesc});
            resources.ApplyResources(this.xtlUserGroups, "xtlUserGroups");
            this.xtlUserGroups.Name = "xtlUserGroups";
            this.xtlUserGroups.OptionsBehavior.Editable = false;
            this.xtlUserGroups.OptionsMenu.EnableColumnMenu = false;
            this.xtlUserGroups.OptionsMenu.EnableFooterMenu = false;
            this.xtlUserGroups.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlUserGroups.OptionsSelection.MultiSelect = true;
            this.xtlUserGroups.OptionsView.ShowFocusedFrame = false;
            this.xtlUserGroups.OptionsView.ShowRoot = false;
            this.xtlUserGroups.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.xtlUserGroups_AfterFocusNode);
            this.xtlUserGroups.SelectionChanged += new System.EventHandler(this.xtlUserGroups_SelectionChanged);
            this.xtlUserGroups.Click += new System.EventHandler(this.xtlUserGroups_Click);
            // 
            // tlcGroupCode
            // 
            resources.ApplyResources(this.tlcGroupCode, "tlcGroupCode");
            this.tlcGroupCode.FieldName = "GROUP_CODE";
            this.tlcGroupCode.Name = "tlcGroupCode";
            this.tlcGroupCode.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcGroupCode.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcGroupDesc
            // 
            resources.ApplyResources(this.tlcGroupDesc, "tlcGroupDesc");
            this.tlcGroupDesc.FieldName = "GROUP_DESC";
            this.tlcGroupDesc.Name = "tlcGroupDesc";
            this.tlcGroupDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcGroupDesc.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // txtGroupLookFor
            // 
            resources.ApplyResources(this.txtGroupLookFor, "txtGroupLookFor");
            this.txtGroupLookFor.Name = "txtGroupLookFor";
            this.txtGroupLookFor.TextChanged += new System.EventHandler(this.txtGroupLookFor_TextChanged);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // gboSecuritySettings
            // 
            resources.ApplyResources(this.gboSecuritySettings, "gboSecuritySettings");
            this.gboSecuritySettings.Controls.Add(this.chkReassignRemove);
            this.gboSecuritySettings.Controls.Add(this.chkReassignAdd);
            this.gboSecuritySettings.Controls.Add(this.chkReassignSelf);
            this.gboSecuritySettings.Controls.Add(this.chkViewCst);
            this.gboSecuritySettings.Controls.Add(this.chkTendorView);
            this.gboSecuritySettings.Controls.Add(this.chkObsolete);
            this.gboSecuritySettings.Controls.Add(this.chkRevise);
            this.gboSecuritySettings.Controls.Add(this.chkPublish);
            this.gboSecuritySettings.Controls.Add(this.chkManageNCRQuality);
            this.gboSecuritySettings.Controls.Add(this.chkManageNCRSafety);
            this.gboSecuritySettings.Controls.Add(this.chkManageIssue);
            this.gboSecuritySettings.Controls.Add(this.chkManageSnag);
            this.gboSecuritySettings.Controls.Add(this.chkManageRisk);
            this.gboSecuritySettings.Controls.Add(this.chkShare);
            this.gboSecuritySettings.Controls.Add(this.chkAddToWrench);
            this.gboSecuritySettings.Controls.Add(this.chkAdministerSession);
            this.gboSecuritySettings.Controls.Add(this.chkReplace);
            this.gboSecuritySettings.Controls.Add(this.chkApproveRejectCO);
            this.gboSecuritySettings.Controls.Add(this.chkEditCO);
            this.gboSecuritySettings.Controls.Add(this.chkEditCR);
            this.gboSecuritySettings.Controls.Add(this.chkEditCommitment);
            this.gboSecuritySettings.Controls.Add(this.chkEditBudget);
            this.gboSecuritySettings.Controls.Add(this.chkTransmitOldRevDoc);
            this.gboSecuritySettings.Controls.Add(this.chkFlushWorkflow);
            this.gboSecuritySettings.Controls.Add(this.chkAdministerTimelogs);
            this.gboSecuritySettings.Controls.Add(this.chkRedirect);
            this.gboSecuritySettings.Controls.Add(this.chkStartWF);
            this.gboSecuritySettings.Controls.Add(this.chkRegret);
            this.gboSecuritySettings.Controls.Add(this.chkreassignresources);
            this.gboSecuritySettings.Controls.Add(this.chkBypass);
            this.gboSecuritySettings.Controls.Add(this.btnunSp);
            this.gboSecuritySettings.Controls.Add(this.btnDeselect);
            this.gboSecuritySettings.Controls.Add(this.btnSelect);
            this.gboSecuritySettings.Controls.Add(this.chkRemove);
            this.gboSecuritySettings.Controls.Add(this.chkRelease);
            this.gboSecuritySettings.Controls.Add(this.chkMaintain);
            this.gboSecuritySettings.Controls.Add(this.chkCreate);
            this.gboSecuritySettings.Controls.Add(this.chkReportView);
            this.gboSecuritySettings.Name = "gboSecuritySettings";
            this.gboSecuritySettings.TabStop = false;
            // 
            // chkReassignRemove
            // 
            resources.ApplyResources(this.chkReassignRemove, "chkReassignRemove");
            this.chkReassignRemove.Name = "chkReassignRemove";
            this.chkReassignRemove.ThreeState = true;
            // 
            // chkReassignAdd
            // 
            resources.ApplyResources(this.chkReassignAdd, "chkReassignAdd");
            this.chkReassignAdd.Name = "chkReassignAdd";
            this.chkReassignAdd.ThreeState = true;
            // 
            // chkReassignSelf
            // 
            resources.ApplyResources(this.chkReassignSelf, "chkReassignSelf");
            this.chkReassignSelf.Name = "chkReassignSelf";
            this.chkReassignSelf.ThreeState = true;
            // 
            // chkViewCst
            // 
            resources.ApplyResources(this.chkViewCst, "chkViewCst");
            this.chkViewCst.Name = "chkViewCst";
            this.chkViewCst.ThreeState = true;
            this.chkViewCst.UseVisualStyleBackColor = true;
            // 
            // chkTendorView
            // 
            resources.ApplyResources(this.chkTendorView, "chkTendorView");
            this.chkTendorView.Name = "chkTendorView";
            this.chkTendorView.ThreeState = true;
            this.chkTendorView.UseVisualStyleBackColor = true;
            // 
            // chkObsolete
            // 
            resources.ApplyResources(this.chkObsolete, "chkObsolete");
            this.chkObsolete.Name = "chkObsolete";
            this.chkObsolete.ThreeState = true;
            this.chkObsolete.UseVisualStyleBackColor = true;
            // 
            // chkRevise
            // 
            resources.ApplyResources(this.chkRevise, "chkRevise");
            this.chkRevise.Name = "chkRevise";
            this.chkRevise.ThreeState = true;
            this.chkRevise.UseVisualStyleBackColor = true;
            // 
            // chkPublish
            // 
            resources.ApplyResources(this.chkPublish, "chkPublish");
            this.chkPublish.Name = "chkPublish";
            this.chkPublish.ThreeState = true;
            this.chkPublish.UseVisualStyleBackColor = true;
            // 
            // chkManageNCRQuality
            // 
            resources.ApplyResources(this.chkManageNCRQuality, "chkManageNCRQuality");
            this.chkManageNCRQuality.Name = "chkManageNCRQuality";
            this.chkManageNCRQuality.ThreeState = true;
            // 
            // chkManageNCRSafety
            // 
            resources.ApplyResources(this.chkManageNCRSafety, "chkManageNCRSafety");
            this.chkManageNCRSafety.Name = "chkManageNCRSafety";
            this.chkManageNCRSafety.ThreeState = true;
            // 
            // chkManageIssue
            // 
            resources.ApplyResources(this.chkManageIssue, "chkManageIssue");
            this.chkManageIssue.Name = "chkManageIssue";
            this.chkManageIssue.ThreeState = true;
            // 
            // chkManageSnag
            // 
            resources.ApplyResources(this.chkManageSnag, "chkManageSnag");
            this.chkManageSnag.Name = "chkManageSnag";
            this.chkManageSnag.ThreeState = true;
            // 
            // chkManageRisk
            // 
            resources.ApplyResources(this.chkManageRisk, "chkManageRisk");
            this.chkManageRisk.Name = "chkManageRisk";
            this.chkManageRisk.ThreeState = true;
            // 
            // chkShare
            // 
            resources.ApplyResources(this.chkShare, "chkShare");
            this.chkShare.Name = "chkShare";
            this.chkShare.ThreeState = true;
            this.chkShare.UseVisualStyleBackColor = true;
            this.chkShare.CheckStateChanged += new System.EventHandler(this.chkShare_CheckStateChanged);
            // 
            // chkAddToWrench
            // 
            resources.ApplyResources(this.chkAddToWrench, "chkAddToWrench");
            this.chkAddToWrench.Name = "chkAddToWrench";
            this.chkAddToWrench.ThreeState = true;
            this.chkAddToWrench.UseVisualStyleBackColor = true;
            this.chkAddToWrench.CheckStateChanged += new System.EventHandler(this.chkAddToWrench_CheckStateChanged);
            // 
            // chkAdministerSession
            // 
            resources.ApplyResources(this.chkAdministerSession, "chkAdministerSession");
            this.chkAdministerSession.Name = "chkAdministerSession";
            this.chkAdministerSession.ThreeState = true;
            this.chkAdministerSession.UseVisualStyleBackColor = true;
            this.chkAdministerSession.CheckStateChanged += new System.EventHandler(this.chkAdministerSession_CheckStateChanged);
            // 
            // chkReplace
            // 
            resources.ApplyResources(this.chkReplace, "chkReplace");
            this.chkReplace.Name = "chkReplace";
            this.chkReplace.ThreeState = true;
            this.chkReplace.UseVisualStyleBackColor = true;
            this.chkReplace.CheckStateChanged += new System.EventHandler(this.chkReplace_CheckStateChanged);
            // 
            // chkApproveRejectCO
            // 
            resources.ApplyResources(this.chkApproveRejectCO, "chkApproveRejectCO");
            this.chkApproveRejectCO.Name = "chkApproveRejectCO";
            this.chkApproveRejectCO.ThreeState = true;
            // 
            // chkEditCO
            // 
            resources.ApplyResources(this.chkEditCO, "chkEditCO");
            this.chkEditCO.Name = "chkEditCO";
            this.chkEditCO.ThreeState = true;
            // 
            // chkEditCR
            // 
            resources.ApplyResources(this.chkEditCR, "chkEditCR");
            this.chkEditCR.Name = "chkEditCR";
            this.chkEditCR.ThreeState = true;
            // 
            // chkEditCommitment
            // 
            resources.ApplyResources(this.chkEditCommitment, "chkEditCommitment");
            this.chkEditCommitment.Name = "chkEditCommitment";
            this.chkEditCommitment.ThreeState = true;
            // 
            // chkEditBudget
            // 
            resources.ApplyResources(this.chkEditBudget, "chkEditBudget");
            this.chkEditBudget.Name = "chkEditBudget";
            this.chkEditBudget.ThreeState = true;
            // 
            // chkTransmitOldRevDoc
            // 
            resources.ApplyResources(this.chkTransmitOldRevDoc, "chkTransmitOldRevDoc");
            this.chkTransmitOldRevDoc.Name = "chkTransmitOldRevDoc";
            this.chkTransmitOldRevDoc.ThreeState = true;
            this.chkTransmitOldRevDoc.UseVisualStyleBackColor = true;
            // 
            // chkFlushWorkflow
            // 
            resources.ApplyResources(this.chkFlushWorkflow, "chkFlushWorkflow");
            this.chkFlushWorkflow.Name = "chkFlushWorkflow";
            this.chkFlushWorkflow.ThreeState = true;
            this.chkFlushWorkflow.UseVisualStyleBackColor = true;
            // 
            // chkAdministerTimelogs
            // 
            resources.ApplyResources(this.chkAdministerTimelogs, "chkAdministerTimelogs");
            this.chkAdministerTimelogs.Name = "chkAdministerTimelogs";
            this.chkAdministerTimelogs.ThreeState = true;
            this.chkAdministerTimelogs.UseVisualStyleBackColor = true;
            // 
            // chkRedirect
            // 
            resources.ApplyResources(this.chkRedirect, "chkRedirect");
            this.chkRedirect.Name = "chkRedirect";
            this.chkRedirect.ThreeState = true;
            // 
            // chkStartWF
            // 
            resources.ApplyResources(this.chkStartWF, "chkStartWF");
            this.chkStartWF.Name = "chkStartWF";
            this.chkStartWF.ThreeState = true;
            // 
            // chkRegret
            // 
            resources.ApplyResources(this.chkRegret, "chkRegret");
            this.chkRegret.Name = "chkRegret";
            this.chkRegret.ThreeState = true;
            this.chkRegret.CheckStateChanged += new System.EventHandler(this.chkRegret_CheckStateChanged);
            // 
            // chkreassignresources
            // 
            resources.ApplyResources(this.chkreassignresources, "chkreassignresources");
            this.chkreassignresources.Name = "chkreassignresources";
            this.chkreassignresources.ThreeState = true;
            this.chkreassignresources.CheckStateChanged += new System.EventHandler(this.chkreassignresources_CheckStateChanged);
            // 
            // chkBypass
            // 
            resources.ApplyResources(this.chkBypass, "chkBypass");
            this.chkBypass.Name = "chkBypass";
            this.chkBypass.ThreeState = true;
            this.chkBypass.CheckStateChanged += new System.EventHandler(this.chkBypass_CheckStateChanged);
            // 
            // btnunSp
            // 
            resources.ApplyResources(this.btnunSp, "btnunSp");
            this.btnunSp.Name = "btnunSp";
            this.btnunSp.Click += new System.EventHandler(this.btnunSp_Click);
            // 
            // btnDeselect
            // 
            resources.ApplyResources(this.btnDeselect, "btnDeselect");
            this.btnDeselect.Name = "btnDeselect";
            this.btnDeselect.Click += new System.EventHandler(this.btnDeselect_Click);
            // 
            // btnSelect
            // 
            resources.ApplyResources(this.btnSelect, "btnSelect");
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // chkRemove
            // 
            resources.ApplyResources(this.chkRemove, "chkRemove");
            this.chkRemove.Name = "chkRemove";
            this.chkRemove.ThreeState = true;
            this.chkRemove.CheckStateChanged += new System.EventHandler(this.chkRemove_CheckStateChanged);
            // 
            // chkRelease
            // 
            resources.ApplyResources(this.chkRelease, "chkRelease");
            this.chkRelease.Name = "chkRelease";
            this.chkRelease.ThreeState = true;
            this.chkRelease.CheckStateChanged += new System.EventHandler(this.chkRelease_CheckStateChanged);
            // 
            // chkMaintain
            // 
            resources.ApplyResources(this.chkMaintain, "chkMaintain");
            this.chkMaintain.Name = "chkMaintain";
            this.chkMaintain.ThreeState = true;
            this.chkMaintain.CheckStateChanged += new System.EventHandler(this.chkMaintain_CheckStateChanged);
            // 
            // chkCreate
            // 
            resources.ApplyResources(this.chkCreate, "chkCreate");
            this.chkCreate.Name = "chkCreate";
            this.chkCreate.ThreeState = true;
            this.chkCreate.CheckedChanged += new System.EventHandler(this.chkCreate_CheckedChanged);
            this.chkCreate.CheckStateChanged += new System.EventHandler(this.chkCreate_CheckStateChanged);
            // 
            // chkReportView
            // 
            resources.ApplyResources(this.chkReportView, "chkReportView");
            this.chkReportView.Checked = true;
            this.chkReportView.CheckState = System.Windows.Forms.CheckState.Indeterminate;
            this.chkReportView.Name = "chkReportView";
            this.chkReportView.UseVisualStyleBackColor = true;
            this.chkReportView.CheckStateChanged += new System.EventHandler(this.chkReportView_CheckStateChanged);
            // 
            // lblListofFunctions
            // 
            resources.ApplyResources(this.lblListofFunctions, "lblListofFunctions");
            this.lblListofFunctions.Name = "lblListofFunctions";
            // 
            // xtlListOfFunctions
            // 
            this.xtlListOfFunctions.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcFunctionalId,
            this.tlcFunctinalDesc});
            resources.ApplyResources(this.xtlListOfFunctions, "xtlListOfFunctions");
            this.xtlListOfFunctions.Name = "xtlListOfFunctions";
            this.xtlListOfFunctions.OptionsBehavior.Editable = false;
            this.xtlListOfFunctions.OptionsMenu.EnableColumnMenu = false;
            this.xtlListOfFunctions.OptionsMenu.EnableFooterMenu = false;
            this.xtlListOfFunctions.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlListOfFunctions.OptionsView.ShowFocusedFrame = false;
            this.xtlListOfFunctions.OptionsView.ShowRoot = false;
            this.xtlListOfFunctions.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.xtlListOfFunctions_AfterFocusNode);
            this.xtlListOfFunctions.SelectionChanged += new System.EventHandler(this.xtlListOfFunctions_SelectionChanged);
            this.xtlListOfFunctions.Click += new System.EventHandler(this.xtlListOfFunctions_Click);
            // 
            // tlcFunctionalId
            // 
            resources.ApplyResources(this.tlcFunctionalId, "tlcFunctionalId");
            this.tlcFunctionalId.FieldName = "FUNC_ID";
            this.tlcFunctionalId.Name = "tlcFunctionalId";
            this.tlcFunctionalId.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcFunctionalId.OptionsColumn.AllowSort = false;
            this.tlcFunctionalId.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcFunctinalDesc
            // 
            resources.ApplyResources(this.tlcFunctinalDesc, "tlcFunctinalDesc");
            this.tlcFunctinalDesc.FieldName = "FUNC_DESCR";
            this.tlcFunctinalDesc.Name = "tlcFunctinalDesc";
            this.tlcFunctinalDesc.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcFunctinalDesc.OptionsColumn.AllowSort = false;
            this.tlcFunctinalDesc.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tpUser
            // 
            this.tpUser.Controls.Add(this.gboUser);
            this.tpUser.Controls.Add(this.lblFunctionLists);
            this.tpUser.Controls.Add(this.gboSecurity);
            this.tpUser.Controls.Add(this.xtlFunction);
            resources.ApplyResources(this.tpUser, "tpUser");
            this.tpUser.Name = "tpUser";
            this.tpUser.Click += new System.EventHandler(this.tpUser_Click);
            // 
            // gboUser
            // 
            this.gboUser.Controls.Add(this.label1);
            this.gboUser.Controls.Add(this.txtLookForNames);
            this.gboUser.Controls.Add(this.xtlUser);
            this.gboUser.Controls.Add(this.cboUserGroup);
            this.gboUser.Controls.Add(this.lblUserGroup);
            this.gboUser.Controls.Add(this.btnFilter);
            resources.ApplyResources(this.gboUser, "gboUser");
            this.gboUser.Name = "gboUser";
            this.gboUser.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txtLookForNames
            // 
            resources.ApplyResources(this.txtLookForNames, "txtLookForNames");
            this.txtLookForNames.Name = "txtLookForNames";
            this.txtLookForNames.TextChanged += new System.EventHandler(this.txtLookForNames_TextChanged);
            // 
            // xtlUser
            // 
            this.xtlUser.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.tlcLoginName,
            this.tlcUserName});
            resources.ApplyResources(this.xtlUser, "xtlUser");
            this.xtlUser.Name = "xtlUser";
            this.xtlUser.OptionsBehavior.Editable = false;
            this.xtlUser.OptionsMenu.EnableColumnMenu = false;
            this.xtlUser.OptionsMenu.EnableFooterMenu = false;
            this.xtlUser.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlUser.OptionsSelection.MultiSelect = true;
            this.xtlUser.OptionsView.ShowFocusedFrame = false;
            this.xtlUser.OptionsView.ShowRoot = false;
            this.xtlUser.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.xtlUser_AfterFocusNode);
            this.xtlUser.SelectionChanged += new System.EventHandler(this.xtlUser_SelectionChanged);
            this.xtlUser.Click += new System.EventHandler(this.xtlUser_Click);
            // 
            // tlcLoginName
            // 
            resources.ApplyResources(this.tlcLoginName, "tlcLoginName");
            this.tlcLoginName.FieldName = "LOGIN_NAME";
            this.tlcLoginName.Name = "tlcLoginName";
            this.tlcLoginName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcLoginName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // tlcUserName
            // 
            resources.ApplyResources(this.tlcUserName, "tlcUserName");
            this.tlcUserName.FieldName = "USER_NAME";
            this.tlcUserName.Name = "tlcUserName";
            this.tlcUserName.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.tlcUserName.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // cboUserGroup
            // 
            this.cboUserGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUserGroup.FormattingEnabled = true;
            resources.ApplyResources(this.cboUserGroup, "cboUserGroup");
            this.cboUserGroup.Name = "cboUserGroup";
            this.cboUserGroup.SelectedIndexChanged += new System.EventHandler(this.cboUserGroup_SelectedIndexChanged);
            // 
            // lblUserGroup
            // 
            resources.ApplyResources(this.lblUserGroup, "lblUserGroup");
            this.lblUserGroup.Name = "lblUserGroup";
            // 
            // btnFilter
            // 
            resources.ApplyResources(this.btnFilter, "btnFilter");
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // lblFunctionLists
            // 
            resources.ApplyResources(this.lblFunctionLists, "lblFunctionLists");
            this.lblFunctionLists.Name = "lblFunctionLists";
            // 
            // gboSecurity
            // 
            this.gboSecurity.Controls.Add(this.chkUReassignRemove);
            this.gboSecurity.Controls.Add(this.chkuReassignSelf);
            this.gboSecurity.Controls.Add(this.chkUAdministerSession);
            this.gboSecurity.Controls.Add(this.chkUViewCst);
            this.gboSecurity.Controls.Add(this.chkUViewTendor);
            this.gboSecurity.Controls.Add(this.chkURevise);
            this.gboSecurity.Controls.Add(this.chkUObsolete);
            this.gboSecurity.Controls.Add(this.chkUPublish);
            this.gboSecurity.Controls.Add(this.chkUManageNCRQuality);
            this.gboSecurity.Controls.Add(this.chkUManageNCRSafety);
            this.gboSecurity.Controls.Add(this.chkUManageIssue);
            this.gboSecurity.Controls.Add(this.chkUManageSnag);
            this.gboSecurity.Controls.Add(this.chkUManageRisk);
            this.gboSecurity.Controls.Add(this.chkUShare);
            this.gboSecurity.Controls.Add(this.chkUAddtoWrench);
            this.gboSecurity.Controls.Add(this.chkUReplace);
            this.gboSecurity.Controls.Add(this.chkUApproveRejectCO);
            this.gboSecurity.Controls.Add(this.chkUEditCO);
            this.gboSecurity.Controls.Add(this.chkUEditCR);
            this.gboSecurity.Controls.Add(this.chkUEditCommitment);
            this.gboSecurity.Controls.Add(this.chkUEditBudget);
            this.gboSecurity.Controls.Add(this.chkUTransmitOldRevDoc);
            this.gboSecurity.Controls.Add(this.chkUFlushWF);
            this.gboSecurity.Controls.Add(this.chkUAdministerTimelogs);
            this.gboSecurity.Controls.Add(this.chkURedirect);
            this.gboSecurity.Controls.Add(this.chkUAssignStartWf);
            this.gboSecurity.Controls.Add(this.chkURegret);
            this.gboSecurity.Controls.Add(this.chkUbypass);
            this.gboSecurity.Controls.Add(this.chkUReassignAdd);
            this.gboSecurity.Controls.Add(this.chkUreassignresources);
            this.gboSecurity.Controls.Add(this.btnUnSpecify);
            this.gboSecurity.Controls.Add(this.btndeselectall);
            this.gboSecurity.Controls.Add(this.btnselectall);
            this.gboSecurity.Controls.Add(this.chkURemove);
            this.gboSecurity.Controls.Add(this.chkURelease);
            this.gboSecurity.Controls.Add(this.chkUMaintain);
            this.gboSecurity.Controls.Add(this.chkUCreate);
            this.gboSecurity.Controls.Add(this.chkRepViewUser);
            resources.ApplyResources(this.gboSecurity, "gboSecurity");
            this.gboSecurity.Name = "gboSecurity";
            this.gboSecurity.TabStop = false;
            // 
            // chkUReassignRemove
            // 
            resources.ApplyResources(this.chkUReassignRemove, "chkUReassignRemove");
            this.chkUReassignRemove.Name = "chkUReassignRemove";
            this.chkUReassignRemove.ThreeState = true;
            this.chkUReassignRemove.CheckStateChanged += new System.EventHandler(this.chkUreassignresources_CheckStateChanged);
            // 
            // chkuReassignSelf
            // 
            resources.ApplyResources(this.chkuReassignSelf, "chkuReassignSelf");
            this.chkuReassignSelf.Name = "chkuReassignSelf";
            this.chkuReassignSelf.ThreeState = true;
            // 
            // chkUAdministerSession
            // 
            resources.ApplyResources(this.chkUAdministerSession, "chkUAdministerSession");
            this.chkUAdministerSession.Name = "chkUAdministerSession";
            this.chkUAdministerSession.ThreeState = true;
            this.chkUAdministerSession.UseVisualStyleBackColor = true;
            this.chkUAdministerSession.CheckStateChanged += new System.EventHandler(this.chkUAdministerSession_CheckStateChanged);
            // 
            // chkUViewCst
            // 
            resources.ApplyResources(this.chkUViewCst, "chkUViewCst");
            this.chkUViewCst.Name = "chkUViewCst";
            this.chkUViewCst.ThreeState = true;
            this.chkUViewCst.UseVisualStyleBackColor = true;
            // 
            // chkUViewTendor
            // 
            resources.ApplyResources(this.chkUViewTendor, "chkUViewTendor");
            this.chkUViewTendor.Name = "chkUViewTendor";
            this.chkUViewTendor.ThreeState = true;
            this.chkUViewTendor.UseVisualStyleBackColor = true;
            // 
            // chkURevise
            // 
            resources.ApplyResources(this.chkURevise, "chkURevise");
            this.chkURevise.Name = "chkURevise";
            this.chkURevise.ThreeState = true;
            this.chkURevise.UseVisualStyleBackColor = true;
            // 
            // chkUObsolete
            // 
            resources.ApplyResources(this.chkUObsolete, "chkUObsolete");
            this.chkUObsolete.Name = "chkUObsolete";
            this.chkUObsolete.ThreeState = true;
            this.chkUObsolete.UseVisualStyleBackColor = true;
            // 
            // chkUPublish
            // 
            resources.ApplyResources(this.chkUPublish, "chkUPublish");
            this.chkUPublish.Name = "chkUPublish";
            this.chkUPublish.ThreeState = true;
            this.chkUPublish.UseVisualStyleBackColor = true;
            // 
            // chkUManageNCRQuality
            // 
            resources.ApplyResources(this.chkUManageNCRQuality, "chkUManageNCRQuality");
            this.chkUManageNCRQuality.Name = "chkUManageNCRQuality";
            this.chkUManageNCRQuality.ThreeState = true;
            // 
            // chkUManageNCRSafety
            // 
            resources.ApplyResources(this.chkUManageNCRSafety, "chkUManageNCRSafety");
            this.chkUManageNCRSafety.Name = "chkUManageNCRSafety";
            this.chkUManageNCRSafety.ThreeState = true;
            // 
            // chkUManageIssue
            // 
            resources.ApplyResources(this.chkUManageIssue, "chkUManageIssue");
            this.chkUManageIssue.Name = "chkUManageIssue";
            this.chkUManageIssue.ThreeState = true;
            // 
            // chkUManageSnag
            // 
            resources.ApplyResources(this.chkUManageSnag, "chkUManageSnag");
            this.chkUManageSnag.Name = "chkUManageSnag";
            this.chkUManageSnag.ThreeState = true;
            // 
            // chkUManageRisk
            // 
            resources.ApplyResources(this.chkUManageRisk, "chkUManageRisk");
            this.chkUManageRisk.Name = "chkUManageRisk";
            this.chkUManageRisk.ThreeState = true;
            // 
            // chkUShare
            // 
            resources.ApplyResources(this.chkUShare, "chkUShare");
            this.chkUShare.Name = "chkUShare";
            this.chkUShare.ThreeState = true;
            this.chkUShare.UseVisualStyleBackColor = true;
            this.chkUShare.CheckStateChanged += new System.EventHandler(this.chkUShare_CheckStateChanged);
            // 
            // chkUAddtoWrench
            // 
            resources.ApplyResources(this.chkUAddtoWrench, "chkUAddtoWrench");
            this.chkUAddtoWrench.Name = "chkUAddtoWrench";
            this.chkUAddtoWrench.ThreeState = true;
            this.chkUAddtoWrench.UseVisualStyleBackColor = true;
            this.chkUAddtoWrench.CheckStateChanged += new System.EventHandler(this.chkUAddtoWrench_CheckStateChanged);
            // 
            // chkUReplace
            // 
            resources.ApplyResources(this.chkUReplace, "chkUReplace");
            this.chkUReplace.Name = "chkUReplace";
            this.chkUReplace.ThreeState = true;
            this.chkUReplace.UseVisualStyleBackColor = true;
            this.chkUReplace.CheckStateChanged += new System.EventHandler(this.chkUReplace_CheckStateChanged);
            // 
            // chkUApproveRejectCO
            // 
            resources.ApplyResources(this.chkUApproveRejectCO, "chkUApproveRejectCO");
            this.chkUApproveRejectCO.Name = "chkUApproveRejectCO";
            this.chkUApproveRejectCO.ThreeState = true;
            // 
            // chkUEditCO
            // 
            resources.ApplyResources(this.chkUEditCO, "chkUEditCO");
            this.chkUEditCO.Name = "chkUEditCO";
            this.chkUEditCO.ThreeState = true;
            // 
            // chkUEditCR
            // 
            resources.ApplyResources(this.chkUEditCR, "chkUEditCR");
            this.chkUEditCR.Name = "chkUEditCR";
            this.chkUEditCR.ThreeState = true;
            // 
            // chkUEditCommitment
            // 
            resources.ApplyResources(this.chkUEditCommitment, "chkUEditCommitment");
            this.chkUEditCommitment.Name = "chkUEditCommitment";
            this.chkUEditCommitment.ThreeState = true;
            // 
            // chkUEditBudget
            // 
            resources.ApplyResources(this.chkUEditBudget, "chkUEditBudget");
            this.chkUEditBudget.Name = "chkUEditBudget";
            this.chkUEditBudget.ThreeState = true;
            // 
            // chkUTransmitOldRevDoc
            // 
            resources.ApplyResources(this.chkUTransmitOldRevDoc, "chkUTransmitOldRevDoc");
            this.chkUTransmitOldRevDoc.Name = "chkUTransmitOldRevDoc";
            this.chkUTransmitOldRevDoc.ThreeState = true;
            this.chkUTransmitOldRevDoc.UseVisualStyleBackColor = true;
            // 
            // chkUFlushWF
            // 
            resources.ApplyResources(this.chkUFlushWF, "chkUFlushWF");
            this.chkUFlushWF.Name = "chkUFlushWF";
            this.chkUFlushWF.ThreeState = true;
            this.chkUFlushWF.UseVisualStyleBackColor = true;
            // 
            // chkUAdministerTimelogs
            // 
            resources.ApplyResources(this.chkUAdministerTimelogs, "chkUAdministerTimelogs");
            this.chkUAdministerTimelogs.Name = "chkUAdministerTimelogs";
            this.chkUAdministerTimelogs.ThreeState = true;
            this.chkUAdministerTimelogs.UseVisualStyleBackColor = true;
            // 
            // chkURedirect
            // 
            resources.ApplyResources(this.chkURedirect, "chkURedirect");
            this.chkURedirect.Name = "chkURedirect";
            this.chkURedirect.ThreeState = true;
            // 
            // chkUAssignStartWf
            // 
            resources.ApplyResources(this.chkUAssignStartWf, "chkUAssignStartWf");
            this.chkUAssignStartWf.Name = "chkUAssignStartWf";
            this.chkUAssignStartWf.ThreeState = true;
            // 
            // chkURegret
            // 
            resources.ApplyResources(this.chkURegret, "chkURegret");
            this.chkURegret.Name = "chkURegret";
            this.chkURegret.ThreeState = true;
            this.chkURegret.CheckStateChanged += new System.EventHandler(this.chkURegret_CheckStateChanged);
            // 
            // chkUbypass
            // 
            resources.ApplyResources(this.chkUbypass, "chkUbypass");
            this.chkUbypass.Name = "chkUbypass";
            this.chkUbypass.ThreeState = true;
            this.chkUbypass.CheckStateChanged += new System.EventHandler(this.chkUbypass_CheckStateChanged);
            // 
            // chkUReassignAdd
            // 
            resources.ApplyResources(this.chkUReassignAdd, "chkUReassignAdd");
            this.chkUReassignAdd.Name = "chkUReassignAdd";
            this.chkUReassignAdd.ThreeState = true;
            this.chkUReassignAdd.CheckStateChanged += new System.EventHandler(this.chkUreassignresources_CheckStateChanged);
            // 
            // chkUreassignresources
            // 
            resources.ApplyResources(this.chkUreassignresources, "chkUreassignresources");
            this.chkUreassignresources.Name = "chkUreassignresources";
            this.chkUreassignresources.ThreeState = true;
            this.chkUreassignresources.CheckStateChanged += new System.EventHandler(this.chkUreassignresources_CheckStateChanged);
            // 
            // btnUnSpecify
            // 
            resources.ApplyResources(this.btnUnSpecify, "btnUnSpecify");
            this.btnUnSpecify.Name = "btnUnSpecify";
            this.btnUnSpecify.Click += new System.EventHandler(this.btnUnSpecify_Click);
            // 
            // btndeselectall
            // 
            resources.ApplyResources(this.btndeselectall, "btndeselectall");
            this.btndeselectall.Name = "btndeselectall";
            this.btndeselectall.Click += new System.EventHandler(this.btndeselectall_Click);
            // 
            // btnselectall
            // 
            resources.ApplyResources(this.btnselectall, "btnselectall");
            this.btnselectall.Name = "btnselectall";
            this.btnselectall.Click += new System.EventHandler(this.btnselectall_Click);
            // 
            // chkURemove
            // 
            resources.ApplyResources(this.chkURemove, "chkURemove");
            this.chkURemove.Name = "chkURemove";
            this.chkURemove.ThreeState = true;
            this.chkURemove.CheckStateChanged += new System.EventHandler(this.chkURemove_CheckStateChanged);
            // 
            // chkURelease
            // 
            resources.ApplyResources(this.chkURelease, "chkURelease");
            this.chkURelease.Name = "chkURelease";
            this.chkURelease.ThreeState = true;
            this.chkURelease.CheckStateChanged += new System.EventHandler(this.chkURelease_CheckStateChanged);
            // 
            // chkUMaintain
            // 
            resources.ApplyResources(this.chkUMaintain, "chkUMaintain");
            this.chkUMaintain.Name = "chkUMaintain";
            this.chkUMaintain.ThreeState = true;
            this.chkUMaintain.CheckStateChanged += new System.EventHandler(this.chkUMaintain_CheckStateChanged);
            // 
            // chkUCreate
            // 
            resources.ApplyResources(this.chkUCreate, "chkUCreate");
            this.chkUCreate.Name = "chkUCreate";
            this.chkUCreate.ThreeState = true;
            this.chkUCreate.CheckStateChanged += new System.EventHandler(this.chkUCreate_CheckStateChanged);
            // 
            // chkRepViewUser
            // 
            resources.ApplyResources(this.chkRepViewUser, "chkRepViewUser");
            this.chkRepViewUser.Name = "chkRepViewUser";
            this.chkRepViewUser.UseVisualStyleBackColor = true;
            this.chkRepViewUser.CheckStateChanged += new System.EventHandler(this.chkRepViewUser_CheckStateChanged);
            // 
            // xtlFunction
            // 
            this.xtlFunction.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1,
            this.treeListColumn2});
            resources.ApplyResources(this.xtlFunction, "xtlFunction");
            this.xtlFunction.Name = "xtlFunction";
            this.xtlFunction.OptionsBehavior.Editable = false;
            this.xtlFunction.OptionsMenu.EnableColumnMenu = false;
            this.xtlFunction.OptionsMenu.EnableFooterMenu = false;
            this.xtlFunction.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.xtlFunction.OptionsView.ShowFocusedFrame = false;
            this.xtlFunction.OptionsView.ShowRoot = false;
            this.xtlFunction.AfterFocusNode += new DevExpress.XtraTreeList.NodeEventHandler(this.xtlFunction_AfterFocusNode);
            this.xtlFunction.SelectionChanged += new System.EventHandler(this.xtlFunction_SelectionChanged);
            this.xtlFunction.Click += new System.EventHandler(this.xtlFunction_Click);
            // 
            // treeListColumn1
            // 
            resources.ApplyResources(this.treeListColumn1, "treeListColumn1");
            this.treeListColumn1.FieldName = "FUNC_ID";
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn1.OptionsColumn.AllowSort = false;
            this.treeListColumn1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColumn2
            // 
            resources.ApplyResources(this.treeListColumn2, "treeListColumn2");
            this.treeListColumn2.FieldName = "FUNC_DESCR";
            this.treeListColumn2.Name = "treeListColumn2";
            this.treeListColumn2.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColumn2.OptionsColumn.AllowSort = false;
            this.treeListColumn2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // btnSaveGrp
            // 
            resources.ApplyResources(this.btnSaveGrp, "btnSaveGrp");
            this.btnSaveGrp.Name = "btnSaveGrp";
            this.btnSaveGrp.Click += new System.EventHandler(this.btnSaveGrp_Click);
            // 
            // btnsaveUsr
            // 
            resources.ApplyResources(this.btnsaveUsr, "btnsaveUsr");
            this.btnsaveUsr.Name = "btnsaveUsr";
            this.btnsaveUsr.Click += new System.EventHandler(this.btnsaveUsr_Click);
            // 
            // btnExit
            // 
            resources.ApplyResources(this.btnExit, "btnExit");
            this.btnExit.Name = "btnExit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // frmFunctionalSecurity
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.tcFunctionalSecurity);
            this.Controls.Add(this.btnsaveUsr);
            this.Controls.Add(this.btnSaveGrp);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmFunctionalSecurity";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler(this.frmFunctionalSecurity_Activated);
            this.Load += new System.EventHandler(this.frmFunctionalSecurity_Load);
            this.tpUserGroup.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtlUserGroup)).EndInit();
            this.tcFunctionalSecurity.ResumeLayout(false);
            this.tpGroup.ResumeLayout(false);
            this.tpGroup.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlUserGroups)).EndInit();
            this.gboSecuritySettings.ResumeLayout(false);
            this.gboSecuritySettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlListOfFunctions)).EndInit();
            this.tpUser.ResumeLayout(false);
            this.gboUser.ResumeLayout(false);
            this.gboUser.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlUser)).EndInit();
            this.gboSecurity.ResumeLayout(false);
            this.gboSecurity.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtlFunction)).EndInit();
            this.ResumeLayout(false);

		}

    }
}
