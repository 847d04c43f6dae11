/*
 * user32.c: stand-in for Windows' user32.dll (copied as libuser32.so). It answers the user32
 * functions the built code imports as a Windows 10 machine would that has one display, no touch
 * digitizer and none of the windows asked for: no window is found, a call that only sets
 * something succeeds. The display keeps the mode it was last set to (in the store's folder, so
 * every process sees it).
 */
#define _GNU_SOURCE
#include <stdio.h>
#include <string.h>
#include <strings.h>

#include "winstub.h"

#define DISPLAY_NAME "\\\\.\\DISPLAY1"
#define ADAPTER_NAME "Microsoft Basic Display Adapter"

EXPORT BOOL SetProcessDPIAware(void)
{
	return TRUE;
}

EXPORT int GetSystemMetrics(int nIndex)
{
	switch (nIndex) {
	case 0: return 1920;       /* SM_CXSCREEN */
	case 1: return 1080;       /* SM_CYSCREEN */
	case 86: return 0;         /* SM_TABLETPC: no digitizer */
	case 95: return 0;         /* SM_MAXIMUMTOUCHES */
	case 0x2003: return 1;     /* SM_CONVERTIBLESLATEMODE: not in slate mode */
	case 0x2004: return 0;     /* SM_SYSTEMDOCKED */
	}
	return 0;
}

EXPORT HANDLE FindWindowA(const char *lpClassName, const char *lpWindowName)
{
	(void)lpClassName, (void)lpWindowName;
	set_last_error(ERROR_SUCCESS);
	return NULL;
}

EXPORT BOOL PostMessageA(HANDLE hWnd, DWORD Msg, intptr_t wParam, intptr_t lParam)
{
	(void)hWnd, (void)Msg, (void)wParam, (void)lParam;
	set_last_error(ERROR_INVALID_WINDOW_HANDLE);
	return FALSE;
}

EXPORT BOOL ShowWindow(HANDLE hWnd, int nCmdShow)
{
	(void)hWnd, (void)nCmdShow;
	return FALSE;
}

EXPORT BOOL SetForegroundWindow(HANDLE hWnd)
{
	(void)hWnd;
	return FALSE;
}

EXPORT BOOL RegisterShellHookWindow(HANDLE hWnd)
{
	return hWnd != NULL;
}

EXPORT BOOL DeregisterShellHookWindow(HANDLE hWnd)
{
	return hWnd != NULL;
}

/* ---- the display ---- */

struct devmodea {
	char dmDeviceName[32];
	int16_t dmSpecVersion, dmDriverVersion, dmSize, dmDriverExtra;
	int32_t dmFields, dmPositionX, dmPositionY, dmDisplayOrientation, dmDisplayFixedOutput;
	int16_t dmColor, dmDuplex, dmYResolution, dmTTOption, dmCollate;
	char dmFormName[32];
	int16_t dmLogPixels;
	int32_t dmBitsPerPel, dmPelsWidth, dmPelsHeight, dmDisplayFlags, dmDisplayFrequency;
	int32_t dmICMMethod, dmICMIntent, dmMediaType, dmDitherType, dmReserved1, dmReserved2;
	int32_t dmPanningWidth, dmPanningHeight;
};

#define DM_POSITION 0x20
#define DM_DISPLAYORIENTATION 0x80
#define DM_BITSPERPEL 0x40000
#define DM_PELSWIDTH 0x80000
#define DM_PELSHEIGHT 0x100000
#define DM_DISPLAYFLAGS 0x200000
#define DM_DISPLAYFREQUENCY 0x400000
#define DM_DISPLAYFIXEDOUTPUT 0x20000000
#define CDS_TEST 0x2
#define DISP_CHANGE_BADMODE (-2)

static const int modes[][2] = { { 1920, 1080 }, { 1600, 900 }, { 1280, 720 }, { 1024, 768 } };

/* The current mode: landscape width and height, and the orientation (0-3). */
static void current_mode(int *w, int *h, int *orientation)
{
	char line[64];

	*w = modes[0][0];
	*h = modes[0][1];
	*orientation = 0;
	if (state_read("display", line, sizeof line))
		sscanf(line, "%d %d %d", w, h, orientation);
}

