// Stands in for CtgGUI, the maker's CTG user interface library: the code behind its two views.
using System.Windows.Controls;

namespace CtgGUI.Ctg.Views
{
    public partial class CtgSetup_View : UserControl
    {
        public CtgSetup_View()
        {
            InitializeComponent();
        }
    }
}

namespace CtgGUI.Ctg
{
    public partial class CtgManagePresets_View : UserControl
    {
        public CtgManagePresets_View()
        {
            InitializeComponent();
        }
    }
}
