using System;
using System.Runtime.Serialization;

namespace Rage.Exceptions
{
    /// <summary>
    /// Represents an error when the underlying game doesn't support a function.
    /// </summary>
    public sealed class UnsupportedGameException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UnsupportedGameException"/> class with serialized data.
        /// </summary>
        protected UnsupportedGameException(SerializationInfo info, StreamingContext context)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: UnsupportedGameException constructor isn't available yet");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnsupportedGameException"/> class with a specified error message.
        /// </summary>
        public UnsupportedGameException(string message, Exception inner)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: UnsupportedGameException constructor isn't available yet");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnsupportedGameException"/> class with a specified error message.
        /// </summary>
        public UnsupportedGameException(string message)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: UnsupportedGameException constructor isn't available yet");
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnsupportedGameException"/> class with a generic message.
        /// </summary>
        public UnsupportedGameException()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: UnsupportedGameException constructor isn't available yet");
        }
    }
}
