/* Stand-in for the kernel32.dll calls the installer makes (Windows only): LoadLibraryW,
 * FreeLibrary and SetDllDirectoryW, built as libkernel32.so. BrandedInstallerLib.dll.config
 * (beside BrandedInstallerLib.dll) maps kernel32.dll to this file under Mono.
 *
 * LoadLibraryW dlopens the file; when that file's soname is the bare DLL name (as the other
 * stand-ins here are built), a later P/Invoke by that bare name binds to the loaded copy. As on
 * Windows, FreeLibrary returns FALSE once every load made through LoadLibraryW is released, so
 * "while (FreeLibrary(h))" loops end instead of closing a handle dlclose no longer knows. */
#include <dlfcn.h>
#include <errno.h>
#include <pthread.h>
#include <stdio.h>

#include "standin_text.h"

#define MAX_MODULES 64

static struct {
    void *handle;
    int loads;
} modules[MAX_MODULES];
static char *dll_directory;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static void *open_module(const char *path)
{
    /* A bare name is looked for first in the folder SetDllDirectoryW named, as on Windows. */
    if (dll_directory != NULL && strchr(path, '/') == NULL) {
        size_t size = strlen(dll_directory) + strlen(path) + 2;
        char *full = malloc(size);
        if (full != NULL) {
            snprintf(full, size, "%s/%s", dll_directory, path);
            void *handle = dlopen(full, RTLD_NOW);
            free(full);
            if (handle != NULL) {
                return handle;
            }
        }
    }
    return dlopen(path, RTLD_NOW);
}

void *LoadLibraryW(const uint16_t *file_name)
{
    char *path = utf16_to_utf8(file_name);
    if (path == NULL) {
        errno = EINVAL;
        return NULL;
    }

    pthread_mutex_lock(&lock);
    void *handle = open_module(path);
    if (handle == NULL) {
        fprintf(stderr, "LoadLibraryW(%s): %s\n", path, dlerror());
        errno = ENOENT;
    } else {
        int free_slot = -1;
        int i;
        for (i = 0; i < MAX_MODULES; i++) {
            if (modules[i].loads > 0 && modules[i].handle == handle) {
                break;
            }
            if (modules[i].loads == 0 && free_slot < 0) {
                free_slot = i;
            }
        }
        if (i < MAX_MODULES) {
            modules[i].loads++;
        } else if (free_slot >= 0) {
            modules[free_slot].handle = handle;
            modules[free_slot].loads = 1;
        } else {
            dlclose(handle);
            handle = NULL;
            errno = ENOMEM;
        }
    }
    pthread_mutex_unlock(&lock);
    free(path);
    return handle;
}

int FreeLibrary(void *handle)
{
    int freed = 0;
    pthread_mutex_lock(&lock);
    for (int i = 0; i < MAX_MODULES; i++) {
        if (modules[i].loads > 0 && modules[i].handle == handle) {
            dlclose(handle);
            modules[i].loads--;
            freed = 1;
            break;
        }
    }
    pthread_mutex_unlock(&lock);
    if (!freed) {
        errno = EINVAL;
    }
    return freed;
}

int SetDllDirectoryW(const uint16_t *path_name)
{
    pthread_mutex_lock(&lock);
    free(dll_directory);
    /* NULL restores the default search, as on Windows. */
    dll_directory = utf16_to_utf8(path_name);
    pthread_mutex_unlock(&lock);
    return 1;
}
