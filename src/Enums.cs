/*
 * Declares the fixed value sets that code passes to the game's native functions or reads back from
 * them, plus a few host-side sets for Windows edition and version and for console command
 * parameters. Most members carry explicit numbers, so the value that reaches the game comes from
 * the number and not from the member's position. The [Flags] enums are bit masks meant to be
 * combined with bitwise OR. The two uint enums and the ushort enum hold hash or tag values too
 * wide for the matching signed type. A few enums are sent to the game by member name instead, so
 * renaming those members changes what the game receives.
 */
using System;

namespace Rage
{
    /// <summary>
    /// Blip sprite ids, as taken by SET_BLIP_SPRITE and returned by GET_BLIP_SPRITE.
    /// </summary>
    public enum BlipSprite
    {
        /// <summary>
        /// No member is 0, so default(BlipSprite) and any unset field are an unnamed value. The ids
        /// run 1 to 26 and then jump (40, 52, 56 and on), so a new sprite needs its own explicit
        /// number and cannot be placed by order.
        /// </summary>
        Standard = 1,
        BigBlip = 2,
        PoliceOfficer = 3,
        PoliceArea = 4,
        Square = 5,
        Player = 6,
        North = 7,
        Waypoint = 8,
        BigCircle = 9,
        BigCircleOutline = 10,
        ArrowUpOutlined = 11,
        ArrowDownOutlined = 12,
        ArrowUp = 13,
        ArrowDown = 14,
        PoliceHelicopterAnimated = 15,
        Jet = 16,
        /// <summary>
        /// Number1 to Number10 run 17 to 26, so NumberN is N + 16: Number5 is 21 and Number10 is
        /// 26. A number computed this way has a name only for N from 1 to 10.
        /// </summary>
        Number1 = 17,
        Number2 = 18,
        Number3 = 19,
        Number4 = 20,
        Number5 = 21,
        Number6 = 22,
        Number7 = 23,
        Number8 = 24,
        Number9 = 25,
        Number10 = 26,
        Safehouse = 40,
        Store = 52,
        PoliceCar = 56,
        PoliceStation = 60,
        Hospital = 61,
        Helicopter = 64,
        Barber = 71,
        LosSantosCustoms = 72,
        Clothes = 73,
        TattooParlor = 75,
        Airport = 90,
        Bar = 93,
        CarWash = 100,
        DollarSign = 108,
        Golf = 109,
        AmmuNation = 110,
        StripClub = 121,
        Tennis = 122,
        PersonalVehicleCar = 225,
        PersonalVehicleBike = 226,
        Friend = 280,
        Garage = 357,
        GasStation = 361,
        Boat = 410,
        Plane = 423,
    }

    /// <summary>
    /// Controller buttons. Each member is one bit (the XInput button bits), so buttons combine
    /// with bitwise OR.
    /// </summary>
    [Flags]
    public enum ControllerButtons
    {
        /// <summary>
        /// None is the empty mask, and each button is tested with (buttons &amp;
        /// ControllerButtons.A) != 0. For example, A | B is 0x3000 and DPadUp | Start is 0x0011. No
        /// member has 0x0400 or 0x0800, so the four face buttons fill the top four bits of the
        /// 16-bit mask.
        /// </summary>
        None = 0,
        DPadUp = 0x0001,
        DPadDown = 0x0002,
        DPadLeft = 0x0004,
        DPadRight = 0x0008,
        Start = 0x0010,
        Back = 0x0020,
        LeftThumb = 0x0040,
        RightThumb = 0x0080,
        LeftShoulder = 0x0100,
        RightShoulder = 0x0200,
        A = 0x1000,
        B = 0x2000,
        X = 0x4000,
        Y = 0x8000,
    }

    /// <summary>
    /// Task enter vehicle flags, the bits taken by TASK_ENTER_VEHICLE.
    /// </summary>
    [Flags]
    public enum EnterVehicleFlags
    {
        /// <summary>
        /// Each member is a single bit: ResumeIfInterrupted is bit 0, WarpToEntryPoint bit 1,
        /// JackAnyone bit 3, WarpIn bit 4 and DontCloseDoor bit 8. Bit 2 has no member. WarpIn |
        /// JackAnyone passes 16 + 8 = 24, and None passes 0.
        /// </summary>
        None = 0,
        ResumeIfInterrupted = 1,
        WarpToEntryPoint = 2,
        JackAnyone = 8,
        /// <summary>Puts the ped straight into the seat.</summary>
        WarpIn = 16,
        DontCloseDoor = 256,
        /// <summary>
        /// WarpIfDoorIsBlocked (bit 9) and DontDefaultWarpIfDoorBlocked (bit 16) are separate bits.
        /// The enum does no validation, so a mask can carry both at once.
        /// </summary>
        WarpIfDoorIsBlocked = 512,
        DontDefaultWarpIfDoorBlocked = 65536,
        /// <summary>
        /// Left and right entry are the independent bits 17 and 18. Nothing here rejects a mask
        /// with both, which would be 131072 + 262144 = 393216.
        /// </summary>
        UseLeftEntry = 131072,
        UseRightEntry = 262144,
        JustPullPedOut = 524288,
        BlockSeatShuffling = 1048576,
    }

    /// <summary>
    /// Firing pattern hashes (the hash of the game's FIRING_PATTERN_ name), as taken by the
    /// shooting and aiming tasks.
    /// </summary>
    public enum FiringPattern : uint
    {
        /// <summary>
        /// The underlying type is uint because these hashes use all 32 bits; FullAutomatic,
        /// 0xC6EE6B4C, is above int.MaxValue. Casting such a member to int gives a negative number
        /// with the same bits. The enum is not [Flags], so ORing two patterns gives a value that no
        /// member names.
        /// </summary>
        FullAutomatic = 0xC6EE6B4Cu,
        BurstFire = 0xD6FF6D61u,
        BurstFireInCover = 0x026321F1u,
        BurstFireDriveBy = 0xD31265F2u,
        FromGround = 0x2264E5D6u,
        DelayFireByOneSecond = 0x7A845691u,
        SingleShot = 0x5D60E4E0u,
        BurstFirePistol = 0xA018DB8Au,
        BurstFireSmg = 0xD10DADEEu,
        BurstFireRifle = 0x9C74B406u,
        BurstFireMachineGun = 0xB573C5B4u,
        BurstFirePumpShotgun = 0x00BAC39Bu,
        BurstFireHelicopter = 0x914E786Fu,
        BurstFireMicro = 0x42EF03FDu,
        ShortBursts = 0x1A92D7DFu,
        SlowFireTank = 0xE2CA3A71u,
    }

