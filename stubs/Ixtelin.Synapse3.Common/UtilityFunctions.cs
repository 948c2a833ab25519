// Stand-in for the configurator host's framework (Ixtelin.Synapse3.Common): the host's shared helpers, events and lists.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Contract.MacroLib;
using Contract.MappingsLib;
using Gma.System.MouseKeyHook;
using Keys = System.Windows.Forms.Keys;
using Device = Contract.Common.Device;

namespace Ixtelin.Synapse3.Common
{
    /// <summary>
    /// The host's shared helpers: key filters, visual tree search, enum texts, the on-board
    /// memory checks, the product name position, the navigation history and the host events.
    /// </summary>
    public static class UtilityFunctions
    {
        #region Fields

        /// <summary>
        /// Width of a side panel (button list or button action) beside the product picture.
        /// </summary>
        private const int SidePanelWidth = 227;

        private static readonly Dictionary<CallBackType, Func<object, bool>> pluginCallBacks = new Dictionary<CallBackType, Func<object, bool>>();

        /// <summary>
        /// Keys that are not recorded as keyboard keys: media, browser, launch and power keys.
        /// </summary>
        private static readonly HashSet<Keys> specialKeys = new HashSet<Keys>
        {
            Keys.None, Keys.VolumeMute, Keys.VolumeDown, Keys.VolumeUp, Keys.MediaNextTrack, Keys.MediaPreviousTrack,
            Keys.MediaStop, Keys.MediaPlayPause, Keys.LaunchMail, Keys.SelectMedia, Keys.LaunchApplication1,
            Keys.LaunchApplication2, Keys.BrowserBack, Keys.BrowserForward, Keys.BrowserRefresh, Keys.BrowserStop,
            Keys.BrowserSearch, Keys.BrowserFavorites, Keys.BrowserHome, Keys.Sleep
        };

        /// <summary>
        /// Keys whose own action (menu, focus move, start menu) the host suppresses while a key is recorded.
        /// </summary>
        private static readonly HashSet<Keys> hostActionKeys = new HashSet<Keys>
        {
            Keys.Menu, Keys.LMenu, Keys.RMenu, Keys.F10, Keys.Tab, Keys.LWin, Keys.RWin, Keys.Apps
        };

        #endregion

        #region Shared lists

        /// <summary>
        /// Ids of the profiles whose on-board memory save is still running.
        /// </summary>
        public static List<Guid> OBMProcessingProfilesIds { get; } = new List<Guid>();

        /// <summary>
        /// On-board memory slots whose last save failed.
        /// </summary>
        public static List<int> OBMErrorsInfoList { get; } = new List<int>();

        /// <summary>
        /// The host's menu entries (plug-in type) and their menu index. The host fills it.
        /// </summary>
        public static Dictionary<string, int> pluginListDictionary { get; } = new Dictionary<string, int>();

        #endregion

        #region Events

        /// <summary>
        /// Raised by the host when the UI language changed.
        /// </summary>
        public static event Action LanguageChange;

        /// <summary>
        /// Raised by the host when the UI theme changed.
        /// </summary>
        public static event Action<SynapseUiTheme> ThemeChange;

        #endregion

        #region Keys

        /// <summary>
        /// Whether a key release is one the recorder takes (not a special key).
        /// </summary>
        public static bool ValidateKeyUp(KeyEventArgsExt e)
        {
            return e != null && !CheckSpecialKeyPress(e.KeyCode);
        }

        /// <summary>
        /// Whether a key press must be kept from the host, because the host would act on it
        /// (menu activation, focus move, start menu) while the key is recorded.
        /// </summary>
        public static bool IsHandleKeyDown(KeyEventArgsExt e)
        {
            return e != null && hostActionKeys.Contains(e.KeyCode);
        }

        /// <summary>
        /// Whether <paramref name="key"/> is a special key (media, browser, launch or power key),
        /// which is not recorded as a keyboard key.
        /// </summary>
        public static bool CheckSpecialKeyPress(Keys key)
        {
            return specialKeys.Contains(key);
        }

        #endregion

        #region Visual tree

