/*
 * Holds the window title, the embedded preset resource name, the command-line option prefixes and
 * the icon paths used by Helper.
 */
namespace CtgEditor.Constants
{
    internal static class CommonConstants
    {
        public const string CTG_EDITOR_TITLE = "Ctg Preset Library";

        private const char OPTION_PREFIX_CHAR = '-';

        /// <summary>
        /// GetServerPatterns loads this embedded resource; if the name does not match, the stream
        /// is null and that method returns null.
        /// </summary>
        public const string CTG_MANIFEST_RESOURCE_STREAM_NAME = "CtgEditor.Resources.ZalrevelCtgPresets.xml";

        private const string RELATIVE_IMAGE_FOLDER_PATH = "Resources/Images/";

        /// <summary>
        /// Matched in HandleArguments against the lowercased argument, with the value written
        /// directly after the prefix, so -width800 gives 800 and -iPresets.xml gives presets.xml.
        /// </summary>
        internal static readonly string LOCAL_PRESET_FILE = "-i";
        internal static readonly string SIMULATION_PRESET_FILE = "-o";
        internal static readonly string TEMP_FILE = "-tmp";
        internal static readonly string TEMP_BASELINE_FILE = "-bas";
        internal static readonly string SHOW_MANAGE_PRESETS_DIRECT = "-md";
        internal static readonly string HEIGHT = "-height";
        internal static readonly string WIDTH = "-width";
        internal static readonly string TOP = "-top";
        internal static readonly string LEFT = "-left";

        internal static readonly string RELATIVE_SIMDESIGNER_ICON_PATH = $"{RELATIVE_IMAGE_FOLDER_PATH}simdesigner.png";
        internal static readonly string RELATIVE_DEFAULT_ICON_PATH = $"{RELATIVE_IMAGE_FOLDER_PATH}default.png";

    }
}
