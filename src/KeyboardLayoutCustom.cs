using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
namespace Rage {
    /// <summary>
    /// A customized <see cref="IKeyboardLayout"/>.
    /// </summary>
    /// <seealso cref="Rage.IKeyboardLayout" />
    /// <seealso cref="System.Xml.Serialization.IXmlSerializable" />
    public class KeyboardLayoutCustom : IKeyboardLayout, IXmlSerializable {
        /// <summary>
        /// Gets or sets the definition of the used keys.
        /// </summary>
        /// <value>The key definitions.</value>
        public Dictionary<Keys, KeyboardLayoutKeyDefinition> KeyDefinitions { get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutCustom.KeyDefinitions isn't available yet"); } set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutCustom.KeyDefinitions isn't available yet"); } }
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyboardLayoutCustom" /> class.
        /// </summary>
        public KeyboardLayoutCustom() { throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutCustom constructor isn't available yet"); }
        /// <summary>
        /// Initializes a new instance of the <see cref="KeyboardLayoutCustom" /> class.
        /// </summary>
        /// <param name="languageIdentifier">The language identifier.</param>
        /// <param name="languageNameEnglish">The language name in English.</param>
        /// <param name="languageNameNative">The language name in native language.</param>
        public KeyboardLayoutCustom(string languageIdentifier, string languageNameEnglish, string languageNameNative) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutCustom constructor isn't available yet"); }

        /// <summary>
        /// Deserializes the specified stream to a <see cref="KeyboardLayoutCustom"/>.
        /// </summary>
        /// <param name="stream">The XML stream.</param>
        /// <returns>An instance of <see cref="KeyboardLayoutCustom"/> that is populated with the informations from the XML.</returns>
        public static KeyboardLayoutCustom Deserialize(Stream stream) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutCustom.Deserialize isn't available yet"); }
        /// <summary>
        /// Deserializes the XML file to a <see cref="KeyboardLayoutCustom"/>.
        /// </summary>
        /// <param name="filePath">The file path.</param>
        /// <returns>An instance of <see cref="KeyboardLayoutCustom"/> that is populated with the informations from the XML.</returns>
        public static KeyboardLayoutCustom Deserialize(string filePath) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutCustom.Deserialize isn't available yet"); }
        /// <summary>
        /// This method is reserved and should not be used. When implementing the IXmlSerializable interface, you should return null (Nothing in Visual Basic) from this method, and instead, if specifying a custom schema is required, apply the <see cref="T:System.Xml.Serialization.XmlSchemaProviderAttribute" />  to the class.
        /// </summary>
        public virtual XmlSchema GetSchema() { throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutCustom.GetSchema isn't available yet"); }
        /// <summary>
        /// Generates an object from its XML representation.
        /// </summary>
        /// <param name="reader">The <see cref="T:System.Xml.XmlReader" /> stream from which the object is deserialized.</param>
        public virtual void ReadXml(XmlReader reader) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutCustom.ReadXml isn't available yet"); }
        /// <summary>
        /// Converts an object into its XML representation.
        /// </summary>
        /// <param name="writer">The <see cref="T:System.Xml.XmlWriter" /> stream to which the object is serialized.</param>
        public virtual void WriteXml(XmlWriter writer) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutCustom.WriteXml isn't available yet"); }
        /// <summary>
        /// Serializes the <see cref="KeyboardLayoutCustom"/> object to a XML stream.
        /// </summary>
        /// <param name="stream">The target output stream.</param>
        public void Serialize(Stream stream) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutCustom.Serialize isn't available yet"); }
        /// <summary>
        /// Serializes the <see cref="KeyboardLayoutCustom"/> object to a XML file.
        /// </summary>
        /// <param name="filePath">The target output file.</param>
        public void Serialize(string filePath) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutCustom.Serialize isn't available yet"); }
        /// <summary>
        /// Converts the specified key to a localized string value.
        /// </summary>
        /// <param name="key">The key to convert.</param>
        /// <param name="shift">Whether the shift key is down.</param>
        /// <param name="ctrl">Whether the control key is down.</param>
        /// <param name="alt">Whether the alt key is down.</param>
        /// <returns>The localized symbol of the character represented by the <paramref name="key" /> in combination with <paramref name="shift" />, <paramref name="ctrl" />, and <paramref name="alt" />.</returns>
        public virtual string ParseSpecialKey(Keys key, bool shift, bool ctrl, bool alt) { throw new NotImplementedException("RagePluginHook API on the GTA V Port: KeyboardLayoutCustom.ParseSpecialKey isn't available yet"); }
    }
}