        /// <summary>
        /// The first descendant of <paramref name="parent"/> of type T (depth first), or null.
        /// </summary>
        public static T FindVisualChild<T>(DependencyObject parent) where T : DependencyObject
        {
            if (parent == null)
            {
                return null;
            }
            int count = VisualTreeHelper.GetChildrenCount(parent);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                if (child is T found)
                {
                    return found;
                }
                T inner = FindVisualChild<T>(child);
                if (inner != null)
                {
                    return inner;
                }
            }
            return null;
        }

        /// <summary>
        /// Every descendant of <paramref name="root"/> of type T (depth first).
        /// </summary>
        public static IEnumerable<T> FindVisualChildren<T>(DependencyObject root) where T : DependencyObject
        {
            if (root == null)
            {
                yield break;
            }
            int count = VisualTreeHelper.GetChildrenCount(root);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(root, i);
                if (child is T found)
                {
                    yield return found;
                }
                foreach (T inner in FindVisualChildren<T>(child))
                {
                    yield return inner;
                }
            }
        }

        /// <summary>
        /// The element of type T named <paramref name="name"/> under <paramref name="root"/>
        /// (the root included), or null. The visual tree is searched, and the logical tree too,
        /// so that parts not yet rendered are found.
        /// </summary>
        public static T FindElementByName<T>(DependencyObject root, string name) where T : FrameworkElement
        {
            if (root == null)
            {
                return null;
            }
            HashSet<DependencyObject> seen = new HashSet<DependencyObject>();
            Queue<DependencyObject> queue = new Queue<DependencyObject>();
            queue.Enqueue(root);
            seen.Add(root);
            while (queue.Count > 0)
            {
                DependencyObject current = queue.Dequeue();
                if (current is T element && element.Name == name)
                {
                    return element;
                }
                if (current is Visual || current is System.Windows.Media.Media3D.Visual3D)
                {
                    int count = VisualTreeHelper.GetChildrenCount(current);
                    for (int i = 0; i < count; i++)
                    {
                        DependencyObject child = VisualTreeHelper.GetChild(current, i);
                        if (seen.Add(child))
                        {
                            queue.Enqueue(child);
                        }
                    }
                }
                foreach (object logical in LogicalTreeHelper.GetChildren(current))
                {
                    if (logical is DependencyObject child && seen.Add(child))
                    {
                        queue.Enqueue(child);
                    }
                }
            }
            return null;
        }

        #endregion

        #region Devices

        /// <summary>
        /// The device service's view of <paramref name="d"/>: a plain Device with its values.
        /// </summary>
        public static Device ConvertDevice(DeviceInfo d)
        {
            if (d == null)
            {
                return null;
            }
            return new Device
            {
                Product_ID = d.Product_ID,
                Edition_ID = d.Edition_ID,
                Name = d.Name,
                Layout = d.Layout,
                Handle = d.Handle
            };
        }

        /// <summary>
        /// Makes the device's name findable as the application resource "&lt;Product_ID&gt;_&lt;Edition_ID&gt;".
        /// The name comes from the host's resources if present, else from a plugged or current
        /// device with the same ids, else from <paramref name="d"/> itself; with no name known,
        /// nothing is added.
        /// </summary>
        public static void AddDeviceResources(Device d)
        {
            Application app = Application.Current;
            if (d == null || app == null)
            {
                return;
            }
            string key = d.Product_ID + "_" + d.Edition_ID;
            OnUiThread(app, () =>
            {
                if (app.TryFindResource(key) != null)
                {
                    return;
                }
                ApplicationSetting setting = ApplicationSetting.GetApplicationSettingInstance();
                IEnumerable<Device> known = setting.PlugedDevices.Concat(new Device[] { setting.CurrentDevice });
                string name = known.Where(k => k != null && k.Product_ID == d.Product_ID && k.Edition_ID == d.Edition_ID)
                                   .Select(k => k.Name)
                                   .FirstOrDefault(n => !string.IsNullOrEmpty(n));
                if (string.IsNullOrEmpty(name))
                {
                    name = d.Name;
                }
                if (!string.IsNullOrEmpty(name))
                {
                    app.Resources[key] = name;
                }
            });
        }

        #endregion

        #region Layout

        /// <summary>
        /// Moves the product name cover of the host window ("bottomProductCover") clear of the
        /// side panels that are shown.
        /// </summary>
        public static void UpdateProductNamePosition(bool isListVisible, bool isActionVisible)
        {
            PlaceProductCover(isListVisible, isActionVisible, SidePanelWidth);
        }

        /// <summary>
        /// Shows or hides a side panel (the button list or the button action panel) at
        /// <paramref name="width"/>; the optional <paramref name="dummy"/> stands in its place
        /// while it is hidden. Then the product name cover follows the panels that are shown.
        /// </summary>
        public static void ShowHideButtonMapping(StackPanel panel, bool show, bool isListVisible, bool isActionVisible, FrameworkElement dummy = null, int width = SidePanelWidth)
        {
            if (panel != null)
            {
                panel.Width = width;
                panel.Visibility = show ? Visibility.Visible : Visibility.Collapsed;
            }
            if (dummy != null)
            {
                dummy.Visibility = show ? Visibility.Collapsed : Visibility.Visible;
            }
            PlaceProductCover(isListVisible, isActionVisible, width);
        }

        /// <summary>
        /// Sets the margins of "bottomProductCover" to the widths of the side panels shown.
        /// </summary>
        private static void PlaceProductCover(bool isListVisible, bool isActionVisible, int width)
        {
            Grid cover = FindElementByName<Grid>(Application.Current?.MainWindow, "bottomProductCover");
            if (cover != null)
            {
                cover.Margin = new Thickness(isListVisible ? width : 0, 0, isActionVisible ? width : 0, 0);
            }
        }

        #endregion

        #region Settings

        /// <summary>
        /// Saves the application settings' first-run flags.
        /// </summary>
        public static void UpdateSetting()
        {
            ApplicationSetting.GetApplicationSettingInstance().Save();
        }

        #endregion

        #region Enum texts

        /// <summary>
        /// The fixed text of an enum member: its StringValue attribute, else its name.
        /// Members that share a value give the text of the first one declared.
        /// </summary>
        public static string GetStringValue(this Enum value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            FieldInfo field = FirstField(value);
            if (field == null)
            {
                return value.ToString();
            }
            StringValueAttribute attribute = field.GetCustomAttribute<StringValueAttribute>();
            return attribute != null ? attribute.Value : field.Name;
        }

        /// <summary>
        /// The text of an enum member in the UI language: the host resource
        /// "&lt;EnumType&gt;_&lt;Member&gt;" (first member declared with that value), else its string value.
        /// </summary>
        public static string GetLocalizedValue(this Enum value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            FieldInfo field = FirstField(value);
            Application app = Application.Current;
            if (field != null && app != null)
            {
                string key = value.GetType().Name + "_" + field.Name;
                string text = null;
                OnUiThread(app, () => text = app.TryFindResource(key) as string);
                if (text != null)
                {
                    return text;
                }
            }
            return GetStringValue(value);
        }

        /// <summary>
        /// The first field declared for the value of <paramref name="value"/>.
        /// </summary>
        private static FieldInfo FirstField(Enum value)
        {
            Type type = value.GetType();
            return type.GetFields(BindingFlags.Public | BindingFlags.Static)
                       .OrderBy(f => f.MetadataToken)
                       .FirstOrDefault(f => Equals(f.GetValue(null), value));
        }

        #endregion

        #region On-board memory

        /// <summary>
        /// Whether the device's on-board memory can store the mapping: keys, mouse functions,
        /// multimedia keys, sensitivity, brightness, disable, Hypershift and macros played once,
        /// a number of times, while pressed or toggled. Functions the host's software carries
        /// out (text, program launch, lighting and profile switching, shortcuts, charms,
        /// inter-device actions) cannot be stored.
        /// </summary>
        public static bool IsValid(this Mapping m)
        {
            if (m == null)
            {
                return false;
            }
            switch (m.MappingGroup)
            {
                case MappingGroup.KeyboardFunction:
                case MappingGroup.Multimedia:
                case MappingGroup.Sensitivity:
                case MappingGroup.LightingManager:
                case MappingGroup.Disable:
                case MappingGroup.HyperShift:
                    return true;
                case MappingGroup.MouseFunction:
                    return m.MouseGroup != null
                        && m.MouseGroup.MouseAssignment != MouseAssignment.None
                        && m.MouseGroup.MouseAssignment != MouseAssignment.WinLock
                        && m.MouseGroup.MouseAssignment != MouseAssignment.AutoLine
                        && m.MouseGroup.MouseAssignment != MouseAssignment.AutoMove;
                case MappingGroup.macros:
                    if (m.MacroGroup == null)
                    {
                        return false;
                    }
                    switch (m.MacroGroup.MacroPlaybackOption)
                    {
                        case MacroPlaybackOption.Default:
                        case MacroPlaybackOption.Once:
                        case MacroPlaybackOption.RepeatCount:
                        case MacroPlaybackOption.RepeatWhileHeldDown:
                        case MacroPlaybackOption.ToggleOn:
                            return true;
                        default:
                            return false;
                    }
                default:
                    return false;
            }
        }

        /// <summary>
        /// Whether the device's on-board memory can store the macro: it holds key and button
        /// events only, not a continuous (recorded movement) macro.
        /// </summary>
        public static bool IsValid(this Macro m)
        {
            return m != null && m.Type != MacroType.CONTINUOUS;
        }

        #endregion

        #region Collections

        /// <summary>
        /// Sorts <paramref name="list"/> in place by <paramref name="cmp"/>, moving its items so
        /// that bindings follow.
        /// </summary>
        public static void Sort<T>(ObservableCollection<T> list, Comparison<T> cmp)
        {
            if (list == null || cmp == null)
            {
                return;
            }
            List<T> sorted = list.ToList();
            sorted.Sort(cmp);
            for (int target = 0; target < sorted.Count; target++)
            {
                int current = target;
                while (current < list.Count && !ReferenceEquals(list[current], sorted[target]) && !Equals(list[current], sorted[target]))
                {
                    current++;
                }
                if (current != target && current < list.Count)
                {
                    list.Move(current, target);
                }
            }
        }

        #endregion

        #region Navigation history

        /// <summary>
        /// Records a visit in the user navigation history. A new visit (<paramref name="isBackForward"/>
        /// -1) is added as the current entry; a back/forward visit makes the matching entry current,
        /// or is added when there is none.
        /// </summary>
        public static void TraceAndUpdateUserNavigationHistory(UserNavigationModel m, int isBackForward)
        {
            if (m == null)
            {
                return;
            }
            UserNavigationHistory history = UserNavigationHistory.GetInstance();
            UserNavigationModel entry = null;
            if (isBackForward != -1)
            {
                entry = history.UserNavigation.FirstOrDefault(p => p.MenuItem == m.MenuItem
                                                                 && p.SubMenuItemIndex == m.SubMenuItemIndex
                                                                 && p.DeviceName == m.DeviceName);
            }
            foreach (UserNavigationModel item in history.UserNavigation)
            {
                item.IsCurrent = false;
            }
            if (entry == null)
            {
                entry = m;
                history.Add(entry);
            }
            entry.IsCurrent = true;
            history.IsHistoryUpdate = true;
        }

        #endregion

        #region Plug-in callbacks

        /// <summary>
        /// Registers the current plug-in's answer to the host request <paramref name="t"/>.
        /// </summary>
        public static void SetCurrentPluginCallBack(CallBackType t, Func<object, bool> cb)
        {
            lock (pluginCallBacks)
            {
                pluginCallBacks[t] = cb;
            }
        }

        /// <summary>
        /// The current plug-in's answer to the host request <paramref name="t"/>; false when it
        /// registered none.
        /// </summary>
        public static bool InvokeCurrentPluginCallBack(CallBackType t, object arg)
        {
            Func<object, bool> cb;
            lock (pluginCallBacks)
            {
                pluginCallBacks.TryGetValue(t, out cb);
            }
            return cb != null && cb(arg);
        }

        /// <summary>
        /// Drops the callbacks of the current plug-in.
        /// </summary>
        public static void RemoveCurrentPluginCallBack()
        {
            lock (pluginCallBacks)
            {
                pluginCallBacks.Clear();
            }
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Runs <paramref name="action"/> on the application's UI thread.
        /// </summary>
        private static void OnUiThread(Application app, Action action)
        {
            if (app.Dispatcher.CheckAccess())
            {
                action();
            }
            else
            {
                app.Dispatcher.Invoke(action);
            }
        }

        #endregion
    }
}
