/*
 * Edits one quote's name, expiry date, comments and attached document in a dialog. Setting the
 * Quote property fills the controls, and any stored file is downloaded to a local path. Any edit
 * enables OK. OK checks the name, copies the control values back into that same Quote object and
 * closes with DialogResult.OK. Three fields track the document between these steps: its local
 * path, whether a file was picked here, and whether it was removed.
 */
using System;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;

using PELDEBEX.Client.Access.Proxy;

using PELDEBEX.ServerCluster.Opportunity;
using PELDEBEX.ServerCluster.Common;

using PELDEBEX.Library.FormLibrary;

using PELDEBEX.Client.Language;

namespace PELDEBEX.Client.Opportunity.Editor
{
    public partial class FrmQuoteViewer : DevExpress.XtraEditors.XtraForm
    {
        #region Private Variables

        /// <summary>
        /// SaveQuote changes this object in place, so a caller holding it sees the edits.
        /// </summary>
        private Quote m_quote;

        /// <summary>
        /// Full local path of the current document, or empty when there is none.
        /// </summary>
        private string m_tempLoc;
        private bool m_isNewFile;
        private bool m_removedFile;

        #endregion //Private Variables
        #region Constructor

        public FrmQuoteViewer()
        {
            InitializeComponent();
            InitControls();
            InitEvents();
        }

        #endregion Constructor

        #region Private methods

        #region Initializing

        /// <summary>
        /// The form starts with no document and OK disabled until something changes.
        /// </summary>
        private void InitControls()
        {
            m_isNewFile = false;
            m_tempLoc = String.Empty;
            m_removedFile = false;
            m_cmdOK.Enabled = false;
        }

        private void InitEvents()
        {
            m_cmdCancel.Click += new EventHandler(m_cmdCancel_Click);
            m_cmdOK.Click += new EventHandler(m_cmdOK_Click);
            m_cmdNewDocument.Click += new EventHandler(m_cmdNewDocument_Click);
            m_cmdEditDocument.Click += new EventHandler(m_cmdEditDocument_Click);
            m_cmdRemoveDocument.Click += new EventHandler(m_cmdRemoveDocument_Click);
           
            // Only these three editors and the document buttons count as changes that enable OK.
            m_txtName.EditValueChanged += new EventHandler(OnQuoteChanged);
            m_dtExpiryDate.EditValueChanged += new EventHandler(OnQuoteChanged);
            m_txtComments.EditValueChanged += new EventHandler(OnQuoteChanged);
        }

        #endregion //Initializing

        #region Common Functions

        private void OnQuoteChanged(object sender, EventArgs e)
        {
            OnChange();
        }

        private void OnChange()
        {
            m_cmdOK.Enabled = true;
        }

        #endregion //Common Functions

        #region Button Clicks

        /// <summary>
        /// Clearing the new-file flag as well makes SaveQuote treat this as a removal: it empties
        /// the file id, local path and document name.
        /// </summary>
        private void m_cmdRemoveDocument_Click(object sender, EventArgs e)
        {
            m_tempLoc = string.Empty;
            m_txtDocument.Text = string.Empty;
            m_removedFile = true;
            m_isNewFile = false;
            OnChange();
        }

        /// <summary>
        /// OnChange runs before the start, so OK stays enabled even when opening the file fails;
        /// any failure is swallowed.
        /// </summary>
        private void m_cmdEditDocument_Click(object sender, EventArgs e)
        {
            try
            {
                if(!String.IsNullOrEmpty(m_tempLoc))
                {
                    OnChange();
                    System.Diagnostics.Process.Start(m_tempLoc);
                }
            }
            catch
            {
            }
        }

        private void m_cmdNewDocument_Click(object sender, EventArgs e)
        {
            if (m_openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The full path is kept for opening and saving, while the box shows only the file
                // name.
                m_tempLoc = System.IO.Path.GetFullPath(m_openFileDialog.FileName);
                m_txtDocument.Text = System.IO.Path.GetFileName(m_tempLoc);
                m_isNewFile = true;
                m_removedFile = false;
                OnChange();
            }
        }

        /// <summary>
        /// On invalid data the form stays open with its edits.
        /// </summary>
        private void m_cmdOK_Click(object sender, EventArgs e)
        {
            if (IsValidData())
            {
                SaveQuote();
                DialogResult = DialogResult.OK;
                this.Close();
            }     
        }

