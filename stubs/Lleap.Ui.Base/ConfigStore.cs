// Stands in for Lleap.Common.Configs, a library of the maker's: builds a settings object from its
// defaults and the program's appSettings.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using Lleap.Common.Configs.SharedConfigurations;

namespace Lleap.Common.Configs
{
    public class ConfigStore
    {
        private static readonly Dictionary<Type, Type> SettingsTypes = new Dictionary<Type, Type>
        {
            { typeof(ITimeouts), typeof(Timeouts) }
        };

        private readonly Action<string> _log;

        public ConfigStore(Action<string> log)
        {
            _log = log;
        }

        /// <summary>
        /// Makes the settings class that implements T; an appSettings value named after a property
        /// replaces that property's default.
        /// </summary>
        public T Build<T>()
        {
            var settingsType = SettingsTypes[typeof(T)];
            var settings = Activator.CreateInstance(settingsType);

            foreach (var property in settingsType.GetProperties())
            {
                var value = ConfigurationManager.AppSettings[property.Name];
                if (value != null)
                {
                    property.SetValue(settings, Convert.ChangeType(value, property.PropertyType, CultureInfo.InvariantCulture));
                }
                _log($"{typeof(T).Name}.{property.Name} = {property.GetValue(settings)}");
            }

            return (T)settings;
        }
    }
}

namespace Lleap.Common.Configs.SharedConfigurations
{
    public interface ITimeouts
    {
        int WebRequestTimeoutMs { get; }
    }

    internal class Timeouts : ITimeouts
    {
        public int WebRequestTimeoutMs { get; set; } = 5000;
    }
}
