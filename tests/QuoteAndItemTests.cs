using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Opportunity.Editor;
using PELDEBEX.Shell;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Opportunity;
using Xunit;

namespace Tests
{
    public class QuoteAndItemTests
    {
        private static string NewDocument(string name, string content)
        {
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        private static string Download(Quote quote)
        {
            return File.ReadAllText(UI.Db.BinaryFileTransferImpl.DownloadFromServerToClient(quote.BinaryFileId));
        }

        private static void SelectRow(FrmOpportunityViewer frm, string grid, string column, object value)
        {
            GridControl control = UI.Find<GridControl>(frm, grid);
            int index = ViewTests.Rows(frm, grid == "m_grdItems" ? "m_gvwItems" : "m_gvwQuotes", column).IndexOf(value);
            control.Rows[index].Selected = true;
        }

        /// <summary>Picks the item from the "New..." drop-down; gives back the captions it listed.</summary>
        private static string[] NewItem(FrmOpportunityViewer frm, string menuItem)
        {
            DropDownButton button = UI.Find<DropDownButton>(frm, "m_cmdView");
            button.PerformClick();
            ToolStripItem[] items = button.ContextMenuStrip.Items.Cast<ToolStripItem>().ToArray();
            items.Single(i => i.Name == menuItem).PerformClick();
            return items.Select(i => i.Text).ToArray();
        }

        [Fact]
        public void J7_QuotesAreAddedEditedAndDeletedWithTheirDocuments()
        {
            UI.Run(() =>
            {
                FrmOpportunityViewer frm = OpportunityJobTests.Open("J7 deal");
                string document = NewDocument("offer.txt", "Offer A");
                string refused = null;
                UI.Answer<FrmQuoteViewer>(quote =>
                {
                    Func<string> box = UI.AnswerBox(DialogResult.OK);
                    UI.Click(quote, "m_cmdOK");
                    refused = box();
                    UI.Find<TextEdit>(quote, "m_txtName").Text = "Offer A";
                    UI.Find<DateEdit>(quote, "m_dtExpiryDate").EditValue = DateTime.Today.AddDays(20);
                    UI.Find<MemoEdit>(quote, "m_txtComments").Text = "first";
                    UI.AnswerFileDialog(document);
                    UI.Click(quote, "m_cmdNewDocument");
                    UI.Click(quote, "m_cmdOK");
                });
                UI.Click(frm, "m_cmdNewQuote");
                Assert.Equal(LanguageService.GetString("Form.Opportunity.Viewer.FrmQuoteViewer.Validation.Message1"), refused);
                Assert.Equal(new object[] { "Offer A" }, ViewTests.Rows(frm, "m_gvwQuotes", "QuoteName"));
                UI.Click(frm, "m_cmdApply");
                Guid id = OpportunityJobTests.Stored("J7 deal").Opportunity.Id;
                Quote stored = UI.Db.QuoteDB.LoadAll(id).Single();
                Assert.Equal(new object[] { "Offer A", "first", DateTime.Today.AddDays(20), "offer.txt", "Offer A" },
                             new object[] { stored.Name, stored.Comment, stored.ExpiryDate, stored.DocumentName, Download(stored) });

                UI.Answer<FrmQuoteViewer>(quote =>
                {
                    Assert.Equal("offer.txt", UI.Find<TextEdit>(quote, "m_txtDocument").Text);
                    UI.Find<TextEdit>(quote, "m_txtName").Text = "Offer B";
                    UI.Click(quote, "m_cmdRemoveDocument");
                    UI.Click(quote, "m_cmdOK");
                });
                UI.Click(frm, "m_cmdEditQuote");
                Assert.Equal(new object[] { "Offer B" }, ViewTests.Rows(frm, "m_gvwQuotes", "QuoteName"));
                UI.Click(frm, "m_cmdApply");
                stored = UI.Db.QuoteDB.LoadAll(id).Single();
                Assert.Equal("Offer B", stored.Name);
                Assert.Equal(Guid.Empty, stored.BinaryFileId);

                UI.AnswerBox(DialogResult.Yes);
                UI.Click(frm, "m_cmdDeleteQuote");
                Assert.Empty(ViewTests.Rows(frm, "m_gvwQuotes", "QuoteName"));
                UI.Click(frm, "m_cmdOK");
                Assert.Empty(UI.Db.QuoteDB.LoadAll(id));
            });
        }

        [Fact]
        public void J7_EmailQuoteHandsACopyOfTheDocumentAndTheLinkedAddressesToTheEmailEditor()
        {
            UI.Run(() =>
            {
                UI.OnShell("Acme website deal", "m_cmdOpen");
                FrmOpportunityViewer frm = UI.OpenForm<FrmOpportunityViewer>();
                string details = null;
                UI.Answer<FrmItem>(email => { details = UI.Find<TextBox>(email, "m_txtDetails").Text; UI.Click(email, "m_cmdOK"); });
                UI.Click(frm, "m_cmdEmailQuote");

                string[] lines = details.Split(new[] { "\r\n" }, StringSplitOptions.None);
                Assert.Equal("To: Acme Ltd <sales@acme.example>", lines[0]);
                string copy = lines[2].Substring("Attachments: ".Length);
                Assert.Equal(Path.Combine(PELDEBEX.Client.Global.Global.TempPath, Path.GetFileName(Path.GetDirectoryName(copy)), "Acme-quote.txt"), copy);
                Assert.Equal("Website relaunch: 12,500 EUR, delivery in 8 weeks.", File.ReadAllText(copy));
            });
        }

        [Fact]
        public void J8_LinkedItemsAreCreatedThroughTheirModulesOpenedSortedAndRemoved()
        {
            UI.Run(() =>
            {
                UI.Find<TextBox>(UI.Shell, "m_txtTitle").Text = "J8 unsaved";
                UI.Click(UI.Shell, "m_cmdNewOpportunity");
                Func<string> refused = UI.AnswerBox(DialogResult.OK);
                NewItem(UI.OpenForm<FrmOpportunityViewer>(), "m_mnuTask");
                Assert.Equal("You need to save the opportunity before adding new items.", refused());

                FrmOpportunityViewer frm = OpportunityJobTests.Open("J8 deal");
                foreach (string[] item in new[] { new[] { "m_mnuTask", "J8 task" }, new[] { "m_mnuCalendar", "J8 meeting" }, new[] { "m_mnuNote", "J8 note" } })
                {
                    UI.Answer<FrmItem>(compose => { UI.Find<TextBox>(compose, "m_txtSubject").Text = item[1]; UI.Click(compose, "m_cmdOK"); });
                    Assert.Equal(new[] { "Note", "Task", "Appointment" }, NewItem(frm, item[0]));
                }
                Assert.Equal(new[] { "J8 meeting", "J8 note", "J8 task" }, ViewTests.Rows(frm, "m_gvwItems", "Subject").Cast<string>().OrderBy(s => s));
                UI.Click(frm, "m_cmdApply");
                Guid id = OpportunityJobTests.Stored("J8 deal").Opportunity.Id;
                Assert.Equal(3, UI.Db.ItemLinkDB.ListAll(LinkedItemType.Opportunity, id).Count);

                // A click on the Type header orders the rows by item type: note, task, appointment.
                GridControl grid = UI.Find<GridControl>(frm, "m_grdItems");
                typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(0, -1, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)) });
                Assert.Equal(new object[] { "J8 note", "J8 task", "J8 meeting" }, ViewTests.Rows(frm, "m_gvwItems", "Subject"));

                string viewed = null;
                UI.Answer<FrmItem>(view => { viewed = view.Text + ": " + UI.Find<TextBox>(view, "m_txtSubject").Text; UI.Click(view, "m_cmdOK"); });
                SelectRow(frm, "m_grdItems", "Subject", "J8 task");
                UI.Click(frm, "m_cmdEditItem");
                Assert.Equal("Task: J8 task", viewed);

                UI.AnswerBox(DialogResult.Yes);
                SelectRow(frm, "m_grdItems", "Subject", "J8 meeting");
                UI.Click(frm, "m_cmdRemoveItem");
                Assert.Equal(new object[] { "J8 note", "J8 task" }, ViewTests.Rows(frm, "m_gvwItems", "Subject"));
                UI.Click(frm, "m_cmdOK");
                Assert.Equal(new[] { "J8 note", "J8 task" }, UI.Db.ItemLinkDB.ListAll(LinkedItemType.Opportunity, id).Select(l => l.Subject).OrderBy(s => s));
            });
        }

        [Fact]
        public void J10_SaveQuoteStoresTheQuoteWithItsDocument()
        {
            UI.Run(() =>
            {
                OpportunityLong opportunity = new OpportunityLong() { Opportunity = new Opportunity() { Name = "J10 deal" } };
                Guid id = UI.Db.OpportunityDB.Insert(ref opportunity, new Quote[0], new ItemLink[0]);
                Quote quote = new Quote() { OpportunityId = id, Name = "J10 quote", DocumentName = "j10.txt", TempLoc = NewDocument("j10.txt", "J10 terms") };
                OpportunityEditor.instanceOf().Save(quote);
                Quote stored = UI.Db.QuoteDB.LoadAll(id).Single(q => q.Name == "J10 quote");
                Assert.Equal("J10 terms", Download(stored));
            });
        }
    }
}
