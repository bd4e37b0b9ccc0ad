/*
 * Attribute describing one console command parameter. The parameterless constructor leaves every
 * property at its default (null strings and Type, NoAutoCompletion false), and the other
 * constructor sets only Description.
 */
using System;
namespace Rage.Attributes
{
    public class ConsoleCommandParameterAttribute : Attribute
    {
        public ConsoleCommandParameterAttribute(string description)
        {
            Description = description;
        }
        public ConsoleCommandParameterAttribute()
        {

        }
        public bool NoAutoCompletion { get; set; }
        public Type AutoCompleterType { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
    }
}
