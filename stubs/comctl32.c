/*
 * comctl32.c: stand-in for Windows' comctl32.dll (copied as libcomctl32.so). The one import is
 * TaskDialog. There is no Windows desktop here to show a task dialog on. The person running the
 * programs may give the answer beforehand: the environment variable LANTEBEX_TASKDIALOG lists
 * common buttons (OK, YES, NO, CANCEL, comma separated), and the first one the dialog offers is
 * the button chosen. Without it, or when the dialog offers none of them, it answers as Windows
 * does when the dialog cannot be created: a failure HRESULT, no button chosen.
 */
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include "winstub.h"

#define E_FAIL ((int32_t)0x80004005)

/* TASKDIALOG_COMMON_BUTTON_FLAGS and the IDs of the buttons. */
static const struct {
	const char *name;
	int flag;
	int id;
} buttons[] = {
	{ "OK", 0x1, 1 }, { "YES", 0x2, 6 }, { "NO", 0x4, 7 }, { "CANCEL", 0x8, 2 },
};

EXPORT int32_t TaskDialog(HANDLE hwndOwner, HANDLE hInstance, const WCHAR *pszWindowTitle,
			  const WCHAR *pszMainInstruction, const WCHAR *pszContent, int dwCommonButtons,
			  const WCHAR *pszIcon, int *pnButton)
{
	const char *answer = getenv("LANTEBEX_TASKDIALOG");
	size_t i;

	(void)hwndOwner, (void)hInstance, (void)pszWindowTitle, (void)pszMainInstruction;
	(void)pszContent, (void)pszIcon;
	if (pnButton)
		*pnButton = 0;
	while (answer && *answer) {
		size_t len = strcspn(answer, ",");

		for (i = 0; i < sizeof(buttons) / sizeof(buttons[0]); i++) {
			if (len == strlen(buttons[i].name) && strncasecmp(answer, buttons[i].name, len) == 0 &&
			    (dwCommonButtons & buttons[i].flag)) {
				if (pnButton)
					*pnButton = buttons[i].id;
				return 0;
			}
		}
		answer += len;
		if (*answer == ',')
			answer++;
	}
	return E_FAIL;
}
