/* Stand-in for recorder_delegate_lib.dll, the native metrics recorder the installer extracts from
 * its payload (a Windows DLL that batches events and uploads them). Built as a shared object whose
 * file name and soname are both "recorder_delegate_lib.dll"; exports the functions
 * Google.Draroro.Metrics.MetricsRecorderInterop declares that Recorder calls.
 *
 * It keeps the session invariants: each merge appends the serialized message to the kept bytes,
 * and since protobuf parses concatenated messages as one merged message, get_session_invariants
 * hands back the merge of everything given since initialize_recorder. Each event, and each token or
 * cookie set, is appended as one line to the file named by the environment variable
 * RECORDER_EVENT_FILE (nothing is written without it), as tab-separated fields:
 *   session=<n> source=<log source> kind=<instant|duration|high_frequency|summarized|...>
 *   code=<event code> [descriptor=<n>] [metric=<n>] [package=<name>] [details=<base64 RecordDetails>]
 * Calls before initialize_recorder or after shutdown_recorder are ignored. */
#define _GNU_SOURCE
#include <inttypes.h>
#include <pthread.h>
#include <stdio.h>

#include "standin_text.h"

static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int initialized;
static int log_source;
static uint64_t session_id;
static uint8_t *invariants;
static size_t invariants_size;
static char *zwieback_cookie;
static char *oauth_token;
static uint8_t *experiment_token;
static size_t experiment_token_size;

static void set_bytes(uint8_t **target, size_t *target_size, const uint8_t *data, int size)
{
    free(*target);
    *target = NULL;
    *target_size = 0;
    if (data != NULL && size > 0 && (*target = malloc((size_t)size)) != NULL) {
        memcpy(*target, data, (size_t)size);
        *target_size = (size_t)size;
    }
}

static void set_text(char **target, const char *value)
{
    free(*target);
    *target = value != NULL ? strdup(value) : NULL;
}

/* Appends one line; fields is the already formatted middle part. Call under lock. */
static void append_line(const char *kind, const char *fields, const uint8_t *details, int details_size)
{
    const char *path = getenv("RECORDER_EVENT_FILE");
    if (path == NULL || *path == 0) {
        return;
    }
    FILE *f = fopen(path, "a");
    if (f == NULL) {
        return;
    }
    fprintf(f, "session=%" PRIu64 "\tsource=%d\tkind=%s%s", session_id, log_source, kind, fields);
    if (details != NULL && details_size > 0) {
        char *text = base64_encode(details, (size_t)details_size);
        fprintf(f, "\tdetails=%s", text != NULL ? text : "");
        free(text);
    }
    fputc('\n', f);
    fclose(f);
}

static void record(const char *kind, const char *fields, const uint8_t *details, int details_size)
{
    pthread_mutex_lock(&lock);
    if (initialized) {
        append_line(kind, fields, details, details_size);
    }
    pthread_mutex_unlock(&lock);
}

static void new_session(void)
{
    FILE *f = fopen("/dev/urandom", "rb");
    if (f == NULL || fread(&session_id, sizeof session_id, 1, f) != 1) {
        session_id++;
    }
    if (f != NULL) {
        fclose(f);
    }
    session_id &= INT64_MAX;
}

int initialize_recorder(int source, const uint8_t *client_info, int client_info_size)
{
    (void)client_info;
    (void)client_info_size;
    pthread_mutex_lock(&lock);
    log_source = source;
    set_bytes(&invariants, &invariants_size, NULL, 0);
    new_session();
    initialized = 1;
    pthread_mutex_unlock(&lock);
    return 1;
}

int64_t get_session_invariants(uint8_t *buffer, int64_t buffer_size)
{
    pthread_mutex_lock(&lock);
    int64_t size = (int64_t)invariants_size;
    if (buffer != NULL && buffer_size >= size && size > 0) {
        memcpy(buffer, invariants, invariants_size);
    }
    pthread_mutex_unlock(&lock);
    return size;
}

int merge_session_invariants(const uint8_t *serialized, int size)
{
    int merged = 0;
    pthread_mutex_lock(&lock);
    if (initialized && size >= 0) {
        uint8_t *grown = realloc(invariants, invariants_size + (size_t)size + 1);
        if (grown != NULL) {
            invariants = grown;
            memcpy(invariants + invariants_size, serialized, (size_t)size);
            invariants_size += (size_t)size;
            merged = 1;
        }
    }
    pthread_mutex_unlock(&lock);
    return merged;
}

void set_zwieback_cookie(const char *cookie)
{
    pthread_mutex_lock(&lock);
    if (initialized) {
        set_text(&zwieback_cookie, cookie);
        char *fields = NULL;
        if (asprintf(&fields, "\tcookie=%s", cookie != NULL ? cookie : "") >= 0) {
            append_line("set_zwieback_cookie", fields, NULL, 0);
            free(fields);
        }
    }
    pthread_mutex_unlock(&lock);
}

void set_oauth_token(const char *token)
{
    pthread_mutex_lock(&lock);
    if (initialized) {
        set_text(&oauth_token, token);
        append_line("set_oauth_token", "", NULL, 0);
    }
    pthread_mutex_unlock(&lock);
}

