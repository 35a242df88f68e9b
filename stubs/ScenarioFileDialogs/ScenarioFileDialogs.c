/* Stand-in for ScenarioFileDialogs.dll, the native Windows scenario open and save dialogs, loaded by
   Mono as libScenarioFileDialogs.so. The dialogs run in the terminal that started the program:
   they list the scenario folder and read the answers from standard input. Strings arrive as UTF-16
   and the callbacks are the delegates that WIN32.cs passes in. */
#include <dirent.h>
#include <fnmatch.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

typedef unsigned short wchar16;
typedef wchar16 *(*OpenCallBack)(const wchar16 *filename);
typedef void (*OpenResultCallBack)(const wchar16 *str);
typedef int (*TrueFalseCallBack)(const wchar16 *str);

/* UTF-16 to a new UTF-8 string; NULL gives "". */
static char *toUtf8(const wchar16 *s)
{
    size_t n = 0, i = 0;
    while (s && s[n]) n++;
    char *out = malloc(4 * n + 1), *p = out;
    for (; i < n; i++) {
        unsigned int c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n)
            c = 0x10000 + ((c - 0xD800) << 10) + (s[++i] - 0xDC00);
        if (c < 0x80) *p++ = c;
        else if (c < 0x800) { *p++ = 0xC0 | c >> 6; *p++ = 0x80 | (c & 0x3F); }
        else if (c < 0x10000) { *p++ = 0xE0 | c >> 12; *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
        else { *p++ = 0xF0 | c >> 18; *p++ = 0x80 | (c >> 12 & 0x3F); *p++ = 0x80 | (c >> 6 & 0x3F); *p++ = 0x80 | (c & 0x3F); }
    }
    *p = 0;
    return out;
}

/* UTF-8 to a new UTF-16 string. */
static wchar16 *toUtf16(const char *s)
{
    const unsigned char *u = (const unsigned char *)s;
    wchar16 *out = malloc(2 * (strlen(s) + 1)), *p = out;
    while (*u) {
        unsigned int c = *u++;
        if (c >= 0xF0) { c = (c & 0x07) << 18; c |= (*u++ & 0x3F) << 12; c |= (*u++ & 0x3F) << 6; c |= *u++ & 0x3F; }
        else if (c >= 0xE0) { c = (c & 0x0F) << 12; c |= (*u++ & 0x3F) << 6; c |= *u++ & 0x3F; }
        else if (c >= 0xC0) { c = (c & 0x1F) << 6; c |= *u++ & 0x3F; }
        if (c >= 0x10000) { c -= 0x10000; *p++ = 0xD800 + (c >> 10); *p++ = 0xDC00 + (c & 0x3FF); }
        else *p++ = c;
    }
    *p = 0;
    return out;
}

/* Prints a prompt and reads one line of standard input without its line end; NULL at its end. The
   input is read a byte at a time, so nothing past the line is taken from the program. */
static char *ask(const char *prompt)
{
    size_t n = 0, size = 256;
    char *line = malloc(size), c;
    ssize_t r;
    printf("%s", prompt);
    fflush(stdout);
    while ((r = read(0, &c, 1)) == 1 && c != '\n') {
        if (c == '\r') continue;
        if (n + 1 == size) line = realloc(line, size *= 2);
        line[n++] = c;
    }
    line[n] = 0;
    if (r != 1 && n == 0) { free(line); return NULL; }
    return line;
}

/* The first pattern of a filter "desc\0pattern\0...\0\0", as UTF-8; "*" without one. */
static char *firstPattern(const wchar16 *filter)
{
    if (filter == NULL || filter[0] == 0) return strdup("*");
    const wchar16 *pattern = filter;
    while (*pattern) pattern++;
    return pattern[1] ? toUtf8(pattern + 1) : strdup("*");
}

static int matches(const char *patterns, const char *name)
{
    char *copy = strdup(patterns), *save = NULL, *p;
    int found = 0;
    for (p = strtok_r(copy, ";", &save); p && !found; p = strtok_r(NULL, ";", &save))
        found = fnmatch(p, name, 0) == 0;
    free(copy);
    return found;
}

static int byName(const void *a, const void *b)
{
    return strcmp(*(char *const *)a, *(char *const *)b);
}

