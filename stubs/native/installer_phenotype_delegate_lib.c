/* Stand-in for installer_phenotype_delegate_lib.dll, the native experiment-flags library the
 * installer extracts from its payload (a Windows DLL that syncs flag snapshots with a server and
 * keeps them in a storage file). Built as a shared object whose file name and soname are both
 * "installer_phenotype_delegate_lib.dll"; exports the function
 * Google.Play.Games.InstallerPhenotype.InstallerPhenotypeInterop declares:
 *
 *   int get_experiment_flags(const char *library_dir, const char *storage_file,
 *                            const uint8_t *client_info, int client_info_size,
 *                            event_callback callback, int timeout_ms,
 *                            uint8_t **flags, int *flags_size);
 *
 * There is no server here. It serves the flags kept in the storage file (a serialized
 * InstallerExperimentFlags; a relative name is taken under library_dir) over the defaults (every
 * feature message present, all values unset), and only the defaults when the file is missing or
 * empty: protobuf parses the defaults followed by the stored bytes as their merge. The result is
 * malloc'ed (Marshal.FreeCoTaskMem frees it under Mono). Events go back through the callback:
 * initialization attempt, the snapshot checkout (with PhenotypeDetails: the snapshot's server
 * timestamp and whether it is the default one), then success, or error when the file cannot be
 * read (the function then returns 0). */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

typedef void (*event_callback)(int code, const uint8_t *details, int details_size);

/* BattlestarEventCode values. */
#define PHENOTYPE_INITIALIZATION_ATTEMPT 30076
#define PHENOTYPE_INITIALIZATION_SUCCESS 30077
#define PHENOTYPE_INITIALIZATION_ERROR 30078
#define PHENOTYPE_CHECKOUT_SNAPSHOT 30080

/* InstallerExperimentFlags { features { test_feature {} uac_shield_icon {}
 * custom_install_location_feature {} thinstaller {} } } */
static const uint8_t default_flags[] = {0x0A, 0x08, 0x0A, 0x00, 0x12, 0x00, 0x1A, 0x00, 0x22, 0x00};

static int read_varint(const uint8_t *p, size_t size, size_t *pos, uint64_t *value)
{
    *value = 0;
    for (int shift = 0; shift < 64 && *pos < size; shift += 7) {
        uint8_t b = p[(*pos)++];
        *value |= (uint64_t)(b & 0x7F) << shift;
        if (!(b & 0x80)) {
            return 1;
        }
    }
    return 0;
}

/* The last server_timestamp_ms (field 3) of a serialized InstallerExperimentFlags, 0 if none. */
static uint64_t server_timestamp_ms(const uint8_t *p, size_t size)
{
    uint64_t timestamp = 0;
    size_t pos = 0;
    uint64_t tag, value;
    while (pos < size && read_varint(p, size, &pos, &tag)) {
        switch (tag & 7) {
        case 0:
            if (!read_varint(p, size, &pos, &value)) return timestamp;
            if (tag >> 3 == 3) timestamp = value;
            break;
        case 1:
            pos += 8;
            break;
        case 2:
            if (!read_varint(p, size, &pos, &value)) return timestamp;
            pos += value;
            break;
        case 5:
            pos += 4;
            break;
        default:
            return timestamp;
        }
    }
    return timestamp;
}

static size_t write_varint(uint8_t *out, uint64_t value)
{
    size_t n = 0;
    do {
        out[n] = (uint8_t)(value & 0x7F);
        value >>= 7;
        if (value != 0) out[n] |= 0x80;
        n++;
    } while (value != 0);
    return n;
}

/* PhenotypeDetails { flags_checkout_details { committed_snapshot {
 * server_timestamp_sec (when known) is_default } } } */
static size_t checkout_details(uint8_t *out, uint64_t timestamp_ms)
{
    uint8_t snapshot[16];
    size_t s = 0;
    if (timestamp_ms != 0) {
        snapshot[s++] = 0x08;
        s += write_varint(snapshot + s, timestamp_ms / 1000);
    }
    snapshot[s++] = 0x18;
    snapshot[s++] = timestamp_ms == 0;

    size_t n = 0;
    out[n++] = 0x0A;
    out[n++] = (uint8_t)(s + 2);
    out[n++] = 0x12;
    out[n++] = (uint8_t)s;
    memcpy(out + n, snapshot, s);
    return n + s;
}

static void report(event_callback callback, int code, const uint8_t *details, int size)
{
    if (callback != NULL) {
        callback(code, details, size);
    }
}

/* Reads the whole file into a malloc'ed buffer; a missing file gives 1 with no bytes. */
static int read_storage(const char *path, uint8_t **data, size_t *size)
{
    *data = NULL;
    *size = 0;
    FILE *f = fopen(path, "rb");
    if (f == NULL) {
        return 1;
    }
    int ok = 1;
    uint8_t chunk[4096];
    size_t n;
    while ((n = fread(chunk, 1, sizeof chunk, f)) > 0) {
        uint8_t *grown = realloc(*data, *size + n);
        if (grown == NULL) {
            ok = 0;
            break;
        }
        *data = grown;
        memcpy(*data + *size, chunk, n);
        *size += n;
    }
    if (ferror(f)) {
        ok = 0;
    }
    fclose(f);
    return ok;
}

int get_experiment_flags(const char *library_dir, const char *storage_file,
                         const uint8_t *client_info, int client_info_size,
                         event_callback callback, int timeout_ms,
                         uint8_t **flags, int *flags_size)
{
    (void)client_info;
    (void)client_info_size;
    (void)timeout_ms;
    *flags = NULL;
    *flags_size = 0;
    report(callback, PHENOTYPE_INITIALIZATION_ATTEMPT, NULL, 0);

    if (storage_file == NULL || *storage_file == 0) {
        report(callback, PHENOTYPE_INITIALIZATION_ERROR, NULL, 0);
        return 0;
    }
    char *path;
    if (storage_file[0] != '/' && library_dir != NULL && *library_dir != 0) {
        size_t size = strlen(library_dir) + strlen(storage_file) + 2;
        path = malloc(size);
        if (path != NULL) snprintf(path, size, "%s/%s", library_dir, storage_file);
    } else {
        path = strdup(storage_file);
    }

    uint8_t *stored;
    size_t stored_size;
    int ok = path != NULL && read_storage(path, &stored, &stored_size);
    free(path);
    if (!ok) {
        report(callback, PHENOTYPE_INITIALIZATION_ERROR, NULL, 0);
        return 0;
    }

    uint8_t details[32];
    size_t details_size = checkout_details(details, server_timestamp_ms(stored, stored_size));
    report(callback, PHENOTYPE_CHECKOUT_SNAPSHOT, details, (int)details_size);

    *flags = malloc(sizeof default_flags + stored_size);
    if (*flags == NULL) {
        free(stored);
        report(callback, PHENOTYPE_INITIALIZATION_ERROR, NULL, 0);
        return 0;
    }
    memcpy(*flags, default_flags, sizeof default_flags);
    if (stored_size > 0) {
        memcpy(*flags + sizeof default_flags, stored, stored_size);
    }
    *flags_size = (int)(sizeof default_flags + stored_size);
    free(stored);
    report(callback, PHENOTYPE_INITIALIZATION_SUCCESS, NULL, 0);
    return 1;
}