    /// <summary>
    /// Control ids, as taken by IS_CONTROL_PRESSED, DISABLE_CONTROL_ACTION and the other
    /// control natives.
    /// </summary>
    public enum GameControl
    {
        /// <summary>
        /// Every id is written out explicitly and the values run without gaps from 0 to 360.
        /// Because NextCamera is 0, default(GameControl) and an uninitialised field mean
        /// NextCamera, not "no control".
        /// </summary>
        NextCamera = 0,
        LookLeftRight = 1,
        LookUpDown = 2,
        LookUpOnly = 3,
        LookDownOnly = 4,
        LookLeftOnly = 5,
        LookRightOnly = 6,
        CinematicSlowMo = 7,
        ScriptedFlyUpDown = 8,
        ScriptedFlyLeftRight = 9,
        ScriptedFlyZUp = 10,
        ScriptedFlyZDown = 11,
        WeaponWheelUpDown = 12,
        WeaponWheelLeftRight = 13,
        WeaponWheelNext = 14,
        WeaponWheelPrev = 15,
        SelectNextWeapon = 16,
        SelectPrevWeapon = 17,
        SkipCutscene = 18,
        CharacterWheel = 19,
        MultiplayerInfo = 20,
        Sprint = 21,
        Jump = 22,
        Enter = 23,
        Attack = 24,
        Aim = 25,
        LookBehind = 26,
        Phone = 27,
        SpecialAbility = 28,
        SpecialAbilitySecondary = 29,
        MoveLeftRight = 30,
        MoveUpDown = 31,
        MoveUpOnly = 32,
        MoveDownOnly = 33,
        MoveLeftOnly = 34,
        MoveRightOnly = 35,
        Duck = 36,
        SelectWeapon = 37,
        Pickup = 38,
        SniperZoom = 39,
        SniperZoomInOnly = 40,
        SniperZoomOutOnly = 41,
        SniperZoomInSecondary = 42,
        SniperZoomOutSecondary = 43,
        Cover = 44,
        Reload = 45,
        Talk = 46,
        Detonate = 47,
        HudSpecial = 48,
        Arrest = 49,
        AccurateAim = 50,
        Context = 51,
        ContextSecondary = 52,
        WeaponSpecial = 53,
        WeaponSpecialTwo = 54,
        Dive = 55,
        DropWeapon = 56,
        DropAmmo = 57,
        ThrowGrenade = 58,
        VehicleMoveLeftRight = 59,
        VehicleMoveUpDown = 60,
        VehicleMoveUpOnly = 61,
        VehicleMoveDownOnly = 62,
        VehicleMoveLeftOnly = 63,
        VehicleMoveRightOnly = 64,
        VehicleSpecial = 65,
        VehicleGunLeftRight = 66,
        VehicleGunUpDown = 67,
        VehicleAim = 68,
        VehicleAttack = 69,
        VehicleAttack2 = 70,
        VehicleAccelerate = 71,
        VehicleBrake = 72,
        VehicleDuck = 73,
        VehicleHeadlight = 74,
        VehicleExit = 75,
        VehicleHandbrake = 76,
        VehicleHotwireLeft = 77,
        VehicleHotwireRight = 78,
        VehicleLookBehind = 79,
        VehicleCinCam = 80,
        VehicleNextRadio = 81,
        VehiclePrevRadio = 82,
        VehicleNextRadioTrack = 83,
        VehiclePrevRadioTrack = 84,
        VehicleRadioWheel = 85,
        VehicleHorn = 86,
        VehicleFlyThrottleUp = 87,
        VehicleFlyThrottleDown = 88,
        VehicleFlyYawLeft = 89,
        VehicleFlyYawRight = 90,
        VehiclePassengerAim = 91,
        VehiclePassengerAttack = 92,
        VehicleSpecialAbilityFranklin = 93,
        VehicleStuntUpDown = 94,
        VehicleCinematicUpDown = 95,
        VehicleCinematicUpOnly = 96,
        VehicleCinematicDownOnly = 97,
        VehicleCinematicLeftRight = 98,
        VehicleSelectNextWeapon = 99,
        VehicleSelectPrevWeapon = 100,
        VehicleRoof = 101,
        VehicleJump = 102,
        VehicleGrapplingHook = 103,
        VehicleShuffle = 104,
        VehicleDropProjectile = 105,
        VehicleMouseControlOverride = 106,
        VehicleFlyRollLeftRight = 107,
        VehicleFlyRollLeftOnly = 108,
        VehicleFlyRollRightOnly = 109,
        VehicleFlyPitchUpDown = 110,
        VehicleFlyPitchUpOnly = 111,
        VehicleFlyPitchDownOnly = 112,
        VehicleFlyUndercarriage = 113,
        VehicleFlyAttack = 114,
        VehicleFlySelectNextWeapon = 115,
        VehicleFlySelectPrevWeapon = 116,
        VehicleFlySelectTargetLeft = 117,
        VehicleFlySelectTargetRight = 118,
        VehicleFlyVerticalFlightMode = 119,
        VehicleFlyDuck = 120,
        VehicleFlyAttackCamera = 121,
        VehicleFlyMouseControlOverride = 122,
        VehicleSubTurnLeftRight = 123,
        VehicleSubTurnLeftOnly = 124,
        VehicleSubTurnRightOnly = 125,
        VehicleSubPitchUpDown = 126,
        VehicleSubPitchUpOnly = 127,
        VehicleSubPitchDownOnly = 128,
        VehicleSubThrottleUp = 129,
        VehicleSubThrottleDown = 130,
        VehicleSubAscend = 131,
        VehicleSubDescend = 132,
        VehicleSubTurnHardLeft = 133,
        VehicleSubTurnHardRight = 134,
        VehicleSubMouseControlOverride = 135,
        VehiclePushbikePedal = 136,
        VehiclePushbikeSprint = 137,
        VehiclePushbikeFrontBrake = 138,
        VehiclePushbikeRearBrake = 139,
        MeleeAttackLight = 140,
        MeleeAttackHeavy = 141,
        MeleeAttackAlternate = 142,
        MeleeBlock = 143,
        ParachuteDeploy = 144,
        ParachuteDetach = 145,
        ParachuteTurnLeftRight = 146,
        ParachuteTurnLeftOnly = 147,
        ParachuteTurnRightOnly = 148,
        ParachutePitchUpDown = 149,
        ParachutePitchUpOnly = 150,
        ParachutePitchDownOnly = 151,
        ParachuteBrakeLeft = 152,
        ParachuteBrakeRight = 153,
        ParachuteSmoke = 154,
        ParachutePrecisionLanding = 155,
        Map = 156,
        SelectWeaponUnarmed = 157,
        SelectWeaponMelee = 158,
        SelectWeaponHandgun = 159,
        SelectWeaponShotgun = 160,
        SelectWeaponSmg = 161,
        SelectWeaponAutoRifle = 162,
        SelectWeaponSniper = 163,
        SelectWeaponHeavy = 164,
        SelectWeaponSpecial = 165,
        SelectCharacterMichael = 166,
        SelectCharacterFranklin = 167,
        SelectCharacterTrevor = 168,
        SelectCharacterMultiplayer = 169,
        SaveReplayClip = 170,
        SpecialAbilityPC = 171,
        CellphoneUp = 172,
        CellphoneDown = 173,
        CellphoneLeft = 174,
        CellphoneRight = 175,
        CellphoneSelect = 176,
        CellphoneCancel = 177,
        CellphoneOption = 178,
        CellphoneExtraOption = 179,
        CellphoneScrollForward = 180,
        CellphoneScrollBackward = 181,
        CellphoneCameraFocusLock = 182,
        CellphoneCameraGrid = 183,
        CellphoneCameraSelfie = 184,
        CellphoneCameraDOF = 185,
        CellphoneCameraExpression = 186,
        FrontendDown = 187,
        FrontendUp = 188,
        FrontendLeft = 189,
        FrontendRight = 190,
        FrontendRDown = 191,
        FrontendRUp = 192,
        FrontendRLeft = 193,
        FrontendRRight = 194,
        FrontendAxisX = 195,
        FrontendAxisY = 196,
        FrontendRightAxisX = 197,
        FrontendRightAxisY = 198,
        FrontendPause = 199,
        FrontendPauseAlternate = 200,
        FrontendAccept = 201,
        FrontendCancel = 202,
        FrontendX = 203,
        FrontendY = 204,
        FrontendLB = 205,
        FrontendRB = 206,
        FrontendLT = 207,
        FrontendRT = 208,
        FrontendLS = 209,
        FrontendRS = 210,
        FrontendLeaderboard = 211,
        FrontendSocialClub = 212,
        FrontendSocialClubSecondary = 213,
        FrontendDelete = 214,
        FrontendEndScreenAccept = 215,
        FrontendEndScreenExpand = 216,
        FrontendSelect = 217,
        ScriptLeftAxisX = 218,
        ScriptLeftAxisY = 219,
        ScriptRightAxisX = 220,
        ScriptRightAxisY = 221,
        ScriptRUp = 222,
        ScriptRDown = 223,
        ScriptRLeft = 224,
        ScriptRRight = 225,
        ScriptLB = 226,
        ScriptRB = 227,
        ScriptLT = 228,
        ScriptRT = 229,
        ScriptLS = 230,
        ScriptRS = 231,
        ScriptPadUp = 232,
        ScriptPadDown = 233,
        ScriptPadLeft = 234,
        ScriptPadRight = 235,
        ScriptSelect = 236,
        CursorAccept = 237,
        CursorCancel = 238,
        CursorX = 239,
        CursorY = 240,
        CursorScrollUp = 241,
        CursorScrollDown = 242,
        EnterCheatCode = 243,
        InteractionMenu = 244,
        MPTextChatAll = 245,
        MPTextChatTeam = 246,
        MPTextChatFriends = 247,
        MPTextChatCrew = 248,
        PushToTalk = 249,
        CreatorLS = 250,
        CreatorRS = 251,
        CreatorLT = 252,
        CreatorRT = 253,
        CreatorMenuToggle = 254,
        CreatorAccept = 255,
        CreatorDelete = 256,
        Attack2 = 257,
        RappelJump = 258,
        RappelLongJump = 259,
        RappelSmashWindow = 260,
        PrevWeapon = 261,
        NextWeapon = 262,
        MeleeAttack1 = 263,
        MeleeAttack2 = 264,
        Whistle = 265,
        MoveLeft = 266,
        MoveRight = 267,
        MoveUp = 268,
        MoveDown = 269,
        LookLeft = 270,
        LookRight = 271,
        LookUp = 272,
        LookDown = 273,
        SniperZoomIn = 274,
        SniperZoomOut = 275,
        SniperZoomInAlternate = 276,
        SniperZoomOutAlternate = 277,
        VehicleMoveLeft = 278,
        VehicleMoveRight = 279,
        VehicleMoveUp = 280,
        VehicleMoveDown = 281,
        VehicleGunLeft = 282,
        VehicleGunRight = 283,
        VehicleGunUp = 284,
        VehicleGunDown = 285,
        VehicleLookLeft = 286,
        VehicleLookRight = 287,
        ReplayStartStopRecording = 288,
        ReplayStartStopRecordingSecondary = 289,
        ScaledLookLeftRight = 290,
        ScaledLookUpDown = 291,
        ScaledLookUpOnly = 292,
        ScaledLookDownOnly = 293,
        ScaledLookLeftOnly = 294,
        ScaledLookRightOnly = 295,
        ReplayMarkerDelete = 296,
        ReplayClipDelete = 297,
        ReplayPause = 298,
        ReplayRewind = 299,
        ReplayFastForward = 300,
        ReplayNewMarker = 301,
        ReplayRecord = 302,
        ReplayScreenshot = 303,
        ReplayHideHud = 304,
        ReplayStartPoint = 305,
        ReplayEndPoint = 306,
        ReplayAdvance = 307,
        ReplayBack = 308,
        ReplayTools = 309,
        ReplayRestart = 310,
        ReplayShowHotkey = 311,
        ReplayCycleMarkerLeft = 312,
        ReplayCycleMarkerRight = 313,
        ReplayFovIncrease = 314,
        ReplayFovDecrease = 315,
        ReplayCameraUp = 316,
        ReplayCameraDown = 317,
        ReplaySave = 318,
        ReplayToggleTime = 319,
        ReplayToggleTips = 320,
        ReplayPreview = 321,
        ReplayToggleTimeline = 322,
        ReplayTimelinePickupClip = 323,
        ReplayTimelineDuplicateClip = 324,
        ReplayTimelinePlaceClip = 325,
        ReplayCtrl = 326,
        ReplayTimelineSave = 327,
        ReplayPreviewAudio = 328,
        VehicleDriveLook = 329,
        VehicleDriveLook2 = 330,
        VehicleFlyAttack2 = 331,
        RadioWheelUpDown = 332,
        RadioWheelLeftRight = 333,
        VehicleSlowMoUpDown = 334,
        VehicleSlowMoUpOnly = 335,
        VehicleSlowMoDownOnly = 336,
        VehicleHydraulicsControlToggle = 337,
        VehicleHydraulicsControlLeft = 338,
        VehicleHydraulicsControlRight = 339,
        VehicleHydraulicsControlUp = 340,
        VehicleHydraulicsControlDown = 341,
        VehicleHydraulicsControlUpDown = 342,
        VehicleHydraulicsControlLeftRight = 343,
        SwitchVisor = 344,
        VehicleMeleeHold = 345,
        VehicleMeleeLeft = 346,
        VehicleMeleeRight = 347,
        MapPointOfInterest = 348,
        ReplaySnapmaticPhoto = 349,
        VehicleCarJump = 350,
        VehicleRocketBoost = 351,
        VehicleFlyBoost = 352,
        VehicleParachute = 353,
        VehicleBikeWings = 354,
        VehicleFlyBombBay = 355,
        VehicleFlyCounter = 356,
        VehicleTransform = 357,
        QuadLocoReverse = 358,
        RespawnFaster = 359,
        /// <summary>
        /// HudMarkerSelect is the highest id, 360, so a new control needs its own explicit number.
        /// Reusing a number would give two names for one value, and Enum.GetName would then return
        /// only one of them.
        /// </summary>
        HudMarkerSelect = 360,
    }

