namespace Rage
{
    /// <summary>
    /// A queued draw call; Graphics.AddDrawCall takes one and isn't available yet.
    /// </summary>
    public delegate void GraphicsDrawCall(params object[] arguments);
}
