/*
 * Stand-in for user32.dll (the Windows window manager), for the calls the program makes through
 * DllImport: FindWindow and PostMessage (003_RenritiaDocument AdvancedDCXConverter and
 * DataLinkDCXConverter, 007_RenritiaUI MainForm). Under Mono the program's forms are not native
 * windows of a window manager that these calls reach, so no window is ever found by its title and
 * no message can be posted: FindWindow returns 0 (not found) and PostMessage 0 (failed), which is
 * what user32 answers for a window that does not exist. Built as libuser32.so, the name Mono
 * looks for beside the assembly when a DllImport names user32.dll.
 */
#include <stdint.h>

int32_t FindWindow(const char *lpClassName, const char *lpWindowName)
{
    (void)lpClassName;
    (void)lpWindowName;
    return 0;
}

int32_t PostMessage(int32_t hWnd, uint32_t Msg, int32_t wParam, int32_t lParam)
{
    (void)hWnd;
    (void)Msg;
    (void)wParam;
    (void)lParam;
    return 0;
}
