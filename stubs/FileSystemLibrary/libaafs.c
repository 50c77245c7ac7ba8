/* Stand-in for libaafs, the native file system library (not served by any registry): the file
 * system's type as blkid reads it from the device, its block size, and a map of the used blocks
 * in which every block is marked used (a valid answer: a restore then copies every block). */
#include <fcntl.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/wait.h>
#include <unistd.h>

enum { FS_OK = 0, FS_NO_MEMORY = 1, FS_DETECT_FAILED = 3, FS_OPEN_FAILED = 4, FS_READ_FAILED = 5 };

struct fs_map {
    char *type;
    char *label;
    char *uuid;
    unsigned int size;
    unsigned long long count;
    unsigned char *bitmap;
    void *table;
};

struct fs_error {
    int code;
    char message[256];
} __attribute__((packed));

static int fail(struct fs_error *error, int code, const char *what, const char *path)
{
    if (error) {
        error->code = code;
        snprintf(error->message, sizeof error->message, "%s '%s'", what, path);
    }
    return code;
}

/* Runs "blkid -p -o value -s TAG device" and keeps its first line in value. */
static int probe(const char *path, const char *tag, char *value, size_t size)
{
    int pipefd[2];
    if (pipe(pipefd) != 0)
        return -1;
    pid_t pid = fork();
    if (pid == 0) {
        dup2(pipefd[1], STDOUT_FILENO);
        close(pipefd[0]);
        close(pipefd[1]);
        execlp("blkid", "blkid", "-p", "-o", "value", "-s", tag, path, (char *)NULL);
        _exit(127);
    }
    close(pipefd[1]);
    ssize_t length = pid > 0 ? read(pipefd[0], value, size - 1) : -1;
    close(pipefd[0]);
    if (pid > 0)
        waitpid(pid, NULL, 0);
    if (length <= 0)
        return -1;
    value[length] = '\0';
    value[strcspn(value, "\n")] = '\0';
    return value[0] ? 0 : -1;
}

int dallatec_api_version(struct fs_error *error)
{
    (void)error;
    return 3;
}

int dallatec_acquire_v3(struct fs_map *map, const char *path, int fstype_only, int fsblocks_only, struct fs_error *error)
{
    (void)fsblocks_only;
    memset(map, 0, sizeof *map);

    int fd = open(path, O_RDONLY);
    if (fd < 0)
        return fail(error, FS_OPEN_FAILED, "Unable to open device", path);
    off_t bytes = lseek(fd, 0, SEEK_END);
    close(fd);
    if (bytes <= 0)
        return fail(error, FS_READ_FAILED, "Unable to read device", path);

    char type[64], block[32];
    if (probe(path, "TYPE", type, sizeof type) != 0)
        return fail(error, FS_DETECT_FAILED, "No file system detected on", path);
    map->type = strdup(type);
    if (fstype_only)
        return FS_OK;

    map->size = probe(path, "BLOCK_SIZE", block, sizeof block) == 0 ? (unsigned int)atoi(block) : 4096;
    if (map->size == 0)
        map->size = 4096;
    map->count = ((unsigned long long)bytes + map->size - 1) / map->size;
    size_t length = (size_t)((map->count + 7) / 8);
    map->bitmap = malloc(length);
    if (!map->bitmap)
        return fail(error, FS_NO_MEMORY, "Out of memory for the block map of", path);
    memset(map->bitmap, 0xff, length);
    return FS_OK;
}

int dallatec_destroy(struct fs_map *map)
{
    free(map->type);
    free(map->bitmap);
    memset(map, 0, sizeof *map);
    return FS_OK;
}
