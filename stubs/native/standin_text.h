/* Text helpers shared by the native stand-ins in this folder (stand-ins for Windows DLLs under
 * Mono): UTF-16 strings as Mono passes them for CharSet.Unicode, and base64 for the byte payloads
 * the stand-ins write to their text files. */
#ifndef STANDIN_TEXT_H
#define STANDIN_TEXT_H

#include <stdint.h>
#include <stdlib.h>
#include <string.h>

/* Converts a nul-terminated UTF-16 string to a malloc'ed UTF-8 string; NULL stays NULL. */
static inline char *utf16_to_utf8(const uint16_t *s)
{
    if (s == NULL) {
        return NULL;
    }
    size_t n = 0;
    while (s[n] != 0) {
        n++;
    }
    char *out = malloc(n * 3 + 1);
    if (out == NULL) {
        return NULL;
    }
    char *p = out;
    for (size_t i = 0; i < n; i++) {
        uint32_t c = s[i];
        if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && s[i + 1] >= 0xDC00 && s[i + 1] < 0xE000) {
            c = 0x10000 + ((c - 0xD800) << 10) + (s[i + 1] - 0xDC00);
            i++;
        }
        if (c < 0x80) {
            *p++ = (char)c;
        } else if (c < 0x800) {
            *p++ = (char)(0xC0 | (c >> 6));
            *p++ = (char)(0x80 | (c & 0x3F));
        } else if (c < 0x10000) {
            *p++ = (char)(0xE0 | (c >> 12));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        } else {
            *p++ = (char)(0xF0 | (c >> 18));
            *p++ = (char)(0x80 | ((c >> 12) & 0x3F));
            *p++ = (char)(0x80 | ((c >> 6) & 0x3F));
            *p++ = (char)(0x80 | (c & 0x3F));
        }
    }
    *p = 0;
    return out;
}

/* Returns a malloc'ed base64 text of the bytes. */
static inline char *base64_encode(const uint8_t *data, size_t size)
{
    static const char alphabet[] =
        "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789+/";
    char *out = malloc((size + 2) / 3 * 4 + 1);
    if (out == NULL) {
        return NULL;
    }
    char *p = out;
    for (size_t i = 0; i < size; i += 3) {
        uint32_t v = (uint32_t)data[i] << 16;
        if (i + 1 < size) v |= (uint32_t)data[i + 1] << 8;
        if (i + 2 < size) v |= data[i + 2];
        *p++ = alphabet[(v >> 18) & 0x3F];
        *p++ = alphabet[(v >> 12) & 0x3F];
        *p++ = i + 1 < size ? alphabet[(v >> 6) & 0x3F] : '=';
        *p++ = i + 2 < size ? alphabet[v & 0x3F] : '=';
    }
    *p = 0;
    return out;
}

#endif
