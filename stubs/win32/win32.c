/*
 * Stand-in for Windows' user32.dll, kernel32.dll and winmm.dll on this machine (Linux, Mono, X11).
 * Only the functions that HpEdge and Hp_Edge call, done for real on the X display through Xlib:
 * a window handle is an X window id (a Mono form's handle is its client window, the only child of
 * the top-level window that carries the title), and a message travels as the ClientMessage of type
 * _SWF_PostMessageAtom that Mono's WinForms hands to that control's WndProc.
 * Mapped by Mono's <dllmap> in each program's App.config; Windows ignores that element and uses
 * its own DLLs. Build: gcc -shared -fPIC -o bin/libwin32.so stubs/win32/win32.c -lX11 -lpthread
 */
#include <X11/Xlib.h>
#include <X11/Xutil.h>
#include <X11/keysym.h>
#include <pthread.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/select.h>
#include <time.h>

#define WM_CLOSE 0x0010
#define WM_HOTKEY 0x0312

typedef struct { int Left, Top, Right, Bottom; } RECT;
typedef struct { unsigned long hwnd; int id; KeyCode code; unsigned int mods, vk; } HOTKEY;

static Display *d;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_t hotkey_thread;
static HOTKEY hotkeys[64];
static int hotkey_count;
static int (*previous_handler)(Display *, XErrorEvent *);

/* A window that vanished is not a reason to end the program: errors on this library's own
   connection are ignored, all others go to the handler that was there before (Mono's). */
static int on_error(Display *display, XErrorEvent *error)
{
    return display == d || !previous_handler ? 0 : previous_handler(display, error);
}

/* Called with the lock held. */
static Display *display(void)
{
    if (!d && (d = XOpenDisplay(NULL)))
        previous_handler = XSetErrorHandler(on_error);
    return d;
}

static Window parent_of(Window w)
{
    Window root, parent = 0, *kids = NULL;
    unsigned int n;
    if (XQueryTree(d, w, &root, &parent, &kids, &n) && kids)
        XFree(kids);
    return parent;
}

static Window toplevel_of(Window w)
{
    Window root = DefaultRootWindow(d), parent;
    while (w && (parent = parent_of(w)) && parent != root)
        w = parent;
    return w;
}

/* The title, UTF-8 (_NET_WM_NAME) before the plain WM_NAME; free with XFree. */
static char *title_of(Window w)
{
    Atom type;
    int format;
    unsigned long n, after;
    unsigned char *text = NULL;
    char *name = NULL;
    if (XGetWindowProperty(d, w, XInternAtom(d, "_NET_WM_NAME", False), 0, 1024, False,
                           XInternAtom(d, "UTF8_STRING", False), &type, &format, &n, &after, &text) == Success && text)
        return (char *)text;
    return XFetchName(d, w, &name) ? name : NULL;
}

/* The class part of WM_CLASS, or NULL: Mono's forms have none, other programs' windows do. */
static int class_matches(Window w, const char *cls, int *has_class)
{
    XClassHint hint = { NULL, NULL };
    int found = XGetClassHint(d, w, &hint), same = !cls || (found && hint.res_class && !strcasecmp(hint.res_class, cls));
    if (has_class)
        *has_class = found;
    if (hint.res_name)
        XFree(hint.res_name);
    if (hint.res_class)
        XFree(hint.res_class);
    return same;
}

static int matches(Window w, const char *cls, const char *name, int *has_class)
{
    char *title;
    int same;
    if (!class_matches(w, cls, has_class))
        return 0;
    if (!name)
        return 1;
    title = title_of(w);
    same = !strcasecmp(title ? title : "", name);
    if (title)
        XFree(title);
    return same;
}

/* Children of parent from the top of the stacking order down, after `after` when given; a
   top-level window of a Mono form answers with its client window, the form's handle. */
static long find_child(Window parent, Window after, const char *cls, const char *name)
{
    Window root, dummy, *kids = NULL, found = 0;
    unsigned int n, i, count;
    int has_class, skipping = after != 0;
    if (!XQueryTree(d, parent, &root, &dummy, &kids, &n))
        return 0;
    for (i = n; i-- > 0 && !found;)
    {
        if (skipping)
        {
            skipping = kids[i] != after;
            continue;
        }
        if (!matches(kids[i], cls, name, &has_class))
            continue;
        found = kids[i];
        if (parent == root && !has_class)
        {
            Window r, p, *inner = NULL;
            if (XQueryTree(d, found, &r, &p, &inner, &count) && count == 1)
                found = inner[0];
            if (inner)
                XFree(inner);
        }
    }
    if (kids)
        XFree(kids);
    return (long)found;
}

