/*
 * Stand-in for the Windows calls (kernel32.dll, mpr.dll) that the project makes, for Mono on Linux.
 * It is not Windows: Mono maps those DLLs to this library through the <assembly>.dll.config files.
 *
 * Names are Linux paths; '\' counts as '/', and a leading \\.\ or \\?\ is dropped. A folder that holds
 * a "$Extend" folder stands for an NTFS volume's root; its change journal is active while
 * "$Extend/$UsnJrnl" exists. The journal lives in memory: made when the root is first opened, it
 * remembers the tree below the root and, at each query or read, appends one record per change since
 * the last walk. Strings are UTF-16.
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <iconv.h>
#include <limits.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <sys/statvfs.h>
#include <sys/time.h>
#include <unistd.h>

typedef uint16_t wchar16;

static __thread uint32_t last_error;

void SetLastError(uint32_t code) { last_error = code; }
uint32_t GetLastError(void) { return last_error; }

static int fail(uint32_t code) { last_error = code; return 0; }
static uint32_t fail_with(uint32_t code) { last_error = code; return code; }
#define INVALID_HANDLE ((void *)(intptr_t)-1)

/* ENOENT is "file not found" when the folder above exists, else "path not found". */
static int fail_errno(const char *path)
{
    char parent[PATH_MAX];
    struct stat st;
    switch (errno) {
    case ENOENT:
        snprintf(parent, sizeof parent, "%s/..", path);
        return fail(stat(parent, &st) == 0 ? 2 : 3);
    case ENOTDIR: return fail(3);
    case EACCES: case EPERM: return fail(5);
    case ENAMETOOLONG: return fail(206);
    default: return fail(31);
    }
}

static size_t convert(const char *from, const char *to, const char *in, size_t inlen, char *out, size_t outlen)
{
    iconv_t cd = iconv_open(to, from);
    char *src = (char *)in, *dst = out;
    size_t left = outlen;
    iconv(cd, &src, &inlen, &dst, &left);
    iconv_close(cd);
    return outlen - left;
}

static size_t wlen(const wchar16 *s) { size_t n = 0; while (s[n]) n++; return n; }

/* UTF-16 name to a Linux path: prefix dropped, '\' to '/', relative names made absolute. */
static void to_path(const wchar16 *name, char *path)
{
    char raw[PATH_MAX] = "";
    size_t n = wlen(name);
    if (n >= 4 && name[0] == '\\' && name[1] == '\\' && (name[2] == '.' || name[2] == '?') && name[3] == '\\')
        name += 4, n -= 4;
    raw[convert("UTF-16LE", "UTF-8", (const char *)name, n * 2, raw, sizeof raw - 1)] = 0;
    for (char *c = raw; *c; c++)
        if (*c == '\\') *c = '/';
    for (size_t end = strlen(raw); end > 1 && raw[end - 1] == '/'; ) raw[--end] = 0;
    path[0] = 0;
    if (raw[0] != '/' && getcwd(path, PATH_MAX))
        strcat(path, "/");
    strncat(path, raw, PATH_MAX - strlen(path) - 1);
}

/* Writes s as UTF-16 into out (size in chars, with the terminator); 0 when it does not fit. */
static size_t put(const char *s, wchar16 *out, size_t size)
{
    wchar16 tmp[PATH_MAX];
    size_t n = convert("UTF-8", "UTF-16LE", s, strlen(s), (char *)tmp, sizeof tmp) / 2;
    if (!out || n + 1 > size) return 0;
    memcpy(out, tmp, n * 2);
    out[n] = 0;
    return n;
}

static int is_ntfs_root(const char *path)
{
    char ext[PATH_MAX];
    struct stat st;
    snprintf(ext, sizeof ext, "%s/$Extend", path);
    return stat(ext, &st) == 0 && S_ISDIR(st.st_mode);
}

/* The mount (from /proc/self/mounts) with the longest mount point above path. */
static int find_mount(const char *path, char *dir, char *type, char *source, int *readonly)
{
    char line[3 * PATH_MAX], src[PATH_MAX], mnt[PATH_MAX], fs[256], opts[1024];
    size_t best = 0;
    int found = 0;
    FILE *f = fopen("/proc/self/mounts", "r");
    if (!f) return 0;
    while (fgets(line, sizeof line, f)) {
        if (sscanf(line, "%4095s %4095s %255s %1023s", src, mnt, fs, opts) != 4) continue;
        size_t n = strlen(mnt);
        if (strcmp(mnt, "/") == 0) n = 0;
        else if (strncmp(path, mnt, n) != 0 || (path[n] != '/' && path[n] != 0)) continue;
        if (found && n < best) continue;
        best = n, found = 1;
        strcpy(dir, mnt), strcpy(type, fs), strcpy(source, src);
        *readonly = strncmp(opts, "ro", 2) == 0 && (opts[2] == ',' || opts[2] == 0);
    }
    fclose(f);
    return found;
}

