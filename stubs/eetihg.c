/*
 * eetihg.c: stand-in for the touch controller's HID library (eetihg64.dll / eetihg32.dll; copied
 * as libeetihg64.so and libeetihg32.so). One controller is on the machine: a PCAP controller
 * whose model supports the finger/glove mode setting. It keeps every mode it is set to (touch
 * state, working mode, finger/glove, waterproof, report ID) in the store's folder, so the mode
 * one program sets is the one the next reads.
 */
#include <stdio.h>
#include <string.h>

#include "winstub.h"

#define DEVICE_NAME "\\\\?\\hid#vid_0eef&pid_c000&col01#7&1a2b3c4d&0&0000#{4d1e55b2-f16f-11cf-88cb-001111000030}"
#define REPORT_LENGTH 64

struct hid_device_info {
	char deviceName[512];
	int32_t InLength;
	int32_t OutLength;
	uint16_t Vid;
	uint16_t Pid;
};

typedef uint32_t (*enum_hid_callback)(void *pContext, const char *szSymbolicName, const char *szProduct,
				     int32_t InLength, int32_t OutLength);

/* What the controller keeps. */
struct modes {
	int touch, working, finger_glove, waterproof, report_id;
};

/* The open controller's handle. */
static int device;

static void load(struct modes *m)
{
	char line[128];

	m->touch = 1;
	m->working = 0;
	m->finger_glove = 0;
	m->waterproof = 0;
	m->report_id = 0;
	if (state_read("touch-controller", line, sizeof line))
		sscanf(line, "%d %d %d %d %d", &m->touch, &m->working, &m->finger_glove, &m->waterproof, &m->report_id);
}

static void save(const struct modes *m)
{
	char line[128];

	snprintf(line, sizeof line, "%d %d %d %d %d\n", m->touch, m->working, m->finger_glove, m->waterproof, m->report_id);
	state_write("touch-controller", line);
}

static int is_device(HANDLE h)
{
	return h == &device;
}

EXPORT void EnumerateHidDevices(void *pContext, enum_hid_callback Callback)
{
	if (Callback)
		Callback(pContext, DEVICE_NAME, "Touch Controller", REPORT_LENGTH, REPORT_LENGTH);
}

/* The name is the one enumerated; the bytes after it in the 512-byte field are not read. */
EXPORT HANDLE OpenHIDDevice(struct hid_device_info HidDeviceInfo)
{
	return strncmp(HidDeviceInfo.deviceName, DEVICE_NAME, sizeof DEVICE_NAME - 1) == 0 ? (HANDLE)&device : NULL;
}

EXPORT BOOL CloseHIDDevice(HANDLE hDevice)
{
	return is_device(hDevice);
}

EXPORT BOOL DevCheckDevice(HANDLE hDevice)
{
	return is_device(hDevice);
}

/* A firmware reset leaves the stored modes as they are. */
EXPORT BOOL ResetDevFirmware(HANDLE hDevice)
{
	return is_device(hDevice);
}

EXPORT int CheckControllerType(HANDLE hDevice, struct hid_device_info HidDeviceInfo)
{
	(void)HidDeviceInfo;
	return is_device(hDevice) ? 20 : -1; /* DEV_3000; DEV_UNKNOWN */
}

static BOOL copy_name(HANDLE hDevice, char *out, const char *name)
{
	if (!is_device(hDevice) || !out)
		return FALSE;
	strcpy(out, name);
	return TRUE;
}

EXPORT BOOL GetDevModelName(HANDLE hDevice, char *ModelName)
{
	return copy_name(hDevice, ModelName, "Sirius");
}

EXPORT BOOL GetDevTypeName(HANDLE hDevice, char *TypeName)
{
	return copy_name(hDevice, TypeName, "PCAP");
}

EXPORT BOOL GetDevVersionName(HANDLE hDevice, char *VersionName)
{
	return copy_name(hDevice, VersionName, "1.00");
}

EXPORT BOOL EX5960SetWorkingMode(HANDLE hDevice, uint16_t Mode)
{
	struct modes m;

	if (!is_device(hDevice))
		return FALSE;
	load(&m);
	m.working = Mode;
	save(&m);
	return TRUE;
}

/* Function 2 is the touch mode (1 on, 0 off); it is the one function the controller has. */
EXPORT BOOL PCAPGetTouchState(HANDLE hDevice, uint8_t function, uint8_t *pMode)
{
	struct modes m;

	if (!is_device(hDevice) || function != 2 || !pMode)
		return FALSE;
	load(&m);
	*pMode = (uint8_t)m.touch;
	return TRUE;
}

EXPORT BOOL PCAPSetTouchState(HANDLE hDevice, uint8_t function, uint8_t mode)
{
	struct modes m;

	if (!is_device(hDevice) || function != 2)
		return FALSE;
	load(&m);
	m.touch = mode;
	save(&m);
	return TRUE;
}

EXPORT BOOL SetReportID(HANDLE hDevice, uint8_t ReportID)
{
	struct modes m;

	if (!is_device(hDevice))
		return FALSE;
	load(&m);
	m.report_id = ReportID;
	save(&m);
	return TRUE;
}

EXPORT BOOL GetReportID(HANDLE hDevice, uint8_t *ReportID)
{
	struct modes m;

	if (!is_device(hDevice) || !ReportID)
		return FALSE;
	load(&m);
	*ReportID = (uint8_t)m.report_id;
	return TRUE;
}

/* op 0 reads the mode into *state, op 1 sets it from *state; other ops are not supported. */
static BOOL get_or_set(HANDLE hDevice, uint8_t op, uint8_t *state, int waterproof)
{
	struct modes m;
	int *mode = waterproof ? &m.waterproof : &m.finger_glove;

	if (!is_device(hDevice) || !state || op > 1)
		return FALSE;
	load(&m);
	if (op == 1) {
		*mode = *state;
		save(&m);
	}
	*state = (uint8_t)*mode;
	return TRUE;
}

EXPORT BOOL FingerGloveMode(HANDLE hDevice, uint8_t FgMode, uint8_t *FgState)
{
	return get_or_set(hDevice, FgMode, FgState, 0);
}

EXPORT BOOL EnhanceWaterproofMode(HANDLE hDevice, uint8_t WpMode, uint8_t *WpState)
{
	return get_or_set(hDevice, WpMode, WpState, 1);
}
