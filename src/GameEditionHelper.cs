/*
 * Both the static edition query and the public constructor throw NotImplementedException, so
 * neither a result nor an instance is obtainable.
 */
using System;

    public class GameEditionHelper
    {
        /// <summary>
        /// Throws on every call, so callers get no true or false.
        /// </summary>
        public static bool IsEnhancedEdition()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: GameEditionHelper.IsEnhancedEdition isn't available yet");
        }

        public GameEditionHelper()
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: GameEditionHelper constructor isn't available yet");
        }
    }