void set_experiment_token(const uint8_t *bytes, int size)
{
    pthread_mutex_lock(&lock);
    if (initialized) {
        set_bytes(&experiment_token, &experiment_token_size, bytes, size);
        char *text = base64_encode(experiment_token, experiment_token_size);
        char *fields = NULL;
        if (text != NULL && asprintf(&fields, "\ttoken=%s", text) >= 0) {
            append_line("set_experiment_token", fields, NULL, 0);
            free(fields);
        }
        free(text);
    }
    pthread_mutex_unlock(&lock);
}

void clear_experiment_token(void)
{
    pthread_mutex_lock(&lock);
    if (initialized) {
        set_bytes(&experiment_token, &experiment_token_size, NULL, 0);
        append_line("clear_experiment_token", "", NULL, 0);
    }
    pthread_mutex_unlock(&lock);
}

/* Formats the code and the optional numbers and package name of an event. */
static void event_fields(char *out, size_t size, int code, const char *descriptor, int64_t d,
                         const char *metric, int64_t m, const char *package)
{
    int n = snprintf(out, size, "\tcode=%d", code);
    if (descriptor != NULL && n < (int)size) {
        n += snprintf(out + n, size - n, "\tdescriptor=%" PRId64, d);
    }
    if (metric != NULL && n < (int)size) {
        n += snprintf(out + n, size - n, "\tmetric=%" PRId64, m);
    }
    if (package != NULL && n < (int)size) {
        snprintf(out + n, size - n, "\tpackage=%s", package);
    }
}

#define FIELDS_SIZE 512

void add_instant_event(int code)
{
    char f[FIELDS_SIZE];
    event_fields(f, sizeof f, code, NULL, 0, NULL, 0, NULL);
    record("instant", f, NULL, 0);
}

void add_instant_event_with_descriptor(int code, int64_t descriptor)
{
    char f[FIELDS_SIZE];
    event_fields(f, sizeof f, code, "", descriptor, NULL, 0, NULL);
    record("instant", f, NULL, 0);
}

void add_instant_event_with_metric(int code, int64_t metric)
{
    char f[FIELDS_SIZE];
    event_fields(f, sizeof f, code, NULL, 0, "", metric, NULL);
    record("instant", f, NULL, 0);
}

void add_instant_event_with_serialized_details(int code, const uint8_t *details, int size)
{
    char f[FIELDS_SIZE];
    event_fields(f, sizeof f, code, NULL, 0, NULL, 0, NULL);
    record("instant", f, details, size);
}

void add_instant_event_with_descriptor_and_serialized_details(int code, int64_t descriptor,
                                                              const uint8_t *details, int size)
{
    char f[FIELDS_SIZE];
    event_fields(f, sizeof f, code, "", descriptor, NULL, 0, NULL);
    record("instant", f, details, size);
}

void add_instant_event_with_metric_and_serialized_details(int code, int64_t metric,
                                                          const uint8_t *details, int size)
{
    char f[FIELDS_SIZE];
    event_fields(f, sizeof f, code, NULL, 0, "", metric, NULL);
    record("instant", f, details, size);
}

void add_instant_event_with_package_name(int code, const char *package)
{
    char f[FIELDS_SIZE];
    event_fields(f, sizeof f, code, NULL, 0, NULL, 0, package);
    record("instant", f, NULL, 0);
}

void add_instant_event_with_descriptor_and_package_name(int code, int64_t descriptor, const char *package)
{
    char f[FIELDS_SIZE];
    event_fields(f, sizeof f, code, "", descriptor, NULL, 0, package);
    record("instant", f, NULL, 0);
}

void add_instant_event_with_metric_and_package_name(int code, int64_t metric, const char *package)
{
    char f[FIELDS_SIZE];
    event_fields(f, sizeof f, code, NULL, 0, "", metric, package);
    record("instant", f, NULL, 0);
}

void increment_high_frequency_event(int code)
{
    char f[FIELDS_SIZE];
    event_fields(f, sizeof f, code, NULL, 0, NULL, 0, NULL);
    record("high_frequency", f, NULL, 0);
}

void increment_high_frequency_descriptor_event(int code, int64_t descriptor)
{
    char f[FIELDS_SIZE];
    event_fields(f, sizeof f, code, "", descriptor, NULL, 0, NULL);
    record("high_frequency", f, NULL, 0);
}

int merge_summarized_metric(int code, const uint8_t *details, int size)
{
    char f[FIELDS_SIZE];
    event_fields(f, sizeof f, code, NULL, 0, NULL, 0, NULL);
    pthread_mutex_lock(&lock);
    int ok = initialized;
    if (ok) {
        append_line("summarized", f, details, size);
    }
    pthread_mutex_unlock(&lock);
    return ok;
}

void add_duration_event(int code, int64_t duration_ms)
{
    char f[FIELDS_SIZE];
    event_fields(f, sizeof f, code, NULL, 0, "", duration_ms, NULL);
    record("duration", f, NULL, 0);
}

void start_new_session(void)
{
    pthread_mutex_lock(&lock);
    if (initialized) {
        new_session();
    }
    pthread_mutex_unlock(&lock);
}

void shutdown_recorder(void)
{
    pthread_mutex_lock(&lock);
    initialized = 0;
    set_text(&zwieback_cookie, NULL);
    set_text(&oauth_token, NULL);
    set_bytes(&experiment_token, &experiment_token_size, NULL, 0);
    pthread_mutex_unlock(&lock);
}
