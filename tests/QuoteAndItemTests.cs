using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Email.Action.EventArgs;
using PELDEBEX.Client.Framework.Generic;
using PELDEBEX.Client.Framework.Note.Editor.EventArgs;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Opportunity.Editor;
using PELDEBEX.Shell;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Email;
using PELDEBEX.ServerCluster.Opportunity;
using Xunit;
using Task = PELDEBEX.ServerCluster.Task.Task;

namespace Tests
{
    public class QuoteAndItemTests
    {
        private static string NewDocument(string name, string content)
        {
            // A fresh folder for each call keeps the file's own name, which the quote later shows
            // as its document name, without clashing with an earlier file.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, content);
            return path;
        }

        private static string Download(Quote quote)
        {
            // The transfer gives back a local path, and the text read from it is the stored
            // document's content.
            return File.ReadAllText(UI.Db.BinaryFileTransferImpl.DownloadFromServerToClient(quote.BinaryFileId));
        }

        private static void SelectRow(FrmOpportunityViewer frm, string grid, string column, object value)
        {
            GridControl control = UI.Find<GridControl>(frm, grid);
            // Only "m_grdItems" maps to the items view; every other grid name is read through the
            // quotes view. When no row has the value, IndexOf gives -1 and the row indexer fails,
            // so a wrong value stops the test here.
            int index = ViewTests.Rows(frm, grid == "m_grdItems" ? "m_gvwItems" : "m_gvwQuotes", column).IndexOf(value);
            control.Rows[index].Selected = true;
        }

        /// <summary>Picks the item from the "New..." drop-down; gives back the captions it listed.</summary>
        private static string[] NewItem(FrmOpportunityViewer frm, string menuItem)
        {
            DropDownButton button = UI.Find<DropDownButton>(frm, "m_cmdNew");
            button.PerformClick();
            // The captions are taken in menu order, before the chosen item is clicked.
            ToolStripItem[] items = button.ContextMenuStrip.Items.Cast<ToolStripItem>().ToArray();
            items.Single(i => i.Name == menuItem).PerformClick();
            return items.Select(i => i.Text).ToArray();
        }