    /// <summary>
    /// Selects which entities World.GetEntities returns. Each member is one bit.
    /// </summary>
    [Flags]
    public enum GetEntitiesFlags
    {
        /// <summary>
        /// Bits 0 to 10 are the Consider members and bits 11 to 15 the Exclude members. There is no
        /// zero member, so an empty mask prints as 0. For example, ConsiderCars | ConsiderBikes |
        /// ExcludeEmptyVehicles is 4 + 8 + 4096 = 4108.
        /// </summary>
        ConsiderHumanPeds = 1 << 0,
        ConsiderAnimals = 1 << 1,
        ConsiderCars = 1 << 2,
        ConsiderBikes = 1 << 3,
        ConsiderBicycles = 1 << 4,
        ConsiderQuadBikes = 1 << 5,
        ConsiderBoats = 1 << 6,
        ConsiderPlanes = 1 << 7,
        ConsiderHelicopters = 1 << 8,
        ConsiderTrains = 1 << 9,
        ConsiderProps = 1 << 10,
        ExcludePoliceOfficers = 1 << 11,
        /// <summary>
        /// ExcludeEmptyVehicles and ExcludeVehiclesWithOccupants are the separate bits 12 and 13.
        /// The type accepts both at once, giving 4096 + 8192 = 12288.
        /// </summary>
        ExcludeEmptyVehicles = 1 << 12,
        ExcludeVehiclesWithOccupants = 1 << 13,
        ExcludePlayerVehicle = 1 << 14,
        ExcludeNonPlayerVehicles = 1 << 15,
    }

