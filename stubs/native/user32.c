/* Stand-in for Windows' user32.dll as Plugin.Core calls it: no keyboard and no windows here.
 * keybd_event prints each key; FindWindowW looks the title up among the window titles listed
 * in USER32_WINDOWS (separated by ';') and returns its 1-based position, or 0. */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define KEYEVENTF_KEYUP 2

void keybd_event(uint8_t vk, uint8_t scan, uint32_t flags, uintptr_t extra)
{
    printf("key 0x%02X %s\n", vk, (flags & KEYEVENTF_KEYUP) ? "up" : "down");
    fflush(stdout);
}

/* UTF-16 title to UTF-8, so it can be compared with the environment's titles. */
static void to_utf8(const uint16_t *in, char *out, size_t size)
{
    size_t n = 0;
    for (; in && *in && n + 4 < size; in++) {
        uint32_t c = *in;
        if (c >= 0xD800 && c < 0xDC00 && in[1] >= 0xDC00 && in[1] < 0xE000)
            c = 0x10000 + ((c - 0xD800) << 10) + (*++in - 0xDC00);
        if (c < 0x80) out[n++] = (char)c;
        else if (c < 0x800) { out[n++] = 0xC0 | c >> 6; out[n++] = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { out[n++] = 0xE0 | c >> 12; out[n++] = 0x80 | (c >> 6 & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
        else { out[n++] = 0xF0 | c >> 18; out[n++] = 0x80 | (c >> 12 & 0x3F); out[n++] = 0x80 | (c >> 6 & 0x3F); out[n++] = 0x80 | (c & 0x3F); }
    }
    out[n] = 0;
}

intptr_t FindWindowW(const uint16_t *className, const uint16_t *title)
{
    char wanted[1024], list[4096];
    const char *env = getenv("USER32_WINDOWS");
    intptr_t position = 0;
    to_utf8(title, wanted, sizeof wanted);
    if (!env)
        return 0;
    snprintf(list, sizeof list, "%s", env);
    for (char *save, *name = strtok_r(list, ";", &save); name; name = strtok_r(NULL, ";", &save)) {
        position++;
        if (strcmp(name, wanted) == 0)
            return position;
    }
    return 0;
}

int ShowWindow(intptr_t hwnd, int cmd)
{
    printf("window %ld shown (%d)\n", (long)hwnd, cmd);
    fflush(stdout);
    return 1;
}

int SetForegroundWindow(intptr_t hwnd)
{
    printf("window %ld to the front\n", (long)hwnd);
    fflush(stdout);
    return 1;
}