static uint64_t filetime(time_t sec, long nsec)
{
    return ((uint64_t)sec + 11644473600ull) * 10000000ull + (uint64_t)nsec / 100;
}

/* ---- the change journal ---- */

/* A node's birth time tells a reused inode number from the node that had it before. */
typedef struct { uint64_t ino, parent, born; int dir; char *name; } node_t;
typedef struct { node_t *v; size_t n, cap; } tree_t;
typedef struct journal {
    struct journal *next;
    dev_t dev; ino_t ino; char root[PATH_MAX];
    uint64_t id;
    tree_t tree;
    unsigned char *data; size_t size, cap;
} journal_t;

static journal_t *journals;

static void walk(const char *dir, uint64_t parent, int top, tree_t *t)
{
    DIR *d = opendir(dir);
    struct dirent *e;
    char path[PATH_MAX];
    struct stat st;
    struct statx sx;
    if (!d) return;
    while ((e = readdir(d))) {
        if (!strcmp(e->d_name, ".") || !strcmp(e->d_name, "..") || (top && !strcmp(e->d_name, "$Extend")))
            continue;
        snprintf(path, sizeof path, "%s/%s", dir, e->d_name);
        if (lstat(path, &st) != 0) continue;
        uint64_t born = statx(AT_FDCWD, path, AT_SYMLINK_NOFOLLOW, STATX_BTIME, &sx) == 0 && (sx.stx_mask & STATX_BTIME)
            ? (uint64_t)sx.stx_btime.tv_sec * 1000000000u + sx.stx_btime.tv_nsec : 0;
        if (t->n == t->cap) t->v = realloc(t->v, (t->cap = t->cap * 2 + 64) * sizeof(node_t));
        t->v[t->n++] = (node_t){ st.st_ino, parent, born, S_ISDIR(st.st_mode), strdup(e->d_name) };
        if (S_ISDIR(st.st_mode)) walk(path, st.st_ino, 0, t);
    }
    closedir(d);
}

static node_t *find(tree_t *t, const node_t *node)
{
    for (size_t i = 0; i < t->n; i++)
        if (t->v[i].ino == node->ino && t->v[i].born == node->born && t->v[i].dir == node->dir) return &t->v[i];
    return NULL;
}

/* Appends one USN_RECORD_V2; the USN is its offset in the journal. */
static void append(journal_t *j, const node_t *node, uint32_t reason, uint64_t now)
{
    wchar16 name[NAME_MAX + 1];
    size_t len = convert("UTF-8", "UTF-16LE", node->name, strlen(node->name), (char *)name, sizeof name);
    uint32_t size = (uint32_t)((60 + len + 7) & ~7u);
    if (j->size + size > j->cap) j->data = realloc(j->data, j->cap = (j->size + size) * 2);
    unsigned char *r = j->data + j->size;
    memset(r, 0, size);
    uint32_t attributes = node->dir ? 0x10 : 0x20;
    uint16_t version = 2, name_len = (uint16_t)len, name_offset = 60;
    int64_t usn = (int64_t)j->size;
    memcpy(r, &size, 4);
    memcpy(r + 4, &version, 2);
    memcpy(r + 8, &node->ino, 8);
    memcpy(r + 16, &node->parent, 8);
    memcpy(r + 24, &usn, 8);
    memcpy(r + 32, &now, 8);
    memcpy(r + 40, &reason, 4);
    memcpy(r + 52, &attributes, 4);
    memcpy(r + 56, &name_len, 2);
    memcpy(r + 58, &name_offset, 2);
    memcpy(r + 60, name, len);
    j->size += size;
}

