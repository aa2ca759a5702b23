/* Stand-in for CrashReporting.dll, the crash reporting library the installer extracts from its
 * payload into the workspace (a Windows DLL that starts crashpad_handler.exe and uploads dumps).
 * Built as a shared object whose file name and soname are both "CrashReporting.dll"; exports the
 * functions Google.Draroro.CrashReport.CrashpadInterop declares.
 *
 * It keeps the product, version, annotations, attachments and stack traces it is given. A report
 * (a text file <client id>-<n>.txt listing all of them) is written into the folder named by the
 * environment variable CRASH_REPORT_DIR:
 *   - by send_simulated_crash_report, for a simulated crash;
 *   - when the process exits while a crash is recorded (a non-empty "signature" annotation), which
 *     stands in for the handler catching the crash that follows RecordCrash.
 * Without CRASH_REPORT_DIR no report is written. redirect_stderr opens the named log file (a bare
 * name goes in CRASH_REPORT_DIR) and this library's own messages go there. */
#include <dirent.h>
#include <errno.h>
#include <pthread.h>
#include <stdio.h>
#include <sys/types.h>
#include <unistd.h>

#include "standin_text.h"

struct annotation {
    char *key;
    char *value;
};

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int registered;
static char *product_name;
static char *product_version;
static struct annotation *annotations;
static size_t annotation_count;
static char **attachments;
static size_t attachment_count;
static char *stack_traces;
static char *wer_module;
static char client_id[37];
static char pipe_name[64];
static FILE *log_file;
static int report_count;

static void log_line(const char *text, const char *arg)
{
    FILE *out = log_file != NULL ? log_file : stderr;
    fprintf(out, "[CrashReporting] %s%s\n", text, arg != NULL ? arg : "");
    fflush(out);
}

static void random_bytes(uint8_t *buf, size_t size)
{
    FILE *f = fopen("/dev/urandom", "rb");
    if (f == NULL || fread(buf, 1, size, f) != size) {
        for (size_t i = 0; i < size; i++) {
            buf[i] = (uint8_t)(rand() ^ getpid());
        }
    }
    if (f != NULL) {
        fclose(f);
    }
}

/* A client id as crashpad gives it: a random UUID, 36 characters. */
static void new_client_id(void)
{
    uint8_t b[16];
    random_bytes(b, sizeof b);
    b[6] = (b[6] & 0x0F) | 0x40;
    b[8] = (b[8] & 0x3F) | 0x80;
    snprintf(client_id, sizeof client_id,
             "%02x%02x%02x%02x-%02x%02x-%02x%02x-%02x%02x-%02x%02x%02x%02x%02x%02x",
             b[0], b[1], b[2], b[3], b[4], b[5], b[6], b[7],
             b[8], b[9], b[10], b[11], b[12], b[13], b[14], b[15]);
}

static char *dup_string(const char *s)
{
    return strdup(s != NULL ? s : "");
}

/* Sets an annotation; an empty value removes it, as crashpad clears an emptied annotation. */
static void set_annotation(const char *key, const char *value)
{
    if (key == NULL) {
        return;
    }
    for (size_t i = 0; i < annotation_count; i++) {
        if (strcmp(annotations[i].key, key) != 0) {
            continue;
        }
        free(annotations[i].value);
        if (value == NULL || *value == 0) {
            free(annotations[i].key);
            annotations[i] = annotations[--annotation_count];
        } else {
            annotations[i].value = dup_string(value);
        }
        return;
    }
    if (value == NULL || *value == 0) {
        return;
    }
    struct annotation *grown = realloc(annotations, (annotation_count + 1) * sizeof *annotations);
    if (grown == NULL) {
        return;
    }
    annotations = grown;
    annotations[annotation_count].key = dup_string(key);
    annotations[annotation_count].value = dup_string(value);
    annotation_count++;
}

static const char *get_annotation(const char *key)
{
    for (size_t i = 0; i < annotation_count; i++) {
        if (strcmp(annotations[i].key, key) == 0) {
            return annotations[i].value;
        }
    }
    return NULL;
}

/* Joins a bare file name to CRASH_REPORT_DIR; a path is kept. NULL without a folder. */
static char *report_path(const char *name)
{
    if (strchr(name, '/') != NULL) {
        return strdup(name);
    }
    const char *dir = getenv("CRASH_REPORT_DIR");
    if (dir == NULL || *dir == 0) {
        return NULL;
    }
    size_t size = strlen(dir) + strlen(name) + 2;
    char *path = malloc(size);
    if (path != NULL) {
        snprintf(path, size, "%s/%s", dir, name);
    }
    return path;
}

/* Writes a report of everything kept; returns 1 when the file was written. Call under lock. */
static int write_report(const char *kind)
{
    char name[64];
    snprintf(name, sizeof name, "%s-%d.txt", client_id, ++report_count);
    char *path = report_path(name);
    if (path == NULL) {
        log_line("no CRASH_REPORT_DIR, report not written: ", kind);
        return 0;
    }
    FILE *f = fopen(path, "w");
    if (f == NULL) {
        log_line("cannot write report ", path);
        free(path);
        return 0;
    }
    fprintf(f, "kind: %s\n", kind);
    fprintf(f, "product: %s\n", product_name != NULL ? product_name : "");
    fprintf(f, "version: %s\n", product_version != NULL ? product_version : "");
    fprintf(f, "client_id: %s\n", client_id);
    fprintf(f, "pid: %d\n", (int)getpid());
    fprintf(f, "wer_module: %s\n", wer_module != NULL ? wer_module : "");
    for (size_t i = 0; i < annotation_count; i++) {
        fprintf(f, "annotation %s: %s\n", annotations[i].key, annotations[i].value);
    }
    for (size_t i = 0; i < attachment_count; i++) {
        fprintf(f, "attachment: %s\n", attachments[i]);
    }
    fprintf(f, "stack_traces:\n%s\n", stack_traces != NULL ? stack_traces : "");
    fclose(f);
    log_line("wrote report ", path);
    free(path);
    return 1;
}