/* Prints each file of dir that matches the filter, with its comment from ocb when there is one. */
static void listFiles(const char *dir, const wchar16 *filter, OpenCallBack ocb)
{
    char *patterns = firstPattern(filter), **names = NULL;
    size_t count = 0, i;
    DIR *d = opendir(dir);
    struct dirent *e;
    printf("Files in %s (%s):\n", dir, patterns);
    while (d && (e = readdir(d)) != NULL)
        if (e->d_name[0] != '.' && matches(patterns, e->d_name)) {
            names = realloc(names, (count + 1) * sizeof *names);
            names[count++] = strdup(e->d_name);
        }
    if (d) closedir(d);
    qsort(names, count, sizeof *names, byName);
    for (i = 0; i < count; i++) {
        printf("  %s\n", names[i]);
        if (ocb) {
            char *path = malloc(strlen(dir) + strlen(names[i]) + 2);
            sprintf(path, "%s/%s", dir, names[i]);
            wchar16 *wpath = toUtf16(path);
            wchar16 *comment = ocb(wpath);
            char *text = toUtf8(comment), *save = NULL, *line;
            for (line = strtok_r(text, "\r\n", &save); line; line = strtok_r(NULL, "\r\n", &save))
                printf("      %s\n", line);
            free(text); free(comment); free(wpath); free(path);
        }
        free(names[i]);
    }
    free(names); free(patterns);
}

/* The chosen name as a full path: a relative name is taken in dir, and the default extension is
   added to a name without one. */
static char *fullPath(const char *dir, const char *name, const wchar16 *defaultExt)
{
    char *ext = toUtf8(defaultExt), *path = malloc(strlen(dir) + strlen(name) + strlen(ext) + 3);
    if (name[0] == '/') strcpy(path, name);
    else sprintf(path, "%s/%s", dir, name);
    const char *base = strrchr(path, '/');
    if (ext[0] && strchr(base, '.') == NULL)
        strcat(strcat(path, ext[0] == '.' ? "" : "."), ext);
    free(ext);
    return path;
}

static void answer(OpenResultCallBack callback, const char *text)
{
    wchar16 *w = toUtf16(text);
    callback(w);
    free(w);
}

int showOpenFileDialog(int handle_owner, const wchar16 *commentheader, const wchar16 *initialdir,
    const wchar16 *filter, const wchar16 *defaultExt, OpenCallBack ocb,
    OpenResultCallBack commentReturnCallback, OpenResultCallBack filenamecallback)
{
    char *dir = toUtf8(initialdir), *header = toUtf8(commentheader), *name;
    printf("Open scenario. %s\n", header);
    listFiles(dir[0] ? dir : ".", filter, ocb);
    name = ask("File name (empty to cancel): ");
    if (name == NULL || name[0] == 0) {
        free(name); free(dir); free(header);
        return 0;
    }
    char *path = fullPath(dir[0] ? dir : ".", name, defaultExt);
    wchar16 *wpath = toUtf16(path), *comment = ocb(wpath);
    commentReturnCallback(comment);
    filenamecallback(wpath);
    free(comment); free(wpath); free(path); free(name); free(dir); free(header);
    return 1;
}

/* ScenarioSaveDialog passes its read-only warning second and its comment third. */
int showSaveFileDialog(int handle_owner, const wchar16 *readOnlyWarningText, const wchar16 *commentToDisplay,
    const wchar16 *commentheader, const wchar16 *savecheckboxheader, const wchar16 *editmenubuttonheader,
    const wchar16 *initialdir, const wchar16 *initialFile, const wchar16 *filter, const wchar16 *defaultextension,
    OpenCallBack ocb, OpenResultCallBack commentcallback, OpenResultCallBack filenamecallback,
    OpenResultCallBack savemenubuttoncallback, TrueFalseCallBack okclickedcallback)
{
    char *dir = toUtf8(initialdir), *file = toUtf8(initialFile), *warning = toUtf8(readOnlyWarningText);
    char *comment = toUtf8(commentToDisplay), *header = toUtf8(commentheader), *check = toUtf8(savecheckboxheader);
    char *name = NULL, *line = NULL, *path = NULL, prompt[1024];
    wchar16 *wpath = NULL;
    int result = 0;
    if (dir[0] == 0) strcpy(dir, ".");
    printf("Save scenario.\n");
    listFiles(dir, filter, ocb);
    snprintf(prompt, sizeof prompt, "File name [%s] (empty to cancel): ", file);
    if ((name = ask(prompt)) == NULL || name[0] == 0) goto done;
    snprintf(prompt, sizeof prompt, "%s [%s] ", header, comment);
    if ((line = ask(prompt)) == NULL) goto done;
    answer(commentcallback, line[0] ? line : comment);
    free(line);
    snprintf(prompt, sizeof prompt, "%s (y/n): ", check);
    if ((line = ask(prompt)) == NULL) goto done;
    if (line[0] == 'y' || line[0] == 'Y')
        answer(savemenubuttoncallback, "check");
    while (1) {
        path = fullPath(dir, name, defaultextension);
        wpath = toUtf16(path);
        if (okclickedcallback(wpath)) break;
        printf("%s\n", warning);
        free(name); free(path); free(wpath);
        path = NULL; wpath = NULL;
        if ((name = ask("File name (empty to cancel): ")) == NULL || name[0] == 0) goto done;
    }
    filenamecallback(wpath);
    result = 1;
done:
    free(name); free(line); free(path); free(wpath);
    free(dir); free(file); free(warning); free(comment); free(header); free(check);
    return result;
}
