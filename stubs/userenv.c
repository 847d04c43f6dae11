/*
 * userenv.c: stand-in for Windows' userenv.dll (copied as libuserenv.so). The environment block
 * of the console user is the environment of the Unix user running the programs, given as
 * Windows gives it: UTF-16 "NAME=value" strings, each ending in a null, and one more null.
 */
#define _GNU_SOURCE
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#include "winstub.h"

EXPORT BOOL CreateEnvironmentBlock(void **lpEnvironment, HANDLE hToken, BOOL bInherit)
{
	size_t total = 1, n, i;
	WCHAR *block, *p;

	(void)bInherit;
	if (!lpEnvironment || !obj_get(hToken, OBJ_TOKEN)) {
		set_last_error(ERROR_INVALID_PARAMETER);
		return FALSE;
	}
	for (i = 0; environ[i]; i++)
		total += strlen(environ[i]) + 1;
	p = block = malloc(total * sizeof(WCHAR));
	for (i = 0; environ[i]; i++) {
		WCHAR *w = utf8_to_ws(environ[i], &n);

		memcpy(p, w, (n + 1) * sizeof(WCHAR));
		p += n + 1;
		free(w);
	}
	*p = 0;
	*lpEnvironment = block;
	return TRUE;
}

EXPORT BOOL DestroyEnvironmentBlock(void *lpEnvironment)
{
	free(lpEnvironment);
	return TRUE;
}
