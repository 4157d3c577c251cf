// Stand-ins for the shell's other modules that the opportunity editor sends actions to: the
// business panel, the list panel, and the note, task, calendar and e-mail editors.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.Client.Framework.Calendar.Action.EventArgs;
using PELDEBEX.Client.Framework.Calendar.Editor.EventArgs;
using PELDEBEX.Client.Framework.Default.EventArgs;
using PELDEBEX.Client.Framework.Email.Editor.EventArgs;
using PELDEBEX.Client.Framework.Generic;
using PELDEBEX.Client.Framework.Note.Action.EventArgs;
using PELDEBEX.Client.Framework.Note.Editor.EventArgs;
using PELDEBEX.Server.Stub;
using PELDEBEX.ServerCluster.Opportunity;
using Task = PELDEBEX.ServerCluster.Task.Task;

namespace PELDEBEX.Shell
{
    /// <summary>A plain dialog that shows an item; with an editable subject it composes one.</summary>
    public class FrmItem : Form
    {
        private readonly TextBox m_txtSubject;

        public FrmItem(string title, string subject, string details, bool editable)
        {
            Text = title;
            Name = "FrmItem";
            ClientSize = new Size(360, 170);
            StartPosition = FormStartPosition.CenterParent;
            m_txtSubject = new TextBox() { Name = "m_txtSubject", Text = subject, ReadOnly = !editable, Location = new Point(8, 8), Size = new Size(344, 20) };
            TextBox txtDetails = new TextBox() { Name = "m_txtDetails", Text = details, ReadOnly = true, Multiline = true, Location = new Point(8, 36), Size = new Size(344, 96) };
            Button ok = new Button() { Name = "m_cmdOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(196, 140) };
            Button cancel = new Button() { Name = "m_cmdCancel", Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(277, 140) };
            Controls.AddRange(new Control[] { m_txtSubject, txtDetails, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string Subject { get { return m_txtSubject.Text; } }

        /// <summary>Asks for a subject; null when the user cancels.</summary>
        public static string Compose(string title, string subject, string details)
        {
            using (FrmItem frm = new FrmItem(title, subject, details, true))
                return frm.ShowDialog(Client.Global.Global.FrmMain) == DialogResult.OK ? frm.Subject : null;
        }

        public static void View(string title, string subject, string details)
        {
            using (FrmItem frm = new FrmItem(title, subject, details, false))
                frm.ShowDialog(Client.Global.Global.FrmMain);
        }
    }

    /// <summary>Answers which entities are selected in the shell.</summary>
    [Module("Main.BusinessPanel.Modules.ctrlBusinessPanel")]
    public class BusinessPanel : BaseClass
    {
        public BusinessPanel()
        {
            AddSupportedAction("Main.BusinessPanel.SupportedKeys.GetSelectedItems",
                (key, sender, e) => new ParameterEventArgs<IEntityItem[]>(((FrmShell)Client.Global.Global.FrmMain).SelectedEntities.ToArray<IEntityItem>()));
        }
    }

    /// <summary>Refreshes the shell's list when an opportunity is added or changed.</summary>
    [Module("Opportunity.Module.ListPanel")]
    public class ListPanel : BaseClass
    {
        public ListPanel()
        {
            ActionHandler refresh = (key, sender, e) => { ((FrmShell)Client.Global.Global.FrmMain).RefreshList(); return null; };
            AddSupportedAction<Opportunity, StandardKeys>(StandardKeys.New, refresh);
            AddSupportedAction<Opportunity, StandardKeys>(StandardKeys.Update, refresh);
        }
    }

    [Module("Note.Editor.Modules.NoteEditor")]
    public class NoteEditor : BaseClass
    {
        public NoteEditor()
        {
            AddSupportedAction("Note.Editor.SupportedKeys.ComposeNoteDialog", (key, sender, e) =>
            {
                string subject = FrmItem.Compose("New Note", ((ComposeNewNoteArgs)e).Subject, string.Empty);
                if (subject == null) return null;
                ServerCluster.Note.Note note = ((InMemoryServer)ServerProvider.Server).AddNote(subject);
                ModuleInfoCollection.DefaultModule.RaiseEvent("Note.Action.EventKeys.NewNote", this, new NewNoteEventArgs(note, Client.Global.Global.LoginUserId));
                return null;
            });
            AddSupportedAction("Note.Editor.SupportedKeys.ViewNoteDialog", (key, sender, e) =>
            {
                ViewNoteArgs args = (ViewNoteArgs)e;
                FrmItem.View("Note", args.Subject, args.ReadOnly ? "Held by another user: read only." : string.Empty);
                return null;
            });
        }
    }

    /// <summary>Composes a task and hands it to the module that asked, as StandardKeys.New.</summary>
    [Module("Task.Module.Viewer")]
    public class TaskViewer : BaseClass
    {
        public TaskViewer()
        {
            AddSupportedAction<Task, StandardKeys>(StandardKeys.Compose, (key, sender, e) =>
            {
                string subject = FrmItem.Compose("New Task", ((ComposeArgs)e).Subject, string.Empty);
                if (subject == null) return null;
                Task task = ((InMemoryServer)ServerProvider.Server).AddTask(subject);
                ((IModule)sender).PerformAction<Task, StandardKeys>(StandardKeys.New, this, new NewEventArgs<Task>(task, Client.Global.Global.LoginUserId, true));
                return null;
            });
            AddSupportedAction<Task, StandardKeys>(StandardKeys.ViewDialog, (key, sender, e) =>
            {
                FrmItem.View("Task", ((NewEventArgs<Task>)e).Item.Subject, string.Empty);
                return null;
            });
        }
    }

    [Module("Calendar.Editor.Modules.CalendarEditor")]
    public class CalendarEditor : BaseClass
    {
        public CalendarEditor()
        {
            AddSupportedAction("Calendar.Editor.SupportedKeys.ComposeAppointment", (key, sender, e) =>
            {
                ComposeNewAppointmentArgs args = (ComposeNewAppointmentArgs)e;
                string subject = FrmItem.Compose("New Appointment", args.Subject, "Attendees: " + args.To);
                if (subject == null) return null;
                ServerCluster.Calendar.Calendar calendar = ((InMemoryServer)ServerProvider.Server).AddCalendar(subject);
                ModuleInfoCollection.DefaultModule.RaiseEvent("Calendar.Action.EventKeys.NewCalendar", this, new NewCalendarEventArgs(calendar));
                return null;
            });
            AddSupportedAction("Calendar.Editor.SupportedKeys.ViewAppointment", (key, sender, e) =>
            {
                FrmItem.View("Appointment", ((ViewAppointmentArgs)e).Calendar.Subject, string.Empty);
                return null;
            });
        }
    }

    /// <summary>Shows what it is given to compose or view; it sends nothing.</summary>
    [Module("Email.Editor.Modules.EmailEditor")]
    public class EmailEditor : BaseClass
    {
        public EmailEditor()
        {
            AddSupportedAction("Email.Editor.SupportedKeys.ComposeEmail", (key, sender, e) =>
            {
                ComposeNewEmailEventArgs args = (ComposeNewEmailEventArgs)e;
                string details = string.Format("To: {0}\r\nTicket: {1}\r\nAttachments: {2}", args.To, args.TicketId,
                                               args.AttachedFiles == null ? string.Empty : string.Join("; ", args.AttachedFiles));
                FrmItem.View("New E-mail", string.Empty, details);
                return null;
            });
            AddSupportedAction("Email.Editor.SupportedKeys.ViewEmail", (key, sender, e) =>
            {
                FrmItem.View("E-mail", ((ViewEmailEventArgs)e).MessageId, string.Empty);
                return null;
            });
        }
    }
}
