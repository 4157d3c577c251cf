// The client's way to the server: the server's interfaces, the provider that holds the server
// the client talks to, and the caches that read users, entities and projects through it.
using System;
using System.Collections.Generic;
using System.Linq;
using PELDEBEX.Client.Access.Proxy;
using PELDEBEX.Client.Framework.Business;
using PELDEBEX.ServerCluster.Calendar;
using PELDEBEX.ServerCluster.Common;
using PELDEBEX.ServerCluster.License;
using PELDEBEX.ServerCluster.Opportunity;
using PELDEBEX.ServerCluster.Project;

namespace PELDEBEX.Client.Access.Proxy
{
    public interface IOpportunityDB
    {
        /// <summary>Stores a new opportunity with its quotes and links; returns its new id.</summary>
        Guid Insert(ref OpportunityLong opportunity, IList<Quote> addedQuotes, IList<ItemLink> addedItems);
        OpportunityLong ReadLong(Guid id);
        void Update(ref OpportunityLong opportunity);
        void Update(ref OpportunityLong opportunity, IList<Quote> addedQuotes, IList<Quote> updatedQuotes, IList<Quote> deletedQuotes, IList<ItemLink> addedItems, IList<ItemLink> deletedItems);
        void MarkAsNotified(Reminder reminder);
    }

    public interface IOpportunityPropertyDB
    {
        IDictionary<Guid, OpportunityProperty> LoadAll();
    }

    public interface ICurrencyDB
    {
        IDictionary<Guid, Currency> LoadAll();
    }

    public interface IQuoteDB
    {
        IList<Quote> LoadAll(Guid opportunityId);
        /// <summary>Stores the quote and, when it has a TempLoc, its document.</summary>
        void UpdateWithFile(Quote quote);
    }

    public interface IBinaryFileTransfer
    {
        /// <summary>Copies the stored file to a new local temp file and returns its path.</summary>
        string DownloadFromServerToClient(Guid binaryFileId);
    }

    public interface IItemLinkDB
    {
        IList<ItemLink> ListAll(LinkedItemType primaryType, Guid primaryId);
    }

    public interface IItemRelationDB
    {
        void Insert(ItemRelation relation);
        IList<ItemRelation> ListAll(ItemType itemType, Guid itemId);
    }

    public interface INoteDB
    {
        ServerCluster.Note.NoteLong Read(Guid noteId, bool withFile);
        /// <summary>Gives the note to the login user unless another user holds it; returns who holds it.</summary>
        Guid CheckOut(Guid noteId);
    }

    public interface ITaskDB
    {
        ServerCluster.Task.Task Read(Guid taskId);
    }

    public interface ICalendarDB
    {
        CalendarLong Read(Guid calendarId, bool withFile);
    }

    public interface IEmailDB
    {
        ServerCluster.Email.EmailLong Read(Guid emailId, bool withNews, bool withFile);
    }

    public interface IUserDB
    {
        IList<UserItem> ReadAll();
    }

    public interface IEntityDB
    {
        /// <summary>The entity's name and address, or null for an unknown entity.</summary>
        IEntityItem Read(EntityType entityType, Guid id);
    }

    public interface IProjectDB
    {
        ProjectLong Read(Guid projectId);
    }

    public interface ILicenseDB
    {
        bool IsEnabled(ClientFeatureType feature);
    }

    public interface IServer
    {
        IOpportunityDB OpportunityDB { get; }
        IOpportunityPropertyDB OpportunityPropertyDB { get; }
        ICurrencyDB CurrencyDB { get; }
        IQuoteDB QuoteDB { get; }
        IBinaryFileTransfer BinaryFileTransferImpl { get; }
        IItemLinkDB ItemLinkDB { get; }
        IItemRelationDB ItemRelationDB { get; }
        INoteDB NoteDB { get; }
        ITaskDB TaskDB { get; }
        ICalendarDB CalendarDB { get; }
        IEmailDB EmailDB { get; }
        IUserDB UserDB { get; }
        IEntityDB EntityDB { get; }
        IProjectDB ProjectDB { get; }
        ILicenseDB LicenseDB { get; }
    }

    public interface IServerProvider
    {
        IServer Server { get; }
    }

    /// <summary>Holds the server the client talks to; the start sets it.</summary>
    public class ServerProvider : IServerProvider
    {
        private static readonly ServerProvider m_instance = new ServerProvider();

        public static IServer Server { get; set; }

        public static IServerProvider Instance
        {
            get { return m_instance; }
        }

        IServer IServerProvider.Server
        {
            get { return Server; }
        }
    }
}

namespace PELDEBEX.Client.Access.Cache.Shared
{
    public static class UserDB
    {
        public static IEnumerable<UserItem> ReadAll()
        {
            return ServerProvider.Server.UserDB.ReadAll();
        }

        /// <summary>The user with that id, or null.</summary>
        public static UserItem UserFromUserId(Guid userId)
        {
            return ReadAll().FirstOrDefault(u => u.Id == userId);
        }
    }

    public static class CommonDB
    {
        public static IEntityItem GetEntityItem(EntityBase entity)
        {
            return GetItemFromServer(entity);
        }

        public static IEntityItem GetItemFromServer(EntityBase entity)
        {
            return ServerProvider.Server.EntityDB.Read(entity.EntityType, entity.Id);
        }
    }

    public static class ProjectDB
    {
        public static ProjectLong Read(Guid projectId)
        {
            return ServerProvider.Server.ProjectDB.Read(projectId);
        }
    }
}
