/*
 * powrprof.c: stand-in for Windows' powrprof.dll (copied as libpowrprof.so). The power schemes
 * of Windows 10 (Balanced, active at first; High performance; Power saver) and their settings
 * live in the registry store, as on Windows under
 * HKLM\SYSTEM\CurrentControlSet\Control\Power\User\PowerSchemes: the active scheme, and each
 * setting written, as ACSettingIndex/DCSettingIndex of <scheme>\<subgroup>\<setting>. A setting
 * never written reads as Windows' default. The machine is on AC power without a battery or an
 * ambient light sensor; it sleeps to S3, hibernates and is not a connected-standby platform.
 */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#include "winstub.h"

#define REG_SZ 1
#define REG_DWORD 4
#define SCHEMES_KEY "SYSTEM\\CurrentControlSet\\Control\\Power\\User\\PowerSchemes"

typedef struct {
	uint32_t d1;
	uint16_t d2, d3;
	uint8_t d4[8];
} GUID;

static const struct {
	const char *guid, *name;
} schemes[] = {
	{ "381b4222-f694-41f0-9685-ff5bb260df2e", "Balanced" },
	{ "8c5e7fda-e8bf-4a96-9a85-a6e23a8c635c", "High performance" },
	{ "a1841308-3541-4fab-bc81-f71556f20b4a", "Power saver" },
};
#define NSCHEMES ((int)(sizeof schemes / sizeof schemes[0]))

/* Windows' defaults of the settings the code reads: subgroup, setting, AC and DC index. */
static const struct {
	const char *subgroup, *setting;
	DWORD ac, dc;
} defaults[] = {
	{ "e73a048d-bf27-4f12-9731-8b2076e8891f", "637ea02f-bbcb-4015-8e2c-a1c7b9c0b546", 0, 2 },   /* critical battery: hibernate on DC */
	{ "e73a048d-bf27-4f12-9731-8b2076e8891f", "d8742dcb-3e6a-4b3c-b3fe-374623cdcf06", 0, 0 },   /* low battery: do nothing */
	{ "7516b95f-f776-4464-8c53-06167f40cc99", "aded5e82-b909-4619-9949-f5d71dac0bcb", 100, 50 }, /* display brightness */
	{ "7516b95f-f776-4464-8c53-06167f40cc99", "fbd9aa66-9553-4097-ba44-ed6e9d65eab8", 0, 0 },   /* adaptive brightness */
};

static void guid_text(const GUID *g, char *out)
{
	sprintf(out, "%08x-%04x-%04x-%02x%02x-%02x%02x%02x%02x%02x%02x", g->d1, g->d2, g->d3, g->d4[0], g->d4[1],
		g->d4[2], g->d4[3], g->d4[4], g->d4[5], g->d4[6], g->d4[7]);
}

static int guid_parse(const char *s, GUID *g)
{
	unsigned int b[8], d2, d3;

	if (sscanf(s, "%8x-%4x-%4x-%2x%2x-%2x%2x%2x%2x%2x%2x", &g->d1, &d2, &d3, &b[0], &b[1], &b[2], &b[3], &b[4],
		   &b[5], &b[6], &b[7]) != 11)
		return 0;
	g->d2 = (uint16_t)d2;
	g->d3 = (uint16_t)d3;
	for (int i = 0; i < 8; i++)
		g->d4[i] = (uint8_t)b[i];
	return 1;
}

static int scheme_index(const GUID *g)
{
	char text[40];

	if (!g)
		return -1;
	guid_text(g, text);
	for (int i = 0; i < NSCHEMES; i++)
		if (strcmp(text, schemes[i].guid) == 0)
			return i;
	return -1;
}

static int active_scheme(void)
{
	char dir[4096];
	DWORD type;
	unsigned char *data;
	size_t len;
	int active = 0;

	if (reg_machine_key(SCHEMES_KEY, dir, 0) && reg_get_value(dir, "ActivePowerScheme", &type, &data, &len)) {
		char *text = wsn_to_utf8((const WCHAR *)data, len / 2);

		for (int i = 0; i < NSCHEMES; i++)
			if (strcmp(text, schemes[i].guid) == 0)
				active = i;
		free(text);
		free(data);
	}
	return active;
}

static DWORD set_active(int index)
{
	char dir[4096];
	size_t units;
	WCHAR *text;
	DWORD r;

	if (!reg_machine_key(SCHEMES_KEY, dir, 1))
		return ERROR_ACCESS_DENIED;
	text = utf8_to_ws(schemes[index].guid, &units);
	r = reg_put_value(dir, "ActivePowerScheme", REG_SZ, text, (units + 1) * 2) ? ERROR_SUCCESS : ERROR_ACCESS_DENIED;
	free(text);
	return r;
}

