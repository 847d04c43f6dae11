/*
 * advapi32.c: stand-in for Windows' advapi32.dll (built as libadvapi32.so, which Mono loads for
 * "advapi32.dll"). The registry functions do the real work on a store of files:
 *
 *   - the store is the folder named by the environment variable LANTEBEX_REGISTRY, or else
 *     "registry" beside this library (that is, beside the programs);
 *   - a key is a folder (HKEY_LOCAL_MACHINE/SOFTWARE/LANTEBEX/OSD, ...), its values lie in the
 *     file "values.reg" in that folder, one value a line in the syntax of a .reg file
 *     ("Name"="text", "Name"=dword:00000001, "Name"=hex:01,02, "Name"=hex(7):..., @= for the
 *     unnamed value);
 *   - key and value names are case-insensitive, as on Windows; HKEY_CLASSES_ROOT is
 *     HKEY_LOCAL_MACHINE\SOFTWARE\Classes;
 *   - an empty store is first loaded from LANTEBEX.reg beside this library (the keys the
 *     installer creates), with [INSTALLDIR] in a value standing for this library's folder;
 *   - every call reads the files again and a write replaces the file at once, so a value
 *     written by one process reads back in another.
 * It also answers the token and process functions the service imports (see below).
 */
#define _GNU_SOURCE
#include <dirent.h>
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/file.h>
#include <sys/stat.h>
#include <sys/wait.h>
#include <unistd.h>

#include "winstub.h"

#define REG_SZ 1
#define REG_BINARY 3
#define REG_DWORD 4
#define KEY_QUERY_VALUE 0x0001
#define KEY_SET_VALUE 0x0002
#define KEY_MAGIC 0x5245474BU

struct regkey {
	uint32_t magic;
	DWORD sam;
	char dir[PATH_MAX];
};

struct regval {
	char *name;
	DWORD type;
	unsigned char *data;
	size_t len;
};

static pthread_mutex_t seed_lock = PTHREAD_MUTEX_INITIALIZER;
static char seeded_root[PATH_MAX];

void reg_store_root(char *out)
{
	const char *env = getenv("LANTEBEX_REGISTRY");

	if (env && *env)
		snprintf(out, PATH_MAX, "%s", env);
	else
		snprintf(out, PATH_MAX, "%s/registry", lib_dir());
}

/* Finds the subfolder of dir named name, ignoring case; creates it if asked. */
static int child(const char *dir, const char *name, char *out, int create)
{
	DIR *d = opendir(dir);
	struct dirent *e;
	int found = 0;

	while (d && (e = readdir(d))) {
		if (strcasecmp(e->d_name, name) == 0 && strcmp(e->d_name, ".") && strcmp(e->d_name, "..")) {
			snprintf(out, PATH_MAX, "%s/%s", dir, e->d_name);
			found = 1;
			break;
		}
	}
	if (d)
		closedir(d);
	if (found) {
		struct stat st;

		return stat(out, &st) == 0 && S_ISDIR(st.st_mode);
	}
	if (!create)
		return 0;
	snprintf(out, PATH_MAX, "%s/%s", dir, name);
	return mkdir(out, 0777) == 0 || errno == EEXIST;
}

/* Walks a backslash-separated key path from the folder start. */
static int walk(const char *start, const char *path, char *out, int create)
{
	char cur[PATH_MAX], next[PATH_MAX];
	char *copy = strdup(path), *save = NULL, *part;
	int ok = 1;

	snprintf(cur, sizeof cur, "%s", start);
	for (part = strtok_r(copy, "\\", &save); ok && part; part = strtok_r(NULL, "\\", &save)) {
		ok = child(cur, part, next, create);
		if (ok)
			memcpy(cur, next, sizeof cur);
	}
	free(copy);
	if (ok)
		memcpy(out, cur, PATH_MAX);
	return ok;
}

