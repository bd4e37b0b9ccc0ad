/*
 * Names achievements by fixed integer values. The declaration order does not follow the numbers,
 * so code must not rely on position or assume the values are contiguous.
 */
namespace Rage
{
    /// <summary>
    /// The values cover 0 to 63 except 42, plus 104 to 107 and 110 to 111. Casting any other
    /// integer still yields an Achievement, but one with no name, so use Enum.IsDefined when the
    /// number comes from outside.
    /// </summary>
    public enum Achievement
    {
        WelcomeToLosSantos = 43,
        AFriendshipResurrected = 40,
        AFairDaysPay = 41,
        TheMomentOfTruth = 46,
        ToLiveOrDieInLosSantos = 47,
        DiamondHard = 44,
        Subversive = 45,
        Blitzed = 34,
        SmallTown = 35,
        /// <summary>
        /// BigJob shares 35 with SmallTown, so the two compare equal, a switch cannot have a case
        /// for each, and ToString on 35 may print either name.
        /// </summary>
        BigJob = 35,
        TheGovernmentGimps = 32,
        TheBigOne = 33,
        SolidGoldBaby = 38,
        CareerCriminal = 39,
        SanAndreasSightseer = 36,
        AllsFareInLoveAndWar = 37,
        TPIndustriesArmsRace = 58,
        MultiDisciplined = 59,
        FromBeyondTheStars = 56,
        AMystery = 57,
        /// <summary>
        /// Solved shares 57 with AMystery, so the same rules apply, and parsing either name gives
        /// the same value.
        /// </summary>
        Solved = 57,
        WasteManagement = 62,
        RedMist = 63,
        ShowOff = 60,
        Kifflom = 61,
        ThreeManArmy = 50,
        OutOfYourDepth = 51,
        AltruistAcolyte = 48,
        ALotOfCheddar = 49,
        TradingPureAlpha = 54,
        PimpMySidearm = 55,
        WantedAliveOrAlive = 52,
        LosSantosCustoms = 53,
        CloseShave = 10,
        OffThePlane = 11,
        ThreeBitGangster = 8,
        MakingMoves = 9,
        AboveTheLaw = 14,
        NumeroUno = 15,
        TheMidnightClub = 12,
        UnnaturalSelection = 13,
        BackseatDriver = 2,
        RunLikeTheWind = 3,
        CleanSweep = 0,
        Decorated = 1,
        StickUpKid = 6,
        EnjoyYourStay = 7,
        CrewCut = 4,
        FullRefund = 5,
        DiallingDigits = 26,
        AmericanDream = 27,
        ANewPerspective = 24,
        BePrepared = 25,
        InTheNameOfScience = 30,
        DeadPresidents = 31,
        ParoleDay = 28,
        ShotCaller = 29,
        FourWay = 18,
        LiveALittle = 19,
        CantTouchThis = 16,
        Mastermind = 17,
        VinewoodVisionary = 22,
        Majestic = 23,
        HumansOfLosSantos = 20,
        FirstTimeDirector = 21,
        AnimalLover = 106,
        EnsemblePiece = 107,
        CultMovie = 104,
        LocationScout = 105,
        MethodActor = 110,
        Cryptozoologist = 111,
    }
}
