using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Rage.Native;
using Rage.ConsoleCommands;

namespace Rage
{
    /// <summary>
    /// Represents a map blip.
    /// </summary>
    /// <remarks>
    /// Creates a blip in the world.
    /// </remarks>
    public sealed class Blip : IHandleable, IEquatable<IHandleable>, IAddressable, ISpatial, IDeletable
    {
        // uint overload for performance
        private uint b => Handle.Value;

        /// <summary>
        /// World handle of this blip instance.
        /// </summary>
        public PoolHandle Handle { get; protected set; }

        /// <summary>
        /// No native address is exposed for blips, so this is always zero.
        /// </summary>
        public IntPtr MemoryAddress => IntPtr.Zero;

        //---------------------------------------------------------------------

        // Make it impossible to create a handleable object that does not actually exist.
        private static readonly Dictionary<uint, Blip> s_blips = new Dictionary<uint, Blip>();
        /// <summary>
        /// Private so FromHandle can wrap an existing handle without creating a new game blip.
        /// </summary>
        private Blip(uint handle) { Handle = handle; }

        //---------------------------------------------------------------------

        /// <summary>
        /// Distance between this instance and another position.
        /// </summary>
        /// <param name="position">The position to measure the distance to.</param>
        /// <returns>The distance between this and the other position as float.</returns>
        public float DistanceTo(Vector3 position) => Vector3.Distance(Position, position);

        /// <summary>
        /// Distance between this instance and another spatial object.
        /// </summary>
        /// <param name="spatialObject">The spatial object to measure the distance to.</param>
        /// <returns>The distance between this and the other position as float.</returns>
        public float DistanceTo(ISpatial spatialObject) => Vector3.Distance(Position, spatialObject.Position);

        /// <summary>
        /// Two dimensional Distance between this instance and another position (Disregarding Z-coordinates).
        /// </summary>
        /// <param name="position">The position to measure the distance to.</param>
        /// <returns>The two dimenional distance between this and the other position as float.</returns>
        public float DistanceTo2D(Vector3 position) => Vector3.Distance2D(Position, position);

        /// <summary>
        /// Two dimensional Distance between this instance and another spatial object (Disregarding Z-coordinates).
        /// </summary>
        /// <param name="spatialObject">The spatial object to measure the distance to.</param>
        /// <returns>The two dimenional distance between this and the other position as float.</returns>
        public float DistanceTo2D(ISpatial spatialObject) => Vector3.Distance2D(Position, spatialObject.Position);

        /// <summary>
        /// Gives the distance (not direct) between this instance and another spatialObject.
        /// </summary>
        /// <param name="position">The position to measure the distance to.</param>
        /// <returns>The travel distance between this and the other postion as a float.</returns>
        public float TravelDistanceTo(Vector3 position) => Vector3.TravelDistance(Position, position);

        /// <summary>
        /// Gives the distance (not direct) between this instance and another spatialObject.
        /// </summary>
        /// <param name="spatialObject">The spatial object to get the distance to.</param>
        /// <returns>The travel distance between this and the other spatial as a float.</returns>
        public float TravelDistanceTo(ISpatial spatialObject) => Vector3.TravelDistance(Position, spatialObject.Position);

        //---------------------------------------------------------------------

        // Registers this instance as a known blip
        private void Register() {
            // The cache is shared across threads, so every access takes the same lock.
            lock (s_blips) {
                // The indexer overwrites any stale entry that has a reused handle number.
                s_blips[b] = this;
            }
        }

        internal static Blip FromHandle(uint handle) {
            // A zero or dead handle yields null, so the cache never gains entries for blips that
            // do not exist.
            if (handle == 0 || !N.B("DOES_BLIP_EXIST", handle))
                return null;

            lock (s_blips) {
                // One wrapper per handle keeps reference identity stable for repeated lookups.
                if (!s_blips.TryGetValue(handle, out var blip))
                    s_blips[handle] = blip = new Blip(handle);
                return blip;
            }
        }

        internal static List<Blip> Known() {
            lock (s_blips) {
                // Invalid blips are filtered out but stay in the cache until Delete removes them.
                return s_blips.Values.Where(x => x.IsValid()).ToList();
            }
        }

        /// <summary>
        /// Creates a new blip with a specified radius at a certain position in the world.
        /// </summary>
        /// <param name="position">The position where the blip gets created.</param>
        /// <param name="radius">The radius of the blip gets created.</param>
        public Blip(Vector3 position, float radius)
        {
            // Register runs after the handle is assigned because it keys the cache by the handle.
            Handle = N.U("ADD_BLIP_FOR_RADIUS", position.X, position.Y, position.Z, radius);
            Register();
        }

        /// <summary>
        /// Creates a new blip at a certain position in the world.
        /// </summary>
        /// <param name="position">The position where the blip gets created.</param>
        public Blip(Vector3 position)
        {
            Handle = N.U("ADD_BLIP_FOR_COORD",position.X,position.Y,position.Z);
            Register();
        }

