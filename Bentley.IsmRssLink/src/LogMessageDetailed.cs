namespace Bentley.IsmRssLink
{
    /// <summary>
    /// Represents a message for communication between the worker thread and UI
    /// and contains of a single informational string.
    /// </summary>
    /// <remarks>
    /// The ids of the messages are the ids of the related objects in the RSS or ISM model.
    /// </remarks>
    internal sealed class LogMessageInformation : LogMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogMessageInformation"/> class using specified parameters.
        /// </summary>
        /// <param name="messageText">A text of the informational message.</param>
        /// <param name="messageOriginal">An untransliterated text of the informational message.</param>
        /// <param name="id">An Id of the element that is related to the message.</param>
        /// <param name="idType">The type of the Id</param>
        public LogMessageInformation(string messageText, string messageOriginal, string id, LogMessage.IdType idType) :
            base(messageText, messageOriginal, id, idType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogMessageInformation"/> class using specified parameters.
        /// </summary>
        /// <param name="messageText">A text of the informational message.</param>
        /// <param name="id">An Id of the element that is related to the message.</param>
        /// <param name="idType">The type of the Id</param>
        public LogMessageInformation(string messageText, string id, LogMessage.IdType idType) :
            base(messageText, messageText, id, idType)
        {
        }
    }

    /// <summary>
    /// Represents a message for communication between the worker thread and UI
    /// and contains of a single warning string.
    /// </summary>
    /// <remarks>
    /// The ids of the messages are the ids of the related objects in the RSS or ISM model.
    /// </remarks>
    internal sealed class LogMessageWarning : LogMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogMessageWarning"/> class using specified parameters.
        /// </summary>
        /// <param name="messageText">A text of the warning message.</param>
        /// <param name="messageOriginal">An untransliterated text of the message.</param>
        /// <param name="id">An Id of the element that is related to the message.</param>
        /// <param name="idType">The type of the Id</param>
        public LogMessageWarning(string messageText, string messageOriginal, string id, LogMessage.IdType idType) :
            base(messageText, messageOriginal, id, idType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogMessageWarning"/> class using specified parameters.
        /// </summary>
        /// <param name="messageText">A text of the warning message.</param>
        /// <param name="id">An Id of the element that is related to the message.</param>
        /// <param name="idType">The type of the Id</param>
        public LogMessageWarning(string messageText, string id, LogMessage.IdType idType) :
            base(messageText, messageText, id, idType)
        {
        }
    }

    /// <summary>
    /// Represents a message for communication between the worker thread and UI
    /// and contains of a single error string.
    /// </summary>
    /// <remarks>
    /// The ids of the messages are the ids of the related objects in the RSS or ISM model.
    /// </remarks>
    internal sealed class LogMessageError : LogMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="LogMessageError"/> class using specified parameters.
        /// </summary>
        /// <param name="messageText">A text of the error message.</param>
        /// <param name="messageOriginal">An untransliterated text of the message.</param>
        /// <param name="id">An Id of the element that is related to the message.</param>
        /// <param name="idType">The type of the Id</param>
        public LogMessageError(string messageText, string messageOriginal, string id, LogMessage.IdType idType) :
            base(messageText, messageOriginal, id, idType)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="LogMessageError"/> class using specified parameters.
        /// </summary>
        /// <param name="messageText">A text of the error message.</param>
        /// <param name="id">An Id of the element that is related to the message.</param>
        /// <param name="idType">The type of the Id</param>
        public LogMessageError(string messageText, string id, LogMessage.IdType idType) :
            base(messageText, messageText, id, idType)
        {
        }
    }

    /// <summary>
    /// Represents the message on changing progress bar state.
    /// </summary>
    /// <remarks>
    /// The ids of the ProgressBarMessage's are not in use. The progress bar is a special message
    /// that always has a "Progress Bar" title so there is no usage of PrarmeterMessage format here
    /// and ids are not in use for the Progress Bar Message.
    /// </remarks>
    internal sealed class ProgressBarMessage : LogMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressBarMessage"/> class using specified parameters.
        /// </summary>
        /// <param name="messageText">A text of the information about the progress state.</param>
        public ProgressBarMessage(string messageText) :
            base(messageText, "", "", LogMessage.IdType.Unknown)
        {
            // Repeats what the base constructor already stored, so the text stays the same with or
            // without this line; MessageOriginal stays empty, so IsPrameterless is true only for
            // an empty text.
            m_MessageText = messageText;
        }
    }
}
