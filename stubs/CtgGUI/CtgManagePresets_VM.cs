// Stands in for CtgGUI, the maker's CTG user interface library: the preset library on its own.
using System.Windows.Input;

namespace CtgGUI.Ctg
{
    public class CtgManagePresets_VM : CtgBase_VM
    {
        public double MinWidth { get; }

        public ICommand Close { get; }

        public CtgManagePresets_VM(CtgEditorConfig config, double minWidth) : base(config)
        {
            MinWidth = minWidth;
            Close = new RelayCommand(_ => RaiseRequestClose());
        }
    }
}
