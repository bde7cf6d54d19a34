// Stands in for CtgGUI, the maker's CTG user interface library: the editor's settings, and the
// CTG grid's static alarm level.
namespace CtgGUI.Ctg
{
    public class CtgEditorConfig
    {
        public string ServerPatterns;
        public string LocalPatterns;
        public string RootPath;
        public string LocalPresetFile;
        public string SimulationPresetFile;
        public string TempFile;
        public string TempBaselineFile;
        public bool IsSimdesigner;
        public bool UseToolwindow;
        public bool ShowManagePresetsDirect;
        public int Height;
        public int Width;
        public int Top;
        public int Left;
    }

    public class Grid_VM
    {
        public static int UpperRedLevel { get; set; }
    }
}
