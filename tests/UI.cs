using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Server.Stub;
using PELDEBEX.Shell;

namespace Tests
{
    /// <summary>
    /// Runs the tests' steps on one UI thread, with the shell started once as the program starts
    /// it, and drives controls and dialogs as a user would.
    /// </summary>
    public static class UI
    {
        private static readonly object m_lock = new object();
        private static Form m_host;
        private static InMemoryServer m_server;
        private static FrmShell m_shell;

        public static InMemoryServer Server { get { Start(); return m_server; } }
        public static FrmShell Shell { get { Start(); return m_shell; } }

        private static void Start()
        {
            lock (m_lock)
            {
                if (m_host != null) return;
                using (ManualResetEvent ready = new ManualResetEvent(false))
                {
                    Thread thread = new Thread(() =>
                    {
                        m_host = new Form() { ShowInTaskbar = false };
                        IntPtr handle = m_host.Handle;
                        ready.Set();
                        Application.Run();
                    }) { IsBackground = true };
                    thread.SetApartmentState(ApartmentState.STA);
                    thread.Start();
                    ready.WaitOne();
                }
                m_host.Invoke((MethodInvoker)(() => { m_server = new InMemoryServer(); m_shell = Program.Start(m_server); m_shell.Show(); }));
                // The windows close on their own thread before the runner unloads the tests.
                AppDomain.CurrentDomain.DomainUnload += (s, e) => m_host.Invoke((MethodInvoker)(() =>
                {
                    m_shell.Dispose();
                    m_host.Dispose();
                    Application.ExitThread();
                }));
            }
        }

        public static IServer Db { get { return ServerProvider.Server; } }

        /// <summary>Runs the step on the UI thread; open windows but the shell are closed after it.</summary>
        public static void Run(Action step)
        {
            Start();
            Exception error = null;
            m_host.Invoke((MethodInvoker)(() =>
            {
                try { step(); }
                catch (Exception e) { error = e; }
                finally
                {
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != m_host && f != m_shell).ToList())
                        form.Dispose();
                }
            }));
            if (error != null) throw new Exception(error.Message, error);
        }

        /// <summary>Answers the next dialog of that type once it shows: the timer runs in its modal loop.</summary>
        public static void Answer<T>(Action<T> answer, Func<T, bool> which = null) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer() { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && (which == null || which(f)));
                if (form == null) return;
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        /// <summary>Answers the next message box with the button of that answer; gives back its text.</summary>
        public static Func<string> AnswerBox(DialogResult result)
        {
            string text = null;
            Answer<PELDEBEX.Library.FormLibrary.PELDEBEXMessageBox>(box =>
            {
                text = Find<Label>(box, "m_lblText").Text;
                Click(box, result.ToString());
            });
            return () => text;
        }

        /// <summary>Answers the next file dialog with the file, as a user types its name and clicks Open.</summary>
        public static void AnswerFileDialog(string path)
        {
            Answer<Form>(dialog =>
            {
                dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                dialog.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
            }, dialog => dialog.GetType().Name == "DialogForm");
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static void Click(Control parent, string name)
        {
            Find<Button>(parent, name).PerformClick();
        }

        /// <summary>A left click at that point of the control, through its window procedure as a user's click comes.</summary>
        public static void ClickAt(Control control, int x, int y)
        {
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            foreach (int msg in new[] { 0x201, 0x202 })   // WM_LBUTTONDOWN, WM_LBUTTONUP
                wndProc.Invoke(control, new object[] { Message.Create(control.Handle, msg, (IntPtr)(0x202 - msg), (IntPtr)((y << 16) | x)) });
        }

        /// <summary>A private field of the object, for what the user sees but no name reaches.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>Selects the opportunity in the shell's list and clicks the shell's button.</summary>
        public static void OnShell(string opportunityName, string button)
        {
            ListBox list = Find<ListBox>(Shell, "m_lstOpportunities");
            list.SelectedIndex = list.Items.Cast<PELDEBEX.ServerCluster.Opportunity.Opportunity>().ToList().FindIndex(o => o.Name == opportunityName);
            Click(Shell, button);
        }

        public static T OpenForm<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Last();
        }
    }
}
