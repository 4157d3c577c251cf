/*
 * Backs a dialog that shows one opportunity, lets the user edit its fields, quotes and linked
 * items, and hands the changes to whoever handles SaveRequested. Setting Opportunity calls
 * RefreshGui, which fills the controls from the object and reloads the quote and item rows from
 * the server into DataTables bound to the two grids. Each row keeps its live Quote or ItemLink in
 * an "Item" column. The added, updated and deleted lists record what changed since the last
 * refresh. Control edits only enable Apply. OK and Apply validate, copy the control values back
 * into the opportunity, and raise SaveRequested with the opportunity by reference plus the six
 * change lists; Apply then refreshes again, which resets every list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using log4net;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Opportunity.Editor.EventArgs;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Opportunity;
using PELDEBEX.ServerCluster.License;
using Constants=PELDEBEX.ServerCluster.Common.Constants;

namespace PELDEBEX.Client.Opportunity.Editor
{   
    /// <summary>
    /// Dialog to view and edit an opportunity.
    /// </summary>
    public partial class FrmOpportunityViewer : XtraForm
    {
        /// <summary>
        /// One static logger for the class; every catch block in this form writes its exception
        /// here before showing a message.
        /// </summary>
        private static readonly ILog m_logger =LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #region Internal Stuff

        // Classes /////////////////////////////////////////////////////////////
        // An internal type to used to populate the linked to list with entities
        private class OpportunityEntityItem
        {
            /// <summary>
            /// The wrapped entity; it may be null, in which case the list box falls back to the
            /// wrapper's type name.
            /// </summary>
            public Framework.Business.IEntityItem LinkedEntity;

            public OpportunityEntityItem( Framework.Business.IEntityItem entity )
            {
                LinkedEntity = entity;
            }

            /// <summary>
            /// The image list box shows an item's text through ToString, so returning the entity
            /// name here is what makes each linked entity readable in m_lstLinkedTo.
            /// </summary>
            public override string ToString()
            {
                if ( LinkedEntity != null )
                    return LinkedEntity.Name;

                // object.ToString returns the full type name, so a null entity shows as the name
                // of this class rather than an empty line.
                return base.ToString();
            }
        }
       
        #endregion
        
        #region Var

        /// <summary>
        /// For accessing all my components...
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The opportunity being edited.
        /// </summary>
        private OpportunityLong m_opportunity;

        /// <summary>
        /// All of the entities that this opportunity is being created from.
        /// </summary>
        IList<EntityBase> m_entities = null;

        // Quote details
        private List<Quote> m_addedQuotes;
        /// <summary>
        /// Quotes edited in this session that were loaded from the server; a quote still in
        /// m_addedQuotes is never also put here, so SaveRequested does not see one quote twice.
        /// </summary>
        private List<Quote> m_updatedQuotes;
        /// <summary>
        /// Quotes removed by the user that already had an Id; a quote with an empty Id is only
        /// dropped from the tracking lists and never reaches this one.
        /// </summary>
        private List<Quote> m_deletedQuotes;
        /// <summary>
        /// Backs m_grdQuotes; its columns are, in order, Id, QuoteName, ExpiryDate, Modified and
        /// Item, and code that adds rows by position relies on that order.
        /// </summary>
        private DataTable m_quotesData;
        /// <summary>
        /// Loaded quotes keyed by Id; delete removes entries from it, but it is rebuilt from the
        /// server on every RefreshGui.
        /// </summary>
        private Dictionary<Guid, Quote> m_quotes;

        // Item details
        private List<ItemLink> m_addedItems;
        /// <summary>
        /// Item links that count as updated for SaveRequested; items still in m_addedItems are not
        /// looked for here first on removal.
        /// </summary>
        private List<ItemLink> m_updatedItems;
        private List<ItemLink> m_deletedItems;
        /// <summary>
        /// Backs m_grdItems with columns Id, Subject, Date, Type and Item; the Type column holds an
        /// Image, which is why the grid needs a custom sort for it.
        /// </summary>
        private DataTable m_itemsData;
        /// <summary>
        /// Loaded links keyed by Id; the email path in the Load handler also creates a fresh one
        /// holding just the new email link.
        /// </summary>
        private Dictionary<Guid, ItemLink> m_items;

        #region Item Created Events

        /// <summary>
        /// Signature used to marshal an item-created call onto the UI thread through
        /// Control.Invoke.
        /// </summary>
        private delegate void ItemCreatedDelegate(ItemLink item);

        /// <summary>
        /// Holds the last delegate built by OnItemCreated; it is kept only for the Invoke call.
        /// </summary>
        private ItemCreatedDelegate m_onItemCreated = null;
        #endregion

        #endregion

        #region Constructors
        /// <summary>
        /// Default constructor.
        /// </summary>
        public FrmOpportunityViewer()
        {
            // Sets up all the controls
            InitializeComponent();

            // Initialise the lists
            m_addedQuotes = new List<Quote>();
            // The change lists are created here so that handlers work even if no opportunity is
            // ever set; RefreshGui replaces them whenever an opportunity is loaded.
            m_updatedQuotes = new List<Quote>();
            m_deletedQuotes = new List<Quote>();
            m_addedItems = new List<ItemLink>();
            m_updatedItems = new List<ItemLink>();
            m_deletedItems = new List<ItemLink>();

            // Initialise the GUI and events
            InitControls();
            // Events are attached only after InitControls, so the control values InitControls
            // sets, such as unchecking the reminder, do not trigger the reminder check or enable
            // Apply during construction.
            InitEvents();
        }
        #endregion

        /// <summary>
        /// For setting the opportunity
        /// </summary>
        public OpportunityLong Opportunity
        {
            get
            {
                return m_opportunity;
            }
            set
            {
                // The setter reloads the whole dialog at once, discarding any pending quote and
                // item changes; assign it before the form is shown, because the Load handler
                // builds its email link from m_opportunity.
                m_opportunity = value;
                // RefreshGui relies on the combo items loaded in InitControls, which already ran
                // in the constructor.
                RefreshGui();
            }
        }

        #region Event Handlers and Methods

        /// <summary>
        /// For initialising all the events
        /// </summary>
        private void InitEvents()
        {
            // Events when the apply button is clicked
            m_cmdApply.Click += m_cmdApply_Click;

            // Events when the ok button is clicked
            m_cmdOK.Click += m_cmdOK_Click;

            // Close button is clicked
            m_cmdCancel.Click += m_cmdCancel_Click;

            // Load the form
            Load += FrmOpportunityViewer_Load;

            // Clicking on the assign to button
            m_cmdAssignTo.Click += m_cmdAssignTo_Click;

            // Check on the reminder
            m_chkReminder.CheckedChanged += m_chkReminder_CheckedChanged;

            // An edit value change of a value
            m_txtName.EditValueChanged += OnEditValueChanged;
            // Every edit control shares one handler whose only effect is to enable Apply; Apply's
            // enabled state is also what Cancel reads to decide whether to ask before closing.
            m_txtComments.EditValueChanged += OnEditValueChanged;
            m_cmbCurrency.EditValueChanged += OnEditValueChanged;
            m_cmbType.EditValueChanged += OnEditValueChanged;
            m_cmbStage.EditValueChanged += OnEditValueChanged;
            m_cmbReminder.EditValueChanged += OnEditValueChanged;
            m_cmbReminderType.EditValueChanged += OnEditValueChanged;
            m_spnProbability.EditValueChanged += OnEditValueChanged;
            m_spnSalesAmnt.EditValueChanged += OnEditValueChanged;
            m_txtInvoiceNumber.EditValueChanged += OnEditValueChanged;
            m_dtCloseDate.EditValueChanged += OnEditValueChanged;
            // The reminder box has two CheckedChanged handlers; the one attached earlier can
            // uncheck the box, which raises the event again through both handlers.
            m_chkReminder.CheckedChanged += OnEditValueChanged;
            m_rdgOppLead.EditValueChanged += OnEditValueChanged;
            m_cmbCampaign.EditValueChanged += OnEditValueChanged;

            // Add a new quote
            m_cmdNewQuote.Click += m_cmdNewQuote_Click;
            // Edit a quote
            m_cmdEditQuote.Click += m_cmdEditQuote_Click;
            // Delete a quote
            m_cmdDeleteQuote.Click += m_cmdDeleteQuote_Click;
            // Email a quote
            m_cmdEmailQuote.Click += m_cmdEmailQuote_Click;

            // Edit a opportunity item
            m_cmdEditItem.Click += m_cmdEditItem_Click;

            // Double click events
            m_gvwQuotes.DoubleClick += m_gvwQuotes_DoubleClick;
            // Double-click on either grid runs the same code as the matching Edit button,
            // including its single-selection guard.
            m_gvwItems.DoubleClick += m_gvwItems_DoubleClick;
            
            // Delete an opportunity item
            m_cmdRemoveItem.Click += m_cmdRemoveItem_Click;

            // Events when new items are generated
            m_ctrlItemSelector.OnTypeSelected += m_ctrlItemSelector_Click;

            // Sort events
            m_gvwItems.CustomColumnSort += m_gvwItems_CustomColumnSort;
        }

        //User manually sorted the values
        //Create an event to sort all the images
        private void m_gvwItems_CustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            try
            {
                // Only the Type column uses this path, because InitControls sets its SortMode to
                // Custom; every other column keeps the grid's default ordering.
                if (e.Column.FieldName == m_colType.FieldName)
                {
                    // The list source row indexes point into the DataView behind the grid, so the
                    // row is read from there rather than through grid row handles.
                    DataRowView rowv1 = ((DataView)m_gvwItems.DataSource)[e.ListSourceRowIndex1];
                    DataRowView rowv2 = ((DataView)m_gvwItems.DataSource)[e.ListSourceRowIndex2];

                    // Handled is set before each row's link is read. A failure there is swallowed
                    // below and leaves Result at its default, so those rows compare as equal.
                    e.Handled = true;
                    // The Type cell holds an Image, which cannot be compared, so rows are ordered
                    // by the integer value of the link's SecondaryType instead.
                    int i1 = (int) ((ItemLink) rowv1["Item"]).SecondaryType;
                    int i2 = (int) ((ItemLink) rowv2["Item"]).SecondaryType;

                    // Comparer.Default returns a negative, zero or positive result; for example
                    // values 2 and 5 give a negative result, so in ascending order the first row
                    // sorts above the second.
                    e.Result = Comparer.Default.Compare(i1, i2);
                }
            }
                // ReSharper disable EmptyGeneralCatchClause
            catch
                // ReSharper restore EmptyGeneralCatchClause
            {
            }
        }

        /// <summary>
        /// To email a quote
        /// </summary>
        private void m_cmdEmailQuote_Click(object sender, EventArgs e)
        {
            try
            {
                // Emailing acts only when exactly one row is selected, and it then reads the
                // focused row; with no selection or a multi-row selection the click does nothing.
                if (m_gvwQuotes.SelectedRowsCount != 1)
                {
                    return;
                }
                DataRow row = m_gvwQuotes.GetDataRow(m_gvwQuotes.FocusedRowHandle);

                // Each row holds its own quote, saved or added in this session.
                Quote q = (Quote) row["Item"];

                if (q != null)
                {
                    //If we're creating this opportunity from an entity, recipient is that entity 
                    IList<EntityBase> recipients = new List<EntityBase>();
                    // When the form was opened from entities, or after PopulateLinkedTo has run,
                    // those entities become the recipients; otherwise the email is created with an
                    // empty recipient list.
                    if (m_entities != null)
                    {
                        recipients = m_entities;
                    }

                    // Save a temporary copy to the user
                    string tempFile = string.Empty;
                    string path = string.Empty;
                    // A saved quote has its document on the server, so it is downloaded first; a
                    // quote not yet saved is read from its TempLoc path instead.
                    if (q.BinaryFileId != Guid.Empty)
                    {
                        string downloadedFile = ServerProvider.Server.BinaryFileTransferImpl.DownloadFromServerToClient(q.BinaryFileId);

                        // Each send copies into a new folder named by a fresh Guid, so the file
                        // can keep the quote's DocumentName and repeated sends never overwrite
                        // each other's copies.
                        path = System.IO.Path.Combine(
                            PELDEBEX.Client.Global.Global.TempPath, Guid.NewGuid().ToString());
                        System.IO.Directory.CreateDirectory(path);
                        tempFile = System.IO.Path.Combine(path, q.DocumentName);
                        System.IO.File.Copy(downloadedFile, tempFile);
                    }
                    else if (!string.IsNullOrEmpty(q.TempLoc))
                    {
                        path = System.IO.Path.Combine(
                            PELDEBEX.Client.Global.Global.TempPath, Guid.NewGuid().ToString());
                        System.IO.Directory.CreateDirectory(path);
                        tempFile = System.IO.Path.Combine(path, q.DocumentName);
                        System.IO.File.Copy(q.TempLoc, tempFile);
                    }

                    //Preliminary Check on export file
                    if (!System.IO.File.Exists(tempFile))
                    {
                        PELDEBEXMessageBox.Show("Could not sent email.", "Email", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }

                    // Only the local copy's path is passed on; the downloaded file and the TempLoc
                    // file are left where they are.
                    OpportunityEditor.CreateQuoteEmail(recipients, tempFile);
                    
                }
            }
            catch (Exception ex)
            {
                // Any failure in download, copy or email creation ends here and the dialog stays
                // open unchanged.
                m_logger.Error(ex);
                PELDEBEXMessageBox.Show("Could not sent email.", "Email", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Event for creating a new item
        /// </summary>
        private void m_ctrlItemSelector_Click(object sender, EventArgs e)
        {
            // New items are linked to this opportunity's Id, so an opportunity that has not been
            // saved yet, and still has an empty Id, cannot take them.
            if (m_opportunity.Opportunity.Id == Guid.Empty)
            {
                PELDEBEXMessageBox.Show("You need to save the opportunity before adding new items.", "Save", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            IList<EntityBase> recipients = new List<EntityBase>();
            if (m_entities != null)
            {
                recipients = m_entities;
            }

            // Find the project entity among the recipients
            EntityBase project = null;
            // The first recipient whose type is Project is passed along separately; if there is
            // none, project stays null and the item is created without one.
            foreach (EntityBase entity in recipients)
            {
                if(entity.EntityType == EntityType.Project)
                {
                    project = entity;
                    break;
                }
            }

            // SelectedType comes from the selector control that raised the event; the grid is not
            // updated here, and created links are added through OnItemCreated.
            OpportunityEditor.CreateItem(this, m_ctrlItemSelector.SelectedType, recipients, project);
        }

        /// <summary>
        /// To delete an item from the selector (for the work lead)
        /// </summary>
        private void m_cmdRemoveItem_Click(object sender, EventArgs e)
        {
            // Removing acts only on a single selected row, the focused one.
            if (m_gvwItems.SelectedRowsCount != 1)
            {
                return;
            }
            DataRow row = m_gvwItems.GetDataRow(m_gvwItems.FocusedRowHandle);

            // Each row holds its own link, saved or added in this session.
            ItemLink link = (ItemLink) row["Item"];

            if (link != null)
            {
                if (PELDEBEXMessageBox.Show(LanguageService.GetString("Form.Opportunity.Viewer.FrmOpportunitykViewer.DeleteQuote.Message"),
                              LanguageService.GetString("Form.Opportunity.Viewer.FrmOpportunitykViewer.DeleteQuote.Caption"),
                              MessageBoxButtons.YesNo, 
                              MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // The row goes from the grid before the user's choice is recorded in the
                    // tracking lists, so the grid and lists agree once this block finishes.
                    m_gvwItems.DeleteRow(m_gvwItems.FocusedRowHandle);

                    // A link removed before it was ever saved simply leaves the added list; one
                    // that was only edited leaves the updated list.
                    if (m_addedItems.Contains(link))
                        m_addedItems.Remove(link);
                    else if (m_updatedItems.Contains(link))
                        m_updatedItems.Remove(link);

                    // Only links with a server Id are queued for deletion; an unsaved link with an
                    // empty Id disappears without SaveRequested ever hearing of it.
                    if (link.Id != Guid.Empty)
                    {
                        m_deletedItems.Add(link);
                        m_items.Remove(link.Id);
                    }

                    // Removing the last row disables Edit and Remove again.
                    SetItemButtons();
                    // The sender is passed only because the handler needs one; it ignores both
                    // arguments and just enables Apply.
                    OnEditValueChanged(sender, null);
                }
            }
        }

        /// <summary>
        /// To change the buttons when a quote is changed
        /// </summary>
        private void SetItemButtons()
        {
            // Both buttons depend on the row count only, not on the selection, so they can be
            // enabled while the click handlers still return early for lack of a single selected
            // row.
            m_cmdEditItem.Enabled = m_gvwItems.RowCount > 0;
            m_cmdRemoveItem.Enabled = m_gvwItems.RowCount > 0;
        }

        /// <summary>
        /// Double click event
        /// </summary>
        private void m_gvwItems_DoubleClick(object sender, EventArgs e)
        {
            m_cmdEditItem_Click(sender, e);
        }

        /// <summary>
        /// A double click event for editing of quotes
        /// </summary>
        private void m_gvwQuotes_DoubleClick(object sender, EventArgs e)
        {
            m_cmdEditQuote_Click(sender, e);
        }

        /// <summary>
        /// For editing an item
        /// </summary>
        private void m_cmdEditItem_Click(object sender, EventArgs e)
        {
            // Editing acts only when exactly one row is selected, and then on the focused row.
            if (m_gvwItems.SelectedRowsCount != 1)
            {
                return;
            }
            DataRow row = m_gvwItems.GetDataRow(m_gvwItems.FocusedRowHandle);

            ItemLink link = (ItemLink) row["Item"];

            // Get the module 
            IModule module = ModuleInfoCollection.InstanceOf()[
                    "Opportunity.Editor.Modules.OpportunityEditor"].PrimaryModule;

            if (link != null && module != null)
            {
                // The link is passed by reference so the opened editor can hand back a different
                // ItemLink object; the row is then refreshed from whatever link comes back.
                // Secondary types not listed here open nothing but still refresh the row.
                switch (link.SecondaryType)
                {
                    case LinkedItemType.Note:
                        OpportunityEditor.OpenNote(module, ref link);
                        break;
                    case LinkedItemType.Task:
                        OpportunityEditor.OpenTask(module, ref link);
                        break;
                    case LinkedItemType.Calendar:
                        OpportunityEditor.OpenCalendar(module, ref link);
                        break;
                    case LinkedItemType.Email:
                        OpportunityEditor.OpenEmail(module, ref link);
                        break;
                }

                row["Subject"] = link.Subject;
                // Link dates are shown in local time, matching how RefreshGui fills this column.
                row["Date"] = link.Date.ToLocalTime(); // Use Local Time            

                // Apply is enabled even if the editor was closed without changes.
                OnEditValueChanged(sender, e);
            }
        }

        /// <summary>
        /// The user wants to delete a quote
        /// </summary>
        private void m_cmdDeleteQuote_Click(object sender, EventArgs e)
        {
            // Deletion acts only on a single selected quote row, the focused one.
            if (m_gvwQuotes.SelectedRowsCount != 1)
            {
                return;
            }
            DataRow row = m_gvwQuotes.GetDataRow(m_gvwQuotes.FocusedRowHandle);

            Quote q = (Quote) row["Item"];

            if (q != null)
            {
                if (PELDEBEXMessageBox.Show(LanguageService.GetString("Form.Opportunity.Viewer.FrmOpportunitykViewer.DeleteQuote.Message"),
                              LanguageService.GetString("Form.Opportunity.Viewer.FrmOpportunitykViewer.DeleteQuote.Caption"), 
                              MessageBoxButtons.YesNo,
                              MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    m_gvwQuotes.DeleteRow(m_gvwQuotes.FocusedRowHandle);

                    // A quote added in this session is simply forgotten; one that was only edited
                    // stops counting as an update.
                    if (m_addedQuotes.Contains(q))
                        m_addedQuotes.Remove(q);
                    else if (m_updatedQuotes.Contains(q))
                        m_updatedQuotes.Remove(q);

                    // Only quotes with a server Id are queued in m_deletedQuotes and dropped from
                    // the loaded-quote map; a quote with an empty Id leaves no trace.
                    if (q.Id != Guid.Empty)
                    {
                        m_deletedQuotes.Add(q);
                        m_quotes.Remove(q.Id);
                    }

                    // Removing the last quote disables Edit, Remove and Email.
                    SetQuoteButtons();
                    OnEditValueChanged(sender, null);
                }
            }
        }

        /// <summary>
        /// Editing a quote
        /// </summary>
        private void m_cmdEditQuote_Click(object sender, EventArgs e)
        {
            // Editing acts only on a single selected quote, reached through the focused row; this
            // also guards the double-click path.
            if(m_gvwQuotes.SelectedRowsCount != 1)
            {
                return;
            }
            DataRow row = m_gvwQuotes.GetDataRow(m_gvwQuotes.FocusedRowHandle);

            Quote q = (Quote) row["Item"];

            if (q != null)
            {
                 using (FrmQuoteViewer frm = new FrmQuoteViewer())
                {
                    // Set the quote
                    q.OpportunityId = m_opportunity.Opportunity.Id;
                    q.UserId = Global.Global.LoginUserId;
                    frm.Quote = q;

                    // Show the frm
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        // A new unsaved quote stays only in m_addedQuotes and an already updated
                        // one is not added twice, so each quote appears in at most one of the two
                        // lists.
                        if (!m_addedQuotes.Contains(q) && !m_updatedQuotes.Contains(q))
                            m_updatedQuotes.Add(frm.Quote);

                        // UserFromUserId is dereferenced directly here, so the current login user
                        // is expected to resolve to a user.
                        string user = UserDB.UserFromUserId(q.UserId).Name;

                        // The grid row is refreshed by column name from the edited quote, which
                        // the dialog changed in place.
                        row["QuoteName"] = q.Name;
                        row["ExpiryDate"] = q.ExpiryDate;
                        row["Modified"] = user;

                        // RefreshData redraws the grid from the row values just written.
                        m_gvwQuotes.RefreshData();
                        SetQuoteButtons();
                        OnEditValueChanged(sender, null);
                    }
                }
            }            
        }

        /// <summary>
        /// Clicked on the add new quote button
        /// </summary>
        private void m_cmdNewQuote_Click(object sender, EventArgs e)
        {
            using (FrmQuoteViewer frm = new FrmQuoteViewer())
            {
                // Create a new quote
                Quote q = new Quote();
                // A new quote is tied to this opportunity's current Id; for an opportunity not
                // saved yet that Id may still be empty.
                q.OpportunityId = m_opportunity.Opportunity.Id;
                q.UserId = Global.Global.LoginUserId;
                frm.Quote = q;

                // Show the frm
                if(frm.ShowDialog() == DialogResult.OK)
                {
                    // The row is added by position, so the values must follow the column order
                    // defined in RefreshGui: Id, QuoteName, ExpiryDate, Modified, Item.
                    m_addedQuotes.Add(frm.Quote);
                    // The Modified column shows the name of the user stamped on the quote, the
                    // current login user.
                    string user = UserDB.UserFromUserId(q.UserId).Name;

                    // Add a row
                    m_quotesData.Rows.Add(new object[]{q.Id,
                                                                 q.Name,
                                                                 q.ExpiryDate,
                                                                 user,
                                                                 q});
                    
                    // Rows added to the DataTable already reach the bound grid; RefreshData makes
                    // sure the view redraws before the buttons are re-evaluated.
                    m_gvwQuotes.RefreshData();
                    SetQuoteButtons();
                    OnEditValueChanged(sender, null);
                }
            }
        }

        /// <summary>
        /// To change the buttons when a quote is changed
        /// </summary>
        private void SetQuoteButtons()
        {
            // Edit, Remove and Email follow the quote row count, regardless of which row is
            // selected.
            m_cmdEditQuote.Enabled = m_gvwQuotes.RowCount > 0;
            m_cmdDeleteQuote.Enabled = m_gvwQuotes.RowCount > 0;
            m_cmdEmailQuote.Enabled = m_gvwQuotes.RowCount > 0;
        }

        /// <summary>
        /// Editing an existing link item
        /// </summary>
        private void OnEditValueChanged(object sender, EventArgs e)
        {
            // Apply's enabled state is the form's only dirty flag: Cancel asks for confirmation
            // while it is on, and Apply and RefreshGui turn it off.
            m_cmdApply.Enabled = true;
        }

        #region Specific Events
        /// <summary>
        /// Event when the reminder check box is clicked
        /// </summary>
        private void m_chkReminder_CheckedChanged(object sender, EventArgs e)
        {
            // Enable or disable the reminder
            // Cannot set a reminder if there's no expected close date
            if( m_chkReminder.Checked && m_dtCloseDate.EditValue == null )
            {
                PELDEBEXMessageBox.Show(LanguageService.GetString("Form.Opportunity.Viewer.FrmOpportunitykViewer.SetCloseDate.Message"), 
                                    LanguageService.GetString("Form.Opportunity.Viewer.FrmOpportunitykViewer.SetCloseDate.Caption"), 
                                    MessageBoxButtons.OK, 
                                    MessageBoxIcon.Information);
                // Unchecking here raises CheckedChanged again; that second pass takes the else
                // branch and disables both reminder combos, and the shared handler also enables
                // Apply.
                m_chkReminder.Checked = false;
            }
            else
            {
                // The reminder interval and type combos are usable only while the box is checked;
                // InitControls and the designer start both disabled.
                m_cmbReminder.Enabled = m_chkReminder.Checked;
                m_cmbReminderType.Enabled = m_chkReminder.Checked;
            }
        }

        /// <summary>
        /// For assigning an opportunity to a particular sales person
        /// </summary>
        private void m_cmdAssignTo_Click( object sender, EventArgs e )
        {
            // User list
            Tuple<string, Guid>[] data = ( from x in UserDB.ReadAll()
                                           select new Tuple<string, Guid>(x.Name, x.Id) ).ToArray();

            // Show the user list
            using ( frmChooseUsers frm = new frmChooseUsers(data) )
            {
                // The current assignments are preselected, so OK returns the complete new set
                // rather than only the additions.
                frm.SetSelectedUsers(Opportunity.AssignedToUsers);

                if ( frm.ShowDialog(this) == DialogResult.OK )
                {
                    // Perform an update
                    Opportunity.AssignedToUsers.Clear();
                    Opportunity.AssignedToUsers.AddRange(frm.GetSelectedUsers());

                    // Update the GUI
                    PopulateAssignedTo();

                    // Create edit event
                    OnEditValueChanged( sender, null );
                }
            }
        }

        /// <summary>
        /// Populate the components in the assigned to list
        /// </summary>
        private void PopulateAssignedTo()
        {
            // Clear initially
            m_lstAssignedTo.Items.Clear();

            // Populate the list
            List<string> users = ( from x in Opportunity.AssignedToUsers
                                   select UserDB.UserFromUserId(x).Name ).ToList();
            foreach ( string user in users )
            {   
                // Each user gets the user icon; the list sorts its entries itself, in ascending
                // order.
                ImageListBoxItem item = new ImageListBoxItem(user, GetTypeIconIndex(EntityType.User));
                m_lstAssignedTo.Items.Add(item);
            }
            // The first entry is selected only when there is one; for an empty list SelectedIndex
            // is left alone.
            if ( m_lstAssignedTo.ItemCount > 0 )
                m_lstAssignedTo.SelectedIndex = 0;
        }

        /// <summary>
        /// Populate the components in the linked to list
        /// </summary>
        private void PopulateLinkedTo()
        {
            // Clear initially
            m_lstLinkedTo.Items.Clear();

            // Find all the entities
            IList<ItemRelation> relations =
                ServerProvider.Server.ItemRelationDB.ListAll(ItemType.Opportunity,
                                                                 Opportunity.Opportunity.Id);
            m_entities = new List<EntityBase>();
            foreach ( ItemRelation relation in relations )
                m_entities.Add(new EntityBase(relation.LeftType, relation.LeftId));

            // Populate the list
            foreach ( EntityBase entity in m_entities )
            {
                // Get the entity item...
                Framework.Business.IEntityItem item =
                                            CommonDB.GetEntityItem(entity);

                // An entity with no item returned is skipped in the list but stays in m_entities.
                if ( item == null ) continue;

                // Somehow show the image name
                ImageListBoxItem boxItem =
                    new ImageListBoxItem(new OpportunityEntityItem(item), GetTypeIconIndex(entity.EntityType));
                m_lstLinkedTo.Items.Add(boxItem);
            }
            if ( m_lstLinkedTo.ItemCount > 0 )
                m_lstLinkedTo.SelectedIndex = 0;
        }
        #endregion

        /// <summary>
        /// Chance to init values that need database references.
        /// </summary>
        private void FrmOpportunityViewer_Load(object sender, EventArgs e)
        {
            try
            {
                // Callers pass their creation arguments through the form's Tag; any other Tag
                // value means neither the entity nor the email path runs.
                ComposeNewOpportunityArgs args = Tag as ComposeNewOpportunityArgs;

                //If called from an entity, add the links
                if(args != null 
                   && args.Entities != null)
                {

                    // Entities given by the caller replace those PopulateLinkedTo found, and are
                    // appended to the linked list without clearing what RefreshGui already put
                    // there.
                    m_entities = args.Entities;

                    // Populate the list
                    foreach (EntityBase entity in args.Entities)
                    {
                        // Get the entity item...
                        Framework.Business.IEntityItem item =
                                                    CommonDB.GetEntityItem(entity);

                        if (item == null) continue;

                        // Somehow show the image name
                        ImageListBoxItem boxItem =
                            new ImageListBoxItem(new OpportunityEntityItem(item), 
                            GetTypeIconIndex(entity.EntityType));
                        m_lstLinkedTo.Items.Add(boxItem);
                    }
                    if (m_lstLinkedTo.ItemCount > 0)
                        m_lstLinkedTo.SelectedIndex = 0;

                }

                //If we're generating from an email...
                if (args != null 
                    && args.EmailArgs != null)
                {
                    // Create our lists
                    m_items = new Dictionary<Guid, ItemLink>();
                    m_itemsData = new DataTable();
                    m_itemsData.Columns.Add("Id", typeof(Guid));
                    m_itemsData.Columns.Add("Subject", typeof(string));
                    m_itemsData.Columns.Add("Date", typeof(DateTime));
                    m_itemsData.Columns.Add("Type", typeof(Image));
                    m_itemsData.Columns.Add("Item", typeof(ItemLink));

                    // Create a new ItemLink
                    ItemLink link = new ItemLink();
                    // The link's PrimaryId is this opportunity's Id, so Opportunity must have been
                    // set before the form loads; an unset opportunity fails here and lands in the
                    // catch below.
                    link.PrimaryId = m_opportunity.Opportunity.Id;
                    link.PrimaryType = LinkedItemType.Opportunity;
                    link.SecondaryType = LinkedItemType.Email;
                    link.SecondaryId = args.EmailArgs.ItemId;
                    link.Subject = args.EmailArgs.Email.Subject;
                    link.Date = args.EmailArgs.Email.SentOn;
                                        
                    // Keep track of the values while they are being edited...
                    m_items[link.Id] = link;
                    m_addedItems.Add(link);

                    // Insert the item into the data table
                    DataRow row = m_itemsData.NewRow();
                    row["Id"] = link.Id;
                    row["Subject"] = link.Subject;
                    // The row takes the email icon directly because this link is always an email.
                    row["Type"] = ControlIconList.ImageList.Images[ControlIconList.Email];
                    // Shown in local time like every other date in this grid.
                    row["Date"] = link.Date.ToLocalTime(); // Use local time
                    row["Item"] = link;
                    // Values are set by column name here, so this path does not depend on column
                    // order.
                    m_itemsData.Rows.Add(row);

                    // Use this table as our source
                    m_grdItems.DataSource = m_itemsData;
                    // Newest items first, the same ordering RefreshGui applies.
                    m_colModifiedDate.SortOrder = DevExpress.Data.ColumnSortOrder.Descending;

                    // Buttons
                    SetItemButtons();
                }

                // Allow saving
                m_cmdApply.Enabled = true;
            }
            catch (Exception ex)
            {
                m_logger.Error(ex);
                PELDEBEXMessageBox.Show("Could not load the opportunity's links.", "Opportunity", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Cancels any changes made to the quote.
        /// </summary>
        private void m_cmdCancel_Click( object sender, EventArgs e )
        {
            // Ask if they really want to make the change if applied
            if ((m_cmdApply.Enabled &&
                PELDEBEXMessageBox.Show(LanguageService.GetString("Form.Opportunity.Viewer.FrmOpportunityViewer.Close.Message1"),
                 LanguageService.GetString("Form.Opportunity.Viewer.FrmOpportunityViewer.Close.Caption"),
                 MessageBoxButtons.YesNo, 
                 MessageBoxIcon.Question) == DialogResult.Yes ) ||
                !m_cmdApply.Enabled)
            {
                Close();
            }
        }

        /// <summary>
        /// ok_clicked - closes the form and applies the edits.
        /// </summary>
        private void m_cmdOK_Click( object sender, EventArgs e )
        {
            try
            {
                // On invalid input the message has already been shown and the form stays open.
                if ( IsDataValid() ) 
                {
                    // Save runs before Close, so a handler that throws leaves the dialog open with
                    // its edits.
                    Save();
                    Close();
                }
            }
            catch (Exception ex)
            {
                // A failed save keeps the form open with its edits.
                Cursor = Cursors.Default;
                m_logger.Error(ex);
                PELDEBEXMessageBox.Show("Could not save the opportunity.", "Opportunity", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Check if valid inputs are present in controls
        /// </summary>
        private bool IsDataValid()
        {
            // Cannot save without a name
            if ( string.IsNullOrEmpty(m_txtName.Text) )
            {
                PELDEBEXMessageBox.Show(LanguageService.GetString("Form.Opportunity.Viewer.FrmOpportunityViewer.Validation.Message1"), 
                                LanguageService.GetString("Form.Opportunity.Viewer.FrmOpportunityViewer.Validation.Caption"), 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Apply all changes to the new opportunity viewer
        /// </summary>
        private void m_cmdApply_Click( object sender, EventArgs e )
        {
            try
            {
                if ( IsDataValid() )
                {
                    Save();

                    // Apply is turned off after a successful save; RefreshGui also turns it off,
                    // but only when it finishes without an exception.
                    m_cmdApply.Enabled = false;

                    // Reloading after saving rebuilds every change list, so the next SaveRequested
                    // carries only edits made after this point.
                    RefreshGui();
                }
            }
            catch (Exception ex)
            {
                // Same recovery as OK: restore the cursor, log the error and keep the edits.
                Cursor = Cursors.Default;
                m_logger.Error(ex);
                PELDEBEXMessageBox.Show("Could not save the opportunity.", "Opportunity", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Save the opportunity
        /// </summary>
        private void Save()
        {
            // Set the access
            Cursor = Cursors.WaitCursor;

            // Update it
            UpdateOpportunityFromGui();
            // With no handler attached nothing is persisted, yet Save returns normally, so OK
            // still closes and Apply still refreshes from the server. The opportunity is passed by
            // reference so a handler can replace the object this form holds; the six change lists
            // are passed as the live lists.
            if (SaveRequested != null)
                SaveRequested(this, ref m_opportunity, 
                    m_addedQuotes,
                    m_updatedQuotes,
                    m_deletedQuotes,
                    m_addedItems,
                    m_updatedItems,
                    m_deletedItems);
                        
            // Reset access
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Update the opportunity from the GUI state
        /// </summary>
        private void UpdateOpportunityFromGui()
        {
            // Opportunity class
            m_opportunity.Opportunity.Name = m_txtName.Text;

            // Set the classification
            if (m_rdgOppLead.SelectedIndex == 0)
                m_opportunity.Opportunity.Classification = OpportunityClassification.Opportunity;
            else
                m_opportunity.Opportunity.Classification = OpportunityClassification.Lead;

            // Type, stage and currency are written only when the combo's selected item is of the
            // expected class; otherwise, as with no selection, the opportunity keeps its previous
            // value.
            if (m_cmbType.SelectedItem is OpportunityProperty)
                m_opportunity.Type = m_cmbType.SelectedItem as OpportunityProperty;

            if (m_cmbStage.SelectedItem is OpportunityProperty)
                m_opportunity.Stage = m_cmbStage.SelectedItem as OpportunityProperty;

            if (m_cmbCurrency.SelectedItem is Currency)
                m_opportunity.Currency = m_cmbCurrency.SelectedItem as Currency;

            // The spin editor holds a decimal and the amount is stored as float, so very precise
            // amounts can lose digits.
            m_opportunity.Opportunity.SaleAmount = (float) m_spnSalesAmnt.Value;
            // The designer limits this editor to whole values up to 100 in steps of 5, so the cast
            // to int keeps the number as shown.
            m_opportunity.Opportunity.Probability = (int)m_spnProbability.Value;

            // A close date is only ever written, never cleared; an empty date editor leaves the
            // stored expiry date unchanged.
            if (m_dtCloseDate.EditValue != null)
            {
                Opportunity.Opportunity.ExpiryDate = (DateTime) m_dtCloseDate.EditValue;
            }

            Opportunity.Opportunity.Comment = m_txtComments.Text;
            Opportunity.Opportunity.Invoice = m_txtInvoiceNumber.Text;

            // A reminder
            if ( m_chkReminder.Checked )
            {
                // A reminder object is created only when the box is checked and none exists, so an
                // existing reminder keeps its Id and is updated rather than replaced.
                if ( Opportunity.Reminder == null )
                {
                    Opportunity.Reminder = new Reminder();
                }

                // Combo index 0 is Pop-up and 1 is Email, matching the designer's item order; with
                // no selection the previous type is kept.
                if (m_cmbReminderType.SelectedIndex == 0)
                    Opportunity.Reminder.ReminderType = ReminderType.Popup;
                else if (m_cmbReminderType.SelectedIndex == 1)
                    Opportunity.Reminder.ReminderType = ReminderType.Email;

                Opportunity.Reminder.SourceType = ReminderSourceType.OpportunityPhase;

                // Get time before start
                TimeSpan ts = ReminderUtils.StringToTimeSpan(m_cmbReminder.Text);
                // The lead time is stored as whole minutes: a span of one hour and thirty minutes
                // gives 90, and fractional minutes are truncated.
                Opportunity.Reminder.TimeBeforeStart = (int)ts.TotalMinutes;
            }
            else
            {
                // A reminder that was already saved, with a non-empty Id, is handed over in
                // ReminderToDelete so the save can remove it; an unsaved one is just dropped.
                if ( Opportunity.Reminder != null &&
                     Opportunity.Reminder.Id != Guid.Empty )
                    Opportunity.ReminderToDelete = Opportunity.Reminder;

                Opportunity.Reminder = null;
            }
        }

        /// <summary>
        /// Initialise all the GUI controls
        /// </summary>
        private void InitControls()
        {
            //icons
            var dic = ServerProvider.Server.OpportunityPropertyDB.LoadAll();
            // Stage and type options both come from one property load, split by PropertyType;
            // stages follow their configured Order and types are alphabetical by name.
            var lstPhase = from t in dic.Values
                           where t.PropertyType == OpportunityPropertyType.Stage
                         orderby t.Order ascending
                           select t;
            var lstType = from t in dic.Values
                          where t.PropertyType == OpportunityPropertyType.Type
                          orderby t.Name
                          select t;
            // Each combo item wraps the property object; SelectListItem and
            // UpdateOpportunityFromGui both work on the items held in these lists.
            m_cmbStage.Properties.Items.AddRange(( from x in lstPhase select new ComboBoxItem(x) ).ToList());
            m_cmbType.Properties.Items.AddRange((from x in lstType select new ComboBoxItem(x)).ToList());
            
            IDictionary<Guid, Currency> currList = ServerProvider.Server.CurrencyDB.LoadAll();
            // Currencies are added in the order the dictionary enumerates them, with no sorting.
            m_cmbCurrency.Properties.Items.AddRange((from x in currList.Values select new ComboBoxItem(x)).ToList());

            // Comments are capped at 4000 characters in the editor.
            m_txtComments.Properties.MaxLength = 4000;

            // Image list for all the children to show
            m_lstLinkedTo.ImageList = ControlIconList.ImageList;

            // Children to show
            m_cmbReminder.Properties.Items.AddRange(ReminderUtils.ReminderTimes);
            m_chkReminder.Checked = false;
            // Both reminder combos start disabled to match the unchecked box; events are not
            // attached yet, so this does not enable Apply.
            m_cmbReminderType.Enabled = false;

            // Columns
            rcolExpiryDate.NullDate = Constants.SqlMinimumDateTime;
            rcolExpiryDate.NullText = string.Empty;

            // Custom mode routes sorting of the image-valued Type column through
            // m_gvwItems_CustomColumnSort.
            m_colType.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
        }

        /// <summary>
        /// Refresh the gui components
        /// </summary>
        private void RefreshGui()
        {
            // With no opportunity, nothing is loaded and only the focus moves; RefreshGui is
            // called again whenever Opportunity is set.
            if (Opportunity != null)
            {
                try
                {
                    // Assign user
                    m_cmdAssignTo.Enabled = Global.Global.IsEnabled(ClientFeatureType.Resource) &&
                                                Opportunity.Opportunity.OwnerId == Global.Global.LoginUserId;

                    // General
                    Text = string.Format("Opportunity {0}", Opportunity.Opportunity.Name);

                    m_txtName.Text = Opportunity.Opportunity.Name;
                    Framework.Business.UserItem owner = UserDB.UserFromUserId(Opportunity.Opportunity.OwnerId);
                    // An owner Id that does not resolve leaves the creator label empty instead of
                    // throwing.
                    m_lblCreatorName.Text = owner == null ? string.Empty : owner.Name;
                    if (Opportunity.Opportunity.Classification == OpportunityClassification.Opportunity)
                        m_rdgOppLead.SelectedIndex = 0;
                    else
                        m_rdgOppLead.SelectedIndex = 1;

                    // These calls need the combo items loaded by InitControls; a value not found
                    // in the list leaves the combo's selection as it was.
                    SelectListItem(Opportunity.Type, m_cmbType);
                    SelectListItem(Opportunity.Stage, m_cmbStage);
                    SelectListItem(Opportunity.Currency, m_cmbCurrency);

                    m_spnSalesAmnt.Value = (decimal) Opportunity.Opportunity.SaleAmount;
                    m_spnProbability.Value = Opportunity.Opportunity.Probability;

                    // Only dates after the SQL minimum date, by calendar day, count as a real
                    // close date; otherwise the editor keeps its current value, which for a new
                    // form is null.
                    DateTime dt = Opportunity.Opportunity.ExpiryDate.Date;
                    if (dt > Constants.SqlMinimumDateTime.Date)
                        m_dtCloseDate.EditValue = Opportunity.Opportunity.ExpiryDate;

                    m_txtComments.Text = Opportunity.Opportunity.Comment;
                    m_txtInvoiceNumber.Text = Opportunity.Opportunity.Invoice;

                    // Linked & assigned to items
                    PopulateLinkedTo();
                    // Linked and assigned lists are rebuilt from the server and the opportunity,
                    // replacing whatever they showed.
                    PopulateAssignedTo();

                    // Reminder options
                    if (Opportunity.Reminder != null)
                    {
                        // Checking the box triggers m_chkReminder_CheckedChanged; because the
                        // close date was set above, a reminder on an opportunity with a close date
                        // enables its combos, while one without a close date shows the close-date
                        // message and is unchecked again.
                        m_chkReminder.Checked = true;
                        if (Opportunity.Reminder.ReminderType == ReminderType.Email)
                            m_cmbReminderType.SelectedIndex = 1;
                        else if (Opportunity.Reminder.ReminderType == ReminderType.Popup)
                            m_cmbReminderType.SelectedIndex = 0;
                        // The stored minutes are turned back into the combo's display text, the
                        // reverse of StringToTimeSpan in UpdateOpportunityFromGui.
                        m_cmbReminder.Text = ReminderUtils.TimeMinutesToString(Opportunity.Reminder.TimeBeforeStart);
                    }
                    else
                    {
                        m_chkReminder.Checked = false;
                        // With no reminder, Pop-up and the default interval are preselected so
                        // checking the box later starts from sensible values.
                        m_cmbReminderType.SelectedIndex = 0;
                        m_cmbReminder.Text = ReminderUtils.ReminderDefaultTime;
                    }

                    // Quotes
                    m_addedQuotes = new List<Quote>();
                    // Reloading discards every pending quote change; callers save first when those
                    // changes matter.
                    m_updatedQuotes = new List<Quote>();
                    m_deletedQuotes = new List<Quote>();
                    m_quotes = new Dictionary<Guid, Quote>();
                    // Columns are added in the order m_cmdNewQuote_Click relies on when it adds
                    // rows by position.
                    m_quotesData = new DataTable();
                    m_quotesData.Columns.Add("Id", typeof(Guid));
                    m_quotesData.Columns.Add("QuoteName", typeof(string));
                    m_quotesData.Columns.Add("ExpiryDate", typeof(DateTime));
                    m_quotesData.Columns.Add("Modified", typeof(string));
                    m_quotesData.Columns.Add("Item", typeof(Quote));
                    IList<Quote> qs = ServerProvider.Server.QuoteDB.LoadAll(m_opportunity.Opportunity.Id);
                    foreach (Quote q in qs)
                    {
                        m_quotes[q.Id] = q;

                        // Insert the item into the data table
                        DataRow row = m_quotesData.NewRow();
                        row["Id"] = q.Id;
                        row["QuoteName"] = q.Name;
                        // Expiry dates at or below the SQL minimum are left as DBNull so the grid
                        // shows an empty cell.
                        if (q.ExpiryDate > Constants.SqlMinimumDateTime)
                            row["ExpiryDate"] = q.ExpiryDate;
                        Framework.Business.UserItem user = UserDB.UserFromUserId(q.UserId);
                        // A quote whose user Id does not resolve keeps an empty Modified cell.
                        if (user != null) row["Modified"] = user.Name;
                        row["Item"] = q;
                        m_quotesData.Rows.Add(row);
                    }

                    // Binding a new table replaces the previous rows, including any added but
                    // unsaved quotes.
                    m_grdQuotes.DataSource = m_quotesData;

                    SetQuoteButtons();

                    // Items
                    m_addedItems = new List<ItemLink>();
                    // Item change lists are reset the same way, so unsaved link changes are lost
                    // on refresh.
                    m_updatedItems = new List<ItemLink>();
                    m_deletedItems = new List<ItemLink>();
                    m_items = new Dictionary<Guid, ItemLink>();
                    m_itemsData = new DataTable();
                    m_itemsData.Columns.Add("Id", typeof(Guid));
                    m_itemsData.Columns.Add("Subject", typeof(string));
                    m_itemsData.Columns.Add("Date", typeof(DateTime));
                    m_itemsData.Columns.Add("Type", typeof(Image));
                    m_itemsData.Columns.Add("Item", typeof(ItemLink));
                    // Links are listed where this opportunity is the primary side, by its Id.
                    IList<ItemLink> links = ServerProvider.Server.ItemLinkDB.ListAll(LinkedItemType.Opportunity, m_opportunity.Opportunity.Id);
                    foreach (ItemLink link in links)
                    {
                        // Keep track of the values while they are being edited...
                        m_items[link.Id] = link;

                        // Insert the item into the data table
                        DataRow row = m_itemsData.NewRow();
                        row["Id"] = link.Id;
                        row["Subject"] = link.Subject;
                        // The icon follows the linked item's type; any type not listed falls back
                        // to the opportunity icon.
                        switch (link.SecondaryType)
                        {
                            case LinkedItemType.Calendar:
                                row["Type"] = ControlIconList.ImageList.Images[ControlIconList.Calendar];
                                break;
                            case LinkedItemType.Note:
                                row["Type"] = ControlIconList.ImageList.Images[ControlIconList.Note];
                                break;
                            case LinkedItemType.Task:
                                row["Type"] = ControlIconList.ImageList.Images[ControlIconList.Task];
                                break;
                            case LinkedItemType.Email:
                                row["Type"] = ControlIconList.ImageList.Images[ControlIconList.Email];
                                break;
                            default:
                                row["Type"] = ControlIconList.ImageList.Images[ControlIconList.Opportunity];
                                break;
                        }                        
                        
                        // Dates are shown in local time; this is the value the Date column sorts
                        // on.
                        row["Date"] = link.Date.ToLocalTime(); // Use Local Time
                        row["Item"] = link;
                        m_itemsData.Rows.Add(row);
                    }

                    m_grdItems.DataSource = m_itemsData;
                    // Newest items come first whenever the opportunity is reloaded.
                    m_colModifiedDate.SortOrder = DevExpress.Data.ColumnSortOrder.Descending;

                    SetItemButtons();

                    // Filling the controls above fired EditValueChanged and turned Apply on, so it
                    // is turned off last to mark the freshly loaded state as unchanged.
                    m_cmdApply.Enabled = false;
                }
                catch (Exception ex)
                {
                    // A failure partway leaves the controls partly filled and Apply in whatever
                    // state the filled controls left it.
                    m_logger.Error(ex);
                    PELDEBEXMessageBox.Show("Could not load the opportunity.", "Opportunity", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // Focus the first control
            m_txtName.Focus();
        }

        /// <summary>
        /// Get the index corresponding to the entity
        /// </summary>
        private int GetTypeIconIndex(EntityType type)
        {
            // Only categories, companies, contacts, projects and users have icons; any other
            // entity type returns -1, which points at no image in the list.
            switch (type)
            {
                case EntityType.Category:
                    return ControlIconList.CategoryNode;
                case EntityType.Company:
                    return ControlIconList.Company;
                case EntityType.Contact:
                    return ControlIconList.Contact;
                case EntityType.Project:
                    return ControlIconList.Project;
                case EntityType.User:
                    return ControlIconList.User;
            }

            return -1;
        }

        /// <summary>
        /// Set the item in the list
        /// </summary>
        private void SelectListItem( OpportunityProperty item, ComboBoxEdit list )
        {
            // A null value clears the selection; a value whose Id is not in the list leaves the
            // current selection as it was.
            if ( item == null )
            {
                list.SelectedIndex = -1;
                return;
            }

            // Items are matched by Id, not by reference, so a property loaded separately from the
            // combo's copy is still found; the first match wins.
            for ( int index = 0; index < list.Properties.Items.Count; index++ )
            {
                OpportunityProperty property = (OpportunityProperty)list.Properties.Items[index];
                if ( property.Id == item.Id )
                {
                    list.SelectedIndex = index;
                    return;
                }
            }
        }

        /// <summary>
        /// Select the item
        /// </summary>
        private void SelectListItem( Currency item, ComboBoxEdit list )
        {
            // Same matching as the property overload: null clears the selection, a missing Id
            // leaves it unchanged, and Ids are compared, not references.
            if ( item == null )
            {
                list.SelectedIndex = -1;
                return;
            }

            for ( int index = 0; index < list.Properties.Items.Count; index++ )
            {
                Currency currency = (Currency)list.Properties.Items[index];
                if ( currency.Id == item.Id )
                {
                    list.SelectedIndex = index;
                    return;
                }
            }
        }

        #region Link Item Created Events
       
        /// <summary>
        /// Adds a new item to the table
        /// </summary>
        internal void OnItemCreated(ItemLink item)
        {                                    
            // Creation can be reported from a thread other than the UI thread, so the call is
            // marshalled with Invoke, which waits until the row has been added.
            if (InvokeRequired)
            {
                m_onItemCreated = new ItemCreatedDelegate(_onItemCreated);
                Invoke(m_onItemCreated, new object[] {item});
            }
            else
                _onItemCreated(item);
        }

        /// <summary>
        /// An item was created
        /// </summary>
        internal void _onItemCreated(ItemLink item)
        {
            // Add to the collection
            m_addedItems.Add(item);

            // Image to use
            Image img = null;
            // Same icon choice as RefreshGui, with the opportunity icon as the fallback for
            // unlisted types.
            switch (item.SecondaryType)
            {
                case LinkedItemType.Calendar:
                    img = ControlIconList.ImageList.Images[ControlIconList.Calendar];
                    break;
                case LinkedItemType.Note:
                    img = ControlIconList.ImageList.Images[ControlIconList.Note];
                    break;
                case LinkedItemType.Task:
                    img = ControlIconList.ImageList.Images[ControlIconList.Task];
                    break;
                case LinkedItemType.Email:
                    img = ControlIconList.ImageList.Images[ControlIconList.Email];
                    break;
                default:
                    img = ControlIconList.ImageList.Images[ControlIconList.Opportunity];
                    break;
            }

            // Insert into the data table
            m_itemsData.Rows.Add(new object[] { item.Id,
                                                            item.Subject,
                                                            item.Date,
                                                            img,
                                                            item });

            // Fill the GUI
            m_gvwItems.RefreshData();
            // Adding the first row enables Edit and Remove.
            SetItemButtons();
            // Enabling Apply marks the form as changed, so Cancel will ask before discarding the
            // new link.
            OnEditValueChanged( this, null );
        }

        #endregion

        #endregion

        #region Events
        /// <summary>
        /// Raised by Save after the opportunity has been updated from the controls; handlers do the
        /// actual saving, and an exception they throw keeps the dialog open.
        /// </summary>
        public event SaveEventHandler SaveRequested;
        /// <summary>
        /// The opportunity is passed by ref so a handler can replace the instance this form edits;
        /// the lists are the form's own, which RefreshGui replaces with new ones after an Apply.
        /// </summary>
        public delegate void SaveEventHandler(FrmOpportunityViewer frm, ref OpportunityLong opp,
                                              IList<Quote> added, IList<Quote> updated, IList<Quote> deleted,
                                              IList<ItemLink> addedItems, IList<ItemLink> updatedItems,
                                              IList<ItemLink> deletedItems);

        public event Action<OpportunityLong> DeleteRequested;

        #endregion
       
    }
}