    /// <summary>
    /// Group formations, as taken by SET_GROUP_FORMATION.
    /// </summary>
    public enum GroupFormationType
    {
        /// <summary>
        /// Default is 0, so it is also what an unset GroupFormationType holds.
        /// </summary>
        Default = 0,
        CircleAroundLeader = 1,
        AlternativeCircleAroundLeader = 2,
        Line = 3,
    }

    /// <summary>
    /// Helmet types, as taken by GIVE_PED_HELMET.
    /// </summary>
    [Flags]
    public enum HelmetTypes
    {
        /// <summary>
        /// The members are bits 12, 14 and 15, and there is no zero member, so an empty value
        /// prints as 0. RegularMotorcycleHelmet | FiremanHelmet is 0x1000 + 0x4000 = 0x5000. Bit 13
        /// (0x2000) has no name.
        /// </summary>
        RegularMotorcycleHelmet = 0x1000,
        FiremanHelmet = 0x4000,
        PilotHeadset = 0x8000,
    }

    /// <summary>
    /// Exit flags, the bits taken by TASK_LEAVE_VEHICLE.
    /// </summary>
    [Flags]
    public enum LeaveVehicleFlags
    {
        /// <summary>
        /// The members are bits 4, 6, 8 and 12, so WarpOut | LeaveDoorOpen is 16 + 256 = 272.
        /// WarpOut has the same value, 16, as EnterVehicleFlags.WarpIn, but the two are different
        /// enum types. Neither can be passed where the other is expected without a cast.
        /// </summary>
        None = 0,
        WarpOut = 16,
        DontWaitForVehicleToStop = 64,
        LeaveDoorOpen = 256,
        JumpOut = 4096,
    }

