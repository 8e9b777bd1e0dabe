namespace Bentley.IsmRssLink
{
    using System;

    /// <summary>
    /// Represents the text and id of a log message.
    /// </summary>
    /// <remarks>
    /// The ids of the messages are the ids of the related objects in the RSS or ISM model.
    /// </remarks>
    internal abstract class LogMessage
    {
        /// <summary>
        /// Describes the type of the message id.
        /// </summary>
        public enum IdType
        {
            /// <summary>
            /// The message id is the id of an ISM object.
            /// </summary>
            IsmId,
            /// <summary>
            /// The message id is the id of an RSS object.
            /// </summary>
            RssId,
            /// <summary>
            /// The type of the message id is undefined.
            /// </summary>
            Unknown
        };

        /// <summary>
        /// Kept apart from m_MessageText so the text as passed in survives any later change to the
        /// displayed text; IsPrameterless compares the two.
        /// </summary>
        string m_MessageOriginal;
        protected string m_MessageText;
        LogMessage.IdType m_TypeOfId;
        string m_Id = string.Empty;

        /// <summary>
        /// Gets the original (untransliterated) text of the message.
        /// </summary>
        public string MessageOriginal { get { return m_MessageOriginal; } }
        /// <summary>
        /// Gets the id associated with the message.
        /// </summary>
        public string Id { get { return m_Id; } }
        /// <summary>
        /// Gets the flag that shows if the message text has no parameters.
        /// </summary>
        public bool IsPrameterless 
        { 
            // Throws NullReferenceException when the original text is null; ProgressBarMessage
            // passes an empty string, so it never does.
            get 
            { 
                // True when the two texts match ignoring case under the invariant culture, so a
                // change only in letter case still counts as parameterless.
                return m_MessageOriginal.Equals(m_MessageText, StringComparison.InvariantCultureIgnoreCase); 
            } 
        }
        /// <summary>
        /// Gets the text of the message.
        /// </summary>
        public string MessageText { get { return m_MessageText; } }
        /// <summary>
        /// Gets the message id type.
        /// </summary>
        public LogMessage.IdType TypeOfId { get { return m_TypeOfId; } }
        /// <summary>
        /// Gets the flag that is true if the message id type is <see cref="LogMessage.IdType.IsmId"/>.
        /// </summary>
        public bool IsIsmId { get { return TypeOfId == LogMessage.IdType.IsmId; } }
        /// <summary>
        /// Gets the flag that is true if the message id type is <see cref="LogMessage.IdType.RssId"/>.
        /// </summary>
        public bool IsRssId { get { return TypeOfId == LogMessage.IdType.RssId; } }
        /// <summary>
        /// Gets the flag that is true if the message id type is <see cref="LogMessage.IdType.Unknown"/>.
        /// </summary>
        public bool IsUnknownId { get { return TypeOfId == LogMessage.IdType.Unknown; } }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogMessage"/> class.
        /// </summary>
        /// <param name="messageText">The initial transliterated message text.</param>
        /// <param name="messageOriginal">The initial message text as it is passed to this constructor.</param>
        /// <param name="id">The id associated with the message.</param>
        /// <param name="idType">The type of the id.</param>
        protected LogMessage(string messageText, string messageOriginal, string id, LogMessage.IdType idType)
        {
            // No argument is checked here; null texts or ids are stored as given, replacing the
            // empty default of m_Id.
            m_MessageText = messageText;
            m_MessageOriginal = messageOriginal;
            m_Id = id;
            m_TypeOfId = idType;
        }
    }
}
