/*
 * Stand-in for the mail client behind MAPI32.DLL (Simple MAPI), for running Sedge under Mono.
 *
 * Its MAPISendMail does not show or send anything: it writes the message it is given into the
 * folder named by the environment variable MAPI_OUTBOX, one subfolder per message
 * (message-1, message-2, ...). Each subfolder holds message.txt (To:/Cc:/Bcc: lines, Subject:,
 * a blank line, the body, then one Attachment: line per attached file) and a copy of each
 * attached file. It answers 0 (SUCCESS_SUCCESS); without MAPI_OUTBOX, or when writing fails,
 * 2 (MAPI_E_FAILURE); when an attached file cannot be read, 11 (MAPI_E_ATTACHMENT_NOT_FOUND).
 *
 * The structs follow the callers in Sedge.Core (MAPI.cs): ULONG fields are 32-bit, pointers
 * are native size. Mono loads this library for DllImport("MAPI32.DLL") under the name
 * libMAPI32.DLL.so found on LD_LIBRARY_PATH.
 *
 * Build: gcc -shared -fPIC -o stubs/bin/libMAPI32.DLL.so stubs/MAPI/mapi32.c
 */
#include <errno.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>

#define SUCCESS_SUCCESS 0
#define MAPI_E_FAILURE 2
#define MAPI_E_ATTACHMENT_NOT_FOUND 11

typedef struct {
    uint32_t reserved;
    uint32_t recipClass; /* 1 = To, 2 = Cc, 3 = Bcc */
    char *name;
    char *address;
    uint32_t eIDSize;
    void *entryID;
} MapiRecipDesc;

typedef struct {
    uint32_t reserved;
    uint32_t flags;
    uint32_t position;
    char *path;
    char *name;
    void *type;
} MapiFileDesc;

typedef struct {
    uint32_t reserved;
    char *subject;
    char *noteText;
    char *messageType;
    char *dateReceived;
    char *conversationID;
    uint32_t flags;
    MapiRecipDesc *originator;
    uint32_t recipCount;
    MapiRecipDesc *recips;
    uint32_t fileCount;
    MapiFileDesc *files;
} MapiMessage;

/* The file name part of a path (after the last '/' or '\'). */
static const char *base_name(const char *path)
{
    const char *name = path;
    for (const char *p = path; *p; p++)
        if (*p == '/' || *p == '\\')
            name = p + 1;
    return name;
}

/* Copies the file at from to the file at to; 0 on success, else a MAPI error code. */
static int copy_file(const char *from, const char *to)
{
    FILE *in = fopen(from, "rb");
    if (!in)
        return MAPI_E_ATTACHMENT_NOT_FOUND;
    FILE *out = fopen(to, "wb");
    if (!out) {
        fclose(in);
        return MAPI_E_FAILURE;
    }
    char buffer[65536];
    size_t n;
    int result = SUCCESS_SUCCESS;
    while ((n = fread(buffer, 1, sizeof buffer, in)) > 0)
        if (fwrite(buffer, 1, n, out) != n) {
            result = MAPI_E_FAILURE;
            break;
        }
    if (ferror(in))
        result = MAPI_E_FAILURE;
    fclose(in);
    if (fclose(out) != 0)
        result = MAPI_E_FAILURE;
    return result;
}

uint32_t MAPISendMail(uintptr_t session, uintptr_t uiParam, MapiMessage *message, uint32_t flags,
                      uint32_t reserved)
{
    (void)session; (void)uiParam; (void)flags; (void)reserved;

    const char *outbox = getenv("MAPI_OUTBOX");
    if (!outbox || !*outbox || !message)
        return MAPI_E_FAILURE;
    if (mkdir(outbox, 0777) != 0 && errno != EEXIST)
        return MAPI_E_FAILURE;

    /* The first message-N subfolder that does not exist yet. */
    char folder[4096];
    for (int n = 1;; n++) {
        snprintf(folder, sizeof folder, "%s/message-%d", outbox, n);
        if (mkdir(folder, 0777) == 0)
            break;
        if (errno != EEXIST)
            return MAPI_E_FAILURE;
    }

    char path[8192];
    snprintf(path, sizeof path, "%s/message.txt", folder);
    FILE *text = fopen(path, "w");
    if (!text)
        return MAPI_E_FAILURE;

    for (uint32_t i = 0; i < message->recipCount; i++) {
        MapiRecipDesc *r = &message->recips[i];
        const char *kind = r->recipClass == 2 ? "Cc" : r->recipClass == 3 ? "Bcc" : "To";
        const char *who = r->address ? r->address : r->name ? r->name : "";
        fprintf(text, "%s: %s\n", kind, who);
    }
    fprintf(text, "Subject: %s\n\n", message->subject ? message->subject : "");
    fprintf(text, "%s\n", message->noteText ? message->noteText : "");

    int result = SUCCESS_SUCCESS;
    if (message->fileCount > 0)
        fprintf(text, "\n");
    for (uint32_t i = 0; i < message->fileCount; i++) {
        MapiFileDesc *f = &message->files[i];
        if (!f->path)
            continue;
        const char *name = base_name(f->name && *f->name ? f->name : f->path);
        snprintf(path, sizeof path, "%s/%s", folder, name);
        int copied = copy_file(f->path, path);
        if (copied == SUCCESS_SUCCESS)
            fprintf(text, "Attachment: %s (copied as %s)\n", f->path, name);
        else
            fprintf(text, "Attachment: %s (not copied: error %d)\n", f->path, copied);
        if (copied != SUCCESS_SUCCESS && result == SUCCESS_SUCCESS)
            result = copied;
    }

    if (fclose(text) != 0 && result == SUCCESS_SUCCESS)
        result = MAPI_E_FAILURE;
    return result;
}
