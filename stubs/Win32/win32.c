/* Stand-in for the Windows system calls the program P/Invokes (kernel32 profile (INI) files and
 * execution state, user32 last input time, winmm timer period), for Linux. Built as libwin32.so
 * by Win32.csproj; the dllmap entries in the callers' .config files send those DLL names here.
 * Paths keep the callers' backslashes: they become slashes, as MONO_IOMAP does for managed code. */
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <time.h>
#include <X11/Xlib.h>
#include <X11/extensions/scrnsaver.h>

#define ES_CONTINUOUS 0x80000000u
#define TIMERR_NOERROR 0
#define TIMERR_NOCANDO 97

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

typedef struct { const char *b, *e; } span;   /* text from b up to e */

static span trim(const char *b, const char *e)
{
    while (b < e && (*b == ' ' || *b == '\t' || *b == '\r')) b++;
    while (e > b && (e[-1] == ' ' || e[-1] == '\t' || e[-1] == '\r')) e--;
    return (span){ b, e };
}

static int same(span s, const char *name)
{
    size_t n = strlen(name);
    return (size_t)(s.e - s.b) == n && strncasecmp(s.b, name, n) == 0;
}

/* A "[name]" line gives 1 and its name. */
static int is_section(span line, span *name)
{
    const char *e = line.e;
    if (line.b == line.e || *line.b != '[') return 0;
    while (e > line.b + 1 && e[-1] != ']') e--;
    *name = trim(line.b + 1, e > line.b + 1 ? e - 1 : line.e);
    return 1;
}

/* A "key=value" line (not a ';' comment) gives 1, its key and its value. */
static int is_key(span line, span *key, span *val)
{
    const char *eq = memchr(line.b, '=', line.e - line.b);
    if (!eq || *line.b == ';' || *line.b == '[') return 0;
    *key = trim(line.b, eq);
    *val = trim(eq + 1, line.e);
    return 1;
}

static char *load(const char *file, char *path, size_t *len)
{
    char *p, *text;
    FILE *f;
    long n;
    snprintf(path, 4096, "%s", file);
    for (p = path; *p; p++) if (*p == '\\') *p = '/';
    *len = 0;
    if (!(f = fopen(path, "rb"))) return calloc(1, 1);
    fseek(f, 0, SEEK_END);
    n = ftell(f);
    rewind(f);
    text = malloc(n + 1);
    *len = fread(text, 1, n, f);
    text[*len] = 0;
    fclose(f);
    if (*len >= 3 && memcmp(text, "\xEF\xBB\xBF", 3) == 0) memset(text, ' ', 3);
    return text;
}

/* Next line of the text from *p: the line without its end, *p moved past the end. */
static span next_line(const char **p, const char *end)
{
    const char *b = *p, *e = memchr(b, '\n', end - b);
    *p = e ? e + 1 : end;
    return trim(b, e ? e : end);
}

/* Appends one name to a list of names each ending in a null. */
static void add_name(char **list, size_t *n, span s)
{
    *list = realloc(*list, *n + (s.e - s.b) + 2);
    memcpy(*list + *n, s.b, s.e - s.b);
    *n += s.e - s.b;
    (*list)[(*n)++] = 0;
}

unsigned int GetPrivateProfileString(const char *app, const char *key, const char *def,
                                     char *ret, unsigned int size, const char *file)
{
    char path[4096], *text, *list = NULL;
    const char *p, *end, *found = NULL, *found_end = NULL;
    size_t len, n = 0;
    int in_section = 0;
    span line, name, k, v;
    if (size == 0) return 0;
    pthread_mutex_lock(&lock);
    text = load(file ? file : "", path, &len);
    for (p = text, end = text + len; p < end && !found; ) {
        line = next_line(&p, end);
        if (is_section(line, &name)) {
            in_section = app && same(name, app);
            if (!app) add_name(&list, &n, name);
        } else if (in_section && is_key(line, &k, &v)) {
            if (!key) add_name(&list, &n, k);
            else if (same(k, key)) { found = v.b; found_end = v.e; }
        }
    }
    if (!app || !key) {
        /* Names each end in a null, the list in one more; one cut to fit returns size - 2. */
        if (n + 1 <= size) { if (n) memcpy(ret, list, n); ret[n] = 0; }
        else if (size < 2) n = ret[0] = 0;
        else { memcpy(ret, list, size - 2); ret[size - 2] = ret[size - 1] = 0; n = size - 2; }
    } else {
        if (found) {
            /* A value in matching quotes comes without them. */
            if (found_end - found >= 2 && (*found == '"' || *found == '\'')
                && found_end[-1] == *found)
                found++, found_end--;
        } else {
            found = def ? def : "";
            found_end = found + strlen(found);
            while (found_end > found && found_end[-1] == ' ') found_end--;
        }
        /* A value cut to fit returns size - 1. */
        n = found_end - found < size ? (size_t)(found_end - found) : size - 1;
        memcpy(ret, found, n);
        ret[n] = 0;
    }
    free(list);
    free(text);
    pthread_mutex_unlock(&lock);
    return (unsigned int)n;
}

