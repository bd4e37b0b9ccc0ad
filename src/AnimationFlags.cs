using System;
namespace Rage
{
    /// <summary>
    /// Each member is a single bit, so flags combine with bitwise OR, for example Loop |
    /// StayInEndFrame gives 3.
    /// </summary>
    [Flags]
    public enum AnimationFlags : uint
    {
        //
        // Summary:
        //     Default behavior.
        None = 0u,
        //
        // Summary:
        //     Play the animation in a loop.
        Loop = 1u,
        //
        // Summary:
        //     Freeze the last frame of the animation instead of resetting to its initial
        //     frame when finished.
        StayInEndFrame = 2u,
        //
        // Summary:
        //     Unknown
        Unknown4 = 4u,
        //
        // Summary:
        //     Unknown
        Unknown8 = 8u,
        /// <summary>
        /// UpperBodyOnly and SecondaryTask carry no summary, unlike most of the neighbouring
        /// members.
        /// </summary>
        UpperBodyOnly = 0x10u,
        SecondaryTask = 0x20u,
        //
        // Summary:
        //     Unknown
        Unknown64 = 0x40u,
        /// <summary>
        /// Idle and Unknown256 carry no summary, unlike most of the neighbouring members.
        /// </summary>
        Idle = 0x80u,
        Unknown256 = 0x100u,
        //
        // Summary:
        //     Prevent the animation from playing sounds/vocalizations.
        NoSound1 = 0x200u,
        //
        // Summary:
        //     Prevent the animation from playing sounds/vocalizations.
        NoSound2 = 0x400u,
        //
        // Summary:
        //     Prevent the animation from playing sounds/vocalizations.
        NoSound3 = 0x800u,
        //
        // Summary:
        //     Unknown
        Unknown4096 = 0x1000u,
        //
        // Summary:
        //     Unknown
        Unknown8192 = 0x2000u,
        //
        // Summary:
        //     Unknown
        Unknown16384 = 0x4000u,
        //
        // Summary:
        //     Unknown
        Unknown32768 = 0x8000u,
        //
        // Summary:
        //     Unknown
        Unknown65536 = 0x10000u,
        /// <summary>
        /// Unknown131072 has no summary, while its neighbours carry an "Unknown" summary.
        /// </summary>
        Unknown131072 = 0x20000u,
        //
        // Summary:
        //     Unknown
        Unknown262144 = 0x40000u,
        /// <summary>
        /// DisableRootMotion is bit 19, giving a value of 524288.
        /// </summary>
        DisableRootMotion = 0x80000u,
        //
        // Summary:
        //     Unknown
        Unknown1048576 = 0x100000u,
        //
        // Summary:
        //     Unknown
        Unknown2097152 = 0x200000u,
        /// <summary>
        /// RagdollOnCollision is bit 22, giving a value of 4194304.
        /// </summary>
        RagdollOnCollision = 0x400000u,
        //
        // Summary:
        //     Unknown
        Unknown8388608 = 0x800000u,
        //
        // Summary:
        //     Unknown
        Unknown16777216 = 0x1000000u,
        //
        // Summary:
        //     Unknown
        Unknown33554432 = 0x2000000u,
        //
        // Summary:
        //     Unknown
        Unknown67108864 = 0x4000000u,
        //
        // Summary:
        //     Unknown
        Unknown134217728 = 0x8000000u,
        //
        // Summary:
        //     Unknown
        Unknown268435456 = 0x10000000u,
        //
        // Summary:
        //     Unknown
        Unknown536870912 = 0x20000000u,
        //
        // Summary:
        //     Unknown
        Unknown1073741824 = 0x40000000u,
        //
        // Summary:
        //     Unknown
        Unknown2147483648 = 0x80000000u,
    }
}
