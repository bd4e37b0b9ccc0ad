/*
 * Attribute carrying a plugin's metadata. The constructor stores only Name; every other property
 * is a plain auto-property that stays null or false unless set as a named argument.
 */
using System;

namespace Rage.Attributes
{
    public class PluginAttribute : Attribute
    {
        public PluginAttribute(string name)
        {
            Name = name;
        }
        /// <summary>
        /// These string properties are stored exactly as given; nothing in this class parses or
        /// checks them.
        /// </summary>
        public string AssemblyProbingPaths { get; set; }
        public bool ShouldTickInPauseMenu { get; set; }
        public bool PrefersSingleInstance { get; set; }
        public string SupportUrl { get; set; }
        public string DefaultObjectType { get; set; }
        public string DefaultVehicleType { get; set; }
        public string DefaultPedType { get; set; }
        public string ExitPoint { get; set; }
        public string EntryPoint { get; set; }
        public string Author { get; set; }
        public string Description { get; set; }
        public string Name { get; set; }
    }
}
