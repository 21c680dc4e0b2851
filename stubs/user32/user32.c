/* Stand-in for the two Windows user32.dll calls of OrionLUE (GetKeyState, GetCursorPos), not available under Mono on Linux:
   answers them from the X server's pointer (libX11 opened at run time). */
#include <dlfcn.h>

typedef void *(*open_fn)(const char *);
typedef int (*query_fn)(void *, unsigned long, unsigned long *, unsigned long *, int *, int *, int *, int *, unsigned int *);
typedef unsigned long (*root_fn)(void *);

static int query(int *x, int *y, unsigned int *mask)
{
    static void *display;
    static query_fn query_pointer;
    static root_fn default_root;
    if (!display) {
        void *x11 = dlopen("libX11.so.6", RTLD_LAZY);
        if (!x11) return 0;
        query_pointer = (query_fn)dlsym(x11, "XQueryPointer");
        default_root = (root_fn)dlsym(x11, "XDefaultRootWindow");
        display = ((open_fn)dlsym(x11, "XOpenDisplay"))(0);
        if (!display) return 0;
    }
    unsigned long root, child;
    int wx, wy;
    return query_pointer(display, default_root(display), &root, &child, x, y, &wx, &wy, mask);
}

int GetCursorPos(int *point)
{
    unsigned int mask;
    return query(&point[0], &point[1], &mask);
}

short GetKeyState(unsigned short key)
{
    int x, y;
    unsigned int mask = 0;
    if (key != 1 || !query(&x, &y, &mask)) return 0;
    return (mask & (1 << 8)) ? (short)0x8000 : 0;   /* VK_LBUTTON: Button1Mask */
}
