
/*
 * Three horizontal alignment choices; LeftAlign is zero, so it is the default.
 */
namespace Renritia.Common
{
    public enum Align
    {
        LeftAlign = 0,
        CenterAlign = 1,
        RightAlign = 2
    }
}