/* The folder of a predefined key, relative to the store. */
static const char *hive_path(uintptr_t h)
{
	if ((h >> 31 >> 1) != 0 && (h >> 31 >> 1) != 0xFFFFFFFFU)
		return NULL;
	switch ((uint32_t)h) {
	case 0x80000000: return "HKEY_LOCAL_MACHINE\\SOFTWARE\\Classes";
	case 0x80000001: return "HKEY_CURRENT_USER";
	case 0x80000002: return "HKEY_LOCAL_MACHINE";
	case 0x80000003: return "HKEY_USERS";
	case 0x80000005: return "HKEY_CURRENT_CONFIG";
	}
	return NULL;
}

/* ---- one value a line, as in a .reg file ---- */

static void free_vals(struct regval *v, size_t n)
{
	size_t i;

	for (i = 0; i < n; i++) {
		free(v[i].name);
		free(v[i].data);
	}
	free(v);
}

/* Next logical line (a trailing backslash joins the next line); NULL at the end. */
static char *next_line(const char **cur)
{
	const char *p = *cur;
	size_t cap = 256, n = 0;
	char *out;

	if (!*p)
		return NULL;
	out = malloc(cap);
	while (*p) {
		const char *eol = strchr(p, '\n');
		size_t len = eol ? (size_t)(eol - p) : strlen(p);
		int more;

		while (len && (p[len - 1] == '\r'))
			len--;
		more = len && p[len - 1] == '\\';
		if (n) /* a continued line: drop its indentation */
			while (len && (*p == ' ' || *p == '\t'))
				p++, len--;
		if (more)
			len--;
		if (n + len + 1 > cap) {
			cap = (n + len + 1) * 2;
			out = realloc(out, cap);
		}
		memcpy(out + n, p, len);
		n += len;
		p = eol ? eol + 1 : p + strlen(p);
		if (!more)
			break;
	}
	out[n] = 0;
	*cur = p;
	return out;
}

static char *parse_quoted(const char **cur)
{
	const char *p = *cur + 1;
	char *out = malloc(strlen(p) + 1), *o = out;

	while (*p && *p != '"') {
		if (*p == '\\' && (p[1] == '\\' || p[1] == '"'))
			p++;
		*o++ = *p++;
	}
	*o = 0;
	*cur = *p ? p + 1 : p;
	return out;
}

static int parse_hex_bytes(const char *p, struct regval *v)
{
	v->data = malloc(strlen(p) / 2 + 1);
	v->len = 0;
	while (*p) {
		char *end;
		unsigned long b;

		while (*p == ' ' || *p == '\t' || *p == ',')
			p++;
		if (!*p)
			break;
		b = strtoul(p, &end, 16);
		if (end == p || b > 0xFF)
			return 0;
		v->data[v->len++] = (unsigned char)b;
		p = end;
	}
	return 1;
}

/* "Name"=value or @=value; 0 for anything else (comments, deletions, key lines). */
static int parse_value(const char *line, struct regval *v)
{
	const char *p = line;

	memset(v, 0, sizeof *v);
	while (*p == ' ' || *p == '\t')
		p++;
	if (*p == '@') {
		v->name = strdup("");
		p++;
	} else if (*p == '"') {
		v->name = parse_quoted(&p);
	} else {
		return 0;
	}
	while (*p == ' ' || *p == '\t')
		p++;
	if (*p++ != '=')
		goto bad;
	while (*p == ' ' || *p == '\t')
		p++;
	if (*p == '"') {
		char *s = parse_quoted(&p);
		size_t units;
		WCHAR *ws = utf8_to_ws(s, &units);

		free(s);
		v->type = REG_SZ;
		v->data = (unsigned char *)ws;
		v->len = (units + 1) * sizeof(WCHAR);
		return 1;
	}
	if (strncasecmp(p, "dword:", 6) == 0) {
		uint32_t d = (uint32_t)strtoul(p + 6, NULL, 16);

		v->type = REG_DWORD;
		v->data = malloc(4);
		v->len = 4;
		memcpy(v->data, &d, 4);
		return 1;
	}
	if (strncasecmp(p, "hex:", 4) == 0) {
		v->type = REG_BINARY;
		if (parse_hex_bytes(p + 4, v))
			return 1;
		goto bad;
	}
	if (strncasecmp(p, "hex(", 4) == 0) {
		char *end;

		v->type = (DWORD)strtoul(p + 4, &end, 16);
		if (end[0] == ')' && end[1] == ':' && parse_hex_bytes(end + 2, v))
			return 1;
	}
bad:
	free(v->name);
	free(v->data);
	return 0;
}

