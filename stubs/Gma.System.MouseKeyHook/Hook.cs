// Stand-in for the global key hook library (Gma.System.MouseKeyHook): raises the keys the host application receives, taken from WPF's InputManager.
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Input;

namespace Gma.System.MouseKeyHook
{
    /// <summary>
    /// Entry point of the key hook.
    /// </summary>
    public static class Hook
    {
        /// <summary>
        /// Starts listening to the keys of the calling thread's application and returns the events; Dispose stops it.
        /// </summary>
        public static IKeyboardMouseEvents GlobalEvents()
        {
            return new InputManagerKeyEvents(InputManager.Current);
        }
    }

    /// <summary>
    /// Key events of the hook; disposing stops them.
    /// </summary>
    public interface IKeyboardMouseEvents : IDisposable
    {
        /// <summary>
        /// Raised when a key goes down.
        /// </summary>
        event EventHandler<KeyEventArgsExt> KeyDownExt;

        /// <summary>
        /// Raised when a key goes up.
        /// </summary>
        event EventHandler<KeyEventArgsExt> KeyUpExt;
    }

    /// <summary>
    /// Key event arguments with the key's scan code and extended flag.
    /// </summary>
    public class KeyEventArgsExt : global::System.Windows.Forms.KeyEventArgs
    {
        /// <summary>
        /// Creates the arguments for a key (with its modifier flags), its scan code and extended flag.
        /// </summary>
        public KeyEventArgsExt(Keys keyData, int scanCode, bool isExtended)
            : base(keyData)
        {
            ScanCode = scanCode;
            IsExtended = isExtended;
        }

        /// <summary>
        /// Hardware scan code of the key (without the extended prefix).
        /// </summary>
        public int ScanCode { get; }

        /// <summary>
        /// True for an extended key (right Ctrl/Alt, arrows, navigation block …).
        /// </summary>
        public bool IsExtended { get; }
    }

    /// <summary>
    /// Listens to KeyDown/KeyUp before WPF routes them and raises them as KeyEventArgsExt.
    /// </summary>
    internal sealed class InputManagerKeyEvents : IKeyboardMouseEvents
    {
        #region Native

        private const uint MAPVK_VK_TO_VSC_EX = 4;

        [DllImport("user32.dll")]
        private static extern uint MapVirtualKey(uint uCode, uint uMapType);

        #endregion

        private InputManager _inputManager;

        public event EventHandler<KeyEventArgsExt> KeyDownExt;

        public event EventHandler<KeyEventArgsExt> KeyUpExt;

        public InputManagerKeyEvents(InputManager inputManager)
        {
            _inputManager = inputManager;
            _inputManager.PreProcessInput += InputManager_PreProcessInput;
        }

        private void InputManager_PreProcessInput(object sender, PreProcessInputEventArgs e)
        {
            var wpfArgs = e.StagingItem.Input as global::System.Windows.Input.KeyEventArgs;
            if (wpfArgs == null)
            {
                return;
            }

            bool isDown = wpfArgs.RoutedEvent == Keyboard.KeyDownEvent;
            bool isUp = wpfArgs.RoutedEvent == Keyboard.KeyUpEvent;
            if (!isDown && !isUp)
            {
                return;
            }

            var handler = isDown ? KeyDownExt : KeyUpExt;
            if (handler == null)
            {
                return;
            }

            var args = CreateArgs(wpfArgs);
            handler(this, args);
            if (args.Handled)
            {
                wpfArgs.Handled = true;
            }
        }

        /// <summary>
        /// Converts a WPF key event: the virtual key with the held modifiers, and the scan code from the system key map.
        /// </summary>
        private static KeyEventArgsExt CreateArgs(global::System.Windows.Input.KeyEventArgs wpfArgs)
        {
            Key key = wpfArgs.Key;
            if (key == Key.System)
            {
                key = wpfArgs.SystemKey;
            }
            else if (key == Key.ImeProcessed)
            {
                key = wpfArgs.ImeProcessedKey;
            }
            else if (key == Key.DeadCharProcessed)
            {
                key = wpfArgs.DeadCharProcessedKey;
            }

            int virtualKey = KeyInterop.VirtualKeyFromKey(key);
            Keys keyData = (Keys)virtualKey;
            ModifierKeys modifiers = Keyboard.Modifiers;
            if (modifiers.HasFlag(ModifierKeys.Shift))
            {
                keyData |= Keys.Shift;
            }
            if (modifiers.HasFlag(ModifierKeys.Control))
            {
                keyData |= Keys.Control;
            }
            if (modifiers.HasFlag(ModifierKeys.Alt))
            {
                keyData |= Keys.Alt;
            }

            // The extended form gives 0xE0 or 0xE1 in the high byte for extended keys.
            uint scan = MapVirtualKey((uint)virtualKey, MAPVK_VK_TO_VSC_EX);
            uint prefix = scan & 0xFF00;
            bool isExtended = prefix == 0xE000 || prefix == 0xE100;

            return new KeyEventArgsExt(keyData, (int)(scan & 0xFF), isExtended);
        }

        /// <summary>
        /// Stops listening.
        /// </summary>
        public void Dispose()
        {
            if (_inputManager != null)
            {
                _inputManager.PreProcessInput -= InputManager_PreProcessInput;
                _inputManager = null;
            }
        }
    }
}
