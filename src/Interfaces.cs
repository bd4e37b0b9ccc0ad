using System;

namespace Rage
{
    /// <summary>
    /// An object of the game that has a handle.
    /// </summary>
    public interface IHandleable
    {
        PoolHandle Handle { get; }
        bool IsValid();
    }

    /// <summary>
    /// An object of the game that has a position in the world.
    /// </summary>
    public interface ISpatial
    {
        Vector3 Position { get; }
    }

    /// <summary>
    /// An object of the game that can be deleted.
    /// </summary>
    public interface IDeletable
    {
        void Delete();
    }

    /// <summary>
    /// An object of the game that has an address in the game's memory.
    /// </summary>
    public interface IAddressable
    {
        IntPtr MemoryAddress { get; }
    }

    /// <summary>
    /// An object of the game that can be turned.
    /// </summary>
    public interface IRotatable
    {
    }

    /// <summary>
    /// An object of the game that can be kept from being cleaned up.
    /// </summary>
    public interface IPersistable
    {
    }

    /// <summary>
    /// An object of the game that may be rendered.
    /// </summary>
    public interface IRenderable
    {
    }

    /// <summary>
    /// An object of the game that can be seen.
    /// </summary>
    public interface IVisual
    {
    }

    /// <summary>
    /// An asset the game loads on request.
    /// </summary>
    public interface IAsset
    {
    }

    /// <summary>
    /// An asset named by a string.
    /// </summary>
    public interface INamedAsset
    {
        string Name { get; }
    }

    /// <summary>
    /// An asset named by a hash.
    /// </summary>
    public interface IHashedAsset
    {
        uint Hash { get; }
    }

    /// <summary>
    /// A keyboard layout: the text each key gives.
    /// </summary>
    public interface IKeyboardLayout
    {
    }
}
