/*
 * kernel32.c: stand-in for Windows' kernel32.dll (built as libkernel32.so). It answers the
 * kernel32 functions the built code imports as a Windows 10 machine would, with fixed machine
 * facts only. Mono's own configuration sends every kernel32.dll import to the runtime itself, so
 * the assemblies that import kernel32 carry a <dllmap> to this library (the .dll.config files
 * under stubs/).
 */
#include <string.h>

#include "winstub.h"

/* OSVERSIONINFOEXA: Mono marshals CharSet.Auto strings as ANSI, so the "A" layout is the one
   passed (szCSDVersion is 128 bytes). */
struct osversioninfoexa {
	DWORD dwOSVersionInfoSize;
	DWORD dwMajorVersion;
	DWORD dwMinorVersion;
	DWORD dwBuildNumber;
	DWORD dwPlatformId;
	char szCSDVersion[128];
	uint16_t wServicePackMajor;
	uint16_t wServicePackMinor;
	uint16_t wSuiteMask;
	uint8_t wProductType;
	uint8_t wReserved;
};

/* Windows 10 answers 6.2.9200 to a program without a compatibility manifest, as these are. */
EXPORT BOOL GetVersionExA(struct osversioninfoexa *info)
{
	DWORD size;

	if (!info || (info->dwOSVersionInfoSize != sizeof *info &&
		      info->dwOSVersionInfoSize != offsetof(struct osversioninfoexa, wServicePackMajor)))
		return FALSE;
	size = info->dwOSVersionInfoSize;
	memset(info, 0, size);
	info->dwOSVersionInfoSize = size;
	info->dwMajorVersion = 6;
	info->dwMinorVersion = 2;
	info->dwBuildNumber = 9200;
	info->dwPlatformId = 2;          /* VER_PLATFORM_WIN32_NT */
	if (size == sizeof *info) {
		info->wSuiteMask = 0x0100;   /* VER_SUITE_SINGLEUSERTS */
		info->wProductType = 1;      /* VER_NT_WORKSTATION */
	}
	return TRUE;
}
