/*
 * Checks that the opportunity viewer shows the seeded "Acme website deal" the same way whether it
 * is opened from the shell as a modeless window or as a modal dialog. Two item links with
 * different dates are stored first, so the items grid's order can be checked. At the end the links
 * are passed back to the store, because UI.Server is started once and shared by every test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using PELDEBEX.Client.Opportunity.Editor;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Opportunity;
using Xunit;

namespace Tests
{
    public class ViewTests
    {
        /// <summary>The rows the grid shows, in their order, as the values of one column.</summary>
        internal static List<object> Rows(FrmOpportunityViewer frm, string view, string column)
        {
            // The grid is a private field with no control name, so it is read by reflection.
            // GetDataRow gives the row's DataRow, and its column value comes back as object.
            GridView grid = UI.Field<GridView>(frm, view);
            return Enumerable.Range(0, grid.RowCount).Select(i => grid.GetDataRow(i)[column]).ToList();
        }

        private static void AssertShowsSeed(FrmOpportunityViewer frm)
        {
            Assert.Equal("Acme website deal", UI.Find<TextEdit>(frm, "m_txtName").Text);
            Assert.Equal("Alice Admin", UI.Find<Label>(frm, "m_lblCreatorName").Text);
            Assert.Equal(0, UI.Find<RadioGroup>(frm, "m_rdgOppLead").SelectedIndex);
            Assert.Equal("New Business", UI.Find<ComboBoxEdit>(frm, "m_cmbType").Text);
            Assert.Equal("Proposal", UI.Find<ComboBoxEdit>(frm, "m_cmbStage").Text);
            Assert.Equal("EUR", UI.Find<ComboBoxEdit>(frm, "m_cmbCurrency").Text);
            Assert.Equal(12500m, UI.Find<SpinEdit>(frm, "m_spnSalesAmnt").Value);
            Assert.Equal(60m, UI.Find<SpinEdit>(frm, "m_spnProbability").Value);
            Assert.Equal(DateTime.UtcNow.Date.AddDays(5), ((DateTime)UI.Find<DateEdit>(frm, "m_dtCloseDate").EditValue).Date);
            Assert.Equal("Relaunch of the Acme website", UI.Find<MemoEdit>(frm, "m_txtComments").Text);
            Assert.Equal("INV-2042", UI.Find<TextEdit>(frm, "m_txtInvoiceNumber").Text);
            // Linked entries are compared by their ToString text.
            Assert.Equal(new[] { "Acme Ltd" }, UI.Find<ListBox>(frm, "m_lstLinkedTo").Items.Cast<object>().Select(i => i.ToString()));
            Assert.True(UI.Find<CheckEdit>(frm, "m_chkReminder").Checked);
            Assert.Equal("1 day", UI.Find<ComboBoxEdit>(frm, "m_cmbReminder").Text);
            Assert.Equal("Pop-up", UI.Find<ComboBoxEdit>(frm, "m_cmbReminderType").Text);
            Assert.Equal(new object[] { "Website quote v1" }, Rows(frm, "m_gvwQuotes", "QuoteName"));
            // The note is dated one day ago and the task three days ago, so the grid shows the
            // newest item first.
            Assert.Equal(new object[] { "Newer note", "Older task" }, Rows(frm, "m_gvwItems", "Subject"));
        }

        [Fact]
        public void ViewShowsTheStoredOpportunityAsWindowAndAsDialog()
        {
            UI.Run(() =>
            {
                OpportunityLong seed = UI.Server.Opportunities.Single(o => o.Opportunity.Name == "Acme website deal");
                List<ItemLink> links = new List<ItemLink>()
                {
                    new ItemLink() { PrimaryType = LinkedItemType.Opportunity, SecondaryType = LinkedItemType.Task, SecondaryId = Guid.NewGuid(), Subject = "Older task", Date = DateTime.UtcNow.AddDays(-3) },
                    new ItemLink() { PrimaryType = LinkedItemType.Opportunity, SecondaryType = LinkedItemType.Note, SecondaryId = Guid.NewGuid(), Subject = "Newer note", Date = DateTime.UtcNow.AddDays(-1) }
                };
                // The two links go in the first link argument. The cleanup at the end passes no
                // links there and the seed's stored links in the last argument.
                UI.Db.OpportunityDB.Update(ref seed, new Quote[0], new Quote[0], new Quote[0], links, new ItemLink[0]);

                UI.OnShell("Acme website deal", "m_cmdOpen");
                FrmOpportunityViewer window = UI.OpenForm<FrmOpportunityViewer>();
                // The Open button must give a visible, modeless window.
                Assert.True(window.Visible && !window.Modal);
                AssertShowsSeed(window);

                bool shown = false;
                // The answer is registered before the click because the dialog's modal loop blocks
                // the click until the dialog closes. The answer's timer ticks inside that loop,
                // checks the dialog, records whether it was modal and closes it.
                UI.Answer<FrmOpportunityViewer>(dialog => { AssertShowsSeed(dialog); shown = dialog.Modal; dialog.Close(); });
                UI.OnShell("Acme website deal", "m_cmdOpenDialog");
                // shown stays false if the answer never ran or the dialog was not modal.
                Assert.True(shown);

                UI.Db.OpportunityDB.Update(ref seed, new Quote[0], new Quote[0], new Quote[0], new ItemLink[0], UI.Db.ItemLinkDB.ListAll(LinkedItemType.Opportunity, seed.Opportunity.Id));
            });
        }
    }
}
