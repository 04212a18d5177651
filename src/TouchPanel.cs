/*
 * Mirrors a touch panel on/off switch onto LED 1 of a KeyControlDirect bound to a control, where a
 * lit LED means the panel is disabled. Each change, whether from the AssertingOff setter or from
 * one specific key event, is announced by signalling a named system event.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using KeyControl;

namespace Agilent.BELDEREX.GuiModels
{
    public class TouchPanel : IDisposable
    {
        KeyControlDirect keyControl;

        public TouchPanel(Control receiver)
        {
            if (receiver == null)
            {
                throw new ArgumentNullException();
            }

            keyControl = new KeyControlDirect(receiver);
            keyControl.OnDirectEvent += new KeyControlDirect.DirectEventHandler(ToggleTouchPanelFunction);
        }

        /// <summary>
        /// True while LED 1 is lit. Reading refreshes the LED state first, and writing lights or
        /// clears the LED and then signals the opposite panel state.
        /// </summary>
        public bool AssertingOff
        {
            get
            {
                keyControl.RefreshLEDState();
                return keyControl.GetLEDState(1);
            }

            set
            {
                keyControl.SetLEDOn(1, value);
                EnableTouchPanel(!value);
            }
        }

        public void Dispose()
        {
            keyControl.Dispose();
        }

        private void ToggleTouchPanelFunction(object sender, KeyControlDirect.DirectEventArgs args)
        {
            if (args.Key != (uint)HardKeys.CTRL_FN4 || args.Param != 2)
            {
                return;
            }

            if (args.Action != (uint)Key.EventCheck.BUTTON_DOWN_UP)
            {
                return;
            }

            keyControl.RefreshLEDState();

            // Flip the LED. For example, an unlit LED becomes lit, and then the disabled event is
            // signalled.
            bool state = !keyControl.GetLEDState(1);
            keyControl.SetLEDOn(1,state);
            EnableTouchPanel(!state);
        }

        public static void EnableTouchPanel(bool enable)
        {
            string eventName = enable
                ? @"Global\StaTouchPanelEnabled"
                : @"Global\StaTouchPanelDisabled";

            // Opening fails when no process has created the event, and that or any other exception
            // is ignored.
            try
            {
                using (EventWaitHandle handle = EventWaitHandle.OpenExisting(eventName))
                {
                    handle.Set();
                }
            }
            catch (Exception)
            { }
        }
    }
}
