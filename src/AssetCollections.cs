/*
 * Wraps animation and weapon assets, and a ped's weapon inventory, in small handles whose members
 * forward to game natives through N. Each native call passes the name or hash and, for ped-bound
 * types, the ped's handle. The asset structs share a request, poll-until-loaded and release
 * pattern: LoadAndWait sends the request and then blocks in N.Wait until the loaded check passes
 * or the timeout ends. PedInventory creates WeaponDescriptor objects bound to its ped and lazily
 * owns one WeaponDescriptorCollection. That collection asks the game for owned weapons on every
 * query instead of storing a list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Rage.Native;

namespace Rage
{
    public struct AnimationDictionary : INamedAsset
    {
        private readonly string m_name;

        public AnimationDictionary(string name) { m_name = name; }

        public string Name => m_name;
        /// <summary>
        /// A null name is sent as an empty string so the native always gets a string argument;
        /// Load, Dismiss and the existence check do the same.
        /// </summary>
        public bool IsLoaded => N.B("HAS_ANIM_DICT_LOADED", m_name ?? "");
        public void Load() => N.Do("REQUEST_ANIM_DICT", m_name ?? "");

        public void LoadAndWait()
        {
            // A lambda in a struct instance method cannot capture this, so the value is copied
            // into a local that the polling lambda closes over.
            AnimationDictionary self = this;
            // Returns without sending a request when the dictionary does not exist, so no time is
            // spent waiting on a name that cannot load.
            if (!N.B("DOES_ANIM_DICT_EXIST", m_name ?? "")) return;
            Load();
            // Polls for up to 10 seconds; the bool from N.Wait is discarded, so callers must read
            // IsLoaded to learn whether loading finished.
            N.Wait(() => self.IsLoaded, 10000);
        }

        public void Dismiss() => N.Do("REMOVE_ANIM_DICT", m_name ?? "");

        /// <summary>
        /// Lets a plain string be passed wherever an AnimationDictionary is expected; the reverse
        /// operator gives back the stored name, null included.
        /// </summary>
        public static implicit operator AnimationDictionary(string animationDictionaryName)
            => new AnimationDictionary(animationDictionaryName);

        public static implicit operator string(AnimationDictionary animationDictionary)
            => animationDictionary.m_name;

        public override string ToString() => m_name;
    }

    public struct AnimationSet : INamedAsset
    {
        private readonly string m_name;

        public AnimationSet(string name) { m_name = name; }

        public string Name => m_name;
        public bool IsLoaded => N.B("HAS_ANIM_SET_LOADED", m_name ?? "");
        public void Load() => N.Do("REQUEST_ANIM_SET", m_name ?? "");

        public void LoadAndWait()
        {
            // Copied into a local for the same lambda-capture reason as in AnimationDictionary;
            // here the request is sent unconditionally and the wait lasts 5 seconds.
            AnimationSet self = this;
            Load();
            N.Wait(() => self.IsLoaded, 5000);
        }

        public void Dismiss() => N.Do("REMOVE_ANIM_SET", m_name ?? "");

        public static implicit operator AnimationSet(string animationSetName)
            => new AnimationSet(animationSetName);

        public static implicit operator string(AnimationSet animationSet)
            => animationSet.m_name;

        public override string ToString() => m_name;
    }

    public struct WeaponAsset : IHashedAsset
    {
        private readonly uint m_hash;

        public WeaponAsset(uint hash) { m_hash = hash; }
        /// <summary>
        /// Stores the Joaat hash of the name, so an asset built from a name equals one built from
        /// that name's hash.
        /// </summary>
        public WeaponAsset(string weaponName) { m_hash = Game.Joaat(weaponName); }

        public uint Hash => m_hash;
        public bool IsValid => N.B("IS_WEAPON_VALID", m_hash);
        public bool IsLoaded => N.B("HAS_WEAPON_ASSET_LOADED", m_hash);
        public void Load() => N.Do("REQUEST_WEAPON_ASSET", m_hash, 31, 0);

        public void LoadAndWait()
        {
            WeaponAsset self = this;
            Load();
            N.Wait(() => self.IsLoaded, 5000);
        }

        public void Dismiss() => N.Do("REMOVE_WEAPON_ASSET", m_hash);

        public static implicit operator WeaponAsset(string weaponName) => new WeaponAsset(weaponName);
        public static implicit operator WeaponAsset(uint hash) => new WeaponAsset(hash);
        public static implicit operator uint(WeaponAsset asset) => asset.m_hash;

        /// <summary>
        /// Casting to the WeaponHash enum prints the member name for a known hash; a hash with no
        /// enum member prints as its number.
        /// </summary>
        public override string ToString() => ((WeaponHash)m_hash).ToString();
    }

    public sealed class WeaponDescriptor : IEquatable<WeaponDescriptor>
    {
        private readonly WeaponAsset m_asset;
        /// <summary>
        /// Null for descriptors built from a bare asset; ped natives then receive handle 0, because
        /// N.H maps null to 0.
        /// </summary>
        internal Ped m_ped;

        public WeaponDescriptor(WeaponAsset asset) { m_asset = asset; }
        internal WeaponDescriptor(Ped ped, uint hash) { m_asset = new WeaponAsset(hash); m_ped = ped; }

        private uint p => N.H(m_ped);

        public WeaponAsset Asset => m_asset;
        public WeaponHash Hash => (WeaponHash)m_asset.Hash;
        public Ped Ped => m_ped;

        public short MagazineSize => (short)N.I("GET_MAX_AMMO_IN_CLIP", p, m_asset.Hash, true);

        public unsafe short LoadedAmmo
        {
            // The native writes the clip count through the pointer to the local. The result is
            // then narrowed to short, like the other ammo values here.
            get { int a = 0; N.B("GET_AMMO_IN_CLIP", p, m_asset.Hash, new NativeArgument(&a)); return (short)a; }
            set => N.B("SET_AMMO_IN_CLIP", p, m_asset.Hash, (int)value);
        }

        public short Ammo
        {
            get => (short)N.I("GET_AMMO_IN_PED_WEAPON", p, m_asset.Hash);
            set => N.Do("SET_PED_AMMO", p, m_asset.Hash, (int)value, false);
        }

        public unsafe short MaximumAmmo
        {
            get { int a = 0; N.B("GET_MAX_AMMO", p, m_asset.Hash, new NativeArgument(&a)); return (short)a; }
        }

        /// <summary>
        /// Does nothing for a descriptor with no ped; DropToGround forwards here unchanged.
        /// </summary>
        public void Drop()
        {
            if (m_ped != null)
                N.Do("SET_PED_DROPS_INVENTORY_WEAPON", p, m_asset.Hash, 0f, 0.5f, 0f, -1);
        }

        public void DropToGround() => Drop();

        /// <summary>
        /// Compares only the weapon hash, so descriptors of the same weapon on two different peds
        /// are equal; GetHashCode uses the same hash.
        /// </summary>
        public bool Equals(WeaponDescriptor obj)
        {
            return (object)obj != null && obj.m_asset.Hash == m_asset.Hash;
        }

        public override bool Equals(object obj) => obj is WeaponDescriptor d && Equals(d);
        public override int GetHashCode() => (int)m_asset.Hash;
        /// <summary>
        /// Both null, or the same object, gives true through ReferenceEquals; a null left with a
        /// non-null right gives false; otherwise Equals decides, returning false for a null right.
        /// </summary>
        public static bool operator ==(WeaponDescriptor left, WeaponDescriptor right) =>
            ReferenceEquals(left, right) || ((object)left != null && left.Equals(right));
        public static bool operator !=(WeaponDescriptor left, WeaponDescriptor right) => !(left == right);

        public static implicit operator WeaponDescriptor(string weaponName) =>
            new WeaponDescriptor(new WeaponAsset(weaponName));
        public static implicit operator WeaponDescriptor(WeaponHash hash) =>
            new WeaponDescriptor(new WeaponAsset((uint)hash));
        public static implicit operator WeaponDescriptor(WeaponAsset asset) => new WeaponDescriptor(asset);

        protected bool IsValid() => m_asset.IsValid;
        public override string ToString() => Hash.ToString();
    }

    public sealed class WeaponDescriptorCollection : ICollection<WeaponDescriptor>
    {
        private readonly PedInventory m_inventory;

        public WeaponDescriptorCollection(PedInventory inventory) { m_inventory = inventory; }

        /// <summary>
        /// Resolves to handle 0 when the inventory or its ped is null.
        /// </summary>
        private uint p => N.H(m_inventory?.Ped);

        public PedInventory Inventory => m_inventory;
        public bool IsReadOnly => false;

        /// <summary>
        /// Builds a fresh list on each call by asking the game about every WeaponHash value except
        /// Unarmed, in enum order. Count, the indexer, CopyTo and enumeration all call it, so each
        /// reflects the ped's weapons at that moment, and an index taken earlier may point at a
        /// different weapon after the inventory changes.
        /// </summary>
        private List<WeaponDescriptor> Owned()
        {
            var list = new List<WeaponDescriptor>();
            foreach (WeaponHash h in Enum.GetValues(typeof(WeaponHash)))
            {
                if (h == WeaponHash.Unarmed) continue;
                if (N.B("HAS_PED_GOT_WEAPON", p, (uint)h, false))
                    list.Add(new WeaponDescriptor(m_inventory.Ped, (uint)h));
            }
            return list;
        }

        public int Count => Owned().Count;
        public WeaponDescriptor this[int index] => Owned()[index];

        /// <summary>
        /// Both Add overloads give the weapon through PedInventory.GiveNewWeapon with 0 ammo,
        /// without equipping it.
        /// </summary>
        public WeaponDescriptor Add(WeaponHash item) =>
            m_inventory.GiveNewWeapon(item, 0, false);
        public void Add(WeaponDescriptor item) => m_inventory.GiveNewWeapon(item, 0, false);
        public void Clear() => N.Do("REMOVE_ALL_PED_WEAPONS", p, true);

        public bool Contains(WeaponHash item) => N.B("HAS_PED_GOT_WEAPON", p, (uint)item, false);
        public bool Contains(WeaponAsset item) => N.B("HAS_PED_GOT_WEAPON", p, item.Hash, false);
        public bool Contains(WeaponDescriptor item) => item != null && Contains(item.Asset);

        public void CopyTo(WeaponDescriptor[] array, int arrayIndex) => Owned().CopyTo(array, arrayIndex);
        public IEnumerator<WeaponDescriptor> GetEnumerator() => Owned().GetEnumerator();
        public IEnumerator GetEnumerator2() => Owned().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => Owned().GetEnumerator();

        /// <summary>
        /// Returns whether the ped had the weapon before removal; the removal native is sent either
        /// way.
        /// </summary>
        public bool Remove(WeaponHash weaponHash)
        {
            bool had = Contains(weaponHash);
            N.Do("REMOVE_WEAPON_FROM_PED", p, (uint)weaponHash);
            return had;
        }

        public bool Remove(WeaponDescriptor item) => item != null && Remove(item.Hash);

        public bool IsValid() => m_inventory?.Ped != null && m_inventory.Ped.IsValid();
    }

    public sealed class PedInventory
    {
        private const uint Flashlight = 2343591895u;  // WEAPON_FLASHLIGHT
        private const uint Parachute = 4222310262u;   // GADGET_PARACHUTE
        /// <summary>
        /// Treated as "no weapon" by HasLoadedWeapon and EquippedWeapon, and selected by the
        /// EquippedWeapon setter when it is given null.
        /// </summary>
        private const uint Unarmed = 2725352035u;

        private readonly Ped m_ped;
        private WeaponDescriptorCollection m_weapons;

        internal PedInventory(Ped ped) { m_ped = ped; }

        private uint p => N.H(m_ped);

        public Ped Ped => m_ped;

        public bool HasLoadedWeapon
        {
            get
            {
                // True only when a weapon other than unarmed is selected and the ped holds more
                // than zero ammo for it.
                uint h = N.U("GET_SELECTED_PED_WEAPON", p);
                return h != Unarmed && N.I("GET_AMMO_IN_PED_WEAPON", p, h) > 0;
            }
        }
        public bool HasFlashlight => N.B("HAS_PED_GOT_WEAPON", p, Flashlight, false);
        public bool HasParachute => N.B("HAS_PED_GOT_WEAPON", p, Parachute, false);

        public Weapon EquippedWeaponObject
        {
            get
            {
                // An entity handle of 0 means no weapon object exists, and it maps to null.
                uint h = N.U("GET_CURRENT_PED_WEAPON_ENTITY_INDEX", p, 0);
                return h != 0 ? new Weapon(new PoolHandle(h)) : null;
            }
        }

        public WeaponDescriptor EquippedWeapon
        {
            get
            {
                uint h = N.U("GET_SELECTED_PED_WEAPON", p);
                // Both 0 and the unarmed hash read as no weapon, giving null.
                return (h != 0 && h != Unarmed) ? new WeaponDescriptor(m_ped, h) : null;
            }
            set => N.Do("SET_CURRENT_PED_WEAPON", p, value == null ? Unarmed : value.Asset.Hash, true);
        }

        /// <summary>
        /// Created on first access and then cached, so every call returns the same collection bound
        /// to this inventory.
        /// </summary>
        public WeaponDescriptorCollection Weapons => m_weapons ?? (m_weapons = new WeaponDescriptorCollection(this));

        /// <summary>
        /// The parachute and the flashlight are each given with an ammo argument of 1 and are not
        /// equipped.
        /// </summary>
        public void GiveParachute() => N.Do("GIVE_WEAPON_TO_PED", p, Parachute, 1, false, false);
        public void RemoveParachute() => N.Do("REMOVE_WEAPON_FROM_PED", p, Parachute);
        public void GiveFlashlight() => N.Do("GIVE_WEAPON_TO_PED", p, Flashlight, 1, false, false);
        public void RemoveFlashlight() => N.Do("REMOVE_WEAPON_FROM_PED", p, Flashlight);

        public WeaponDescriptor GiveNewWeapon(WeaponDescriptor weapon, short ammoCount, bool equipNow) =>
            GiveNewWeapon(weapon.Asset, ammoCount, equipNow);
        public WeaponDescriptor GiveNewWeapon(WeaponHash weapon, short ammoCount, bool equipNow) =>
            GiveNewWeapon(new WeaponAsset((uint)weapon), ammoCount, equipNow);

        /// <summary>
        /// Every GiveNewWeapon overload ends here. The returned descriptor is bound to this ped and
        /// is built without checking the ped's inventory afterwards.
        /// </summary>
        public WeaponDescriptor GiveNewWeapon(WeaponAsset asset, short ammoCount, bool equipNow)
        {
            N.Do("GIVE_WEAPON_TO_PED", p, asset.Hash, (int)ammoCount, false, equipNow);
            return new WeaponDescriptor(m_ped, asset.Hash);
        }

        public void AddComponentToWeapon(WeaponAsset weaponAsset, string componentName)
        {
            // The component name is hashed with Game.Joaat and sent together with the weapon's
            // hash.
            N.Do("GIVE_WEAPON_COMPONENT_TO_PED", p, weaponAsset.Hash, Game.Joaat(componentName));
        }

        protected bool IsValid() => m_ped != null && m_ped.IsValid();
    }
}