long FindWindow(const char *cls, const char *name)
{
    long found = 0;
    pthread_mutex_lock(&lock);
    if (display())
        found = find_child(DefaultRootWindow(d), 0, cls, name);
    pthread_mutex_unlock(&lock);
    return found;
}

long FindWindowEx(unsigned long parent, unsigned long after, const char *cls, const char *name)
{
    long found = 0;
    pthread_mutex_lock(&lock);
    if (display())
        found = find_child(parent ? parent : DefaultRootWindow(d), after, cls, name);
    pthread_mutex_unlock(&lock);
    return found;
}

/* Called with the lock held. WM_CLOSE to another program's window (the console, an xterm)
   asks it to close as a window manager would; every other message goes to Mono's queue. */
static void post(unsigned long hwnd, unsigned int msg, long wparam, long lparam)
{
    XEvent ev;
    int has_class = 0;
    memset(&ev, 0, sizeof ev);
    ev.xclient.type = ClientMessage;
    ev.xclient.window = hwnd;
    ev.xclient.format = 32;
    class_matches(hwnd, NULL, &has_class);
    if (msg == WM_CLOSE && has_class)
    {
        ev.xclient.message_type = XInternAtom(d, "WM_PROTOCOLS", False);
        ev.xclient.data.l[0] = XInternAtom(d, "WM_DELETE_WINDOW", False);
        ev.xclient.data.l[1] = CurrentTime;
    }
    else
    {
        ev.xclient.message_type = XInternAtom(d, "_SWF_PostMessageAtom", False);
        ev.xclient.data.l[0] = hwnd;
        ev.xclient.data.l[1] = msg;
        /* Callers pass int or IntPtr; every value here fits in 32 bits. */
        ev.xclient.data.l[2] = (int)wparam;
        ev.xclient.data.l[3] = (int)lparam;
    }
    XSendEvent(d, hwnd, False, NoEventMask, &ev);
    XFlush(d);
}

long PostMessage(unsigned long hwnd, unsigned int msg, long wparam, long lparam)
{
    pthread_mutex_lock(&lock);
    if (hwnd && display())
        post(hwnd, msg, wparam, lparam);
    pthread_mutex_unlock(&lock);
    return hwnd != 0;
}

long SendMessage(unsigned long hwnd, unsigned int msg, long wparam, long lparam)
{
    return PostMessage(hwnd, msg, wparam, lparam);
}

long SendMessageA(unsigned long hwnd, unsigned int msg, long wparam, long lparam)
{
    return PostMessage(hwnd, msg, wparam, lparam);
}

int ShowWindow(unsigned long hwnd, int cmd)
{
    pthread_mutex_lock(&lock);
    if (hwnd && display())
    {
        Window top = toplevel_of(hwnd);
        if (cmd == 0)
            XUnmapWindow(d, top);
        else
            XMapWindow(d, top);
        XFlush(d);
    }
    pthread_mutex_unlock(&lock);
    return hwnd != 0;
}

int ShowWindowAsync(unsigned long hwnd, int cmd)
{
    return ShowWindow(hwnd, cmd);
}

int SetForegroundWindow(unsigned long hwnd)
{
    pthread_mutex_lock(&lock);
    if (hwnd && display())
    {
        XRaiseWindow(d, toplevel_of(hwnd));
        XSetInputFocus(d, hwnd, RevertToParent, CurrentTime);
        XFlush(d);
    }
    pthread_mutex_unlock(&lock);
    return hwnd != 0;
}

