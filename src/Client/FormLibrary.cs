// The client's shared dialogs and helpers.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace PELDEBEX.Library.ClientLibrary
{
    public static class EmailAddress
    {
        /// <summary>One recipient: "Name &lt;address&gt;", or the bare address when there is no name.</summary>
        public static string GetEmailAddress(string name, string email)
        {
            // Name "N" with address "E" gives "N <E>"; a null or empty name gives "E" alone, and a
            // null address with no name gives null.
            return string.IsNullOrEmpty(name) ? email : string.Format("{0} <{1}>", name, email);
        }
    }
}

namespace PELDEBEX.Library.FormLibrary
{
    /// <summary>The client's message box; each button is named after the answer it gives.</summary>
    public class PELDEBEXMessageBox : Form
    {
        /// <summary>
        /// The form sizes itself to its contents; the label wraps at 400 pixels wide with no height
        /// limit.
        /// </summary>
        private PELDEBEXMessageBox(string text, string caption, MessageBoxButtons buttons)
        {
            Text = caption;
            Name = "PELDEBEXMessageBox";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);

            FlowLayoutPanel panel = new FlowLayoutPanel() { FlowDirection = FlowDirection.TopDown, AutoSize = true };
            panel.Controls.Add(new Label() { Name = "m_lblText", Text = text, AutoSize = true, MaximumSize = new Size(400, 0), Margin = new Padding(0, 0, 0, 12) });
            FlowLayoutPanel buttonPanel = new FlowLayoutPanel() { AutoSize = true };
            // YesNo gives Yes and No, OKCancel gives OK and Cancel; every other MessageBoxButtons
            // value falls back to a single OK button.
            DialogResult[] answers = buttons == MessageBoxButtons.YesNo ? new[] { DialogResult.Yes, DialogResult.No }
                                   : buttons == MessageBoxButtons.OKCancel ? new[] { DialogResult.OK, DialogResult.Cancel }
                                   : new[] { DialogResult.OK };
            foreach (DialogResult answer in answers)
                buttonPanel.Controls.Add(new Button() { Name = answer.ToString(), Text = answer.ToString(), DialogResult = answer });
            panel.Controls.Add(buttonPanel);
            Controls.Add(panel);
            // The first button is Yes or OK, so pressing Enter gives that answer.
            AcceptButton = (IButtonControl)buttonPanel.Controls[0];
        }

