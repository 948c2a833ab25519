// The example host: does the configurator host's part (resources, main window, the devices in the
// device service stand-in, the plug-in's lifecycle) so that the plug-in runs on Windows.
using System;
using System.Windows;
using Contract.Common;
using Contract.KeymappingsLib;
using Contract.LightingEffectsLib;
using Contract.MacroLib;
using Ixtelin.Synapse3.Common;

namespace PluginHost
{
    /// <summary>
    /// The host application: merges the host's resource dictionary, puts into the device service
    /// what the host's device detection, macro module and lighting module would have put there
    /// (the device with two profiles, a mouse with two profiles and two keymaps, two macros, two
    /// light packs), sets
    /// the current device and shows the main window.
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

            // The devices and their profiles, through the device service's own client; Set gives a
            // device its handle and makes the profile active, so "Default" is set again last.
            var device = new Device { Product_ID = 620, Edition_ID = 0, Name = "Jamie Chroma", Layout = "US" };
            var mouse = new Device { Product_ID = 132, Edition_ID = 0, Name = "Jamie Mouse" };
            using (var profiles = new ProfileControllerClient())
            {
                var defaultProfile = new Profile { ProfileId = Guid.NewGuid(), Name = "Default", Device = device };
                profiles.Set(defaultProfile);
                profiles.Set(new Profile { ProfileId = Guid.NewGuid(), Name = "Gaming", Device = device });
                profiles.Set(defaultProfile);
                profiles.Set(new Profile { ProfileId = Guid.NewGuid(), Name = "Office", Device = mouse });
                profiles.Set(new Profile { ProfileId = Guid.NewGuid(), Name = "Shooter", Device = mouse });
            }

            // The mouse's keymaps, as its own module would have made them.
            using (var keymaps = new KeymappingClient())
            {
                keymaps.CreateKeymapping(mouse.Handle, "Everyday");
                keymaps.CreateKeymapping(mouse.Handle, "Sniper");
            }

            // The macros the macro module would have recorded.
            using (var macros = new MacroClient())
            {
                macros.Create("Copy and paste", MacroType.STANDARD);
                macros.Create("Say hi", MacroType.STANDARD);
            }

            // The light packs the lighting module would have made; the first one plays.
            using (var lighting = new LightingEffectsClient())
            {
                LightingEffects ocean = lighting.CreateLightPacSync("Ocean");
                lighting.CreateLightPacSync("Sunset");
                lighting.SetActiveLightPacSync(ocean.Guid);
            }

            ApplicationSetting settings = ApplicationSetting.GetApplicationSettingInstance();
            settings.CurrentDevice = new DeviceInfo(device);
            settings.PlugedDevices.Add(device);
            settings.PlugedDevices.Add(mouse);

            MainWindow = new HostWindow();
            MainWindow.Show();
        }
    }
}
