/*
 * Stand-in for libo3e.native, the native client of the backup server's deduplicating repository
 * (O3E), which no registry serves. The repository is a folder on this machine: the one named by
 * the environment variable O3E_REPOSITORY, else /var/lib/o3e. A storage group is a folder in it,
 * a device a folder in its storage group, a device path a path under the device's folder, and a
 * snapshot file a sparse file there holding what was written to it; a snapshot file's id (scid)
 * is its inode number. Any host, user and password reach the repository. Only the entry points
 * of the agent's direct-to-target transfer are here.
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

/* The engine's error codes that the file system's errors map to. */
enum { OK = 0, NO_MEMORY = 1, ACCESS = 3, ARGUMENT = 4, PERMISSION = 5, GENERIC = 6, NO_SUCH_FILE = 7,
       NOT_DIRECTORY = 11, NO_SPACE = 12, EXISTS = 14, READ_ONLY = 15, IS_DIRECTORY = 16,
       NO_SUCH_DEVICE = 21, IO_ERROR = 23, CONNECTION_REFUSED = 27, NOT_SUPPORTED = -9 };
enum { API_VERSION_LAST = 3 };
enum { ENTRY_DIRECTORY = 0, ENTRY_FILE = 1, ENTRY_UNKNOWN = 7 };
enum { OPEN_READ_WRITE = 4, OPEN_READ_WRITE_PARTIAL = 32 };

typedef void (*logger_callback)(const char *message, int type);
typedef struct { uint8_t bytes[16]; } guid;
typedef struct { uint32_t major, minor, maintenance, patch; } product_version;
typedef struct { char *server_model_name; product_version server_version; char *plugin_label; product_version plugin_version; } version_info;
typedef struct { char *name; int type; } directory_entry;
typedef struct { int status; guid volume_id; uint64_t scid; uint64_t flush_size; } flush_status;
typedef struct { int status; guid volume_id; uint64_t deleted_successfully; uint64_t deleted_failed; void *expire_status; } expire_status;
typedef void (*flush_callback)(flush_status status, void *arg);
typedef void (*expire_callback)(expire_status status, void *arg);

typedef struct { int api_version; unsigned cpus; uint64_t memory; int dedupe_mode; } library;
/* A session, storage group or device: its folder and name. */
typedef struct { char *path; char *name; } folder;
typedef struct { int fd; guid volume_id; } snapshot_file;

static logger_callback logger;

static int fail(const char *what, const char *path)
{
    int code;
    switch (errno)
    {
        case ENOMEM: code = NO_MEMORY; break;
        case EACCES: code = ACCESS; break;
        case EINVAL: code = ARGUMENT; break;
        case EPERM: code = PERMISSION; break;
        case ENOENT: code = NO_SUCH_FILE; break;
        case ENOTDIR: code = NOT_DIRECTORY; break;
        case ENOSPC: case EDQUOT: code = NO_SPACE; break;
        case EEXIST: code = EXISTS; break;
        case EROFS: code = READ_ONLY; break;
        case EISDIR: code = IS_DIRECTORY; break;
        case EIO: code = IO_ERROR; break;
        default: code = GENERIC; break;
    }

    if (logger)
    {
        char message[4096];
        snprintf(message, sizeof message, "O3E repository: %s '%s': %s", what, path, strerror(errno));
        logger(message, 3);
    }

    return code;
}

static char *join(const char *folder_path, const char *name)
{
    char *path;
    return asprintf(&path, "%s/%s", folder_path, name[0] == '/' ? name + 1 : name) < 0 ? NULL : path;
}

static void close_folder(void *opened)
{
    folder *f = opened;
    if (f)
    {
        free(f->path);
        free(f->name);
        free(f);
    }
}

/* Opens the folder at path (which it takes over) as name; a missing folder gives missing_code. */
static int open_folder(char *path, const char *name, int missing_code, void **opened)
{
    struct stat st;
    folder *f = calloc(1, sizeof *f);
    int code = OK;

    *opened = NULL;
    if (!f || !path || !(f->name = strdup(name)))
        code = NO_MEMORY;
    else if (stat(path, &st) != 0 || (!S_ISDIR(st.st_mode) && (errno = ENOTDIR)))
    {
        int missing = errno == ENOENT;
        code = fail("cannot open", path);
        if (missing)
            code = missing_code;
    }

    if (code != OK)
    {
        free(path);
        close_folder(f);
        return code;
    }

    f->path = path;
    *opened = f;
    return OK;
}

void RegisterLoggerCallback(logger_callback callback)
{
    logger = callback;
}

int O3EInitLibrary(int api_version, const char *dll_path, void **o3e)
{
    library *lib = calloc(1, sizeof *lib);
    (void)dll_path;
    if (!lib)
        return NO_MEMORY;

    lib->api_version = api_version;
    *o3e = lib;
    return OK;
}

