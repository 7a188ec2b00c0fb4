namespace Exchanger
{
    /// <summary>
    /// Culture names and addresses. The addresses are placeholders under the reserved domain
    /// example.com.
    /// </summary>
    internal static class Strings
    {
        internal const string SLANG_EN = "en-US";

        internal const string SLANG_RU = "ru-RU";

        internal const string HELP_URL = "http://www.example.com/exchanger/help/";

        internal const string TECH_SUPPORT_URL = "http://www.example.com/exchanger/support/";
    }
}
