// The example host: does the configurator host's part (resources, main window, the device in the
// device service stand-in, the plug-in's lifecycle) so that the plug-in runs on Windows.
using System;
using System.Windows;
using Contract.Common;
using Ixtelin.Synapse3.Common;

namespace PluginHost
{
    /// <summary>
    /// The host application: merges the host's resource dictionary, adds the device and its first
    /// profile to the device service, sets the current device and shows the main window.
    /// </summary>
    public class App : Application
    {
        [STAThread]
        public static void Main()
        {
            new App().Run();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/Stubs;component/Resources/HostResources.xaml")
            });

            // The device and its first profile, through the device service's own client; Set
            // gives the device its handle and makes the profile active.
            var device = new Device { Product_ID = 620, Edition_ID = 0, Name = "Jamie Chroma", Layout = "US" };
            using (var profiles = new ProfileControllerClient())
            {
                profiles.Set(new Profile { ProfileId = Guid.NewGuid(), Name = "Default", Device = device });
            }

            ApplicationSetting settings = ApplicationSetting.GetApplicationSettingInstance();
            settings.CurrentDevice = new DeviceInfo(device);
            settings.PlugedDevices.Add(device);

            MainWindow = new HostWindow();
            MainWindow.Show();
        }
    }
}
