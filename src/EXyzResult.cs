/*
 * Five XYZ result values; XX is 0, the default.
 */
namespace F4_PRO
{
    public enum EXyzResult
    {
        XX,
        X,
        Y,
        Z,
        ZZ
    }
}
