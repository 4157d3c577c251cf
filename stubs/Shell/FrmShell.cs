// Stand-in for the client's shell: the main window lists the server's opportunities and
// entities and has a button for each thing the host does with the opportunity editor.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Email.Action.EventArgs;
using PELDEBEX.Client.Framework.Generic;
using PELDEBEX.Client.Framework.Opportunity.Editor.EventArgs;
using PELDEBEX.Client.Opportunity.Editor;
using PELDEBEX.Server.Stub;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Email;
using PELDEBEX.ServerCluster.Opportunity;

namespace PELDEBEX.Shell
{
    public class FrmShell : Form
    {
        private const string EditorModule = "Opportunity.Editor.Modules.OpportunityEditor";

        private readonly InMemoryServer m_server;
        private readonly ListBox m_lstOpportunities;
        private readonly ListBox m_lstEntities;
        private readonly TextBox m_txtTitle;

        public FrmShell(InMemoryServer server)
        {
            m_server = server;
            Text = "PELDEBEX (shell stand-in)";
            ClientSize = new Size(640, 400);

            m_lstOpportunities = new ListBox() { Name = "m_lstOpportunities", Location = new Point(8, 24), Size = new Size(300, 300) };
            m_lstEntities = new ListBox() { Name = "m_lstEntities", Location = new Point(320, 24), Size = new Size(310, 250), SelectionMode = SelectionMode.MultiExtended };
            m_txtTitle = new TextBox() { Name = "m_txtTitle", Location = new Point(390, 284), Size = new Size(240, 20) };
            Controls.AddRange(new Control[]
            {
                new Label() { Text = "Opportunities", Location = new Point(8, 6), AutoSize = true },
                new Label() { Text = "Entities", Location = new Point(320, 6), AutoSize = true },
                new Label() { Text = "Title:", Location = new Point(320, 287), AutoSize = true },
                m_lstOpportunities, m_lstEntities, m_txtTitle,
                Button("m_cmdNewOpportunity", "New opportunity", 320, 320, OnNewOpportunity),
                Button("m_cmdNewFromEmail", "New from e-mail", 475, 320, OnNewFromEmail),
                Button("m_cmdOpen", "Open", 8, 335, (s, e) => View(StandardKeys.View)),
                Button("m_cmdOpenDialog", "Open as dialog", 8, 365, (s, e) => View(StandardKeys.ViewDialog)),
                Button("m_cmdReminder", "Show reminder", 160, 335, OnShowReminder)
            });
            m_lstEntities.Items.AddRange(m_server.Entities.ToArray());
            RefreshList();
        }

        private static Button Button(string name, string text, int x, int y, EventHandler click)
        {
            Button button = new Button() { Name = name, Text = text, Location = new Point(x, y), Size = new Size(145, 25) };
            button.Click += click;
            return button;
        }

        public IList<EntityItem> SelectedEntities
        {
            get { return m_lstEntities.SelectedItems.Cast<EntityItem>().ToList(); }
        }

        /// <summary>Lists the server's opportunities again.</summary>
        public void RefreshList()
        {
            m_lstOpportunities.DataSource = m_server.Opportunities.Select(o => o.Opportunity).ToList();
            m_lstOpportunities.DisplayMember = "Name";
        }

        private void OnNewOpportunity(object sender, EventArgs e)
        {
            List<EntityBase> entities = SelectedEntities.Select(x => new EntityBase(x.EntityType, x.Id)).ToList();
            ComposeNewOpportunityArgs args = new ComposeNewOpportunityArgs(m_txtTitle.Text, entities, entities.FirstOrDefault());
            Actions.PerformAction(EditorModule, "Note.Editor.SupportedKeys.ComposeOpportunity", this, args);
        }

        private void OnNewFromEmail(object sender, EventArgs e)
        {
            EmailLong email = m_server.Emails.First();
            NewEmailEventArgs emailArgs = new NewEmailEventArgs(email.ItemNews[0].Direction, email.Email);
            ComposeNewOpportunityArgs args = new ComposeNewOpportunityArgs(email.Email.Subject, null, null, emailArgs);
            Actions.PerformAction(EditorModule, "Note.Editor.SupportedKeys.ComposeOpportunityFromEmail", this, args);
        }

        private void View(StandardKeys key)
        {
            Opportunity opportunity = m_lstOpportunities.SelectedItem as Opportunity;
            if (opportunity == null) return;
            Actions.PerformAction<Opportunity, StandardKeys>(EditorModule, key, this, new NewEventArgs<Opportunity>(opportunity, Client.Global.Global.LoginUserId, false));
        }

        /// <summary>What the real shell does when an opportunity's reminder falls due.</summary>
        private void OnShowReminder(object sender, EventArgs e)
        {
            Opportunity opportunity = m_lstOpportunities.SelectedItem as Opportunity;
            if (opportunity != null) new FrmOpportunityReminder(opportunity).Show(this);
        }
    }
}
