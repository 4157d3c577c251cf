// The arguments that modules send each other with actions and events.
using System;
using System.Collections.Generic;
using PELDEBEX.Client.Framework.Email.Action.EventArgs;
using PELDEBEX.ServerCluster.Common;

namespace PELDEBEX.Client.Framework.Business
{
    /// <summary>An entity as the client shows it: its name and e-mail address.</summary>
    public interface IEntityItem
    {
        /// <summary>
        /// The text to show for the entity; EmailAddress may be empty or null for an entity without
        /// one.
        /// </summary>
        string Name { get; }
        string EmailAddress { get; }
    }

    /// <summary>
    /// Marked serializable so instances can pass through .NET serialization; Id is the value that
    /// UserDB.UserFromUserId matches against.
    /// </summary>
    [Serializable]
    public class UserItem
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}

namespace PELDEBEX.Client.Framework.Generic
{
    /// <summary>An item that was created, changed or is to be shown, and the user it concerns.</summary>
    public class NewEventArgs<T> : System.EventArgs
    {
        /// <summary>
        /// All three values are fixed here, because the setters are private.
        /// </summary>
        public NewEventArgs(T item, Guid userId, bool notify)
        {
            Item = item;
            UserId = userId;
            Notify = notify;
        }

        public T Item { get; private set; }
        public Guid UserId { get; private set; }
        public bool Notify { get; private set; }
    }
}

namespace PELDEBEX.Client.Framework.Default.EventArgs
{
    /// <summary>
    /// Wraps one value of any type; it cannot be replaced after construction.
    /// </summary>
    public class ParameterEventArgs<T> : System.EventArgs
    {
        public ParameterEventArgs(T value) { Value = value; }
        public T Value { get; private set; }
    }

    /// <summary>Asks a module to compose a new item related to the entities.</summary>
    public class ComposeArgs : System.EventArgs
    {
        /// <summary>
        /// The entities list is stored by reference and not copied, so later changes the caller
        /// makes to it show through Entities.
        /// </summary>
        public ComposeArgs(string subject, IList<EntityBase> entities, EntityBase parentEntity, EntityRelationType relationType)
        {
            Subject = subject;
            Entities = entities;
            ParentEntity = parentEntity;
            RelationType = relationType;
        }

        public string Subject { get; private set; }
        public IList<EntityBase> Entities { get; private set; }
        public EntityBase ParentEntity { get; private set; }
        public EntityRelationType RelationType { get; private set; }
    }
}

namespace PELDEBEX.Client.Framework.Note.Editor.EventArgs
{
    /// <summary>
    /// Adds no members of its own; it passes all four arguments unchanged to ComposeArgs.
    /// </summary>
    public class ComposeNewNoteArgs : Default.EventArgs.ComposeArgs
    {
        public ComposeNewNoteArgs(string subject, IList<EntityBase> entities, EntityBase parentEntity, EntityRelationType relationType)
            : base(subject, entities, parentEntity, relationType) { }
    }

    public class ViewNoteArgs : System.EventArgs
    {
        /// <summary>
        /// Chains to the full constructor with readOnly false, so notes opened this way are
        /// editable; in the full constructor readOnly comes before subject.
        /// </summary>
        public ViewNoteArgs(Guid noteId, Guid commentId, string tempLoc, DateTime createdOn, string subject)
            : this(noteId, commentId, tempLoc, createdOn, false, subject) { }

        /// <summary>
        /// Every value is stored as given; no argument is checked for null or empty.
        /// </summary>
        public ViewNoteArgs(Guid noteId, Guid commentId, string tempLoc, DateTime createdOn, bool readOnly, string subject)
        {
            NoteId = noteId;
            CommentId = commentId;
            TempLoc = tempLoc;
            CreatedOn = createdOn;
            ReadOnly = readOnly;
            Subject = subject;
        }

        public Guid NoteId { get; private set; }
        public Guid CommentId { get; private set; }
        public string TempLoc { get; private set; }
        public DateTime CreatedOn { get; private set; }
        /// <summary>True when another user holds the note.</summary>
        public bool ReadOnly { get; private set; }
        public string Subject { get; private set; }
    }
}

namespace PELDEBEX.Client.Framework.Note.Action.EventArgs
{
    public class NewNoteEventArgs : System.EventArgs
    {
        /// <summary>
        /// Carries the note and the id of the user it concerns; both are fixed after construction.
        /// </summary>
        public NewNoteEventArgs(ServerCluster.Note.Note note, Guid userId)
        {
            Note = note;
            UserId = userId;
        }

        public ServerCluster.Note.Note Note { get; private set; }
        public Guid UserId { get; private set; }
    }
}

namespace PELDEBEX.Client.Framework.Calendar.Editor.EventArgs
{
    public class ComposeNewAppointmentArgs : System.EventArgs
    {
        /// <summary>
        /// To is one string rather than a list; the entities list is kept by reference.
        /// </summary>
        public ComposeNewAppointmentArgs(string subject, string to, IList<EntityBase> entities)
        {
            Subject = subject;
            To = to;
            Entities = entities;
        }

        public string Subject { get; private set; }
        public string To { get; private set; }
        public IList<EntityBase> Entities { get; private set; }
    }

