/* Stand-in of the Windows calls (user32, kernel32) that PCSAuto (007) makes, for Linux, where they do not exist.
 * Built by 007_PCSAuto/PCSAuto.csproj with gcc into libpcswin32.so beside PCSAuto.exe and mapped there with <dllmap>.
 * It holds PCSAuto's end of the host's window-message exchange:
 * - RegisterWindowMessage: the same id (0xC000-0xFFFF) for the same name, in every process, as on Windows;
 * - PostMessage: what PCSAuto posts to the host window is recorded, one line each, in the file $PCS_POSTLOG:
 *   "<hwnd> <msg> <task> <length> <boolean> <data>": data is the UTF-16 text of lParam (as UTF-8) when length > 0
 *   and boolean is 0, else lParam's value in hex;
 * - the memory the host writes its command texts into (on Windows VirtualAllocEx/WriteProcessMemory): the file
 *   $PCS_HOSTMEM, mapped below 2 GiB (an address an X client message carries) with that address written at its
 *   start; VirtualFreeEx of a text there is accepted, the host owns that memory;
 * - SetParent, GetWindowRect, GetClassName, EnumChildWindows, SetWindowPos: no Windows window exists here, they
 *   fail as Windows does for a window that does not exist. */
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/mman.h>
#include <sys/stat.h>
#include <unistd.h>

typedef struct { int32_t message, length, boolean; } trmSolvetraMessageData;

static char *host_memory;
static size_t host_memory_size;

__attribute__((constructor)) static void map_host_memory(void)
{
    const char *path = getenv("PCS_HOSTMEM");
    struct stat st;
    int fd = path ? open(path, O_RDWR) : -1;
    if (fd < 0 || fstat(fd, &st) != 0)
        return;
    void *p = mmap((void *)0x10000000, st.st_size, PROT_READ | PROT_WRITE, MAP_SHARED, fd, 0);
    close(fd);
    if (p == MAP_FAILED || (uintptr_t)p + st.st_size > 0x7fffffff)
        return;
    host_memory = p;
    host_memory_size = st.st_size;
    uint64_t address = (uintptr_t)p;
    memcpy(host_memory, &address, sizeof address);
}

int RegisterWindowMessage(const char *name)
{
    uint32_t hash = 5381;
    while (*name)
        hash = hash * 33 + (unsigned char)*name++;
    return 0xC000 + (int)(hash % 0x4000);
}

static char *utf16_to_utf8(const uint16_t *text, int length, char *out)
{
    for (int i = 0; i < length; i++) {
        uint32_t c = text[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < length)
            c = 0x10000 + ((c - 0xD800) << 10) + (text[++i] - 0xDC00);
        if (c == '\n' || c == '\r') { *out++ = '\\'; *out++ = c == '\n' ? 'n' : 'r'; }
        else if (c < 0x80) *out++ = c;
        else if (c < 0x800) { *out++ = 0xC0 | c >> 6; *out++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *out++ = 0xE0 | c >> 12; *out++ = 0x80 | (c >> 6 & 0x3F); *out++ = 0x80 | (c & 0x3F); }
        else { *out++ = 0xF0 | c >> 18; *out++ = 0x80 | (c >> 12 & 0x3F); *out++ = 0x80 | (c >> 6 & 0x3F); *out++ = 0x80 | (c & 0x3F); }
    }
    return out;
}

int PostMessage(void *hwnd, int msg, void *wparam, void *lparam)
{
    const char *path = getenv("PCS_POSTLOG");
    trmSolvetraMessageData data = { 0, 0, 0 };
    if (wparam)
        memcpy(&data, wparam, sizeof data);
    int text = data.length > 0 && !data.boolean && lparam;
    char *line = malloc(128 + (text ? data.length * 4 : 0));
    char *end = line + sprintf(line, "%lx %x %d %d %d ", (unsigned long)(uintptr_t)hwnd, msg, data.message, data.length, data.boolean);
    if (text)
        end = utf16_to_utf8(lparam, data.length, end);
    else
        end += sprintf(end, "%lx", (unsigned long)(uintptr_t)lparam);
    *end++ = '\n';
    int fd = path ? open(path, O_WRONLY | O_CREAT | O_APPEND, 0644) : -1;
    int ok = fd >= 0 && write(fd, line, end - line) == end - line;
    if (fd >= 0)
        close(fd);
    free(line);
    return ok;
}

int VirtualFreeEx(void *process, void *address, int size, int type)
{
    return host_memory && (char *)address >= host_memory && (char *)address < host_memory + host_memory_size;
}

void *SetParent(void *child, void *parent) { return NULL; }
int GetWindowRect(void *hwnd, void *rect) { return 0; }
int GetClassName(void *hwnd, char *name, int size) { if (size > 0) name[0] = 0; return 0; }
int EnumChildWindows(void *hwnd, void *proc, void *param) { return 0; }
int SetWindowPos(void *hwnd, void *after, int x, int y, int cx, int cy, unsigned flags) { return 0; }