/* Walks the tree again and records what changed since the last walk. */
static void update(journal_t *j)
{
    tree_t now = { 0 };
    struct stat st;
    struct timeval tv;
    if (stat(j->root, &st) != 0) return;
    gettimeofday(&tv, NULL);
    uint64_t stamp = filetime(tv.tv_sec, tv.tv_usec * 1000);
    walk(j->root, st.st_ino, 1, &now);
    /* Deletions first, so that a reused inode number is deleted before it is created again. */
    for (size_t i = 0; i < j->tree.n; i++)
        if (!find(&now, &j->tree.v[i]))
            append(j, &j->tree.v[i], 0x200 | 0x80000000u, stamp);
    for (size_t i = 0; i < now.n; i++) {
        node_t *old = find(&j->tree, &now.v[i]);
        if (!old)
            append(j, &now.v[i], 0x100 | 0x80000000u, stamp);
        else if (old->parent != now.v[i].parent || strcmp(old->name, now.v[i].name) != 0) {
            append(j, old, 0x1000, stamp);
            append(j, &now.v[i], 0x2000 | 0x80000000u, stamp);
        }
    }
    for (size_t i = 0; i < j->tree.n; i++)
        free(j->tree.v[i].name);
    free(j->tree.v);
    j->tree = now;
}

static journal_t *journal_for(const char *root, const struct stat *st)
{
    journal_t *j;
    struct timeval tv;
    for (j = journals; j; j = j->next)
        if (j->dev == st->st_dev && j->ino == st->st_ino) return j;
    j = calloc(1, sizeof *j);
    j->dev = st->st_dev, j->ino = st->st_ino;
    strcpy(j->root, root);
    gettimeofday(&tv, NULL);
    j->id = filetime(tv.tv_sec, tv.tv_usec * 1000);
    walk(root, st->st_ino, 1, &j->tree);
    j->next = journals, journals = j;
    return j;
}

static int journal_active(journal_t *j)
{
    char path[PATH_MAX];
    struct stat st;
    snprintf(path, sizeof path, "%s/$Extend/$UsnJrnl", j->root);
    return stat(path, &st) == 0;
}

/* ---- files and volumes ---- */

typedef struct { int fd; journal_t *journal; } handle_t;

void *CreateFileW(const wchar16 *name, uint32_t access, uint32_t share, void *security, uint32_t creation,
                  uint32_t flags, void *templ)
{
    char path[PATH_MAX];
    struct stat st;
    int device = wlen(name) >= 4 && name[0] == '\\' && name[1] == '\\';
    to_path(name, path);
    if (creation != 3 /* OPEN_EXISTING */) return fail(87), INVALID_HANDLE;
    int fd = open(path, O_RDONLY);
    if (fd < 0) return fail_errno(path), INVALID_HANDLE;
    fstat(fd, &st);
    /* A folder opens only with FILE_FLAG_BACKUP_SEMANTICS, or as a volume by its device name. */
    if (S_ISDIR(st.st_mode) && !device && !(flags & 0x02000000)) {
        close(fd);
        return fail(5), INVALID_HANDLE;
    }
    handle_t *h = calloc(1, sizeof *h);
    h->fd = fd;
    if (S_ISDIR(st.st_mode) && is_ntfs_root(path)) h->journal = journal_for(path, &st);
    return h;
}

int CloseHandle(void *handle)
{
    handle_t *h = handle;
    if (!h || handle == INVALID_HANDLE) return fail(6);
    close(h->fd);
    free(h);
    return 1;
}

int GetFileInformationByHandle(void *handle, unsigned char *info)
{
    handle_t *h = handle;
    struct stat st;
    if (!h || handle == INVALID_HANDLE) return fail(6);
    if (fstat(h->fd, &st) != 0) return fail_errno("");
    uint32_t v[13];
    uint64_t times[3] = { filetime(st.st_ctim.tv_sec, st.st_ctim.tv_nsec),
                          filetime(st.st_atim.tv_sec, st.st_atim.tv_nsec),
                          filetime(st.st_mtim.tv_sec, st.st_mtim.tv_nsec) };
    v[0] = S_ISDIR(st.st_mode) ? 0x10 : 0x20;
    memcpy(&v[1], times, sizeof times);
    v[7] = (uint32_t)st.st_dev;
    v[8] = (uint32_t)((uint64_t)st.st_size >> 32), v[9] = (uint32_t)st.st_size;
    v[10] = (uint32_t)st.st_nlink;
    v[11] = (uint32_t)((uint64_t)st.st_ino >> 32), v[12] = (uint32_t)st.st_ino;
    memcpy(info, v, sizeof v);
    return 1;
}

