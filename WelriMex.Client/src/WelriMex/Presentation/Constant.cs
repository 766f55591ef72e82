namespace WelriMex.Presentation
{
    /// <summary>
    /// Switch values the tables use: a "live" episode or season is ON.
    /// </summary>
    public static class Constant
    {
        public const int ON = 1;
    }
}