        /// <summary>
        /// Create a blip from an <see cref="Entity"/>.
        /// </summary>
        /// <param name="entity"></param>
        public Blip(Entity entity)
        {
            Handle = N.U("ADD_BLIP_FOR_ENTITY", N.H(entity));
            Register();
        }

        /// <summary>
        /// Does this instance represent an existing blip in Grand Theaft Auto V?
        /// </summary>
        /// <returns><c>true</c> if this instance actually exists, <c>false</c> otherwise.</returns>
        public bool IsValid()
        {
            // Zero is checked first to skip the native call for unset handles.
            return b != 0 && N.B("DOES_BLIP_EXIST",b);
        }

        /// <summary>
        /// Deletes this instance permanently.
        /// </summary>
        /// <remarks>
        /// Try not to use this on blips that are automatically ' managed ' by invoking external functions 
        /// (for example wanted level changing where the wanted blip is automatically deleted by the game for you), 
        /// that will lead to unexpected behavior.
        /// </remarks>
        public void Delete()
        {
            // Copied to a local because taking the address with & needs a variable, not a
            // property.
            uint b = this.b;
            unsafe
            {
                // Skipping removal of a missing blip avoids passing a dead handle to the native.
                if(b != 0 && N.B("DOES_BLIP_EXIST", b))
                    N.Do("REMOVE_BLIP", new NativeArgument(&b));
            }

            lock (s_blips) { 
                // Keyed by this.b, not the local, so the lookup uses the handle that was
                // registered even if the native wrote to the local.
                s_blips.Remove(this.b);
            }
        }

        /// <summary>
        /// Gets or sets the blip opacity.
        /// </summary>
        /// <value>
        /// A float value between 0 and 1 where 0 would be completely invisible
        /// and 1 would be completely visible.
        /// </value>
        public float Alpha
        {
            // The game stores alpha as 0 to 255, so 255 becomes 1.0.
            get { return N.I("GET_BLIP_ALPHA",b)/255f; }
            // Clamped to 0 to 1 before scaling, so 1.5 becomes 255 and -1 becomes 0; truncation
            // maps 0.5 to 127.
            set { N.Do("SET_BLIP_ALPHA",b, (int)(Math.Max(0f, Math.Min(1f, value))*255)); }
        }

        /// <summary>
        /// Packs as RGBA, red in the top byte; for example red 255 with alpha 255 gives 0xFF0000FF.
        /// </summary>
        private static int Rgba(Color c) => c.R << 24 | c.G << 16 | c.B << 8 | c.A;

        /// <summary>
        /// Gets or sets the blip color.
        /// </summary>
        /// <remarks>
        /// Overrides any <see cref="Rage.BlipSprite"/> if specified.
        /// This does *not* change any <see cref="Rage.BlipSprite"/> to a <see cref="Rage.BlipColor"/>!
        /// </remarks>
        public Color Color {
            get {
                var argb = N.I("GET_BLIP_COLOUR", b);
                // Values of 255 or less are treated as palette indices, not packed colours, and
                // reported as white. The packed colour is compared unsigned, as red fills its top byte.
                return (uint)argb <= 255 ? Color.White :
                    Color.FromArgb(argb & 0xFF, argb >> 24 & 0xFF, argb >> 16 & 0xFF, argb >> 8 & 0xFF);
            }
            set { N.Do("SET_BLIP_COLOUR",b, Rgba(value)); }
        }

        /// <summary>
        /// Gets or sets the route color.
        /// </summary>
        /// <remarks>
        /// This will make the route highlighted in the color you've specified.
        /// </remarks>
        public Color RouteColor
        {
            set
            {
                N.Do("SET_BLIP_ROUTE_COLOUR",b, Rgba(value));
            }
        }

        /// <summary>
        /// Enables an on-map route to help navigating to this instance's location.
        /// </summary>
        /// <param name="color">The Color in which to render the route.</param>
        public void EnableRoute(Color color)
        {
            // The route is switched on before its colour is set.
            N.Do("SET_BLIP_ROUTE",b, true);
            RouteColor = color;
        }

        /// <summary>
        /// Disables an on-map route to help navigating to this instance's location.
        /// </summary>
        public void DisableRoute()
        {
            N.Do("SET_BLIP_ROUTE",b, false);        
        }

        /// <summary>
        /// Use it to enable/disable route (Don't use it with the other 2 route functions!).
        /// </summary>
        public bool IsRouteEnabled { set => N.Do("SET_BLIP_ROUTE", b, value); }

        /// <summary>
        /// Gets or sets blip numeric label.
        /// </summary>
        public int NumberLabel {
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: Blip.NumberLabel isn't available yet"); }
        }

        /// <summary>
        /// Sets the angle of this blip.
        /// </summary>
        public int Angle {
            set { throw new NotImplementedException("RagePluginHook API on the GTA V Port: Blip.Angle isn't available yet"); }
        }

