/* Stand-in for the Windows kernel32.dll under Mono on Linux, for the functions that the parts
 * import from it (stubs/Native.targets maps kernel32.dll to this library).
 * GetPrivateProfileStringA and WritePrivateProfileStringA read and write INI files for real, with
 * the answers the Windows functions give: the default when a section or key is missing, the
 * number of characters copied, sections and keys matched without regard to case, file, section
 * and key created on write. Backslashes in a file name become '/'.
 * The rest answers plainly: LoadLibrary finds no library (the parts load Windows driver DLLs),
 * GetProcAddress finds no function, FreeLibrary frees nothing, GetDriveType reports an existing
 * folder as a fixed local drive. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>

#define DRIVE_NO_ROOT_DIR 1
#define DRIVE_FIXED 3

static char *unix_path(const char *path)
{
    char *p = strdup(path), *c;
    for (c = p; *c; c++)
        if (*c == '\\')
            *c = '/';
    return p;
}

/* The whole file, NUL-terminated; an empty text when the file cannot be read. */
static char *read_file(const char *path, size_t *length)
{
    FILE *f = fopen(path, "rb");
    char *text;
    long n = 0;
    if (f && fseek(f, 0, SEEK_END) == 0 && (n = ftell(f)) > 0)
        rewind(f);
    else
        n = 0;
    text = malloc(n + 1);
    *length = f ? fread(text, 1, n, f) : 0;
    text[*length] = 0;
    if (f)
        fclose(f);
    return text;
}

static const char *skip_blanks(const char *s, const char *end)
{
    while (s < end && (*s == ' ' || *s == '\t'))
        s++;
    return s;
}

static const char *trim_end(const char *start, const char *end)
{
    while (end > start && (end[-1] == ' ' || end[-1] == '\t' || end[-1] == '\r'))
        end--;
    return end;
}

/* Whether [start, end) equals name, case ignored. */
static int same_name(const char *start, const char *end, const char *name)
{
    size_t n = strlen(name);
    return (size_t)(end - start) == n && strncasecmp(start, name, n) == 0;
}

/* Where a key stands in the text: its line, and the value's bounds on that line.
 * section_end is where a new key of the section goes (after its last non-blank line), or NULL
 * when the section is missing. Returns 1 when the key is found. */
struct place {
    const char *line, *line_end, *key_end, *value, *value_end, *section_end;
};

static int find_key(const char *text, const char *section, const char *key, struct place *at)
{
    const char *line = text, *next, *end, *s;
    int in_section = 0;
    memset(at, 0, sizeof *at);
    for (; *line; line = next) {
        end = strchr(line, '\n');
        next = end ? end + 1 : line + strlen(line);
        end = end ? end : next;
        s = skip_blanks(line, end);
        const char *e = trim_end(s, end);
        if (s < e && *s == '[') {
            const char *close = memchr(s, ']', e - s);
            const char *name = skip_blanks(s + 1, close ? close : e);
            in_section = close && same_name(name, trim_end(name, close), section);
            if (in_section)
                at->section_end = next;
            continue;
        }
        if (!in_section)
            continue;
        if (s < e)
            at->section_end = next;
        const char *eq = memchr(s, '=', e - s);
        if (eq && same_name(s, trim_end(s, eq), key)) {
            at->line = line;
            at->line_end = next;
            at->key_end = trim_end(s, eq);
            at->value = skip_blanks(eq + 1, e);
            at->value_end = e;
            return 1;
        }
    }
    return 0;
}

int GetPrivateProfileStringA(const char *section, const char *key, const char *def,
                             char *buffer, unsigned int size, const char *file)
{
    const char *value = def ? def : "", *value_end = value + strlen(value);
    char *path, *text = NULL;
    size_t length, n;
    struct place at;
    if (!buffer || size == 0)
        return 0;
    value_end = trim_end(value, value_end);
    if (section && key && file) {
        path = unix_path(file);
        text = read_file(path, &length);
        free(path);
        if (find_key(text, section, key, &at)) {
            value = at.value;
            value_end = at.value_end;
            /* A value in matching quotes is given without them. */
            if (value_end - value >= 2 && (*value == '"' || *value == '\'') && value_end[-1] == *value) {
                value++;
                value_end--;
            }
        }
    }
    n = value_end - value;
    if (n > size - 1)
        n = size - 1;
    memcpy(buffer, value, n);
    buffer[n] = 0;
    free(text);
    return (int)n;
}

int WritePrivateProfileStringA(const char *section, const char *key, const char *value, const char *file)
{
    char *path, *text;
    const char *newline;
    size_t length;
    struct place at;
    FILE *f;
    int ok;
    if (!section || !key || !value || !file)
        return 0;
    path = unix_path(file);
    text = read_file(path, &length);
    /* New lines end as the file's lines do; a new file gets Windows line ends. */
    newline = strstr(text, "\r\n") ? "\r\n" : strchr(text, '\n') ? "\n" : "\r\n";
    f = fopen(path, "wb");
    free(path);
    if (!f) {
        free(text);
        return 0;
    }
    if (find_key(text, section, key, &at)) {
        /* The key keeps its spelling; its value is replaced. */
        fwrite(text, 1, at.key_end - text, f);
        const char *rest = skip_blanks(at.value_end, text + length);
        fprintf(f, "=%s", value);
        fwrite(rest, 1, text + length - rest, f);
    } else if (at.section_end) {
        const char *end = at.section_end;
        fwrite(text, 1, end - text, f);
        if (end > text && end[-1] != '\n')
            fputs(newline, f);
        fprintf(f, "%s=%s%s", key, value, newline);
        fwrite(end, 1, text + length - end, f);
    } else {
        fwrite(text, 1, length, f);
        if (length > 0)
            fprintf(f, "%s%s", text[length - 1] == '\n' ? "" : newline, newline);
        fprintf(f, "[%s]%s%s=%s%s", section, newline, key, value, newline);
    }
    ok = fclose(f) == 0;
    free(text);
    return ok;
}

void *LoadLibrary(const char *name)
{
    return NULL;
}

void *GetProcAddress(void *module, const char *name)
{
    return NULL;
}

int FreeLibrary(void *module)
{
    return 0;
}

unsigned int GetDriveType(const char *root)
{
    struct stat st;
    char *path;
    int found;
    if (!root || !*root)
        return DRIVE_FIXED;
    path = unix_path(root);
    found = stat(path, &st) == 0 && S_ISDIR(st.st_mode);
    free(path);
    return found ? DRIVE_FIXED : DRIVE_NO_ROOT_DIR;
}