int GetVolumeInformationW(const wchar16 *root, wchar16 *volume_name, uint32_t volume_name_size, uint32_t *serial,
                          uint32_t *max_component, uint32_t *flags, wchar16 *fs_name, uint32_t fs_name_size)
{
    char path[PATH_MAX], dir[PATH_MAX], type[256], source[PATH_MAX];
    int readonly = 0;
    struct stat st;
    struct statvfs vfs;
    to_path(root, path);
    if (stat(path, &st) != 0 || statvfs(path, &vfs) != 0) return fail_errno(path);
    if (!find_mount(path, dir, type, source, &readonly)) strcpy(type, "unknown"), strcpy(source, "");
    int ntfs = is_ntfs_root(path);
    const char *base = strrchr(path, '/');
    if (volume_name && !put(ntfs ? (base[1] ? base + 1 : "") : source, volume_name, volume_name_size)) return fail(122);
    if (fs_name && !put(ntfs ? "NTFS" : type, fs_name, fs_name_size)) return fail(122);
    if (serial) *serial = (uint32_t)st.st_dev;
    if (max_component) *max_component = (uint32_t)vfs.f_namemax;
    /* case-sensitive search, case-preserved names, Unicode names; read-only from the mount */
    if (flags) *flags = 0x1 | 0x2 | 0x4 | (readonly ? 0x80000 : 0);
    return 1;
}

uint32_t GetFullPathNameW(const wchar16 *name, uint32_t size, wchar16 *buffer, wchar16 **file_part)
{
    char path[PATH_MAX];
    wchar16 tmp[PATH_MAX];
    to_path(name, path);
    size_t n = put(path, tmp, PATH_MAX);
    if (file_part) *file_part = NULL;
    if (!buffer || size < n + 1) return (uint32_t)n + 1;
    memcpy(buffer, tmp, (n + 1) * 2);
    return (uint32_t)n;
}

/* The nearest NTFS root above the path, else its mount point, ending in '\'. */
int GetVolumePathNameW(const wchar16 *name, wchar16 *buffer, uint32_t size)
{
    char path[PATH_MAX], above[PATH_MAX], dir[PATH_MAX], type[256], source[PATH_MAX];
    int readonly;
    to_path(name, path);
    strcpy(above, path);
    for (char *end = above + strlen(above); end > above; ) {
        *end = 0;
        if (is_ntfs_root(above)) {
            strcat(above, "\\");
            return put(above, buffer, size) ? 1 : fail(206);
        }
        while (end > above && *--end != '/') {}
    }
    if (!find_mount(path, dir, type, source, &readonly)) return fail(3);
    if (dir[strlen(dir) - 1] != '/') strcat(dir, "\\");
    return put(dir, buffer, size) ? 1 : fail(206);
}

uint32_t GetDriveTypeW(const wchar16 *root)
{
    char path[PATH_MAX], dir[PATH_MAX], type[256], source[PATH_MAX];
    int readonly;
    struct stat st;
    to_path(root, path);
    if (stat(path, &st) != 0) return 1; /* DRIVE_NO_ROOT_DIR */
    if (!find_mount(path, dir, type, source, &readonly)) return 0;
    if (!strncmp(type, "nfs", 3) || !strcmp(type, "cifs") || !strncmp(type, "smb", 3) || !strcmp(type, "fuse.sshfs"))
        return 4; /* DRIVE_REMOTE */
    if (!strcmp(type, "tmpfs") || !strcmp(type, "ramfs")) return 6; /* DRIVE_RAMDISK */
    if (!strcmp(type, "iso9660") || !strcmp(type, "udf")) return 5; /* DRIVE_CDROM */
    return 3; /* DRIVE_FIXED */
}

