using System;
using Rage.Native;

namespace Rage
{
    /// <summary>
    /// Represents a virtual camera in the game world.
    /// </summary>
    public sealed class Camera : Entity
    {
        /// <summary>
        /// Removes all Cameras.
        /// </summary>
        public static void DeleteAllCameras() {
            // Always throws NotImplementedException.
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: Camera.DeleteAllCameras isn't available yet");
        }        
        
        /// <summary>
        /// Attach the camera to an <see cref="Entity"/>.
        /// </summary>
        /// <param name="entity">The Entity to attach to.</param>
        /// <param name="offset">Offset relative to the entity.</param>
        /// <param name="relativeOffset">Whether the offset given is relative or not.</param>
        public void AttachToEntity(Entity entity, Vector3 offset, bool relativeOffset) {
            // Always throws NotImplementedException.
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: Camera.AttachToEntity isn't available yet");
        }

        private uint c => Handle.Value;

        //---------------------------------------------------------------------

        public Camera(string type, bool activate)
        {
            // A null type falls back to the default scripted camera.
            Handle = N.U("CREATE_CAM", type??"DEFAULT_SCRIPTED_CAMERA", activate);
            MarkCreated();
            // The value is set again through Active so script-camera rendering is also switched
            // on.
            if(activate) Active = true;
        }
        public Camera(bool activate) : this("DEFAULT_SCRIPTED_CAMERA", activate) {}

        /// <summary>
        /// Wraps an existing handle without creating a new camera or activating it.
        /// </summary>
        internal Camera(PoolHandle handle) {
            Handle = handle;
        }

        //---------------------------------------------------------------------

        /// <summary>
        /// Gets or sets whether the camera if 'activated'.
        /// </summary>
        /// <remarks>
        /// This does NOT control which camera is the "rendering" camera
        /// Multiple cameras can be active simultaneously
        /// In this case the camera activated most recently takes precedence.
        /// </remarks>
        public bool Active
        {
            get
            {
                return N.B("IS_CAM_ACTIVE",c);
            }
            set
            {
                // The camera flag alone does not change the view; the render call below is also
                // needed.
                N.Do("SET_CAM_ACTIVE", c, value);
                // Enable scripted camera
                N.Do("RENDER_SCRIPT_CAMS", value, false, 0, true, false, 0);
            }
        }

        /// <summary>
        /// Gets or sets the field of vision, extended in degrees from the camera.
        /// </summary>
        public float FOV
        {
            get
            {
                return N.F("GET_CAM_FOV",c);
            }
            set
            {
                N.Do("SET_CAM_FOV",c, value);
            }
        }

        /// <summary>
        /// Is this camera rendering?
        /// </summary>
        public bool IsRendering => N.B("IS_CAM_RENDERING", c);

        /// <summary>
        /// Points this camera at <see cref="Entity"/>.
        /// </summary>
        /// <param name="entity">The <see cref="Entity"/> to point at.</param>
        /// <param name="offset">Offset from the given entity.</param>
        /// <param name="relativeOffset">Whether the offset is relative to the entity.</param>
        public void PointAtEntity(Entity entity, Vector3 offset, bool relativeOffset)
        {
            N.Do("POINT_CAM_AT_ENTITY",c, N.H(entity), offset.X, offset.Y, offset.Z, relativeOffset);
        }

        /// <summary>
        /// Points this camera at a <see cref="Vector3"/>
        /// </summary>
        /// <param name="position">The position to point at.</param>
        public void PointAtPosition(Vector3 position)
        {
            N.Do("POINT_CAM_AT_COORD",c, position.X, position.Y, position.Z);
        }

        /// <summary>
        /// Stops any pointing activity the camera is doing (see <see cref="Camera.PointAtPosition(Vector3)"/> and
        /// <see cref="Camera.PointAtEntity(Entity, Vector3, bool)"/>
        /// </summary>
        public void StopPointing()
        {
            N.Do("STOP_CAM_POINTING", c);
        }

