/*
 * Shows a reminder popup for one opportunity or lead by overriding the reminder form's hooks.
 * InitReminder writes the name and local expiry date into the subject label. MarkAsNotified flags
 * the stored reminder as notified. UpdateItem turns the delay chosen in the combo box into the
 * reminder's minutes before expiry and saves the record. Both server methods re-read the record by
 * the item's id and do nothing when it or its reminder is missing.
 */
using System;

using System.ComponentModel;

using System.Text;
using System.Windows.Forms;

using PELDEBEX.Library.FormLibrary;

using PELDEBEX.ServerCluster.Calendar;

using PELDEBEX.Client.Access.Proxy;

using PELDEBEX.Client.Icon;
using PELDEBEX.Client.Language;

using PELDEBEX.ServerCluster.Opportunity;
using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.Client.Opportunity.Editor
{
    public class FrmOpportunityReminder : frmReminder<ServerCluster.Opportunity.Opportunity>
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "FrmOpportunityReminder";
        }

        #endregion

        #region Constructor
        public FrmOpportunityReminder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the Opportunity classification gets the opportunity icon; every other
        /// classification gets the lead icon.
        /// </summary>
        public FrmOpportunityReminder(ServerCluster.Opportunity.Opportunity opp)
            : base(opp)
        {
            if (opp.Classification == OpportunityClassification.Opportunity)
                m_imgDesc.Image = ControlIconList.ImageList.Images[ControlIconList.Opportunity];
            else
                m_imgDesc.Image = ControlIconList.ImageList.Images[ControlIconList.Lead];

            this.Icon = Properties.Resources.notification;
        }

        #endregion

        #region Base Class Overrides
        protected override void MarkAsNotified()
        {
            OpportunityLong opp;
            // The reminder is taken from the freshly read server record, not from the in-memory
            // item.
            opp = ServerProvider.Instance.Server.OpportunityDB.ReadLong(m_item.Id);

            if (opp != null && opp.Reminder != null)
            {
                ServerProvider.Instance.Server.OpportunityDB.MarkAsNotified(opp.Reminder);
            }
        }

        /// <summary>
        /// Initializes form with opportunity values
        /// </summary>
        protected override void InitReminder()
        {
            // The localized template gets the name as {0} and, as {1}, the expiry date converted
            // to local time and shortened to a date.
            m_lblSubject.Text = String.Format(LanguageService.GetString("Form.Opportunity.Viewer.FrmOpportunityReminder.Text"), m_item.Name, m_item.ExpiryDate.ToLocalTime().ToShortDateString());
        }

        /// <summary>
        /// Updates reminder item from form
        /// </summary>
        protected override void UpdateItem()
        {
            OpportunityLong opp;
            opp = ServerProvider.Instance.Server.OpportunityDB.ReadLong(m_item.Id);

            if (opp != null && opp.Reminder != null)
            {
                if (opp.Opportunity.ExpiryDate != null)
                {
                    // Expiry counts as local midnight at the start of its day, so reminders
                    // measure to the start of that day.
                    DateTime expiryDate = opp.Opportunity.ExpiryDate.ToLocalTime().Date;
                    TimeSpan remind = StringToTimeSpan(m_cmbPopupReminder.Text);

                    if (expiryDate > DateTime.Now + remind)
                    {
                        // For example, now at 10:00 on the 1st, expiry on the 3rd and a one-hour
                        // delay give 11:00 on the 1st to midnight on the 3rd, which is 37 hours,
                        // stored as 2220; the int cast drops partial minutes.
                        TimeSpan newRemind = expiryDate - (DateTime.Now + remind);
                        opp.Reminder.TimeBeforeStart = (int)newRemind.TotalMinutes;
                    }
                    else
                    {
                        // When the chosen delay reaches past expiry, the saved value is negative:
                        // the whole minutes from expiry to now plus the chosen delay.
                        TimeSpan newRemind = (DateTime.Now + remind) - expiryDate;
                        opp.Reminder.TimeBeforeStart = -(int)newRemind.TotalMinutes;
                    }

                    // The record is passed by ref, so opp can refer to a different object after
                    // the call.
                    ServerProvider.Server.OpportunityDB.Update(ref opp);
                }
            }
        }
        #endregion
    }
}
