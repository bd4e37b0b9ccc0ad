using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using Rage.Native;

namespace Rage
{
	/// <summary>
	/// Abstract base-class for all entities.
	/// </summary>
	public abstract class Entity : IHandleable, IEquatable<IHandleable>, IAddressable, ISpatial, IRotatable, IDeletable, IPersistable, IRenderable, IVisual
	{
		/// <summary>
		/// Indicates whether the entity can be destroyed by a melee attack.
		/// </summary>
		public bool IsMeleeProof
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.IsMeleeProof isn't available yet");
			}
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.IsMeleeProof isn't available yet");
			}
		}
		/// <summary>
		/// Indicates whether the entity can be destroyed by a collision.
		/// </summary>
		public bool IsCollisionProof
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.IsCollisionProof isn't available yet");
			}
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.IsCollisionProof isn't available yet");
			}
		}
		/// <summary>
		/// Indicates whether the entity can be destroyed by an explosion.
		/// </summary>
		public bool IsExplosionProof
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.IsExplosionProof isn't available yet");
			}
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.IsExplosionProof isn't available yet");
			}
		}
		/// <summary>
		/// Indicates whether the entity can be destroyed by a bullet.
		/// </summary>
		public bool IsBulletProof
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.IsBulletProof isn't available yet");
			}
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.IsBulletProof isn't available yet");
			}
		}
		/// <summary>
		/// Indicates whether or not the game world's gravity affects the entity.
		/// </summary>
		public bool IsGravityDisabled
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.IsGravityDisabled isn't available yet");
			}
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.IsGravityDisabled isn't available yet");
			}
		}
		/// <summary>
		/// Gets or sets the euler angular velocity of the entity.
		/// </summary>
		public Rotator AngularVelocity
		{
			get
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.AngularVelocity isn't available yet");
			}
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.AngularVelocity isn't available yet");
			}
		}
		/// <summary>
		/// Indicates whether or not the entity can be damaged. This affects the entity's ability to cause damage, too.
		/// </summary>
		public bool Invincible
		{
			set
			{
				throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.Invincible isn't available yet");
			}
		}

		/// <summary>
		/// Gets last collision position and material. Returns true if the collision was found.
		/// </summary>
		/// <param name="position">Reference to the collision position.</param>
		/// <param name="normal">Reference to the collision normal.</param>
		/// <param name="materialName">Reference to the collision material.</param>
		/// <returns>Returns true if the collision was found.</returns>
		public bool GetLastCollision(out Vector3 position, out Vector3 normal, out string materialName)
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.GetLastCollision isn't available yet");
		}
		
		/// <summary>
		/// Gets last collision position and normal. Returns true if the collision was found.
		/// </summary>
		/// <param name="position">Reference to the collision position.</param>
		/// <param name="normal">Reference to the collision normal.</param>
		/// <returns>Returns true if the collision was found.</returns>
		public bool GetLastCollision(out Vector3 position, out Vector3 normal)
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.GetLastCollision isn't available yet");
		}
		
		/// <summary>
		/// Gets last collision position. Returns true if the collision was found.
		/// </summary>
		/// <param name="position">Reference to the collision position.</param>
		/// <returns>Returns true if the collision was found.</returns>
		public bool GetLastCollision(out Vector3 position)
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.GetLastCollision isn't available yet");
		}

		/// <summary>
		/// Returns true if the <see cref="Entity"/> is touching anything.
		/// </summary>
		/// <returns>Returns true if the <see cref="Entity"/> is touching anything.</returns>
		public bool IsTouching(Entity entity)
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.IsTouching isn't available yet");
		}
		
		/// <summary>
		/// Gets a bone axes by index. To get the bone index, use <see cref="Entity.GetBoneIndex"/> or use the <see cref="Entity.GetBonePosition(String)"/> overload.
		/// </summary>
		/// <param name="boneIndex">The bone index.</param>
		/// <param name="right">Reference to the bone's right axes.</param>
		/// <param name="forward">Reference to the bone's forward axes.</param>
		/// <param name="up">Reference to the bone's up axes.</param>
		public void GetBoneAxes(int boneIndex, out Vector3 right, out Vector3 forward, out Vector3 up)
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.GetBoneAxes isn't available yet");
		}
		
		/// <summary>
		/// Gets a bone axes by name.
		/// </summary>
		/// <param name="boneName">The bone name.</param>
		/// <param name="right">Reference to the bone's right axes.</param>
		/// <param name="forward">Reference to the bone's forward axes.</param>
		/// <param name="up">Reference to the bone's up axes.</param>
		public void GetBoneAxes(string boneName, out Vector3 right, out Vector3 forward, out Vector3 up)
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.GetBoneAxes isn't available yet");
		}
		
		/// <summary>
		/// Sets the entity's world position along with placing the entity on the ground if applicable.
		/// </summary>
		public void SetPositionWithSnap(Vector3 position)
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.SetPositionWithSnap isn't available yet");
		}

		/// <summary>
		/// Sets the x value for this entity's orientation.
		/// </summary>
		/// <remarks>
		/// X value in the entity's quaternion
		/// </remarks>
		public void SetQuaternionX(float value)
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.SetQuaternionX isn't available yet");
		}

		/// <summary>
		/// Sets the y value for this entity's orientation.
		/// </summary>
		/// <remarks>
		/// Y value in the entity's quaternion
		/// </remarks>
		public void SetQuaternionY(float value)
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.SetQuaternionY isn't available yet");
		}

		/// <summary>
		/// Sets the z value for this entity's orientation.
		/// </summary>
		/// <remarks>
		/// Z value the the entity's quaternion
		/// </remarks>
		public void SetQuaternionZ(float value)
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.SetQuaternionZ isn't available yet");
		}

		/// <summary>
		/// Sets the w (scale) value for this entity's orientation.
		/// </summary>
		/// <remarks>
		/// W value the the entity's quaternion
		/// </remarks>
		public void SetQuaternionW(float value)
		{
			throw new NotImplementedException("RagePluginHook API on the GTA V Port: Entity.SetQuaternionW isn't available yet");
		}

		/// <summary>
		/// Gets the handle of this entity.
		/// </summary>
		public virtual PoolHandle Handle
		{
			get
			{
				return m_handle;
			}
			protected set
			{
				m_handle = value;
			}
		}

		/// <summary>
		/// Indicates whether this entity is valid and exists in the game world.
		/// </summary>
		/// <returns>Returns <b>false</b> if the entity is <b>null</b>, if the entity's handle is 0, indicating the entity is no longer valid, or if
		/// the "DOES_ENTITY_EXIST" native function returns false.</returns>
		public virtual bool IsValid()
		{
			// The && short-circuits, so a zero handle returns false without calling
			// DOES_ENTITY_EXIST.
			return m_handle.Value != 0 && N.B("DOES_ENTITY_EXIST", m_handle.Value);
		}
		
		/// <summary>
		/// Gets or sets this entity's world position.
		/// </summary>
		public virtual Vector3 Position
		{
			get
			{
				return N.V("GET_ENTITY_COORDS", m_handle.Value, true);
			}
			set
			{
				N.Do("SET_ENTITY_COORDS_NO_OFFSET", m_handle.Value, value.X, value.Y, value.Z, false, false, false);
			}
		}
		/// <summary>
		/// Gets or sets the entity's heading from 360 to 0 degrees starting at north and counting clockwise.
		/// </summary>
		public virtual float Heading
		{
			get
			{
				return N.F("GET_ENTITY_HEADING", m_handle.Value);
			}
			set
			{
				N.Do("SET_ENTITY_HEADING", m_handle.Value, value);
			}
		}
		/// <summary>
		/// Gets the entity's model. This property can't be changed.
		/// </summary>
		public virtual Model Model
		{
			get
			{
				return new Model(N.U("GET_ENTITY_MODEL", m_handle.Value));
			}
			set
			{
				// The setter exists only to satisfy the property shape. Assigning a value always
				// throws.
				throw new NotSupportedException("An entity's model can't be changed");
			}
		}

		/// <summary>
		/// Deletes the entity if possible.
		/// </summary>
		public virtual unsafe void Delete()
		{
			uint entityHandle = m_handle.Value;
			// A zero handle means there is no entity, so no native is called.
			if (entityHandle == 0)
			{
				return;
			}
			N.Do("SET_ENTITY_AS_MISSION_ENTITY", entityHandle, true, true);
			// DELETE_ENTITY takes a pointer to the handle, so the handle is copied into a local
			// and that local's address is passed. The entity is flagged as a mission entity on the
			// line above, immediately before it is deleted.
			N.Do("DELETE_ENTITY", new NativeArgument(&entityHandle));
			// The metadata goes with the entity, so one that later receives the same handle
			// starts empty.
			lock (s_metadata) s_metadata.Remove(m_handle.Value);
		}

		/// <summary>
		/// Compares two entities to test for equality.
		/// </summary>
		/// <param name="left">The left entity</param>
		/// <param name="right">The right entity</param>
		/// <returns>Returns true if both entities are the same entity or if both entities have identical handles.</returns>
		public static bool operator ==(Entity left, Entity right)
		{
			// ReferenceEquals makes two nulls equal. If only one side is null, the result is
			// false. Otherwise two separate wrapper instances are equal whenever they carry the
			// same handle value.
			return ReferenceEquals(left, right) || (left is object && right is object && left.m_handle.Value == right.m_handle.Value);
		}

		/// <summary>
		/// Compares two entities to test for inequality.
		/// </summary>
		/// <param name="left">The left entity.</param>
		/// <param name="right">The right entity.</param>
		/// <returns>Returns true if both entities are different. See <see cref="Entity.op_Equality(Entity, Entity)"/> for more details on how two entities are tested for equality.</returns>
		public static bool operator !=(Entity left, Entity right)
		{
			return !(left == right);
		}

		/// <summary>
		/// Tests whether an entity is valid by calling <see cref="Entity.IsValid"/>.
		/// </summary>
		/// <param name="value">The entity to check</param>
		/// <returns>Returns <b>true</b> if the entity is valid and exists, <b>false</b> if the reference is <b>null</b>, the entity handle is <b>0</b>, or the game indicates that the entity's handle is no longer valid.</returns>
		public static implicit operator bool(Entity value)
		{
			// A null reference returns false without calling IsValid, so an entity can be tested
			// with if (entity) even when the reference is null.
			return value is object && value.IsValid();
		}

		/// <summary>
		/// Indicates whether this entity was created by the mod calling this method.
		/// </summary>
		public bool CreatedByTheCallingPlugin { get => m_created; protected set => m_created = value; }
		/// <summary>
		/// This metadata property provides plugin developers a convenient and shared way to store and retrieve data for this entity while allowing other plugins
		/// to do the same without overwriting anything.
		/// </summary>
		public dynamic Metadata
		{
			get
			{
				// The dictionary is static and shared by every wrapper and plugin, so access is
				// locked. It is keyed by the handle value, so all wrappers with the same handle
				// get the same MetadataObject.
				lock (s_metadata)
				{
					MetadataObject metadata;
					// The object is created lazily on first access. Entries are only ever added
					// here, never replaced.
					if (!s_metadata.TryGetValue(h, out metadata))
					{
						s_metadata[h] = metadata = new MetadataObject();
					}
					return metadata;
				}
			}
		}
		/// <summary>
		/// Gets the memory address associated with this entity.
		/// </summary>
		public virtual IntPtr MemoryAddress => IntPtr.Zero;

		/// <summary>
		/// Tests whether another object is equal to this entity.
		/// </summary>
		/// <param name="obj">Another object</param>
		/// <returns>Returns <b>true</b> if the other object is an entity and their handles are equal; otherwise, <b>false</b>.</returns>
		public virtual bool Equals(IHandleable obj)
		{
			if (obj is Entity e)
			{
				// This compares the other entity's virtual Handle with this entity's h, so an
				// override of Handle is honoured on both sides.
				return e.Handle.Value == h;
			}
			return false;
		}

		/// <summary>
		/// See <see cref="Entity.Equals(IHandleable)"/> for more details on how two entities are tested for equality.
		/// </summary>
		/// <param name="obj">Another entity</param>
		/// <returns>Returns <b>true</b> if the other entity is the same or has an identical handle</returns>
		public virtual bool Equals(Entity obj)
		{
			if (obj is object)
			{
				return obj.Handle.Value == h;
			}
			return false;
		}

		/// <summary>
		/// Tests whether another object is equal to this entity.
		/// </summary>
		/// <param name="obj">Another object</param>
		/// <returns>Returns <b>true</b> if the other object is an entity and their handles are equal; otherwise, <b>false</b></returns>
		public override bool Equals(object obj)
		{
			if (obj is Entity e)
			{
				return e.Handle.Value == h;
			}
			return false;
		}

		/// <summary>
		/// Gets the hash code for this entity.
		/// </summary>
		/// <returns>Returns the entity's handle.</returns>
		public override int GetHashCode()
		{
			// The hash is the handle reinterpreted as int, which matches Equals comparing handles.
			// A handle above int.MaxValue wraps to a negative hash, which is still consistent.
			return (int)h;
		}
		
		/// <summary>
		/// Gets or sets the entity's current health.
		/// </summary>
		public int Health
		{
			get
			{
				return N.I("GET_ENTITY_HEALTH", h);
			}
			set
			{
				// A trailing argument of 0 is always passed with the new health value.
				N.Do("SET_ENTITY_HEALTH", h, value, 0);
			}
		}
		/// <summary>
		/// Gets or sets the entity's maximum health (when health is at 100% for a <see cref="Ped"/>).
		/// </summary>
		public int MaxHealth
		{
			get
			{
				return N.I("GET_ENTITY_MAX_HEALTH", h);
			}
			set
			{
				N.Do("SET_ENTITY_MAX_HEALTH", h, value);
			}
		}
		/// <summary>
		/// Indicates whether the entity is alive.
		/// </summary>
		public bool IsAlive
		{
			get
			{
				return !N.B("IS_ENTITY_DEAD", h, false);
			}
		}
		/// <summary>
		/// Indicates whether the entity is dead.
		/// </summary>
		public bool IsDead
		{
			get
			{
				return N.B("IS_ENTITY_DEAD", h, false);
			}
		}

		/// <summary>
		/// Indicates whether the entity can be damaged by weapons and collisions.
		/// </summary>
		public bool CanBeDamaged
		{
			set
			{
				N.Do("SET_ENTITY_CAN_BE_DAMAGED", h, value);
			}
		}

		/// <summary>
		/// Indicates whether the entity can be damaged at all and whether the entity can cause any damage at all.
		/// </summary>
		public bool IsInvincible
		{
			set
			{
				N.Do("SET_ENTITY_INVINCIBLE", h, value);
			}
		}
		
		/// <summary>
		/// Indicates whether the entity can be damaged and set on fire.
		/// </summary>
		public bool IsFireProof
		{
			get
			{
				return m_fireProof;
			}
			set
			{
				// The cached value is what the getter returns. It reflects only what was set
				// through this instance, and a new wrapper for the same entity reports false.
				m_fireProof = value;
				// Only the fire-proof argument carries the value. Every other proof argument is
				// passed as false.
				N.Do("SET_ENTITY_PROOFS", h, false, value, false, false, false, false, false, false);
			}
		}
		
		/// <summary>
		/// Indicates whether the entity is burning. Setting this property to true will start the burning process.
		/// </summary>
		public bool IsOnFire
		{
			get
			{
				return N.B("IS_ENTITY_ON_FIRE", h);
			}
			set
			{
				if (value)
				{
					N.Do("START_ENTITY_FIRE", h);
				}
				else
				{
					N.Do("STOP_ENTITY_FIRE", h);
				}
			}
		}
		/// <summary>
		/// Indicates whether the entity can be collided with.
		/// </summary>
		public bool IsCollisionEnabled
		{
			get
			{
				return !N.B("GET_ENTITY_COLLISION_DISABLED", h);
			}
			set
			{
				// The second argument is always true, whether collision is being enabled or
				// disabled.
				N.Do("SET_ENTITY_COLLISION", h, value, true);
			}
		}
		/// <summary>
		/// Specifies that the entity needs collisions to be loaded.
		/// </summary>
		public bool NeedsCollision
		{
			set
			{
				// The flag argument is always 1, whatever value is assigned.
				N.Do("SET_ENTITY_LOAD_COLLISION_FLAG", h, value, 1);
			}
		}
		/// <summary>
		/// Gets or sets an entity that collision will be disabled with. Only one entity can be assigned at a time.
		/// </summary>
		public Entity CollisionIgnoredEntity
		{
			get
			{
				return m_collisionIgnored;
			}
			set
			{
				// The cache is updated even for null. Assigning null makes no native call, so the
				// game is not told anything in that case.
				m_collisionIgnored = value;
				if (value is object)
				{
					N.Do("SET_ENTITY_NO_COLLISION_ENTITY", h, N.H(value), true);
				}
			}
		}
		/// <summary>
		/// Manages collisions that occur with this entity. Collision positions, normals, and materials can be obtained with <see cref="GetLastCollision"/>.
		/// </summary>
		public bool IsRecordingCollisions
		{
			get
			{
				return m_recordingCollisions;
			}
			set
			{
				// As with fire proofing, the getter returns the cached value from this instance,
				// not a value read from the game.
				m_recordingCollisions = value;
				N.Do("SET_ENTITY_RECORDS_COLLISIONS", h, value);
			}
		}
		/// <summary>
		/// Clamps the entity's server position so that it's unable to move and remain synchronized in multiplayer.
		/// </summary>
		public bool IsPositionFrozen
		{
			set
			{
				N.Do("FREEZE_ENTITY_POSITION", h, value);
			}
		}
		/// <summary>
		/// Gets or sets whether the entity is visible. If set to <b>false</b>, <see cref="IsRendered"/> will also return false.
		/// </summary>
		public virtual bool IsVisible
		{
			get
			{
				return N.B("IS_ENTITY_VISIBLE", h);
			}
			set
			{
				// The trailing argument is always false.
				N.Do("SET_ENTITY_VISIBLE", h, value, false);
			}
		}
		/// <summary>
		/// Gets or sets the entity's opacity by scaling the alpha channel from zero to 255. If set to a value greater or equal to 1.0, the alpha channel is reset.
		/// </summary>
		public float Opacity
		{
			get
			{
				// Alpha from 0 to 255 is mapped to 0 to 1. For example, 128 becomes about 0.502
				// and 255 becomes 1.0.
				return N.I("GET_ENTITY_ALPHA", h) / 255.0f;
			}
			set
			{
				// Any value at or above 1.0 resets alpha rather than setting 255. Negative values
				// are clamped to 0. Other values are truncated after scaling, so 0.5 gives 127.
				if (value >= 1.0f)
				{
					N.Do("RESET_ENTITY_ALPHA", h);
				}
				else
				{
					// The scaled value is cast to int after clamping, so an input between 0 and
					// 1/255 becomes 0.
					N.Do("SET_ENTITY_ALPHA", h, (int)(Math.Max(0.0f, value) * 255), false);
				}
			}
		}
		
		/// <summary>
		/// Indicates whether the entity is currently visible on-screen. If the camera is facing the entity but the entity is partially behind an object, this will return <b>true</b>
		/// while <see cref="IsVisible"/> returns <b>false</b>.
		/// </summary>
		public bool IsOnScreen
		{
			get
			{
				return N.B("IS_ENTITY_ON_SCREEN", h);
			}
		}
		/// <summary>
		/// Indicates whether the entity is currently visible on-screen without markers. If the camera is facing the entity but the entity is partially behind an object, this will return <b>true</b>
		/// while <see cref="IsVisible"/> returns <b>false</b>.
		/// </summary>
		public bool IsRendered
		{
			get
			{
				return N.B("IS_ENTITY_ON_SCREEN", h);
			}
		}
		/// <summary>
		/// Indicates whether the entity is currently rotated on its roll or pitch axis.
		/// </summary>
		public bool IsUpsideDown
		{
			get
			{
				return N.B("IS_ENTITY_UPSIDEDOWN", h);
			}
		}
		/// <summary>
		/// Indicates whether the entity is airborne.
		/// </summary>
		public bool IsInAir
		{
			get
			{
				return N.B("IS_ENTITY_IN_AIR", h);
			}
		}
		/// <summary>
		/// Indicates whether the entity has collided with the water.
		/// </summary>
		public bool IsInWater
		{
			get
			{
				return N.B("IS_ENTITY_IN_WATER", h);
			}
		}
		/// <summary>
		/// Get the entity's current submersion level.
		/// </summary>
		public float SubmersionLevel
		{
			get
			{
				return N.F("GET_ENTITY_SUBMERGED_LEVEL", h);
			}
		}
		/// <summary>
		/// Gets the entity's current height above the ground and when the entity is in the air. Useful for approximating ideal parachute deploy heights given the entity's current speed.
		/// </summary>
		public float HeightAboveGround
		{
			get
			{
				return N.F("GET_ENTITY_HEIGHT_ABOVE_GROUND", h);
			}
		}
		/// <summary>
		/// Gets the entity's current speed in meter's per second.
		/// </summary>
		public float Speed
		{
			get
			{
				return N.F("GET_ENTITY_SPEED", h);
			}
		}
		/// <summary>
		/// Gets or sets the entity's velocity vector - providing acceleration over time.
		/// </summary>
		public Vector3 Velocity
		{
			get
			{
				return N.V("GET_ENTITY_VELOCITY", h);
			}
			set
			{
				N.Do("SET_ENTITY_VELOCITY", h, value.X, value.Y, value.Z);
			}
		}
		/// <summary>
		/// Gets or sets whether the entity is a mission (or persistent) entity and should be kept alive out of camera view when it would otherwise be removed in order to save memory.
		/// </summary>
		public virtual bool IsPersistent
		{
			get
			{
				return N.B("IS_ENTITY_A_MISSION_ENTITY", h);
			}
			set
			{
				if (value)
				{
					// This is the same call as MakePersistent, so both paths leave the entity
					// flagged identically.
					N.Do("SET_ENTITY_AS_MISSION_ENTITY", h, true, true);
				}
				else
				{
					// Setting false goes through Dismiss, which also checks that the entity
					// exists.
					Dismiss();
				}
			}
		}
		/// <summary>
		/// Makes the entity persist even when the player's ped is out of camera view. Once finished with the entity, <see cref="Dismiss"/> should be called.
		/// </summary>
		public virtual void MakePersistent()
		{
			N.Do("SET_ENTITY_AS_MISSION_ENTITY", h, true, true);
		}
		/// <summary>
		/// The entity may be deleted once it is no longer in camera view.
		/// </summary>
		public virtual unsafe void Dismiss()
		{
			uint entityHandle = h;
			// The handle is copied to a local because the native takes a pointer. The existence
			// check means a zero or stale handle makes no release call.
			if (entityHandle != 0 && N.B("DOES_ENTITY_EXIST", entityHandle))
			{
				N.Do("SET_ENTITY_AS_NO_LONGER_NEEDED", new NativeArgument(&entityHandle));
			}
		}
		/// <summary>
		/// Gets or sets the euler rotation of the entity.
		/// </summary>
		public virtual Rotator Rotation
		{
			get
			{
				// Rotation order 2 is used both here and in the setter, so a value read and
				// written back keeps the same meaning.
				Vector3 results = N.V("GET_ENTITY_ROTATION", h, 2);
				return new Rotator(results.X, results.Y, results.Z);
			}
			set
			{
				// The native takes pitch, roll and yaw in that order. The same order is used by
				// the getter's X, Y and Z.
				N.Do("SET_ENTITY_ROTATION", h, value.Pitch, value.Roll, value.Yaw, 2, true);
			}
		}
		/// <summary>
		/// Gets or sets the entity's orientation using a quaternion representing the rotation.
		/// </summary>
		public virtual unsafe Quaternion Orientation
		{
			get
			{
				float x, y, z, w;
				// The native writes the four components through pointers to these stack locals.
				// This is why the property is unsafe.
				N.Do("GET_ENTITY_QUATERNION", h, new NativeArgument(&x), new NativeArgument(&y), new NativeArgument(&z), new NativeArgument(&w));
				return new Quaternion(x, y, z, w);
			}
			set
			{
				N.Do("SET_ENTITY_QUATERNION", h, value.X, value.Y, value.Z, value.W);
			}
		}
		/// <summary>
		/// Gets or sets the entity's facing direction.
		/// </summary>
		public virtual Quaternion Quaternion
		{
			get
			{
				// This is an alias for Orientation. Both read and write the same native
				// quaternion.
				return Orientation;
			}
			set
			{
				Orientation = value;
			}
		}
		/// <summary>
		/// Gets or sets the entity's facing direction.
		/// </summary>
		public virtual Vector3 Direction
		{
			get
			{
				return N.V("GET_ENTITY_FORWARD_VECTOR", h);
			}
			set
			{
				// Only pitch and yaw are taken from the vector. Roll is kept from the current
				// rotation, so setting a direction never changes roll.
				Rotator temp = value.ToRotator();
				Rotator currentRotation = Rotation;
				Rotation = new Rotator(temp.Pitch, currentRotation.Roll, temp.Yaw);
			}
		}
		/// <summary>
		/// Gets the forward vector of this entity.
		/// </summary>
		public Vector3 ForwardVector
		{
			get
			{
				return N.V("GET_ENTITY_FORWARD_VECTOR", h);
			}
		}
		/// <summary>
		/// Gets the right vector (cross of forward and up) of this entity.
		/// </summary>
		public Vector3 RightVector
		{
			get
			{
				// Local unit X rotated by the current orientation gives the right axis in world
				// space.
				return Orientation.Rotate(Vector3.UnitX);
			}
		}
		/// <summary>
		/// Gets the up vector (cross of forward and right) of this entity.
		/// </summary>
		public Vector3 UpVector
		{
			get
			{
				// Local unit Z rotated by the current orientation gives the up axis in world
				// space.
				return Orientation.Rotate(Vector3.UnitZ);
			}
		}

		/// <summary>
		/// Sets the x value for this entity's world position.
		/// </summary>
		public void SetPositionX(float value)
		{
			// This is a read-modify-write over two native calls. If the entity moves between them,
			// the other two axes are written back with the values that were read.
			Vector3 position = Position;
			position.X = value;
			Position = position;
		}

		/// <summary>
		/// Sets the y value for this entity's world position.
		/// </summary>
		public void SetPositionY(float value)
		{
			Vector3 position = Position;
			position.Y = value;
			Position = position;
		}

		/// <summary>
		/// Sets the z value for this entity's world position.
		/// </summary>
		public void SetPositionZ(float value)
		{
			Vector3 position = Position;
			position.Z = value;
			Position = position;
		}

		/// <summary>
		/// Sets the pitch or x axis value for this entity's euler rotation.
		/// </summary>
		public void SetRotationPitch(float value)
		{
			// This is a read-modify-write of the full rotation. The other two angles are written
			// back as read, in rotation order 2.
			Rotator rotation = Rotation;
			rotation.Pitch = value;
			Rotation = rotation;
		}

		/// <summary>
		/// Sets the roll or y axis value for this entity's euler rotation.
		/// </summary>
		public void SetRotationRoll(float value)
		{
			Rotator rotation = Rotation;
			rotation.Roll = value;
			Rotation = rotation;
		}

		/// <summary>
		/// Sets the yaw, heading, or z axis value for this entity's euler rotation.
		/// </summary>
		public void SetRotationYaw(float value)
		{
			Rotator rotation = Rotation;
			rotation.Yaw = value;
			Rotation = rotation;
		}

		/// <summary>
		/// Points the entity's yaw, heading, or "z axis" to a world position.
		/// </summary>
		public virtual void Face(Vector3 position)
		{
			// The heading is taken from the vector from this entity to the target. If the target
			// equals the current position, that vector is zero.
			Heading = MathHelper.ConvertDirectionToHeading(position - Position);
		}
		/// <summary>
		/// Points the entity's yaw, heading, or "z axis" to another spatial object.
		/// </summary>
		public virtual void Face(ISpatial spatialObject)
		{
			Face(spatialObject.Position);
		}
		/// <summary>
		/// Gets the distance in meters from this entity to a world position.
		/// </summary>
		public virtual float DistanceTo(Vector3 position)
		{
			return Vector3.Distance(Position, position);
		}
		/// <summary>
		/// Gets the distance in meters from this entity to another entity.
		/// </summary>
		public virtual float DistanceTo(ISpatial spatialObject)
		{
			return Vector3.Distance(Position, spatialObject.Position);
		}
		/// <summary>
		/// Gets the distance in meters from this entity to a world position, discarding the z value.
		/// </summary>
		public virtual float DistanceTo2D(Vector3 position)
		{
			return Vector3.Distance2D(Position, position);
		}
		/// <summary>
		/// Gets the distance in meters from this entity to another entity, discarding the z value.
		/// </summary>
		public virtual float DistanceTo2D(ISpatial spatialObject)
		{
			return Vector3.Distance2D(Position, spatialObject.Position);
		}
		/// <summary>
		/// Gets the distance in meters from this entity to a world position, traveling across the ground and inside of interiors.
		/// </summary>
		public virtual float TravelDistanceTo(Vector3 position)
		{
			return Vector3.TravelDistance(Position, position);
		}
		/// <summary>
		/// Gets the distance in meters from this entity to another entity, traveling across the ground and inside of interiors.
		/// </summary>
		public virtual float TravelDistanceTo(ISpatial spatialObject)
		{
			return Vector3.TravelDistance(Position, spatialObject.Position);
		}
		/// <summary>
		/// Gets a relative offset to an entity's world position.
		/// </summary>
		public Vector3 GetOffsetPosition(Vector3 offset)
		{
			// The offset is in the entity's local axes, and the result is in world coordinates.
			return N.V("GET_OFFSET_FROM_ENTITY_IN_WORLD_COORDS", h, offset.X, offset.Y, offset.Z);
		}
		/// <summary>
		/// Gets the entity's relative position on the Y axis, front by default.
		/// </summary>
		public Vector3 GetOffsetPositionFront(float offset)
		{
			return GetOffsetPosition(new Vector3(0, offset, 0));
		}
		/// <summary>
		/// Gets the entity's relative position on the X axis, right by default.
		/// </summary>
		public Vector3 GetOffsetPositionRight(float offset)
		{
			return GetOffsetPosition(new Vector3(offset, 0, 0));
		}
		/// <summary>
		/// Gets the entity's relative position on the Z axis, above by default.
		/// </summary>
		public Vector3 GetOffsetPositionUp(float offset)
		{
			return GetOffsetPosition(new Vector3(0, 0, offset));
		}
		/// <summary>
		/// Gets a world position relative to the entity.
		/// </summary>
		public Vector3 GetPositionOffset(Vector3 position)
		{
			// This is the inverse of GetOffsetPosition. It takes a world point and returns it in
			// the entity's local axes.
			return N.V("GET_OFFSET_FROM_ENTITY_GIVEN_WORLD_COORDS", h, position.X, position.Y, position.Z);
		}


		/// <summary>
		/// Gets the minimum and maximum dimensions of the model in real world coordinates. The bottom left corner of the model is centered at its 
		/// position in the world.
		/// </summary>
		private void Dimensions(out Vector3 min, out Vector3 max)
		{
			// The dimensions come from the model, not the instance, so every entity of the same
			// model reports the same extents.
			Model.GetDimensions(out min, out max);
		}

		/// <summary>
		/// Gets the length of the entity. For cars and humans, this is the the horizontal distance from their front to rear.
		/// </summary>
		public float Length
		{
			get
			{
				Vector3 min, max;
				Dimensions(out min, out max);
				// The extent is along the model's local Y axis. For example, min.Y = -2.4 and
				// max.Y = 2.6 give a length of 5.0.
				return max.Y - min.Y;
			}
		}
		/// <summary>
		/// Gets the width of the entity. For cars and humans, this is the horizontal distance from their left to right.
		/// </summary>
		public float Width
		{
			get
			{
				Vector3 min, max;
				Dimensions(out min, out max);
				// The extent is along the local X axis. For example, min.X = -1.0 and max.X = 1.0
				// give 2.0.
				return max.X - min.X;
			}
		}
		/// <summary>
		/// Gets the height of the entity. For cars and humans, this is the vertical distance from their ground to roof.
		/// </summary>
		public float Height
		{
			get
			{
				Vector3 min, max;
				Dimensions(out min, out max);
				// The extent is along the local Z axis. For example, min.Z = -0.5 and max.Z = 1.0
				// give 1.5.
				return max.Z - min.Z;
			}
		}
		/// <summary>
		/// Gets the corner at the entity's front, where the hood begins on cars, and a humans' chests.
		/// </summary>
		public Vector3 FrontPosition
		{
			get
			{
				Vector3 min, max;
				Dimensions(out min, out max);
				// Only Y is offset, with X and Z at 0. The point lies on the model's centre line,
				// not at a true corner.
				return GetOffsetPosition(new Vector3(0, max.Y, 0));
			}
		}
		/// <summary>
		/// Gets the corner at the entity's rear, where the trunk is located on cars, and a humans' spine is located.
		/// </summary>
		public Vector3 RearPosition
		{
			get
			{
				Vector3 min, max;
				Dimensions(out min, out max);
				// min.Y is normally negative, so the offset points behind the entity's origin.
				return GetOffsetPosition(new Vector3(0, min.Y, 0));
			}
		}
		/// <summary>
		/// Gets the corner at the entity's left, where a car's driver side roof pillar is, and a humans' left chest.
		/// </summary>
		public Vector3 LeftPosition
		{
			get
			{
				Vector3 min, max;
				Dimensions(out min, out max);
				// min.X is normally negative, so the offset points to the entity's left.
				return GetOffsetPosition(new Vector3(min.X, 0, 0));
			}
		}
		/// <summary>
		/// Gets the corner at the entity's right, where a car's passenger roof pillar is, and a humans' right chest.
		/// </summary>
		public Vector3 RightPosition
		{
			get
			{
				Vector3 min, max;
				Dimensions(out min, out max);
				return GetOffsetPosition(new Vector3(max.X, 0, 0));
			}
		}
		/// <summary>
		/// Gets the corner at the entity's above, where a car's center roof is and a humans' uppermost diaphragm between their chest and neck.
		/// </summary>
		public Vector3 AbovePosition
		{
			get
			{
				Vector3 min, max;
				Dimensions(out min, out max);
				return GetOffsetPosition(new Vector3(0, 0, max.Z));
			}
		}
		/// <summary>
		/// Gets the corner at the entity's below, where a car's floor is and a humans' waist.
		/// </summary>
		public Vector3 BelowPosition
		{
			get
			{
				Vector3 min, max;
				Dimensions(out min, out max);
				return GetOffsetPosition(new Vector3(0, 0, min.Z));
			}
		}
		/// <summary>
		/// Indicates whether this entity has been damanged by an entity.
		/// </summary>
		public bool HasBeenDamagedBy(Entity entity)
		{
			// A null entity is passed to the native as whatever handle N.H gives for it.
			return N.B("HAS_ENTITY_BEEN_DAMAGED_BY_ENTITY", h, N.H(entity), true);
		}
		/// <summary>
		/// Indicates whether this entity has been damaged by an unknown object.
		/// </summary>
		public bool HasBeenDamagedByAnyObject
		{
			get
			{
				return N.B("HAS_ENTITY_BEEN_DAMAGED_BY_ANY_OBJECT", h);
			}
		}
		/// <summary>
		/// Indicates whether this entity has been damaged by an unknown entity.
		/// </summary>
		public bool HasBeenDamagedByAnyPed
		{
			get
			{
				return N.B("HAS_ENTITY_BEEN_DAMAGED_BY_ANY_PED", h);
			}
		}
		/// <summary>
		/// Indicates whether this entity has been damaged by un unknown vehicle.
		/// </summary>
		public bool HasBeenDamagedByAnyVehicle
		{
			get
			{
				return N.B("HAS_ENTITY_BEEN_DAMAGED_BY_ANY_VEHICLE", h);
			}
		}
		/// <summary>
		/// Clears the last damage entity value of this entity.
		/// </summary>
		public void ClearLastDamageEntity()
		{
			N.Do("CLEAR_ENTITY_LAST_DAMAGE_ENTITY", h);
		}
		/// <summary>
		/// Gets the index of the bone with this name for this entity. Each entity model, whether it be a human, car, train, etc has a skeleton.
		/// </summary>
		public int GetBoneIndex(string boneName)
		{
			return N.I("GET_ENTITY_BONE_INDEX_BY_NAME", h, boneName);
		}
		/// <summary>
		/// Indicates whether the bone at this index exists on this entity's skeleton.
		/// </summary>
		public bool HasBone(int boneIndex)
		{
			// Valid indices are 0 up to, but not including, the bone count. Negative indices are
			// rejected before the native is called.
			return boneIndex >= 0 && boneIndex < N.I("GET_ENTITY_BONE_COUNT", h);
		}
		/// <summary>
		/// Indicates whether the bone with this name exists on this entity's skeleton.
		/// </summary>
		public bool HasBone(string boneName)
		{
			// -1 is the value treated as "no bone with this name".
			return GetBoneIndex(boneName) != -1;
		}
		/// <summary>
		/// Gets the world position of the bone at this index.
		/// </summary>
		public Vector3 GetBonePosition(int boneIndex)
		{
			return N.V("GET_WORLD_POSITION_OF_ENTITY_BONE", h, boneIndex);
		}
		/// <summary>
		/// Gets the world position of the bone with this name.
		/// </summary>
		public Vector3 GetBonePosition(string boneName)
		{
			// An unknown name passes -1 straight on to the native. HasBone can be used first to
			// avoid that.
			return GetBonePosition(GetBoneIndex(boneName));
		}
		/// <summary>
		/// Gets the rotation of the bone at this index.
		/// </summary>
		public Rotator GetBoneRotation(int boneIndex)
		{
			// The X, Y and Z of the returned vector are mapped to pitch, roll and yaw in that
			// order.
			Vector3 result = N.V("GET_ENTITY_BONE_ROTATION", h, boneIndex);
			return new Rotator(result.X, result.Y, result.Z);
		}
		/// <summary>
		/// Gets the rotation of the bone with this name.
		/// </summary>
		public Rotator GetBoneRotation(string boneName)
		{
			return GetBoneRotation(GetBoneIndex(boneName));
		}
		/// <summary>
		/// Gets the orientation of this bone.
		/// </summary>
		public Quaternion GetBoneOrientation(int boneIndex)
		{
			// The rotation is converted to a quaternion here, not read from the game as one.
			return GetBoneRotation(boneIndex).ToQuaternion();
		}
		/// <summary>
		/// Gets the orientation of this bone.
		/// </summary>
		/// <param name="boneName"></param>
		/// <returns></returns>
		public Quaternion GetBoneOrientation(string boneName)
		{
			return GetBoneOrientation(GetBoneIndex(boneName));
		}
		/// <summary>
		/// Applies a force to the entity to push it towards one direction. This method can be used to force an entity off a high cliff, 
		/// launch a ped out of a vehicle, and launch the same entity in various directions and he will land upright without colliding with anything.
		/// </summary>
		public void ApplyForce(Vector3 force, Vector3 offset, bool isForceRelative, bool isOffsetRelative)
		{
			// The force type is always 3. The two booleans are placed in the native's argument
			// order: offset relativity first, then force relativity.
			N.Do("APPLY_FORCE_TO_ENTITY", h, 3, force.X, force.Y, force.Z, offset.X, offset.Y, offset.Z, 0, isOffsetRelative, false, isForceRelative, false, true);
		}

		/// <summary>
		/// Attaches this entity to an entity without physics, as if it's merged with the game world.
		/// </summary>
		/// <remarks>
		/// If no boneIndex is specified, <b>-1</b> will be used, indicating to bind this entity to all of the other entity's bones.
		/// </remarks>
		public void AttachTo(Entity entity, int boneIndex, Vector3 offset, Rotator rotation)
		{
			// boneIndex is passed exactly as given. Whether this entity is a Ped is passed as one
			// of the attach flags.
			N.Do("ATTACH_ENTITY_TO_ENTITY", h, N.H(entity), boneIndex, offset.X, offset.Y, offset.Z, rotation.Pitch, rotation.Roll, rotation.Yaw, false, false, false, this is Ped, 2, true, 2);
		}
		/// <summary>
		/// Detaches this entity from another entity.
		/// </summary>
		public void Detach()
		{
			// DETACH_ENTITY is always called with both boolean arguments set to true.
			N.Do("DETACH_ENTITY", h, true, true);
		}
		/// <summary>
		/// Indicates whether this entity is currently attached to another entity.
		/// </summary>
		public bool IsAttachedTo(Entity entity)
		{
			return N.B("IS_ENTITY_ATTACHED_TO_ENTITY", h, N.H(entity));
		}
		/// <summary>
		/// Places a map blip on this entity at its world position.
		/// </summary>
		public Blip AttachBlip()
		{
			return new Blip(this);
		}
		/// <summary>
		/// Gets the blip attached to this entity.
		/// </summary>
		public Blip GetAttachedBlip()
		{
			// The handle returned by the native is passed straight to Blip.FromHandle.
			return Blip.FromHandle(N.U("GET_BLIP_FROM_ENTITY", h));
		}
		/// <summary>
		/// Gets all the blips attached to this entity.
		/// </summary>
		/// <returns>An array of blips, as RagePluginHook still doesn't support multiple blips on a single entity.</returns>
		public Blip[] GetAttachedBlips()
		{
			// Only the single blip returned by GET_BLIP_FROM_ENTITY is ever included.
			Blip result = GetAttachedBlip();
			// A null result gives an empty array, so the array never holds more than one blip.
			return result != null ? new Blip[] { result } : new Blip[] { };
		}

		/// <summary>
		/// This metadata object provides a shared means to store and retrieve data between plugins and keeping that data
		/// sorted by the entity's handle.
		/// </summary>
		private static readonly Dictionary<uint, MetadataObject> s_metadata = new Dictionary<uint, MetadataObject>();

		private PoolHandle m_handle;
		protected Entity() { }
		private Entity m_collisionIgnored;
		private bool m_recordingCollisions;
		private bool m_fireProof;
		private bool m_created;

		/// <summary>
		/// h reads through the virtual Handle property. Members that read m_handle directly, such
		/// as IsValid, Position, Heading, Model and Delete, bypass any override of Handle.
		/// </summary>
		private uint h
		{
			get
			{
				return Handle.Value;
			}
		}
		/// <summary>
		/// This method exists to mark objects as created by the plugin developer.
		/// </summary>
		internal void MarkCreated()
		{
			// The flag is set before the host is notified, so CreatedByTheCallingPlugin is already
			// true during tracking.
			m_created = true;
			Host.TrackCreated(this);
		}
	}
}