static void write_quoted(FILE *f, const char *s)
{
	fputc('"', f);
	for (; *s; s++) {
		if (*s == '\\' || *s == '"')
			fputc('\\', f);
		fputc(*s, f);
	}
	fputc('"', f);
}

static void write_value(FILE *f, const struct regval *v)
{
	size_t i;

	if (*v->name)
		write_quoted(f, v->name);
	else
		fputc('@', f);
	fputc('=', f);
	if (v->type == REG_SZ && v->len >= 2 && v->len % 2 == 0) {
		const WCHAR *ws = (const WCHAR *)v->data;
		size_t units = v->len / 2, n = 0;

		while (n < units && ws[n] && ws[n] != '\n' && ws[n] != '\r')
			n++;
		if (n == units - 1) {
			char *s = wsn_to_utf8(ws, n);

			write_quoted(f, s);
			free(s);
			fputc('\n', f);
			return;
		}
	}
	if (v->type == REG_DWORD && v->len == 4) {
		uint32_t d;

		memcpy(&d, v->data, 4);
		fprintf(f, "dword:%08x\n", d);
		return;
	}
	if (v->type == REG_BINARY)
		fputs("hex:", f);
	else
		fprintf(f, "hex(%x):", v->type);
	for (i = 0; i < v->len; i++)
		fprintf(f, i ? ",%02x" : "%02x", v->data[i]);
	fputc('\n', f);
}

static char *read_file(const char *path)
{
	FILE *f = fopen(path, "rb");
	char *buf;
	long n;

	if (!f)
		return NULL;
	fseek(f, 0, SEEK_END);
	n = ftell(f);
	fseek(f, 0, SEEK_SET);
	buf = malloc(n + 2);
	n = (long)fread(buf, 1, n, f);
	fclose(f);
	buf[n] = buf[n + 1] = 0;
	if (n >= 2 && (unsigned char)buf[0] == 0xFF && (unsigned char)buf[1] == 0xFE) {
		char *u = wsn_to_utf8((const WCHAR *)(buf + 2), (n - 2) / 2);

		free(buf);
		return u;
	}
	if (n >= 3 && memcmp(buf, "\xEF\xBB\xBF", 3) == 0)
		memmove(buf, buf + 3, n - 2);
	return buf;
}

static struct regval *load_values(const char *dir, size_t *count)
{
	char path[PATH_MAX + 16];
	char *text, *line;
	const char *cur;
	struct regval *vals = NULL;
	size_t n = 0;

	snprintf(path, sizeof path, "%s/values.reg", dir);
	text = read_file(path);
	for (cur = text ? text : ""; (line = next_line(&cur)); free(line)) {
		struct regval v;

		if (parse_value(line, &v)) {
			vals = realloc(vals, (n + 1) * sizeof *vals);
			vals[n++] = v;
		}
	}
	free(text);
	*count = n;
	return vals;
}

static int save_values(const char *dir, const struct regval *vals, size_t n)
{
	char path[PATH_MAX + 16], tmp[PATH_MAX + 32];
	FILE *f;
	size_t i;

	snprintf(path, sizeof path, "%s/values.reg", dir);
	snprintf(tmp, sizeof tmp, "%s/values.reg.%d", dir, (int)getpid());
	f = fopen(tmp, "w");
	if (!f)
		return ERROR_ACCESS_DENIED;
	for (i = 0; i < n; i++)
		write_value(f, &vals[i]);
	if (fclose(f) != 0 || rename(tmp, path) != 0) {
		unlink(tmp);
		return ERROR_ACCESS_DENIED;
	}
	return ERROR_SUCCESS;
}

