/* Stand-in for Windows' user32.dll, dwmapi.dll and UxTheme.dll, which are not here.
   Built into libuser32.so, libdwmapi.so and libUxTheme.so; there is no window manager
   to ask, so each call does nothing and returns success. */
int SendMessage(void *h, int m, int w, int l) { return 0; }
int ReleaseCapture(void) { return 1; }
int DwmExtendFrameIntoClientArea(void *h, void *margins) { return 0; }
int SetWindowThemeAttribute(void *h, int type, void *options, unsigned int size) { return 0; }
