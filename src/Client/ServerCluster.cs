// The client's data types, as the server hands them over.
using System;
using System.Collections.Generic;
using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.ServerCluster.Common
{
    /// <summary>
    /// Kinds of entity: EntityBase carries one of these as its kind, and ItemRelation uses one for
    /// its left side.
    /// </summary>
    public enum EntityType { Company, Contact, Project, User, Category }
    public enum EntityRelationType { Source }
    /// <summary>
    /// Kinds of item on the right side of an ItemRelation. It is a separate enum from
    /// LinkedItemType, so an Opportunity value of one cannot be assigned to the other without a
    /// cast.
    /// </summary>
    public enum ItemType { Opportunity, Document }
    /// <summary>
    /// The direction held by each ItemNews entry of an EmailLong.
    /// </summary>
    public enum ItemDirection { InBound, OutBound }
    /// <summary>
    /// Kinds at either end of an ItemLink, so one link can join any two of them, for example a Note
    /// to an Email.
    /// </summary>
    public enum LinkedItemType { Opportunity, Note, Task, Calendar, Email }

    public static class Constants
    {
        /// <summary>The smallest date the database holds; a date at or below it means "no date".</summary>
        public static readonly DateTime SqlMinimumDateTime = new DateTime(1753, 1, 1);
    }

    [Serializable]
    public class Currency
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public bool IsDefault { get; set; }
        /// <summary>
        /// Lists and combo boxes that show objects call ToString, so a Currency shows as its Name;
        /// with a null Name the text is null.
        /// </summary>
        public override string ToString() { return Name; }
    }

    /// <summary>
    /// The kind and id are set only by the constructor, as both setters are private, so an
    /// EntityBase keeps the same identity for its whole life.
    /// </summary>
    [Serializable]
    public class EntityBase
    {
        public EntityBase(EntityType entityType, Guid id)
        {
            EntityType = entityType;
            Id = id;
        }

        public EntityType EntityType { get; private set; }
        public Guid Id { get; private set; }
    }

    /// <summary>Links an item (PrimaryId) to another item (SecondaryId); Guid.Empty until stored.</summary>
    [Serializable]
    public class ItemLink
    {
        public Guid Id { get; set; }
        public Guid PrimaryId { get; set; }
        public LinkedItemType PrimaryType { get; set; }
        public Guid SecondaryId { get; set; }
        public LinkedItemType SecondaryType { get; set; }
        public string Subject { get; set; }
        public DateTime Date { get; set; }
    }

    /// <summary>Relates an entity (left) to an item (right).</summary>
    [Serializable]
    public class ItemRelation
    {
        /// <summary>
        /// All four ends are fixed here; to point a relation elsewhere, build a new one.
        /// </summary>
        public ItemRelation(EntityType leftType, Guid leftId, ItemType rightType, Guid rightId)
        {
            LeftType = leftType;
            LeftId = leftId;
            RightType = rightType;
            RightId = rightId;
        }

        public EntityType LeftType { get; private set; }
        public Guid LeftId { get; private set; }
        public ItemType RightType { get; private set; }
        public Guid RightId { get; private set; }
    }
}

namespace PELDEBEX.ServerCluster.License
{
    public enum ClientFeatureType { Resource }
}

namespace PELDEBEX.ServerCluster.Calendar
{
    public enum ReminderType { Popup, Email }
    public enum ReminderSourceType { OpportunityPhase }

    /// <summary>
    /// A reminder of ReminderType Popup or Email; with TimeBeforeStart at 30 and an item dated
    /// 10:00, it falls due at 9:30.
    /// </summary>
    [Serializable]
    public class Reminder
    {
        public Guid Id { get; set; }
        public ReminderType ReminderType { get; set; }
        public ReminderSourceType SourceType { get; set; }
        /// <summary>Minutes before the item's date that the reminder falls due.</summary>
        public int TimeBeforeStart { get; set; }
        public bool Notified { get; set; }
    }

    [Serializable]
    public class Calendar
    {
        public Guid Id { get; set; }
        public string Subject { get; set; }
        public DateTime ModifiedOn { get; set; }
    }

    /// <summary>
    /// Wraps a Calendar with a TempLoc string; NoteLong has the same shape for a Note. Both
    /// properties start null.
    /// </summary>
    [Serializable]
    public class CalendarLong
    {
        public Calendar Calendar { get; set; }
        public string TempLoc { get; set; }
    }
}

