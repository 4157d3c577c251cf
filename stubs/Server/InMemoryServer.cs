// Stand-in for the server: keeps everything in memory, assigns ids, keeps quote documents in a
// file store folder of its own, and reads its start data from ServerData.txt beside it.
// Its licence part refuses every feature.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.Email;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Note;
using PELDEBEX.ServerCluster.Opportunity;
using PELDEBEX.ServerCluster.Project;
using Task = PELDEBEX.ServerCluster.Task.Task;

namespace PELDEBEX.Server.Stub
{
    /// <summary>An entity as the server keeps it.</summary>
    [Serializable]
    public class EntityItem : IEntityItem
    {
        public EntityType EntityType { get; set; }
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string EmailAddress { get; set; }
        public string TicketId { get; set; }
        public override string ToString() { return Name; }
    }

    public partial class InMemoryServer : IServer, IOpportunityDB, IOpportunityPropertyDB, ICurrencyDB, IQuoteDB,
        IBinaryFileTransfer, IItemLinkDB, IItemRelationDB, INoteDB, ITaskDB, ICalendarDB, IEmailDB, IUserDB,
        IEntityDB, IProjectDB, ILicenseDB
    {
        private readonly List<UserItem> m_users = new List<UserItem>();
        private readonly Dictionary<Guid, OpportunityProperty> m_properties = new Dictionary<Guid, OpportunityProperty>();
        private readonly Dictionary<Guid, Currency> m_currencies = new Dictionary<Guid, Currency>();
        private readonly List<EntityItem> m_entities = new List<EntityItem>();
        private readonly Dictionary<Guid, OpportunityLong> m_opportunities = new Dictionary<Guid, OpportunityLong>();
        private readonly Dictionary<Guid, Quote> m_quotes = new Dictionary<Guid, Quote>();
        private readonly List<ItemLink> m_links = new List<ItemLink>();
        private readonly List<ItemRelation> m_relations = new List<ItemRelation>();
        private readonly Dictionary<Guid, Note> m_notes = new Dictionary<Guid, Note>();
        private readonly Dictionary<Guid, Guid> m_noteHolders = new Dictionary<Guid, Guid>();
        private readonly Dictionary<Guid, Task> m_tasks = new Dictionary<Guid, Task>();
        private readonly Dictionary<Guid, PELDEBEX.ServerCluster.Calendar.Calendar> m_calendars = new Dictionary<Guid, PELDEBEX.ServerCluster.Calendar.Calendar>();
        private readonly Dictionary<Guid, EmailLong> m_emails = new Dictionary<Guid, EmailLong>();
        private readonly Dictionary<Guid, string> m_files = new Dictionary<Guid, string>();
        private readonly string m_fileStore;

        /// <summary>Starts with the data of ServerData.txt beside this assembly.</summary>
        public InMemoryServer()
            : this(Path.Combine(Path.GetDirectoryName(typeof(InMemoryServer).Assembly.Location), "ServerData.txt")) { }

        public InMemoryServer(string dataFile)
        {
            m_fileStore = Path.Combine(Path.GetTempPath(), "peldebex-server-" + Guid.NewGuid());
            Directory.CreateDirectory(m_fileStore);
            foreach (string line in File.ReadAllLines(dataFile))
                if (line.Trim().Length > 0 && !line.StartsWith("#")) LoadRecord(line);
        }

        /// <summary>The user that the start data marks as the one who logs in.</summary>
        public Guid LoginUserId { get; private set; }

        public IList<OpportunityLong> Opportunities { get { return m_opportunities.Values.Select(Copy).ToList(); } }
        public IList<EntityItem> Entities { get { return m_entities.Select(Copy).ToList(); } }
        public IList<EmailLong> Emails { get { return m_emails.Values.Select(Copy).ToList(); } }

        #region Items that the shell's other modules create

        public Note AddNote(string subject)
        {
            Note note = new Note() { Id = Guid.NewGuid(), CommentId = Guid.NewGuid(), Subject = subject, CreatedOn = DateTime.UtcNow, ModifiedOn = DateTime.UtcNow };
            m_notes[note.Id] = note;
            return Copy(note);
        }

        public Task AddTask(string subject)
        {
            Task task = new Task() { Id = Guid.NewGuid(), Subject = subject, Timestamp = DateTime.UtcNow };
            m_tasks[task.Id] = task;
            return Copy(task);
        }

        public PELDEBEX.ServerCluster.Calendar.Calendar AddCalendar(string subject)
        {
            PELDEBEX.ServerCluster.Calendar.Calendar calendar = new PELDEBEX.ServerCluster.Calendar.Calendar() { Id = Guid.NewGuid(), Subject = subject, ModifiedOn = DateTime.UtcNow };
            m_calendars[calendar.Id] = calendar;
            return Copy(calendar);
        }

        #endregion

        /// <summary>What crosses the wire is a copy, never the stored object.</summary>
        private static T Copy<T>(T item)
        {
            if (item == null) return item;
            BinaryFormatter formatter = new BinaryFormatter();
            using (MemoryStream stream = new MemoryStream())
            {
                formatter.Serialize(stream, item);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        #region IServer
        IOpportunityDB IServer.OpportunityDB { get { return this; } }
        IOpportunityPropertyDB IServer.OpportunityPropertyDB { get { return this; } }
        ICurrencyDB IServer.CurrencyDB { get { return this; } }
        IQuoteDB IServer.QuoteDB { get { return this; } }
        IBinaryFileTransfer IServer.BinaryFileTransferImpl { get { return this; } }
        IItemLinkDB IServer.ItemLinkDB { get { return this; } }
        IItemRelationDB IServer.ItemRelationDB { get { return this; } }
        INoteDB IServer.NoteDB { get { return this; } }
        ITaskDB IServer.TaskDB { get { return this; } }
        ICalendarDB IServer.CalendarDB { get { return this; } }
        IEmailDB IServer.EmailDB { get { return this; } }
        IUserDB IServer.UserDB { get { return this; } }
        IEntityDB IServer.EntityDB { get { return this; } }
        IProjectDB IServer.ProjectDB { get { return this; } }
        ILicenseDB IServer.LicenseDB { get { return this; } }
        #endregion

        #region Opportunities

        Guid IOpportunityDB.Insert(ref OpportunityLong opportunity, IList<Quote> addedQuotes, IList<ItemLink> addedItems)
        {
            OpportunityLong stored = Copy(opportunity);
            stored.Opportunity.Id = Guid.NewGuid();
            StoreOpportunity(stored, addedQuotes, new Quote[0], new Quote[0], addedItems, new ItemLink[0]);
            opportunity = Copy(stored);
            return stored.Opportunity.Id;
        }

        OpportunityLong IOpportunityDB.ReadLong(Guid id)
        {
            OpportunityLong opportunity;
            return m_opportunities.TryGetValue(id, out opportunity) ? Copy(opportunity) : null;
        }

        void IOpportunityDB.Update(ref OpportunityLong opportunity)
        {
            ((IOpportunityDB)this).Update(ref opportunity, new Quote[0], new Quote[0], new Quote[0], new ItemLink[0], new ItemLink[0]);
        }

        void IOpportunityDB.Update(ref OpportunityLong opportunity, IList<Quote> addedQuotes, IList<Quote> updatedQuotes, IList<Quote> deletedQuotes, IList<ItemLink> addedItems, IList<ItemLink> deletedItems)
        {
            if (!m_opportunities.ContainsKey(opportunity.Opportunity.Id))
                throw new KeyNotFoundException("No opportunity " + opportunity.Opportunity.Id);
            OpportunityLong stored = Copy(opportunity);
            StoreOpportunity(stored, addedQuotes, updatedQuotes, deletedQuotes, addedItems, deletedItems);
            opportunity = Copy(stored);
        }

        private void StoreOpportunity(OpportunityLong stored, IList<Quote> addedQuotes, IList<Quote> updatedQuotes, IList<Quote> deletedQuotes, IList<ItemLink> addedItems, IList<ItemLink> deletedItems)
        {
            Guid id = stored.Opportunity.Id;
            // The reminder to delete is gone once stored; a new reminder gets its id here.
            stored.ReminderToDelete = null;
            if (stored.Reminder != null && stored.Reminder.Id == Guid.Empty) stored.Reminder.Id = Guid.NewGuid();
            m_opportunities[id] = stored;

            foreach (Quote quote in addedQuotes.Concat(updatedQuotes))
            {
                Quote copy = Copy(quote);
                copy.OpportunityId = id;
                ((IQuoteDB)this).UpdateWithFile(copy);
            }
            foreach (Quote quote in deletedQuotes)
            {
                Quote old;
                if (!m_quotes.TryGetValue(quote.Id, out old)) continue;
                DeleteFile(old.BinaryFileId);
                m_quotes.Remove(quote.Id);
            }
            foreach (ItemLink link in addedItems)
            {
                ItemLink copy = Copy(link);
                copy.Id = Guid.NewGuid();
                copy.PrimaryId = id;
                m_links.Add(copy);
            }
            foreach (ItemLink link in deletedItems)
                m_links.RemoveAll(l => l.Id == link.Id);
        }

        void IOpportunityDB.MarkAsNotified(Reminder reminder)
        {
            foreach (OpportunityLong opportunity in m_opportunities.Values)
                if (opportunity.Reminder != null && opportunity.Reminder.Id == reminder.Id) opportunity.Reminder.Notified = true;
        }

        IDictionary<Guid, OpportunityProperty> IOpportunityPropertyDB.LoadAll()
        {
            return Copy(m_properties);
        }

        IDictionary<Guid, Currency> ICurrencyDB.LoadAll()
        {
            return Copy(m_currencies);
        }

        #endregion

        #region Quotes and their files

        IList<Quote> IQuoteDB.LoadAll(Guid opportunityId)
        {
            return m_quotes.Values.Where(q => q.OpportunityId == opportunityId).Select(Copy).ToList();
        }

        /// <summary>Stores the quote; a TempLoc file goes into the file store and replaces the stored one.</summary>
        void IQuoteDB.UpdateWithFile(Quote quote)
        {
            Quote stored = Copy(quote);
            if (stored.Id == Guid.Empty) stored.Id = Guid.NewGuid();
            Quote old;
            Guid oldFile = m_quotes.TryGetValue(stored.Id, out old) ? old.BinaryFileId : Guid.Empty;
            if (!string.IsNullOrEmpty(stored.TempLoc) && File.Exists(stored.TempLoc))
                stored.BinaryFileId = StoreFile(stored.TempLoc);
            stored.TempLoc = null;
            if (oldFile != stored.BinaryFileId) DeleteFile(oldFile);
            m_quotes[stored.Id] = stored;
        }

        string IBinaryFileTransfer.DownloadFromServerToClient(Guid binaryFileId)
        {
            string stored = m_files[binaryFileId];
            string local = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + Path.GetExtension(stored));
            File.Copy(stored, local);
            return local;
        }

        private Guid StoreFile(string source)
        {
            Guid id = Guid.NewGuid();
            string path = Path.Combine(m_fileStore, id + Path.GetExtension(source));
            File.Copy(source, path);
            m_files[id] = path;
            return id;
        }

        private void DeleteFile(Guid id)
        {
            string path;
            if (!m_files.TryGetValue(id, out path)) return;
            File.Delete(path);
            m_files.Remove(id);
        }

        #endregion

        #region Links and relations

        IList<ItemLink> IItemLinkDB.ListAll(LinkedItemType primaryType, Guid primaryId)
        {
            return m_links.Where(l => l.PrimaryType == primaryType && l.PrimaryId == primaryId).Select(Copy).ToList();
        }

        void IItemRelationDB.Insert(ItemRelation relation)
        {
            m_relations.Add(Copy(relation));
        }

        IList<ItemRelation> IItemRelationDB.ListAll(ItemType itemType, Guid itemId)
        {
            return m_relations.Where(r => r.RightType == itemType && r.RightId == itemId).Select(Copy).ToList();
        }

        #endregion

        #region Notes, tasks, calendar items and e-mails

        NoteLong INoteDB.Read(Guid noteId, bool withFile)
        {
            Note note;
            return m_notes.TryGetValue(noteId, out note) ? new NoteLong() { Note = Copy(note) } : null;
        }

        Guid INoteDB.CheckOut(Guid noteId)
        {
            Guid holder;
            if (!m_noteHolders.TryGetValue(noteId, out holder)) m_noteHolders[noteId] = holder = LoginUserId;
            return holder;
        }

        Task ITaskDB.Read(Guid taskId)
        {
            Task task;
            return m_tasks.TryGetValue(taskId, out task) ? Copy(task) : null;
        }

        CalendarLong ICalendarDB.Read(Guid calendarId, bool withFile)
        {
            PELDEBEX.ServerCluster.Calendar.Calendar calendar;
            return m_calendars.TryGetValue(calendarId, out calendar) ? new CalendarLong() { Calendar = Copy(calendar) } : null;
        }

        EmailLong IEmailDB.Read(Guid emailId, bool withNews, bool withFile)
        {
            EmailLong email;
            return m_emails.TryGetValue(emailId, out email) ? Copy(email) : null;
        }

        #endregion

        #region Users, entities, projects and licence

        IList<UserItem> IUserDB.ReadAll()
        {
            return Copy(m_users);
        }

        IEntityItem IEntityDB.Read(EntityType entityType, Guid id)
        {
            return Copy(m_entities.FirstOrDefault(e => e.EntityType == entityType && e.Id == id));
        }

        ProjectLong IProjectDB.Read(Guid projectId)
        {
            EntityItem project = m_entities.FirstOrDefault(e => e.EntityType == EntityType.Project && e.Id == projectId);
            return project == null ? null : new ProjectLong() { Project = new Project() { Id = project.Id, TicketId = project.TicketId } };
        }

        /// <summary>No licence is held here: every feature is refused.</summary>
        bool ILicenseDB.IsEnabled(ClientFeatureType feature)
        {
            return false;
        }

        #endregion
    }
}
