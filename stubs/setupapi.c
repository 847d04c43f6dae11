/*
 * setupapi.c: stand-in for Windows' setupapi.dll (copied as libsetupapi.so). It answers the
 * SetupDi functions the built code imports as a Windows 10 machine would that has none of the
 * devices asked for: a device information set can be made and destroyed, and it is empty, so
 * enumeration ends at once and no device can be read or changed.
 */
#include "winstub.h"

#define INVALID_HANDLE_VALUE ((HANDLE)(intptr_t)-1)

struct devinfo_set {
	struct obj o;
};

EXPORT HANDLE SetupDiGetClassDevsA(const void *ClassGuid, const char *Enumerator, HANDLE hwndParent, DWORD Flags)
{
	struct devinfo_set *set = obj_new(OBJ_DEVINFO, sizeof *set);

	(void)ClassGuid, (void)Enumerator, (void)hwndParent, (void)Flags;
	if (!set) {
		set_last_error(ERROR_NOT_ENOUGH_MEMORY);
		return INVALID_HANDLE_VALUE;
	}
	return set;
}

EXPORT BOOL SetupDiDestroyDeviceInfoList(HANDLE DeviceInfoSet)
{
	if (!obj_get(DeviceInfoSet, OBJ_DEVINFO)) {
		set_last_error(ERROR_INVALID_HANDLE);
		return FALSE;
	}
	return obj_close(DeviceInfoSet);
}

/* Every enumeration of the empty set ends at the first index. */
static BOOL no_more_items(HANDLE set)
{
	set_last_error(obj_get(set, OBJ_DEVINFO) ? ERROR_NO_MORE_ITEMS : ERROR_INVALID_HANDLE);
	return FALSE;
}

/* A device (or interface) that the empty set does not hold. */
static BOOL no_such_device(HANDLE set)
{
	set_last_error(obj_get(set, OBJ_DEVINFO) ? ERROR_NO_SUCH_DEVINST : ERROR_INVALID_HANDLE);
	return FALSE;
}

EXPORT BOOL SetupDiEnumDeviceInfo(HANDLE DeviceInfoSet, DWORD MemberIndex, void *DeviceInfoData)
{
	(void)MemberIndex, (void)DeviceInfoData;
	return no_more_items(DeviceInfoSet);
}

EXPORT BOOL SetupDiEnumDeviceInterfaces(HANDLE DeviceInfoSet, void *DeviceInfoData, const void *InterfaceClassGuid,
					DWORD MemberIndex, void *DeviceInterfaceData)
{
	(void)DeviceInfoData, (void)InterfaceClassGuid, (void)MemberIndex, (void)DeviceInterfaceData;
	return no_more_items(DeviceInfoSet);
}

EXPORT BOOL SetupDiGetDeviceInterfaceDetailA(HANDLE DeviceInfoSet, void *DeviceInterfaceData, void *Detail,
					     DWORD DetailSize, DWORD *RequiredSize, void *DeviceInfoData)
{
	(void)DeviceInterfaceData, (void)Detail, (void)DetailSize, (void)RequiredSize, (void)DeviceInfoData;
	return no_such_device(DeviceInfoSet);
}

EXPORT BOOL SetupDiGetDeviceRegistryPropertyA(HANDLE DeviceInfoSet, void *DeviceInfoData, DWORD Property,
					      DWORD *PropertyRegDataType, void *PropertyBuffer, DWORD PropertyBufferSize,
					      DWORD *RequiredSize)
{
	(void)DeviceInfoData, (void)Property, (void)PropertyRegDataType, (void)PropertyBuffer;
	(void)PropertyBufferSize, (void)RequiredSize;
	return no_such_device(DeviceInfoSet);
}

EXPORT BOOL SetupDiGetDeviceInstanceIdA(HANDLE DeviceInfoSet, void *DeviceInfoData, char *DeviceInstanceId,
					DWORD DeviceInstanceIdSize, DWORD *RequiredSize)
{
	(void)DeviceInfoData, (void)DeviceInstanceId, (void)DeviceInstanceIdSize, (void)RequiredSize;
	return no_such_device(DeviceInfoSet);
}

EXPORT BOOL SetupDiSetClassInstallParamsA(HANDLE DeviceInfoSet, void *DeviceInfoData, void *ClassInstallParams,
					  DWORD ClassInstallParamsSize)
{
	(void)DeviceInfoData, (void)ClassInstallParams, (void)ClassInstallParamsSize;
	return no_such_device(DeviceInfoSet);
}

EXPORT BOOL SetupDiCallClassInstaller(DWORD InstallFunction, HANDLE DeviceInfoSet, void *DeviceInfoData)
{
	(void)InstallFunction, (void)DeviceInfoData;
	return no_such_device(DeviceInfoSet);
}