int DeviceIoControl(void *handle, uint32_t code, void *in, uint32_t in_size, void *out, uint32_t out_size,
                    uint32_t *returned, void *overlapped)
{
    handle_t *h = handle;
    if (!h || handle == INVALID_HANDLE) return fail(6);
    journal_t *j = h->journal;
    if (!j || (code != 0x000900F4 && code != 0x000900BB)) return fail(1);
    if (!journal_active(j)) return fail(1179);
    update(j);
    if (code == 0x000900F4) { /* FSCTL_QUERY_USN_JOURNAL: USN_JOURNAL_DATA */
        int64_t data[7] = { (int64_t)j->id, 0, (int64_t)j->size, 0, 0x7FFFFFFFFFFF0000, 32 << 20, 8 << 20 };
        if (out_size < sizeof data) return fail(122);
        memcpy(out, data, sizeof data);
        *returned = sizeof data;
        return 1;
    }
    /* FSCTL_READ_USN_JOURNAL: READ_USN_JOURNAL_DATA in; the next USN, then the records, out */
    int64_t start;
    uint32_t mask;
    uint64_t id;
    if (in_size < 40 || out_size < 8) return fail(87);
    memcpy(&start, in, 8);
    memcpy(&mask, (char *)in + 8, 4);
    memcpy(&id, (char *)in + 32, 8);
    if (id != j->id || start < 0) return fail(87);
    size_t pos = 8, usn = 0;
    while (usn < j->size) {
        uint32_t size, reason;
        memcpy(&size, j->data + usn, 4);
        memcpy(&reason, j->data + usn + 40, 4);
        if ((int64_t)usn >= start && (reason & mask)) {
            if (pos + size > out_size) break;
            memcpy((char *)out + pos, j->data + usn, size);
            pos += size;
        }
        usn += size;
    }
    int64_t next = (int64_t)usn > start ? (int64_t)usn : start;
    memcpy(out, &next, 8);
    *returned = (uint32_t)pos;
    return 1;
}

/* ---- messages and memory ---- */

static const struct { uint32_t code; const char *text; } messages[] = {
    { 1, "Invalid function." },
    { 2, "File not found." },
    { 3, "Path not found." },
    { 5, "Access denied." },
    { 6, "Invalid handle." },
    { 31, "The device does not work." },
    { 87, "Invalid parameter." },
    { 122, "Buffer too small." },
    { 206, "Name too long." },
    { 234, "More data is available." },
    { 1179, "The change journal is not active." },
    { 2250, "Not a network connection." },
};

uint32_t FormatMessageW(uint32_t flags, const void *source, uint32_t id, uint32_t language, wchar16 *buffer,
                        uint32_t size, void *arguments)
{
    char text[128];
    for (size_t i = 0; i < sizeof messages / sizeof messages[0]; i++) {
        if (messages[i].code != id) continue;
        snprintf(text, sizeof text, "%s\n", messages[i].text);
        if (flags & 0x100) { /* FORMAT_MESSAGE_ALLOCATE_BUFFER */
            wchar16 *mem = malloc((strlen(text) + 1) * 2);
            *(wchar16 **)buffer = mem;
            return (uint32_t)put(text, mem, strlen(text) + 1);
        }
        return put(text, buffer, size) ? (uint32_t)strlen(text) : (uint32_t)fail(122);
    }
    return fail(317); /* ERROR_MR_MID_NOT_FOUND */
}

void *LocalFree(void *mem)
{
    free(mem);
    return NULL;
}

/* ---- mpr ---- */

/* UNIVERSAL_NAME_INFO for a path on a network mount: \\server\share\rest of the path. */
uint32_t WNetGetUniversalNameW(const wchar16 *local, uint32_t level, void *buffer, uint32_t *size)
{
    char path[PATH_MAX], dir[PATH_MAX], type[256], source[PATH_MAX], unc[2 * PATH_MAX];
    int readonly;
    to_path(local, path);
    if (level != 1) return fail_with(87);
    if (!find_mount(path, dir, type, source, &readonly)) return fail_with(2250);
    if (!strcmp(type, "cifs") || !strncmp(type, "smb", 3))
        snprintf(unc, sizeof unc, "%s%s", source, path + (strcmp(dir, "/") ? strlen(dir) : 0));
    else if (!strncmp(type, "nfs", 3) && strchr(source, ':')) {
        *strchr(source, ':') = 0;
        snprintf(unc, sizeof unc, "//%s%s%s", source, source + strlen(source) + 1, path + strlen(dir));
    } else
        return fail_with(2250);
    for (char *c = unc; *c; c++)
        if (*c == '/') *c = '\\';
    uint32_t need = (uint32_t)(sizeof(void *) + (strlen(unc) + 1) * 2);
    if (*size < need) {
        *size = need;
        return fail_with(234);
    }
    wchar16 *text = (wchar16 *)((char *)buffer + sizeof(void *));
    put(unc, text, (*size - sizeof(void *)) / 2);
    *(wchar16 **)buffer = text;
    return 0;
}
