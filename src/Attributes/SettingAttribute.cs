/*
 * Attribute describing a setting by Name, DefaultValue and Type, all passed to the constructor.
 * The constructor throws NotImplementedException, so reflection cannot build the attribute.
 */
using System;

namespace Rage.Attributes
{
    public class SettingAttribute : Attribute
    {
        public SettingAttribute(string name, object defaultValue, Type type)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: SettingAttribute constructor isn't available yet");
        }

        /// <summary>
        /// The three properties have getters only, so they cannot be set as named arguments and the
        /// constructor is the sole way to supply them; each getter throws too.
        /// </summary>
        public Type Type
        {
            get
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: SettingAttribute.Type isn't available yet");
            }
        }
        public object DefaultValue
        {
            get
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: SettingAttribute.DefaultValue isn't available yet");
            }
        }
        public string Name
        {
            get
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: SettingAttribute.Name isn't available yet");
            }
        }
    }
}
