/*
 * Models one console command parameter: a name, a description, a type given either as a
 * System.Type or as a ConsoleCommandParameterType, a default value, an autocompleter and an
 * argument parser, plus a method that turns a string argument into an object. Both constructors,
 * every property accessor and both methods throw NotImplementedException, so no instance can be
 * obtained and nothing is stored. The constructors differ only in the type of their third
 * argument, and overload resolution picks one at compile time from the static type passed.
 */
using System;
using Rage.ConsoleCommands.ArgumentParsers;
using Rage.ConsoleCommands.AutoCompleters;

namespace Rage.ConsoleCommands
{
    public sealed class ConsoleCommandParameter : HookMarshalByRefObject
    {
        #region Fields

        /// <summary>
        /// Typed object, so a value-type default such as an int is boxed on assignment; both
        /// accessors throw.
        /// </summary>
        public object DefaultValue { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameter.DefaultValue isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameter.DefaultValue isn't available yet"); }

        public ConsoleCommandParameterAutoCompleter AutoCompleter { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameter.AutoCompleter isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameter.AutoCompleter isn't available yet"); }

		/// <summary>
		/// Getter-only, so it cannot be assigned through this property, and reading it throws.
		/// </summary>
		public string CustomTypeNameOrKeyword { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameter.CustomTypeNameOrKeyword isn't available yet"); }

		public Type CustomType { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameter.CustomType isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameter.CustomType isn't available yet"); }

		/// <summary>
		/// Inside this class, a bare Type in an expression binds to this property. Type in a
		/// declaration, such as CustomType or the constructor parameters, still means System.Type,
		/// because type-name lookup ignores properties.
		/// </summary>
		public ConsoleCommandParameterType Type { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameter.Type isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameter.Type isn't available yet"); }

		public string Description { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameter.Description isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameter.Description isn't available yet"); }

        public string Name { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameter.Name isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameter.Name isn't available yet"); }

		#endregion

		#region Constructors

		public ConsoleCommandParameter(string name, string description, Type type) => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameter constructor isn't available yet");

        public ConsoleCommandParameter(string name, string description, ConsoleCommandParameterType type) => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameter constructor isn't available yet");

        #endregion

        #region Methods

        public ConsoleCommandArgumentParser GetArgumentParser() => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameter.GetArgumentParser isn't available yet");

        /// <summary>
        /// Returns object, so callers must cast to the parameter's runtime type. It throws before
        /// reading argument, so null, empty and well-formed strings all end the same way.
        /// </summary>
        public object ParseArgument(string argument) => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandParameter.ParseArgument isn't available yet");

        #endregion
    }
}