    /// <summary>
    /// License plate text styles, as taken by SET_VEHICLE_NUMBER_PLATE_TEXT_INDEX.
    /// </summary>
    public enum LicensePlateStyle
    {
        /// <summary>
        /// The three BlueOnWhite members are the distinct indices 0, 3 and 4 with the same colour
        /// wording, so only their numbers tell them apart. BlueOnWhite1 is 0 and is therefore also
        /// the default.
        /// </summary>
        BlueOnWhite1 = 0,
        YellowOnBlack = 1,
        YellowOnBlue = 2,
        BlueOnWhite2 = 3,
        BlueOnWhite3 = 4,
        NorthYankton = 5,
    }

    /// <summary>
    /// Which plates a vehicle has, as returned by GET_VEHICLE_PLATE_TYPE.
    /// </summary>
    public enum LicensePlateType
    {
        /// <summary>
        /// None is 3, not 0, so default(LicensePlateType) is FrontAndRearPlates. Code that means
        /// "no plates" must set None explicitly instead of relying on a zeroed value.
        /// </summary>
        FrontAndRearPlates = 0,
        FrontPlate = 1,
        RearPlate = 2,
        None = 3,
    }

    /// <summary>
    /// Ped bone tags, as taken by GET_PED_BONE_INDEX and GET_PED_BONE_COORDS and returned by
    /// GET_PED_LAST_DAMAGE_BONE.
    /// </summary>
    public enum PedBoneId : ushort
    {
        /// <summary>
        /// The underlying type is ushort because the tags use all 16 bits; SpineRoot, 0xE0FD, is
        /// above short.MaxValue. Root is 0 and is therefore also the default.
        /// </summary>
        Root = 0x0000,
        Pelvis = 0x2E28,
        SpineRoot = 0xE0FD,
        Spine = 0x5C01,
        Spine1 = 0x60F0,
        Spine2 = 0x60F1,
        Spine3 = 0x60F2,
        Neck = 0x9995,
        Head = 0x796E,
        LeftClavicle = 0xFCD9,
        LeftUpperArm = 0xB1C5,
        LeftForearm = 0xEEEB,
        LeftHand = 0x49D9,
        RightClavicle = 0x29D2,
        RightUpperArm = 0x9D4D,
        RightForearm = 0x6E5C,
        RightHand = 0xDEAD,
        LeftThigh = 0xE39F,
        LeftCalf = 0xF9BB,
        LeftFoot = 0x3779,
        LeftToes = 0x083C,
        RightThigh = 0xCA72,
        RightCalf = 0x9000,
        RightFoot = 0xCC4D,
        RightToes = 0x512D,
        /// <summary>
        /// The IK members have values of their own, different from Head, LeftHand and the other
        /// plain bones (IKHead is 0x322C and Head is 0x796E). A comparison against one never
        /// matches the other.
        /// </summary>
        IKHead = 0x322C,
        IKLeftHand = 0x8CBD,
        IKRightHand = 0x188E,
        IKLeftFoot = 0xFEDD,
        IKRightFoot = 0x8AAE,
    }

    /// <summary>
    /// Radio stations. Only <see cref="Off"/> is sent to the game, by its name ("OFF").
    /// </summary>
    public enum RadioStation
    {
        /// <summary>
        /// The stations run 0 to 18, with Off set apart at 255. Because LosSantosRockRadio is 0, a
        /// default RadioStation is that station, not Off.
        /// </summary>
        LosSantosRockRadio = 0,
        NonStopPopFM = 1,
        RadioLosSantos = 2,
        ChannelX = 3,
        WestCoastTalkRadio = 4,
        RebelRadio = 5,
        SoulwaxFM = 6,
        EastLosFM = 7,
        WestCoastClassics = 8,
        BlaineCountyRadio = 9,
        TheBlueArk = 10,
        WorldWideFM = 11,
        FlyLoFM = 12,
        TheLowdown = 13,
        RadioMirrorPark = 14,
        Space = 15,
        VinewoodBoulevardRadio = 16,
        SelfRadio = 17,
        TheLab = 18,
        Off = 255,
    }

    /// <summary>
    /// Relationships between groups, as taken by SET_RELATIONSHIP_BETWEEN_GROUPS.
    /// </summary>
    public enum Relationship
    {
        /// <summary>
        /// Companion to Hate run 0 to 5 in the order listed, so relational checks follow that
        /// order. Pedestrians, at 255, is above Hate, so a range check such as rel &gt;=
        /// Relationship.Dislike also accepts it.
        /// </summary>
        Companion = 0,
        Respect = 1,
        Like = 2,
        Neutral = 3,
        Dislike = 4,
        Hate = 5,
        Pedestrians = 255,
    }

    /// <summary>
    /// Speech parameters. The name is sent to the game as "SPEECH_PARAMS" followed by the name
    /// with an underscore before each capital, upper-cased (ForceShouted becomes
    /// "SPEECH_PARAMS_FORCE_SHOUTED").
    /// </summary>
    public enum SpeechModifier
    {
        /// <summary>
        /// No member has an explicit value, so the compiler numbers them 0 to 36 in declaration
        /// order and Standard is the default. The game receives the converted name, so renaming a
        /// member changes the string sent. For example, ForceNoRepeatFrontend becomes
        /// SPEECH_PARAMS_FORCE_NO_REPEAT_FRONTEND and Standard becomes SPEECH_PARAMS_STANDARD.
        /// </summary>
        Standard,
        AllowRepeat,
        Beat,
        Force,
        ForceFrontend,
        ForceNoRepeatFrontend,
        ForceNormal,
        ForceNormalClear,
        ForceNormalCritical,
        ForceShouted,
        ForceShoutedClear,
        ForceShoutedCritical,
        ForcePreloadOnly,
        Megaphone,
        Heli,
        ForceMegaphone,
        ForceHeli,
        Interrupt,
        InterruptShouted,
        InterruptShoutedClear,
        InterruptShoutedCritical,
        InterruptNoForce,
        InterruptFrontend,
        InterruptNoForceFrontend,
        /// <summary>
        /// The name is split at every capital, so AddBlip becomes SPEECH_PARAMS_ADD_BLIP and
        /// AddBlipShoutedForce becomes SPEECH_PARAMS_ADD_BLIP_SHOUTED_FORCE.
        /// </summary>
        AddBlip,
        AddBlipAllowRepeat,
        AddBlipForce,
        AddBlipShouted,
        AddBlipShoutedForce,
        AddBlipInterrupt,
        AddBlipInterruptForce,
        ForcePreloadOnlyShouted,
        ForcePreloadOnlyShoutedClear,
        ForcePreloadOnlyShoutedCritical,
        Shouted,
        ShoutedClear,
        ShoutedCritical,
    }