        [Fact]
        public void QuotesAreAddedEditedAndDeletedWithTheirDocuments()
        {
            UI.Run(() =>
            {
                FrmOpportunityViewer frm = OpportunityTests.Open("Quoted deal");
                string document = NewDocument("offer.txt", "Offer A");
                string refused = null;
                // Runs when the first New Quote click opens the quote viewer. An emptied name is
                // refused, and the message is kept in refused and checked once the click returns.
                // The quote is then filled in, given a document and saved.
                UI.Answer<FrmQuoteViewer>(quote =>
                {
                    Func<string> box = UI.AnswerBox(DialogResult.OK);
                    UI.Find<TextEdit>(quote, "m_txtName").Text = "typed";
                    UI.Find<TextEdit>(quote, "m_txtName").Text = string.Empty;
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
                UI.Answer<FrmQuoteViewer>(quote => { UI.Find<TextEdit>(quote, "m_txtName").Text = "Offer Z"; UI.Click(quote, "m_cmdOK"); });
                UI.Click(frm, "m_cmdNewQuote");
                Assert.Equal(new object[] { "Offer A", "Offer Z" }, ViewTests.Rows(frm, "m_gvwQuotes", "QuoteName"));

                // The second unsaved row leads to its own quote, not to the first.
                string shown = null;
                // Captures the name the quote viewer opened with, to prove it belongs to Offer Z,
                // then renames it.
                UI.Answer<FrmQuoteViewer>(quote => { shown = UI.Find<TextEdit>(quote, "m_txtName").Text; UI.Find<TextEdit>(quote, "m_txtName").Text = "Offer Y"; UI.Click(quote, "m_cmdOK"); });
                SelectRow(frm, "m_grdQuotes", "QuoteName", "Offer Z");
                UI.Click(frm, "m_cmdEditQuote");
                Assert.Equal("Offer Z", shown);
                UI.Click(frm, "m_cmdApply");
                Guid id = OpportunityTests.Stored("Quoted deal").Opportunity.Id;
                // Offer Y replaced Offer Z, so the server holds two quotes after Apply; they are
                // sorted by name for the check.
                Assert.Equal(new[] { "Offer A", "Offer Y" }, UI.Db.QuoteDB.LoadAll(id).Select(q => q.Name).OrderBy(n => n));
                Quote stored = UI.Db.QuoteDB.LoadAll(id).Single(q => q.Name == "Offer A");
                Assert.Equal(new object[] { "Offer A", "first", DateTime.Today.AddDays(20), "offer.txt", "Offer A" },
                             new object[] { stored.Name, stored.Comment, stored.ExpiryDate, stored.DocumentName, Download(stored) });

                UI.Answer<FrmQuoteViewer>(quote =>
                {
                    Assert.Equal("offer.txt", UI.Find<TextEdit>(quote, "m_txtDocument").Text);
                    UI.Find<TextEdit>(quote, "m_txtName").Text = "Offer B";
                    // Removing the document is expected to leave the stored quote without a file,
                    // which is checked on its BinaryFileId after Apply.
                    UI.Click(quote, "m_cmdRemoveDocument");
                    UI.Click(quote, "m_cmdOK");
                });
                SelectRow(frm, "m_grdQuotes", "QuoteName", "Offer A");
                UI.Click(frm, "m_cmdEditQuote");
                Assert.Contains("Offer B", ViewTests.Rows(frm, "m_gvwQuotes", "QuoteName"));
                UI.Click(frm, "m_cmdApply");
                stored = UI.Db.QuoteDB.LoadAll(id).Single(q => q.Name == "Offer B");
                Assert.Equal(Guid.Empty, stored.BinaryFileId);

                // Confirms the delete; the returned function is not kept because the message text
                // is not checked.
                UI.AnswerBox(DialogResult.Yes);
                SelectRow(frm, "m_grdQuotes", "QuoteName", "Offer B");
                UI.Click(frm, "m_cmdDeleteQuote");
                Assert.Equal(new object[] { "Offer Y" }, ViewTests.Rows(frm, "m_gvwQuotes", "QuoteName"));
                UI.Click(frm, "m_cmdOK");
                Assert.Equal("Offer Y", UI.Db.QuoteDB.LoadAll(id).Single().Name);
            });
        }

        [Fact]
        public void EmailQuoteHandsACopyOfTheDocumentAndTheLinkedAddressesToTheEmailEditor()
        {
            UI.Run(() =>
            {
                // Acme website deal is not created here, so it must already be on the server with
                // a quote document and a linked entity that has an address.
                UI.OnShell("Acme website deal", "m_cmdOpen");
                FrmOpportunityViewer frm = UI.OpenForm<FrmOpportunityViewer>();
                string details = null;
                UI.Answer<FrmItem>(email => { details = UI.Find<TextBox>(email, "m_txtDetails").Text; UI.Click(email, "m_cmdOK"); });
                UI.Click(frm, "m_cmdEmailQuote");

                string[] lines = details.Split(new[] { "\r\n" }, StringSplitOptions.None);
                Assert.Equal("To: Acme Ltd <sales@acme.example>", lines[0]);
                // The third line is the Attachments line; with a single attachment, the rest of it
                // is one path.
                string copy = lines[2].Substring("Attachments: ".Length);
                // The copy's folder name is taken from the copy itself, so the check is only that
                // it sits one folder below TempPath, under the document's name.
                Assert.Equal(Path.Combine(PELDEBEX.Client.Global.Global.TempPath, Path.GetFileName(Path.GetDirectoryName(copy)), "Acme-quote.txt"), copy);
                Assert.Equal("Website relaunch: 12,500 EUR, delivery in 8 weeks.", File.ReadAllText(copy));
            });
        }

        [Fact]
        public void LinkedItemsAreCreatedThroughTheirModulesOpenedSortedAndRemoved()
        {
            UI.Run(() =>
            {
                UI.Find<TextBox>(UI.Shell, "m_txtTitle").Text = "Linked unsaved";
                UI.Click(UI.Shell, "m_cmdNewOpportunity");
                Func<string> refused = UI.AnswerBox(DialogResult.OK);
                // The opportunity composed here was never saved, so the New menu is refused with a
                // message.
                NewItem(UI.OpenForm<FrmOpportunityViewer>(), "m_mnuTask");
                Assert.Equal("You need to save the opportunity before adding new items.", refused());

                FrmOpportunityViewer frm = OpportunityTests.Open("Linked deal");
                // Each pass registers the compose answer before the menu is used. The foreach
                // variable is new for each pass, so each lambda types its own subject.
                foreach (string[] item in new[] { new[] { "m_mnuTask", "Linked task" }, new[] { "m_mnuCalendar", "Linked meeting" }, new[] { "m_mnuNote", "Linked note" } })
                {
                    UI.Answer<FrmItem>(compose => { UI.Find<TextBox>(compose, "m_txtSubject").Text = item[1]; UI.Click(compose, "m_cmdOK"); });
                    Assert.Equal(new[] { "Note", "Task", "Appointment" }, NewItem(frm, item[0]));
                }

                // A click on the Type header orders the unsaved rows by their item type: note, task, appointment.
                GridControl grid = UI.Find<GridControl>(frm, "m_grdItems");
                // DataGridView.OnColumnHeaderMouseClick is protected, so it is reached through
                // reflection; column 0 with row -1 is the header of the first column, the Type
                // column.
                typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(grid, new object[] { new DataGridViewCellMouseEventArgs(0, -1, 1, 1, new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0)) });
                Assert.Equal(new object[] { "Linked note", "Linked task", "Linked meeting" }, ViewTests.Rows(frm, "m_gvwItems", "Subject"));

                // Each unsaved row leads to its own item: the note opens, and removing the meeting keeps the task.
                string viewed = null;
                UI.Answer<FrmItem>(view => { viewed = view.Text + ": " + UI.Find<TextBox>(view, "m_txtSubject").Text; UI.Click(view, "m_cmdOK"); });
                SelectRow(frm, "m_grdItems", "Subject", "Linked note");
                UI.Click(frm, "m_cmdEditItem");
                Assert.Equal("Note: Linked note", viewed);

                UI.AnswerBox(DialogResult.Yes);
                SelectRow(frm, "m_grdItems", "Subject", "Linked meeting");
                UI.Click(frm, "m_cmdRemoveItem");
                Assert.Equal(new object[] { "Linked note", "Linked task" }, ViewTests.Rows(frm, "m_gvwItems", "Subject"));
                UI.Click(frm, "m_cmdApply");
                Guid id = OpportunityTests.Stored("Linked deal").Opportunity.Id;
                // After Apply the server holds links to the note and the task only, because the
                // meeting was removed before it was saved.
                Assert.Equal(new[] { "Linked note", "Linked task" }, UI.Db.ItemLinkDB.ListAll(LinkedItemType.Opportunity, id).Select(l => l.Subject).OrderBy(s => s));

                // A saved item that is removed is deleted on the server.
                UI.AnswerBox(DialogResult.Yes);
                SelectRow(frm, "m_grdItems", "Subject", "Linked task");
                UI.Click(frm, "m_cmdRemoveItem");
                UI.Click(frm, "m_cmdOK");
                Assert.Equal("Linked note", UI.Db.ItemLinkDB.ListAll(LinkedItemType.Opportunity, id).Single().Subject);

                // A cancelled appointment's pending link takes no note or task made elsewhere; a composed e-mail is linked when sent.
                frm = OpportunityTests.Open("Linked pending");
                UI.Answer<FrmItem>(compose => UI.Click(compose, "m_cmdCancel"));
                NewItem(frm, "m_mnuCalendar");
                UI.Answer<FrmItem>(compose => { UI.Find<TextBox>(compose, "m_txtSubject").Text = "Linked other note"; UI.Click(compose, "m_cmdOK"); });
                // A note and a task made outside this viewer: the note goes through NoteEditor,
                // which raises NewNote, and the task is sent as StandardKeys.New straight to the
                // opportunity editor. Neither may land in the viewer's items.
                Actions.PerformAction("Note.Editor.Modules.NoteEditor", "Note.Editor.SupportedKeys.ComposeNoteDialog", UI.Shell, new ComposeNewNoteArgs(string.Empty, null, null, EntityRelationType.Source));
                Actions.PerformAction<Task, StandardKeys>("Opportunity.Editor.Modules.OpportunityEditor", StandardKeys.New, UI.Shell, new NewEventArgs<Task>(UI.Server.AddTask("Linked other task"), UI.Server.LoginUserId, true));
                Assert.Empty(ViewTests.Rows(frm, "m_gvwItems", "Subject"));
                UI.Answer<FrmItem>(email => UI.Click(email, "m_cmdOK"));
                OpportunityEditor.CreateItem(frm, LinkedItemType.Email, new List<EntityBase>(), null);
                Email sent = new Email() { Id = Guid.NewGuid(), Subject = "Linked e-mail", Timestamp = DateTime.UtcNow };
                ModuleInfoCollection.DefaultModule.RaiseEvent("Email.Action.EventKeys.NewEmail", UI.Shell, new NewEmailEventArgsList(new[] { new NewEmailEventArgs(ItemDirection.OutBound, sent) }));
                Assert.Equal(new object[] { "Linked e-mail" }, ViewTests.Rows(frm, "m_gvwItems", "Subject"));
            });
        }

        [Fact]
        public void SaveQuoteStoresTheQuoteWithItsDocument()
        {
            UI.Run(() =>
            {
                OpportunityLong opportunity = new OpportunityLong() { Opportunity = new Opportunity() { Name = "Stored deal" } };
                // The opportunity goes straight into the database with no viewer open, and its id
                // is the one the quote belongs to.
                Guid id = UI.Db.OpportunityDB.Insert(ref opportunity, new Quote[0], new ItemLink[0]);
                // TempLoc points at a local file, which Save is expected to upload as the quote's
                // document.
                Quote quote = new Quote() { OpportunityId = id, Name = "Stored quote", DocumentName = "stored.txt", TempLoc = NewDocument("stored.txt", "Stored terms") };
                OpportunityEditor.instanceOf().Save(quote);
                Quote stored = UI.Db.QuoteDB.LoadAll(id).Single(q => q.Name == "Stored quote");
                Assert.Equal("Stored terms", Download(stored));
            });
        }
    }
}
