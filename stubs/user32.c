/*
 * Stand-in for Windows' User32.dll, for running KeyboardMapping under Mono.
 * It holds the three calls that WindowsHookHelper imports, and KeyDown and
 * KeyUp, which stand for the keyboard: one key press or release handed to
 * the kept hook.
 * Build: gcc -shared -fPIC -o stubs/libUser32.so stubs/user32.c
 */
#include <stdint.h>

#define HC_ACTION 0
#define WM_KEYDOWN 0x100
#define WM_KEYUP 0x101

typedef intptr_t (*HookProc)(int code, intptr_t wParam, intptr_t lParam);

typedef struct
{
    uint32_t vkCode;
    uint32_t scanCode;
    uint32_t flags;
    uint32_t time;
    uintptr_t dwExtraInfo;
} KBDLLHOOKSTRUCT;

static HookProc hookProc;

intptr_t SetWindowsHookEx(int idHook, HookProc lpfn, intptr_t hmod, int dwThreadId)
{
    hookProc = lpfn;
    return 1;
}

intptr_t UnhookWindowsHookEx(intptr_t hHook)
{
    hookProc = 0;
    return 1;
}

intptr_t CallNextHookEx(intptr_t hHook, int nCode, intptr_t wParam, intptr_t lParam)
{
    return 0;
}

static intptr_t Key(int vkCode, intptr_t message)
{
    KBDLLHOOKSTRUCT key = { (uint32_t)vkCode, 0, 0, 0, 0 };

    if (!hookProc)
        return 0;
    return hookProc(HC_ACTION, message, (intptr_t)&key);
}

intptr_t KeyDown(int vkCode)
{
    return Key(vkCode, WM_KEYDOWN);
}

intptr_t KeyUp(int vkCode)
{
    return Key(vkCode, WM_KEYUP);
}
