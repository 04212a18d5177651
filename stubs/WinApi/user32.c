/* Stand-in for Windows' user32.dll (not Windows itself): the two calls ModifierKey makes.
 * SendInput hands each keyboard record to the X server in $DISPLAY through XTest, so the focused
 * control gets a real key press; GetMessageExtraInfo has no extra info to give.
 * GuiModels.dll.config maps user32.dll here under Mono. */
#include <stdint.h>
#include <string.h>
#include <X11/Xlib.h>
#include <X11/keysym.h>
#include <X11/extensions/XTest.h>

#define INPUT_KEYBOARD 1
#define KEYBOARD_RECORD_SIZE 28      /* the record KeybdInput.cs packs */
#define KEYEVENTF_KEYUP 2

static Display *display;

/* Windows virtual-key code to X keysym; 0 when there is none. */
static KeySym keysym_of(uint16_t vk)
{
	if (vk >= 'A' && vk <= 'Z') return XK_a + (vk - 'A');
	if (vk >= '0' && vk <= '9') return XK_0 + (vk - '0');
	if (vk >= 0x70 && vk <= 0x7B) return XK_F1 + (vk - 0x70);
	switch (vk) {
	case 0x08: return XK_BackSpace;
	case 0x09: return XK_Tab;
	case 0x0D: return XK_Return;
	case 0x10: case 0xA0: return XK_Shift_L;
	case 0xA1: return XK_Shift_R;
	case 0x11: case 0xA2: return XK_Control_L;
	case 0xA3: return XK_Control_R;
	case 0x12: case 0xA4: return XK_Alt_L;
	case 0x1B: return XK_Escape;
	case 0x20: return XK_space;
	case 0x21: return XK_Prior;
	case 0x22: return XK_Next;
	case 0x23: return XK_End;
	case 0x24: return XK_Home;
	case 0x25: return XK_Left;
	case 0x26: return XK_Up;
	case 0x27: return XK_Right;
	case 0x28: return XK_Down;
	case 0x2D: return XK_Insert;
	case 0x2E: return XK_Delete;
	}
	return 0;
}

/* Returns how many records were sent: 0 for a record that is not a keyboard record of 28 bytes. */
unsigned int SendInput(unsigned int count, const unsigned char *inputs, int size)
{
	unsigned int sent = 0;
	if (size != KEYBOARD_RECORD_SIZE || inputs == NULL) return 0;
	if (display == NULL && (display = XOpenDisplay(NULL)) == NULL) return 0;
	for (unsigned int i = 0; i < count; i++) {
		const unsigned char *record = inputs + (size_t)i * size;
		uint32_t type, flags;
		uint16_t vk;
		memcpy(&type, record, 4);
		memcpy(&vk, record + 4, 2);
		memcpy(&flags, record + 8, 4);
		if (type != INPUT_KEYBOARD) continue;
		KeySym sym = keysym_of(vk);
		if (sym == NoSymbol) continue;
		KeyCode code = XKeysymToKeycode(display, sym);
		if (code == 0) continue;
		XTestFakeKeyEvent(display, code, (flags & KEYEVENTF_KEYUP) ? False : True, CurrentTime);
		sent++;
	}
	XFlush(display);
	return sent;
}

intptr_t GetMessageExtraInfo(void)
{
	return 0;
}
