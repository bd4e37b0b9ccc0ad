using System;
using System.Runtime.Serialization;

namespace Rage.Exceptions
{
    /// <summary>
    /// Represents an error where a <see cref="IHandleable"/> isn't valid.
    /// </summary>
    [Serializable]
    public sealed class InvalidHandleableException : Exception
    {
        /// <summary>
        /// Private because the class is sealed; serialization still finds it by reflection when
        /// rebuilding the exception.
        /// </summary>
        private InvalidHandleableException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidHandleableException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="inner">The inner exception.</param>
        public InvalidHandleableException(string message, Exception inner)
            : base(message, inner)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidHandleableException"/> class with a specified error message.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public InvalidHandleableException(string message)
            : base(message)
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidHandleableException"/> class with a message generated from the given <paramref name="handleable"/>.
        /// </summary>
        public InvalidHandleableException(IHandleable handleable)
            : base(string.Format("Operation is not valid because the specified {0} is invalid.", handleable?.GetType().Name ?? "handleable"))
        {

        }

        /// <summary>
        /// Initializes a new instance of the <see cref="InvalidHandleableException"/> class with a generic error message.
        /// </summary>
        public InvalidHandleableException()
            : base("Operation is not valid because the specified handleable is invalid.")
        {

        }
    }
}