static void report_crash_at_exit(void)
{
    pthread_mutex_lock(&lock);
    const char *signature = get_annotation("signature");
    if (registered && signature != NULL) {
        write_report("crash");
    }
    pthread_mutex_unlock(&lock);
}

int register_crash_handler(const uint16_t *name, const uint16_t *version,
                           const uint16_t **keys, const uint16_t **values, uint32_t count,
                           const uint16_t **process_attachments, uint32_t attachments_size)
{
    pthread_mutex_lock(&lock);
    free(product_name);
    free(product_version);
    product_name = utf16_to_utf8(name);
    product_version = utf16_to_utf8(version);
    for (uint32_t i = 0; i < count; i++) {
        char *key = utf16_to_utf8(keys[i]);
        char *value = utf16_to_utf8(values[i]);
        set_annotation(key, value);
        free(key);
        free(value);
    }
    for (size_t i = 0; i < attachment_count; i++) {
        free(attachments[i]);
    }
    free(attachments);
    attachments = calloc(attachments_size + 1, sizeof *attachments);
    attachment_count = 0;
    for (uint32_t i = 0; attachments != NULL && i < attachments_size; i++) {
        attachments[attachment_count++] = utf16_to_utf8(process_attachments[i]);
    }
    if (!registered) {
        new_client_id();
        uint8_t b[8];
        random_bytes(b, sizeof b);
        snprintf(pipe_name, sizeof pipe_name, "\\\\.\\pipe\\crashpad_%d_", (int)getpid());
        for (size_t i = 0; i < sizeof b; i++) {
            size_t len = strlen(pipe_name);
            pipe_name[len] = (char)('A' + b[i] % 26);
            pipe_name[len + 1] = 0;
        }
        atexit(report_crash_at_exit);
        registered = 1;
    }
    log_line("registered crash handler for ", product_name);
    pthread_mutex_unlock(&lock);
    return 1;
}

int redirect_stderr(const char *name, const char *file_name)
{
    (void)name;
    if (file_name == NULL || *file_name == 0) {
        return 0;
    }
    char *path = report_path(file_name);
    if (path == NULL) {
        return 0;
    }
    pthread_mutex_lock(&lock);
    FILE *f = fopen(path, "a");
    if (f != NULL) {
        if (log_file != NULL) {
            fclose(log_file);
        }
        log_file = f;
    }
    pthread_mutex_unlock(&lock);
    free(path);
    return f != NULL;
}

void update_annotation(const char *key, const char *value)
{
    pthread_mutex_lock(&lock);
    set_annotation(key, value);
    pthread_mutex_unlock(&lock);
}

void update_stack_traces(const char *value)
{
    pthread_mutex_lock(&lock);
    free(stack_traces);
    stack_traces = dup_string(value);
    pthread_mutex_unlock(&lock);
}

/* Copies a string into a caller buffer of size bytes, always nul-terminated. */
static void copy_out(char *buf, uint32_t size, const char *value)
{
    if (buf == NULL || size == 0) {
        return;
    }
    size_t n = strlen(value);
    if (n >= size) {
        n = size - 1;
    }
    memcpy(buf, value, n);
    buf[n] = 0;
}

void get_ipc_pipe_name(char *buf, uint32_t size)
{
    pthread_mutex_lock(&lock);
    copy_out(buf, size, registered ? pipe_name : "");
    pthread_mutex_unlock(&lock);
}

void get_client_id(char *buf, uint32_t size)
{
    pthread_mutex_lock(&lock);
    copy_out(buf, size, registered ? client_id : "");
    pthread_mutex_unlock(&lock);
}

/* Hands out malloc'ed arrays of malloc'ed strings; the caller frees them all
 * (Marshal.FreeCoTaskMem is free() under Mono). */
uint32_t get_annotations(char ***keys, char ***values)
{
    pthread_mutex_lock(&lock);
    size_t n = annotation_count;
    *keys = malloc((n + 1) * sizeof(char *));
    *values = malloc((n + 1) * sizeof(char *));
    for (size_t i = 0; i < n; i++) {
        (*keys)[i] = dup_string(annotations[i].key);
        (*values)[i] = dup_string(annotations[i].value);
    }
    pthread_mutex_unlock(&lock);
    return (uint32_t)n;
}

int register_wer_module(const char *dll_path)
{
    pthread_mutex_lock(&lock);
    free(wer_module);
    wer_module = dup_string(dll_path);
    pthread_mutex_unlock(&lock);
    return 1;
}

void send_simulated_crash_report(void)
{
    pthread_mutex_lock(&lock);
    if (registered) {
        write_report("simulated");
    } else {
        log_line("simulated crash before registration, no report", NULL);
    }
    pthread_mutex_unlock(&lock);
}

/* Pending reports are the report files in CRASH_REPORT_DIR; nothing is uploaded or skipped. */
int dump_status(int *pending, int *uploaded, int *skipped)
{
    *pending = 0;
    *uploaded = 0;
    *skipped = 0;
    const char *dir = getenv("CRASH_REPORT_DIR");
    DIR *d = dir != NULL && *dir != 0 ? opendir(dir) : NULL;
    if (d == NULL) {
        return 0;
    }
    struct dirent *e;
    while ((e = readdir(d)) != NULL) {
        size_t n = strlen(e->d_name);
        if (n > 4 && strcmp(e->d_name + n - 4, ".txt") == 0) {
            (*pending)++;
        }
    }
    closedir(d);
    return 1;
}