    /// <summary>
    /// The status of a task. Task.Status maps the game's script task status codes to these;
    /// the values are not the game's codes.
    /// </summary>
    public enum TaskStatus
    {
        /// <summary>
        /// None (0) and NoTask (4) are different values. None is what an unset TaskStatus holds, so
        /// it can be told apart from a status mapped to NoTask.
        /// </summary>
        None = 0,
        Preparing = 1,
        InProgress = 2,
        Interrupted = 3,
        NoTask = 4,
    }

    /// <summary>
    /// Shape test flags: what a trace can hit. Each member but
    /// <see cref="IntersectEverything"/> is one bit of the game's shape test mask.
    /// </summary>
    [Flags]
    public enum TraceFlags
    {
        /// <summary>
        /// Each bit doubles the one before, from 1 through 256 (bits 0 to 8), so IntersectWorld |
        /// IntersectVehicles is 3. There is no zero member, so an empty mask prints as 0.
        /// </summary>
        IntersectWorld = 1,
        IntersectVehicles = 2,
        IntersectPeds = 4,
        IntersectRagdolls = 8,
        IntersectObjects = 16,
        IntersectPickups = 32,
        IntersectGlass = 64,
        IntersectWater = 128,
        /// <summary>
        /// IntersectEverything, 511, is exactly 1 + 2 + ... + 256. A new bit would be 512, and
        /// IntersectEverything would have to become 1023 to cover it.
        /// </summary>
        IntersectFoliage = 256,
        /// <summary>All nine bits above.</summary>
        IntersectEverything = 511,
    }

    /// <summary>
    /// Vehicle classes, as returned by GET_VEHICLE_CLASS.
    /// </summary>
    public enum VehicleClass
    {
        /// <summary>
        /// The classes run 0 to 21 with no gaps, so a class number maps to a member by a plain
        /// cast. Numbers outside 0 to 21 still cast without error but have no name.
        /// </summary>
        Compact = 0,
        Sedan = 1,
        SUV = 2,
        Coupe = 3,
        Muscle = 4,
        SportClassic = 5,
        Sport = 6,
        Super = 7,
        Motorcycle = 8,
        OffRoad = 9,
        Industrial = 10,
        Utility = 11,
        Van = 12,
        Cycle = 13,
        Boat = 14,
        Helicopter = 15,
        Plane = 16,
        Service = 17,
        Emergency = 18,
        Military = 19,
        Commercial = 20,
        Train = 21,
    }

    /// <summary>
    /// Vehicle components that can be repaired or broken.
    /// </summary>
    [Flags]
    public enum VehicleComponents
    {
        /// <summary>
        /// Engine | Transmission is 3, the mask for both components. No member stands for 0.
        /// </summary>
        Engine = 1,
        Transmission = 2,
    }

    /// <summary>
    /// Convertible roof states, as returned by GET_CONVERTIBLE_ROOF_STATE.
    /// </summary>
    public enum VehicleConvertibleRoofState
    {
        /// <summary>
        /// In value order the states follow the cycle Raised, Lowering, Lowered, Raising. The
        /// steady states are even (0 and 2) and the moving states are odd (1 and 3).
        /// </summary>
        Raised = 0,
        Lowering = 1,
        Lowered = 2,
        Raising = 3,
    }

    /// <summary>
    /// Driving style bits, as taken by TASK_VEHICLE_DRIVE_WANDER and
    /// TASK_VEHICLE_DRIVE_TO_COORD_LONGRANGE.
    /// </summary>
    [Flags]
    public enum VehicleDrivingFlags
    {
        /// <summary>
        /// Bits 0 to 14 each have a member; after that the members jump to bit 18 (262144). Bits 15
        /// to 17, 20, 26 to 28 and 31 have no member. For example, DriveInReverse is 1024 (bit 10)
        /// and AvoidHighways is 536870912 (bit 29).
        /// </summary>
        StopForVehicles = 1,
        StopForPeds = 2,
        SwerveAroundAllVehicles = 4,
        SteerAroundStationaryVehicles = 8,
        SteerAroundPeds = 16,
        SteerAroundObjects = 32,
        DontSteerAroundPlayerPed = 64,
        StopAtTrafficLights = 128,
        GoOffRoadWhenAvoiding = 256,
        DriveIntoOncomingTraffic = 512,
        DriveInReverse = 1024,
        UseWanderFallbackInsteadOfStraightLine = 2048,
        AvoidRestrictedAreas = 4096,
        PreventBackgroundPathfinding = 8192,
        AdjustCruiseSpeedBasedOnRoadSpeed = 16384,
        UseShortCutLinks = 262144,
        ChangeLanesAroundObstructions = 524288,
        UseSwitchedOffNodes = 2097152,
        PreferNavmeshRoute = 4194304,
        PlaneTaxiMode = 8388608,
        ForceStraightLine = 16777216,
        UseStringPullingAtJunctions = 33554432,
        AvoidHighways = 536870912,
        /// <summary>
        /// ForceJoinInRoadDirection is bit 30, the highest bit that stays positive in an int.
        /// Normal is defined as a member, so a mask equal to 786603 prints as "Normal" and not as a
        /// list of bits.
        /// </summary>
        ForceJoinInRoadDirection = 1073741824,
        /// <summary>
        /// Obeys traffic: stops for vehicles, peds and lights, steers around stationary
        /// vehicles and objects, and changes lanes around obstructions (786603).
        /// </summary>
        Normal = StopForVehicles | StopForPeds | SteerAroundStationaryVehicles | SteerAroundObjects
            | StopAtTrafficLights | UseShortCutLinks | ChangeLanesAroundObstructions,
    }