EXPORT DWORD PowerEnumerate(HANDLE RootPowerKey, const GUID *SchemeGuid, const GUID *SubGroupOfPowerSettingsGuid,
			    DWORD AccessFlags, DWORD Index, GUID *Buffer, DWORD *BufferSize)
{
	(void)RootPowerKey, (void)SchemeGuid, (void)SubGroupOfPowerSettingsGuid;
	if (AccessFlags != 16 || !BufferSize) /* ACCESS_SCHEME is the one enumeration asked for */
		return ERROR_INVALID_PARAMETER;
	if (Index >= NSCHEMES)
		return ERROR_NO_MORE_ITEMS;
	if (!Buffer || *BufferSize < sizeof(GUID)) {
		*BufferSize = sizeof(GUID);
		return ERROR_MORE_DATA;
	}
	guid_parse(schemes[Index].guid, Buffer);
	*BufferSize = sizeof(GUID);
	return ERROR_SUCCESS;
}

/* The name of a scheme, as UTF-16 with its null. */
EXPORT DWORD PowerReadFriendlyName(HANDLE RootPowerKey, const GUID *SchemeGuid, const GUID *SubGroupOfPowerSettingsGuid,
				   const GUID *PowerSettingGuid, unsigned char *Buffer, DWORD *BufferSize)
{
	int i = scheme_index(SchemeGuid);
	size_t units;
	WCHAR *name;
	DWORD need, r = ERROR_SUCCESS;

	(void)RootPowerKey;
	if (i < 0 || SubGroupOfPowerSettingsGuid || PowerSettingGuid)
		return ERROR_FILE_NOT_FOUND;
	if (!BufferSize)
		return ERROR_INVALID_PARAMETER;
	name = utf8_to_ws(schemes[i].name, &units);
	need = (DWORD)((units + 1) * 2);
	if (Buffer && *BufferSize >= need)
		memcpy(Buffer, name, need);
	else if (Buffer)
		r = ERROR_MORE_DATA;
	*BufferSize = need;
	free(name);
	return r;
}

/* The GUID is allocated here and freed by the caller (LocalFree, FreeHGlobal). */
EXPORT DWORD PowerGetActiveScheme(HANDLE UserRootPowerKey, GUID **ActivePolicyGuid)
{
	(void)UserRootPowerKey;
	if (!ActivePolicyGuid)
		return ERROR_INVALID_PARAMETER;
	*ActivePolicyGuid = malloc(sizeof(GUID));
	guid_parse(schemes[active_scheme()].guid, *ActivePolicyGuid);
	return ERROR_SUCCESS;
}

EXPORT DWORD PowerSetActiveScheme(HANDLE UserRootPowerKey, const GUID *SchemeGuid)
{
	int i = scheme_index(SchemeGuid);

	(void)UserRootPowerKey;
	return i < 0 ? ERROR_FILE_NOT_FOUND : set_active(i);
}

static DWORD read_index(const GUID *scheme, const GUID *subgroup, const GUID *setting, const char *name, int *value)
{
	char s[40], sub[40], set[40], path[256], dir[4096];
	DWORD type;
	unsigned char *data;
	size_t len;

	if (scheme_index(scheme) < 0 || !subgroup || !setting || !value)
		return ERROR_FILE_NOT_FOUND;
	guid_text(scheme, s);
	guid_text(subgroup, sub);
	guid_text(setting, set);
	snprintf(path, sizeof path, SCHEMES_KEY "\\%s\\%s\\%s", s, sub, set);
	if (reg_machine_key(path, dir, 0) && reg_get_value(dir, name, &type, &data, &len)) {
		if (type == REG_DWORD && len == 4)
			memcpy(value, data, 4);
		free(data);
		return ERROR_SUCCESS;
	}
	for (size_t i = 0; i < sizeof defaults / sizeof defaults[0]; i++) {
		if (strcmp(defaults[i].subgroup, sub) == 0 && strcmp(defaults[i].setting, set) == 0) {
			*value = (int)(name[0] == 'A' ? defaults[i].ac : defaults[i].dc);
			return ERROR_SUCCESS;
		}
	}
	return ERROR_FILE_NOT_FOUND;
}

static DWORD write_index(const GUID *scheme, const GUID *subgroup, const GUID *setting, const char *name, int value)
{
	char s[40], sub[40], set[40], path[256], dir[4096];

	if (scheme_index(scheme) < 0 || !subgroup || !setting)
		return ERROR_FILE_NOT_FOUND;
	guid_text(scheme, s);
	guid_text(subgroup, sub);
	guid_text(setting, set);
	snprintf(path, sizeof path, SCHEMES_KEY "\\%s\\%s\\%s", s, sub, set);
	if (!reg_machine_key(path, dir, 1) || !reg_put_value(dir, name, REG_DWORD, &value, 4))
		return ERROR_ACCESS_DENIED;
	return ERROR_SUCCESS;
}

