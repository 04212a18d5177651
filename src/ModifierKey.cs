/*
 * Provides on-screen buttons that act as latched modifier keys. NonSelectableButton never takes
 * focus and re-raises clicks through its own OnClicked event. ModifierKey toggles on each click,
 * injecting a key-down or key-up for its key code through SendInput and swapping colours to show
 * the state. ControlKey supplies the code held in vk_Control and labels itself Ctrl. The pressed
 * flag changes only when SendInput reports a nonzero count, so a failed send leaves both the state
 * and the colours as they were.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Button = System.Windows.Forms.Button;
using System.Drawing;

namespace Agilent.BELDEREX.GuiModels {
    public class NonSelectableButton : Button {
        public NonSelectableButton() {
            // With Selectable off the button cannot receive focus, so clicking it does not take
            // focus from the control the injected keys are meant for.
            this.SetStyle(ControlStyles.Selectable, false) ;
            // Fallback keeps onClicked non-null, so OnClick can invoke it without a null check.
            onClicked = Fallback ;
        }

		#region Duplication of virtual functions
		protected override void OnClick(EventArgs e) {
            base.OnClick(e) ;
            // base.OnClick raises the standard Click first, so Click subscribers run before
            // OnClicked subscribers.
            onClicked(this, e) ;
		}
		#endregion

        #region Duplication of event and event handler
        private void Fallback(object sender, EventArgs args) {}
        private EventHandler onClicked ;

        public event EventHandler OnClicked {
            add { onClicked += value ; }
            remove { onClicked -= value ; }
        }
        #endregion
    }

    public class ModifierKey : NonSelectableButton {
        #region SendInput user32.dll which available on Windows 2000 or later
        [DllImport("user32.dll")]
        static extern unsafe uint SendInput(uint nInputs, byte* pInputs, int size) ;

        /// <summary>
        /// One static buffer is shared by all instances; KeyPush and KeyRelease overwrite its key
        /// code, flag and extra info before each send. It is the 28-byte keyboard record (type 1) of
        /// KeybdInput.cs; the nested 24-byte struct below is not used.
        /// </summary>
        private static GuiModels.KeybdInput input = new GuiModels.KeybdInput() ;
        [StructLayout(LayoutKind.Sequential)]
        private struct KeybdInput {
            #region Constants for byte-array conversion
            /// <summary>
            /// The buffer is 24 bytes, laid out as the offsets below; bytes 20 to 23 stay zero. It is
            /// not sent: SendInput takes the 28-byte record of KeybdInput.cs.
            /// </summary>
            private static readonly int numBytes = 24 ;
            private static readonly int indexType = 0 ;
            private static readonly int indexKeyCode = 4 ;
            private static readonly int indexKeyScan = 6 ;
            private static readonly int indexFlag = 8 ;
            private static readonly int indexTimestamp = 12 ;
            private static readonly int indexExtraInfo = 16 ;
            #endregion

            public uint Type ;
            public short KeyCode ;
            public short KeyScan ;
            public uint Flag ;
            public uint Timestamp ;
            public IntPtr ExtraInfo ;

            public byte[] ToByteArray() {
                byte[] bytes = new byte[numBytes] ;
                Array.Copy(BitConverter.GetBytes(Type), 0, bytes, indexType, sizeof(uint)) ;
                Array.Copy(BitConverter.GetBytes(KeyCode), 0, bytes, indexKeyCode, sizeof(short)) ;
                Array.Copy(BitConverter.GetBytes(KeyScan), 0, bytes, indexKeyScan, sizeof(short)) ;
                Array.Copy(BitConverter.GetBytes(Flag), 0, bytes, indexFlag, sizeof(uint)) ;
                Array.Copy(BitConverter.GetBytes(Timestamp), 0, bytes, indexTimestamp, sizeof(uint)) ;
                // ExtraInfo is narrowed with ToInt32 and stored as four bytes at offset 16.
                Array.Copy(BitConverter.GetBytes(ExtraInfo.ToInt32()), 0, bytes, indexExtraInfo, sizeof(uint)) ;
                return bytes ;
            }
        }

        /// <summary>
        /// Serialises the shared record and pins the bytes with fixed, so their address stays valid
        /// during the native call. It sends one record, passing the array length as the size. The
        /// result is the count of events SendInput inserted, and 0 means failure.
        /// </summary>
        private unsafe uint SendKeyCode() {
            byte[] bytes = input.ToByteArray() ;
            fixed (byte* pInput = bytes) {
                return SendInput(1, pInput, bytes.Length) ;
            }
        }

        [DllImport("user32.dll")]
        private static extern IntPtr GetMessageExtraInfo() ;
        #endregion

        /// <summary>
        /// Key code 0 is used when no code is given.
        /// </summary>
        public ModifierKey() : this(0) {}

        public ModifierKey(short keyCode) {
            this.keyCode = keyCode ;
            pressed = false ;
        }

        private short keyCode ;
        private bool pressed ;

		#region Attributes
		public bool Pressed {
			get { return pressed ; }
		}
		#endregion

        #region Public method
        /// <summary>
        /// Down and Up go through the same guarded paths as clicks, so calling Down twice sends
        /// only one key-down.
        /// </summary>
        public void Down() {
            KeyPush() ;
        }

        public void Up() {
            KeyRelease() ;
        }
        #endregion

		#region Duplication of virtual functions
		/// <summary>
		/// Hiding the button releases a held key, so the modifier is not left down with no visible
		/// button to release it.
		/// </summary>
		protected override void OnVisibleChanged(EventArgs e) {
			base.OnVisibleChanged(e) ;
			if (!Visible) {
				KeyRelease() ;
			}
		}

        /// <summary>
        /// This runs after base.OnClick, so Click and OnClicked subscribers still see Pressed as it
        /// was before this click.
        /// </summary>
        protected override void OnClick(EventArgs e) {
            base.OnClick(e) ;
            if (pressed) {
                KeyRelease() ;
            } else {
                KeyPush() ;
            }
        }
        #endregion

        #region Utility method for SendInput wrapper
        /// <summary>
        /// On a first click, with pressed false, this writes the key code, the down flag and the
        /// extra info, then sends. If SendInput returns 1, pressed becomes true and the colours
        /// turn dark. Because input is static and shared, every instance overwrites all three
        /// fields before each send.
        /// </summary>
        private void KeyPush() {
            if (!pressed) {
                input.KeyCode = keyCode ;
                input.Flag = GuiModels.KeybdInput.KeyEvent_KeyDown ;
                input.ExtraInfo = GetMessageExtraInfo() ;
                if (SendKeyCode() > 0) {
                    pressed = true ;
                    BackColor = SystemColors.ControlDarkDark ;
                    ForeColor = SystemColors.ControlLightLight ;
                }
            }
        }

        /// <summary>
        /// If the send fails, pressed stays true, so the next click tries the release again instead
        /// of pushing.
        /// </summary>
        private void KeyRelease() {
            if (pressed) {
                input.KeyCode = keyCode ;
                // KeyEvent_KeyUp marks this input as a key release, in contrast to the KeyEvent_KeyDown used by KeyPush.
                input.Flag = GuiModels.KeybdInput.KeyEvent_KeyUp ;
                input.ExtraInfo = GetMessageExtraInfo() ;
                if (SendKeyCode() > 0) {
                    pressed = false ;
                    BackColor = SystemColors.Window ;
                    ForeColor = SystemColors.ControlText ;
                }
            }
        }
        #endregion
    }

	public class ControlKey : ModifierKey {
		private static readonly short vk_Control = 0x0011 ;
		
		public ControlKey() 
			: base(vk_Control) {
			this.Text = "Ctrl" ;
		}
	}
}
