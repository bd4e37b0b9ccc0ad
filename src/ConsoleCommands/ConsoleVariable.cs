/*
 * Describes a console variable with a PropertyInfo, a name, description, source, default value and
 * autocompleter, and three bool flags named IsTransient, IsHidden and InitializeDelayed. It also
 * has methods that apply a typed value or a parsed string. Unlike ConsoleCommand, it names no base
 * class, so it derives directly from object. Every accessor and both methods throw
 * NotImplementedException. The implicit public parameterless constructor is the only member that
 * completes, so an instance can exist, but nothing can be read from it or written to it.
 */
using System;
using System.Reflection;
using Rage.ConsoleCommands.ArgumentParsers;
using Rage.ConsoleCommands.AutoCompleters;

namespace Rage.ConsoleCommands
{
    public sealed class ConsoleVariable
    {
        #region Fields

        public bool IsTransient { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.IsTransient isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.IsTransient isn't available yet"); }

        public bool IsHidden { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.IsHidden isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.IsHidden isn't available yet"); }

        public bool InitializeDelayed { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.InitializeDelayed isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.InitializeDelayed isn't available yet"); }

		public ConsoleCommandParameterAutoCompleter AutoCompleter { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.AutoCompleter isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.AutoCompleter isn't available yet"); }

		/// <summary>
		/// Getter-only, with no field behind it and no link to the DefaultValue setter, which
		/// throws before it could record anything.
		/// </summary>
		public bool HasDefaultValueBeenSet { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.HasDefaultValueBeenSet isn't available yet"); }

		/// <summary>
		/// Typed object, like ConsoleCommandParameter.DefaultValue, so a value-type default would
		/// be boxed on assignment.
		/// </summary>
		public object DefaultValue { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.DefaultValue isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.DefaultValue isn't available yet"); }

		public PropertyInfo Property { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.Property isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.Property isn't available yet"); }

		public string Description { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.Description isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.Description isn't available yet"); }

		public string Name { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.Name isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.Name isn't available yet"); }

		public object Source { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.Source isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.Source isn't available yet"); }

		#endregion

		#region Methods

        /// <summary>
        /// Takes a single object, unlike ConsoleCommand.Execute's params array, so an array passed
        /// here arrives as one object. It throws before using argument.
        /// </summary>
        public void Execute(object argument) => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.Execute isn't available yet");

		/// <summary>
		/// Takes the raw string form of the value; null, empty and ordinary strings all reach the
		/// same throw.
		/// </summary>
		public void ParseAndExecute(string argument) => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleVariable.ParseAndExecute isn't available yet");

		#endregion
    }
}