        /// <summary>
        /// Removes some number on this blip.
        /// </summary>
        public void RemoveNumberLabel() {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: Blip.RemoveNumberLabel isn't available yet");
        }

        public void Flash(int interval, int duration)
        {
            N.Do("SET_BLIP_FLASHES",b, true);
            N.Do("SET_BLIP_FLASH_INTERVAL",b, interval);

            // A duration of zero or less leaves the flash timer unset.
            if (duration > 0) {
                N.Do("SET_BLIP_FLASH_TIMER",b, duration);
            }
        }

        /// <summary>
        /// Turns off blip flashing (Set with the <see cref="Flash(int, int)"/> method).
        /// </summary>
        public void StopFlashing()
        {
            N.Do("SET_BLIP_FLASHES",b, false);
        }

        /// <summary>
        /// If true the blip will be rendered with a different color.
        /// </summary>
        /// <remarks>
        /// The <see cref="Color"/> is checked before, so make sure you don't override it with that.
        /// </remarks>
        public bool IsFriendly { set => N.Do("SET_BLIP_AS_FRIENDLY", b, value); }

        /// <summary>
        /// Cached because the name is only ever written to the game, never read back.
        /// </summary>
        private string m_name;

        /// <summary>
        /// Gets or sets a specific name for this blip in the pause menu
        /// </summary>
        public string Name
        {
            get { return m_name; }
            set {
                m_name = value;
                // The text command must be begun, filled and ended in this order for the name to
                // apply.
                N.Do("BEGIN_TEXT_COMMAND_SET_BLIP_NAME", "STRING");
                // Null becomes an empty string so the native always gets a string.
                N.Do("ADD_TEXT_COMPONENT_SUBSTRING_PLAYER_NAME", value ?? "");
                N.Do("END_TEXT_COMMAND_SET_BLIP_NAME",b);
            }
        }

        /// <summary>
        /// Specifies the (render)order of the blip (If it will be rendered over others, and such).
        /// </summary>
        public int Order { set => N.Do("SET_BLIP_PRIORITY", b, value); }

        /// <summary>
        /// Gets or sets the world position of this blip.
        /// </summary>
        public Vector3 Position {
            get { return N.V("GET_BLIP_INFO_ID_COORD", b); }
            set { N.Do("SET_BLIP_COORDS",b, value.X,value.Y,value.Z); }
        }

        /// <summary>
        /// Gets or sets the size of this instance's blip.
        /// </summary>
        /// <value>
        /// A float value representing the blip size. Values between 0.0f and 1.0f are considered to be small sizes.
        /// To have enough visibility, the size needs to be bigger than 1.0f.
        /// </value>
        public float Scale {
            // Write-only; no getter is exposed.
            set { N.Do("SET_BLIP_SCALE",b, value);}
        }

        /// <summary>
        /// Gets or sets the blip sprite.
        /// </summary>
        public BlipSprite Sprite {
            get { return (BlipSprite)N.I("GET_BLIP_SPRITE",b); }
            set { N.Do("SET_BLIP_SPRITE",b, (int)value);}
        }

        /// <summary>
        /// Gets the underlying game entity this instance is attached to.
        /// </summary>
        public Entity Entity => World.HandleToObject(typeof(Entity), N.U("GET_BLIP_INFO_ID_ENTITY_INDEX",b)) as Entity;

        /// <summary>
        /// Blips are equal when their handles match, even if they are separate wrapper objects.
        /// </summary>
        public static bool operator ==(Blip left, Blip right)
        {
            if(ReferenceEquals(left, right))
                return true;
            // Reference checks avoid recursing into this operator when comparing with null.
            return !ReferenceEquals(left, null) && !ReferenceEquals(right, null) && left.b == right.b;
        }

        public static bool operator !=(Blip left, Blip right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Is this blip valid?
        /// </summary>
        /// <param name="value"></param>
        public static implicit operator bool(Blip value)
        {
            // Lets code test a blip with if (blip), which fails for null or deleted blips.
            return value != null && value.IsValid();
        }

        /// <summary>
        /// Returns this instance's <see cref="PoolHandle"/>
        /// </summary>
        /// <returns>A int representing this instance. (See <see cref="Handle"/> remarks)</returns>
        public override int GetHashCode()
        {
            // Consistent with Equals, which also compares only handles.
            return (int)b;
        }

        public override bool Equals(object obj)
        {
            var other = obj as Blip;
            return other != null && other.b == b;
        }

        /// <summary>
        /// Always throws, unlike Equals(object).
        /// </summary>
        public bool Equals(IHandleable obj)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: Blip.Equals isn't available yet");
        }

        /// <summary>
        /// Always throws, so comparison must use Equals(object) or ==.
        /// </summary>
        public bool Equals(Blip obj)
        {
            throw new NotImplementedException("RagePluginHook API on the GTA V Port: Blip.Equals isn't available yet");
        }
    }
}
