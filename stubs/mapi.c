/* Stand-in for MAPI32.DLL's MAPISendMail (the system mail interface), as Module1.2.cs declares
 * it and src/MailUtil.cs calls it. Each message is written as a text file into the folder that
 * VS_STUB_OUTBOX names: a "Subject:" line, per attachment an "Attachment:" line (its path) and
 * an "Attachment-Name:" line, then a blank line and the body. Answers success (0), or
 * MAPI_E_FAILURE (2) when there is no outbox or the file can't be written. */
#include <stdio.h>
#include <stdlib.h>
#include <stdint.h>
#include <unistd.h>

typedef struct {
    uint32_t ulReserved;
    uint32_t flFlags;
    uint32_t nPosition;
    char *lpszPathName;
    char *lpszFileName;
    void *lpFileType;
} MapiFileDesc;

typedef struct {
    uint32_t ulReserved;
    char *lpszSubject;
    char *lpszNoteText;
    char *lpszMessageType;
    char *lpszDateReceived;
    char *lpszConversationID;
    uint32_t flFlags;
    void *lpOriginator;
    uint32_t nRecipCount;
    void *lpRecips;
    uint32_t nFileCount;
    MapiFileDesc *lpFiles;
} MapiMessage;

uint32_t MAPISendMail(uintptr_t lhSession, uintptr_t ulUIParam, MapiMessage *lpMessage,
                      uint32_t flFlags, uint32_t ulReserved)
{
    const char *outbox = getenv("VS_STUB_OUTBOX");
    char path[4096];
    FILE *f = NULL;
    uint32_t i;
    int n;

    if (outbox == NULL || lpMessage == NULL)
        return 2;
    /* The first free name message-1.txt, message-2.txt, ... */
    for (n = 1; n < 100000; n++) {
        snprintf(path, sizeof path, "%s/message-%d.txt", outbox, n);
        if (access(path, F_OK) != 0)
            break;
    }
    f = fopen(path, "w");
    if (f == NULL)
        return 2;
    fprintf(f, "Subject: %s\n", lpMessage->lpszSubject ? lpMessage->lpszSubject : "");
    for (i = 0; i < lpMessage->nFileCount; i++) {
        MapiFileDesc *file = &lpMessage->lpFiles[i];
        fprintf(f, "Attachment: %s\n", file->lpszPathName ? file->lpszPathName : "");
        fprintf(f, "Attachment-Name: %s\n", file->lpszFileName ? file->lpszFileName : "");
    }
    fprintf(f, "\n%s\n", lpMessage->lpszNoteText ? lpMessage->lpszNoteText : "");
    return fclose(f) == 0 ? 0 : 2;
}
