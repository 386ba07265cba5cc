/* Stand-in for Windows' kernel32 INI functions, so that EzWatcherClient's INI code runs on
   Linux (the tests build it as libkernel32.so). It reads and writes a plain INI file:
   [section] lines and key=value lines, names matched without regard to case.
   On Windows the program uses the real kernel32. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

/* The whole file, NUL-terminated; empty when it is missing. */
static char *load(const char *file, long *len)
{
    FILE *f = fopen(file, "rb");
    char *text;
    *len = 0;
    if (f) { fseek(f, 0, SEEK_END); *len = ftell(f); rewind(f); }
    text = malloc(*len + 1);
    if (f) { *len = (long)fread(text, 1, *len, f); fclose(f); }
    text[*len] = 0;
    return text;
}

static int same(const char *name, long len, const char *wanted)
{
    return len == (long)strlen(wanted) && strncasecmp(name, wanted, len) == 0;
}

/* Copies what fits of src into out; a cut value ends in one NUL, a cut list in two. */
static int put(char *out, int size, const char *src, long len, int cut)
{
    if (len >= size) { len = size - cut; out[size - 1] = 0; }
    memcpy(out, src, len);
    out[len] = 0;
    return (int)len;
}

/* Walks the lines of text: *line and *length give the next line without its line end. */
static int next(const char *text, long len, const char **line, long *length, const char **end)
{
    if (*end) *line = *end + 1;
    if (*line >= text + len) return 0;
    *end = memchr(*line, '\n', text + len - *line);
    if (!*end) *end = text + len;
    *length = *end - *line;
    if (*length && (*line)[*length - 1] == '\r') (*length)--;
    return 1;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def, char *out, int size, const char *file)
{
    long len, length, n = 0;
    char *text = load(file, &len), *list = malloc(len + 1);
    const char *line = text, *end = NULL, *close, *eq;
    int in = 0, result = -1;
    while (result < 0 && next(text, len, &line, &length, &end))
    {
        close = line[0] == '[' ? memchr(line, ']', length) : NULL;
        eq = memchr(line, '=', length);
        if (close)
        {
            in = section && same(line + 1, close - line - 1, section);
            if (!section) { memcpy(list + n, line + 1, close - line - 1); n += close - line - 1; list[n++] = 0; }
        }
        else if (in && eq && !key) { memcpy(list + n, line, eq - line); n += eq - line; list[n++] = 0; }
        else if (in && eq && same(line, eq - line, key))
            result = put(out, size, eq + 1, length - (eq - line) - 1, 1);
    }
    if (result < 0)
        result = section && key ? put(out, size, def, (long)strlen(def), 1) : put(out, size, list, n, 2);
    free(text);
    free(list);
    return result;
}

int WritePrivateProfileString(const char *section, const char *key, const char *val, const char *file)
{
    long len, length, from, to;
    char *text = load(file, &len);
    const char *line = text, *end = NULL;
    int in = 0, found = 0;
    FILE *f;
    from = to = len;
    while (from == len && next(text, len, &line, &length, &end))
    {
        const char *eq = memchr(line, '=', length);
        if (line[0] == '[' && memchr(line, ']', length))
        {
            if (in) from = to = line - text;
            else found = in = same(line + 1, (char *)memchr(line, ']', length) - line - 1, section);
        }
        else if (in && eq && same(line, eq - line, key))
        {
            from = line - text;
            to = from + length;
        }
    }
    f = fopen(file, "wb");
    if (!f) { free(text); return 0; }
    fwrite(text, 1, from, f);
    if (from == to)
    {
        if (from > 0 && text[from - 1] != '\n') fputs("\n", f);
        if (!found) fprintf(f, "[%s]\n", section);
        fprintf(f, "%s=%s\n", key, val);
    }
    else fprintf(f, "%s=%s", key, val);
    fputs(text + to, f);
    free(text);
    return fclose(f) == 0;
}