/* Sets (adds or replaces) one value of the key in dir; takes v's name and data. */
static int set_value(const char *dir, struct regval v)
{
	int fd = open(dir, O_RDONLY | O_DIRECTORY);
	struct regval *vals;
	size_t n, i;
	int r;

	if (fd < 0) {
		free(v.name);
		free(v.data);
		return ERROR_FILE_NOT_FOUND;
	}
	flock(fd, LOCK_EX);
	vals = load_values(dir, &n);
	for (i = 0; i < n && strcasecmp(vals[i].name, v.name) != 0; i++)
		;
	if (i == n)
		vals = realloc(vals, ++n * sizeof *vals);
	else {
		free(v.name); /* the stored name keeps its case, as on Windows */
		v.name = vals[i].name;
		free(vals[i].data);
	}
	vals[i] = v;
	r = save_values(dir, vals, n);
	free_vals(vals, n);
	flock(fd, LOCK_UN);
	close(fd);
	return r;
}

/* Loads a .reg file into the store (the installer's part on Windows). */
static void import_reg(const char *root, const char *file)
{
	char *text = read_file(file), *line;
	const char *cur;
	char key[PATH_MAX];
	int inkey = 0;

	for (cur = text ? text : ""; (line = next_line(&cur)); free(line)) {
		struct regval v;

		if (line[0] == '[') {
			char *end = strrchr(line, ']'), path[PATH_MAX];

			inkey = 0;
			if (!end || line[1] == '-')
				continue;
			*end = 0;
			if (strncasecmp(line + 1, "HKEY_CLASSES_ROOT", 17) == 0)
				snprintf(path, sizeof path, "HKEY_LOCAL_MACHINE\\SOFTWARE\\Classes%s", line + 18);
			else
				snprintf(path, sizeof path, "%s", line + 1);
			inkey = walk(root, path, key, 1);
		} else if (inkey) {
			char *at = strstr(line, "[INSTALLDIR]");

			if (at) { /* the install folder, as an installer writes it */
				char *filled = malloc(strlen(line) + strlen(lib_dir()) + 1);

				sprintf(filled, "%.*s%s%s", (int)(at - line), line, lib_dir(), at + 12);
				free(line);
				line = filled;
			}
			if (parse_value(line, &v))
				set_value(key, v);
		}
	}
	free(text);
}

/* Makes the store's folder and, while it holds no key yet, loads the shipped defaults. */
static void ensure_store(const char *root)
{
	char lock[PATH_MAX + 8], file[PATH_MAX + 16], part[PATH_MAX];
	DIR *d;
	struct dirent *e;
	int fd, empty = 1;
	size_t i;

	pthread_mutex_lock(&seed_lock);
	if (strcmp(seeded_root, root) == 0) {
		pthread_mutex_unlock(&seed_lock);
		return;
	}
	snprintf(part, sizeof part, "%s", root);
	for (i = 1; part[i]; i++) {
		if (part[i] == '/') {
			part[i] = 0;
			mkdir(part, 0777);
			part[i] = '/';
		}
	}
	mkdir(root, 0777);
	snprintf(lock, sizeof lock, "%s/.lock", root);
	fd = open(lock, O_RDWR | O_CREAT, 0666);
	if (fd >= 0)
		flock(fd, LOCK_EX);
	d = opendir(root);
	while (d && (e = readdir(d))) {
		if (e->d_name[0] != '.') {
			empty = 0;
			break;
		}
	}
	if (d)
		closedir(d);
	if (empty) {
		snprintf(file, sizeof file, "%s/LANTEBEX.reg", lib_dir());
		import_reg(root, file);
	}
	if (fd >= 0) {
		flock(fd, LOCK_UN);
		close(fd);
	}
	snprintf(seeded_root, sizeof seeded_root, "%s", root);
	pthread_mutex_unlock(&seed_lock);
}

int reg_machine_key(const char *path, char *dir, int create)
{
	char root[PATH_MAX], full[PATH_MAX];

	reg_store_root(root);
	ensure_store(root);
	snprintf(full, sizeof full, "HKEY_LOCAL_MACHINE\\%s", path);
	return walk(root, full, dir, create);
}

