/*
 * wtsapi32.c: stand-in for Windows' wtsapi32.dll (copied as libwtsapi32.so). The user logged on
 * at the console (session 1) is the Unix user running the programs; WTSQueryUserToken gives a
 * token of that user (see the token functions in advapi32.c).
 */
#include <unistd.h>

#include "winstub.h"

#define ERROR_NO_TOKEN 1008

EXPORT BOOL WTSQueryUserToken(DWORD SessionId, HANDLE *phToken)
{
	struct token *t;

	if (!phToken) {
		set_last_error(ERROR_INVALID_PARAMETER);
		return FALSE;
	}
	if (SessionId != 1) { /* no user is logged on in another session */
		set_last_error(ERROR_NO_TOKEN);
		return FALSE;
	}
	t = obj_new(OBJ_TOKEN, sizeof *t);
	t->uid = getuid();
	*phToken = t;
	return TRUE;
}