int O3EInit(const char *dll_path, void **o3e, const char *server, int port, const char *user, const char *password)
{
    (void)server; (void)port; (void)user; (void)password;
    return O3EInitLibrary(API_VERSION_LAST, dll_path, o3e);
}

int O3EGetVersion(int *api_version, void *o3e)
{
    *api_version = ((library *)o3e)->api_version;
    return OK;
}

int O3EGetPluginVersionInfo(version_info **info, void *o3e)
{
    (void)o3e;
    *info = calloc(1, sizeof **info);
    if (!*info || !((*info)->server_model_name = strdup("")) || !((*info)->plugin_label = strdup("O3E repository folder")))
        return NO_MEMORY;

    (*info)->plugin_version.major = 1;
    return OK;
}

int O3EConfigure(unsigned cpus, uint64_t memory, int dedupe_mode, void *o3e)
{
    library *lib = o3e;
    lib->cpus = cpus;
    lib->memory = memory;
    lib->dedupe_mode = dedupe_mode;
    return OK;
}

int O3EInitSession(const char *server, int ost_port, int remote_port, int replication_port, const char *user,
                   const char *password, void **session, void *o3e)
{
    const char *root = getenv("O3E_REPOSITORY");
    (void)server; (void)ost_port; (void)remote_port; (void)replication_port; (void)user; (void)password; (void)o3e;
    if (!root || !*root)
        root = "/var/lib/o3e";

    return open_folder(strdup(root), root, CONNECTION_REFUSED, session);
}

int O3ETerminate(void *o3e)
{
    free(o3e);
    return OK;
}

int O3ETerminateLibrary(void)
{
    return OK;
}

int SessionOpenStorageGroup(const char *name, void **storage_group, void *session)
{
    return open_folder(join(((folder *)session)->path, name), name, NO_SUCH_FILE, storage_group);
}

void SessionClose(void *session)
{
    close_folder(session);
}

int StorageGroupGetName(char **name, void *storage_group)
{
    return (*name = strdup(((folder *)storage_group)->name)) ? OK : NO_MEMORY;
}

int StorageGroupOpenDevice(const char *name, void **device, void *storage_group)
{
    return open_folder(join(((folder *)storage_group)->path, name), name, NO_SUCH_DEVICE, device);
}

void StorageGroupClose(void *storage_group)
{
    close_folder(storage_group);
}

int DeviceGetName(char **name, void *device)
{
    return (*name = strdup(((folder *)device)->name)) ? OK : NO_MEMORY;
}

int DeviceGetDirectoryEntries(const char *path, char ***entries, unsigned *size, void *device)
{
    char *full = join(((folder *)device)->path, path);
    DIR *dir = full ? opendir(full) : NULL;
    struct dirent *entry;
    unsigned count = 0;
    int code = OK;

    *entries = calloc(1, sizeof **entries);
    *size = 0;
    if (!dir)
        code = full ? fail("cannot list", full) : NO_MEMORY;

    while (code == OK && (entry = readdir(dir)))
    {
        if (!strcmp(entry->d_name, ".") || !strcmp(entry->d_name, ".."))
            continue;

        char **grown = realloc(*entries, (count + 2) * sizeof *grown);
        if (!grown)
            code = NO_MEMORY;
        else if (!((*entries = grown)[count] = strdup(entry->d_name)))
            code = NO_MEMORY;
        else
            grown[++count] = NULL;
    }

    if (dir)
        closedir(dir);
    free(full);
    *size = count;
    return code;
}

int DeviceMakeDirectory(const char *path, void *device)
{
    char *full = join(((folder *)device)->path, path);
    int code = !full ? NO_MEMORY : mkdir(full, 0755) == 0 ? OK : fail("cannot make directory", full);
    free(full);
    return code;
}

/* The caller reads the entry even when the call fails, so one is always given. */
int DeviceGetPathEntry(const char *path, directory_entry **entry, void *device)
{
    char *full = join(((folder *)device)->path, path);
    const char *name = strrchr(path, '/');
    struct stat st;
    int code = OK;

    *entry = calloc(1, sizeof **entry);
    if (!*entry || !full || !((*entry)->name = strdup(name ? name + 1 : path)))
        code = NO_MEMORY;
    else if (lstat(full, &st) != 0)
        code = errno == ENOENT ? NO_SUCH_FILE : fail("cannot read", full);

    if (*entry)
        (*entry)->type = code != OK ? ENTRY_UNKNOWN : S_ISDIR(st.st_mode) ? ENTRY_DIRECTORY : S_ISREG(st.st_mode) ? ENTRY_FILE : ENTRY_UNKNOWN;
    free(full);
    return code;
}

