/*
 * cfgmgr32.c: stand-in for Windows' cfgmgr32.dll (copied as libcfgmgr32.so). The device tree
 * holds its root node only (device instance 1): it can be located and enumerated again, and any
 * other device node is not there.
 */
#include "winstub.h"

#define CR_SUCCESS 0
#define CR_INVALID_DEVNODE 5
#define CR_NO_SUCH_DEVNODE 13
#define ROOT_DEVINST 1

/* With no device ID, the root node; the answer is a DEVINST, a 32-bit value. */
EXPORT int CM_Locate_DevNodeA(DWORD *pdnDevInst, const char *pDeviceID, DWORD ulFlags)
{
	(void)ulFlags;
	if (!pdnDevInst)
		return 31; /* CR_INVALID_POINTER */
	if (pDeviceID && *pDeviceID) {
		*pdnDevInst = 0;
		return CR_NO_SUCH_DEVNODE;
	}
	*pdnDevInst = ROOT_DEVINST;
	return CR_SUCCESS;
}

/* The root node is started and has no problem. */
EXPORT int CM_Get_DevNode_Status(DWORD *pulStatus, DWORD *pulProblemNumber, DWORD dnDevInst, DWORD ulFlags)
{
	(void)ulFlags;
	if (dnDevInst != ROOT_DEVINST)
		return CR_INVALID_DEVNODE;
	*pulStatus = 0x8 | 0x2; /* DN_STARTED | DN_DRIVER_LOADED */
	*pulProblemNumber = 0;
	return CR_SUCCESS;
}

EXPORT int CM_Reenumerate_DevNode(DWORD dnDevInst, DWORD ulFlags)
{
	(void)ulFlags;
	return dnDevInst == ROOT_DEVINST ? CR_SUCCESS : CR_INVALID_DEVNODE;
}
