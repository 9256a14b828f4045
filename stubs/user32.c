/* Stand-in for the four user32.dll functions MainForm calls, for Mono on X11 (Windows is the host
 * we lack). Built as libuser32.so beside the exe, where Mono finds it for "user32.dll".
 * RegisterHotKey grabs the key on the X root window and posts WM_HOTKEY through Mono's own message
 * queue; SendMessage(WM_NCLBUTTONDOWN, HT_CAPTION) drags the window with the pointer. */
#include <X11/Xlib.h>
#include <poll.h>
#include <pthread.h>
#include <unistd.h>

#define WM_HOTKEY 0x0312
#define WM_NCLBUTTONDOWN 0xA1
#define HT_CAPTION 2
#define MAX_HOTKEYS 64

typedef struct
{
    Window hWnd;
    int id;
    int fsModifiers;
    int vk;
    KeyCode keycode;
} HotKey;

static Display *gDisplay;
static Atom gPostMessageAtom;
static pthread_mutex_t gLock = PTHREAD_MUTEX_INITIALIZER;
static HotKey gHotKeys[MAX_HOTKEYS];
static int giHotKeyCount;
/* No modifiers, as the code asks, with Caps Lock and Num Lock either way. */
static const unsigned int gLockMasks[] = { 0, LockMask, Mod2Mask, LockMask | Mod2Mask };

static void PostHotKey(KeyCode keycode)
{
    for (int i = 0; i < giHotKeyCount; i++)
    {
        if (gHotKeys[i].keycode != keycode)
        {
            continue;
        }
        XEvent aEvent = { 0 };
        aEvent.xclient.type = ClientMessage;
        aEvent.xclient.window = gHotKeys[i].hWnd;
        aEvent.xclient.message_type = gPostMessageAtom;
        aEvent.xclient.format = 32;
        aEvent.xclient.data.l[0] = gHotKeys[i].hWnd;
        aEvent.xclient.data.l[1] = WM_HOTKEY;
        aEvent.xclient.data.l[2] = gHotKeys[i].id;
        aEvent.xclient.data.l[3] = gHotKeys[i].vk << 16 | gHotKeys[i].fsModifiers;
        XSendEvent(gDisplay, gHotKeys[i].hWnd, False, 0, &aEvent);
    }
    XFlush(gDisplay);
}

static void GrabKey(KeyCode keycode, int grab)
{
    Window aRoot = DefaultRootWindow(gDisplay);
    for (int i = 0; i < 4; i++)
    {
        if (grab)
        {
            XGrabKey(gDisplay, keycode, gLockMasks[i], aRoot, False, GrabModeAsync, GrabModeAsync);
        }
        else
        {
            XUngrabKey(gDisplay, keycode, gLockMasks[i], aRoot);
        }
    }
    XSync(gDisplay, False);
}

/* Drops registration i, and ungrabs its key when no other registration uses it. */
static void RemoveHotKey(int i)
{
    KeyCode aKeyCode = gHotKeys[i].keycode;
    gHotKeys[i] = gHotKeys[--giHotKeyCount];
    for (i = 0; i < giHotKeyCount; i++)
    {
        if (gHotKeys[i].keycode == aKeyCode)
        {
            return;
        }
    }
    GrabKey(aKeyCode, 0);
}

/* Reads this connection's events: the grabbed key presses, and the end of a window, which frees
 * its hotkeys as on Windows. */
static void *HotKeyThread(void *arg)
{
    struct pollfd aPoll = { ConnectionNumber(gDisplay), POLLIN, 0 };
    for (;;)
    {
        poll(&aPoll, 1, 20);
        pthread_mutex_lock(&gLock);
        while (XPending(gDisplay))
        {
            XEvent aEvent;
            XNextEvent(gDisplay, &aEvent);
            if (aEvent.type == KeyPress)
            {
                PostHotKey(aEvent.xkey.keycode);
            }
            else if (aEvent.type == DestroyNotify)
            {
                for (int i = giHotKeyCount - 1; i >= 0; i--)
                {
                    if (gHotKeys[i].hWnd == aEvent.xdestroywindow.window)
                    {
                        RemoveHotKey(i);
                    }
                }
            }
        }
        pthread_mutex_unlock(&gLock);
    }
    return NULL;
}