static void fill_mode(struct devmodea *dm, int w, int h, int orientation)
{
	int16_t size = dm->dmSize;

	memset(dm, 0, sizeof *dm);
	snprintf(dm->dmDeviceName, sizeof dm->dmDeviceName, "%s", ADAPTER_NAME);
	dm->dmSpecVersion = 0x0401;
	dm->dmSize = size ? size : (int16_t)sizeof *dm;
	dm->dmFields = DM_POSITION | DM_DISPLAYORIENTATION | DM_BITSPERPEL | DM_PELSWIDTH | DM_PELSHEIGHT |
		       DM_DISPLAYFLAGS | DM_DISPLAYFREQUENCY | DM_DISPLAYFIXEDOUTPUT;
	dm->dmDisplayOrientation = orientation;
	dm->dmBitsPerPel = 32;
	dm->dmPelsWidth = orientation & 1 ? h : w;
	dm->dmPelsHeight = orientation & 1 ? w : h;
	dm->dmDisplayFrequency = 60;
}

static int is_display(const char *name)
{
	return !name || !*name || strcasecmp(name, DISPLAY_NAME) == 0;
}

EXPORT BOOL EnumDisplaySettingsA(const char *lpszDeviceName, int iModeNum, struct devmodea *lpDevMode)
{
	int w, h, orientation;

	if (!lpDevMode || !is_display(lpszDeviceName))
		return FALSE;
	if (iModeNum == -1 || iModeNum == -2) { /* ENUM_CURRENT_SETTINGS, ENUM_REGISTRY_SETTINGS */
		current_mode(&w, &h, &orientation);
		fill_mode(lpDevMode, w, h, orientation);
		return TRUE;
	}
	if (iModeNum < 0 || iModeNum >= (int)(sizeof modes / sizeof modes[0]))
		return FALSE;
	fill_mode(lpDevMode, modes[iModeNum][0], modes[iModeNum][1], 0);
	return TRUE;
}

EXPORT int ChangeDisplaySettingsA(struct devmodea *lpDevMode, DWORD dwFlags)
{
	int w, h, orientation, i;
	char line[64];

	current_mode(&w, &h, &orientation);
	if (!lpDevMode) /* back to the mode in the registry, which is the current one */
		return 0;
	if (lpDevMode->dmFields & DM_DISPLAYORIENTATION) {
		if (lpDevMode->dmDisplayOrientation < 0 || lpDevMode->dmDisplayOrientation > 3)
			return DISP_CHANGE_BADMODE;
		orientation = lpDevMode->dmDisplayOrientation;
	}
	if (lpDevMode->dmFields & (DM_PELSWIDTH | DM_PELSHEIGHT)) {
		int pw = lpDevMode->dmFields & DM_PELSWIDTH ? lpDevMode->dmPelsWidth : (orientation & 1 ? h : w);
		int ph = lpDevMode->dmFields & DM_PELSHEIGHT ? lpDevMode->dmPelsHeight : (orientation & 1 ? w : h);
		int lw = orientation & 1 ? ph : pw, lh = orientation & 1 ? pw : ph;

		for (i = 0; i < (int)(sizeof modes / sizeof modes[0]); i++)
			if (modes[i][0] == lw && modes[i][1] == lh)
				break;
		if (i == (int)(sizeof modes / sizeof modes[0]))
			return DISP_CHANGE_BADMODE;
		w = lw;
		h = lh;
	}
	if (!(dwFlags & CDS_TEST)) {
		snprintf(line, sizeof line, "%d %d %d\n", w, h, orientation);
		state_write("display", line);
	}
	return 0; /* DISP_CHANGE_SUCCESSFUL */
}

struct display_devicea {
	DWORD cb;
	char DeviceName[32];
	char DeviceString[128];
	DWORD StateFlags;
	char DeviceID[128];
	char DeviceKey[128];
};

/* One adapter, attached to the desktop and primary, with one monitor on it. */
EXPORT BOOL EnumDisplayDevicesA(const char *lpDevice, DWORD iDevNum, struct display_devicea *dd, DWORD dwFlags)
{
	(void)dwFlags;
	if (!dd || dd->cb < sizeof *dd || iDevNum != 0)
		return FALSE;
	memset((char *)dd + sizeof dd->cb, 0, sizeof *dd - sizeof dd->cb);
	if (!lpDevice || !*lpDevice) {
		strcpy(dd->DeviceName, DISPLAY_NAME);
		strcpy(dd->DeviceString, ADAPTER_NAME);
		dd->StateFlags = 0x1 | 0x4; /* attached to the desktop, primary */
		strcpy(dd->DeviceID, "ROOT\\BasicDisplay");
		return TRUE;
	}
	if (strcasecmp(lpDevice, DISPLAY_NAME) != 0)
		return FALSE;
	strcpy(dd->DeviceName, DISPLAY_NAME "\\Monitor0");
	strcpy(dd->DeviceString, "Generic PnP Monitor");
	dd->StateFlags = 0x1 | 0x2; /* active, attached */
	strcpy(dd->DeviceID, "MONITOR\\Default_Monitor");
	return TRUE;
}
