/*
 * winstub.c: helpers shared by the native stand-ins for the Windows DLLs (see winstub.h):
 * kernel objects behind handles, the last error, UTF-16 <-> UTF-8 and the folder the library
 * lies in. Nothing here is exported.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <errno.h>
#include <limits.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/stat.h>
#include <unistd.h>

#include "winstub.h"

char *wsn_to_utf8(const WCHAR *ws, size_t n)
{
	char *out = malloc(n * 3 + 1), *p = out;
	size_t i;

	if (!out)
		return NULL;
	for (i = 0; ws && i < n && ws[i]; i++) {
		uint32_t c = ws[i];

		if (c >= 0xD800 && c < 0xDC00 && i + 1 < n && ws[i + 1] >= 0xDC00 && ws[i + 1] < 0xE000)
			c = 0x10000 + ((c - 0xD800) << 10) + (ws[++i] - 0xDC00);
		if (c < 0x80) {
			*p++ = (char)c;
		} else if (c < 0x800) {
			*p++ = (char)(0xC0 | c >> 6);
			*p++ = (char)(0x80 | (c & 0x3F));
		} else if (c < 0x10000) {
			*p++ = (char)(0xE0 | c >> 12);
			*p++ = (char)(0x80 | (c >> 6 & 0x3F));
			*p++ = (char)(0x80 | (c & 0x3F));
		} else {
			*p++ = (char)(0xF0 | c >> 18);
			*p++ = (char)(0x80 | (c >> 12 & 0x3F));
			*p++ = (char)(0x80 | (c >> 6 & 0x3F));
			*p++ = (char)(0x80 | (c & 0x3F));
		}
	}
	*p = 0;
	return out;
}

char *ws_to_utf8(const WCHAR *ws)
{
	size_t n = 0;

	while (ws && ws[n])
		n++;
	return wsn_to_utf8(ws, n);
}

WCHAR *utf8_to_ws(const char *s, size_t *units)
{
	const unsigned char *p = (const unsigned char *)s;
	WCHAR *out = malloc((strlen(s) + 1) * sizeof(WCHAR));
	size_t n = 0;

	if (!out)
		return NULL;
	while (*p) {
		uint32_t c = *p++;
		int more = c >= 0xF0 ? 3 : c >= 0xE0 ? 2 : c >= 0xC0 ? 1 : 0;

		if (more)
			c &= 0x3F >> more;
		while (more-- && (*p & 0xC0) == 0x80)
			c = c << 6 | (*p++ & 0x3F);
		if (c >= 0x10000) {
			c -= 0x10000;
			out[n++] = (WCHAR)(0xD800 + (c >> 10));
			out[n++] = (WCHAR)(0xDC00 + (c & 0x3FF));
		} else {
			out[n++] = (WCHAR)c;
		}
	}
	out[n] = 0;
	if (units)
		*units = n;
	return out;
}

const char *lib_dir(void)
{
	static char dir[PATH_MAX];
	Dl_info info;
	char *slash;

	if (dir[0])
		return dir;
	if (!dladdr((void *)lib_dir, &info) || !info.dli_fname || !realpath(info.dli_fname, dir))
		strcpy(dir, "./x");
	slash = strrchr(dir, '/');
	*slash = 0;
	return dir;
}

void *obj_new(int type, size_t size)
{
	struct obj *o = calloc(1, size);

	if (o) {
		o->magic = OBJ_MAGIC;
		o->type = type;
	}
	return o;
}

void *obj_get(HANDLE h, int type)
{
	struct obj *o = h;

	if ((uintptr_t)o < 0x10000 || (uintptr_t)o == (uintptr_t)-1 || ((uintptr_t)o & 7) || o->magic != OBJ_MAGIC)
		return NULL;
	return (!type || o->type == type) ? o : NULL;
}

BOOL obj_close(HANDLE h)
{
	struct obj *o = obj_get(h, 0);

	if (!o) {
		set_last_error(ERROR_INVALID_HANDLE);
		return FALSE;
	}
	if (o->close)
		o->close(o);
	o->magic = 0;
	free(o);
	return TRUE;
}

void set_last_error(DWORD code)
{
	errno = (int)code;
}

int state_read(const char *name, char *buf, size_t size)
{
	char root[PATH_MAX], path[PATH_MAX + 64];
	FILE *f;
	int ok;

	reg_store_root(root);
	snprintf(path, sizeof path, "%s/.%s", root, name);
	f = fopen(path, "r");
	if (!f)
		return 0;
	ok = fgets(buf, (int)size, f) != NULL;
	fclose(f);
	return ok;
}

void state_write(const char *name, const char *text)
{
	char root[PATH_MAX], path[PATH_MAX + 64], tmp[PATH_MAX + 80];
	FILE *f;

	reg_store_root(root);
	mkdir(root, 0777);
	snprintf(path, sizeof path, "%s/.%s", root, name);
	snprintf(tmp, sizeof tmp, "%s.%d", path, (int)getpid());
	f = fopen(tmp, "w");
	if (!f)
		return;
	fputs(text, f);
	if (fclose(f) == 0)
		rename(tmp, path);
}
