/*
 * comctl32.c: stand-in for Windows' comctl32.dll (copied as libcomctl32.so). The one import is
 * TaskDialog. There is no Windows desktop here to show a task dialog on, so it answers as
 * Windows does when the dialog cannot be created: a failure HRESULT, no button chosen.
 */
#include "winstub.h"

#define E_FAIL ((int32_t)0x80004005)

EXPORT int32_t TaskDialog(HANDLE hwndOwner, HANDLE hInstance, const WCHAR *pszWindowTitle,
			  const WCHAR *pszMainInstruction, const WCHAR *pszContent, int dwCommonButtons,
			  const WCHAR *pszIcon, int *pnButton)
{
	(void)hwndOwner, (void)hInstance, (void)pszWindowTitle, (void)pszMainInstruction;
	(void)pszContent, (void)dwCommonButtons, (void)pszIcon;
	if (pnButton)
		*pnButton = 0;
	return E_FAIL;
}