int reg_get_value(const char *dir, const char *name, DWORD *type, unsigned char **data, size_t *len)
{
	size_t n, i;
	struct regval *vals = load_values(dir, &n);
	int found = 0;

	for (i = 0; i < n && !found; i++) {
		if (strcasecmp(vals[i].name, name) == 0) {
			*type = vals[i].type;
			*data = vals[i].data;
			*len = vals[i].len;
			vals[i].data = NULL;
			found = 1;
		}
	}
	free_vals(vals, n);
	return found;
}

int reg_put_value(const char *dir, const char *name, DWORD type, const void *data, size_t len)
{
	struct regval v;

	v.name = strdup(name);
	v.type = type;
	v.len = len;
	v.data = malloc(len ? len : 1);
	memcpy(v.data, data, len);
	return set_value(dir, v) == ERROR_SUCCESS;
}

/* The folder of an open key, or NULL for a handle that is not one. */
static const char *key_dir(HANDLE h, char *buf, DWORD *sam)
{
	const char *hive = hive_path((uintptr_t)h);
	struct regkey *k = h;
	char root[PATH_MAX];

	if (hive) {
		reg_store_root(root);
		ensure_store(root);
		*sam = 0xF003F;
		return walk(root, hive, buf, 0) ? buf : NULL;
	}
	if (!k || k->magic != KEY_MAGIC)
		return NULL;
	*sam = k->sam;
	return k->dir;
}

EXPORT int32_t RegOpenKeyExW(HANDLE hKey, const WCHAR *lpSubKey, DWORD ulOptions, DWORD samDesired, HANDLE *phkResult)
{
	char buf[PATH_MAX], *sub;
	const char *dir;
	struct regkey *k;
	DWORD sam;
	int found;

	(void)ulOptions;
	if (!phkResult)
		return ERROR_INVALID_PARAMETER;
	*phkResult = NULL;
	dir = key_dir(hKey, buf, &sam);
	if (!dir)
		return hive_path((uintptr_t)hKey) ? ERROR_FILE_NOT_FOUND : ERROR_INVALID_HANDLE;
	k = malloc(sizeof *k);
	if (!k)
		return ERROR_NOT_ENOUGH_MEMORY;
	sub = ws_to_utf8(lpSubKey);
	found = walk(dir, sub, k->dir, 0);
	free(sub);
	if (!found) {
		free(k);
		return ERROR_FILE_NOT_FOUND;
	}
	k->magic = KEY_MAGIC;
	k->sam = samDesired;
	*phkResult = k;
	return ERROR_SUCCESS;
}

EXPORT int32_t RegCloseKey(HANDLE hKey)
{
	struct regkey *k = hKey;

	if (hive_path((uintptr_t)hKey))
		return ERROR_SUCCESS;
	if (!k || k->magic != KEY_MAGIC)
		return ERROR_INVALID_HANDLE;
	k->magic = 0;
	free(k);
	return ERROR_SUCCESS;
}

EXPORT int32_t RegQueryValueExW(HANDLE hKey, const WCHAR *lpValueName, DWORD *lpReserved, DWORD *lpType,
				unsigned char *lpData, DWORD *lpcbData)
{
	char buf[PATH_MAX], *name;
	const char *dir;
	struct regval *vals;
	size_t n, i;
	DWORD sam;
	int32_t r = ERROR_FILE_NOT_FOUND;

	(void)lpReserved;
	dir = key_dir(hKey, buf, &sam);
	if (!dir)
		return ERROR_INVALID_HANDLE;
	if (!(sam & KEY_QUERY_VALUE))
		return ERROR_ACCESS_DENIED;
	if (lpData && !lpcbData)
		return ERROR_INVALID_PARAMETER;
	name = ws_to_utf8(lpValueName);
	vals = load_values(dir, &n);
	for (i = 0; i < n; i++) {
		if (strcasecmp(vals[i].name, name) != 0)
			continue;
		if (lpType)
			*lpType = vals[i].type;
		r = ERROR_SUCCESS;
		if (lpData && *lpcbData < vals[i].len)
			r = ERROR_MORE_DATA;
		else if (lpData)
			memcpy(lpData, vals[i].data, vals[i].len);
		if (lpcbData)
			*lpcbData = (DWORD)vals[i].len;
		break;
	}
	free_vals(vals, n);
	free(name);
	return r;
}