        /// <summary>
        /// Get the <see cref="Camera"/> that the player is using to look around.
        /// </summary>
        public static Camera RenderingCamera
        {
            get
            {
                uint handle = N.U("GET_RENDERING_CAM");
                // Both zero and all-bits-set count as no rendering camera; each call creates a new
                // wrapper.
                return handle != 0 && handle != uint.MaxValue ? new Camera(new PoolHandle(handle)) : null;
            }
        }

        /// <summary>
        /// Create a shake at the <see cref="Camera"/> of the specified type with the specified length.
        /// </summary>
        /// <param name="shakeType">The type of the wanted <see cref="Camera"/> shake.</param>
        /// <param name="duration">Duration of the shake.</param>
        public void Shake(string shakeType, float duration) {
            // A null shake type falls back to a hand shake.
            N.Do("SHAKE_CAM", c, shakeType??"HAND_SHAKE", duration);
        }

        public void Shake(float duration) {
            Shake("HAND_SHAKE", duration);
        }

        /// <summary>
        /// Stops the camera shaking, should be self-explanatory.
        /// </summary>
        public void StopShaking()
        {
            // The second argument is the is-instantaneous flag.
            N.Do("STOP_CAM_SHAKING", c, true); // Is instantaneous param
        }

        /// <inheritdoc/>
        public override bool IsValid()
        {
            return c != 0 && N.B("DOES_CAM_EXIST",c);
        }

        /// <inheritdoc/>
        public override void Delete()
        {
            // Invalid cameras are skipped, so deleting twice has no effect.
            if(IsValid()) {
                // Disable script camera
                if(N.B("IS_CAM_ACTIVE", c)) {
                    // Script rendering is turned off first so the view does not stay on a camera
                    // that is being destroyed.
                    N.Do("RENDER_SCRIPT_CAMS", false, false, 0, true, false, 0);
                }

                N.Do("DESTROY_CAM", c, false);
            }
        }

        /// <inheritdoc/>
        public override void Dismiss()
        {
          // Cameras have no separate dismiss behaviour, so this deletes the camera.
          Delete();
        }

        /// <inheritdoc/>
        public override Vector3 Position
        {
            get
            {
                return N.V("GET_CAM_COORD",c);
            }
            set
            {
                N.Do("SET_CAM_COORD",c, value.X, value.Y, value.Z);
            }
        }

        /// <inheritdoc/>
        public override Rotator Rotation
        {
            get
            {
                // Argument 2 selects the rotation order, which must match the setter.
                Vector3 rot = N.V("GET_CAM_ROT",c, 2); // Rotation order
                return new Rotator(rot.X, rot.Y, rot.Z);
            }
            set
            {
                // Arguments go in pitch, roll, yaw order with the same rotation order as the
                // getter.
                N.Do("SET_CAM_ROT",c, value.Pitch, value.Roll, value.Yaw, 2); // Rotation order
            }
        }

        /// <inheritdoc/>
        public override Quaternion Quaternion
        {
            get
            {
                // Converted through Rotation, so precision follows the Euler round trip.
                return this.Rotation.ToQuaternion();
            }
            set
            {
                this.Rotation = value.ToRotation();
            }
        }

        /// <inheritdoc/>
        public override Quaternion Orientation
        {
            get { return Quaternion; }
            set { Quaternion = value; }
        }

        /// <inheritdoc/>
        public override float Heading
        {
            get
            {
                // The heading is the rotation's yaw; setting it keeps pitch and roll.
                return MathHelper.NormalizeHeading(Rotation.Yaw);
            }
            set
            {
                Rotator rotation = Rotation;
                Rotation = new Rotator(rotation.Pitch, rotation.Roll, value);
            }
        }

        /// <inheritdoc/>
        public override Vector3 Direction => Rotation.ToVector();

        /// <inheritdoc/>
        public override bool IsPersistent
        {
            get
            {
                // Always reported as persistent; the setter ignores the value.
                return true;
            }
            set
            {
            }
        }

        /// <inheritdoc/>
        public override IntPtr MemoryAddress => IntPtr.Zero;
    }
}