static int stat_path(const char *path, struct stat *st, void *device)
{
    char *full = join(((folder *)device)->path, path);
    int code = !full ? NO_MEMORY : stat(full, st) == 0 ? OK : fail("cannot read", full);
    free(full);
    return code;
}

int DevicePathToScid(const char *path, uint64_t *scid, void *device)
{
    struct stat st;
    int code = stat_path(path, &st, device);
    if (code == OK)
        *scid = st.st_ino;
    return code;
}

int DeviceGetFileSize(const char *path, uint64_t *size, void *device)
{
    struct stat st;
    int code = stat_path(path, &st, device);
    if (code == OK)
        *size = st.st_size;
    return code;
}

/* Creates (or, for a partial transfer, reopens) a snapshot file of the volume's size to write. */
int DeviceOpenSnapshotFileByPath(const char *path, guid *volume_id, int image_type, int mode, uint64_t size,
                                 uint64_t block_size, void *device, void **opened)
{
    char *full = join(((folder *)device)->path, path);
    snapshot_file *file = malloc(sizeof *file);
    int code = OK;
    (void)image_type; (void)block_size;

    *opened = NULL;
    if (!(mode & (OPEN_READ_WRITE | OPEN_READ_WRITE_PARTIAL)))
        code = NOT_SUPPORTED;
    else if (!full || !file)
        code = NO_MEMORY;
    else if ((file->fd = open(full, O_RDWR | O_CREAT | O_CLOEXEC | (mode & OPEN_READ_WRITE_PARTIAL ? 0 : O_TRUNC), 0644)) < 0)
        code = fail("cannot create", full);
    else if (size && ftruncate(file->fd, size) != 0)
    {
        code = fail("cannot size", full);
        close(file->fd);
    }

    if (code == OK)
    {
        file->volume_id = *volume_id;
        *opened = file;
    }
    else
        free(file);
    free(full);
    return code;
}

int SnapshotFileWrite(uint64_t offset, uint64_t length, const void *buffer, uint64_t *count, void *opened)
{
    snapshot_file *file = opened;
    *count = 0;
    while (*count < length)
    {
        ssize_t written = pwrite(file->fd, (const char *)buffer + *count, length - *count, offset + *count);
        if (written <= 0)
            return fail("cannot write", "snapshot file");
        *count += written;
    }

    return OK;
}

int SnapshotFileGetScid(uint64_t *scid, void *opened)
{
    struct stat st;
    if (fstat(((snapshot_file *)opened)->fd, &st) != 0)
        return fail("cannot read", "snapshot file");
    *scid = st.st_ino;
    return OK;
}

int SnapshotFileFlush(void *opened, flush_callback callback, void *callback_arg)
{
    snapshot_file *file = opened;
    struct stat st;
    int code = fsync(file->fd) == 0 && fstat(file->fd, &st) == 0 ? OK : fail("cannot flush", "snapshot file");
    if (callback)
    {
        flush_status status = { code, file->volume_id, code == OK ? st.st_ino : 0, code == OK ? st.st_size : 0 };
        callback(status, callback_arg);
    }

    return code;
}

void SnapshotFileClose(void *opened)
{
    snapshot_file *file = opened;
    if (file)
    {
        close(file->fd);
        free(file);
    }
}

/* Removes the snapshot files under path whose scids lie from start to end. */
static void delete_snapshot_files(const char *path, uint64_t start, uint64_t end, expire_status *status)
{
    DIR *dir = opendir(path);
    struct dirent *entry;
    while (dir && (entry = readdir(dir)))
    {
        struct stat st;
        char *full = join(path, entry->d_name);
        if (full && strcmp(entry->d_name, ".") && strcmp(entry->d_name, "..") && lstat(full, &st) == 0)
        {
            if (S_ISDIR(st.st_mode))
                delete_snapshot_files(full, start, end, status);
            else if (S_ISREG(st.st_mode) && st.st_ino >= start && st.st_ino <= end)
            {
                if (unlink(full) == 0)
                    status->deleted_successfully++;
                else
                {
                    status->status = fail("cannot delete", full);
                    status->deleted_failed++;
                }
            }
        }

        free(full);
    }

    if (dir)
        closedir(dir);
}

int DeviceDeleteSnapshotFiles(guid *volume_id, uint64_t start_scid, uint64_t end_scid, expire_callback callback,
                              void *callback_arg, void *device)
{
    expire_status status = { OK, *volume_id, 0, 0, NULL };
    delete_snapshot_files(((folder *)device)->path, start_scid, end_scid, &status);
    if (callback)
        callback(status, callback_arg);
    return status.status;
}

void DeviceClose(void *device)
{
    close_folder(device);
}
