/*
 * Tests the reminder pop-up an opportunity gets from the shell's reminder button. Each case stores
 * an opportunity with a pop-up reminder, then opens the pop-up through the shell's list as a user
 * would. The case checks the subject text and the icon, snoozes twice, dismisses, and then repeats
 * the icon check for a lead. The reminder's TimeBeforeStart is read back after each step.
 * Everything runs inside UI.Run, so pop-ups left open are disposed afterwards while the shell
 * stays open.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Opportunity.Editor;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Opportunity;
using Xunit;

namespace Tests
{
    public class ReminderTests
    {
        /// <summary>
        /// Images are compared by the colour at the point (8, 8) alone, so icons that differ only
        /// elsewhere compare equal. The cast requires every image passed in to be a Bitmap.
        /// </summary>
        private static Color Pixel(Image image)
        {
            return ((Bitmap)image).GetPixel(8, 8);
        }

        /// <summary>Stores an opportunity with a pop-up reminder and shows its pop-up from the shell.</summary>
        private static FrmOpportunityReminder ShowReminder(string name, OpportunityClassification classification, DateTime expiry)
        {
            // TimeBeforeStart is counted in minutes, as the asserts below compare it with
            // TotalMinutes, so 1440 is one day before the close date.
            OpportunityLong opp = new OpportunityLong()
            {
                Opportunity = new Opportunity() { Name = name, Classification = classification, ExpiryDate = expiry },
                Reminder = new Reminder() { ReminderType = ReminderType.Popup, TimeBeforeStart = 1440 }
            };
            UI.Db.OpportunityDB.Insert(ref opp, new Quote[0], new ItemLink[0]);
            // OnShell picks the list item by name, so the list must be refreshed after the insert;
            // otherwise FindIndex gives -1 and no opportunity is selected.
            UI.Shell.RefreshList();
            UI.OnShell(name, "m_cmdReminder");
            // OpenForm takes the last open form of the type, which is the pop-up just shown.
            return UI.OpenForm<FrmOpportunityReminder>();
        }

        private static void Snooze(FrmOpportunityReminder frm, string time)
        {
            UI.Find<ComboBox>(frm, "m_cmbPopupReminder").SelectedItem = time;
            UI.Click(frm, "m_cmdSnooze");
            // The pop-up being disposed shows that snoozing closes it.
            Assert.True(frm.IsDisposed);
        }

        [Fact]
        public void PopupShowsTheOpportunityDismissMarksItAndSnoozeMovesIt()
        {
            UI.Run(() =>
            {
                DateTime expiry = DateTime.UtcNow.Date.AddDays(5);
                FrmOpportunityReminder frm = ShowReminder("Popup deal", OpportunityClassification.Opportunity, expiry);
                Assert.Equal(string.Format("Opportunity \"Popup deal\" closes on {0}.", expiry.ToLocalTime().ToShortDateString()), UI.Find<Label>(frm, "m_lblSubject").Text);
                Assert.Equal(Pixel(ControlIconList.ImageList.Images[ControlIconList.Opportunity]), Pixel(UI.Find<PictureBox>(frm, "m_imgDesc").Image));
                Assert.NotEqual(Pixel(ControlIconList.ImageList.Images[ControlIconList.Lead]), Pixel(UI.Find<PictureBox>(frm, "m_imgDesc").Image));
                Assert.Equal(new Size(16, 16), frm.Icon.Size);

                // One day of a close date five days away leaves the whole minutes until then.
                DateTime before = DateTime.Now;
                Snooze(frm, "1 day");
                int left = OpportunityTests.Stored("Popup deal").Reminder.TimeBeforeStart;
                // The stored value must fall between the bound using Now after the snooze and the
                // bound using the time before it. With the local close date at midnight five days
                // on and the time at 10:00, that is 3 days 14 hours, or 5160 minutes.
                Assert.InRange(left, (int)(expiry.ToLocalTime().Date - DateTime.Now.AddDays(1)).TotalMinutes, (int)(expiry.ToLocalTime().Date - before.AddDays(1)).TotalMinutes);

                // A delay past the close date is stored as the negated minutes from the close date
                // to now plus the delay, so the reminder falls due two weeks from now.
                UI.OnShell("Popup deal", "m_cmdReminder");
                before = DateTime.Now;
                Snooze(UI.OpenForm<FrmOpportunityReminder>(), "2 weeks");
                int past = OpportunityTests.Stored("Popup deal").Reminder.TimeBeforeStart;
                // Continuing that example at 10:00, now plus 14 days lies 9 days 10 hours past the
                // close date, so the stored value is about -13560. The later Now gives the lower
                // bound.
                Assert.InRange(past, -(int)(DateTime.Now.AddDays(14) - expiry.ToLocalTime().Date).TotalMinutes, -(int)(before.AddDays(14) - expiry.ToLocalTime().Date).TotalMinutes);

                UI.OnShell("Popup deal", "m_cmdReminder");
                // Checking that Notified is still false first shows that the dismiss below is what
                // sets it.
                Assert.False(OpportunityTests.Stored("Popup deal").Reminder.Notified);
                UI.Click(UI.OpenForm<FrmOpportunityReminder>(), "m_cmdDismiss");
                Assert.True(OpportunityTests.Stored("Popup deal").Reminder.Notified);

                FrmOpportunityReminder lead = ShowReminder("Popup lead", OpportunityClassification.Lead, expiry);
                Assert.Equal(Pixel(ControlIconList.ImageList.Images[ControlIconList.Lead]), Pixel(UI.Find<PictureBox>(lead, "m_imgDesc").Image));
            });
        }
    }
}
