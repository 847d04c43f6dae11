/*
 * shell32.c: stand-in for Windows' shell32.dll (copied as libshell32.so). The one import is
 * ShellExecute, which the code uses to run displayswitch.exe: with one display there is nothing
 * to switch, so the call succeeds (a value above 32) without doing more.
 */
#include "winstub.h"

EXPORT HANDLE ShellExecuteA(HANDLE hwnd, const char *lpOperation, const char *lpFile, const char *lpParameters,
			    const char *lpDirectory, int nShowCmd)
{
	(void)hwnd, (void)lpOperation, (void)lpParameters, (void)lpDirectory, (void)nShowCmd;
	if (!lpFile || !*lpFile)
		return (HANDLE)(intptr_t)2; /* SE_ERR_FNF */
	return (HANDLE)(intptr_t)42;
}
