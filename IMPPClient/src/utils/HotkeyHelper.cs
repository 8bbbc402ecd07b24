/*
 * Registers system-wide hotkeys for a window and raises OnHotkey when one is pressed. The
 * constructor installs the object as an application message filter. RegisterHotkey creates a
 * global atom as each hotkey id and records it in the shared HotKeyManager.keyIDs, which
 * PreFilterMessage checks and UnregisterHotkeys releases.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;


namespace IMPP.Client.utils
{
    public class HotkeyHelper : IMessageFilter
    {
        IntPtr hWnd;
        
        public event HotkeyEventHandler OnHotkey;
        public enum KeyFlags
        {
            MOD_ALT = 0x0001,
            MOD_CONTROL = 0x0002,
            MOD_SHIFT = 0x0004,
            MOD_WIN = 0x0008
        }

        public HotkeyHelper(IntPtr hWnd)
        {
            this.hWnd = hWnd;
            Application.AddMessageFilter(this);
        }

        public int RegisterHotkey(Keys Key, KeyFlags keyflags,out uint success)
        {
            // A new GUID string makes each atom, and so each hotkey id, distinct.
            uint id = NativeMethods.GlobalAddAtom(Guid.NewGuid().ToString());
            success = NativeMethods.RegisterHotKey(hWnd, id, (uint)keyflags, (uint)Key);
            HotKeyManager.keyIDs.Add(Key, id);
            return (int)id;
        }

        public void UnregisterHotkeys()
        {
            Application.RemoveMessageFilter(this);

            
            // Every id in the shared table is released, not only those registered through this
            // instance.
            foreach (uint id in HotKeyManager.keyIDs.Values)
            {
                NativeMethods.UnregisterHotKey(hWnd, id);
                NativeMethods.GlobalDeleteAtom(id);
            }
            HotKeyManager.keyIDs.Clear();
        }

        public bool PreFilterMessage(ref Message m)
        {
            // 0x0312 is WM_HOTKEY, whose WParam carries the id of the pressed hotkey. Returning
            // true stops the message from being dispatched further.
            if (m.Msg == 0x0312 && OnHotkey != null)
            {
                foreach (uint Hotkey_Id in HotKeyManager.keyIDs.Values)
                {
                    if ((int)m.WParam == Hotkey_Id)
                    {
                        OnHotkey((int)m.WParam);
                        return true;
                    }
                }
            }
            return false;
        }

        private class NativeMethods
        {
            [DllImport("user32.dll")]
            public static extern uint RegisterHotKey(IntPtr hWnd, uint id, uint fsModifiers, uint vk);
            [DllImport("user32.dll")]
            public static extern uint UnregisterHotKey(IntPtr hWnd, uint id);
            [DllImport("kernel32.dll")]
            public static extern uint GlobalAddAtom(string lpString);
            [DllImport("kernel32.dll")]
            public static extern uint GlobalDeleteAtom(uint nAtom);
        }
    }
}
