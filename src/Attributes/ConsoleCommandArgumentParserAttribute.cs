/*
 * Attribute whose constructor takes the types a console argument parser supports. Both the
 * constructor and the SupportedTypes accessors throw NotImplementedException, so any reflection
 * that builds the attribute, such as GetCustomAttributes, fails when it meets a class marked with
 * it.
 */
using System;

namespace Rage.Attributes
{
    public class ConsoleCommandArgumentParserAttribute : Attribute
    {
        public ConsoleCommandArgumentParserAttribute(params Type[] supportedTypes)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandArgumentParserAttribute constructor isn't available yet");
        }
        public Type[] SupportedTypes
        {
            get
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandArgumentParserAttribute.SupportedTypes isn't available yet");
            }
            set
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandArgumentParserAttribute.SupportedTypes isn't available yet");
            }
        }
    }
}