int GetWindowRect(unsigned long hwnd, RECT *rect)
{
    XWindowAttributes a;
    Window child;
    int x, y, ok = 0;
    pthread_mutex_lock(&lock);
    if (hwnd && display() && XGetWindowAttributes(d, hwnd, &a) &&
        XTranslateCoordinates(d, hwnd, DefaultRootWindow(d), 0, 0, &x, &y, &child))
    {
        rect->Left = x;
        rect->Top = y;
        rect->Right = x + a.width;
        rect->Bottom = y + a.height;
        ok = 1;
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

/* The console is the xterm the program runs in. */
long GetConsoleWindow(void)
{
    const char *id = getenv("WINDOWID");
    return id ? strtol(id, NULL, 10) : 0;
}

unsigned int timeGetTime(void)
{
    struct timespec now;
    clock_gettime(CLOCK_MONOTONIC, &now);
    return (unsigned int)(now.tv_sec * 1000 + now.tv_nsec / 1000000);
}

/* Windows' MOD_ALT, MOD_CONTROL, MOD_SHIFT, MOD_WIN as X modifier masks. */
static unsigned int x_modifiers(unsigned int mods)
{
    return (mods & 1 ? Mod1Mask : 0) | (mods & 2 ? ControlMask : 0) | (mods & 4 ? ShiftMask : 0) | (mods & 8 ? Mod4Mask : 0);
}

static KeySym keysym_of(unsigned int vk)
{
    if (vk == 0x0D)
        return XK_Return;
    if (vk >= 0x70 && vk <= 0x7B)
        return XK_F1 + (vk - 0x70);
    if ((vk >= '0' && vk <= '9') || (vk >= 'A' && vk <= 'Z'))
        return vk | 0x20;
    return NoSymbol;
}

/* Caps Lock and Num Lock must not stop a hot key. */
static const unsigned int lock_masks[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };

static void *hotkey_loop(void *unused)
{
    (void)unused;
    for (;;)
    {
        fd_set fds;
        struct timeval wait = { 0, 100000 };
        FD_ZERO(&fds);
        FD_SET(ConnectionNumber(d), &fds);
        select(ConnectionNumber(d) + 1, &fds, NULL, NULL, &wait);
        pthread_mutex_lock(&lock);
        while (XPending(d))
        {
            XEvent ev;
            int i;
            XNextEvent(d, &ev);
            for (i = 0; ev.type == KeyPress && i < hotkey_count; i++)
                if (hotkeys[i].code == ev.xkey.keycode &&
                    x_modifiers(hotkeys[i].mods) == (ev.xkey.state & (Mod1Mask | ControlMask | ShiftMask | Mod4Mask)))
                    post(hotkeys[i].hwnd, WM_HOTKEY, hotkeys[i].id, (long)(hotkeys[i].vk << 16 | hotkeys[i].mods));
        }
        pthread_mutex_unlock(&lock);
    }
    return NULL;
}

static void grab(HOTKEY *key, int on)
{
    unsigned int i;
    for (i = 0; i < sizeof lock_masks / sizeof lock_masks[0]; i++)
        if (on)
            XGrabKey(d, key->code, x_modifiers(key->mods) | lock_masks[i], DefaultRootWindow(d), False, GrabModeAsync, GrabModeAsync);
        else
            XUngrabKey(d, key->code, x_modifiers(key->mods) | lock_masks[i], DefaultRootWindow(d));
    XFlush(d);
}

int RegisterHotKey(unsigned long hwnd, int id, unsigned int mods, unsigned int vk)
{
    int ok = 0;
    pthread_mutex_lock(&lock);
    if (display() && keysym_of(vk) != NoSymbol && hotkey_count < 64)
    {
        HOTKEY *key = &hotkeys[hotkey_count++];
        key->hwnd = hwnd;
        key->id = id;
        key->mods = mods;
        key->vk = vk;
        key->code = XKeysymToKeycode(d, keysym_of(vk));
        grab(key, 1);
        if (!hotkey_thread)
            pthread_create(&hotkey_thread, NULL, hotkey_loop, NULL);
        ok = 1;
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

int UnregisterHotKey(unsigned long hwnd, int id)
{
    int i, ok = 0;
    pthread_mutex_lock(&lock);
    for (i = 0; d && i < hotkey_count; i++)
        if (hotkeys[i].hwnd == hwnd && hotkeys[i].id == id)
        {
            grab(&hotkeys[i], 0);
            hotkeys[i--] = hotkeys[--hotkey_count];
            ok = 1;
        }
    pthread_mutex_unlock(&lock);
    return ok;
}