/* Opens this library's own display connection on first use; call with gLock held. */
static int OpenDisplay(void)
{
    if (gDisplay == NULL)
    {
        gDisplay = XOpenDisplay(NULL);
        if (gDisplay == NULL)
        {
            return 0;
        }
        gPostMessageAtom = XInternAtom(gDisplay, "_SWF_PostMessageAtom", False);
        pthread_t aThread;
        pthread_create(&aThread, NULL, HotKeyThread, NULL);
        pthread_detach(aThread);
    }
    return 1;
}

static int FindHotKey(Window hWnd, int id)
{
    for (int i = 0; i < giHotKeyCount; i++)
    {
        if (gHotKeys[i].hWnd == hWnd && gHotKeys[i].id == id)
        {
            return i;
        }
    }
    return -1;
}

int RegisterHotKey(void *hWnd, int id, int fsModifiers, int vk)
{
    int bResult = 0;
    pthread_mutex_lock(&gLock);
    /* Virtual-key codes for letters and digits are their uppercase characters, as are their keysyms. */
    int bMapped = (vk >= 'A' && vk <= 'Z') || (vk >= '0' && vk <= '9');
    if (bMapped && giHotKeyCount < MAX_HOTKEYS && OpenDisplay() && FindHotKey((Window)hWnd, id) < 0)
    {
        KeyCode aKeyCode = XKeysymToKeycode(gDisplay, vk);
        if (aKeyCode != 0)
        {
            HotKey aHotKey = { (Window)hWnd, id, fsModifiers, vk, aKeyCode };
            gHotKeys[giHotKeyCount++] = aHotKey;
            XSelectInput(gDisplay, (Window)hWnd, StructureNotifyMask);
            GrabKey(aKeyCode, 1);
            bResult = 1;
        }
    }
    pthread_mutex_unlock(&gLock);
    return bResult;
}

int UnregisterHotKey(void *hWnd, int id)
{
    pthread_mutex_lock(&gLock);
    int iIndex = FindHotKey((Window)hWnd, id);
    if (iIndex >= 0)
    {
        RemoveHotKey(iIndex);
    }
    pthread_mutex_unlock(&gLock);
    return iIndex >= 0;
}

int ReleaseCapture(void)
{
    /* The capture belongs to Mono's own connection; there is nothing to release from here. */
    return 1;
}

int SendMessage(void *hWnd, int Msg, int wParam, int lParam)
{
    if (Msg != WM_NCLBUTTONDOWN || wParam != HT_CAPTION)
    {
        return 0;
    }
    pthread_mutex_lock(&gLock);
    if (!OpenDisplay())
    {
        pthread_mutex_unlock(&gLock);
        return 0;
    }
    /* The window to move is the ancestor of hWnd just below the root window. */
    Window aWindow = (Window)hWnd, aRoot = DefaultRootWindow(gDisplay), aParent, aChild, *aChildren;
    unsigned int iChildCount, iMask;
    while (XQueryTree(gDisplay, aWindow, &aChild, &aParent, &aChildren, &iChildCount))
    {
        XFree(aChildren);
        if (aParent == aRoot)
        {
            break;
        }
        aWindow = aParent;
    }
    XWindowAttributes aAttributes;
    XGetWindowAttributes(gDisplay, aWindow, &aAttributes);
    int iStartX, iStartY, iX, iY, iWindowX, iWindowY;
    XQueryPointer(gDisplay, aRoot, &aRoot, &aChild, &iStartX, &iStartY, &iWindowX, &iWindowY, &iMask);
    pthread_mutex_unlock(&gLock);
    /* Follow the pointer until the left button is released, as Windows' own move does. */
    while (iMask & Button1Mask)
    {
        usleep(10000);
        pthread_mutex_lock(&gLock);
        XQueryPointer(gDisplay, aRoot, &aRoot, &aChild, &iX, &iY, &iWindowX, &iWindowY, &iMask);
        XMoveWindow(gDisplay, aWindow, aAttributes.x + iX - iStartX, aAttributes.y + iY - iStartY);
        XFlush(gDisplay);
        pthread_mutex_unlock(&gLock);
    }
    return 0;
}