EXPORT int32_t RegSetValueExW(HANDLE hKey, const WCHAR *lpValueName, DWORD Reserved, DWORD dwType,
			      const unsigned char *lpData, DWORD cbData)
{
	char buf[PATH_MAX];
	const char *dir;
	struct regval v;
	DWORD sam;

	(void)Reserved;
	dir = key_dir(hKey, buf, &sam);
	if (!dir)
		return ERROR_INVALID_HANDLE;
	if (!(sam & KEY_SET_VALUE))
		return ERROR_ACCESS_DENIED;
	if (cbData && !lpData)
		return ERROR_INVALID_PARAMETER;
	v.name = ws_to_utf8(lpValueName);
	v.type = dwType;
	v.len = cbData;
	v.data = malloc(cbData ? cbData : 1);
	if (cbData)
		memcpy(v.data, lpData, cbData);
	return set_value(dir, v);
}

/* ---- user tokens and processes in the user's session ----
 * The logged-on user of the console session is the Unix user running the programs; its SID is
 * S-1-22-1-<uid>, the usual SID of a Unix user. A process started "as the user" is started
 * here: a .exe through Mono, as Mono's Process.Start does. */

#define ERROR_INSUFFICIENT_BUFFER 122

struct process {
	struct obj o;
	pid_t pid;
};

EXPORT BOOL DuplicateTokenEx(HANDLE hExistingToken, DWORD dwDesiredAccess, void *lpTokenAttributes,
			     int ImpersonationLevel, int TokenType, HANDLE *phNewToken)
{
	struct token *t = obj_get(hExistingToken, OBJ_TOKEN), *dup;

	(void)dwDesiredAccess, (void)lpTokenAttributes, (void)ImpersonationLevel, (void)TokenType;
	if (!t || !phNewToken) {
		set_last_error(ERROR_INVALID_HANDLE);
		return FALSE;
	}
	dup = obj_new(OBJ_TOKEN, sizeof *dup);
	dup->uid = t->uid;
	*phNewToken = dup;
	return TRUE;
}

/* The token of a process: every process here runs as the same Unix user. */
EXPORT BOOL OpenProcessToken(HANDLE ProcessHandle, DWORD DesiredAccess, HANDLE *TokenHandle)
{
	struct token *t;

	(void)DesiredAccess;
	if (!ProcessHandle || !TokenHandle) {
		set_last_error(ERROR_INVALID_HANDLE);
		return FALSE;
	}
	t = obj_new(OBJ_TOKEN, sizeof *t);
	t->uid = getuid();
	*TokenHandle = t;
	return TRUE;
}

EXPORT BOOL GetTokenInformation(HANDLE TokenHandle, int TokenInformationClass, void *TokenInformation,
				DWORD TokenInformationLength, DWORD *ReturnLength)
{
	struct token *t = obj_get(TokenHandle, OBJ_TOKEN);
	struct { void *sid; DWORD attributes; } *user = TokenInformation;
	unsigned char *sid;
	DWORD need = (DWORD)(sizeof *user + 16), sub[2];

	if (!t) {
		set_last_error(ERROR_INVALID_HANDLE);
		return FALSE;
	}
	if (TokenInformationClass != 1) { /* TokenUser is the one class answered */
		set_last_error(ERROR_INVALID_PARAMETER);
		return FALSE;
	}
	if (ReturnLength)
		*ReturnLength = need;
	if (!user || TokenInformationLength < need) {
		set_last_error(ERROR_INSUFFICIENT_BUFFER);
		return FALSE;
	}
	sid = (unsigned char *)(user + 1);
	sub[0] = 1;
	sub[1] = (DWORD)t->uid;
	sid[0] = 1;                                     /* revision */
	sid[1] = 2;                                     /* sub-authority count */
	memcpy(sid + 2, "\0\0\0\0\0\x16", 6);           /* authority 22 */
	memcpy(sid + 8, sub, sizeof sub);
	user->sid = sid;
	user->attributes = 0;
	return TRUE;
}

