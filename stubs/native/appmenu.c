/*
 * Stand-in for the native app menu library "WinAppMenuJaldevel" (built as
 * libWinAppMenuJaldevel.so), imported by DPAppMenuManager. There is no menu bar: the library keeps
 * each item (menu, title, callback, enabled state) and exports two extra entry points for the host
 * and the tests, which click the menu as a user would:
 *   int ClickMenuItem(menu, item)     runs the callback if the item exists and is enabled -> 1,
 *                                     else 0
 *   int IsMenuItemEnabled(menu, item) 1 enabled, 0 disabled, -1 no such item
 * Each call prints one line on stdout ("menu: ..."), flushed at once.
 * C# bool arguments arrive as 4-byte BOOL (int).
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

typedef void (*menu_callback)(void);

struct menu_item {
    char *menu;
    char *item;
    menu_callback cb;
    int enabled;
};

static struct menu_item items[64]; /* the app adds a dozen */
static int item_count;
static int vst_mode;

static const char *str(const char *s) { return s ? s : ""; }

static int find(const char *menu, const char *item)
{
    for (int i = 0; i < item_count; i++)
        if (strcmp(items[i].menu, str(menu)) == 0 && strcmp(items[i].item, str(item)) == 0)
            return i;
    return -1;
}

static void say(const char *what, const char *menu, const char *item)
{
    printf("menu: %s/%s %s\n", str(menu), str(item), what);
    fflush(stdout);
}

/* Items start enabled; adding an existing item replaces its callback and keeps its state. */
EXPORT void AddMenuItemUnderMenuHierarchy(const char *menu, const char *item, menu_callback cb)
{
    int i = find(menu, item);
    if (i >= 0) {
        items[i].cb = cb;
        say("callback replaced", menu, item);
        return;
    }
    items[item_count++] = (struct menu_item){ strdup(str(menu)), strdup(str(item)), cb, 1 };
    say("added", menu, item);
}

EXPORT void setEnabledMenuItem(const char *menu, const char *item, int state)
{
    int i = find(menu, item);
    if (i < 0) {
        say("missing (enabled state not set)", menu, item);
        return;
    }
    items[i].enabled = state ? 1 : 0;
    printf("menu: %s/%s enabled = %d\n", str(menu), str(item), items[i].enabled);
    fflush(stdout);
}

EXPORT void setVST(int isVST)
{
    vst_mode = isVST ? 1 : 0;
    printf("menu: vst = %d\n", vst_mode);
    fflush(stdout);
}

EXPORT int ClickMenuItem(const char *menu, const char *item)
{
    int i = find(menu, item);
    if (i < 0) {
        say("missing", menu, item);
        return 0;
    }
    if (!items[i].enabled) {
        say("disabled", menu, item);
        return 0;
    }
    /* The callback may add or change items (moving the array), so take it out first. */
    menu_callback cb = items[i].cb;
    say("clicked", menu, item);
    if (cb)
        cb();
    return 1;
}

EXPORT int IsMenuItemEnabled(const char *menu, const char *item)
{
    int i = find(menu, item);
    return i < 0 ? -1 : items[i].enabled;
}
