/*
 * Stand-in for the five ini-file functions of Windows' KERNEL32.DLL that galrania.xfiles.XINI
 * imports, so XmsUtil reads and writes real ini files under Mono. Mono finds it through the dllmap
 * in welsarix.sdk.dll.config. Sections and keys match without regard to case; values are trimmed,
 * and one pair of surrounding quotes is dropped when read.
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define MAX_LINES 4096
#define MAX_LINE 32768

typedef struct { char *lines[MAX_LINES]; int count; } ini_file;

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s)) s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1])) *--end = '\0';
    return s;
}

static void load(const char *path, ini_file *ini)
{
    char buffer[MAX_LINE];
    FILE *file = fopen(path, "r");
    ini->count = 0;
    if (!file) return;
    while (ini->count < MAX_LINES && fgets(buffer, sizeof buffer, file))
    {
        buffer[strcspn(buffer, "\r\n")] = '\0';
        ini->lines[ini->count++] = strdup(buffer);
    }
    fclose(file);
}

static int save(const char *path, ini_file *ini)
{
    int i;
    FILE *file = fopen(path, "w");
    if (!file) return 0;
    for (i = 0; i < ini->count; i++) fprintf(file, "%s\r\n", ini->lines[i]);
    fclose(file);
    return 1;
}

static void release(ini_file *ini)
{
    int i;
    for (i = 0; i < ini->count; i++) free(ini->lines[i]);
    ini->count = 0;
}

/* The section named in line i, or NULL when the line is no section header. */
static char *section_name(const char *line, char *out)
{
    const char *start = line, *end;
    while (isspace((unsigned char)*start)) start++;
    if (*start != '[' || !(end = strchr(start, ']'))) return NULL;
    memcpy(out, start + 1, end - start - 1);
    out[end - start - 1] = '\0';
    return trim(out);
}

/* The line of the section header, or -1. */
static int find_section(ini_file *ini, const char *section)
{
    char name[MAX_LINE];
    int i;
    for (i = 0; i < ini->count; i++)
    {
        char *found = section_name(ini->lines[i], name);
        if (found && strcasecmp(found, section) == 0) return i;
    }
    return -1;
}

/* One past the last line of the section that starts at line header. */
static int section_end(ini_file *ini, int header)
{
    char name[MAX_LINE];
    int i = header + 1;
    while (i < ini->count && !section_name(ini->lines[i], name)) i++;
    return i;
}

/* The line of the key within the section, or -1; *value points into a copy the caller frees. */
static int find_key(ini_file *ini, int header, const char *key, char **value)
{
    int i, end = section_end(ini, header);
    for (i = header + 1; i < end; i++)
    {
        char *copy = strdup(ini->lines[i]), *equals = strchr(copy, '=');
        if (equals)
        {
            *equals = '\0';
            if (strcasecmp(trim(copy), key) == 0)
            {
                *value = copy;
                memmove(copy, equals + 1, strlen(equals + 1) + 1);
                return i;
            }
        }
        free(copy);
    }
    return -1;
}

static void remove_lines(ini_file *ini, int from, int to)
{
    int i;
    for (i = from; i < to; i++) free(ini->lines[i]);
    memmove(&ini->lines[from], &ini->lines[to], (ini->count - to) * sizeof(char *));
    ini->count -= to - from;
}

static void insert_line(ini_file *ini, int at, const char *text)
{
    if (ini->count >= MAX_LINES) return;
    memmove(&ini->lines[at + 1], &ini->lines[at], (ini->count - at) * sizeof(char *));
    ini->lines[at] = strdup(text);
    ini->count++;
}

/* Copies a list of NUL-ended strings, ended by one more NUL, cutting it to fit size. */
static int copy_list(char **items, int count, char *out, int size)
{
    int used = 0, i;
    if (size < 2) return 0;
    for (i = 0; i < count; i++)
    {
        int length = (int)strlen(items[i]);
        if (used + length + 2 > size) length = size - used - 2;
        if (length < 0) break;
        memcpy(out + used, items[i], length);
        used += length;
        out[used++] = '\0';
        if (used + 1 >= size) break;
    }
    out[used] = '\0';
    return used;
}