    /// <summary>
    /// Indicator light states.
    /// </summary>
    public enum VehicleIndicatorLightsStatus
    {
        /// <summary>
        /// The enum is not [Flags], but Both (3) equals LeftOnly | RightOnly (1 | 2) numerically. A
        /// value built by ORing the two therefore still reads as Both.
        /// </summary>
        Off = 0,
        LeftOnly = 1,
        RightOnly = 2,
        Both = 3,
    }

    /// <summary>
    /// Door lock states, as taken by SET_VEHICLE_DOORS_LOCKED and returned by
    /// GET_VEHICLE_DOOR_LOCK_STATUS.
    /// </summary>
    public enum VehicleLockStatus
    {
        /// <summary>
        /// None (0) and Unlocked (1) are separate values, so an unset VehicleLockStatus is None,
        /// not Unlocked. The values run 0 to 10 with no gaps.
        /// </summary>
        None = 0,
        Unlocked = 1,
        Locked = 2,
        LockedForPlayer = 3,
        LockedPlayerInside = 4,
        LockedInitially = 5,
        ForceShutDoors = 6,
        LockedButCanBeDamaged = 7,
        LockedButBootUnlocked = 8,
        LockedNoPassengers = 9,
        CannotEnter = 10,
    }

    /// <summary>
    /// Driving maneuvers, the action ids taken by TASK_VEHICLE_TEMP_ACTION.
    /// </summary>
    public enum VehicleManeuver
    {
        /// <summary>
        /// No member is 0, and the numbers 2, 12 and 29 have no name, so casting those numbers
        /// gives unnamed values. The ids are explicit, so reordering the members does not change
        /// their values.
        /// </summary>
        Wait = 1,
        Reverse = 3,
        HandBrakeTurnLeft = 4,
        HandBrakeTurnRight = 5,
        HandBrakeStraight = 6,
        TurnLeft = 7,
        TurnRight = 8,
        GoForward = 9,
        SwerveLeft = 10,
        SwerveRight = 11,
        ReverseLeft = 13,
        ReverseRight = 14,
        PlaneFlyUp = 15,
        PlaneFlyStraight = 16,
        PlaneSharpLeft = 17,
        PlaneSharpRight = 18,
        HeadOnCollision = 19,
        SwerveLeftAndStop = 20,
        SwerveRightAndStop = 21,
        ReverseStraight = 22,
        BoostUseSteeringAngle = 23,
        Brake = 24,
        HandBrakeTurnLeftIntelligent = 25,
        HandBrakeTurnRightIntelligent = 26,
        HandBrakeStraightIntelligent = 27,
        ReverseStraightHard = 28,
        Burnout = 30,
        RevEngine = 31,
        GoForwardHard = 32,
        SurfaceSubmarine = 33,
    }

    /// <summary>
    /// Wheel types, as taken by SET_VEHICLE_WHEEL_TYPE and returned by GET_VEHICLE_WHEEL_TYPE.
    /// </summary>
    public enum VehicleWheelType
    {
        /// <summary>
        /// The types run 0 to 12 with no gaps. Sport is 0 and is therefore the default.
        /// </summary>
        Sport = 0,
        Muscle = 1,
        Lowrider = 2,
        SUV = 3,
        Offroad = 4,
        Tuner = 5,
        BikeWheels = 6,
        HighEnd = 7,
        BennysOriginals = 8,
        BennysBespoke = 9,
        OpenWheel = 10,
        Street = 11,
        Track = 12,
    }

    /// <summary>
    /// Weapon name hashes: the hash of the game's weapon name, e.g. "weapon_pistol" for Pistol
    /// ("gadget_parachute" for Parachute). Every member is checked when a ped's weapons are
    /// listed.
    /// </summary>
    public enum WeaponHash : uint
    {
        // Melee
        Unarmed = 0xA2719263u,
        /// <summary>
        /// The underlying type is uint because the hashes use the full 32 bits; Unarmed,
        /// 0xA2719263, has the top bit set. No member is 0, so default(WeaponHash) names no weapon.
        /// The enum is not [Flags], so ORing two hashes yields a value that no member names.
        /// </summary>
        Dagger = 0x92A27487u,
        Bat = 0x958A4A8Fu,
        Bottle = 0xF9E6AA4Bu,
        Crowbar = 0x84BD7BFDu,
        Flashlight = 0x8BB05FD7u,
        GolfClub = 0x440E4788u,
        Hammer = 0x4E875F73u,
        Hatchet = 0xF9DCBF2Du,
        Knuckle = 0xD8DF3C3Cu,
        Knife = 0x99B507EAu,
        Machete = 0xDD5DF8D9u,
        SwitchBlade = 0xDFE37640u,
        Nightstick = 0x678B81B1u,
        Wrench = 0x19044EE0u,
        BattleAxe = 0xCD274149u,
        PoolCue = 0x94117305u,
        StoneHatchet = 0x3813FC08u,

        // Handguns
        Pistol = 0x1B06D571u,
        /// <summary>
        /// Each Mk2 member has its own hash, separate from its base weapon: PistolMk2 is 0xBFE256D4
        /// and Pistol is 0x1B06D571. An equality check against Pistol never matches PistolMk2.
        /// </summary>
        PistolMk2 = 0xBFE256D4u,
        CombatPistol = 0x5EF9FEC4u,
        APPistol = 0x22D8FE39u,
        StunGun = 0x3656C8C1u,
        Pistol50 = 0x99AEEB3Bu,
        SNSPistol = 0xBFD21232u,
        SNSPistolMk2 = 0x88374054u,
        HeavyPistol = 0xD205520Eu,
        VintagePistol = 0x083839C4u,
        FlareGun = 0x47757124u,
        MarksmanPistol = 0xDC4DB296u,
        Revolver = 0xC1B3C3D1u,
        RevolverMk2 = 0xCB96392Fu,
        DoubleAction = 0x97EA20B8u,
        RayPistol = 0xAF3696A1u,

