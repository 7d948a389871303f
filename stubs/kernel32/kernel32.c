/*
 * Stand-in for the Windows kernel32 calls the tool makes, for running it under Mono on Linux.
 * Built with gcc into libkernel32.so beside the assemblies that import kernel32.
 *
 * Private profile (INI) files: sections and keys match without regard to case, values are
 * trimmed, a missing key gives the default. A write creates the file, the section or the key,
 * or replaces the value; a null key removes the section, a null value removes the key.
 * GetVolumeInformation gives the volume label of a drive folder, named with its trailing
 * separator: the name of the folder a symlink points to, empty for a plain folder. No thread is ever ended.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/stat.h>
#include <unistd.h>

typedef struct { char **line; int count; } Lines;

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

static void load(const char *file, Lines *lines)
{
    char buffer[4096];
    FILE *f = fopen(file, "r");
    lines->line = NULL;
    lines->count = 0;
    if (!f) return;
    while (fgets(buffer, sizeof buffer, f)) {
        buffer[strcspn(buffer, "\r\n")] = '\0';
        lines->line = realloc(lines->line, (lines->count + 1) * sizeof(char *));
        lines->line[lines->count++] = strdup(buffer);
    }
    fclose(f);
}

static int save(const char *file, Lines *lines)
{
    int i;
    FILE *f = fopen(file, "w");
    if (!f) return 0;
    for (i = 0; i < lines->count; i++) fprintf(f, "%s\r\n", lines->line[i]);
    return fclose(f) == 0;
}

static void release(Lines *lines)
{
    int i;
    for (i = 0; i < lines->count; i++) free(lines->line[i]);
    free(lines->line);
}

static void insert(Lines *lines, int at, const char *text)
{
    lines->line = realloc(lines->line, (lines->count + 1) * sizeof(char *));
    memmove(lines->line + at + 1, lines->line + at, (lines->count - at) * sizeof(char *));
    lines->line[at] = strdup(text);
    lines->count++;
}

static void erase(Lines *lines, int at, int n)
{
    int i;
    for (i = at; i < at + n; i++) free(lines->line[i]);
    memmove(lines->line + at, lines->line + at + n, (lines->count - at - n) * sizeof(char *));
    lines->count -= n;
}

/* Whether the line is the header of section, or of any section when section is NULL. */
static int is_header(const char *line, const char *section)
{
    char copy[4096], *t;
    size_t n;
    strncpy(copy, line, sizeof copy - 1);
    copy[sizeof copy - 1] = '\0';
    t = trim(copy);
    n = strlen(t);
    if (n < 2 || t[0] != '[' || t[n - 1] != ']') return 0;
    if (!section) return 1;
    t[n - 1] = '\0';
    return strcasecmp(trim(t + 1), section) == 0;
}

/* Index of the header of section, or -1; *end is the index after its last line. */
static int find_section(Lines *lines, const char *section, int *end)
{
    int i, start = -1;
    for (i = 0; i < lines->count && start < 0; i++)
        if (is_header(lines->line[i], section)) start = i;
    if (start < 0) return -1;
    for (i = start + 1; i < lines->count && !is_header(lines->line[i], NULL); i++);
    *end = i;
    return start;
}

/* Index of key's line between start and end, or -1; *value points at its trimmed value. */
static int find_key(Lines *lines, int start, int end, const char *key, char *value, size_t size)
{
    char copy[4096], *eq;
    int i;
    for (i = start + 1; i < end; i++) {
        strncpy(copy, lines->line[i], sizeof copy - 1);
        copy[sizeof copy - 1] = '\0';
        eq = strchr(copy, '=');
        if (!eq) continue;
        *eq = '\0';
        if (strcasecmp(trim(copy), key) == 0) {
            if (value) { strncpy(value, trim(eq + 1), size - 1); value[size - 1] = '\0'; }
            return i;
        }
    }
    return -1;
}

/* Appends the header of section; gives its index, and *end the index after it. */
static int add_section(Lines *lines, const char *section, int *end)
{
    char text[8192];
    snprintf(text, sizeof text, "[%s]", section);
    insert(lines, lines->count, text);
    *end = lines->count;
    return lines->count - 1;
}

