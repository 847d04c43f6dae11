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

static void store_root(char *out)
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

/* The folder of an open key, or NULL for a handle that is not one. */
static const char *key_dir(HANDLE h, char *buf, DWORD *sam)
{
	const char *hive = hive_path((uintptr_t)h);
	struct regkey *k = h;
	char root[PATH_MAX];

	if (hive) {
		store_root(root);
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
