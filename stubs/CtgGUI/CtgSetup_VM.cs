// Stands in for CtgGUI, the maker's CTG user interface library: the patterns and live baselines
// chosen for a simulation.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using Zalrevel.ScenarioFileLib;

namespace CtgGUI.Ctg
{
    public class CtgSetup_VM : CtgBase_VM
    {
        public string Title { get; }

        public CtgSetup SelectedSetup { get; }

        public CtgLive Live { get; } = new CtgLive();

        public bool IsCancelled { get; private set; }

        public ICommand AddToSetup { get; }

        public ICommand RemoveFromSetup { get; }

        public ICommand OK { get; }

        public ICommand Cancel { get; }

        public CtgSetup_VM(string title, CtgEditorConfig config) : base(config)
        {
            Title = title;
            var simulationPresets = File.Exists(config.SimulationPresetFile) ? File.ReadAllText(config.SimulationPresetFile) : null;
            SelectedSetup = new CtgSetup(CtgPatterns.FromXml(simulationPresets).PatternCol);

            AddToSetup = new RelayCommand(preset =>
            {
                if (preset != null)
                {
                    SelectedSetup.Patterns.Add((CtgPatternType)preset);
                }
            });
            RemoveFromSetup = new RelayCommand(preset => SelectedSetup.Patterns.Remove((CtgPatternType)preset));
            OK = new RelayCommand(_ => Close(false));
            Cancel = new RelayCommand(_ => Close(true));
        }

        private void Close(bool isCancelled)
        {
            IsCancelled = isCancelled;
            RaiseRequestClose();
        }
    }

    public class CtgSetup
    {
        public ObservableCollection<CtgPatternType> Patterns { get; }

        public CtgSetup(IEnumerable<CtgPatternType> patterns)
        {
            Patterns = new ObservableCollection<CtgPatternType>(patterns);
        }

        public List<string> GetPatterns()
        {
            return Patterns.Select(pattern => pattern.ToXml()).ToList();
        }
    }

    public class CtgLive
    {
        public CtgBaseLines BaseLines { get; } = new CtgBaseLines();
    }

    public class CtgBaseLines
    {
        public List<CtgBaseLine> Parameters { get; } = new List<CtgBaseLine>
        {
            new CtgBaseLine { Id = 1, Name = "Fetal heart rate (bpm)", ValueString = "140" },
            new CtgBaseLine { Id = 2, Name = "Uterine tone (mmHg)", ValueString = "10" }
        };
    }

    public class CtgBaseLine
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public string ValueString { get; set; }

        public bool IsSelected { get; set; }
    }
}
