/*
 * Wraps per-ped behaviour commands. Each public method passes a fixed native name, the handle p
 * and its arguments to N.Do, then returns a Task that T builds from the stored ped and the same
 * name. PlayAnimation returns an AnimationTask instead, and the three Clear methods return
 * nothing. Shorter overloads fill in defaults and forward to the fullest overload, and vehicle
 * overloads without a Vehicle argument use Current. An invoker either targets a ped, whose handle
 * N.H supplies at construction, or carries a bare sequence handle with no ped, which is the form
 * TaskSequence creates.
 */
namespace Rage
{
    /// <summary>
    /// Both fields are readonly, so one invoker always sends its commands to the handle it was
    /// built with.
    /// </summary>
    public sealed class TaskInvoker
    {
        private readonly Ped m_ped;
        private readonly uint m_handle;

        /// <summary>
        /// The handle is taken once here and reused by every later call, rather than being looked
        /// up again from the ped.
        /// </summary>
        internal TaskInvoker(Ped ped)
        { m_ped = ped; m_handle = N.H(ped); }

        /// <summary>
        /// No ped is kept in this form, so Current yields null and every Task returned by T carries
        /// a null ped.
        /// </summary>
        internal TaskInvoker(uint sequenceHandle)
        { m_ped = null; m_handle = sequenceHandle; }

        private uint p { get { return m_handle; } }
        /// <summary>
        /// Every caller invokes this only after its N.Do call and passes the same string it gave
        /// N.Do, so the returned object names the command just sent.
        /// </summary>
        private Task T(string native) { return new Task(m_ped, native); }
        /// <summary>
        /// Prefers the vehicle the ped is in and falls back to the last one it used. The
        /// null-conditional access gives null when there is no ped, and the result is also null
        /// when both properties are null.
        /// </summary>
        private Vehicle Current { get { return m_ped?.CurrentVehicle ?? m_ped?.LastVehicle; } }

