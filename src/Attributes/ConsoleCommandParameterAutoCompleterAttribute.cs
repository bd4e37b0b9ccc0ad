/*
 * Attribute that stores the params array it was given in SupportedTypes; with no arguments, that
 * array is empty rather than null.
 */
using System;
namespace Rage.Attributes
{
    public class ConsoleCommandParameterAutoCompleterAttribute : Attribute
    {
        public ConsoleCommandParameterAutoCompleterAttribute(params Type[] supportedTypes)
        {
            SupportedTypes = supportedTypes;
        }
        public Type[] SupportedTypes { get; set; }
    }
}
