/* Stand-in for the Windows user32.dll calls that the suite makes (EnableWindow,
   SetActiveWindow, SetFocus): Mono loads this libuser32.so from beside the executables.
   There is no Windows window manager here, so each call only answers as user32 would. */
#include <stdint.h>

/* Returns nonzero when the window was previously disabled. */
int EnableWindow(void *hwnd, int enable) { (void)hwnd; (void)enable; return 0; }

/* Returns the window that was active before. */
void *SetActiveWindow(void *hwnd) { (void)hwnd; return 0; }

/* Returns the window that had the focus before. */
void *SetFocus(void *hwnd) { (void)hwnd; return 0; }