EXPORT BOOL ConvertSidToStringSidA(const unsigned char *Sid, char **StringSid)
{
	uint64_t authority = 0;
	char *out, *p;
	int i;

	if (!Sid || !StringSid || Sid[0] != 1) {
		set_last_error(ERROR_INVALID_PARAMETER);
		return FALSE;
	}
	for (i = 2; i < 8; i++)
		authority = authority << 8 | Sid[i];
	p = out = malloc(32 + Sid[1] * 11);
	p += sprintf(p, "S-1-%llu", (unsigned long long)authority);
	for (i = 0; i < Sid[1]; i++) {
		DWORD sub;

		memcpy(&sub, Sid + 8 + 4 * i, 4);
		p += sprintf(p, "-%u", sub);
	}
	*StringSid = out; /* freed by LocalFree */
	return TRUE;
}

static void *reap(void *arg)
{
	waitpid((pid_t)(intptr_t)arg, NULL, 0);
	return NULL;
}

/* Splits a Windows command line: a quoted or plain first word, then the rest as arguments. */
static char **split_command_line(const char *cmd, int *argc)
{
	char **argv = calloc(strlen(cmd) / 2 + 3, sizeof *argv);
	const char *p = cmd;
	int n = 0;

	while (*p) {
		char *arg, *o;
		int quoted = 0;

		while (*p == ' ' || *p == '\t')
			p++;
		if (!*p)
			break;
		o = arg = malloc(strlen(p) + 1);
		while (*p && (quoted || (*p != ' ' && *p != '\t'))) {
			if (*p == '"')
				quoted = !quoted;
			else
				*o++ = *p;
			p++;
		}
		*o = 0;
		argv[n++] = arg;
	}
	*argc = n;
	return argv;
}

/* Finds the file of dir named name, ignoring case, as its path in found (PATH_MAX). */
static int find_file(const char *dir, const char *name, char *found)
{
	DIR *d = opendir(*dir ? dir : "/");
	struct dirent *e;
	int ok = 0;

	while (d && !ok && (e = readdir(d)))
		if (strcasecmp(e->d_name, name) == 0)
			ok = snprintf(found, PATH_MAX, "%s/%s", dir, e->d_name) > 0;
	if (d)
		closedir(d);
	return ok;
}

struct startupinfoa { DWORD cb; char *lpReserved, *lpDesktop, *lpTitle; /* the rest is not read */ };
struct process_information { HANDLE hProcess, hThread; DWORD dwProcessId, dwThreadId; };

EXPORT BOOL CreateProcessAsUserA(HANDLE hToken, const char *lpApplicationName, const char *lpCommandLine,
				 void *lpProcessAttributes, void *lpThreadAttributes, BOOL bInheritHandles,
				 DWORD dwCreationFlags, void *lpEnvironment, const char *lpCurrentDirectory,
				 struct startupinfoa *lpStartupInfo, struct process_information *lpProcessInformation)
{
	char **argv, **envp = NULL, *exe, **args, found[PATH_MAX];
	int argc, i, n = 0, ok;
	size_t len;
	pid_t pid;
	pthread_t reaper;
	struct process *proc, *thread;

