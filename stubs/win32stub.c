/*
 * Stand-in for the few user32 and gdi32 calls that AlvaLix.Skin makes, for machines
 * without Windows. AlvaLix.Skin.dll.config maps user32.dll and gdi32.dll here.
 * Window styles are kept per window and index; regions are plain handles.
 */
#include <stdint.h>
#include <stdlib.h>

struct window_long {
    void *hwnd;
    int index;
    int value;
};

static struct window_long *longs;
static size_t longs_count, longs_capacity;
static int next_region;

static struct window_long *find_long(void *hwnd, int index)
{
    size_t i;
    for (i = 0; i < longs_count; i++)
        if (longs[i].hwnd == hwnd && longs[i].index == index)
            return &longs[i];
    return NULL;
}

int GetWindowLong(void *hwnd, int index)
{
    struct window_long *found = find_long(hwnd, index);
    return found ? found->value : 0;
}

int SetWindowLong(void *hwnd, int index, int value)
{
    struct window_long *found = find_long(hwnd, index);
    int old;
    if (!found) {
        if (longs_count == longs_capacity) {
            size_t capacity = longs_capacity ? longs_capacity * 2 : 16;
            struct window_long *grown = realloc(longs, capacity * sizeof *longs);
            if (!grown)
                return 0;
            longs = grown;
            longs_capacity = capacity;
        }
        found = &longs[longs_count++];
        found->hwnd = hwnd;
        found->index = index;
        found->value = 0;
    }
    old = found->value;
    found->value = value;
    return old;
}

int CreateRoundRectRgn(int x1, int y1, int x2, int y2, int cx, int cy)
{
    (void)x1; (void)y1; (void)x2; (void)y2; (void)cx; (void)cy;
    return ++next_region;
}

int SetWindowRgn(void *hwnd, int region, int redraw)
{
    (void)hwnd; (void)region; (void)redraw;
    return 1;
}

short GetKeyState(int key)
{
    (void)key;
    return 0;
}
