/*
 * Names the three coordinate axes with the values 0, 1 and 2.
 */
namespace Rage
{
    public enum Axis
    {
        X = 0,
        Y = 1,
        Z = 2,
    }
}
