namespace WelriMex.Logic
{
    /// <summary>
    /// Languages the client knows; the value is kept in PlayerPrefs, so existing numbers stay.
    /// Only English, Japanese and the two Chinese have a string bag; the rest format dates only.
    /// </summary>
    public enum SupportLanguage
    {
        kEnglish = 0,
        kKorean,
        kJapanese,
        kChineseCn,
        kChineseTw,
        kFrench,
        kSpanish,
        kPortuguese,
        kRussian,
        kDutch,
    }

    public static class SupportLanguageExtension
    {
        /// <summary>
        /// Asset bundle variant holding the language's font ("font_ja" and so on); languages without
        /// their own font use "en".
        /// </summary>
        public static string GetSupportLanguageVariant(this SupportLanguage language)
        {
            switch (language)
            {
                case SupportLanguage.kJapanese: return "ja";
                case SupportLanguage.kChineseCn: return "cn";
                case SupportLanguage.kChineseTw: return "tw";
                default: return "en";
            }
        }
    }
}