namespace PELDEBEX.ServerCluster.Email
{
    [Serializable]
    public class Email
    {
        public Guid Id { get; set; }
        public string MessageId { get; set; }
        public string Subject { get; set; }
        public DateTime SentOn { get; set; }
        public DateTime Timestamp { get; set; }
    }

    [Serializable]
    public class ItemNews
    {
        public ItemDirection Direction { get; set; }
    }

    /// <summary>
    /// Pairs an Email with its ItemNews entries; ItemNews has no initializer, so it is null until
    /// assigned, unlike OpportunityLong.AssignedToUsers.
    /// </summary>
    [Serializable]
    public class EmailLong
    {
        public Email Email { get; set; }
        public IList<ItemNews> ItemNews { get; set; }
    }
}

namespace PELDEBEX.ServerCluster.Note
{
    [Serializable]
    public class Note
    {
        public Guid Id { get; set; }
        public Guid CommentId { get; set; }
        public string Subject { get; set; }
        public Guid CheckoutUserId { get; set; }
        public DateTime CreatedOn { get; set; }
        public DateTime ModifiedOn { get; set; }
    }

    [Serializable]
    public class NoteLong
    {
        public Note Note { get; set; }
        public string TempLoc { get; set; }
    }
}

namespace PELDEBEX.ServerCluster.Task
{
    [Serializable]
    public class Task
    {
        public Guid Id { get; set; }
        public string Subject { get; set; }
        public DateTime Timestamp { get; set; }
    }
}

namespace PELDEBEX.ServerCluster.Project
{
    [Serializable]
    public class Project
    {
        public Guid Id { get; set; }
        public string TicketId { get; set; }
    }

    [Serializable]
    public class ProjectLong
    {
        public Project Project { get; set; }
    }
}

namespace PELDEBEX.ServerCluster.Opportunity
{
    public enum OpportunityClassification { Opportunity, Lead }
    public enum OpportunityPropertyType { Type, Stage }

    [Serializable]
    public class Opportunity
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public Guid OwnerId { get; set; }
        public OpportunityClassification Classification { get; set; }
        public float SaleAmount { get; set; }
        /// <summary>
        /// Nothing here bounds Probability or SaleAmount; any int or float that is set is kept as
        /// is.
        /// </summary>
        public int Probability { get; set; }
        /// <summary>
        /// An unset ExpiryDate is DateTime.MinValue, 1 January of year 1, which lies below
        /// Constants.SqlMinimumDateTime and so counts as no date by that rule.
        /// </summary>
        public DateTime ExpiryDate { get; set; }
        public string Comment { get; set; }
        public string Invoice { get; set; }
    }

    /// <summary>An opportunity type or stage.</summary>
    [Serializable]
    public class OpportunityProperty
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public OpportunityPropertyType PropertyType { get; set; }
        public int Order { get; set; }
        public bool IsDefault { get; set; }
        /// <summary>
        /// Shows as its Name in lists, the same way Currency does.
        /// </summary>
        public override string ToString() { return Name; }
    }

    /// <summary>
    /// Bundles an opportunity with its type, stage, currency and reminders; every class it holds is
    /// also [Serializable], so the whole object graph can be serialized together.
    /// </summary>
    [Serializable]
    public class OpportunityLong
    {
        /// <summary>
        /// Created with the object and exposed without a setter, so the list is never null and
        /// callers add or remove user Guids on this same instance; it does not stop duplicates.
        /// </summary>
        private readonly List<Guid> m_assignedToUsers = new List<Guid>();

        public Opportunity Opportunity { get; set; }
        public OpportunityProperty Type { get; set; }
        public OpportunityProperty Stage { get; set; }
        public Currency Currency { get; set; }
        /// <summary>
        /// Calendar here resolves to the namespace PELDEBEX.ServerCluster.Calendar, not to its
        /// Calendar class, so this is that namespace's Reminder.
        /// </summary>
        public Calendar.Reminder Reminder { get; set; }
        /// <summary>A stored reminder that the next update deletes.</summary>
        public Calendar.Reminder ReminderToDelete { get; set; }
        public List<Guid> AssignedToUsers { get { return m_assignedToUsers; } }
    }

    /// <summary>A quote of an opportunity; TempLoc is a local file not yet sent to the server.</summary>
    [Serializable]
    public class Quote
    {
        public Guid Id { get; set; }
        public Guid OpportunityId { get; set; }
        public Guid UserId { get; set; }
        public string Name { get; set; }
        public string Comment { get; set; }
        public DateTime ExpiryDate { get; set; }
        public Guid BinaryFileId { get; set; }
        public string DocumentName { get; set; }
        public string TempLoc { get; set; }
    }
}
