/*
 * Keeps a vehicle's handling values as plain in-memory properties, most with fixed defaults, and
 * hands out one shared instance per hash through a locked static cache. GetByName hashes the name
 * with Game.Joaat and goes through GetByHash, so a name and its hash reach the same object and any
 * edit made through one is seen through the other. Identity rests only on the hash: equality, the
 * hash code and Handle all come from it.
 */
using System;
using System.Collections.Generic;

namespace Rage
{
	/// <summary>The handling data of a vehicle.</summary>
	public sealed class HandlingData : IHandleable, IEquatable<IHandleable>, IAddressable
	{
		readonly uint m_hash;

		public uint DamageFlags { get; set; }
		public uint HandlingFlags { get; set; }
		public uint ModelFlags { get; set; }
		public int MonetaryValue { get; set; }
		public float SeatOffsetDistanceZ { get; set; }
		public float SeatOffsetDistanceY { get; set; }
		public float SeatOffsetDistanceX { get; set; }
		/// <summary>
		/// Starting values for a new instance; the auto-properties above and below start at zero or
		/// a zero Vector3 instead.
		/// </summary>
		float m_OilVolume = 5f;
		float m_PetrolTankVolume = 65f;
		float m_EngineDamageMultiplier = 1f;
		float m_DeformationDamageMultiplier = 1f;
		float m_WeaponDamageMultiplier = 1f;
		float m_CollisionDamageMultiplier = 1f;
		float m_TractionCurveMinimum = 2.2f;
		float m_TractionCurveMaximum = 2.5f;
		float m_SteeringLock = 35f;
		float m_HandBrakeForce = 0.7f;
		float m_TopSpeed = 45f;
		float m_InitialDriveForce = 0.3f;
		float m_DriveInertia = 1f;
		int m_InitialDriveGears = 5;
		float m_BrakeForce = 0.8f;
		float m_Mass = 1500f;
		public float OilVolume { get => m_OilVolume; set => m_OilVolume = value; }
		public float PetrolTankVolume { get => m_PetrolTankVolume; set => m_PetrolTankVolume = value; }
		public float EngineDamageMultiplier { get => m_EngineDamageMultiplier; set => m_EngineDamageMultiplier = value; }
		public float DeformationDamageMultiplier { get => m_DeformationDamageMultiplier; set => m_DeformationDamageMultiplier = value; }
		public float WeaponDamageMultiplier { get => m_WeaponDamageMultiplier; set => m_WeaponDamageMultiplier = value; }
		public float CollisionDamageMultiplier { get => m_CollisionDamageMultiplier; set => m_CollisionDamageMultiplier = value; }
		public float RollCenterHeightRear { get; set; }
		public float RollCenterHeightFront { get; set; }
		public float AntiRollBarBiasFront { get; set; }
		public float AntiRollBarForce { get; set; }
		public float SuspensionBiasFront { get; set; }
		public float SuspensionRaise { get; set; }
		public float SuspensionLowerLimit { get; set; }
		public float SuspensionUpperLimit { get; set; }
		public float SuspensionReboundDamping { get; set; }
		public float SuspensionCompressionDamping { get; set; }
		public float SuspensionForce { get; set; }
		public float TractionLossMultiplier { get; set; }
		public float TractionBiasFront { get; set; }
		public float CamberStiffnesss { get; set; }
		public float TractionSpringDeltaMaximum { get; set; }
		public float TractionCurveMinimum { get => m_TractionCurveMinimum; set => m_TractionCurveMinimum = value; }
		public float TractionCurveMaximum { get => m_TractionCurveMaximum; set => m_TractionCurveMaximum = value; }
		public float SteeringLock { get => m_SteeringLock; set => m_SteeringLock = value; }
		public float HandBrakeForce { get => m_HandBrakeForce; set => m_HandBrakeForce = value; }
		public float PercentSubmerged { get; set; }
		public Vector3 InertiaMultiplier { get; set; }
		public Vector3 CenterOfMassOffset { get; set; }
		public float ClutchChangeRateScaleDownShift { get; set; }
		public float ClutchChangeRateScaleUpShift { get; set; }
		public float TopSpeed { get => m_TopSpeed; set => m_TopSpeed = value; }
		public float InitialDriveForce { get => m_InitialDriveForce; set => m_InitialDriveForce = value; }
		public float DriveInertia { get => m_DriveInertia; set => m_DriveInertia = value; }
		public int InitialDriveGears { get => m_InitialDriveGears; set => m_InitialDriveGears = value; }
		public float BrakeForce { get => m_BrakeForce; set => m_BrakeForce = value; }
		public float Mass { get => m_Mass; set => m_Mass = value; }

		internal HandlingData(Vehicle vehicle)
		{
			// Going through int and back to uint under unchecked keeps the model hash's bit
			// pattern unchanged; a null vehicle gives hash 0.
			m_hash = (unchecked((uint)(!ReferenceEquals(vehicle, null) ? (int)vehicle.Model.Hash : 0)));
			// Only a vehicle instance asks the game for its estimated top speed; without a vehicle
			// the 45 default stays.
			m_TopSpeed = vehicle != null ? N.F("GET_VEHICLE_ESTIMATED_MAX_SPEED", vehicle.Handle.Value) : 45f;
		}

		HandlingData(uint hash)
		{
			m_hash = hash;
		}

		/// <summary>
		/// Shared by every caller and guarded by locking on itself, so lookup and insert happen as
		/// one step.
		/// </summary>
		internal static readonly Dictionary<uint, HandlingData> s_byHash = new Dictionary<uint, HandlingData>();

		public static HandlingData GetByHash(uint hash)
		{
			lock (s_byHash)
			{
				// The first request for a hash stores a new instance with default values; later
				// requests get that same object back.
				if (!s_byHash.TryGetValue(hash, out var handling))
					s_byHash[hash] = handling = new HandlingData(hash);
				return handling;
			}
		}

		public static HandlingData GetByName(string name) => GetByHash(Game.Joaat(name));


		public uint Hash => m_hash;
		/// <summary>
		/// Always zero, so none of these values is read from or written to game memory here.
		/// </summary>
		public IntPtr MemoryAddress => IntPtr.Zero;
		public PoolHandle Handle => new PoolHandle(m_hash);

		/// <summary>
		/// Always true, since nothing here ties the object to a game entity that could go away.
		/// </summary>
		public bool IsValid() => true;

		/// <summary>
		/// A vehicle-built instance is never stored in the cache, yet it still equals the cached
		/// one with the same hash.
		/// </summary>
		public bool Equals(IHandleable obj) => (obj is HandlingData h) && h.m_hash == m_hash;
		public bool Equals(HandlingData obj) => !ReferenceEquals(obj, null) && obj.m_hash == m_hash;
		public override bool Equals(object obj) => obj is HandlingData h && h.m_hash == m_hash;
		/// <summary>
		/// For example, hash 0x80000000 becomes int.MinValue.
		/// </summary>
		public override int GetHashCode() => unchecked((int)m_hash);
		/// <summary>
		/// Two nulls compare equal; a null against a non-null is false without calling Equals.
		/// </summary>
		public static bool operator ==(HandlingData left, HandlingData right) => ReferenceEquals(left, right) || (!ReferenceEquals(left, null) && left.Equals(right));
		public static bool operator !=(HandlingData left, HandlingData right) => !(left == right);
	}
}
