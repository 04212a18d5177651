/*
 * Builds a 28-byte little-endian record for a keyboard input. The layout is a 4-byte type, a
 * 2-byte key code, a 2-byte scan code, 4-byte flags, a 4-byte time, a 4-byte extra-info value, and
 * 8 zero bytes. Values are held in a private nested struct and exposed through properties. The
 * constructors set the scan code and time to zero and choose the key-up or key-down flag.
 */
using System;

namespace Agilent.BELDEREX.GuiModels {
  public struct KeybdInput {
    /// <summary>
    /// Written as the first four bytes of every record.
    /// </summary>
    static readonly int type = Input_Keyboard;
        
    struct KeyboardInputData {
      public short KeyCode;
      public short Scan;

      public Int32 Flag;
      public Int32 Time;
      public IntPtr ExtraInfo;
    }
    
    public KeybdInput( Int16 keyCode ) {
      // Delegates to the full constructor as a key-down with no extra info.
      this = new KeybdInput( keyCode, false, IntPtr.Zero );
    }

    public KeybdInput( Int16 keyCode, bool up, IntPtr extraInfo ) {
      kbdData = new KeyboardInputData();
      KeyCode = keyCode; 
      kbdData.Scan = 0;
      // A true value for up gives KeyEvent_KeyUp; a false value gives KeyEvent_KeyDown.
      Flag = up ? KeyEvent_KeyUp : KeyEvent_KeyDown;
      kbdData.Time = 0; 
      ExtraInfo = extraInfo;
    }

    public Int16 KeyCode {
      get {
        return kbdData.KeyCode;
      }
      set {
        kbdData.KeyCode = value;
      }
    }

    public Int32 Flag {
      get {
        return kbdData.Flag;
      }
      set {
        kbdData.Flag = value;
      }
    }

    public IntPtr ExtraInfo {
      get {
        return kbdData.ExtraInfo;
      }
      set {
        kbdData.ExtraInfo = value;
      }
    }

    public byte[] ToByteArray() {
      byte[] bytes = new byte[ byteLength ];

      // Each field is written low byte first; for example, a key code of 0x1234 gives bytes[4] =
      // 0x34 and bytes[5] = 0x12.
      bytes[ 0 ] = ( (Byte) ( ( type >> 0 ) & 0xFF ) );
      bytes[ 1 ] = ( (Byte) ( ( type >> 8 ) & 0xFF ) );
      bytes[ 2 ] = ( (Byte) ( ( type >> 16 ) & 0xFF ) );
      bytes[ 3 ] = ( (Byte) ( ( type >> 24 ) & 0xFF ) );
      bytes[ 4 ] = ( (Byte) ( ( kbdData.KeyCode >> 0 ) & 0xFF ) );
      bytes[ 5 ] = ( (Byte) ( ( kbdData.KeyCode >> 8 ) & 0xFF ) );
      bytes[ 6 ] = ( (Byte) ( ( kbdData.Scan >> 0 ) & 0xFF ) );
      bytes[ 7 ] = ( (Byte) ( ( kbdData.Scan >> 8 ) & 0xFF ) );
      bytes[ 8 ] = ( (Byte) ( ( kbdData.Flag >> 0 ) & 0xFF ) );
      bytes[ 9 ] = ( (Byte) ( ( kbdData.Flag >> 8 ) & 0xFF ) );
      bytes[ 10 ] = ( (Byte) ( ( kbdData.Flag >> 16 ) & 0xFF ) ); 
      bytes[ 11 ] = ( (Byte) ( ( kbdData.Flag >> 24 ) & 0xFF ) );
      bytes[ 12 ] = ( (Byte) ( ( kbdData.Time >> 0 ) & 0xFF ) );
      bytes[ 13 ] = ( (Byte) ( ( kbdData.Time >> 8 ) & 0xFF ) );
      bytes[ 14 ] = ( (Byte) ( ( kbdData.Time >> 16 ) & 0xFF ) );
      bytes[ 15 ] = ( (Byte) ( ( kbdData.Time >> 24 ) & 0xFF ) );
      // Narrows the pointer to 32 bits with ToInt32, which throws OverflowException when the value
      // lies outside the Int32 range.
      Int32 extraInfo = kbdData.ExtraInfo.ToInt32();
      bytes[ 16 ] = ( (Byte) ( ( extraInfo >> 0 ) & 0xFF ) );
      bytes[ 17 ] = ( (Byte) ( ( extraInfo >> 8 ) & 0xFF ) );
      bytes[ 18 ] = ( (Byte) ( ( extraInfo >> 16 ) & 0xFF ) );
      bytes[ 19 ] = ( (Byte) ( ( extraInfo >> 24 ) & 0xFF ) );
      // Bytes 20 to 27 are always zero, filling out the 28 bytes fixed by byteLength.
      bytes[ 20 ] = 0;
      bytes[ 21 ] = 0;
      bytes[ 22 ] = 0;
      bytes[ 23 ] = 0; 
      bytes[ 24 ] = 0;
      bytes[ 25 ] = 0;
      bytes[ 26 ] = 0;
      bytes[ 27 ] = 0; 

      return bytes;
    }  
 
    public const int KeyEvent_KeyUp = 0x0002;
    public const int KeyEvent_KeyDown = 0x0000;

    private const int byteLength = 28;
    
    private const int Input_Keyboard = 1;
    
    private KeyboardInputData kbdData;
  }
}
