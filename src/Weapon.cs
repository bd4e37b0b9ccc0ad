using System;

namespace Rage
{
	/// <summary>
	/// Represents an ingame weapon.
	/// </summary>
	public sealed class Weapon : Object
	{
		/// <summary>
		/// Gets this weapon's state.
		/// </summary>
		public WeaponState State => throw new NotImplementedException("RagePluginHook API on the GTA V Port: Weapon.State isn't available yet");

		/// <summary>
		/// Gets or sets how much ammo is in the weapon's clip.
		/// </summary>
		public short AmmoInClip { get => throw new NotImplementedException("RagePluginHook API on the GTA V Port: Weapon.AmmoInClip isn't available yet"); set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: Weapon.AmmoInClip isn't available yet"); }

		/// <summary>
		/// Sets the amount of available ammo for this weapon.
		/// Specify -1 to achieve an infinite supply.
		/// </summary>
		public short Ammo { set => throw new NotImplementedException("RagePluginHook API on the GTA V Port: Weapon.Ammo isn't available yet"); }

		/// <summary>
		/// Gets the weapon asset of this weapon.
		/// </summary>
		public WeaponAsset Asset => throw new NotImplementedException("RagePluginHook API on the GTA V Port: Weapon.Asset isn't available yet");

		/// <summary>
		/// Creates a new instance of the <see cref="Weapon"/> class.
		/// </summary>
		public Weapon(WeaponAsset weaponAsset, Vector3 position, int ammoCount) : base(default(PoolHandle)) => throw new NotImplementedException("RagePluginHook API on the GTA V Port: Weapon constructor isn't available yet");

		/// <summary>
		/// Gives the weapon to the ped.
		/// </summary>
		public void GiveTo(Ped ped) => throw new NotImplementedException("RagePluginHook API on the GTA V Port: Weapon.GiveTo isn't available yet");

		/// <summary>
		/// This internal constructor is the only one that does not throw; it wraps an existing pool
		/// handle.
		/// </summary>
		internal Weapon(PoolHandle handle) : base(handle)
		{ }
	}
}
