/*
 * Attribute holding an optional Description and Name for a console command; the parameterless
 * constructor leaves both null.
 */
using System;
namespace Rage.Attributes
{
    public class ConsoleCommandAttribute : Attribute
    {
        public ConsoleCommandAttribute(string description)
        {
            Description = description;
        }
        public ConsoleCommandAttribute()
        {

        }
        public string Description { get; set; }
        public string Name { get; set; }
    }
}