        public Task AchieveHeading(float heading, int timeout) { N.Do("TASK_ACHIEVE_HEADING", p, heading, timeout); return T("TASK_ACHIEVE_HEADING"); }
        /// <summary>
        /// Forwards with a timeout of 0.
        /// </summary>
        public Task AchieveHeading(float heading) { return AchieveHeading(heading, 0); }
        /// <summary>
        /// The two trailing false values are fixed, so callers cannot set them.
        /// </summary>
        public Task AimWeaponAt(Vector3 target, int duration) { N.Do("TASK_AIM_GUN_AT_COORD", p, target.X, target.Y, target.Z, duration, false, false); return T("TASK_AIM_GUN_AT_COORD"); }
        public Task AimWeaponAt(Entity target, int duration) { N.Do("TASK_AIM_GUN_AT_ENTITY", p, N.H(target), duration, false); return T("TASK_AIM_GUN_AT_ENTITY"); }
        public Task ChaseWithGroundVehicle(Ped target) { N.Do("TASK_VEHICLE_CHASE", p, N.H(target)); return T("TASK_VEHICLE_CHASE"); }
        public Task ChaseWithHelicopter(Ped target, Vector3 offset) { N.Do("TASK_HELI_CHASE", p, N.H(target), offset.X, offset.Y, offset.Z); return T("TASK_HELI_CHASE"); }
        public void Clear() { N.Do("CLEAR_PED_TASKS", p); }
        public void ClearImmediately() { N.Do("CLEAR_PED_TASKS_IMMEDIATELY", p); }
        public void ClearSecondary() { N.Do("CLEAR_PED_SECONDARY_TASK", p); }
        public Task Cower(int duration) { N.Do("TASK_COWER", p, duration); return T("TASK_COWER"); }
        /// <summary>
        /// The flags enum is cast to int before it is passed.
        /// </summary>
        public Task CruiseWithVehicle(Vehicle vehicle, float speed, VehicleDrivingFlags flags) { N.Do("TASK_VEHICLE_DRIVE_WANDER", p, N.H(vehicle), speed, (int)flags); return T("TASK_VEHICLE_DRIVE_WANDER"); }
        /// <summary>
        /// Vehicle comes from Current, so for a ped on foot this falls back to its last vehicle.
        /// </summary>
        public Task CruiseWithVehicle(float speed, VehicleDrivingFlags flags) { return CruiseWithVehicle(Current, speed, flags); }
        public Task CruiseWithVehicle(float speed) { return CruiseWithVehicle(Current, speed, VehicleDrivingFlags.Normal); }
        public Task DriveToPosition(Vehicle vehicle, Vector3 position, float speed, VehicleDrivingFlags flags, float acceptedDistance) { N.Do("TASK_VEHICLE_DRIVE_TO_COORD_LONGRANGE", p, N.H(vehicle), position.X, position.Y, position.Z, speed, (int)flags, acceptedDistance); return T("TASK_VEHICLE_DRIVE_TO_COORD_LONGRANGE"); }
        public Task DriveToPosition(Vector3 position, float speed, VehicleDrivingFlags flags, float acceptedDistance) { return DriveToPosition(Current, position, speed, flags, acceptedDistance); }
        /// <summary>
        /// Uses an accepted distance of 4.
        /// </summary>
        public Task DriveToPosition(Vector3 position, float speed, VehicleDrivingFlags flags) { return DriveToPosition(Current, position, speed, flags, 4f); }
        /// <summary>
        /// The trailing 0 is a fixed extra argument that no overload exposes.
        /// </summary>
        public Task EnterVehicle(Vehicle vehicle, int timeOut, int seatIndex, float speed, EnterVehicleFlags flags) { N.Do("TASK_ENTER_VEHICLE", p, N.H(vehicle), timeOut, seatIndex, speed, (int)flags, 0); return T("TASK_ENTER_VEHICLE"); }
        public Task EnterVehicle(Vehicle vehicle, int timeOut, int seatIndex) { return EnterVehicle(vehicle, timeOut, seatIndex, 1f, EnterVehicleFlags.None); }
        public Task EnterVehicle(Vehicle vehicle, int timeOut, int seatIndex, EnterVehicleFlags flags) { return EnterVehicle(vehicle, timeOut, seatIndex, 1f, flags); }
        public Task EnterVehicle(Vehicle vehicle, int timeOut, int seatIndex, float speed) { return EnterVehicle(vehicle, timeOut, seatIndex, speed, EnterVehicleFlags.None); }
        /// <summary>
        /// Overloads without timeOut pass -1, and those without speed pass 1.
        /// </summary>
        public Task EnterVehicle(Vehicle vehicle, int seatIndex, EnterVehicleFlags flags) { return EnterVehicle(vehicle, -1, seatIndex, 1f, flags); }
        public Task EnterVehicle(Vehicle vehicle, int seatIndex, float speed) { return EnterVehicle(vehicle, -1, seatIndex, speed, EnterVehicleFlags.None); }
        public Task EnterVehicle(Vehicle vehicle, int seatIndex) { return EnterVehicle(vehicle, -1, seatIndex, 1f, EnterVehicleFlags.None); }
        /// <summary>
        /// A positive timeout selects the timed native. For example, 5000 sends
        /// TASK_COMBAT_PED_TIMED with 5000, while 0 or the -1 default sends TASK_COMBAT_PED with
        /// the fixed values 0 and 16.
        /// </summary>
        public Task FightAgainst(Ped target, int timeout)
        {
            if (timeout > 0) { N.Do("TASK_COMBAT_PED_TIMED", p, N.H(target), timeout, 0); return T("TASK_COMBAT_PED_TIMED"); }
            N.Do("TASK_COMBAT_PED", p, N.H(target), 0, 16); return T("TASK_COMBAT_PED");
        }

        public Task FightAgainst(Ped target) { return FightAgainst(target, -1); }
        /// <summary>
        /// Same rule as FightAgainst: only a timeout above zero picks the timed native, and radius
        /// is passed unchanged to both.
        /// </summary>
        public Task FightAgainstClosestHatedTarget(float radius, int timeout)
        {
            if (timeout > 0) { N.Do("TASK_COMBAT_HATED_TARGETS_AROUND_PED_TIMED", p, radius, timeout, 0); return T("TASK_COMBAT_HATED_TARGETS_AROUND_PED_TIMED"); }
            N.Do("TASK_COMBAT_HATED_TARGETS_AROUND_PED", p, radius, 0); return T("TASK_COMBAT_HATED_TARGETS_AROUND_PED");
        }

