using System;
using Rage.ConsoleCommands;

namespace Rage
{
    /// <summary>
    /// The event args for <see cref="ConsoleCommandSystem"/>'s <see cref="ConsoleCommandSystem.CommandExecuted"/> event.
    /// </summary>
    public sealed class ConsoleCommandExecutedEventArgs : EventArgs
    {
        // The console command that was executed.
        public ConsoleCommand Command {
            get
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandExecutedEventArgs.Command isn't available yet");
            }
        }
        // The array of arguments passed to the command's handler method.
        public object[] Arguments {
            get
            {
                throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandExecutedEventArgs.Arguments isn't available yet");
            }
        }

        /// <summary>
        /// Create a new instance of the <see cref="ConsoleCommandExecutedEventArgs"/> class.
        /// </summary>
        /// <param name="command">The console command that's been executed.</param>
        /// <param name="arguments">The arguments used for the command.</param>
        public ConsoleCommandExecutedEventArgs(ConsoleCommand command, object[] arguments)
        {
            // Construction always throws, so these event args are never raised.
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: ConsoleCommandExecutedEventArgs constructor isn't available yet");
        }
    }
}
