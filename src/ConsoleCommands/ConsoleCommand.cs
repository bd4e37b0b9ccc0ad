/*
 * Describes a console command through reflection-based properties: a MethodInfo, a list of
 * ConsoleCommandParameter objects, a name, a description and a source object. It also has an
 * Executed event and methods that compare parameter types or run the command with typed or string
 * arguments. Every property accessor, event accessor and method throws NotImplementedException,
 * and the class keeps no fields of its own. The only constructor is the implicit public
 * parameterless one, so an instance can be created, but the first member touched on it throws.
 */
using System;
using System.Reflection;

namespace Rage.ConsoleCommands
{
    public sealed class ConsoleCommand : HookMarshalByRefObject
    {
        #region Fields

        public MethodInfo Method { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommand.Method isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommand.Method isn't available yet"); }

        /// <summary>
        /// Getter-only, so callers cannot replace the list through this property; reading it throws
        /// before any list is returned.
        /// </summary>
        public System.Collections.Generic.List<ConsoleCommandParameter> Parameters { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommand.Parameters isn't available yet"); }

        public string Description { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommand.Description isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommand.Description isn't available yet"); }

        public string Name { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommand.Name isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommand.Name isn't available yet"); }

		public object Source { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommand.Source isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommand.Source isn't available yet"); }

		/// <summary>
		/// Custom add and remove accessors take the place of a compiler-generated backing delegate,
		/// so += and -= both throw and there is no delegate field to raise the event from.
		/// </summary>
		public event EventHandler<ConsoleCommandExecutedEventArgs> Executed
		{
			add => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommand.Executed isn't available yet");
			remove => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommand.Executed isn't available yet");
		}

		#endregion

		#region Methods

		public bool HasSameParameterTypes(ConsoleCommand consoleCommand) => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommand.HasSameParameterTypes isn't available yet");

        /// <summary>
        /// Because of params, calling Execute() or ParseAndExecute() with no arguments passes an
        /// empty array rather than null. Execute takes already-converted objects, while
        /// ParseAndExecute takes raw strings.
        /// </summary>
        public void Execute(params object[] arguments) => throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommand.Execute isn't available yet");

        public void ParseAndExecute(params string[] arguments) => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommand.ParseAndExecute isn't available yet");

        #endregion
    }
}
