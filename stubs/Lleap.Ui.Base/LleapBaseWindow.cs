// Stands in for Lleap.Ui.Base, a library of the maker's: the base window of its programs, which
// keeps the event hub service.
using System.Windows;
using Lleap.EventHub.Handler.Interfaces;

namespace Lleap.Ui.Base.Bases.Windows
{
    public class LleapBaseWindow : Window
    {
        protected readonly ILleapEventHubHandlerService EventHubHandlerService;

        /// <summary>
        /// The markup compiler needs this one for a XAML root of this type.
        /// </summary>
        public LleapBaseWindow()
        {
        }

        public LleapBaseWindow(ILleapEventHubHandlerService eventHubHandlerService)
        {
            EventHubHandlerService = eventHubHandlerService;
        }
    }
}
