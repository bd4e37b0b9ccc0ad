/*
 * Builds named messages that carry string-keyed argument values, with a SendTo method that takes a
 * Ped. EuphoriaMessage keeps the arguments in a private dictionary. SetArgument and PushArgument
 * both write through its indexer, so a repeated name overwrites the earlier value, and Reset
 * empties it while leaving Name alone. SendTo has an empty body, so filling a message and sending
 * it changes nothing outside the object. EuphoriaMessageShot derives from it and adds a long list
 * of float, bool, int and string properties, but its constructor and every one of those accessors
 * throw NotImplementedException, so none of them ever stores a value.
 */
using System.Collections.Generic;

namespace Rage.Euphoria
{
	public class EuphoriaMessageShot : EuphoriaMessage
	{
		/// <summary>
		/// Both accessors throw and there is no backing field. Like every property in this class, a
		/// value set here never reaches the base class's argument dictionary; only SetArgument or
		/// PushArgument keep values.
		/// </summary>
		public float DeathTime { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.DeathTime isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.DeathTime isn't available yet"); }

		/// <summary>
		/// Typed float, so a double literal needs an f suffix or a cast when assigned (0.5f, not
		/// 0.5); the same holds for every float property here.
		/// </summary>
		public float CStrLowerMax { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.CStrLowerMax isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.CStrLowerMax isn't available yet"); }

		public float CStrLowerMin { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.CStrLowerMin isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.CStrLowerMin isn't available yet"); }

		public float CStrUpperMax { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.CStrUpperMax isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.CStrUpperMax isn't available yet"); }

		public float CStrUpperMin { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.CStrUpperMin isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.CStrUpperMin isn't available yet"); }

		/// <summary>
		/// C# has no implicit int-to-bool conversion, so 1 or 0 cannot be assigned to this or any
		/// other bool property here.
		/// </summary>
		public bool UseCStrModulation { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.UseCStrModulation isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.UseCStrModulation isn't available yet"); }

		public float InitialNeckRampDuration { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.InitialNeckRampDuration isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.InitialNeckRampDuration isn't available yet"); }

		public float InitialNeckDuration { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.InitialNeckDuration isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.InitialNeckDuration isn't available yet"); }

		public float InitialWeaknessRampDuration { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.InitialWeaknessRampDuration isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.InitialWeaknessRampDuration isn't available yet"); }

		public float InitialWeaknessZeroDuration { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.InitialWeaknessZeroDuration isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.InitialWeaknessZeroDuration isn't available yet"); }

		public bool UseExtendedCatchFall { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.UseExtendedCatchFall isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.UseExtendedCatchFall isn't available yet"); }

		/// <summary>
		/// The only int property in the class. Assigning a float such as 1.5f needs an explicit
		/// cast, which truncates toward zero to 1.
		/// </summary>
		public int FallingReaction { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.FallingReaction isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.FallingReaction isn't available yet"); }

		public bool Melee { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.Melee isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.Melee isn't available yet"); }

		public bool StableHandsAndNeck { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.StableHandsAndNeck isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.StableHandsAndNeck isn't available yet"); }

		public bool AllowInjuredThighReach { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.AllowInjuredThighReach isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.AllowInjuredThighReach isn't available yet"); }

		public bool AllowInjuredLowerLegReach { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.AllowInjuredLowerLegReach isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.AllowInjuredLowerLegReach isn't available yet"); }

		public bool AllowInjuredLeg { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.AllowInjuredLeg isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.AllowInjuredLeg isn't available yet"); }

		public bool AllowInjuredArm { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.AllowInjuredArm isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.AllowInjuredArm isn't available yet"); }

		/// <summary>
		/// These properties are non-virtual, so a subclass cannot override this one or any sibling
		/// to store the value. It could only hide them with new, and calls through an
		/// EuphoriaMessageShot reference would still reach these throwing accessors.
		/// </summary>
		public bool Fling { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.Fling isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.Fling isn't available yet"); }

		public bool ReachForWound { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.ReachForWound isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.ReachForWound isn't available yet"); }

		public bool ChickenArms { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.ChickenArms isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.ChickenArms isn't available yet"); }

		public bool Crouching { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.Crouching isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.Crouching isn't available yet"); }

		/// <summary>
		/// CpainSmooth2Zero and the four Cpain floats after it hold no state; reading one right
		/// after setting it throws instead of returning the value just written.
		/// </summary>
		public float CpainSmooth2Zero { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.CpainSmooth2Zero isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.CpainSmooth2Zero isn't available yet"); }

		public float CpainTwistMag { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.CpainTwistMag isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.CpainTwistMag isn't available yet"); }

		public float CpainMag { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.CpainMag isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.CpainMag isn't available yet"); }

		public float CpainDuration { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.CpainDuration isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.CpainDuration isn't available yet"); }

		public float CpainSmooth2Time { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.CpainSmooth2Time isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.CpainSmooth2Time isn't available yet"); }

		/// <summary>
		/// Setting this in an object initializer, as in new EuphoriaMessageShot { ExagZeroTime = 1f
		/// }, compiles, but the assignment never runs because the constructor throws first.
		/// </summary>
		public float ExagZeroTime { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.ExagZeroTime isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.ExagZeroTime isn't available yet"); }

		public float ExagSmooth2Zero { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.ExagSmooth2Zero isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.ExagSmooth2Zero isn't available yet"); }

		public float ExagTwistMag { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.ExagTwistMag isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.ExagTwistMag isn't available yet"); }

		public float ExagMag { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.ExagMag isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.ExagMag isn't available yet"); }

		public float ExagDuration { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.ExagDuration isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.ExagDuration isn't available yet"); }

		public float TimeBeforeReachForWound { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.TimeBeforeReachForWound isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.TimeBeforeReachForWound isn't available yet"); }

		/// <summary>
		/// FlingTime and FlingWidth share no state with the bool Fling above; each accessor throws
		/// on its own, so no combination of them is ever held.
		/// </summary>
		public float FlingTime { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.FlingTime isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.FlingTime isn't available yet"); }

		public float FlingWidth { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.FlingWidth isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.FlingWidth isn't available yet"); }

		/// <summary>
		/// The only string property in the class. Null is assignable at compile time, but the
		/// setter throws whatever the value.
		/// </summary>
		public string AngVelScaleMask { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.AngVelScaleMask isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.AngVelScaleMask isn't available yet"); }

		public float AngVelScale { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.AngVelScale isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.AngVelScale isn't available yet"); }

		public bool AlwaysResetNeckLooseness { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.AlwaysResetNeckLooseness isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.AlwaysResetNeckLooseness isn't available yet"); }

		public bool AlwaysResetLooseness { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.AlwaysResetLooseness isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.AlwaysResetLooseness isn't available yet"); }

		/// <summary>
		/// Reading this or any sibling through PropertyInfo.GetValue surfaces the
		/// NotImplementedException wrapped in a TargetInvocationException, so reflection callers
		/// must look at InnerException.
		/// </summary>
		public bool BulletProofVest { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.BulletProofVest isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.BulletProofVest isn't available yet"); }

		public float SpineBlendZero { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.SpineBlendZero isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.SpineBlendZero isn't available yet"); }

		public bool SpineBlendExagCPain { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.SpineBlendExagCPain isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.SpineBlendExagCPain isn't available yet"); }

		public float GrabHoldTime { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.GrabHoldTime isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.GrabHoldTime isn't available yet"); }

		public float MinLegsLooseness { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.MinLegsLooseness isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.MinLegsLooseness isn't available yet"); }

		public float MinArmsLooseness { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.MinArmsLooseness isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.MinArmsLooseness isn't available yet"); }

		public float Looseness4Stagger { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.Looseness4Stagger isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.Looseness4Stagger isn't available yet"); }

		public float Looseness4Fall { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.Looseness4Fall isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.Looseness4Fall isn't available yet"); }

		public float LoosenessAmount { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.LoosenessAmount isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.LoosenessAmount isn't available yet"); }

		public float KMult4Legs { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.KMult4Legs isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.KMult4Legs isn't available yet"); }

		public float KMultOnLoose { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.KMultOnLoose isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.KMultOnLoose isn't available yet"); }

		public float NeckDamping { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.NeckDamping isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.NeckDamping isn't available yet"); }

		public float NeckStiffness { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.NeckStiffness isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.NeckStiffness isn't available yet"); }

		public float InitialNeckDamping { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.InitialNeckDamping isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.InitialNeckDamping isn't available yet"); }

		public float InitialNeckStiffness { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.InitialNeckStiffness isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.InitialNeckStiffness isn't available yet"); }

		public float ArmStiffness { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.ArmStiffness isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.ArmStiffness isn't available yet"); }

		public float SpineDamping { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.SpineDamping isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.SpineDamping isn't available yet"); }

		/// <summary>
		/// None of the accessors in this class touch m_arguments, which is private to
		/// EuphoriaMessage and cannot be reached from this subclass.
		/// </summary>
		public float BodyStiffness { get => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.BodyStiffness isn't available yet"); set => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot.BodyStiffness isn't available yet"); }

		/// <summary>
		/// The base constructor runs first: EuphoriaMessage's field initializer creates
		/// m_arguments, and its body sets Name to null. This body then throws, so new
		/// EuphoriaMessageShot() never returns an object. The class is not sealed, and any subclass
		/// constructor must chain here, so it throws the same way.
		/// </summary>
		public EuphoriaMessageShot() : base(null, false) => throw new System.NotImplementedException("RagePluginHook API on the GTA V Port: EuphoriaMessageShot constructor isn't available yet");
	}

	/// <summary>
	/// Holds a message name and a case-sensitive map of named argument values; the class is not
	/// sealed, and none of its members are virtual.
	/// </summary>
	public class EuphoriaMessage
	{
		/// <summary>
		/// A public auto-property, so the name can be replaced after construction; null and empty
		/// names are stored as given.
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// readonly fixes only the reference, so Reset, SetArgument and PushArgument still change
		/// the dictionary's contents. It is built without a comparer, so it uses default string
		/// equality: "a" and "A" are separate keys, and a null key throws ArgumentNullException.
		/// </summary>
		private readonly Dictionary<string, object> m_arguments = new Dictionary<string, object> { };

		/// <summary>
		/// Field initializers run before this body, so m_arguments already exists and is empty when
		/// Name is assigned; name may be null.
		/// </summary>
		public EuphoriaMessage(string name, bool startNow)
		{
			Name = name;
		}

		/// <summary>
		/// Removes every argument while Name stays as it was, so the same object can be refilled
		/// with a fresh set.
		/// </summary>
		public void Reset()
		{
			m_arguments.Clear();
		}

		public void SetArgument(string name, object value)
		{
			// Indexer assignment adds or replaces, unlike Dictionary.Add, which throws on a
			// duplicate key. For example, SetArgument("a", 1) followed by SetArgument("a", 2)
			// leaves one entry, "a" = 2. A null name throws ArgumentNullException; a null value is
			// stored.
			m_arguments[name] = value;
		}

		/// <summary>
		/// Writes exactly as SetArgument does, so the two are interchangeable; for the same name,
		/// whichever call runs last wins.
		/// </summary>
		public void PushArgument(string name, object value) => m_arguments[name] = value;

		/// <summary>
		/// A null ped causes no error. m_arguments is left untouched, so arguments set before this
		/// call stay in place for the next one unless Reset runs.
		/// </summary>
		public void SendTo(Ped ped) { }
	}
}
