/*
 * Starts the editor: it logs the version and loads timeouts at construction. On startup it sets up
 * the event hub service, turns the command line into a CtgEditorConfig, sets the UI culture,
 * reports a session start and shows CtgWindow modally. Shutdown runs whether the dialog closes or
 * startup throws. The session-end report waits at most the configured web request timeout.
 */
using System;
using System.Reflection;
using System.Windows;
using SapsCommonResources;
using NetDataLib;
using CtgGUI.Ctg;
using CtgEditor.Misc;
using CtgEditor.Windows;
using Lleap.Common.Configs;
using Lleap.Common.Configs.SharedConfigurations;
using Lleap.EventHub.Handler.Interfaces;
using Lleap.EventHub.Handler.Services.LleapEventHubHandler;

using Zalrevel.Events.Models.Enums;

namespace CtgEditor
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        private readonly ITimeouts _timeouts;

        public App()
        {
            Log.Info($"Starting {nameof(CtgEditor)} v{Assembly.GetExecutingAssembly().GetName().Version}");

            var configStore = new ConfigStore(Log.Info); 

            _timeouts = configStore.Build<ITimeouts>();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            try
            {
                // Called with the assembly first; every later call in this file and in Helper uses
                // the parameterless Instance().
                LleapEventHubHandlerService.Instance(Assembly.GetExecutingAssembly());

                var ctgEditorConfig = Helper.HandleArguments(Environment.GetCommandLineArgs());

                Translator.setCultureInfoFromStartArgs(Environment.GetCommandLineArgs(), "en");

                // Not waited on, so the dialog opens without blocking on the event send.
                LleapEventHubHandlerService
                    .Instance()
                    .SendApplicationSessionStartEventAsync();

                var ctgWindow = new CtgWindow(LleapEventHubHandlerService.Instance(), ctgEditorConfig);
                // ShowDialog blocks until the window closes, so the finally block runs only after
                // the user is done.
                ctgWindow.ShowDialog();
            }
            catch (Exception exception)
            {
                // Wait bounds the send by the timeout; on timeout it returns false and the app
                // still shuts down.
                LleapEventHubHandlerService.Instance()
                    .SendGenericLogEventAsync(
                        LogLevel.Error,
                        exception.Message,
                        exception)
                    .Wait(_timeouts.WebRequestTimeoutMs);
            }
            finally
            {
                Shutdown();
            }
        }

        private void Application_Exit(object sender, ExitEventArgs e)
        {
            LleapEventHubHandlerService.Instance()
                .SendApplicationSessionEndEventAsync()
                .Wait(_timeouts.WebRequestTimeoutMs);
        }
    }
}
