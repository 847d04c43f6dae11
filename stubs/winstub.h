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

/* UTF-16 (null-terminated; NULL gives "") to a new UTF-8 string; free() it. */
char *ws_to_utf8(const WCHAR *ws);
/* n units of UTF-16 (stops at a null unit) to a new UTF-8 string; free() it. */
char *wsn_to_utf8(const WCHAR *ws, size_t n);
/* UTF-8 to a new null-terminated UTF-16 string; *units gets its length without the null. */
WCHAR *utf8_to_ws(const char *s, size_t *units);
/* The folder this library was loaded from (where the programs lie), without a trailing '/'. */
const char *lib_dir(void);

#endif
