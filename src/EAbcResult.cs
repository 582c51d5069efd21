/*
 * Seven ABC result values; Unknown is 0, the default.
 */
namespace F4_PRO
{
    public enum EAbcResult
    {
        Unknown,
        AA,
        A,
        B,
        C,
        D,
        E
    }
}
