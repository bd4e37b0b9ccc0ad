using System;
using Rage.Native;
namespace Rage {
    /// <summary>
    /// Helps with getting or destroying MLO interiors in the game.
    /// </summary>
    public static class InteriorHelper {
        /// <summary>
        /// Gets or sets whether the Coroner's interior is enabled.
        /// </summary>
        public static bool IsCoronerInteriorEnabled { get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: InteriorHelper.IsCoronerInteriorEnabled isn't available yet"); } set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: InteriorHelper.IsCoronerInteriorEnabled isn't available yet"); } }
        /// <summary>
        /// Gets or sets whether the O'Neil ranch is destroyed.
        /// </summary>
        public static bool IsTheONeilRanchIntact { get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: InteriorHelper.IsTheONeilRanchIntact isn't available yet"); } set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: InteriorHelper.IsTheONeilRanchIntact isn't available yet"); } }
        /// <summary>
        /// Gets or sets whether the Darnell Bros. Garner factory interior is enabled.
        /// </summary>
        public static bool IsDarnellBrosGarnerFactoryInteriorEnabled { get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: InteriorHelper.IsDarnellBrosGarnerFactoryInteriorEnabled isn't available yet"); } set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: InteriorHelper.IsDarnellBrosGarnerFactoryInteriorEnabled isn't available yet"); } }
        /// <summary>
        /// Gets or sets whether the Maze Bank arena interior is enabled.
        /// </summary>
        public static bool IsMazeBankArenaInteriorEnabled { get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: InteriorHelper.IsMazeBankArenaInteriorEnabled isn't available yet"); } set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: InteriorHelper.IsMazeBankArenaInteriorEnabled isn't available yet"); } }
        /// <summary>
        /// Gets or sets whether the Pillbox Hill medical center interior is enabled.
        /// </summary>
        public static bool IsPillboxHillMedicalCenterInteriorEnabled { get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: InteriorHelper.IsPillboxHillMedicalCenterInteriorEnabled isn't available yet"); } set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: InteriorHelper.IsPillboxHillMedicalCenterInteriorEnabled isn't available yet"); } }
        /// <summary>
        /// Gets or sets whether the Sandy Shores sheriff station interior is enabled.
        /// </summary>
        public static bool IsSandyShoresSheriffStationInteriorEnabled { get { throw new NotImplementedException("RagePluginHook API on the GTA V Port: InteriorHelper.IsSandyShoresSheriffStationInteriorEnabled isn't available yet"); } set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: InteriorHelper.IsSandyShoresSheriffStationInteriorEnabled isn't available yet"); } }
    }
}