EXPORT DWORD PowerReadACValueIndex(HANDLE RootPowerKey, const GUID *SchemeGuid, const GUID *SubGroupOfPowerSettingsGuid,
				   const GUID *PowerSettingGuid, int *AcValueIndex)
{
	(void)RootPowerKey;
	return read_index(SchemeGuid, SubGroupOfPowerSettingsGuid, PowerSettingGuid, "ACSettingIndex", AcValueIndex);
}

EXPORT DWORD PowerReadDCValueIndex(HANDLE RootPowerKey, const GUID *SchemeGuid, const GUID *SubGroupOfPowerSettingsGuid,
				   const GUID *PowerSettingGuid, int *DcValueIndex)
{
	(void)RootPowerKey;
	return read_index(SchemeGuid, SubGroupOfPowerSettingsGuid, PowerSettingGuid, "DCSettingIndex", DcValueIndex);
}

EXPORT DWORD PowerWriteACValueIndex(HANDLE RootPowerKey, const GUID *SchemeGuid, const GUID *SubGroupOfPowerSettingsGuid,
				    const GUID *PowerSettingGuid, int AcValueIndex)
{
	(void)RootPowerKey;
	return write_index(SchemeGuid, SubGroupOfPowerSettingsGuid, PowerSettingGuid, "ACSettingIndex", AcValueIndex);
}

EXPORT DWORD PowerWriteDCValueIndex(HANDLE RootPowerKey, const GUID *SchemeGuid, const GUID *SubGroupOfPowerSettingsGuid,
				    const GUID *PowerSettingGuid, int DcValueIndex)
{
	(void)RootPowerKey;
	return write_index(SchemeGuid, SubGroupOfPowerSettingsGuid, PowerSettingGuid, "DCSettingIndex", DcValueIndex);
}

/* SYSTEM_POWER_CAPABILITIES, filled byte by byte in the layout of the SDK header. */
EXPORT uint8_t GetPwrCapabilities(unsigned char *lpspc)
{
	if (!lpspc) {
		set_last_error(ERROR_INVALID_PARAMETER);
		return 0;
	}
	memset(lpspc, 0, 76);
	lpspc[0] = 1;   /* PowerButtonPresent */
	lpspc[5] = 1;   /* SystemS3 */
	lpspc[6] = 1;   /* SystemS4 */
	lpspc[7] = 1;   /* SystemS5 */
	lpspc[8] = 1;   /* HiberFilePresent */
	lpspc[9] = 1;   /* FullWake */
	lpspc[10] = 1;  /* VideoDimPresent */
	lpspc[13] = 1;  /* ThermalControl */
	lpspc[14] = 1;  /* ProcessorThrottle */
	lpspc[15] = 0;  /* ProcessorMinThrottle */
	lpspc[16] = 100; /* ProcessorMaxThrottle */
	lpspc[17] = 1;  /* FastSystemS4 */
	lpspc[18] = 1;  /* Hiberboot */
	lpspc[22] = 2;  /* HiberFileType: full */
	/* AoAc (20), SystemBatteriesPresent (30) and the wake states stay 0 */
	return 1;
}

/* The legacy scheme numbers are the positions of the schemes above. */
EXPORT uint8_t GetActivePwrScheme(DWORD *puiID)
{
	if (!puiID) {
		set_last_error(ERROR_INVALID_PARAMETER);
		return 0;
	}
	*puiID = (DWORD)active_scheme();
	return 1;
}

EXPORT uint8_t SetActivePwrScheme(DWORD uiID, void *lpGlobalPowerPolicy, void *lpPowerPolicy)
{
	(void)lpGlobalPowerPolicy, (void)lpPowerPolicy;
	if (uiID >= NSCHEMES) {
		set_last_error(ERROR_INVALID_PARAMETER);
		return 0;
	}
	return set_active((int)uiID) == ERROR_SUCCESS;
}

/* The legacy enumeration: each scheme's number, name (UTF-16, its size in bytes with the null),
   an empty description and a zeroed POWER_POLICY; it stops when the callback answers FALSE. */
typedef int32_t (*pwr_schemes_enum_proc)(DWORD uiIndex, DWORD dwName, const WCHAR *sName, DWORD dwDesc,
					 const WCHAR *sDesc, void *pp, intptr_t lParam);

EXPORT BOOL EnumPwrSchemes(pwr_schemes_enum_proc lpfnPwrSchemesEnumProc, intptr_t lParam)
{
	static const WCHAR empty[1];
	unsigned char policy[512];

	if (!lpfnPwrSchemesEnumProc) {
		set_last_error(ERROR_INVALID_PARAMETER);
		return FALSE;
	}
	for (int i = 0; i < NSCHEMES; i++) {
		size_t units;
		WCHAR *name = utf8_to_ws(schemes[i].name, &units);
		int32_t more;

		memset(policy, 0, sizeof policy);
		more = lpfnPwrSchemesEnumProc((DWORD)i, (DWORD)((units + 1) * 2), name, 2, empty, policy, lParam);
		free(name);
		if (!more)
			break;
	}
	return TRUE;
}