int GetPrivateProfileStringA(const char *section, const char *key, const char *fallback, char *out, int size, const char *path)
{
    ini_file ini;
    char *items[MAX_LINES], name[MAX_LINE], *value = NULL, *text;
    int count = 0, i, header, result;
    if (size < 1) return 0;
    load(path, &ini);
    header = section ? find_section(&ini, section) : -1;
    if (!section || !key)
    {
        /* No section: the section names; no key: the keys of the section. */
        int to = !section ? ini.count : header >= 0 ? section_end(&ini, header) : 0;
        for (i = section ? header + 1 : 0; i < to; i++)
        {
            char *line = strdup(ini.lines[i]), *equals;
            if (!section && section_name(line, name)) items[count++] = strdup(name);
            else if (section && (equals = strchr(line, '=')) != NULL) { *equals = '\0'; items[count++] = strdup(trim(line)); }
            free(line);
        }
        result = copy_list(items, count, out, size);
        for (i = 0; i < count; i++) free(items[i]);
        release(&ini);
        return result;
    }
    if (header >= 0 && find_key(&ini, header, key, &value) >= 0)
    {
        text = trim(value);
        size_t length = strlen(text);
        if (length >= 2 && (text[0] == '"' || text[0] == '\'') && text[length - 1] == text[0]) { text[length - 1] = '\0'; text++; }
    }
    else
    {
        value = strdup(fallback ? fallback : "");
        text = value;
        for (i = (int)strlen(text); i > 0 && isspace((unsigned char)text[i - 1]); i--) text[i - 1] = '\0';
    }
    strncpy(out, text, size - 1);
    out[size - 1] = '\0';
    free(value);
    release(&ini);
    return (int)strlen(out);
}

int GetPrivateProfileIntA(const char *section, const char *key, int fallback, const char *path)
{
    char buffer[64];
    char marker[] = "\x01";
    GetPrivateProfileStringA(section, key, marker, buffer, sizeof buffer, path);
    if (strcmp(buffer, marker) == 0) return fallback;
    return (int)strtol(buffer, NULL, 10);
}

int GetPrivateProfileSectionNamesA(char *out, int size, const char *path)
{
    return GetPrivateProfileStringA(NULL, NULL, NULL, out, size, path);
}

int WritePrivateProfileStringA(const char *section, const char *key, const char *value, const char *path)
{
    ini_file ini;
    char *old = NULL, line[MAX_LINE];
    int header, at, result;
    if (!section) return 0;
    load(path, &ini);
    header = find_section(&ini, section);
    if (!key)
    {
        if (header >= 0) remove_lines(&ini, header, section_end(&ini, header));
    }
    else
    {
        if (header < 0 && value)
        {
            snprintf(line, sizeof line, "[%s]", section);
            insert_line(&ini, ini.count, line);
            header = ini.count - 1;
        }
        at = header >= 0 ? find_key(&ini, header, key, &old) : -1;
        free(old);
        if (!value)
        {
            if (at >= 0) remove_lines(&ini, at, at + 1);
        }
        else
        {
            snprintf(line, sizeof line, "%s=%s", key, value);
            if (at >= 0) { free(ini.lines[at]); ini.lines[at] = strdup(line); }
            else insert_line(&ini, section_end(&ini, header), line);
        }
    }
    result = save(path, &ini);
    release(&ini);
    return result;
}

int WritePrivateProfileSectionA(const char *section, const char *data, const char *path)
{
    ini_file ini;
    char line[MAX_LINE];
    int header, result;
    const char *entry;
    if (!section) return 0;
    load(path, &ini);
    header = find_section(&ini, section);
    if (header >= 0) remove_lines(&ini, header, section_end(&ini, header));
    if (data)
    {
        snprintf(line, sizeof line, "[%s]", section);
        insert_line(&ini, ini.count, line);
        for (entry = data; *entry; entry += strlen(entry) + 1) insert_line(&ini, ini.count, entry);
    }
    result = save(path, &ini);
    release(&ini);
    return result;
}
