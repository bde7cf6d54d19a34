// Stands in for CtgGUI, the maker's CTG user interface library: the preset library that both
// views share, with the local library kept as CtgPatterns text.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Windows.Input;
using Zalrevel.ScenarioFileLib;

namespace CtgGUI.Ctg
{
    public abstract class CtgBase_VM
    {
        public event Action RequestClose;

        public string LocalPatterns { get; private set; }

        public List<CtgPatternType> ServerPresets { get; }

        public ObservableCollection<CtgPatternType> LocalPresets { get; }

        public ICommand CopyToLocal { get; }

        public ICommand RemoveFromLocal { get; }

        protected CtgBase_VM(CtgEditorConfig config)
        {
            config.LocalPatterns = File.Exists(config.LocalPresetFile) ? File.ReadAllText(config.LocalPresetFile) : string.Empty;
            LocalPatterns = config.LocalPatterns;
            ServerPresets = CtgPatterns.FromXml(config.ServerPatterns).PatternCol;
            LocalPresets = new ObservableCollection<CtgPatternType>(CtgPatterns.FromXml(LocalPatterns).PatternCol);

            // Each command takes the preset chosen in the view, null when there is none.
            CopyToLocal = new RelayCommand(preset =>
            {
                if (preset != null)
                {
                    var copy = new CtgPatternType();
                    copy.FromXml(((CtgPatternType)preset).ToXml());
                    LocalPresets.Add(copy);
                    SetLocalPatterns();
                }
            });
            RemoveFromLocal = new RelayCommand(preset =>
            {
                if (LocalPresets.Remove((CtgPatternType)preset))
                {
                    SetLocalPatterns();
                }
            });
        }

        protected void RaiseRequestClose()
        {
            RequestClose?.Invoke();
        }

        private void SetLocalPatterns()
        {
            var patterns = new CtgPatterns();
            patterns.PatternCol.AddRange(LocalPresets);
            LocalPatterns = patterns.ToXml();
        }
    }

    public class RelayCommand : ICommand
    {
        private readonly Action<object> _execute;

        public RelayCommand(Action<object> execute)
        {
            _execute = execute;
        }

        public event EventHandler CanExecuteChanged { add { } remove { } }

        public bool CanExecute(object parameter)
        {
            return true;
        }

        public void Execute(object parameter)
        {
            _execute(parameter);
        }
    }
}
