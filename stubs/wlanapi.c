/*
 * wlanapi.c: stand-in for Windows' wlanapi.dll (copied as libwlanapi.so). The WLAN service runs
 * but the machine has no WLAN adapter: a client handle opens, the interface list is empty,
 * notifications can be registered (none ever comes), and no interface can be queried or set.
 */
#include <stdlib.h>

#include "winstub.h"

struct wlan_client {
	struct obj o;
};

EXPORT DWORD WlanOpenHandle(DWORD dwClientVersion, void *pReserved, DWORD *pdwNegotiatedVersion, HANDLE *phClientHandle)
{
	(void)pReserved;
	if (!pdwNegotiatedVersion || !phClientHandle || dwClientVersion < 1)
		return ERROR_INVALID_PARAMETER;
	*pdwNegotiatedVersion = dwClientVersion >= 2 ? 2 : 1;
	*phClientHandle = obj_new(OBJ_WLAN, sizeof(struct wlan_client));
	return ERROR_SUCCESS;
}

/* WLAN_INTERFACE_INFO_LIST with no items: the count and the index. */
EXPORT DWORD WlanEnumInterfaces(HANDLE hClientHandle, void *pReserved, DWORD **ppInterfaceList)
{
	(void)pReserved;
	if (!obj_get(hClientHandle, OBJ_WLAN))
		return ERROR_INVALID_HANDLE;
	if (!ppInterfaceList)
		return ERROR_INVALID_PARAMETER;
	*ppInterfaceList = calloc(2, sizeof(DWORD));
	return ERROR_SUCCESS;
}

EXPORT void WlanFreeMemory(void *pMemory)
{
	free(pMemory);
}

EXPORT DWORD WlanQueryInterface(HANDLE hClientHandle, const void *pInterfaceGuid, int OpCode, void *pReserved,
				DWORD *pdwDataSize, void **ppData, void *pWlanOpcodeValueType)
{
	(void)pInterfaceGuid, (void)OpCode, (void)pReserved, (void)pdwDataSize, (void)ppData, (void)pWlanOpcodeValueType;
	return obj_get(hClientHandle, OBJ_WLAN) ? ERROR_NOT_FOUND : ERROR_INVALID_HANDLE;
}

EXPORT DWORD WlanSetInterface(HANDLE hClientHandle, const void *pInterfaceGuid, int OpCode, DWORD dwDataSize,
			      const void *pData, void *pReserved)
{
	(void)pInterfaceGuid, (void)OpCode, (void)dwDataSize, (void)pData, (void)pReserved;
	return obj_get(hClientHandle, OBJ_WLAN) ? ERROR_NOT_FOUND : ERROR_INVALID_HANDLE;
}

EXPORT DWORD WlanRegisterNotification(HANDLE hClientHandle, DWORD dwNotifSource, BOOL bIgnoreDuplicate,
				      void *funcCallback, void *pCallbackContext, void *pReserved,
				      DWORD *pdwPrevNotifSource)
{
	(void)dwNotifSource, (void)bIgnoreDuplicate, (void)funcCallback, (void)pCallbackContext, (void)pReserved;
	if (!obj_get(hClientHandle, OBJ_WLAN))
		return ERROR_INVALID_HANDLE;
	if (pdwPrevNotifSource)
		*pdwPrevNotifSource = 0;
	return ERROR_SUCCESS;
}