        public Task FightAgainstClosestHatedTarget(float radius) { return FightAgainstClosestHatedTarget(radius, -1); }
        /// <summary>
        /// The firing pattern is cast to uint, unlike the driving and vehicle flags, which are cast
        /// to int.
        /// </summary>
        public Task FireWeaponAt(Vector3 target, int duration, FiringPattern firingPattern) { N.Do("TASK_SHOOT_AT_COORD", p, target.X, target.Y, target.Z, duration, (uint)firingPattern); return T("TASK_SHOOT_AT_COORD"); }
        public Task FireWeaponAt(Entity target, int duration, FiringPattern firingPattern) { N.Do("TASK_SHOOT_AT_ENTITY", p, N.H(target), duration, (uint)firingPattern); return T("TASK_SHOOT_AT_ENTITY"); }
        public Task Flee(Vector3 target, float distance, int duration) { N.Do("TASK_SMART_FLEE_COORD", p, target.X, target.Y, target.Z, distance, duration, false, false); return T("TASK_SMART_FLEE_COORD"); }
        public Task Flee(Ped target, float distance, int duration) { N.Do("TASK_SMART_FLEE_PED", p, N.H(target), distance, duration, false, false); return T("TASK_SMART_FLEE_PED"); }
        /// <summary>
        /// The native argument order differs from the parameter order. Speed and timeout come
        /// before distanceThreshold, then a fixed 0, and targetHeading comes last.
        /// </summary>
        public Task FollowNavigationMeshToPosition(Vector3 targetPosition, float targetHeading, float speed, float distanceThreshold, int timeout) { N.Do("TASK_FOLLOW_NAV_MESH_TO_COORD", p, targetPosition.X, targetPosition.Y, targetPosition.Z, speed, timeout, distanceThreshold, 0, targetHeading); return T("TASK_FOLLOW_NAV_MESH_TO_COORD"); }
        /// <summary>
        /// The shorter overloads default distanceThreshold to 0.25 and timeout to -1.
        /// </summary>
        public Task FollowNavigationMeshToPosition(Vector3 targetPosition, float targetHeading, float speed, int timeout) { return FollowNavigationMeshToPosition(targetPosition, targetHeading, speed, 0.25f, timeout); }
        public Task FollowNavigationMeshToPosition(Vector3 targetPosition, float targetHeading, float speed) { return FollowNavigationMeshToPosition(targetPosition, targetHeading, speed, 0.25f, -1); }
        public Task FollowNavigationMeshToPosition(Vector3 targetPosition, float targetHeading, float speed, float distanceThreshold) { return FollowNavigationMeshToPosition(targetPosition, targetHeading, speed, distanceThreshold, -1); }
        /// <summary>
        /// The route is flushed and rebuilt before the follow call, so each call replaces any
        /// earlier points. A null array is treated as empty, so the flush and the follow still run
        /// with no points added.
        /// </summary>
        public Task FollowPointRoute(Vector3[] points, float speed)
        { N.Do("TASK_FLUSH_ROUTE"); foreach (Vector3 v in points ?? new Vector3[0]) N.Do("TASK_EXTEND_ROUTE", v.X, v.Y, v.Z); N.Do("TASK_FOLLOW_POINT_ROUTE", p, speed, 0); return T("TASK_FOLLOW_POINT_ROUTE"); }
        /// <summary>
        /// Movement values 1, -1, 1 and true are fixed, so only target and offset vary.
        /// </summary>
        public Task FollowToOffsetFromEntity(Entity target, Vector3 offset) { N.Do("TASK_FOLLOW_TO_OFFSET_OF_ENTITY", p, N.H(target), offset.X, offset.Y, offset.Z, 1f, -1, 1f, true); return T("TASK_FOLLOW_TO_OFFSET_OF_ENTITY"); }
        /// <summary>
        /// Arguments go out as speed, timeout, targetHeading and distanceToSlideAt, which is not
        /// the parameter order.
        /// </summary>
        public Task GoStraightToPosition(Vector3 targetPosition, float speed, float targetHeading, float distanceToSlideAt, int timeout) { N.Do("TASK_GO_STRAIGHT_TO_COORD", p, targetPosition.X, targetPosition.Y, targetPosition.Z, speed, timeout, targetHeading, distanceToSlideAt); return T("TASK_GO_STRAIGHT_TO_COORD"); }
        public Task GoToOffsetFromEntity(Entity entity, int timeOut, float positionOffset, float angularOffset, float speed) { N.Do("TASK_GOTO_ENTITY_OFFSET", p, N.H(entity), timeOut, positionOffset, angularOffset, speed, 0); return T("TASK_GOTO_ENTITY_OFFSET"); }
        /// <summary>
        /// Forwards with timeOut -1.
        /// </summary>
        public Task GoToOffsetFromEntity(Entity entity, float positionOffset, float angleOffset, float speed) { return GoToOffsetFromEntity(entity, -1, positionOffset, angleOffset, speed); }
        /// <summary>
        /// The constants 4.0, true, 0 and false follow distanceThreshold. The entity-based variants
        /// below drop the 0.
        /// </summary>
        public Task GoToWhileAiming(Vector3 position, Vector3 positionToAimAt, float distanceThreshold, float speed, bool fireWeapon, FiringPattern firingPattern) { N.Do("TASK_GO_TO_COORD_WHILE_AIMING_AT_COORD", p, position.X, position.Y, position.Z, positionToAimAt.X, positionToAimAt.Y, positionToAimAt.Z, speed, fireWeapon, distanceThreshold, 4.0f, true, 0, false, (uint)firingPattern); return T("TASK_GO_TO_COORD_WHILE_AIMING_AT_COORD"); }
        public Task GoToWhileAiming(Vector3 position, Entity entityToAimAt, float distanceThreshold, float speed, bool fireWeapon, FiringPattern firingPattern) { N.Do("TASK_GO_TO_COORD_WHILE_AIMING_AT_ENTITY", p, position.X, position.Y, position.Z, N.H(entityToAimAt), speed, fireWeapon, distanceThreshold, 4.0f, true, 0, false, (uint)firingPattern); return T("TASK_GO_TO_COORD_WHILE_AIMING_AT_ENTITY"); }
        public Task GoToWhileAiming(Entity entity, Vector3 positionToAimAt, float distanceThreshold, float speed, bool fireWeapon, FiringPattern firingPattern) { N.Do("TASK_GO_TO_ENTITY_WHILE_AIMING_AT_COORD", p, N.H(entity), positionToAimAt.X, positionToAimAt.Y, positionToAimAt.Z, speed, fireWeapon, distanceThreshold, 4.0f, true, false, (uint)firingPattern); return T("TASK_GO_TO_ENTITY_WHILE_AIMING_AT_COORD"); }
        /// <summary>
        /// Both ends are entities, so only the two handles are passed and no coordinates.
        /// </summary>
        public Task GoToWhileAiming(Entity entity, Entity entityToAimAt, float distanceThreshold, float speed, bool fireWeapon, FiringPattern firingPattern) { N.Do("TASK_GO_TO_ENTITY_WHILE_AIMING_AT_ENTITY", p, N.H(entity), N.H(entityToAimAt), speed, fireWeapon, distanceThreshold, 4.0f, true, false, (uint)firingPattern); return T("TASK_GO_TO_ENTITY_WHILE_AIMING_AT_ENTITY"); }
        public Task GoToWhileAiming(Entity entity, float distanceThreshold, float aimingStartDistance) { N.Do("TASK_GOTO_ENTITY_AIMING", p, N.H(entity), distanceThreshold, aimingStartDistance); return T("TASK_GOTO_ENTITY_AIMING"); }
        public Task LeaveVehicle(Vehicle vehicle, LeaveVehicleFlags flags) { N.Do("TASK_LEAVE_VEHICLE", p, N.H(vehicle), (int)flags); return T("TASK_LEAVE_VEHICLE"); }
        public Task LeaveVehicle(LeaveVehicleFlags flags) { return LeaveVehicle(Current, flags); }
        /// <summary>
        /// The values 0, 20 and false are fixed after heading.
        /// </summary>
        public Task ParkVehicle(Vehicle vehicle, Vector3 position, float heading) { N.Do("TASK_VEHICLE_PARK", p, N.H(vehicle), position.X, position.Y, position.Z, heading, 0, 20f, false); return T("TASK_VEHICLE_PARK"); }
        public Task ParkVehicle(Vector3 position, float heading) { return ParkVehicle(Current, position, heading); }
        public Task Pause(int duration) { N.Do("TASK_PAUSE", p, duration); return T("TASK_PAUSE"); }
        public Task PerformDrivingManeuver(Vehicle vehicle, VehicleManeuver maneuver, int timeout) { N.Do("TASK_VEHICLE_TEMP_ACTION", p, N.H(vehicle), (int)maneuver, timeout); return T("TASK_VEHICLE_TEMP_ACTION"); }
        public Task PerformDrivingManeuver(Vehicle vehicle, VehicleManeuver maneuver) { return PerformDrivingManeuver(vehicle, maneuver, -1); }
        public Task PerformDrivingManeuver(VehicleManeuver maneuver) { return PerformDrivingManeuver(Current, maneuver, -1); }
        /// <summary>
        /// LoadAndWait is called on the dictionary before N.Do, and its Name is sent rather than
        /// the object. Arguments go out as blend-in, blend-out, timeout, flags and start position,
        /// followed by three fixed false values.
        /// </summary>
        public AnimationTask PlayAnimation(AnimationDictionary animationDictionary, string animationName, int timeout, float blendInSpeed, float blendOutSpeed, float startPosition, AnimationFlags flags) { animationDictionary.LoadAndWait(); N.Do("TASK_PLAY_ANIM", p, animationDictionary.Name, animationName, blendInSpeed, blendOutSpeed, timeout, (int)flags, startPosition, false, false, false); return new AnimationTask(m_ped, animationDictionary, animationName); }
        /// <summary>
        /// Blend-out is the negated blend-in. For example, 8 gives a blend-out of -8, with timeout
        /// -1 and start position 0.
        /// </summary>
        public AnimationTask PlayAnimation(AnimationDictionary animationDictionary, string animationName, float blendInSpeed, AnimationFlags flags) { return PlayAnimation(animationDictionary, animationName, -1, blendInSpeed, -blendInSpeed, 0f, flags); }
        /// <summary>
        /// The look-at target is converted with N.H, followed by the fixed values -1 and false.
        /// </summary>
        public Task PutHandsUp(int duration, Ped lookAtTarget) { N.Do("TASK_HANDS_UP", p, duration, N.H(lookAtTarget), -1, false); return T("TASK_HANDS_UP"); }
        public Task ReactAndFlee(Ped target) { N.Do("TASK_REACT_AND_FLEE_PED", p, N.H(target)); return T("TASK_REACT_AND_FLEE_PED"); }
        public Task ShuffleToAdjacentSeat(Vehicle vehicle) { N.Do("TASK_SHUFFLE_TO_NEXT_VEHICLE_SEAT", p, N.H(vehicle), 0); return T("TASK_SHUFFLE_TO_NEXT_VEHICLE_SEAT"); }
        public Task ShuffleToAdjacentSeat() { return ShuffleToAdjacentSeat(Current); }
        public Task StandStill(int duration) { N.Do("TASK_STAND_STILL", p, duration); return T("TASK_STAND_STILL"); }
        public Task TakeCoverFrom(Vector3 position, int duration, bool shootAtTarget) { N.Do("TASK_SEEK_COVER_FROM_POS", p, position.X, position.Y, position.Z, duration, shootAtTarget); return T("TASK_SEEK_COVER_FROM_POS"); }
        public Task TakeCoverFrom(Vector3 position, int duration) { return TakeCoverFrom(position, duration, false); }
        public Task TakeCoverFrom(Ped ped, int duration, bool shootAtTarget) { N.Do("TASK_SEEK_COVER_FROM_PED", p, N.H(ped), duration, shootAtTarget); return T("TASK_SEEK_COVER_FROM_PED"); }
        public Task TakeCoverFrom(Ped ped, int duration) { return TakeCoverFrom(ped, duration, false); }
        /// <summary>
        /// The wander values 10 and 10 are fixed and cannot be changed by callers.
        /// </summary>
        public Task Wander() { N.Do("TASK_WANDER_STANDARD", p, 10f, 10); return T("TASK_WANDER_STANDARD"); }
    }
}
