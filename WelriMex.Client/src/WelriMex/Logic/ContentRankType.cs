/*
 * Content rank kinds: invalid (0), fixed (1) and percent (2).
 */
namespace WelriMex.Logic
{   
    public enum ContentRankType
    {
        kInvalid = 0,
        kFixed,
        kPercent,
    }
}