/* Writes key=val into the section, making the file and the section when they are missing; a null
 * val removes the key, a null key the whole section. */
int WritePrivateProfileString(const char *app, const char *key, const char *val, const char *file)
{
    char path[4096], *text, *out;
    const char *p, *end, *line_start, *cut_b = NULL, *cut_e = NULL, *insert = NULL;
    size_t len, o = 0;
    int in_section = 0, done_section = 0, ok;
    span line, name, k, v;
    FILE *f;
    if (!app || !file) return 0;
    pthread_mutex_lock(&lock);
    text = load(file, path, &len);
    for (p = text, end = text + len; p < end && !cut_b; ) {
        line_start = p;
        line = next_line(&p, end);
        if (is_section(line, &name)) {
            if (in_section) done_section = 1;
            in_section = !done_section && same(name, app);
            if (in_section) { insert = p; if (!key) cut_b = line_start; }
        } else if (in_section && key && is_key(line, &k, &v) && same(k, key)) {
            cut_b = line_start;
            cut_e = p;
        } else if (in_section && line.b < line.e) {
            insert = p;
        }
    }
    if (cut_b && !key) {       /* the section runs up to the next section header */
        for (cut_e = p; p < end; cut_e = p) {
            line = next_line(&p, end);
            if (is_section(line, &name)) break;
        }
    }
    out = malloc(len + strlen(app) + (key ? strlen(key) : 0) + (val ? strlen(val) : 0) + 16);
    if (cut_b) {
        o = cut_b - text;
        memcpy(out, text, o);
        if (key && val) o += sprintf(out + o, "%s=%s\r\n", key, val);
        memcpy(out + o, cut_e, end - cut_e);
        o += end - cut_e;
    } else if (key && val) {
        int new_section = !insert;
        if (new_section) insert = end;
        o = insert - text;
        memcpy(out, text, o);
        if (o && out[o - 1] != '\n') o += sprintf(out + o, "\r\n");
        if (new_section) o += sprintf(out + o, "[%s]\r\n", app);
        o += sprintf(out + o, "%s=%s\r\n", key, val);
        memcpy(out + o, insert, end - insert);
        o += end - insert;
    } else {
        memcpy(out, text, o = len);
    }
    ok = (f = fopen(path, "wb")) != NULL;
    if (ok) ok = fwrite(out, 1, o, f) == o && fclose(f) == 0;
    free(out);
    free(text);
    pthread_mutex_unlock(&lock);
    return ok;
}

/* Each thread's state lasts while ES_CONTINUOUS is set; the call returns the one before. */
static __thread unsigned int execution_state = ES_CONTINUOUS;

unsigned int SetThreadExecutionState(unsigned int flags)
{
    unsigned int previous = execution_state;
    if (flags & ES_CONTINUOUS) execution_state = flags;
    return previous;
}

typedef struct { unsigned int cbSize, dwTime; } LASTINPUTINFO;

/* Tick count (ms of the monotonic clock, as Mono's Environment.TickCount) of the last input: now
 * less the X display's idle time from its screen-saver extension; no display, no idle time. */
int GetLastInputInfo(LASTINPUTINFO *plii)
{
    static Display *display;
    struct timespec ts;
    XScreenSaverInfo *info;
    unsigned int idle = 0;
    int event_base, error_base;
    if (plii->cbSize != sizeof *plii) return 0;
    clock_gettime(CLOCK_MONOTONIC, &ts);
    pthread_mutex_lock(&lock);
    if (!display) display = XOpenDisplay(NULL);
    if (display && XScreenSaverQueryExtension(display, &event_base, &error_base)
        && (info = XScreenSaverAllocInfo()) != NULL) {
        if (XScreenSaverQueryInfo(display, DefaultRootWindow(display), info)) idle = info->idle;
        XFree(info);
    }
    pthread_mutex_unlock(&lock);
    plii->dwTime = (unsigned int)(ts.tv_sec * 1000 + ts.tv_nsec / 1000000) - idle;
    return 1;
}

unsigned int timeBeginPeriod(unsigned int uPeriod)
{
    return uPeriod < 1 || uPeriod > 1000000 ? TIMERR_NOCANDO : TIMERR_NOERROR;
}

unsigned int timeEndPeriod(unsigned int uPeriod)
{
    return timeBeginPeriod(uPeriod);
}
