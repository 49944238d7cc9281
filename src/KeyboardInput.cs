/*
 * Installs a process-wide low-level keyboard hook that turns the right Alt key plus a letter,
 * digit or punctuation key into a special character typed through SendKeys. Shift chooses a second
 * character for most keys. The constructor registers KeyboardHookDelegate, which updates three
 * modifier flags on every key event and then matches the key code. A mapped key pressed with right
 * Alt sends its text and returns 1, so the original keystroke is swallowed; every other event goes
 * on through CallNextHookEx. The flags persist between calls, and Dispose or the finalizer removes
 * the hook.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace KeyboardMapping
{
    /// <summary>
    /// Owns one native hook handle for its lifetime. Create it on a thread that runs a Windows
    /// message loop, because Windows calls a low-level keyboard hook back on the thread that
    /// installed it.
    /// </summary>
    public class KeyboardInput : IDisposable
    {

        /// <summary>
        /// Modifier state kept between hook calls. Key-down and key-up events set these flags, and
        /// the hook also clears them itself after a mapping fires, so they can differ from the
        /// physical state of the keys.
        /// </summary>
        bool IsShiftKeyDown = false;
        bool IsCtrlDown = false;
        bool IsAltDown = false;


        /// <summary>
        /// Kept in a field so the garbage collector keeps the delegate alive while native code
        /// holds a pointer to it. A delegate reachable only from the native hook could be
        /// collected, and the next callback would then fail.
        /// </summary>
        WindowsHookHelper.HookDelegate keyBoardDelegate;
        /// <summary>
        /// Handle returned by SetWindowsHookEx and needed both for chaining and for unhooking;
        /// IntPtr.Zero means installation failed.
        /// </summary>
        IntPtr keyBoardHandle;
        /// <summary>
        /// Windows identifiers for the low-level keyboard hook type and the two key-release
        /// messages. Every other message that reaches the hook is treated as a key press.
        /// </summary>
        private const int WH_KEYBOARD_LL = 13;
        private const int WM_KEYUP = 0x101;
        private const int WM_SYSKEYUP = 0x105;
        

        public KeyboardInput()
        {
            keyBoardDelegate = new WindowsHookHelper.HookDelegate(KeyboardHookDelegate);
            // A zero module handle with thread id 0 asks for a hook on all keyboard input on the
            // desktop. The result is stored as returned, so a failed install leaves the handle at
            // zero.
            keyBoardHandle = WindowsHookHelper.SetWindowsHookEx(WH_KEYBOARD_LL, keyBoardDelegate, IntPtr.Zero, 0);
        }

        /// <summary>
        /// Called by Windows for each keyboard event. lParam points at a KBDLLHOOKSTRUCT. Returning
        /// 1 blocks the event from reaching later hooks and the focused window, while returning the
        /// result of CallNextHookEx lets it through.
        /// </summary>
        private IntPtr KeyboardHookDelegate(int Code, IntPtr wParam, IntPtr lParam)
        {

            // A negative code must be passed on untouched, so all mapping is skipped and control
            // falls straight to CallNextHookEx.
            if (Code >= 0)
            {
                // Reads only the first 32-bit field of the structure, the virtual-key code; the
                // scan code, flags and timestamp are ignored.
                int Key = Marshal.ReadInt32(lParam);
                // Example: pressing a key while right Alt is held produces WM_SYSKEYDOWN, so
                // IsKeyUp is false. Releasing it produces WM_KEYUP or WM_SYSKEYUP, so IsKeyUp is
                // true.
                bool IsKeyUp = wParam == (IntPtr)WM_KEYUP || wParam == (IntPtr)WM_SYSKEYUP;
                                                
                // 160 and 161 are left and right Shift, and both feed the same flag. Releasing one
                // Shift while the other is still held therefore clears the flag.
                if (Key == 160 || Key == 161)
                    IsShiftKeyDown = !IsKeyUp;

                // 162 and 163 are left and right Ctrl, sharing one flag the same way.
                if (Key == 162 || Key == 163)
                    IsCtrlDown = !IsKeyUp;

                // Only 165, the right Alt key, is tracked. Left Alt (164) never sets the flag, so
                // it never triggers a mapping.
                if (Key == 165)
                    IsAltDown = !IsKeyUp;

                
                // A
                if (Key == 65)
                {
                    // Ctrl is checked before Alt. With Ctrl and right Alt both held, A takes this
                    // branch and is passed on unmapped.
                    if (IsCtrlDown)
                    {
                        // The flag is cleared on the key's own event, so the Ctrl chord passes
                        // through once. A later mapped key with right Alt is then translated even
                        // if Ctrl is still physically down, until another Ctrl key-down sets the
                        // flag again.
                        IsCtrlDown = false;
                    }
                    else
                    {

                        // This fires on the key-down event. Right Alt held, no Ctrl, press A: the
                        // text is sent and IsAltDown is cleared. The matching key-up then arrives
                        // with the flag false and is passed on.
                        if (IsAltDown) {

                            // This block uses SendKeys.Send, which returns without waiting for the
                            // text to be processed; every key below uses SendWait instead.
                            if (IsShiftKeyDown)
                                SendKeys.Send("Ʌ");
                            else
                                SendKeys.Send("ʌ");
                            
                            // Both flags are reset after each mapped character. Holding right Alt
                            // and pressing A twice maps the second press only if a repeated Alt
                            // key-down set the flag again in between. The same holds for Shift and
                            // the uppercase choice.
                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            // The non-zero return swallows the A key-down, so only the sent
                            // character reaches the focused window.
                            return (IntPtr)1;
                        }
                    }
                    
                }

                // B
                if (Key == 66)
                {
                    // Every key below follows the same decision order: Ctrl first, then right Alt,
                    // and otherwise the event is handed on.
                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // Example: right Alt held, Shift up, B pressed. The second string is
                            // typed and the B key-down is swallowed; with Shift also held, the
                            // first string is typed instead.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ɓ");
                            else
                                SendKeys.SendWait("ɓ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }

                }


                // C
                if (Key == 67)
                {
                    // As with every letter here, the virtual-key code equals the uppercase ASCII
                    // code (67 for C), whatever the state of Shift or Caps Lock.
                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // Caps Lock is not consulted; only the tracked Shift flag chooses
                            // between the two strings.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ɔ");
                            else
                                SendKeys.SendWait("ɔ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }
                    }

                }

                // D
                if (Key == 68)
                {
                    // Ctrl+D takes this branch on its key-down and clears IsCtrlDown. Its key-up
                    // then finds both flags false and also passes through.
                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {

                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ɗ");
                            else
                                SendKeys.SendWait("ɗ");

                            // Releasing Shift or right Alt afterwards sets its flag to false
                            // again, which changes nothing because the flag is already false.
                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                   

                }


                // E
                if (Key == 69)
                {
                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }

                    else
                    {
                        // Right Alt without Shift gives the second string; right Alt with Shift
                        // gives the first.
                        if (IsAltDown)
                        {

                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ǝ");
                            else
                                SendKeys.SendWait("ә");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                    

                }

                // F
                if (Key == 70)
                {
                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {

                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ƒ");
                            else
                                SendKeys.SendWait("ƒ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            // Returning here ends the call, so none of the later key checks run
                            // for this event.
                            return (IntPtr)1;
                        }

                    }
                   
                }

                // G
                if (Key == 71)
                {
                    // A key-up of G while right Alt is still held also reaches the Alt check, but
                    // only if the flag was set again after the key-down mapping.
                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {

                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ɂ");
                            else
                                SendKeys.SendWait("ɂ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                   

                }


                // H
                if (Key == 72) 
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {

                            // Shift held with right Alt selects the first string for H; releasing
                            // Shift before pressing H selects the second.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ћ");
                            else
                                SendKeys.SendWait("ħ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                   
                }


                // I
                if (Key == 73) 
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // The mapped string is typed into whichever window has focus, because
                            // SendKeys targets the active application.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ɨ");
                            else
                                SendKeys.SendWait("ɨ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                   

                }

                //J
                if (Key == 74) 
                {

                    // Ctrl+J is never mapped, even with right Alt and Shift held.
                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ɉ");
                            else
                                SendKeys.SendWait("ɟ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                    
                }


                // K
                if (Key == 75)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // Example: right Alt down, Shift down, K down. The first string is
                            // sent, then IsAltDown and IsShiftKeyDown become false and 1 is
                            // returned.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ƙ");
                            else
                                SendKeys.SendWait("ƙ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                    

                }

                // L
                if (Key == 76)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // A single character is sent for each event, never the base letter as
                            // well, because the original key is blocked.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ɩ");
                            else
                                SendKeys.SendWait("ɩ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }

                   
                }

                // M
                if (Key == 77)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // SendWait blocks the hook callback until the text has been processed.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ɲ");
                            else
                                SendKeys.SendWait("ɲ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }

                    
                }


                // N
                if (Key == 78) 
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // Same mapping shape as every letter key: one string with Shift, one
                            // without.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ŋ");
                            else
                                SendKeys.SendWait("ŋ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                    

                }


                // O
                if (Key == 79)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // Key O maps to this pair of strings.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ɖ");
                            else
                                SendKeys.SendWait("ɖ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }

                   

                }

                // P
                if (Key == 80)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // Returning 1 here also means no other low-level hook further down the
                            // chain sees the P key-down.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ƥ");
                            else
                                SendKeys.SendWait("ƥ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                }

                // Q
                if (Key == 81)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // Q follows the same Ctrl, then Alt, order.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ɵ");
                            else
                                SendKeys.SendWait("ɵ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                    

                }

                // R
                if (Key == 82) 
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // Auto-repeat of a held R sends more key-downs, but after the first
                            // mapping IsAltDown is false, so the repeats reach the window as plain
                            // R.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ɍ");
                            else
                                SendKeys.SendWait("ɍ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                   
                }

                // S
                if (Key == 83)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // S takes its uppercase string only when a Shift key-down was seen
                            // after the last mapping.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ʃ");
                            else
                                SendKeys.SendWait("ʃ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                   

                }

                // T
                if (Key == 84)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // T behaves like every other letter; with no right Alt, the event
                            // falls through to CallNextHookEx below.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ʈ");
                            else
                                SendKeys.SendWait("ʈ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                    

                }

                // U
                if (Key == 85) 
                {
                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // Alt plus Shift plus U gives the first string.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ʊ");
                            else
                                SendKeys.SendWait("ʊ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                   

                }

                // V
                if (Key == 86)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // V uses the second string when Shift is not held.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ʋ");
                            else
                                SendKeys.SendWait("ʋ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                    

                }

                // W
                if (Key == 87) 
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // W maps to its own pair of strings.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ɛ");
                            else
                                SendKeys.SendWait("ɛ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                    

                }

                // X
                if (Key == 88)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // X follows the same pattern.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ɣ");
                            else
                                SendKeys.SendWait("ɣ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }


                }

                // Y
                if (Key == 89) 
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // Y sends one of two strings according to Shift.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ƴ");
                            else
                                SendKeys.SendWait("ƴ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                   

                }

                // Z
                if (Key == 90)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // Z is the last letter; the keys below are symbols and digits.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("Ӡ");
                            else
                                SendKeys.SendWait("ӡ");


                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                   

                }

                // `
                if (Key == 192)
                {

                    // 192 is a layout-dependent OEM key code, labelled here as the backtick key;
                    // on other layouts the same physical key can report a different code.
                    if (IsCtrlDown) {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // Several Shift strings in this section are single combining
                            // diacritics, which attach to the character already before the caret
                            // rather than standing alone.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("̧");
                            else
                                SendKeys.SendWait("§");


                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                    

                }


                // 0
                if (Key == 48)
                {

                    // Digits use codes 48 to 57, equal to the ASCII digits; numeric-keypad digits
                    // have different codes and are not mapped.
                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("̌");
                            else
                                SendKeys.SendWait("˯");                            

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                   
                }

                // 1
                if (Key == 49) 
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // Shift chooses the first string and no Shift the second, as with the
                            // letters.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("̀");
                            else
                                SendKeys.SendWait("¬");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                    

                }

                // 2
                if (Key == 50)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {

                        if (IsAltDown)
                        {
                            // With right Alt held, 2 follows the same choice.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("́");
                            else
                                SendKeys.SendWait("¤");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }
                    }

                   

                }

                // 3
                if (Key == 51)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // 3 follows the same order.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("̩");
                            else
                                SendKeys.SendWait("₵");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                    

                }

                // 4
                if (Key == 52)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {

                            // 4 follows the same order.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("€");
                            else
                                SendKeys.SendWait("£");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                   

                }

                // 5
                if (Key == 53)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {

                            // 5 follows the same order.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("°");
                            else
                                SendKeys.SendWait("₦");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                    

                }

                // 6
                if (Key == 54)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // Both strings for 6 are combining marks, so each one modifies the
                            // preceding character.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("̇");
                            else
                                SendKeys.SendWait("̣");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                    

                }

                // 7
                if (Key == 55)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // 7 likewise sends combining marks.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("̈");
                            else
                                SendKeys.SendWait("̤");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                    

                }

                // 8
                if (Key == 56)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // 8 likewise sends combining marks.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("̃");
                            else
                                SendKeys.SendWait("̰");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                    

                }

                // 9
                if (Key == 57) 
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // 9 follows the same order.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("̂");
                            else
                                SendKeys.SendWait("˰");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                    

                }

                // -
                if (Key == 189)
                {

                    // 189 and 187 are layout-dependent OEM codes, labelled here as minus and
                    // equals.
                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("̄");
                            else
                                SendKeys.SendWait("̱");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }

                    

                }

                // =
                if (Key == 187)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // The Shift choice works as for the digits.
                            if (IsShiftKeyDown)
                                SendKeys.SendWait("͆");
                            else
                                SendKeys.SendWait("̪");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }


                }

                // [
                if (Key == 219) 
                {

                    // 219 and 221 are OEM codes, labelled as the bracket keys.
                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // This key sends one string whether or not Shift is held, but the
                            // Shift flag is still cleared below. None of the strings contain the
                            // characters SendKeys treats as special, such as plus, caret, percent,
                            // tilde, parentheses or braces, so no escaping is needed.
                            SendKeys.SendWait("μ");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }
                   

                }

                // ]
                if (Key == 221)
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // The same single-string rule applies to the right bracket key.
                            SendKeys.SendWait("¶");
                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }


                }

                // ,
                if (Key == 188)
                {

                    // 188 and 190 are OEM codes, labelled as comma and period. Each sends a single
                    // string regardless of Shift.
                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            SendKeys.SendWait("«");
                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;
                        }

                    }


                }

                // .
                if (Key == 190) 
                {

                    if (IsCtrlDown)
                    {
                        IsCtrlDown = false;
                    }
                    else
                    {
                        if (IsAltDown)
                        {
                            // Period is the last mapped key.
                            SendKeys.SendWait("»");

                            IsAltDown = false;
                            IsShiftKeyDown = false;

                            return (IntPtr)1;

                        }

                    }


                }





            }

            // Reached by every event not swallowed above: negative codes, modifier keys, unmapped
            // keys, Ctrl chords, and mapped keys pressed without right Alt.
            return WindowsHookHelper.CallNextHookEx(keyBoardHandle, Code, wParam, lParam);


        }


        /// <summary>
        /// Guards against unhooking twice when both Dispose and the finalizer run.
        /// </summary>
        private bool disposed = false;

        /// <summary>
        /// Removes the hook. The finalizer can still run later, but the disposed flag makes its
        /// call do nothing.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
        }

        /// <summary>
        /// The disposing argument is not consulted. Both paths unhook, because the handle is an
        /// unmanaged resource.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // A zero handle means SetWindowsHookEx failed, so there is nothing to remove.
                if (keyBoardHandle != IntPtr.Zero)
                {
                    // The return value of UnhookWindowsHookEx is ignored.
                    WindowsHookHelper.UnhookWindowsHookEx(keyBoardHandle);
                }

                // Set even when no handle existed, so repeated calls return at once.
                disposed = true;
            }
        }

        /// <summary>
        /// If Dispose is never called, the hook stays installed until this object is collected.
        /// </summary>
        ~KeyboardInput()
        {
            Dispose(false);
        }


    }
}
