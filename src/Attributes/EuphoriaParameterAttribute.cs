/*
 * Attribute whose shape describes a parameter by Name and Type and by three object-typed values:
 * DefaultValue, MinimumValue and MaximumValue. Its only constructor and every getter and setter
 * throw NotImplementedException, so the attribute can neither be built through reflection nor read
 * back.
 */
using System;

namespace Rage.Attributes
{
    public class EuphoriaParameterAttribute : Attribute
    {
        /// <summary>
        /// As the only constructor, it runs for every use of the attribute, so even an instance
        /// with no named arguments throws when reflection creates it.
        /// </summary>
        public EuphoriaParameterAttribute()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaParameterAttribute constructor isn't available yet");
        }
        /// <summary>
        /// It is typed as object so that any kind of value fits, but C# attribute arguments must
        /// still be constants, typeof expressions or one-dimensional arrays of those.
        /// </summary>
        public object MaximumValue
        {
            get
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaParameterAttribute.MaximumValue isn't available yet");
            }
            set
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaParameterAttribute.MaximumValue isn't available yet");
            }
        }
        public object MinimumValue
        {
            get
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaParameterAttribute.MinimumValue isn't available yet");
            }
            set
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaParameterAttribute.MinimumValue isn't available yet");
            }
        }
        /// <summary>
        /// Like the two bounds, it is object-typed, so a number read back would arrive boxed and
        /// need a cast; here, though, the getter throws before any value exists.
        /// </summary>
        public object DefaultValue
        {
            get
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaParameterAttribute.DefaultValue isn't available yet");
            }
            set
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaParameterAttribute.DefaultValue isn't available yet");
            }
        }
        public Type Type
        {
            get
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaParameterAttribute.Type isn't available yet");
            }
            set
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaParameterAttribute.Type isn't available yet");
            }
        }
        public string Name
        {
            get
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaParameterAttribute.Name isn't available yet");
            }
            set
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaParameterAttribute.Name isn't available yet");
            }
        }
    }
}
