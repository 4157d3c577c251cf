namespace PELDEBEX.Client.Opportunity.Editor
{
    partial class FrmQuoteViewer
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmQuoteViewer));
            this.m_lblName = new System.Windows.Forms.Label();
            this.m_txtName = new DevExpress.XtraEditors.TextEdit();
            this.m_dtExpiryDate = new DevExpress.XtraEditors.DateEdit();
            this.m_lblExpiryDate = new System.Windows.Forms.Label();
            this.m_txtComments = new DevExpress.XtraEditors.MemoEdit();
            this.m_lblComments = new System.Windows.Forms.Label();
            this.m_lblDocument = new System.Windows.Forms.Label();
            this.m_txtDocument = new DevExpress.XtraEditors.TextEdit();
            this.m_cmdEditDocument = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdRemoveDocument = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdCancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdOK = new DevExpress.XtraEditors.SimpleButton();
            this.m_cmdNewDocument = new DevExpress.XtraEditors.SimpleButton();
            this.m_openFileDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dtExpiryDate.Properties.VistaTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dtExpiryDate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtComments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDocument.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_lblName
            // 
            this.m_lblName.AutoSize = true;
            this.m_lblName.Location = new System.Drawing.Point(5, 21);
            this.m_lblName.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblName.Name = "m_lblName";
            this.m_lblName.Size = new System.Drawing.Size(38, 13);
            this.m_lblName.TabIndex = 2;
            this.m_lblName.Text = "Name:";
            this.m_lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtName
            // 
            this.m_txtName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtName.Location = new System.Drawing.Point(82, 18);
            this.m_txtName.Margin = new System.Windows.Forms.Padding(20);
            this.m_txtName.Name = "m_txtName";
            this.m_txtName.Size = new System.Drawing.Size(237, 20);
            this.m_txtName.TabIndex = 3;
            // 
            // m_dtExpiryDate
            // 
            this.m_dtExpiryDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_dtExpiryDate.EditValue = null;
            this.m_dtExpiryDate.Location = new System.Drawing.Point(82, 61);
            this.m_dtExpiryDate.Name = "m_dtExpiryDate";
            this.m_dtExpiryDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_dtExpiryDate.Properties.VistaTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_dtExpiryDate.Size = new System.Drawing.Size(237, 20);
            this.m_dtExpiryDate.TabIndex = 25;
            // 
            // m_lblExpiryDate
            // 
            this.m_lblExpiryDate.AutoSize = true;
            this.m_lblExpiryDate.Location = new System.Drawing.Point(5, 64);
            this.m_lblExpiryDate.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblExpiryDate.Name = "m_lblExpiryDate";
            this.m_lblExpiryDate.Size = new System.Drawing.Size(67, 13);
            this.m_lblExpiryDate.TabIndex = 24;
            this.m_lblExpiryDate.Text = "Expiry Date:";
            this.m_lblExpiryDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtComments
            // 
            this.m_txtComments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtComments.Location = new System.Drawing.Point(82, 177);
            this.m_txtComments.Name = "m_txtComments";
            this.m_txtComments.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.m_txtComments.Size = new System.Drawing.Size(237, 63);
            this.m_txtComments.TabIndex = 27;
            // 
            // m_lblComments
            // 
            this.m_lblComments.AutoSize = true;
            this.m_lblComments.Location = new System.Drawing.Point(5, 180);
            this.m_lblComments.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblComments.Name = "m_lblComments";
            this.m_lblComments.Size = new System.Drawing.Size(61, 13);
            this.m_lblComments.TabIndex = 26;
            this.m_lblComments.Text = "Comments:";
            this.m_lblComments.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblDocument
            // 
            this.m_lblDocument.AutoSize = true;
            this.m_lblDocument.Location = new System.Drawing.Point(5, 107);
            this.m_lblDocument.Margin = new System.Windows.Forms.Padding(20);
            this.m_lblDocument.Name = "m_lblDocument";
            this.m_lblDocument.Size = new System.Drawing.Size(59, 13);
            this.m_lblDocument.TabIndex = 28;
            this.m_lblDocument.Text = "Document:";
            this.m_lblDocument.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_txtDocument
            // 
            this.m_txtDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_txtDocument.Location = new System.Drawing.Point(82, 104);
            this.m_txtDocument.Margin = new System.Windows.Forms.Padding(20);
            this.m_txtDocument.Name = "m_txtDocument";
            this.m_txtDocument.Properties.ReadOnly = true;
            this.m_txtDocument.Size = new System.Drawing.Size(237, 20);
            this.m_txtDocument.TabIndex = 29;
            // 
            // m_cmdEditDocument
            // 
            this.m_cmdEditDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdEditDocument.Location = new System.Drawing.Point(163, 131);
            this.m_cmdEditDocument.Name = "m_cmdEditDocument";
            this.m_cmdEditDocument.Size = new System.Drawing.Size(75, 23);
            this.m_cmdEditDocument.TabIndex = 63;
            this.m_cmdEditDocument.Text = "Edit...";
            // 
            // m_cmdRemoveDocument
            // 
            this.m_cmdRemoveDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdRemoveDocument.Location = new System.Drawing.Point(244, 131);
            this.m_cmdRemoveDocument.Name = "m_cmdRemoveDocument";
            this.m_cmdRemoveDocument.Size = new System.Drawing.Size(75, 23);
            this.m_cmdRemoveDocument.TabIndex = 64;
            this.m_cmdRemoveDocument.Text = "Remove";
            // 
            // m_cmdCancel
            // 
            this.m_cmdCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_cmdCancel.Location = new System.Drawing.Point(244, 280);
            this.m_cmdCancel.Name = "m_cmdCancel";
            this.m_cmdCancel.Size = new System.Drawing.Size(75, 23);
            this.m_cmdCancel.TabIndex = 66;
            this.m_cmdCancel.Text = "Cancel";
            // 
            // m_cmdOK
            // 
            this.m_cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdOK.Location = new System.Drawing.Point(163, 280);
            this.m_cmdOK.Name = "m_cmdOK";
            this.m_cmdOK.Size = new System.Drawing.Size(75, 23);
            this.m_cmdOK.TabIndex = 65;
            this.m_cmdOK.Text = "OK";
            // 
            // m_cmdNewDocument
            // 
            this.m_cmdNewDocument.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_cmdNewDocument.Location = new System.Drawing.Point(82, 131);
            this.m_cmdNewDocument.Name = "m_cmdNewDocument";
            this.m_cmdNewDocument.Size = new System.Drawing.Size(75, 23);
            this.m_cmdNewDocument.TabIndex = 68;
            this.m_cmdNewDocument.Text = "New";
            // 
            // FrmQuoteViewer
            // 
            this.AcceptButton = this.m_cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_cmdCancel;
            this.ClientSize = new System.Drawing.Size(326, 315);
            this.Controls.Add(this.m_cmdNewDocument);
            this.Controls.Add(this.m_cmdCancel);
            this.Controls.Add(this.m_cmdOK);
            this.Controls.Add(this.m_cmdRemoveDocument);
            this.Controls.Add(this.m_cmdEditDocument);
            this.Controls.Add(this.m_txtDocument);
            this.Controls.Add(this.m_lblDocument);
            this.Controls.Add(this.m_txtComments);
            this.Controls.Add(this.m_lblComments);
            this.Controls.Add(this.m_dtExpiryDate);
            this.Controls.Add(this.m_lblExpiryDate);
            this.Controls.Add(this.m_lblName);
            this.Controls.Add(this.m_txtName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmQuoteViewer";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Quote";
            ((System.ComponentModel.ISupportInitialize)(this.m_txtName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dtExpiryDate.Properties.VistaTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dtExpiryDate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtComments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_txtDocument.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label m_lblName;
        private DevExpress.XtraEditors.TextEdit m_txtName;
        private DevExpress.XtraEditors.DateEdit m_dtExpiryDate;
        private System.Windows.Forms.Label m_lblExpiryDate;
        private DevExpress.XtraEditors.MemoEdit m_txtComments;
        private System.Windows.Forms.Label m_lblComments;
        private System.Windows.Forms.Label m_lblDocument;
        private DevExpress.XtraEditors.TextEdit m_txtDocument;
        private DevExpress.XtraEditors.SimpleButton m_cmdEditDocument;
        private DevExpress.XtraEditors.SimpleButton m_cmdRemoveDocument;
        private DevExpress.XtraEditors.SimpleButton m_cmdCancel;
        private DevExpress.XtraEditors.SimpleButton m_cmdOK;
        private DevExpress.XtraEditors.SimpleButton m_cmdNewDocument;
        private System.Windows.Forms.OpenFileDialog m_openFileDialog;
    }
}