	(void)lpProcessAttributes, (void)lpThreadAttributes, (void)bInheritHandles, (void)lpStartupInfo;
	if (!obj_get(hToken, OBJ_TOKEN) || !lpProcessInformation) {
		set_last_error(ERROR_INVALID_HANDLE);
		return FALSE;
	}
	argv = split_command_line(lpApplicationName ? lpApplicationName : lpCommandLine ? lpCommandLine : "", &argc);
	if (argc == 0) {
		free(argv);
		set_last_error(ERROR_FILE_NOT_FOUND);
		return FALSE;
	}
	if (lpApplicationName && lpCommandLine) { /* the command line then holds all arguments */
		char **all = split_command_line(lpCommandLine, &n);

		for (i = 1; i < n; i++)
			argv[argc++] = all[i];
		free(all[0]);
		free(all);
	}
	for (exe = argv[0]; *exe; exe++)
		if (*exe == '\\')
			*exe = '/';
	exe = argv[0];
	if (strchr(exe, '/')) { /* Windows file names are case-insensitive */
		char *slash = strrchr(exe, '/'), *dir = strndup(exe, slash - exe);

		ok = find_file(dir, slash + 1, found);
		free(dir);
	} else { /* a bare name is looked for in the programs' folder, then on PATH, as Windows does */
		char *path = strdup(getenv("PATH") ? getenv("PATH") : ""), *dir, *save = NULL;

		ok = find_file(lib_dir(), exe, found);
		for (dir = strtok_r(path, ":", &save); !ok && dir; dir = strtok_r(NULL, ":", &save))
			ok = snprintf(found, sizeof found, "%s/%s", dir, exe) > 0 && access(found, X_OK) == 0;
		free(path);
	}
	if (!ok) {
		for (i = 0; i < argc; i++)
			free(argv[i]);
		free(argv);
		set_last_error(ERROR_FILE_NOT_FOUND);
		return FALSE;
	}
	free(argv[0]);
	exe = argv[0] = strdup(found);
	len = strlen(exe);
	args = calloc(argc + 2, sizeof *args);
	n = 0;
	if (len > 4 && strcasecmp(exe + len - 4, ".exe") == 0)
		args[n++] = "mono";
	for (i = 0; i < argc; i++)
		args[n++] = argv[i];
	if (lpEnvironment) { /* the user's environment block: UTF-16 with CREATE_UNICODE_ENVIRONMENT */
		int count = 0;

		if (dwCreationFlags & 0x400) {
			const WCHAR *w = lpEnvironment;

			envp = calloc(1, sizeof *envp);
			while (*w) {
				size_t l = 0;

				while (w[l])
					l++;
				envp = realloc(envp, (count + 2) * sizeof *envp);
				envp[count++] = wsn_to_utf8(w, l);
				w += l + 1;
			}
			envp[count] = NULL;
		} else {
			const char *a = lpEnvironment;

			envp = calloc(1, sizeof *envp);
			for (; *a; a += strlen(a) + 1) {
				envp = realloc(envp, (count + 2) * sizeof *envp);
				envp[count++] = strdup(a);
			}
			envp[count] = NULL;
		}
	}
	pid = fork();
	if (pid == 0) {
		if (lpCurrentDirectory) {
			char *dir = strdup(lpCurrentDirectory), *c;

			for (c = dir; *c; c++)
				if (*c == '\\')
					*c = '/';
			if (chdir(dir) != 0)
				_exit(127);
		}
		if (envp)
			environ = envp;
		execvp(args[0], args);
		_exit(127);
	}
	for (i = 0; i < argc; i++)
		free(argv[i]);
	free(argv);
	free(args);
	if (envp) {
		for (i = 0; envp[i]; i++)
			free(envp[i]);
		free(envp);
	}
	if (pid < 0) {
		set_last_error(ERROR_NOT_ENOUGH_MEMORY);
		return FALSE;
	}
	if (pthread_create(&reaper, NULL, reap, (void *)(intptr_t)pid) == 0)
		pthread_detach(reaper);
	proc = obj_new(OBJ_PROCESS, sizeof *proc);
	thread = obj_new(OBJ_THREAD, sizeof *thread);
	proc->pid = thread->pid = pid;
	lpProcessInformation->hProcess = proc;
	lpProcessInformation->hThread = thread;
	lpProcessInformation->dwProcessId = (DWORD)pid;
	lpProcessInformation->dwThreadId = (DWORD)pid;
	return TRUE;
}
