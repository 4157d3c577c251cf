/*
 * UI tests of the opportunity viewer, each run through UI.Run. A viewer is opened either by
 * composing with the shell's buttons or through Open, which first inserts the opportunity into the
 * server's database. Its controls are then found by name, set and clicked, and Stored reads back
 * what the in-memory server holds. Message boxes and dialogs are answered through UI.AnswerBox and
 * UI.Answer, registered before the click that brings them up. The function AnswerBox returns is
 * compared with the expected language string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using PELDEBEX.Client.Language;
using PELDEBEX.Client.Opportunity.Editor;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.Server.Stub;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Opportunity;
using Xunit;

namespace Tests
{
    public class OpportunityTests
    {
        /// <summary>Stores a new opportunity on the server and opens it from the shell.</summary>
        internal static FrmOpportunityViewer Open(string name, DateTime expiry = default(DateTime))
        {
            // The login user owns the opportunity; when no expiry is given it keeps
            // default(DateTime). It is stored with no quotes and no item links.
            OpportunityLong opp = new OpportunityLong() { Opportunity = new Opportunity() { Name = name, OwnerId = UI.Server.LoginUserId, ExpiryDate = expiry } };
            UI.Db.OpportunityDB.Insert(ref opp, new Quote[0], new ItemLink[0]);
            // FrmShell sets its list's data source only in RefreshList, so without this call the
            // new name would not be in the list that OnShell picks from.
            UI.Shell.RefreshList();
            UI.OnShell(name, "m_cmdOpen");
            return UI.OpenForm<FrmOpportunityViewer>();
        }

        internal static OpportunityLong Stored(string name)
        {
            // SingleOrDefault gives null when no opportunity has the name and throws when two do,
            // so tests that read opportunities back by name need names of their own.
            return UI.Server.Opportunities.SingleOrDefault(o => o.Opportunity.Name == name);
        }

        private static void SelectEntities(params string[] names)
        {
            ListBox list = UI.Find<ListBox>(UI.Shell, "m_lstEntities");
            // The list is cleared first so that only the named entities end up selected, and names
            // not in the list are skipped. SelectedItems come back in list order, not argument
            // order, and that order decides which entity the shell passes as the first one.
            list.ClearSelected();
            for (int i = 0; i < list.Items.Count; i++)
                if (names.Contains(list.Items[i].ToString())) list.SetSelected(i, true);
        }

        [Fact]
        public void ComposeStoresTheNewOpportunityWithItsDefaultsAndRelations()
        {
            UI.Run(() =>
            {
                SelectEntities("Acme Ltd", "Dana Buyer");
                UI.Find<TextBox>(UI.Shell, "m_txtTitle").Text = "Composed deal";
                UI.Click(UI.Shell, "m_cmdNewOpportunity");
                FrmOpportunityViewer frm = UI.OpenForm<FrmOpportunityViewer>();
                Assert.Equal("Composed deal", UI.Find<TextEdit>(frm, "m_txtName").Text);
                // The test set none of these, so type, stage and currency show the editor's
                // defaults for a new opportunity.
                Assert.Equal("New Business", UI.Find<ComboBoxEdit>(frm, "m_cmbType").Text);
                Assert.Equal("Prospecting", UI.Find<ComboBoxEdit>(frm, "m_cmbStage").Text);
                Assert.Equal("EUR", UI.Find<ComboBoxEdit>(frm, "m_cmbCurrency").Text);
                Assert.Equal(new[] { "Acme Ltd", "Dana Buyer" }, UI.Find<ListBox>(frm, "m_lstLinkedTo").Items.Cast<object>().Select(i => i.ToString()));
                UI.Click(frm, "m_cmdOK");

                Assert.True(frm.IsDisposed);
                OpportunityLong stored = Stored("Composed deal");
                Assert.Equal("Prospecting", stored.Stage.Name);
                Assert.Equal("New Business", stored.Type.Name);
                Assert.Equal("EUR", stored.Currency.Name);
                Assert.Equal(OpportunityClassification.Opportunity, stored.Opportunity.Classification);
                // Each relation is read from the opportunity's side, with the entity on the left.
                // Both sides are sorted because the order of the relations is not checked.
                IEnumerable<Guid> related = UI.Db.ItemRelationDB.ListAll(ItemType.Opportunity, stored.Opportunity.Id).Select(r => r.LeftId);
                Assert.Equal(UI.Server.Entities.Where(e => e.Name == "Acme Ltd" || e.Name == "Dana Buyer").Select(e => e.Id).OrderBy(i => i), related.OrderBy(i => i));
                Assert.Contains(UI.Find<ListBox>(UI.Shell, "m_lstOpportunities").Items.Cast<Opportunity>(), o => o.Name == "Composed deal");

                // With no title, the name comes from the first entity selected in the shell.
                SelectEntities("Globex Corp");
                // The title box is emptied, so the shell's args carry an empty title, and Globex
                // Corp, the only selected entity, is their first entity.
                UI.Find<TextBox>(UI.Shell, "m_txtTitle").Text = string.Empty;
                UI.Click(UI.Shell, "m_cmdNewOpportunity");
                Assert.Equal("Globex Corp", UI.Find<TextEdit>(UI.OpenForm<FrmOpportunityViewer>(), "m_txtName").Text);
            });
        }

        [Fact]
        public void ComposeFromEmailListsAndStoresTheEmailLink()
        {
            UI.Run(() =>
            {
                UI.Click(UI.Shell, "m_cmdNewFromEmail");
                FrmOpportunityViewer frm = UI.OpenForm<FrmOpportunityViewer>();
                // The items grid lists just the e-mail the shell passed in, shown by its subject.
                Assert.Equal(new object[] { "Request for a quote" }, ViewTests.Rows(frm, "m_gvwItems", "Subject"));
                UI.Find<TextEdit>(frm, "m_txtName").Text = "Mailed deal";
                UI.Click(frm, "m_cmdOK");

                // Single requires exactly one link: it must be typed as an e-mail and point at the
                // server's only e-mail, which Single on Emails also requires.
                ItemLink link = UI.Db.ItemLinkDB.ListAll(LinkedItemType.Opportunity, Stored("Mailed deal").Opportunity.Id).Single();
                Assert.Equal(LinkedItemType.Email, link.SecondaryType);
                Assert.Equal(UI.Server.Emails.Single().Email.Id, link.SecondaryId);
            });
        }

        [Fact]
        public void ApplyOkCancelAndAnEmptyNameDoWhatTheySay()
        {
            UI.Run(() =>
            {
                FrmOpportunityViewer frm = Open("Saved deal");
                UI.Find<TextEdit>(frm, "m_txtName").Text = "Saved renamed";
                UI.Find<SpinEdit>(frm, "m_spnProbability").Value = 30;
                UI.Find<RadioGroup>(frm, "m_rdgOppLead").SelectedIndex = 1;
                // Apply saves but keeps the viewer open; the disabled Apply button shows that
                // nothing is left to save.
                UI.Click(frm, "m_cmdApply");
                Assert.True(frm.Visible);
                Assert.False(UI.Find<SimpleButton>(frm, "m_cmdApply").Enabled);
                Assert.Equal(30, Stored("Saved renamed").Opportunity.Probability);
                Assert.Equal(OpportunityClassification.Lead, Stored("Saved renamed").Opportunity.Classification);

                // Cancel with a change asks; No keeps the viewer open.
                UI.Find<MemoEdit>(frm, "m_txtComments").Text = "changed";
                // Registered before the click because the box is shown while the click is handled.
                // Answering No keeps the unsaved comment, which the later OK stores.
                Func<string> asked = UI.AnswerBox(DialogResult.No);
                UI.Click(frm, "m_cmdCancel");
                Assert.Equal(LanguageService.GetString("Form.Opportunity.Viewer.FrmOpportunityViewer.Close.Message1"), asked());
                Assert.True(frm.Visible);

                // An empty name is refused and nothing is stored.
                UI.Find<TextEdit>(frm, "m_txtName").Text = string.Empty;
                Func<string> refused = UI.AnswerBox(DialogResult.OK);
                UI.Click(frm, "m_cmdOK");
                Assert.Equal(LanguageService.GetString("Form.Opportunity.Viewer.FrmOpportunityViewer.Validation.Message1"), refused());
                Assert.True(frm.Visible);
                // The refused save stored nothing, so the comment typed before it is still absent
                // on the server.
                Assert.NotEqual("changed", Stored("Saved renamed").Opportunity.Comment);

                UI.Find<TextEdit>(frm, "m_txtName").Text = "Saved final";
                UI.Click(frm, "m_cmdOK");
                Assert.True(frm.IsDisposed);
                Assert.Equal("changed", Stored("Saved final").Opportunity.Comment);

                // A save that fails on the server is told, and the viewer stays open with the edits.
                frm = Open("Saved gone");
                UI.Find<TextEdit>(frm, "m_txtName").Text = "Saved kept";
                // Taking the opportunity out of the server's private dictionary makes the next
                // save fail without touching the viewer.
                UI.Field<Dictionary<Guid, OpportunityLong>>(UI.Server, "m_opportunities").Remove(Stored("Saved gone").Opportunity.Id);
                Func<string> failed = UI.AnswerBox(DialogResult.OK);
                UI.Click(frm, "m_cmdOK");
                Assert.Equal("Could not save the opportunity.", failed());
                Assert.Equal("Saved kept", UI.Find<TextEdit>(frm, "m_txtName").Text);
                Assert.True(frm.Visible);
            });
        }

        [Fact]
        public void ReminderNeedsACloseDateIsStoredAndDeletedWhenUnticked()
        {
            UI.Run(() =>
            {
                // No expiry is given, so the first tick of the reminder is expected to be refused
                // and undone.
                FrmOpportunityViewer frm = Open("Reminded deal");
                CheckEdit reminder = UI.Find<CheckEdit>(frm, "m_chkReminder");
                DateEdit closeDate = UI.Find<DateEdit>(frm, "m_dtCloseDate");
                Func<string> refused = UI.AnswerBox(DialogResult.OK);
                reminder.Checked = true;
                Assert.Equal(LanguageService.GetString("Form.Opportunity.Viewer.FrmOpportunitykViewer.SetCloseDate.Message"), refused());
                Assert.False(reminder.Checked);

                // The user ticks the close date's box: the date it shows is the close date.
                UI.ClickAt(closeDate, 10, closeDate.Height / 2);
                Assert.Equal(closeDate.Value, closeDate.EditValue);
                reminder.Checked = true;
                // Index 1 of the reminder type is expected to store ReminderType.Email, and "1
                // hour" to store 60 minutes, the same mapping ReminderUtils is tested for.
                UI.Find<ComboBoxEdit>(frm, "m_cmbReminderType").SelectedIndex = 1;
                UI.Find<ComboBoxEdit>(frm, "m_cmbReminder").Text = "1 hour";
                UI.Click(frm, "m_cmdApply");
                Reminder stored = Stored("Reminded deal").Reminder;
                Assert.Equal(ReminderType.Email, stored.ReminderType);
                Assert.Equal(60, stored.TimeBeforeStart);
                Assert.Equal(closeDate.Value, Stored("Reminded deal").Opportunity.ExpiryDate);

                // Unticked, the box clears the close date, and a reminder is refused again.
                reminder.Checked = false;
                UI.ClickAt(closeDate, 10, closeDate.Height / 2);
                Assert.Null(closeDate.EditValue);
                refused = UI.AnswerBox(DialogResult.OK);
                reminder.Checked = true;
                Assert.Equal(LanguageService.GetString("Form.Opportunity.Viewer.FrmOpportunitykViewer.SetCloseDate.Message"), refused());
                // OK with the reminder unticked deletes the stored reminder, so it reads back as
                // null.
                UI.Click(frm, "m_cmdOK");
                Assert.Null(Stored("Reminded deal").Reminder);
            });
        }

        [Fact]
        public void AssignToStaysBehindTheLicenceAndStoresTheTickedUsers()
        {
            UI.Run(() =>
            {
                FrmOpportunityViewer frm = Open("Assigned deal");
                Assert.False(UI.Find<SimpleButton>(frm, "m_cmdAssignTo").Enabled);

                // The user dialog is answered before it opens: two users are ticked, Carla before
                // Bob.
                UI.Answer<frmChooseUsers>(dialog =>
                {
                    CheckedListBox users = UI.Find<CheckedListBox>(dialog, "m_lstUsers");
                    users.SetItemChecked(users.Items.IndexOf("Carla Support"), true);
                    users.SetItemChecked(users.Items.IndexOf("Bob Sales"), true);
                    UI.Click(dialog, "m_cmdOK");
                });
                // The licence keeps the button disabled: the try begins behind it, at its handler.
                typeof(FrmOpportunityViewer).GetMethod("m_cmdAssignTo_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(frm, new object[] { frm, EventArgs.Empty });
                // The viewer lists Bob before Carla, although Carla was ticked first.
                Assert.Equal(new[] { "Bob Sales", "Carla Support" }, UI.Find<ListBox>(frm, "m_lstAssignedTo").Items.Cast<object>().Select(i => i.ToString()));

                UI.Click(frm, "m_cmdOK");
                Assert.Equal(new[] { "Bob Sales", "Carla Support" },
                             Stored("Assigned deal").AssignedToUsers.Select(id => UI.Db.UserDB.ReadAll().Single(u => u.Id == id).Name).OrderBy(n => n));
            });
        }
    }
}
