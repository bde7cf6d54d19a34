// Stands in for SapsCommonResources, a library of the maker's: sets the culture from the start
// arguments. No catalogue ships, so a text is its own translation.
using System;
using System.Globalization;
using System.Linq;
using System.Threading;

namespace SapsCommonResources
{
    public static class Translator
    {
        /// <summary>
        /// For example /culture:de. No option of the program begins this way.
        /// </summary>
        private const string CULTURE_OPTION = "/culture:";

        public static void setCultureInfoFromStartArgs(string[] args, string fallback)
        {
            var option = args.FirstOrDefault(arg => arg.StartsWith(CULTURE_OPTION, StringComparison.OrdinalIgnoreCase));
            var culture = CultureInfo.GetCultureInfo(option?.Substring(CULTURE_OPTION.Length) ?? fallback);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = culture;
        }

        public static string gettextTranslate(string text, bool flag)
        {
            return text;
        }
    }
}
