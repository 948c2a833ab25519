// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the host's application settings and state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using Contract.Common;
using Ixtelin.Synapse3.Logging;

namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The host's state shared with plug-ins (current device, active profile, plugged devices,
    /// language) and its first-run flags, which are kept in a small settings file.
    /// </summary>
    public class ApplicationSetting
    {
        #region Fields

        /// <summary>
        /// The one instance.
        /// </summary>
        public static ApplicationSetting _instance = new ApplicationSetting();

        private static readonly object fileLock = new object();

        private readonly string settingsFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Ixtelin", "Synapse3", "ApplicationSetting.txt");

        private Dictionary<string, string> englishDictionary;

        /// <summary>
        /// The host's resource dictionary (English).
        /// </summary>
        private static readonly Uri HostResourcesUri = new Uri("/Stubs;component/Resources/HostResources.xaml", UriKind.Relative);

        #endregion

        #region Constructor

        private ApplicationSetting()
        {
            IsFirstLoad = true;
            IsHybridStorageFirstLoad = true;
            IsHypershiftFirstLoad = true;
            Load();
            // The host marks a switch to or from a high contrast theme, which reloads the UI.
            SystemParameters.StaticPropertyChanged += SystemParameters_StaticPropertyChanged;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The device the host shows. The host sets it before it creates the device's plug-in.
        /// </summary>
        public DeviceInfo CurrentDevice { get; set; }

        /// <summary>
        /// The active profile of the current device.
        /// </summary>
        public Profile ActiveProfile { get; set; }

        /// <summary>
        /// The name of the button whose action is being edited.
        /// </summary>
        public string ButtonAction { get; set; }

        /// <summary>
        /// Whether the Hypershift hint has not been dismissed yet.
        /// </summary>
        public bool IsHypershiftFirstLoad { get; set; }

        /// <summary>
        /// Whether the hybrid storage hint has not been dismissed yet.
        /// </summary>
        public bool IsHybridStorageFirstLoad { get; set; }

        /// <summary>
        /// Whether the on-board memory hint has not been dismissed yet.
        /// </summary>
        public bool IsFirstLoad { get; set; }

        /// <summary>
        /// Set when Windows switched to or from a high contrast theme; cleared by the plug-in.
        /// </summary>
        public bool WindowsHighContrastTheme { get; set; }

        /// <summary>
        /// The devices plugged in now.
        /// </summary>
        public ObservableCollection<Device> PlugedDevices { get; } = new ObservableCollection<Device>();

        /// <summary>
        /// The UI language, e.g. "en-US".
        /// </summary>
        public string CurrentCulture
        {
            get { return CultureInfo.CurrentUICulture.Name; }
        }

        /// <summary>
        /// The host's strings in English, by resource key: the host's own resource dictionary,
        /// which is written in English.
        /// </summary>
        public Dictionary<string, string> EnglishDictionary
        {
            get
            {
                if (englishDictionary == null || englishDictionary.Count == 0)
                {
                    englishDictionary = ReadStrings(() => (ResourceDictionary)Application.LoadComponent(HostResourcesUri));
                }
                return englishDictionary;
            }
        }

        /// <summary>
        /// The host's strings in the UI language, by resource key, as the application resources
        /// hold them now.
        /// </summary>
        public Dictionary<string, string> OthersDictionary
        {
            get { return ReadStrings(() => Application.Current?.Resources); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// The one instance.
        /// </summary>
        public static ApplicationSetting GetApplicationSettingInstance()
        {
            if (_instance == null)
            {
                _instance = new ApplicationSetting();
            }
            return _instance;
        }

        /// <summary>
        /// Writes the first-run flags to the settings file. A file that cannot be written is
        /// logged; the flags still hold for this run.
        /// </summary>
        internal void Save()
        {
            lock (fileLock)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(settingsFile));
                    File.WriteAllLines(settingsFile, new[]
                    {
                        nameof(IsFirstLoad) + "=" + IsFirstLoad,
                        nameof(IsHybridStorageFirstLoad) + "=" + IsHybridStorageFirstLoad,
                        nameof(IsHypershiftFirstLoad) + "=" + IsHypershiftFirstLoad
                    });
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    RzLogger.WriteLogs("Settings not saved: " + e.Message);
                }
            }
        }

        /// <summary>
        /// Reads the first-run flags from the settings file, if there is one and it can be read.
        /// </summary>
        private void Load()
        {
            lock (fileLock)
            {
                string[] lines;
                try
                {
                    lines = File.Exists(settingsFile) ? File.ReadAllLines(settingsFile) : new string[0];
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    RzLogger.WriteLogs("Settings not read: " + e.Message);
                    return;
                }
                foreach (string line in lines)
                {
                    string[] parts = line.Split(new[] { '=' }, 2);
                    if (parts.Length != 2 || !bool.TryParse(parts[1].Trim(), out bool value))
                    {
                        continue;
                    }
                    switch (parts[0].Trim())
                    {
                        case nameof(IsFirstLoad):
                            IsFirstLoad = value;
                            break;
                        case nameof(IsHybridStorageFirstLoad):
                            IsHybridStorageFirstLoad = value;
                            break;
                        case nameof(IsHypershiftFirstLoad):
                            IsHypershiftFirstLoad = value;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The string entries, by key, of the dictionary <paramref name="source"/> gives (read on
        /// the UI thread); empty without an application.
        /// </summary>
        private static Dictionary<string, string> ReadStrings(Func<ResourceDictionary> source)
        {
            Dictionary<string, string> strings = new Dictionary<string, string>();
            Application app = Application.Current;
            if (app == null)
            {
                return strings;
            }
            Action read = () =>
            {
                ResourceDictionary dictionary = source();
                if (dictionary != null)
                {
                    Collect(dictionary, strings);
                }
            };
            if (app.Dispatcher.CheckAccess())
            {
                read();
            }
            else
            {
                app.Dispatcher.Invoke(read);
            }
            return strings;
        }

        /// <summary>
        /// Adds the string entries of <paramref name="dictionary"/> and its merged dictionaries;
        /// an entry of the dictionary itself wins over a merged one, as in resource lookup.
        /// </summary>
        private static void Collect(ResourceDictionary dictionary, Dictionary<string, string> strings)
        {
            foreach (DictionaryEntry entry in dictionary)
            {
                if (entry.Key is string key && entry.Value is string text)
                {
                    strings[key] = text;
                }
            }
            foreach (ResourceDictionary merged in dictionary.MergedDictionaries.Reverse())
            {
                Dictionary<string, string> inner = new Dictionary<string, string>();
                Collect(merged, inner);
                foreach (KeyValuePair<string, string> pair in inner.Where(p => !strings.ContainsKey(p.Key)))
                {
                    strings[pair.Key] = pair.Value;
                }
            }
        }

        private void SystemParameters_StaticPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(SystemParameters.HighContrast))
            {
                WindowsHighContrastTheme = true;
            }
        }

        #endregion
    }
}