        /// <summary>
        /// The using block disposes the form after ShowDialog returns; closing the window from its
        /// title bar makes ShowDialog return Cancel, even for Yes/No.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (PELDEBEXMessageBox box = new PELDEBEXMessageBox(text, caption, buttons))
                return box.ShowDialog();
        }
    }

    /// <summary>Lists the users to tick; OK gives back the ticked ones.</summary>
    public class frmChooseUsers : Form
    {
        /// <summary>
        /// Kept in the same order as the list's items, so a list index i maps to m_users[i].
        /// </summary>
        private readonly Tuple<string, Guid>[] m_users;
        private readonly CheckedListBox m_lstUsers;

        public frmChooseUsers(Tuple<string, Guid>[] users)
        {
            m_users = users;
            Text = "Choose Users";
            ClientSize = new Size(260, 260);
            StartPosition = FormStartPosition.CenterParent;

            m_lstUsers = new CheckedListBox() { Name = "m_lstUsers", CheckOnClick = true, Location = new Point(8, 8), Size = new Size(244, 210) };
            foreach (Tuple<string, Guid> user in users) m_lstUsers.Items.Add(user.Item1);
            Button ok = new Button() { Name = "m_cmdOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(96, 228) };
            Button cancel = new Button() { Name = "m_cmdCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(177, 228) };
            Controls.AddRange(new Control[] { m_lstUsers, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Ticks each row whose id is in userIds and unticks all others; ids that match no listed
        /// user are ignored.
        /// </summary>
        public void SetSelectedUsers(IEnumerable<Guid> userIds)
        {
            for (int i = 0; i < m_users.Length; i++)
                m_lstUsers.SetItemChecked(i, userIds.Contains(m_users[i].Item2));
        }

        /// <summary>
        /// Maps the ticked row indexes back to ids through m_users; the ids follow list order, not
        /// the order they were ticked, and the result is a copied list.
        /// </summary>
        public IEnumerable<Guid> GetSelectedUsers()
        {
            return m_lstUsers.CheckedIndices.Cast<int>().Select(i => m_users[i].Item2).ToList();
        }
    }

    /// <summary>Reminder times as the user picks them: "15 minutes", "1 hour", "2 days", ...</summary>
    public static class ReminderUtils
    {
        /// <summary>
        /// Each entry parses with StringToTimeSpan, and each gives back the same text from
        /// TimeMinutesToString, e.g. "2 days" to 2880 to "2 days".
        /// </summary>
        private static readonly string[] m_reminderTimes =
        {
            "0 minutes", "5 minutes", "10 minutes", "15 minutes", "30 minutes",
            "1 hour", "2 hours", "4 hours", "8 hours", "12 hours",
            "1 day", "2 days", "3 days", "4 days", "1 week", "2 weeks"
        };

        /// <summary>
        /// Ordered from largest to smallest, which TimeMinutesToString needs to pick the largest
        /// unit that fits; each value is that unit in minutes.
        /// </summary>
        private static readonly KeyValuePair<string, int>[] m_units =
        {
            new KeyValuePair<string, int>("week", 7 * 24 * 60),
            new KeyValuePair<string, int>("day", 24 * 60),
            new KeyValuePair<string, int>("hour", 60),
            new KeyValuePair<string, int>("minute", 1)
        };

        public static string[] ReminderTimes { get { return m_reminderTimes; } }

        public static string ReminderDefaultTime { get { return "15 minutes"; } }

        /// <summary>"N unit(s)" to a TimeSpan; text that is no reminder time gives zero.</summary>
        public static TimeSpan StringToTimeSpan(string text)
        {
            // "2 hours" splits into "2" and "hours"; TrimEnd strips every trailing 's', giving
            // "hour", which matches 60, so the result is 120 minutes.
            string[] parts = (text ?? string.Empty).Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            int count;
            // Anything other than exactly two words, or a first word that is not an int, yields
            // zero; int.TryParse accepts a sign, so "-5 minutes" gives minus five minutes.
            if (parts.Length != 2 || !int.TryParse(parts[0], out count)) return TimeSpan.Zero;
            foreach (KeyValuePair<string, int> unit in m_units)
                if (parts[1].TrimEnd('s') == unit.Key) return TimeSpan.FromMinutes((double)count * unit.Value);
            return TimeSpan.Zero;
        }

        /// <summary>Minutes to text in the largest unit that divides them.</summary>
        public static string TimeMinutesToString(int minutes)
        {
            // 0 matches only the minute unit, giving "0 minutes"; 90 fails on week, day and hour
            // (90 % 60 is 30) and also gives "90 minutes"; 10080 stops at week, giving "1 week".
            KeyValuePair<string, int> unit = m_units.First(u => u.Value == 1 || (minutes != 0 && minutes % u.Value == 0));
            int count = minutes / unit.Value;
            return string.Format("{0} {1}{2}", count, unit.Key, Math.Abs(count) == 1 ? string.Empty : "s");
        }
    }

    /// <summary>
    /// The pop-up shown when an item's reminder falls due. Dismiss marks the reminder as
    /// notified; Snooze moves it by the chosen time. Derived forms fill the subject and store.
    /// </summary>
    public class frmReminder<T> : Form
    {
        /// <summary>
        /// Set only by the item constructor; it stays default(T) when the form is built with the
        /// parameterless one.
        /// </summary>
        protected T m_item;
        protected Label m_lblSubject;
        protected PictureBox m_imgDesc;
        protected ComboBox m_cmbPopupReminder;
        private Button m_cmdDismiss;
        private Button m_cmdSnooze;

        /// <summary>
        /// Builds only the controls; no item is set and InitReminder is not called.
        /// </summary>
        public frmReminder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// InitReminder runs from here, after the controls exist but before the body of any derived
        /// constructor, so an override must not rely on fields that a derived constructor sets.
        /// </summary>
        public frmReminder(T item)
            : this()
        {
            m_item = item;
            InitReminder();
        }

        /// <summary>
        /// The list is a DropDownList that starts on the default time, so the chosen text is always
        /// one of ReminderTimes; Snooze calls UpdateItem and Dismiss calls MarkAsNotified, each
        /// before the form closes.
        /// </summary>
        private void InitializeComponent()
        {
            m_imgDesc = new PictureBox() { Name = "m_imgDesc", Location = new Point(12, 12), Size = new Size(16, 16) };
            m_lblSubject = new Label() { Name = "m_lblSubject", Location = new Point(36, 12), Size = new Size(300, 40) };
            m_cmbPopupReminder = new ComboBox() { Name = "m_cmbPopupReminder", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 64), Size = new Size(120, 21) };
            m_cmbPopupReminder.Items.AddRange(ReminderUtils.ReminderTimes);
            m_cmbPopupReminder.SelectedItem = ReminderUtils.ReminderDefaultTime;
            m_cmdSnooze = new Button() { Name = "m_cmdSnooze", Text = "Snooze", Location = new Point(180, 62) };
            m_cmdDismiss = new Button() { Name = "m_cmdDismiss", Text = "Dismiss", Location = new Point(261, 62) };
            m_cmdSnooze.Click += (s, e) => { UpdateItem(); Close(); };
            m_cmdDismiss.Click += (s, e) => { MarkAsNotified(); Close(); };

            ClientSize = new Size(348, 98);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            Controls.AddRange(new Control[] { m_imgDesc, m_lblSubject, m_cmbPopupReminder, m_cmdSnooze, m_cmdDismiss });
        }

        /// <summary>
        /// These hooks do nothing here; derived forms override them to fill the subject and icon,
        /// mark the reminder as notified, and move it by the chosen time.
        /// </summary>
        protected virtual void InitReminder() { }

        protected virtual void MarkAsNotified() { }

        protected virtual void UpdateItem() { }

        /// <summary>
        /// Lets derived forms turn the selected text of m_cmbPopupReminder into a TimeSpan in
        /// UpdateItem.
        /// </summary>
        protected TimeSpan StringToTimeSpan(string text)
        {
            return ReminderUtils.StringToTimeSpan(text);
        }
    }
}
