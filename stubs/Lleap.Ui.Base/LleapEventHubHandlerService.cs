// Stands in for the maker's event hub client. The event hub is a server that can't be had here,
// so each event is recorded locally through NetDataLib.Log instead of being sent.
using System;
using System.Reflection;
using System.Threading.Tasks;
using Lleap.EventHub.Handler.Interfaces;
using NetDataLib;
using Zalrevel.Events.Models.Enums;

namespace Zalrevel.Events.Models.Enums
{
    public enum LogLevel
    {
        Info,
        Error
    }
}

namespace Lleap.EventHub.Handler.Interfaces
{
    public interface ILleapEventHubHandlerService
    {
        Task SendApplicationSessionStartEventAsync();

        Task SendApplicationSessionEndEventAsync();

        Task SendGenericLogEventAsync(LogLevel logLevel, string message, Exception exception);
    }
}

namespace Lleap.EventHub.Handler.Services.LleapEventHubHandler
{
    public class LleapEventHubHandlerService : ILleapEventHubHandlerService
    {
        private static LleapEventHubHandlerService _instance;

        private readonly AssemblyName _program;

        private LleapEventHubHandlerService(AssemblyName program)
        {
            _program = program;
        }

        /// <summary>
        /// The first call registers the program; later calls return the same instance.
        /// </summary>
        public static LleapEventHubHandlerService Instance(Assembly assembly)
        {
            return _instance ?? (_instance = new LleapEventHubHandlerService(assembly.GetName()));
        }

        /// <summary>
        /// Before any registration this is an instance with no program.
        /// </summary>
        public static LleapEventHubHandlerService Instance()
        {
            return _instance ?? new LleapEventHubHandlerService(null);
        }

        public Task SendApplicationSessionStartEventAsync()
        {
            return Record("ApplicationSessionStart", LogLevel.Info, null, null);
        }

        public Task SendApplicationSessionEndEventAsync()
        {
            return Record("ApplicationSessionEnd", LogLevel.Info, null, null);
        }

        public Task SendGenericLogEventAsync(LogLevel logLevel, string message, Exception exception)
        {
            return Record("GenericLog", logLevel, message, exception);
        }

        private Task Record(string eventName, LogLevel logLevel, string message, Exception exception)
        {
            Log.Info($"Event {eventName} from {_program?.Name} v{_program?.Version}: {logLevel} {message} {exception?.GetType().Name}");
            return Task.CompletedTask;
        }
    }
}