        // Submachine guns
        MicroSMG = 0x13532244u,
        SMG = 0x2BE6766Bu,
        SMGMk2 = 0x78A97CD0u,
        AssaultSMG = 0xEFE7E2DFu,
        CombatPDW = 0x0A3D4D34u,
        MachinePistol = 0xDB1AA450u,
        MiniSMG = 0xBD248B55u,
        RayCarbine = 0x476BF155u,

        // Shotguns
        PumpShotgun = 0x1D073A89u,
        PumpShotgunMk2 = 0x555AF99Au,
        SawnOffShotgun = 0x7846A318u,
        AssaultShotgun = 0xE284C527u,
        BullpupShotgun = 0x9D61E50Fu,
        Musket = 0xA89CB99Eu,
        HeavyShotgun = 0x3AABBBAAu,
        DoubleBarrelShotgun = 0xEF951FBBu,
        AutoShotgun = 0x12E82D3Du,

        // Rifles
        AssaultRifle = 0xBFEFFF6Du,
        AssaultRifleMk2 = 0x394F415Cu,
        CarbineRifle = 0x83BF0278u,
        CarbineRifleMk2 = 0xFAD1F1C9u,
        AdvancedRifle = 0xAF113F99u,
        SpecialCarbine = 0xC0A3098Du,
        SpecialCarbineMk2 = 0x969C3D67u,
        BullpupRifle = 0x7F229F94u,
        BullpupRifleMk2 = 0x84D6FAFDu,
        CompactRifle = 0x624FE830u,

        // Machine guns
        MG = 0x9D07F764u,
        CombatMG = 0x7FD62962u,
        CombatMGMk2 = 0xDBBD7280u,
        Gusenberg = 0x61012683u,

        // Sniper rifles
        SniperRifle = 0x05FC3C11u,
        HeavySniper = 0x0C472FE2u,
        HeavySniperMk2 = 0x0A914799u,
        MarksmanRifle = 0xC734385Au,
        MarksmanRifleMk2 = 0x6A6C02E0u,

        // Heavy weapons
        RPG = 0xB1CA77B1u,
        GrenadeLauncher = 0xA284510Bu,
        GrenadeLauncherSmoke = 0x4DD2DC56u,
        Minigun = 0x42BF8A85u,
        Firework = 0x7F7497E5u,
        Railgun = 0x6D544C99u,
        HomingLauncher = 0x63AB0442u,
        CompactLauncher = 0x0781FE4Au,
        RayMinigun = 0xB62D1F67u,

        // Thrown
        Grenade = 0x93E220BDu,
        BZGas = 0xA0973D5Eu,
        Molotov = 0x24B17070u,
        StickyBomb = 0x2C3731D9u,
        ProximityMine = 0xAB564B93u,
        Snowball = 0x0787F0BBu,
        PipeBomb = 0xBA45E8B8u,
        Ball = 0x23C9F95Cu,
        SmokeGrenade = 0xFDBC8A50u,
        Flare = 0x497FACC3u,

        // Other
        PetrolCan = 0x34A67B97u,
        FireExtinguisher = 0x060EC506u,
        Parachute = 0xFBAB5776u,
    }

    /// <summary>
    /// The state of a weapon.
    /// </summary>
    public enum WeaponState
    {
        /// <summary>
        /// The states run 0 to 3, and Ready is 0, so it is the default.
        /// </summary>
        Ready = 0,
        WaitingToFire = 1,
        Reloading = 2,
        OutOfAmmo = 3,
    }

    /// <summary>
    /// Weather types. The upper-cased name is the game's weather type name.
    /// </summary>
    public enum WeatherType
    {
        /// <summary>
        /// The name is only upper-cased, with no underscores inserted as SpeechModifier does.
        /// ExtraSunny gives EXTRASUNNY and SnowLight gives SNOWLIGHT, so renaming a member changes
        /// the weather name. The values run 0 to 14.
        /// </summary>
        ExtraSunny = 0,
        Clear = 1,
        Clouds = 2,
        Smog = 3,
        Foggy = 4,
        Overcast = 5,
        Rain = 6,
        Thunder = 7,
        Clearing = 8,
        Neutral = 9,
        Snow = 10,
        Blizzard = 11,
        SnowLight = 12,
        Xmas = 13,
        Halloween = 14,
    }

    /// <summary>
    /// Windows editions.
    /// </summary>
    public enum WindowsEdition
    {
        /// <summary>
        /// Unknown is 0, so an edition that was never set reads as Unknown rather than Home.
        /// </summary>
        Unknown = 0,
        Home = 1,
        Professional = 2,
        Enterprise = 3,
        Education = 4,
        Server = 5,
    }

    /// <summary>
    /// Windows versions.
    /// </summary>
    public enum WindowsVersion
    {
        /// <summary>
        /// Unknown is 0 and the versions rise 1 to 5 in the order listed, so relational checks such
        /// as v &gt;= WindowsVersion.Windows10 follow that order. Unknown compares below every
        /// version.
        /// </summary>
        Unknown = 0,
        Windows7 = 1,
        Windows8 = 2,
        Windows81 = 3,
        Windows10 = 4,
        Windows11 = 5,
    }
}

namespace Rage.ConsoleCommands
{
    /// <summary>
    /// The built-in kinds of console command parameter; <see cref="Custom"/> is a parameter
    /// described by a <see cref="System.Type"/> instead.
    /// </summary>
    public enum ConsoleCommandParameterType
    {
        /// <summary>
        /// Custom is 0, so an unset parameter type is Custom: the case described by a Type rather
        /// than by one of the four built-in kinds.
        /// </summary>
        Custom = 0,
        String = 1,
        Boolean = 2,
        Integer = 3,
        Fractional = 4,
    }
}

namespace Rage.ConsoleCommands.AutoCompleters
{
    /// <summary>
    /// An auto-complete option paired with the handleable it names.
    /// </summary>
    public class OptionHandleablePair
    {
    }
}
