/*
 * STAND-IN for MAPI32.DLL's MAPISendMail, the mail client these machines lack. Built into
 * libmapistub.so and mapped by the Cataloguer's .config. Each message it is handed is written as
 * an RFC 822 file into the folder that MAPI_OUTBOX names (the current folder when it is unset):
 * recipients, subject, text, and the attachments named. A message without recipients, or with an
 * attachment that cannot be read, is refused with the MAPI error code.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <time.h>
#include <unistd.h>

#define SUCCESS_SUCCESS 0
#define MAPI_E_FAILURE 2
#define MAPI_E_ATTACHMENT_NOT_FOUND 11
#define MAPI_E_INVALID_RECIPS 25
#define MAPI_TO 1
#define MAPI_CC 2

typedef struct {
	uint32_t ulReserved, ulRecipClass;
	char *lpszName, *lpszAddress;
	uint32_t ulEIDSize;
	void *lpEntryID;
} MapiRecipDesc;

typedef struct {
	uint32_t ulReserved, flFlags, nPosition;
	char *lpszPathName, *lpszFileName;
	void *lpFileType;
} MapiFileDesc;

typedef struct {
	uint32_t ulReserved;
	char *lpszSubject, *lpszNoteText, *lpszMessageType, *lpszDateReceived, *lpszConversationID;
	uint32_t flFlags;
	MapiRecipDesc *lpOriginator;
	uint32_t nRecipCount;
	MapiRecipDesc *lpRecips;
	uint32_t nFileCount;
	MapiFileDesc *lpFiles;
} MapiMessage;

static void header(FILE *out, const char *name, const MapiMessage *m, uint32_t class)
{
	int first = 1;
	for (uint32_t i = 0; i < m->nRecipCount; i++)
		if (m->lpRecips[i].ulRecipClass == class) {
			fprintf(out, "%s%s", first ? name : ", ", m->lpRecips[i].lpszAddress);
			first = 0;
		}
	if (!first)
		fprintf(out, "\n");
}

uint32_t MAPISendMail(void *session, uintptr_t ui, MapiMessage *m, uint32_t flags, uint32_t reserved)
{
	static int sent;
	char path[4096];
	const char *folder = getenv("MAPI_OUTBOX");
	if (m->nRecipCount == 0)
		return MAPI_E_INVALID_RECIPS;
	for (uint32_t i = 0; i < m->nFileCount; i++)
		if (access(m->lpFiles[i].lpszPathName, R_OK) != 0)
			return MAPI_E_ATTACHMENT_NOT_FOUND;
	snprintf(path, sizeof path, "%s/message-%d-%d.eml", folder ? folder : ".", (int)getpid(), ++sent);
	FILE *out = fopen(path, "w");
	if (!out)
		return MAPI_E_FAILURE;
	header(out, "To: ", m, MAPI_TO);
	header(out, "Cc: ", m, MAPI_CC);
	fprintf(out, "Subject: %s\nX-Mailer: MAPI stand-in\n", m->lpszSubject ? m->lpszSubject : "");
	for (uint32_t i = 0; i < m->nFileCount; i++)
		fprintf(out, "X-Attachment: %s\n", m->lpFiles[i].lpszPathName);
	fprintf(out, "\n%s\n", m->lpszNoteText ? m->lpszNoteText : "");
	fclose(out);
	return SUCCESS_SUCCESS;
}