/* Index after the last non-blank line of the section that starts at start. */
static int append_point(Lines *lines, int start, int end)
{
    while (end > start + 1 && trim(lines->line[end - 1])[0] == '\0') end--;
    return end;
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *file)
{
    char value[4096];
    int start, end;
    Lines lines;
    if (size <= 0) return 0;
    strncpy(value, def ? def : "", sizeof value - 1);
    value[sizeof value - 1] = '\0';
    load(file, &lines);
    start = find_section(&lines, section, &end);
    if (start >= 0 && key) find_key(&lines, start, end, key, value, sizeof value);
    release(&lines);
    snprintf(ret, size, "%s", trim(value));
    return (int)strlen(ret);
}

long WritePrivateProfileString(const char *section, const char *key, const char *val, const char *file)
{
    char text[8192];
    int start, end, at;
    long ok;
    Lines lines;
    load(file, &lines);
    start = find_section(&lines, section, &end);
    if (!key) {
        if (start >= 0) erase(&lines, start, end - start);
    } else {
        if (start < 0 && val) start = add_section(&lines, section, &end);
        at = start >= 0 ? find_key(&lines, start, end, key, NULL, 0) : -1;
        if (at >= 0) erase(&lines, at, 1);
        if (val) {
            snprintf(text, sizeof text, "%s=%s", key, val);
            insert(&lines, at >= 0 ? at : append_point(&lines, start, end), text);
        }
    }
    ok = save(file, &lines);
    release(&lines);
    return ok;
}

/* entries is a list of "key=value" strings, each ended by a NUL, the list by a second NUL. */
long WritePrivateProfileSection(const char *section, const char *entries, const char *file)
{
    const char *entry;
    int start, end, at;
    long ok;
    Lines lines;
    load(file, &lines);
    start = find_section(&lines, section, &end);
    if (start < 0) start = add_section(&lines, section, &end);
    at = append_point(&lines, start, end);
    erase(&lines, start + 1, at - start - 1);
    at = start + 1;
    for (entry = entries; entry && *entry; entry += strlen(entry) + 1)
        insert(&lines, at++, entry);
    ok = save(file, &lines);
    release(&lines);
    return ok;
}

int GetVolumeInformation(const char *root, char *volumeName, int volumeNameSize,
                         int *serialNumber, int *maxComponentLength, int *fileSystemFlags,
                         char *fileSystemName, int fileSystemNameSize)
{
    char path[4096], target[4096], *name;
    struct stat info;
    ssize_t n;
    strncpy(path, root, sizeof path - 1);
    path[sizeof path - 1] = '\0';
    n = (ssize_t)strlen(path);
    /* As on Windows, the root must end with a separator ("E:\\", not "E:"). */
    if (n == 0 || (path[n - 1] != '/' && path[n - 1] != '\\')) return 0;
    while (n > 2 && (path[n - 1] == '/' || path[n - 1] == '\\')) path[--n] = '\0';
    if (stat(path, &info) != 0) return 0;
    n = readlink(path, target, sizeof target - 1);
    if (n > 0) {
        target[n] = '\0';
        while (n > 1 && target[n - 1] == '/') target[--n] = '\0';
    } else {
        target[0] = '\0';
    }
    name = strrchr(target, '/');
    name = name ? name + 1 : target;
    /* Only the label and its NUL are written, within the size the caller gives. */
    if (volumeName && volumeNameSize > 0)
        snprintf(volumeName, volumeNameSize, "%s", name);
    if (fileSystemName && fileSystemNameSize > 0) fileSystemName[0] = '\0';
    if (serialNumber) *serialNumber = 0;
    if (fileSystemFlags) *fileSystemFlags = 0;
    return 1;
}

void *OpenThread(unsigned int desiredAccess, int inheritHandle, unsigned int threadId)
{
    return NULL;
}

int TerminateThread(void *thread, unsigned int exitCode)
{
    return 0;
}