    public class ViewAppointmentArgs : System.EventArgs
    {
        /// <summary>
        /// Pairs the appointment with a path string given by the sender; neither value is checked
        /// or changed.
        /// </summary>
        public ViewAppointmentArgs(ServerCluster.Calendar.Calendar calendar, string tempLoc)
        {
            Calendar = calendar;
            TempLoc = tempLoc;
        }

        public ServerCluster.Calendar.Calendar Calendar { get; private set; }
        public string TempLoc { get; private set; }
    }
}

namespace PELDEBEX.Client.Framework.Calendar.Action.EventArgs
{
    public class NewCalendarEventArgs : System.EventArgs
    {
        /// <summary>
        /// The only value carried is the calendar item.
        /// </summary>
        public NewCalendarEventArgs(ServerCluster.Calendar.Calendar calendar) { Calendar = calendar; }
        public ServerCluster.Calendar.Calendar Calendar { get; private set; }
    }
}

namespace PELDEBEX.Client.Framework.Email.Action.EventArgs
{
    /// <summary>An e-mail that arrived or was sent.</summary>
    public class NewEmailEventArgs : System.EventArgs
    {
        /// <summary>
        /// BinaryFilePath is not a constructor argument; it stays null until a caller sets it after
        /// construction.
        /// </summary>
        public NewEmailEventArgs(ServerCluster.Common.ItemDirection direction, ServerCluster.Email.Email email)
        {
            Direction = direction;
            Email = email;
        }

        public ServerCluster.Common.ItemDirection Direction { get; private set; }
        public ServerCluster.Email.Email Email { get; private set; }
        /// <summary>
        /// Read from Email each time it is asked for, so it throws NullReferenceException when the
        /// args were built with a null email.
        /// </summary>
        public Guid ItemId { get { return Email.Id; } }
        /// <summary>The local copy of the message, where one was saved.</summary>
        public string BinaryFilePath { get; set; }
    }

    public class NewEmailEventArgsList : System.EventArgs
    {
        /// <summary>
        /// Groups several e-mail arguments into one event; the list is held by reference.
        /// </summary>
        public NewEmailEventArgsList(IList<NewEmailEventArgs> argsList) { ArgsList = argsList; }
        public IList<NewEmailEventArgs> ArgsList { get; private set; }
    }
}

namespace PELDEBEX.Client.Framework.Email.Editor.EventArgs
{
    /// <summary>
    /// Standard is the first member and the default value; only the three-argument constructor can
    /// set Ticket.
    /// </summary>
    public enum ComposeNewEmailType { Standard, Ticket }

    public class ComposeNewEmailEventArgs : System.EventArgs
    {
        /// <summary>
        /// Chains to (null), then to (null, null, Standard), so To, TicketId and AttachedFiles all
        /// stay null.
        /// </summary>
        public ComposeNewEmailEventArgs() : this(null) { }
        public ComposeNewEmailEventArgs(string to) : this(to, null, ComposeNewEmailType.Standard) { }

        /// <summary>
        /// Runs the chain (to) then (to, null, Standard) first, and only then sets AttachedFiles;
        /// the other constructors leave it null.
        /// </summary>
        public ComposeNewEmailEventArgs(string to, List<string> attachedFiles) : this(to)
        {
            AttachedFiles = attachedFiles;
        }

        public ComposeNewEmailEventArgs(string to, string ticketId, ComposeNewEmailType type)
        {
            To = to;
            TicketId = ticketId;
            Type = type;
        }

        public string To { get; private set; }
        public string TicketId { get; private set; }
        public ComposeNewEmailType Type { get; private set; }
        public List<string> AttachedFiles { get; set; }
    }

    public class ViewEmailEventArgs : System.EventArgs
    {
        /// <summary>
        /// Holds both an item id and a message id string, plus a file path; all three are fixed
        /// after construction.
        /// </summary>
        public ViewEmailEventArgs(Guid itemId, string messageId, string binaryFilePath)
        {
            ItemId = itemId;
            MessageId = messageId;
            BinaryFilePath = binaryFilePath;
        }

        public Guid ItemId { get; private set; }
        public string MessageId { get; private set; }
        public string BinaryFilePath { get; private set; }
    }
}

namespace PELDEBEX.Client.Framework.Opportunity.Editor.EventArgs
{
    /// <summary>Asks the opportunity editor for a new opportunity, from entities or from an e-mail.</summary>
    public class ComposeNewOpportunityArgs : System.EventArgs
    {
        /// <summary>
        /// emailArgs is optional, so callers starting from entities leave it out and EmailArgs
        /// stays null; handlers must check it before reading ItemId or BinaryFilePath from it.
        /// </summary>
        public ComposeNewOpportunityArgs(string title, IList<EntityBase> entities, EntityBase parentEntity, NewEmailEventArgs emailArgs = null)
        {
            Title = title;
            Entities = entities;
            ParentEntity = parentEntity;
            EmailArgs = emailArgs;
        }

        public string Title { get; private set; }
        public IList<EntityBase> Entities { get; private set; }
        public EntityBase ParentEntity { get; private set; }
        public NewEmailEventArgs EmailArgs { get; private set; }
    }
}
