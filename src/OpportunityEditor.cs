/*
 * Opens, creates and saves opportunity forms, and links items created from them back to the right
 * form. Handlers registered in RegisterHandlers send requests to compose or view an opportunity
 * into CreateView. CreateView tracks each open FrmOpportunityViewer in m_allForms until it closes
 * and routes its save requests to OnSave. CreateItem stores a pending ItemLink in the static
 * m_createdItemLink and opens a note, task, calendar or email composer; the matching new-item
 * handler later fills in the new item's id, subject and date and hands the link to the form whose
 * opportunity id equals the link's PrimaryId. OnSave inserts or updates the opportunity on the
 * server, relates any entities carried in the form's Tag, and notifies list and log panels. The
 * static Open methods show a linked item, and some of them refresh the link's subject and date
 * from the server.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Access.Cache.Shared;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework;
using PELDEBEX.Client.Framework.Attributes;
using PELDEBEX.Client.Framework.Generic;
using PELDEBEX.Client.Global;
using PELDEBEX.Client.Language;
using PELDEBEX.Library.FormLibrary;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Opportunity;

namespace PELDEBEX.Client.Opportunity.Editor
{
    /// <summary>
    /// The module key here is the same string CreateItem uses to look up this module's
    /// PrimaryModule, so the two must change together.
    /// </summary>
    [Module("Opportunity.Editor.Modules.OpportunityEditor")]
    public class OpportunityEditor : BaseClass
    {
        /// <summary>
        /// Holds the most recently constructed editor; it is assigned after init returns, so
        /// instanceOf returns null until a constructor has finished.
        /// </summary>
        private static OpportunityEditor m_instance = null;
        /// <summary>
        /// One pending link shared by all forms: CreateItem sets it and one of the four new-item
        /// handlers consumes it. Only one link can be pending at a time, so a second CreateItem
        /// call replaces an earlier link that was not yet filled.
        /// </summary>
        private static ItemLink m_createdItemLink = null;

        /// <summary>
        /// Open viewer forms. CreateView adds each form and that form's FormClosing handler removes
        /// it; the new-item handlers search this list by opportunity id.
        /// </summary>
        private IList<FrmOpportunityViewer> m_allForms;

        public OpportunityEditor()
        {
            // Handlers are registered before m_allForms is created at the end of init, so the list
            // exists only once the constructor has finished.
            init();
            m_instance = this;
        }

        public static OpportunityEditor instanceOf()
        {
            return m_instance;
        }

        public IList<FrmOpportunityViewer> AllViews
        {
            get { return m_allForms; }
            set { m_allForms = value; }
        }

        void init()
        {
            // Reports startup progress for this module before its handlers are registered.
            ModuleInfoCollection.OnModuleInitializing(this, LanguageService.GetString("Form.Main.Shell.Progress.Startup.46"));
            RegisterHandlers();

            m_allForms = new List<FrmOpportunityViewer>();
        }

        public override void RegisterHandlers()
        {
            base.RegisterHandlers();

            // Both compose keys build a new unsaved opportunity, but only ComposeOpportunity falls
            // back to the selected business panel item when no title is given.
            base.AddSupportedAction("Note.Editor.SupportedKeys.ComposeOpportunity", OnComposeNewOpportunity);
            base.AddSupportedAction("Note.Editor.SupportedKeys.ComposeOpportunityFromEmail", OnComposeNewOpportunityFromEmail);

            // View opens a form that stays open alongside others, ViewDialog opens it modally, and
            // a Task New action is what completes a pending task link.
            base.AddSupportedAction<ServerCluster.Opportunity.Opportunity, StandardKeys>(StandardKeys.View, OnViewOpportunity);
            base.AddSupportedAction<ServerCluster.Task.Task, StandardKeys>(StandardKeys.New, OnNewTaskItem);

            base.AddSupportedAction<ServerCluster.Opportunity.Opportunity, StandardKeys>(StandardKeys.ViewDialog, OnViewOpportunityDialog);
            // Note, calendar and email creations arrive as events on the default module rather
            // than as actions of this module; each handler here returns null.
            ModuleInfoCollection.DefaultModule.AddSupportedEvent("Note.Action.EventKeys.NewNote", OnNewNoteItem);
            ModuleInfoCollection.DefaultModule.AddSupportedEvent("Calendar.Action.EventKeys.NewCalendar", OnNewCalendarItem);
            ModuleInfoCollection.DefaultModule.AddSupportedEvent("Email.Action.EventKeys.NewEmail", OnNewEmailItem);
        }

        private EventArgs OnNewCalendarItem(string key, object sender, EventArgs e)
        {
            // Without a pending link the new appointment was not started from an opportunity form,
            // so there is nothing to link.
            if (m_createdItemLink == null) return null;

            try
            {
                // A cast to the wrong type throws, the empty catch absorbs it, and the pending
                // link is cleared below.
                Framework.Calendar.Action.EventArgs.NewCalendarEventArgs args = (Framework.Calendar.Action.EventArgs.NewCalendarEventArgs)e;
                // Returning inside the try skips the reset at the end of the method, so the
                // pending link stays in place for a later event.
                if (args == null || args.Calendar == null) return null;

                foreach (FrmOpportunityViewer frm in m_allForms)
                {
                    // A form matches only if its opportunity id equals the link's PrimaryId and
                    // the pending link is for a calendar item; the loop stops at the first match.
                    if (frm.Opportunity.Opportunity.Id == m_createdItemLink.PrimaryId
                        && m_createdItemLink.SecondaryType == LinkedItemType.Calendar)
                    {
                        m_createdItemLink.SecondaryId = args.Calendar.Id;
                        m_createdItemLink.SecondaryType = LinkedItemType.Calendar;
                        m_createdItemLink.Subject = args.Calendar.Subject;
                        // The link is stamped with the current local time, not with any time taken
                        // from the appointment.
                        m_createdItemLink.Date = DateTime.Now.ToLocalTime();

                        frm.OnItemCreated(m_createdItemLink);
                        break;
                    }
                }
            }
            catch { }

            // Reached after a match, after no form matched, or after an exception, and each of
            // these clears the pending link.
            m_createdItemLink = null;
            return null;
        }

        private EventArgs OnNewEmailItem(string key, object sender, EventArgs e)
        {
            if (m_createdItemLink == null) return null;

            try
            {
                Framework.Email.Action.EventArgs.NewEmailEventArgsList args = (Framework.Email.Action.EventArgs.NewEmailEventArgsList)e;
                // The email event carries a list, but only its first entry fills the link; an
                // empty or missing list returns early and keeps the link pending.
                if (args == null || args.ArgsList == null || args.ArgsList.Count == 0) return null;

                foreach (FrmOpportunityViewer frm in m_allForms)
                {
                    if (frm.Opportunity.Opportunity.Id == m_createdItemLink.PrimaryId
                        && m_createdItemLink.SecondaryType == LinkedItemType.Email)
                    {
                        m_createdItemLink.SecondaryId = args.ArgsList[0].Email.Id;
                        m_createdItemLink.SecondaryType = LinkedItemType.Email;
                        m_createdItemLink.Subject = args.ArgsList[0].Email.Subject;
                        // Unlike the other item types, an email link takes its date from the
                        // email's own timestamp, converted to local time.
                        m_createdItemLink.Date = args.ArgsList[0].Email.Timestamp.ToLocalTime();

                        frm.OnItemCreated(m_createdItemLink);
                        break;
                    }
                }
            }
            catch { }

            m_createdItemLink = null;
            return null;
        }

        private EventArgs OnNewTaskItem(string key, object sender, EventArgs e)
        {
            if (m_createdItemLink == null) return null;

            try
            {
                // The Task New action arrives with a typed NewEventArgs; its Item supplies the new
                // task's id and subject.
                NewEventArgs<ServerCluster.Task.Task> args = (NewEventArgs<ServerCluster.Task.Task>)e;
                // A link pending for another item type stays pending for its own item.
                if (m_createdItemLink.SecondaryType != LinkedItemType.Task) return null;
                // The secondary id is set before any form is searched, but if no open form
                // matches, the link is still cleared below and the id is lost.
                m_createdItemLink.SecondaryId = args.Item.Id;
                m_createdItemLink.SecondaryType = LinkedItemType.Task;

                foreach (FrmOpportunityViewer frm in m_allForms)
                {
                    if (frm.Opportunity.Opportunity.Id == m_createdItemLink.PrimaryId)
                    {
                        m_createdItemLink.Subject = args.Item.Subject;
                        m_createdItemLink.Date = DateTime.Now.ToLocalTime();

                        frm.OnItemCreated(m_createdItemLink);
                        break;
                    }
                }
            }
            catch { }

            m_createdItemLink = null;
            return null;
        }

        private EventArgs OnNewNoteItem(string key, object sender, EventArgs e)
        {
            if (m_createdItemLink == null) return null;

            try
            {
                Framework.Note.Action.EventArgs.NewNoteEventArgs args = (Framework.Note.Action.EventArgs.NewNoteEventArgs)e;
                // Notes created by other users, or while a link is pending for another item type,
                // fire this event too; those return early and leave the pending link in place.
                if (args.UserId != Global.Global.LoginUserId) return null;
                if (m_createdItemLink.SecondaryType != LinkedItemType.Note) return null;

                // Only a note created by the logged-in user, while a note link is pending, reaches
                // this point.
                m_createdItemLink.SecondaryId = args.Note.Id;
                m_createdItemLink.SecondaryType = LinkedItemType.Note;

                foreach (FrmOpportunityViewer frm in m_allForms)
                {
                    if (frm.Opportunity.Opportunity.Id == m_createdItemLink.PrimaryId)
                    {
                        m_createdItemLink.Subject = args.Note.Subject;
                        m_createdItemLink.Date = DateTime.Now.ToLocalTime();

                        frm.OnItemCreated(m_createdItemLink);
                        break;
                    }
                }
            }
            catch { }

            m_createdItemLink = null;
            return null;
        }

        /// <summary>
        /// Builds an unsaved opportunity owned by the logged-in user, with default type, stage and
        /// currency, and opens it in a new form.
        /// </summary>
        private EventArgs OnComposeNewOpportunity(string key, object sender, EventArgs e)
        {
            Framework.Opportunity.Editor.EventArgs.ComposeNewOpportunityArgs args = (Framework.Opportunity.Editor.EventArgs.ComposeNewOpportunityArgs)e;
            // A null e returns here, while an e of another type makes the cast above throw.
            if (args == null) return null;

            OpportunityLong newOpp = new OpportunityLong() { Opportunity = new ServerCluster.Opportunity.Opportunity() { OwnerId = Global.Global.LoginUserId } };

            IDictionary<Guid, OpportunityProperty> types = ServerProvider.Server.OpportunityPropertyDB.LoadAll();
            // FirstOrDefault gives null when no property of that kind is marked default; for
            // example, with no default stage the new opportunity starts with a null Stage.
            newOpp.Type = types.Values.FirstOrDefault(p => (p.PropertyType == OpportunityPropertyType.Type) && (p.IsDefault == true));
            newOpp.Stage = types.Values.FirstOrDefault(p => (p.PropertyType == OpportunityPropertyType.Stage) && (p.IsDefault == true));

            IDictionary<Guid, Currency> currencies = ServerProvider.Server.CurrencyDB.LoadAll();
            newOpp.Currency = currencies.Values.FirstOrDefault(c => c.IsDefault == true);

            if (!String.IsNullOrEmpty(args.Title)) newOpp.Opportunity.Name = args.Title;
            else
            {
                // With no title supplied, the business panel is asked for its selected items and
                // the first item's name becomes the opportunity name.
                EventArgs result = Actions.PerformAction("Main.BusinessPanel.Modules.ctrlBusinessPanel", "Main.BusinessPanel.SupportedKeys.GetSelectedItems", this, null);
                Framework.Business.IEntityItem[] item = ((Framework.Default.EventArgs.ParameterEventArgs<Framework.Business.IEntityItem[]>)result).Value;
                // A null array or a null first item leaves the name unset.
                if (item != null)
                {
                    Framework.Business.IEntityItem ei = item.FirstOrDefault();
                    if (ei != null) newOpp.Opportunity.Name = ei.Name;
                }
            }

            newOpp.Opportunity.Classification = OpportunityClassification.Opportunity;
            newOpp.Opportunity.OwnerId = Global.Global.LoginUserId;
            // A new opportunity starts at a probability of 0.
            newOpp.Opportunity.Probability = 0;

            FrmOpportunityViewer form = CreateView(newOpp);
            // The compose arguments stay on the form so that OnSave can relate the listed entities
            // to the opportunity once it is first inserted.
            form.Tag = e;
            form.Show();
            return null;
        }

        /// <summary>
        /// Same as OnComposeNewOpportunity except that the title is used as given, even when it is
        /// null or empty, with no business panel fallback.
        /// </summary>
        private EventArgs OnComposeNewOpportunityFromEmail(string key, object sender, EventArgs e)
        {
            Framework.Opportunity.Editor.EventArgs.ComposeNewOpportunityArgs args = (Framework.Opportunity.Editor.EventArgs.ComposeNewOpportunityArgs)e;
            if (args == null) return null;

            OpportunityLong newOpp = new OpportunityLong() { Opportunity = new ServerCluster.Opportunity.Opportunity() { OwnerId = Global.Global.LoginUserId } };

            IDictionary<Guid, OpportunityProperty> types = ServerProvider.Server.OpportunityPropertyDB.LoadAll();
            newOpp.Type = types.Values.FirstOrDefault(p => (p.PropertyType == OpportunityPropertyType.Type) && (p.IsDefault == true));
            newOpp.Stage = types.Values.FirstOrDefault(p => (p.PropertyType == OpportunityPropertyType.Stage) && (p.IsDefault == true));

            IDictionary<Guid, Currency> currencies = ServerProvider.Server.CurrencyDB.LoadAll();
            newOpp.Currency = currencies.Values.FirstOrDefault(c => c.IsDefault == true);

            // The title is copied as given with no fallback, so a null or empty title leaves the
            // new opportunity without a usable name.
            newOpp.Opportunity.Name = args.Title;
            newOpp.Opportunity.Classification = OpportunityClassification.Opportunity;
            newOpp.Opportunity.OwnerId = Global.Global.LoginUserId;
            newOpp.Opportunity.Probability = 0;

            FrmOpportunityViewer form = CreateView(newOpp);
            form.Tag = e;
            form.Show();
            return null;
        }

        private EventArgs OnViewOpportunity(string key, object sender, EventArgs e)
        {
            NewEventArgs<ServerCluster.Opportunity.Opportunity> args = (NewEventArgs<ServerCluster.Opportunity.Opportunity>)e;
            // Only the id is taken from the event; the full opportunity is read again from the
            // server before the form is built.
            OpportunityLong opportunityLong = ServerProvider.Server.OpportunityDB.ReadLong(args.Item.Id);
            FrmOpportunityViewer form = CreateView(opportunityLong);
            form.Show();
            return null;
        }

        private EventArgs OnViewOpportunityDialog(string key, object sender, EventArgs e)
        {
            NewEventArgs<ServerCluster.Opportunity.Opportunity> args = (NewEventArgs<ServerCluster.Opportunity.Opportunity>)e;
            OpportunityLong opportunityLong = ServerProvider.Server.OpportunityDB.ReadLong(args.Item.Id);

            FrmOpportunityViewer form = CreateView(opportunityLong);
            // ShowDialog blocks until the form closes, so the Dispose below runs only after the
            // user is done with it.
            form.ShowDialog();
            // A form shown modally is not disposed when it closes.
            form.Dispose();
            return null;
        }

        /// <summary>
        /// Every form, whether new or existing, is built here, so each one is tracked in AllViews
        /// and has its save and delete requests routed to this editor.
        /// </summary>
        private FrmOpportunityViewer CreateView(OpportunityLong oppLong)
        {
            FrmOpportunityViewer form = new FrmOpportunityViewer()
            {
                Owner = Global.Global.FrmMain,
            };

            form.Opportunity = oppLong;
            // Removing the form when it closes keeps the new-item handlers from handing links to a
            // closed form.
            form.FormClosing += (c, e) =>
            {
                AllViews.Remove(form);
            };
            // Each save request from the form ends up in OnSave, which decides between insert and
            // update.
            form.SaveRequested += new FrmOpportunityViewer.SaveEventHandler(OnSave);
            form.DeleteRequested += new Action<OpportunityLong>(OnDelete);

            AllViews.Add(form);
            return form;
        }

        /// <summary>
        /// Writes the opportunity and its quote and link changes to the server, then tells the
        /// panels whether it was new or updated.
        /// </summary>
        private void OnSave(FrmOpportunityViewer view, ref OpportunityLong oppLong, IList<Quote> addedQuotes, IList<Quote> updatedQuotes, IList<Quote> deletedQuotes, IList<ItemLink> addedItems, IList<ItemLink> updatedItems, IList<ItemLink> deletedItems)
        {
            // Guid.Empty marks an opportunity that was never saved; for example, a form from
            // OnComposeNewOpportunity has an empty id until its first save, and that save takes
            // the insert branch.
            if (oppLong.Opportunity.Id != Guid.Empty)
            {
                ServerProvider.Server.OpportunityDB.Update(ref oppLong, addedQuotes, updatedQuotes, deletedQuotes, addedItems, deletedItems);
                NotifyPanels(StandardKeys.Update, oppLong);
            }
            else
            {
                // The id returned by Insert is written into the opportunity passed by reference,
                // so the caller sees the new id.
                oppLong.Opportunity.Id = ServerProvider.Server.OpportunityDB.Insert(ref oppLong, addedQuotes, addedItems);

                // Only forms opened by a compose action carry compose arguments in Tag; forms
                // opened for viewing have a null Tag, so as gives null and no relations are made.
                Framework.Opportunity.Editor.EventArgs.ComposeNewOpportunityArgs args = view.Tag as Framework.Opportunity.Editor.EventArgs.ComposeNewOpportunityArgs;
                if (args != null)
                {
                    // Relations are made only on the insert branch, so entities are related once,
                    // on the first save.
                    if (args.Entities != null)
                    {
                          foreach (var entity in args.Entities)
                          {
                              // Each entity is related separately.
                              ItemRelation xRelation = new ItemRelation(entity.EntityType, entity.Id, ItemType.Opportunity, oppLong.Opportunity.Id);
                              // Each relation links the entity as the first item and the new
                              // opportunity as the second.
                              ServerProvider.Server.ItemRelationDB.Insert(xRelation);
                          }
                    }

                    // A parent entity that also appears in Entities is related only once.
                    if (args.ParentEntity != null &&
                        (args.Entities == null || !args.Entities.Any(e => e.EntityType == args.ParentEntity.EntityType && e.Id == args.ParentEntity.Id)))
                    {
                        ItemRelation xRelation = new ItemRelation(args.ParentEntity.EntityType, args.ParentEntity.Id, ItemType.Opportunity, oppLong.Opportunity.Id);
                        ServerProvider.Server.ItemRelationDB.Insert(xRelation);
                    }
                }

                // Panels are told about the new opportunity only after the relations have been
                // written.
                NotifyPanels(StandardKeys.New, oppLong);
            }
        }

        private void OnDelete(OpportunityLong oppLong) { }

        /// <summary>
        /// Sends the same event arguments, marked with the logged-in user, to four list and log
        /// panels.
        /// </summary>
        private void NotifyPanels(StandardKeys message, OpportunityLong opp)
        {
            NewEventArgs<ServerCluster.Opportunity.Opportunity> args = new NewEventArgs<ServerCluster.Opportunity.Opportunity>(opp.Opportunity, Global.Global.LoginUserId, true);

            Actions.PerformAction<ServerCluster.Opportunity.Opportunity, StandardKeys>("Opportunity.Module.LogPanel", message, this, args);
            Actions.PerformAction<ServerCluster.Opportunity.Opportunity, StandardKeys>("Opportunity.Module.SalesLogPanel", message, this, args);
            Actions.PerformAction<ServerCluster.Opportunity.Opportunity, StandardKeys>("Opportunity.Module.ListPanel", message, this, args);
            Actions.PerformAction<ServerCluster.Opportunity.Opportunity, StandardKeys>("Lead.Module.ListPanel", message, this, args);

            // The entity summary is told only about new opportunities, never about updates.
            if (message == StandardKeys.New)
                Actions.PerformAction("Entity.EntitySummary.Modules.ctrlEntitySummary", "Framework.Entity.EntitySummary.OpportunityItemAdded", this, args);
        }

        public void Save(Quote quote)
        {
            // Saves the quote through UpdateWithFile, which carries the quote's file as well as
            // its record.
            ServerProvider.Server.QuoteDB.UpdateWithFile(quote);
        }

        /// <summary>
        /// Opens the email composer with the quote file attached, addressed to the linked entities
        /// when any of them has an email address.
        /// </summary>
        public static void CreateQuoteEmail(IList<EntityBase> linkedEntities, string quoteFilePath)
        {
            string to = GetToList(linkedEntities);
            List<string> fpLst = new List<string>();
            fpLst.Add(quoteFilePath);

            // With no linked entities, or when none of them has an address (for example, two
            // entities both lacking an email address give an empty to), the email is composed with
            // only the attachment.
            if ((linkedEntities.Count == 0) || string.IsNullOrEmpty(to))
            {
                Framework.Email.Editor.EventArgs.ComposeNewEmailEventArgs arg = new Framework.Email.Editor.EventArgs.ComposeNewEmailEventArgs();
                arg.AttachedFiles = fpLst;
                Actions.PerformAction("Email.Editor.Modules.EmailEditor", "Email.Editor.SupportedKeys.ComposeEmail", Global.Global.FrmMain, arg);
            }
            else
            {
                Actions.PerformAction("Email.Editor.Modules.EmailEditor", "Email.Editor.SupportedKeys.ComposeEmail", Global.Global.FrmMain, new Framework.Email.Editor.EventArgs.ComposeNewEmailEventArgs(to, fpLst));
            }
        }


        /// <summary>
        /// Stores a pending link from this form's opportunity to an item of the given type, then
        /// opens that type's composer; the new-item event that follows fills the link in.
        /// </summary>
        public static void CreateItem(FrmOpportunityViewer frmOpp, LinkedItemType itemType, IList<EntityBase> linkedEntities, EntityBase parentEntity)
        {
            try
            {
                // The link must exist before the composer opens so that the new-item handler finds
                // it when the item is created.
                m_createdItemLink = new ItemLink();
                m_createdItemLink.PrimaryId = frmOpp.Opportunity.Opportunity.Id;
                m_createdItemLink.PrimaryType = LinkedItemType.Opportunity;
                m_createdItemLink.SecondaryType = itemType;

                // The address list is built for every item type but is used only by the calendar
                // and email branches.
                string to = GetToList(linkedEntities);
                IModule parentModule = ModuleInfoCollection.InstanceOf()["Opportunity.Editor.Modules.OpportunityEditor"].PrimaryModule;

                switch (itemType)
                {
                    case LinkedItemType.Note:
                        // With no linked entities the note starts with an empty subject and no
                        // entities; otherwise its subject is built from the opportunity name and
                        // the entities are passed on.
                        if (linkedEntities.Count == 0)
                        {
                            Actions.PerformAction("Note.Editor.Modules.NoteEditor", "Note.Editor.SupportedKeys.ComposeNoteDialog", parentModule, new Framework.Note.Editor.EventArgs.ComposeNewNoteArgs(string.Empty, null, null, EntityRelationType.Source));
                        }
                        else
                        {
                            Actions.PerformAction("Note.Editor.Modules.NoteEditor", "Note.Editor.SupportedKeys.ComposeNoteDialog", parentModule, new Framework.Note.Editor.EventArgs.ComposeNewNoteArgs(string.Format("Note - {0} ", frmOpp.Opportunity.Opportunity.Name), linkedEntities, parentEntity, EntityRelationType.Source));
                        }

                        break;

                    case LinkedItemType.Task:

                        // When the task viewer module has no primary module yet, one is created so
                        // that the compose action has a target.
                        IModule taskModule = ModuleInfoCollection.InstanceOf()["Task.Module.Viewer"].PrimaryModule;
                        if (taskModule == null) taskModule = ModuleInfoCollection.InstanceOf()["Task.Module.Viewer"].CreateModule(true);

                        if (linkedEntities.Count == 0)
                        {
                            taskModule.PerformAction<ServerCluster.Task.Task, StandardKeys>(StandardKeys.Compose, parentModule, new Framework.Default.EventArgs.ComposeArgs(string.Empty, null, null, EntityRelationType.Source));
                        }
                        else
                        {
                            taskModule.PerformAction<ServerCluster.Task.Task, StandardKeys>(StandardKeys.Compose, parentModule, new Framework.Default.EventArgs.ComposeArgs(string.Format("Task - {0}", frmOpp.Opportunity.Opportunity.Name), linkedEntities, parentEntity, EntityRelationType.Source));
                        }

                        break;

                    case LinkedItemType.Calendar:

                        // With no linked entities the appointment gets empty attendee text and an
                        // empty entity list; otherwise the address list and entities are passed.
                        if (linkedEntities.Count == 0)
                        {
                            Actions.PerformAction("Calendar.Editor.Modules.CalendarEditor", "Calendar.Editor.SupportedKeys.ComposeAppointment", parentModule, new Framework.Calendar.Editor.EventArgs.ComposeNewAppointmentArgs(String.Empty, String.Empty, new List<EntityBase>()));
                        }
                        else
                        {
                            Actions.PerformAction("Calendar.Editor.Modules.CalendarEditor", "Calendar.Editor.SupportedKeys.ComposeAppointment", parentModule, new Framework.Calendar.Editor.EventArgs.ComposeNewAppointmentArgs(String.Empty, to, linkedEntities));
                        }

                        break;

                    case LinkedItemType.Email:

                        // An empty address list also leads to a blank email, even when entities
                        // are linked.
                        if ((linkedEntities.Count == 0) || string.IsNullOrEmpty(to))
                        {
                            Actions.PerformAction("Email.Editor.Modules.EmailEditor", "Email.Editor.SupportedKeys.ComposeEmail", parentModule, new Framework.Email.Editor.EventArgs.ComposeNewEmailEventArgs());
                        }
                        else if ((linkedEntities.Count == 1) && (parentEntity != null) && (parentEntity.EntityType == EntityType.Project))
                        {
                            String ticketId = ProjectDB.Read(parentEntity.Id).Project.TicketId;
                            Actions.PerformAction("Email.Editor.Modules.EmailEditor", "Email.Editor.SupportedKeys.ComposeEmail", parentModule, new Framework.Email.Editor.EventArgs.ComposeNewEmailEventArgs(null, ticketId, Framework.Email.Editor.EventArgs.ComposeNewEmailType.Ticket));
                        }
                        else
                        {
                            Actions.PerformAction("Email.Editor.Modules.EmailEditor", "Email.Editor.SupportedKeys.ComposeEmail", parentModule, new Framework.Email.Editor.EventArgs.ComposeNewEmailEventArgs(to));
                        }

                        break;
                }
            }
            catch
            {
                // Nothing was opened, so no new item will fill the pending link.
                m_createdItemLink = null;
                // The user is told that nothing was opened.
                PELDEBEXMessageBox.Show("Could not create the item.", "Opportunity", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Builds a "; " separated list of formatted addresses for the linked entities; for
        /// example, entities A with an address, B without and C with an address give two entries,
        /// A's then C's.
        /// </summary>
        private static string GetToList(IList<EntityBase> linkedEntities)
        {
            System.Text.StringBuilder sbatt = new System.Text.StringBuilder();
            string sPartyEmail = string.Empty;

            foreach (EntityBase linkEntityObject in linkedEntities)
            {
                sPartyEmail = string.Empty;
                // Each entity is looked up on the server, and entities the server does not return
                // are skipped.
                Framework.Business.IEntityItem linkEntityItem = CommonDB.GetItemFromServer(linkEntityObject);
                if (linkEntityItem == null) continue;

                sPartyEmail = linkEntityItem.EmailAddress;
                if (string.IsNullOrEmpty(sPartyEmail))
                {
                    continue;
                }

                // The separator is added only before the second and later entries, so the list
                // never starts or ends with "; ".
                if (sbatt.Length != 0) sbatt.Append("; ");
                sbatt.Append(PELDEBEX.Library.ClientLibrary.EmailAddress.GetEmailAddress(linkEntityItem.Name, sPartyEmail));
            }

            return sbatt.ToString();
        }

        /// <summary>
        /// Reads the linked note and tries to check it out, then opens it through the note editor.
        /// </summary>
        public static void OpenNote(IModule parentModule, ref ItemLink linkedItem)
        {
            Access.Proxy.INoteDB db = ServerProvider.Server.NoteDB;
            ServerCluster.Note.NoteLong noteLong = db.Read(linkedItem.SecondaryId, true);

            // The id returned by CheckOut is stored on the note, and the branch below depends on
            // whether it is the logged-in user.
            Guid checkoutUserId = db.CheckOut(noteLong.Note.Id);
            noteLong.Note.CheckoutUserId = checkoutUserId;

            // When the checkout went to the logged-in user, the note is opened normally and the
            // link takes its subject and modified date from the note as read before the dialog.
            if (noteLong.Note.CheckoutUserId == Global.Global.LoginUserId)
            {
                Actions.PerformAction("Note.Editor.Modules.NoteEditor", "Note.Editor.SupportedKeys.ViewNoteDialog", parentModule, new Framework.Note.Editor.EventArgs.ViewNoteArgs(noteLong.Note.Id, noteLong.Note.CommentId, noteLong.TempLoc, noteLong.Note.CreatedOn, noteLong.Note.Subject));
                linkedItem.Subject = noteLong.Note.Subject;
                linkedItem.Date = noteLong.Note.ModifiedOn;
            }
            else
            {
                // A note checked out to another user is opened with an extra true argument, and
                // the link is left unchanged.
                Actions.PerformAction("Note.Editor.Modules.NoteEditor", "Note.Editor.SupportedKeys.ViewNoteDialog", parentModule, new Framework.Note.Editor.EventArgs.ViewNoteArgs(noteLong.Note.Id, noteLong.Note.CommentId, noteLong.TempLoc, noteLong.Note.CreatedOn, true, noteLong.Note.Subject));
            }
        }

        /// <summary>
        /// Opens the linked task in the task viewer and then refreshes the link from the server.
        /// </summary>
        public static void OpenTask(IModule parentModule, ref ItemLink linkedItem)
        {
            ServerCluster.Task.Task task = ServerProvider.Server.TaskDB.Read(linkedItem.SecondaryId);

            IModule taskModule = ModuleInfoCollection.InstanceOf()["Task.Module.Viewer"].PrimaryModule;
            // As in CreateItem, the task viewer module is created when it has no primary module
            // yet.
            if (taskModule == null) taskModule = ModuleInfoCollection.InstanceOf()["Task.Module.Viewer"].CreateModule(true);

            NewEventArgs<ServerCluster.Task.Task> args = new NewEventArgs<ServerCluster.Task.Task>(task, Global.Global.LoginUserId, true);
            taskModule.PerformAction<ServerCluster.Task.Task, StandardKeys>(StandardKeys.ViewDialog, parentModule, args);

            // The task is read again after the view action returns so that the link shows any
            // subject or timestamp change made there.
            task = ServerProvider.Server.TaskDB.Read(linkedItem.SecondaryId);
            linkedItem.Subject = task.Subject;
            linkedItem.Date = task.Timestamp;
        }

        /// <summary>
        /// Opens the linked appointment and then refreshes the link's subject and local modified
        /// time.
        /// </summary>
        public static void OpenCalendar(IModule parentModule, ref ItemLink linkedItem)
        {
            ServerCluster.Calendar.CalendarLong calendar = ServerProvider.Server.CalendarDB.Read(linkedItem.SecondaryId, true);

            Actions.PerformAction("Calendar.Editor.Modules.CalendarEditor", "Calendar.Editor.SupportedKeys.ViewAppointment", parentModule, new Framework.Calendar.Editor.EventArgs.ViewAppointmentArgs(calendar.Calendar, calendar.TempLoc));

            // The second read passes false, unlike the first read, whose TempLoc is handed to the
            // appointment view.
            calendar = ServerProvider.Server.CalendarDB.Read(linkedItem.SecondaryId, false);
            linkedItem.Subject = calendar.Calendar.Subject;
            linkedItem.Date = calendar.Calendar.ModifiedOn.ToLocalTime();
        }

        /// <summary>
        /// Opens the linked email in the email editor; unlike the other Open methods, it does not
        /// update the link.
        /// </summary>
        internal static void OpenEmail(IModule parentModule, ref ItemLink linkedItem)
        {
            ServerCluster.Email.EmailLong emailLong = ServerProvider.Server.EmailDB.Read(linkedItem.SecondaryId, true, false);
            // The direction comes from the first ItemNews entry, and OutBound is used when there
            // are no entries.
            Framework.Email.Action.EventArgs.NewEmailEventArgs args = new Framework.Email.Action.EventArgs.NewEmailEventArgs(emailLong.ItemNews.Count == 0 ? ItemDirection.OutBound : emailLong.ItemNews[0].Direction, emailLong.Email);
            Framework.Email.Editor.EventArgs.ViewEmailEventArgs viewArgs = new Framework.Email.Editor.EventArgs.ViewEmailEventArgs(args.ItemId, args.Email.MessageId, args.BinaryFilePath);
            Actions.PerformAction("Email.Editor.Modules.EmailEditor", "Email.Editor.SupportedKeys.ViewEmail", parentModule, viewArgs);
        }
    }
}
