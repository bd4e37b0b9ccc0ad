/*
 * Attribute whose shape describes a console variable: a Description and a Name plus three flags,
 * Transient, Hidden and InitializedDelayed. Both constructors throw NotImplementedException, so
 * any reflection call that builds the attribute fails. Every property accessor throws the same
 * way, so nothing can be read from it.
 */
using System;

namespace Rage.Attributes
{
    public class ConsoleVariableAttribute : Attribute
    {
        /// <summary>
        /// Throws before the description is stored anywhere; the argument is never read.
        /// </summary>
        public ConsoleVariableAttribute(string description)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariableAttribute constructor isn't available yet");
        }
        /// <summary>
        /// Also throws, so even the bare attribute with no arguments fails once reflection builds
        /// it.
        /// </summary>
        public ConsoleVariableAttribute()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariableAttribute constructor isn't available yet");
        }
        /// <summary>
        /// No property below stores anything: its getter and setter both throw, with a message that
        /// names the property.
        /// </summary>
        public bool Transient
        {
            get
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariableAttribute.Transient isn't available yet");
            }
            set
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariableAttribute.Transient isn't available yet");
            }
        }
        /// <summary>
        /// A named argument such as Hidden = true would run this setter after the constructor, but
        /// by then the constructor has already thrown.
        /// </summary>
        public bool Hidden
        {
            get
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariableAttribute.Hidden isn't available yet");
            }
            set
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariableAttribute.Hidden isn't available yet");
            }
        }
        public bool InitializedDelayed
        {
            get
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariableAttribute.InitializedDelayed isn't available yet");
            }
            set
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariableAttribute.InitializedDelayed isn't available yet");
            }
        }
        public string Description
        {
            get
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariableAttribute.Description isn't available yet");
            }
            set
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariableAttribute.Description isn't available yet");
            }
        }
        public string Name
        {
            get
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariableAttribute.Name isn't available yet");
            }
            set
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariableAttribute.Name isn't available yet");
            }
        }
    }
}