        /// <summary>
        /// The name is the only required field; expiry date, comments and document may be empty.
        /// </summary>
        private bool IsValidData()
        {
            if (string.IsNullOrEmpty(m_txtName.Text))
            {
                PELDEBEXMessageBox.Show(LanguageService.GetString("Form.Opportunity.Viewer.FrmQuoteViewer.Validation.Message1"),
                    LanguageService.GetString("Form.Opportunity.Viewer.FrmQuoteViewer.Validation.Caption"),
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            
            return true;
        }

        private void m_cmdCancel_Click(object sender, EventArgs e)
        {
            // Nothing changed (OK disabled) closes at once; otherwise the form closes only if the
            // user answers Yes.
            if (m_cmdOK.Enabled == true && PELDEBEXMessageBox.Show(LanguageService.GetString("Form.Opportunity.Viewer.FrmQuoteViewer.Close.Message1"),
                LanguageService.GetString("Form.Opportunity.Viewer.FrmQuoteViewer.Close.Caption"),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes
                || m_cmdOK.Enabled == false)
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }
        #endregion //ButtonClicks

        #region Quote Receive/Update

        public Quote Quote
        {
            get
            {
                return m_quote;
            }
            // The controls are filled as soon as the value is set, so the value must not be null.
            set
            {
                m_quote = value;
                InitQuote();                
            }
        }

        private void InitQuote()
        {
            m_txtName.Text = m_quote.Name;
            m_txtComments.Text = m_quote.Comment;

            // A date at or below the SQL minimum stands for no expiry and leaves the date editor
            // empty. SaveQuote writes that minimum back when the editor is empty, so a missing
            // date survives a round trip.
            if (m_quote.ExpiryDate > Constants.SqlMinimumDateTime)
                m_dtExpiryDate.EditValue = m_quote.ExpiryDate;
            

            // A stored file id takes precedence and is downloaded to a local path. Otherwise a
            // local path kept from an earlier SaveQuote is reused without downloading.
            if (m_quote.BinaryFileId != Guid.Empty)
            {
                m_tempLoc = ServerProvider.Server.BinaryFileTransferImpl.DownloadFromServerToClient(m_quote.BinaryFileId);
                m_txtDocument.Text = m_quote.DocumentName;
            }
            else if (!string.IsNullOrEmpty(m_quote.TempLoc))
            {
                m_tempLoc = m_quote.TempLoc;
                m_txtDocument.Text = m_quote.DocumentName;
            }
            
            // Edit and Remove are enabled only when a document name is shown.
            m_cmdEditDocument.Enabled = !string.IsNullOrEmpty(m_txtDocument.Text);
            m_cmdRemoveDocument.Enabled = !string.IsNullOrEmpty(m_txtDocument.Text);

            // Filling the fields raises their change handlers; the quote as loaded is no change.
            m_cmdOK.Enabled = false;
        }

        private void SaveQuote()
        {
            m_quote.Name = m_txtName.Text;
            m_quote.Comment = m_txtComments.Text;

            m_quote.TempLoc = m_tempLoc;
            m_quote.DocumentName = m_txtDocument.Text;

            // A file picked here drops the old stored id, so the quote carries the new file only
            // by its local path and name.
            if (m_isNewFile)
                m_quote.BinaryFileId = Guid.Empty;

            if (m_dtExpiryDate.EditValue != null)
                m_quote.ExpiryDate = (DateTime)m_dtExpiryDate.EditValue;
            else
                m_quote.ExpiryDate = Constants.SqlMinimumDateTime;

            if (!string.IsNullOrEmpty(m_tempLoc) && !string.IsNullOrEmpty(m_txtDocument.Text))
            {
                m_quote.TempLoc = m_tempLoc;
                m_quote.DocumentName = m_txtDocument.Text;                
            }
            // This block runs last, so a removal overrides the path and name assigned above.
            if(m_removedFile)
            {
                m_quote.BinaryFileId = Guid.Empty;
                m_quote.TempLoc = string.Empty;
                m_quote.DocumentName = string.Empty;
            }
        }

        #endregion //Quote Receive/Update

        #endregion //Private methods
    }
}
