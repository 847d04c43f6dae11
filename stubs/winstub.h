/*
 * winstub.h: shared by the native stand-ins for the Windows DLLs under stubs/ (Windows itself is
 * not had on Linux). Windows types as the P/Invoke declarations pass them under Mono: a wide
 * string is UTF-16 (16-bit units), a BOOL is a 32-bit int, a handle is pointer-sized. Only the
 * names listed as EXPORT are seen from outside each library.
 */
#ifndef WINSTUB_H
#define WINSTUB_H

#include <stddef.h>
#include <stdint.h>

#define EXPORT __attribute__((visibility("default")))

typedef int32_t BOOL;
typedef uint32_t DWORD;
typedef uint16_t WCHAR;
typedef void *HANDLE;

#define TRUE 1
#define FALSE 0

#define ERROR_SUCCESS 0
#define ERROR_INVALID_FUNCTION 1
#define ERROR_FILE_NOT_FOUND 2
#define ERROR_ACCESS_DENIED 5
#define ERROR_INVALID_HANDLE 6
#define ERROR_NOT_ENOUGH_MEMORY 8
#define ERROR_INVALID_PARAMETER 87
#define ERROR_MORE_DATA 234
#define ERROR_NO_MORE_ITEMS 259

#define ERROR_MOD_NOT_FOUND 126
#define ERROR_PROC_NOT_FOUND 127
#define ERROR_ENVVAR_NOT_FOUND 203
#define ERROR_PIPE_BUSY 231
#define ERROR_IO_PENDING 997
#define ERROR_NOT_FOUND 1168
#define ERROR_INVALID_WINDOW_HANDLE 1400
#define ERROR_NO_SUCH_DEVINST 0xE000020B

/* A kernel object (event, token, process, device information set, ...): the handle is a pointer
   to it. The same library is loaded once under each DLL name, so every copy knows the layout. */
#define OBJ_MAGIC 0x4F424A31U
enum obj_type { OBJ_EVENT = 1, OBJ_TOKEN, OBJ_PROCESS, OBJ_THREAD, OBJ_DEVINFO, OBJ_FILE, OBJ_WLAN };

struct obj {
	uint32_t magic;
	int type;
	void (*close)(struct obj *o);
};

/* A user token: the user is the Unix user running the programs. */
struct token {
	struct obj o;
	uint32_t uid;
};

/* A new zeroed object of size bytes (at least sizeof(struct obj)); NULL if out of memory. */
void *obj_new(int type, size_t size);
/* The object behind a handle if it is one of that type (0: any type), else NULL. */
void *obj_get(HANDLE h, int type);
/* Closes and frees; FALSE for a handle that is not an object. */
BOOL obj_close(HANDLE h);
/* Sets the Windows error code that Marshal.GetLastWin32Error reads (Mono keeps errno). */
void set_last_error(DWORD code);

/* The registry store (advapi32.c): the folder of a key path below HKEY_LOCAL_MACHINE, made if
   create is set; reading and writing one value of a key folder. */
int reg_machine_key(const char *path, char *dir, int create);
int reg_get_value(const char *dir, const char *name, DWORD *type, unsigned char **data, size_t *len);
int reg_put_value(const char *dir, const char *name, DWORD type, const void *data, size_t len);
/* The store's folder. */
void reg_store_root(char *out);
/* A device's state kept across processes, as a line of text in a hidden file of the store's
   folder: read gives 0 when it was never written. */
int state_read(const char *name, char *buf, size_t size);
void state_write(const char *name, const char *text);

/* UTF-16 (null-terminated; NULL gives "") to a new UTF-8 string; free() it. */
char *ws_to_utf8(const WCHAR *ws);
/* n units of UTF-16 (stops at a null unit) to a new UTF-8 string; free() it. */
char *wsn_to_utf8(const WCHAR *ws, size_t n);
/* UTF-8 to a new null-terminated UTF-16 string; *units gets its length without the null. */
WCHAR *utf8_to_ws(const char *s, size_t *units);
/* The folder this library was loaded from (where the programs lie), without a trailing '/'. */
const char *lib_dir(void);

#endif
