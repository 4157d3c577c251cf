namespace PELDEBEX.Client.Opportunity.Editor
{
    partial class FrmOpportunityViewer
    {
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmOpportunityViewer));
            this.grpTask = new DevExpress.XtraEditors.GroupControl();
            this.m_lstAssignedTo = new DevExpress.XtraEditors.ImageListBoxControl();
            this.m_cmdAssignTo = new DevExpress.XtraEditors.SimpleButton();
            this.m_lblProbability = new System.Windows.Forms.Label();
            this.m_spnProbability = new DevExpress.XtraEditors.SpinEdit();
            this.m_txtInvoiceNumber = new DevExpress.XtraEditors.TextEdit();
            this.m_cmbCurrency = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_lblCreatorName = new System.Windows.Forms.Label();
            this.m_lblCreatedBy = new System.Windows.Forms.Label();
            this.m_cmbReminderType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_lblLinkedTo = new System.Windows.Forms.Label();
            this.m_lstLinkedTo = new DevExpress.XtraEditors.ImageListBoxControl();
            this.m_dtCloseDate = new DevExpress.XtraEditors.DateEdit();
            this.m_cmbCampaign = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_lblType = new System.Windows.Forms.Label();
            this.m_txtName = new DevExpress.XtraEditors.TextEdit();
            this.m_lblSaleAmount = new System.Windows.Forms.Label();
            this.m_txtComments = new DevExpress.XtraEditors.MemoEdit();
            this.lblEndDate = new System.Windows.Forms.Label();
            this.m_lblCampaign = new System.Windows.Forms.Label();
            this.m_lblComments = new System.Windows.Forms.Label();
            this.m_spnSalesAmnt = new DevExpress.XtraEditors.SpinEdit();
            this.m_lblCloseDate = new System.Windows.Forms.Label();
            this.m_lblStage = new System.Windows.Forms.Label();
            this.m_cmbReminder = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_chkReminder = new DevExpress.XtraEditors.CheckEdit();
            this.m_rdgOppLead = new DevExpress.XtraEditors.RadioGroup();
            this.m_cmbType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_cmbStage = new DevExpress.XtraEditors.ComboBoxEdit();
            this.grpAssignment = new DevExpress.XtraEditors.GroupControl();
            this.m_grdQuotes = new DevExpress.XtraGrid.GridControl();
            this.m_gvwQuotes = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.rcolExpiryDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.m_colModifiedBy = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colId = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_cmdDeleteQuote = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdEmailQuote = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdEditQuote = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdNewQuote = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdApply = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdCancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdOK = new DevExpress.XtraEditors.SimpleButton();
            this.rcolName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.rcolIcon = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.m_repIsDefaultType = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.rcolCompleted = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemImageComboBox1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.m_grpLinkedItems = new DevExpress.XtraEditors.GroupControl();
            this.m_ctrlItemSelector = new ctrlItemSelector();
            this.m_grdItems = new DevExpress.XtraGrid.GridControl();
            this.m_gvwItems = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_colType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.m_colSubject = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_colModifiedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemDateEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemImageComboBox2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.m_repImageType = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.m_cmdRemoveItem = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdEditItem = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.grpTask)).BeginInit();
            this.grpTask.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lstAssignedTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_spnProbability.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtInvoiceNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbCurrency.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbReminderType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lstLinkedTo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dtCloseDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dtCloseDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbCampaign.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtComments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_spnSalesAmnt.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbReminder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkReminder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rdgOppLead.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbStage.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAssignment)).BeginInit();
            this.grpAssignment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grdQuotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gvwQuotes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcolExpiryDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcolExpiryDate.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcolName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcolIcon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repIsDefaultType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcolCompleted)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpLinkedItems)).BeginInit();
            this.m_grpLinkedItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grdItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gvwItems)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repImageType)).BeginInit();
            this.SuspendLayout();
            // 
            // grpTask
            // 
            this.grpTask.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grpTask.Controls.Add(this.m_lstAssignedTo);
            this.grpTask.Controls.Add(this.m_cmdAssignTo);
            this.grpTask.Controls.Add(this.m_lblProbability);
            this.grpTask.Controls.Add(this.m_spnProbability);
            this.grpTask.Controls.Add(this.m_txtInvoiceNumber);
            this.grpTask.Controls.Add(this.m_cmbCurrency);
            this.grpTask.Controls.Add(this.m_lblCreatorName);
            this.grpTask.Controls.Add(this.m_lblCreatedBy);
            this.grpTask.Controls.Add(this.m_cmbReminderType);
            this.grpTask.Controls.Add(this.m_lblLinkedTo);
            this.grpTask.Controls.Add(this.m_lstLinkedTo);
            this.grpTask.Controls.Add(this.m_dtCloseDate);
            this.grpTask.Controls.Add(this.m_cmbCampaign);
            this.grpTask.Controls.Add(this.m_lblName);
            this.grpTask.Controls.Add(this.m_lblType);
            this.grpTask.Controls.Add(this.m_txtName);
            this.grpTask.Controls.Add(this.m_lblSaleAmount);
            this.grpTask.Controls.Add(this.m_txtComments);
            this.grpTask.Controls.Add(this.lblEndDate);
            this.grpTask.Controls.Add(this.m_lblCampaign);
            this.grpTask.Controls.Add(this.m_lblComments);
            this.grpTask.Controls.Add(this.m_spnSalesAmnt);
            this.grpTask.Controls.Add(this.m_lblCloseDate);
            this.grpTask.Controls.Add(this.m_lblStage);
            this.grpTask.Controls.Add(this.m_cmbReminder);
            this.grpTask.Controls.Add(this.m_chkReminder);
            this.grpTask.Controls.Add(this.m_rdgOppLead);
            this.grpTask.Controls.Add(this.m_cmbType);
            this.grpTask.Controls.Add(this.m_cmbStage);
            this.grpTask.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpTask.Location = new System.Drawing.Point(0, 0);
            this.grpTask.Name = "grpTask";
            this.grpTask.Size = new System.Drawing.Size(783, 357);
            this.grpTask.TabIndex = 24;
            this.grpTask.Text = "Opportunity";
            // 
            // m_lstAssignedTo
            // 
            this.m_lstAssignedTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lstAssignedTo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.m_lstAssignedTo.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
            this.m_lstAssignedTo.Location = new System.Drawing.Point(537, 160);
            this.m_lstAssignedTo.Name = "m_lstAssignedTo";
            this.m_lstAssignedTo.Size = new System.Drawing.Size(221, 63);
            this.m_lstAssignedTo.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.m_lstAssignedTo.TabIndex = 63;
            // 
            // m_cmdAssignTo
            // 
            this.m_cmdAssignTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdAssignTo.Location = new System.Drawing.Point(457, 163);
            this.m_cmdAssignTo.Name = "m_cmdAssignTo";
            this.m_cmdAssignTo.Size = new System.Drawing.Size(75, 23);
            this.m_cmdAssignTo.TabIndex = 62;
            this.m_cmdAssignTo.Text = "Assign To...";
            // 
            // m_lblProbability
            // 
            this.m_lblProbability.AutoSize = true;
            this.m_lblProbability.Location = new System.Drawing.Point(17, 290);
            this.m_lblProbability.Margin = new System.Windows.Forms.Padding(20, 0, 20, 20);
            this.m_lblProbability.Name = "m_lblProbability";
            this.m_lblProbability.Size = new System.Drawing.Size(75, 13);
            this.m_lblProbability.TabIndex = 60;
            this.m_lblProbability.Text = "% Probability:";
            this.m_lblProbability.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_spnProbability
            // 
            this.m_spnProbability.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_spnProbability.Location = new System.Drawing.Point(104, 287);
            this.m_spnProbability.Name = "m_spnProbability";
            this.m_spnProbability.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_spnProbability.Properties.Increment = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.m_spnProbability.Properties.IsFloatValue = false;
            this.m_spnProbability.Properties.Mask.EditMask = "N00";
            this.m_spnProbability.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_spnProbability.Size = new System.Drawing.Size(214, 20);
            this.m_spnProbability.TabIndex = 61;
            // 
            // m_txtInvoiceNumber
            // 
            this.m_txtInvoiceNumber.Location = new System.Drawing.Point(104, 252);
            this.m_txtInvoiceNumber.Margin = new System.Windows.Forms.Padding(20);
            this.m_txtInvoiceNumber.Name = "m_txtInvoiceNumber";
            this.m_txtInvoiceNumber.Size = new System.Drawing.Size(214, 20);
            this.m_txtInvoiceNumber.TabIndex = 59;
            // 
            // m_cmbCurrency
            // 
            this.m_cmbCurrency.Location = new System.Drawing.Point(247, 217);
            this.m_cmbCurrency.Name = "m_cmbCurrency";
            this.m_cmbCurrency.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cmbCurrency.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.m_cmbCurrency.Size = new System.Drawing.Size(71, 20);
            this.m_cmbCurrency.TabIndex = 58;
            // 
            // m_lblCreatorName
            // 
            this.m_lblCreatorName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblCreatorName.AutoSize = true;
            this.m_lblCreatorName.Location = new System.Drawing.Point(535, 42);
            this.m_lblCreatorName.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblCreatorName.Name = "m_lblCreatorName";
            this.m_lblCreatorName.Size = new System.Drawing.Size(10, 13);
            this.m_lblCreatorName.TabIndex = 56;
            this.m_lblCreatorName.Text = " ";
            this.m_lblCreatorName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblCreatedBy
            // 
            this.m_lblCreatedBy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblCreatedBy.AutoSize = true;
            this.m_lblCreatedBy.Location = new System.Drawing.Point(454, 42);
            this.m_lblCreatedBy.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblCreatedBy.Name = "m_lblCreatedBy";
            this.m_lblCreatedBy.Size = new System.Drawing.Size(65, 13);
            this.m_lblCreatedBy.TabIndex = 55;
            this.m_lblCreatedBy.Text = "Created By:";
            this.m_lblCreatedBy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cmbReminderType
            // 
            this.m_cmbReminderType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmbReminderType.Enabled = false;
            this.m_cmbReminderType.Location = new System.Drawing.Point(687, 322);
            this.m_cmbReminderType.Name = "m_cmbReminderType";
            this.m_cmbReminderType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cmbReminderType.Properties.Items.AddRange(new object[] {
            "Pop-up",
            "Email"});
            this.m_cmbReminderType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.m_cmbReminderType.Size = new System.Drawing.Size(71, 20);
            this.m_cmbReminderType.TabIndex = 54;
            // 
            // m_lblLinkedTo
            // 
            this.m_lblLinkedTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblLinkedTo.AutoSize = true;
            this.m_lblLinkedTo.Location = new System.Drawing.Point(454, 79);
            this.m_lblLinkedTo.Margin = new System.Windows.Forms.Padding(20, 0, 20, 20);
            this.m_lblLinkedTo.Name = "m_lblLinkedTo";
            this.m_lblLinkedTo.Size = new System.Drawing.Size(56, 13);
            this.m_lblLinkedTo.TabIndex = 52;
            this.m_lblLinkedTo.Text = "Linked To:";
            this.m_lblLinkedTo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lstLinkedTo
            // 
            this.m_lstLinkedTo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lstLinkedTo.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.m_lstLinkedTo.HotTrackSelectMode = DevExpress.XtraEditors.HotTrackSelectMode.SelectItemOnHotTrackEx;
            this.m_lstLinkedTo.Location = new System.Drawing.Point(537, 78);
            this.m_lstLinkedTo.Name = "m_lstLinkedTo";
            this.m_lstLinkedTo.Size = new System.Drawing.Size(221, 63);
            this.m_lstLinkedTo.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.m_lstLinkedTo.TabIndex = 51;
            // 
            // m_dtCloseDate
            // 
            this.m_dtCloseDate.EditValue = null;
            this.m_dtCloseDate.Location = new System.Drawing.Point(104, 322);
            this.m_dtCloseDate.Name = "m_dtCloseDate";
            this.m_dtCloseDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_dtCloseDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_dtCloseDate.Size = new System.Drawing.Size(214, 20);
            this.m_dtCloseDate.TabIndex = 23;
            // 
            // m_cmbCampaign
            // 
            this.m_cmbCampaign.Location = new System.Drawing.Point(104, 182);
            this.m_cmbCampaign.Name = "m_cmbCampaign";
            this.m_cmbCampaign.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cmbCampaign.Size = new System.Drawing.Size(214, 20);
            this.m_cmbCampaign.TabIndex = 22;
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.Location = new System.Drawing.Point(17, 42);
            this.m_lblName.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(38, 13);
            this.m_lblName.TabIndex = 0;
            this.m_lblName.Text = "Name:";
            this.m_lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblType
            // 
            this.m_lblType.AutoSize = true;
            this.m_lblType.Location = new System.Drawing.Point(17, 115);
            this.m_lblType.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblType.Name = "m_lblType";
            this.m_lblType.Size = new System.Drawing.Size(31, 13);
            this.m_lblType.TabIndex = 8;
            this.m_lblType.Text = "Type";
            this.m_lblType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtName
            // 
            this.m_txtName.Location = new System.Drawing.Point(104, 39);
            this.m_txtName.Margin = new System.Windows.Forms.Padding(20);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Size = new System.Drawing.Size(214, 20);
            this.m_txtName.TabIndex = 1;
            // 
            // m_lblSaleAmount
            // 
            this.m_lblSaleAmount.AutoSize = true;
            this.m_lblSaleAmount.Location = new System.Drawing.Point(17, 220);
            this.m_lblSaleAmount.Margin = new System.Windows.Forms.Padding(20, 0, 20, 20);
            this.m_lblSaleAmount.Name = "m_lblSaleAmount";
            this.m_lblSaleAmount.Size = new System.Drawing.Size(76, 13);
            this.m_lblSaleAmount.TabIndex = 9;
            this.m_lblSaleAmount.Text = "Sales Amount:";
            this.m_lblSaleAmount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtComments
            // 
            this.m_txtComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtComments.Location = new System.Drawing.Point(537, 242);
            this.m_txtComments.Name = "m_txtComments";
            this.m_txtComments.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.m_txtComments.Size = new System.Drawing.Size(222, 63);
            this.m_txtComments.TabIndex = 17;
            // 
            // lblEndDate
            // 
            this.lblEndDate.AutoSize = true;
            this.lblEndDate.Location = new System.Drawing.Point(17, 255);
            this.lblEndDate.Margin = new System.Windows.Forms.Padding(20);
            this.lblEndDate.Name = "lblEndDate";
            this.lblEndDate.Size = new System.Drawing.Size(57, 13);
            this.lblEndDate.TabIndex = 4;
            this.lblEndDate.Text = "Invoice #:";
            this.lblEndDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblCampaign
            // 
            this.m_lblCampaign.AutoSize = true;
            this.m_lblCampaign.Location = new System.Drawing.Point(17, 185);
            this.m_lblCampaign.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblCampaign.Name = "m_lblCampaign";
            this.m_lblCampaign.Size = new System.Drawing.Size(58, 13);
            this.m_lblCampaign.TabIndex = 6;
            this.m_lblCampaign.Text = "Campaign:";
            this.m_lblCampaign.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblComments
            // 
            this.m_lblComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblComments.AutoSize = true;
            this.m_lblComments.Location = new System.Drawing.Point(454, 244);
            this.m_lblComments.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblComments.Name = "m_lblComments";
            this.m_lblComments.Size = new System.Drawing.Size(61, 13);
            this.m_lblComments.TabIndex = 16;
            this.m_lblComments.Text = "Comments:";
            this.m_lblComments.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_spnSalesAmnt
            // 
            this.m_spnSalesAmnt.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.m_spnSalesAmnt.Location = new System.Drawing.Point(104, 217);
            this.m_spnSalesAmnt.Name = "m_spnSalesAmnt";
            this.m_spnSalesAmnt.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_spnSalesAmnt.Size = new System.Drawing.Size(136, 20);
            this.m_spnSalesAmnt.TabIndex = 13;
            // 
            // m_lblCloseDate
            // 
            this.m_lblCloseDate.AutoSize = true;
            this.m_lblCloseDate.Location = new System.Drawing.Point(17, 325);
            this.m_lblCloseDate.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblCloseDate.Name = "m_lblCloseDate";
            this.m_lblCloseDate.Size = new System.Drawing.Size(63, 13);
            this.m_lblCloseDate.TabIndex = 2;
            this.m_lblCloseDate.Text = "Close Date:";
            this.m_lblCloseDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblStage
            // 
            this.m_lblStage.AutoSize = true;
            this.m_lblStage.Location = new System.Drawing.Point(17, 150);
            this.m_lblStage.Margin = new System.Windows.Forms.Padding(20, 0, 20, 20);
            this.m_lblStage.Name = "m_lblStage";
            this.m_lblStage.Size = new System.Drawing.Size(39, 13);
            this.m_lblStage.TabIndex = 7;
            this.m_lblStage.Text = "Stage:";
            this.m_lblStage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cmbReminder
            // 
            this.m_cmbReminder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmbReminder.Enabled = false;
            this.m_cmbReminder.Location = new System.Drawing.Point(537, 322);
            this.m_cmbReminder.Name = "m_cmbReminder";
            this.m_cmbReminder.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cmbReminder.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.m_cmbReminder.Size = new System.Drawing.Size(143, 20);
            this.m_cmbReminder.TabIndex = 15;
            // 
            // m_chkReminder
            // 
            this.m_chkReminder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_chkReminder.Location = new System.Drawing.Point(455, 323);
            this.m_chkReminder.Margin = new System.Windows.Forms.Padding(20);
            this.m_chkReminder.Name = "m_chkReminder";
            this.m_chkReminder.Properties.Caption = "Reminder:";
            this.m_chkReminder.Size = new System.Drawing.Size(87, 19);
            this.m_chkReminder.TabIndex = 14;
            // 
            // m_rdgOppLead
            // 
            this.m_rdgOppLead.EditValue = 0;
            this.m_rdgOppLead.Location = new System.Drawing.Point(104, 75);
            this.m_rdgOppLead.Name = "m_rdgOppLead";
            this.m_rdgOppLead.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_rdgOppLead.Properties.Appearance.Options.UseBackColor = true;
            this.m_rdgOppLead.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_rdgOppLead.Properties.Items.AddRange(new DevExpress.XtraEditors.Controls.RadioGroupItem[] {
            new DevExpress.XtraEditors.Controls.RadioGroupItem(0, "Opportunity"),
            new DevExpress.XtraEditors.Controls.RadioGroupItem(1, "Lead")});
            this.m_rdgOppLead.Size = new System.Drawing.Size(296, 31);
            this.m_rdgOppLead.TabIndex = 57;
            // 
            // m_cmbType
            // 
            this.m_cmbType.Location = new System.Drawing.Point(104, 112);
            this.m_cmbType.Name = "m_cmbType";
            this.m_cmbType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cmbType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.m_cmbType.Size = new System.Drawing.Size(214, 20);
            this.m_cmbType.TabIndex = 20;
            // 
            // m_cmbStage
            // 
            this.m_cmbStage.Location = new System.Drawing.Point(104, 147);
            this.m_cmbStage.Name = "m_cmbStage";
            this.m_cmbStage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_cmbStage.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.m_cmbStage.Size = new System.Drawing.Size(214, 20);
            this.m_cmbStage.TabIndex = 21;
            // 
            // grpAssignment
            // 
            this.grpAssignment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpAssignment.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.grpAssignment.Controls.Add(this.m_grdQuotes);
            this.grpAssignment.Controls.Add(this.m_cmdDeleteQuote);
            this.grpAssignment.Controls.Add(this.m_cmdEmailQuote);
            this.grpAssignment.Controls.Add(this.m_cmdEditQuote);
            this.grpAssignment.Controls.Add(this.m_cmdNewQuote);
            this.grpAssignment.Location = new System.Drawing.Point(0, 364);
            this.grpAssignment.Name = "grpAssignment";
            this.grpAssignment.Size = new System.Drawing.Size(783, 176);
            this.grpAssignment.TabIndex = 23;
            this.grpAssignment.Text = "Quotes";
            // 
            // m_grdQuotes
            // 
            this.m_grdQuotes.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_grdQuotes.Location = new System.Drawing.Point(20, 38);
            this.m_grdQuotes.MainView = this.m_gvwQuotes;
            this.m_grdQuotes.Name = "m_grdQuotes";
            this.m_grdQuotes.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.rcolExpiryDate});
            this.m_grdQuotes.Size = new System.Drawing.Size(657, 117);
            this.m_grdQuotes.TabIndex = 27;
            this.m_grdQuotes.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gvwQuotes});
            // 
            // m_gvwQuotes
            // 
            this.m_gvwQuotes.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_colName,
            this.m_colExpiryDate,
            this.m_colModifiedBy,
            this.m_colId});
            this.m_gvwQuotes.GridControl = this.m_grdQuotes;
            this.m_gvwQuotes.Name = "m_gvwQuotes";
            this.m_gvwQuotes.OptionsDetail.AllowZoomDetail = false;
            this.m_gvwQuotes.OptionsDetail.AutoZoomDetail = true;
            this.m_gvwQuotes.OptionsDetail.EnableMasterViewMode = false;
            this.m_gvwQuotes.OptionsDetail.ShowDetailTabs = false;
            this.m_gvwQuotes.OptionsDetail.SmartDetailExpand = false;
            this.m_gvwQuotes.OptionsFilter.AllowColumnMRUFilterList = false;
            this.m_gvwQuotes.OptionsFilter.AllowFilterEditor = false;
            this.m_gvwQuotes.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.m_gvwQuotes.OptionsFilter.AllowMRUFilterList = false;
            this.m_gvwQuotes.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.m_gvwQuotes.OptionsFind.AllowFindPanel = false;
            this.m_gvwQuotes.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.m_gvwQuotes.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.m_gvwQuotes.OptionsView.ShowGroupPanel = false;
            this.m_gvwQuotes.OptionsView.ShowIndicator = false;
            // 
            // m_colName
            // 
            this.m_colName.Caption = "Name";
            this.m_colName.FieldName = "QuoteName";
            this.m_colName.Name = "m_colName";
            this.m_colName.OptionsColumn.AllowEdit = false;
            this.m_colName.OptionsColumn.AllowFocus = false;
            this.m_colName.OptionsColumn.AllowMove = false;
            this.m_colName.OptionsColumn.ReadOnly = true;
            this.m_colName.Visible = true;
            this.m_colName.VisibleIndex = 0;
            // 
            // m_colExpiryDate
            // 
            this.m_colExpiryDate.Caption = "Expiry Date";
            this.m_colExpiryDate.ColumnEdit = this.rcolExpiryDate;
            this.m_colExpiryDate.FieldName = "ExpiryDate";
            this.m_colExpiryDate.Name = "m_colExpiryDate";
            this.m_colExpiryDate.OptionsColumn.AllowEdit = false;
            this.m_colExpiryDate.OptionsColumn.AllowFocus = false;
            this.m_colExpiryDate.OptionsColumn.AllowMove = false;
            this.m_colExpiryDate.OptionsColumn.ReadOnly = true;
            this.m_colExpiryDate.Visible = true;
            this.m_colExpiryDate.VisibleIndex = 1;
            // 
            // rcolExpiryDate
            // 
            this.rcolExpiryDate.AutoHeight = false;
            this.rcolExpiryDate.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcolExpiryDate.Name = "rcolExpiryDate";
            this.rcolExpiryDate.NullDate = new System.DateTime(1753, 1, 1, 14, 6, 28, 0);
            this.rcolExpiryDate.NullText = " ";
            this.rcolExpiryDate.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // m_colModifiedBy
            // 
            this.m_colModifiedBy.Caption = "Modified By";
            this.m_colModifiedBy.FieldName = "Modified";
            this.m_colModifiedBy.Name = "m_colModifiedBy";
            this.m_colModifiedBy.OptionsColumn.AllowEdit = false;
            this.m_colModifiedBy.OptionsColumn.AllowFocus = false;
            this.m_colModifiedBy.OptionsColumn.AllowMove = false;
            this.m_colModifiedBy.OptionsColumn.ReadOnly = true;
            this.m_colModifiedBy.Visible = true;
            this.m_colModifiedBy.VisibleIndex = 2;
            // 
            // m_colId
            // 
            this.m_colId.Caption = "Id";
            this.m_colId.FieldName = "Id";
            this.m_colId.Name = "m_colId";
            // 
            // m_cmdDeleteQuote
            // 
            this.m_cmdDeleteQuote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdDeleteQuote.Location = new System.Drawing.Point(683, 125);
            this.m_cmdDeleteQuote.Name = "m_cmdDeleteQuote";
            this.m_cmdDeleteQuote.Size = new System.Drawing.Size(75, 23);
            this.m_cmdDeleteQuote.TabIndex = 26;
            this.m_cmdDeleteQuote.Text = "Remove";
            // 
            // m_cmdEmailQuote
            // 
            this.m_cmdEmailQuote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdEmailQuote.Location = new System.Drawing.Point(683, 96);
            this.m_cmdEmailQuote.Name = "m_cmdEmailQuote";
            this.m_cmdEmailQuote.Size = new System.Drawing.Size(75, 23);
            this.m_cmdEmailQuote.TabIndex = 25;
            this.m_cmdEmailQuote.Text = "Email...";
            // 
            // m_cmdEditQuote
            // 
            this.m_cmdEditQuote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdEditQuote.Location = new System.Drawing.Point(683, 67);
            this.m_cmdEditQuote.Name = "m_cmdEditQuote";
            this.m_cmdEditQuote.Size = new System.Drawing.Size(75, 23);
            this.m_cmdEditQuote.TabIndex = 24;
            this.m_cmdEditQuote.Text = "Edit";
            // 
            // m_cmdNewQuote
            // 
            this.m_cmdNewQuote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdNewQuote.Location = new System.Drawing.Point(683, 38);
            this.m_cmdNewQuote.Name = "m_cmdNewQuote";
            this.m_cmdNewQuote.Size = new System.Drawing.Size(75, 23);
            this.m_cmdNewQuote.TabIndex = 23;
            this.m_cmdNewQuote.Text = "New";
            // 
            // m_cmdApply
            // 
            this.m_cmdApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdApply.Location = new System.Drawing.Point(696, 722);
            this.m_cmdApply.Name = "m_cmdApply";
            this.m_cmdApply.Size = new System.Drawing.Size(75, 23);
            this.m_cmdApply.TabIndex = 29;
            this.m_cmdApply.Text = "Apply";
            // 
            // m_cmdCancel
            // 
            this.m_cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdCancel.Location = new System.Drawing.Point(612, 722);
            this.m_cmdCancel.Name = "m_cmdCancel";
            this.m_cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.m_cmdCancel.TabIndex = 28;
            this.m_cmdCancel.Text = "Cancel";
            // 
            // m_cmdOK
            // 
            this.m_cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdOK.Location = new System.Drawing.Point(531, 722);
            this.m_cmdOK.Name = "m_cmdOK";
            this.m_cmdOK.Size = new System.Drawing.Size(75, 23);
            this.m_cmdOK.TabIndex = 27;
            this.m_cmdOK.Text = "OK";
            // 
            // rcolName
            // 
            this.rcolName.AutoHeight = false;
            this.rcolName.MaxLength = 250;
            this.rcolName.Name = "rcolName";
            // 
            // rcolIcon
            // 
            this.rcolIcon.AutoHeight = false;
            this.rcolIcon.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.rcolIcon.Name = "rcolIcon";
            // 
            // m_repIsDefaultType
            // 
            this.m_repIsDefaultType.AutoHeight = false;
            this.m_repIsDefaultType.Name = "m_repIsDefaultType";
            // 
            // rcolCompleted
            // 
            this.rcolCompleted.AutoHeight = false;
            this.rcolCompleted.Name = "rcolCompleted";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.MaxLength = 250;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // repositoryItemImageComboBox1
            // 
            this.repositoryItemImageComboBox1.AutoHeight = false;
            this.repositoryItemImageComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox1.Name = "repositoryItemImageComboBox1";
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // repositoryItemCheckEdit2
            // 
            this.repositoryItemCheckEdit2.AutoHeight = false;
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            // 
            // m_grpLinkedItems
            // 
            this.m_grpLinkedItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_grpLinkedItems.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_grpLinkedItems.Controls.Add(this.m_ctrlItemSelector);
            this.m_grpLinkedItems.Controls.Add(this.m_grdItems);
            this.m_grpLinkedItems.Controls.Add(this.m_cmdRemoveItem);
            this.m_grpLinkedItems.Controls.Add(this.m_cmdEditItem);
            this.m_grpLinkedItems.Location = new System.Drawing.Point(0, 546);
            this.m_grpLinkedItems.Name = "m_grpLinkedItems";
            this.m_grpLinkedItems.Size = new System.Drawing.Size(783, 165);
            this.m_grpLinkedItems.TabIndex = 30;
            this.m_grpLinkedItems.Text = "Linked Items";
            // 
            // m_ctrlItemSelector
            // 
            this.m_ctrlItemSelector.Location = new System.Drawing.Point(683, 36);
            this.m_ctrlItemSelector.Name = "m_ctrlItemSelector";
            this.m_ctrlItemSelector.Size = new System.Drawing.Size(75, 23);
            this.m_ctrlItemSelector.TabIndex = 62;
            // 
            // m_grdItems
            // 
            this.m_grdItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_grdItems.Location = new System.Drawing.Point(20, 36);
            this.m_grdItems.MainView = this.m_gvwItems;
            this.m_grdItems.Name = "m_grdItems";
            this.m_grdItems.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEdit1,
            this.repositoryItemImageComboBox2,
            this.m_repImageType,
            this.m_repPictureEdit});
            this.m_grdItems.Size = new System.Drawing.Size(657, 115);
            this.m_grdItems.TabIndex = 61;
            this.m_grdItems.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gvwItems});
            // 
            // m_gvwItems
            // 
            this.m_gvwItems.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_colType,
            this.m_colSubject,
            this.m_colModifiedDate,
            this.gridColumn3});
            this.m_gvwItems.GridControl = this.m_grdItems;
            this.m_gvwItems.Name = "m_gvwItems";
            this.m_gvwItems.OptionsDetail.AllowZoomDetail = false;
            this.m_gvwItems.OptionsDetail.AutoZoomDetail = true;
            this.m_gvwItems.OptionsDetail.EnableMasterViewMode = false;
            this.m_gvwItems.OptionsDetail.ShowDetailTabs = false;
            this.m_gvwItems.OptionsDetail.SmartDetailExpand = false;
            this.m_gvwItems.OptionsFilter.AllowColumnMRUFilterList = false;
            this.m_gvwItems.OptionsFilter.AllowFilterEditor = false;
            this.m_gvwItems.OptionsFilter.AllowFilterIncrementalSearch = false;
            this.m_gvwItems.OptionsFilter.AllowMRUFilterList = false;
            this.m_gvwItems.OptionsFilter.AllowMultiSelectInCheckedFilterPopup = false;
            this.m_gvwItems.OptionsFind.AllowFindPanel = false;
            this.m_gvwItems.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.m_gvwItems.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.m_gvwItems.OptionsView.ShowGroupPanel = false;
            this.m_gvwItems.OptionsView.ShowIndicator = false;
            // 
            // m_colType
            // 
            this.m_colType.Caption = "Type";
            this.m_colType.ColumnEdit = this.m_repPictureEdit;
            this.m_colType.FieldName = "Type";
            this.m_colType.Name = "m_colType";
            this.m_colType.OptionsColumn.AllowEdit = false;
            this.m_colType.OptionsColumn.AllowFocus = false;
            this.m_colType.OptionsColumn.AllowMove = false;
            this.m_colType.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.m_colType.OptionsColumn.FixedWidth = true;
            this.m_colType.OptionsColumn.ReadOnly = true;
            this.m_colType.OptionsColumn.TabStop = false;
            this.m_colType.Visible = true;
            this.m_colType.VisibleIndex = 0;
            this.m_colType.Width = 35;
            // 
            // m_repPictureEdit
            // 
            this.m_repPictureEdit.Name = "m_repPictureEdit";
            // 
            // m_colSubject
            // 
            this.m_colSubject.Caption = "Subject";
            this.m_colSubject.FieldName = "Subject";
            this.m_colSubject.Name = "m_colSubject";
            this.m_colSubject.OptionsColumn.AllowEdit = false;
            this.m_colSubject.OptionsColumn.AllowFocus = false;
            this.m_colSubject.OptionsColumn.AllowMove = false;
            this.m_colSubject.OptionsColumn.ReadOnly = true;
            this.m_colSubject.Visible = true;
            this.m_colSubject.VisibleIndex = 1;
            // 
            // m_colModifiedDate
            // 
            this.m_colModifiedDate.Caption = "Modified Date";
            this.m_colModifiedDate.ColumnEdit = this.repositoryItemDateEdit1;
            this.m_colModifiedDate.FieldName = "Date";
            this.m_colModifiedDate.Name = "m_colModifiedDate";
            this.m_colModifiedDate.OptionsColumn.AllowEdit = false;
            this.m_colModifiedDate.OptionsColumn.AllowFocus = false;
            this.m_colModifiedDate.OptionsColumn.AllowMove = false;
            this.m_colModifiedDate.OptionsColumn.FixedWidth = true;
            this.m_colModifiedDate.OptionsColumn.ReadOnly = true;
            this.m_colModifiedDate.Visible = true;
            this.m_colModifiedDate.VisibleIndex = 2;
            this.m_colModifiedDate.Width = 90;
            // 
            // repositoryItemDateEdit1
            // 
            this.repositoryItemDateEdit1.AutoHeight = false;
            this.repositoryItemDateEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemDateEdit1.Name = "repositoryItemDateEdit1";
            this.repositoryItemDateEdit1.NullDate = new System.DateTime(1753, 1, 1, 14, 6, 28, 0);
            this.repositoryItemDateEdit1.NullText = " ";
            this.repositoryItemDateEdit1.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Id";
            this.gridColumn3.FieldName = "Id";
            this.gridColumn3.Name = "gridColumn3";
            // 
            // repositoryItemImageComboBox2
            // 
            this.repositoryItemImageComboBox2.AutoHeight = false;
            this.repositoryItemImageComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemImageComboBox2.Name = "repositoryItemImageComboBox2";
            // 
            // m_repImageType
            // 
            this.m_repImageType.AutoHeight = false;
            this.m_repImageType.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_repImageType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_repImageType.Name = "m_repImageType";
            // 
            // m_cmdRemoveItem
            // 
            this.m_cmdRemoveItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdRemoveItem.Location = new System.Drawing.Point(683, 94);
            this.m_cmdRemoveItem.Name = "m_cmdRemoveItem";
            this.m_cmdRemoveItem.Size = new System.Drawing.Size(75, 23);
            this.m_cmdRemoveItem.TabIndex = 26;
            this.m_cmdRemoveItem.Text = "Remove";
            // 
            // m_cmdEditItem
            // 
            this.m_cmdEditItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdEditItem.Location = new System.Drawing.Point(683, 65);
            this.m_cmdEditItem.Name = "m_cmdEditItem";
            this.m_cmdEditItem.Size = new System.Drawing.Size(75, 23);
            this.m_cmdEditItem.TabIndex = 24;
            this.m_cmdEditItem.Text = "Edit";
            // 
            // FrmOpportunityViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(783, 757);
            this.Controls.Add(this.m_grpLinkedItems);
            this.Controls.Add(this.m_cmdApply);
            this.Controls.Add(this.m_cmdCancel);
            this.Controls.Add(this.m_cmdOK);
            this.Controls.Add(this.grpTask);
            this.Controls.Add(this.grpAssignment);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmOpportunityViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Opportunity";
            ((System.ComponentModel.ISupportInitialize)(this.grpTask)).EndInit();
            this.grpTask.ResumeLayout(false);
            this.grpTask.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_lstAssignedTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_spnProbability.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtInvoiceNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbCurrency.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbReminderType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_lstLinkedTo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dtCloseDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dtCloseDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbCampaign.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_spnSalesAmnt.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbReminder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_chkReminder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_rdgOppLead.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_cmbStage.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpAssignment)).EndInit();
            this.grpAssignment.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_grdQuotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gvwQuotes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcolExpiryDate.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcolExpiryDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcolName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcolIcon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repIsDefaultType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rcolCompleted)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_grpLinkedItems)).EndInit();
            this.m_grpLinkedItems.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_grdItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gvwItems)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repImageType)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.GroupControl grpTask;
        private DevExpress.XtraEditors.ComboBoxEdit m_cmbReminderType;
        private System.Windows.Forms.Label m_lblLinkedTo;
        private DevExpress.XtraEditors.ImageListBoxControl m_lstLinkedTo;
        private DevExpress.XtraEditors.DateEdit m_dtCloseDate;
        private DevExpress.XtraEditors.ImageComboBoxEdit m_cmbCampaign;
        private System.Windows.Forms.Label m_lblName;
        private System.Windows.Forms.Label m_lblType;
        private DevExpress.XtraEditors.TextEdit m_txtName;
        private System.Windows.Forms.Label m_lblSaleAmount;
        private DevExpress.XtraEditors.MemoEdit m_txtComments;
        private System.Windows.Forms.Label lblEndDate;
        private System.Windows.Forms.Label m_lblCampaign;
        private System.Windows.Forms.Label m_lblComments;
        private DevExpress.XtraEditors.SpinEdit m_spnSalesAmnt;
        private System.Windows.Forms.Label m_lblCloseDate;
        private System.Windows.Forms.Label m_lblStage;
        private DevExpress.XtraEditors.ComboBoxEdit m_cmbReminder;
        private DevExpress.XtraEditors.CheckEdit m_chkReminder;
        private DevExpress.XtraEditors.GroupControl grpAssignment;
        private DevExpress.XtraEditors.SimpleButton m_cmdNewQuote;
        private System.Windows.Forms.Label m_lblCreatorName;
        private System.Windows.Forms.Label m_lblCreatedBy;
        private DevExpress.XtraEditors.RadioGroup m_rdgOppLead;
        private DevExpress.XtraEditors.ComboBoxEdit m_cmbCurrency;
        private DevExpress.XtraEditors.ImageListBoxControl m_lstAssignedTo;
        private DevExpress.XtraEditors.SimpleButton m_cmdAssignTo;
        private System.Windows.Forms.Label m_lblProbability;
        private DevExpress.XtraEditors.SpinEdit m_spnProbability;
        private DevExpress.XtraEditors.TextEdit m_txtInvoiceNumber;
        private DevExpress.XtraEditors.SimpleButton m_cmdDeleteQuote;
        private DevExpress.XtraEditors.SimpleButton m_cmdEmailQuote;
        private DevExpress.XtraEditors.SimpleButton m_cmdEditQuote;
        private DevExpress.XtraEditors.SimpleButton m_cmdApply;
        private DevExpress.XtraEditors.SimpleButton m_cmdCancel;
        private DevExpress.XtraEditors.SimpleButton m_cmdOK;
        private DevExpress.XtraEditors.ComboBoxEdit m_cmbType;
        private DevExpress.XtraEditors.ComboBoxEdit m_cmbStage;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit rcolName;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox rcolIcon;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit m_repIsDefaultType;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit rcolCompleted;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraGrid.GridControl m_grdQuotes;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gvwQuotes;
        private DevExpress.XtraGrid.Columns.GridColumn m_colName;
        private DevExpress.XtraGrid.Columns.GridColumn m_colExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn m_colModifiedBy;
        private DevExpress.XtraGrid.Columns.GridColumn m_colId;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit rcolExpiryDate;
        private DevExpress.XtraEditors.GroupControl m_grpLinkedItems;
        private DevExpress.XtraEditors.SimpleButton m_cmdRemoveItem;
        private DevExpress.XtraEditors.SimpleButton m_cmdEditItem;
        private DevExpress.XtraGrid.GridControl m_grdItems;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gvwItems;
        private DevExpress.XtraGrid.Columns.GridColumn m_colType;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit m_repPictureEdit;
        private DevExpress.XtraGrid.Columns.GridColumn m_colSubject;
        private DevExpress.XtraGrid.Columns.GridColumn m_colModifiedDate;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox2;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit m_repImageType;
        private ctrlItemSelector m_ctrlItemSelector;
    }
}
