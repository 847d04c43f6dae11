/*
 * kernel32.c: stand-in for Windows' kernel32.dll (built into the one stand-in library and copied
 * as libkernel32.so). It answers the kernel32 functions the built code imports as a Windows 10
 * machine on AC power would, with fixed machine facts only: the version a program without a
 * compatibility manifest sees, UEFI firmware, no battery, console session 1, a 64-bit process.
 * Events, files, named pipes and libraries do the real work. Mono's own configuration sends
 * every kernel32.dll import to the runtime itself, so the assemblies that import kernel32 carry
 * a <dllmap> to this library (the .dll.config files under stubs/).
 */
#define _GNU_SOURCE
#include <ctype.h>
#include <dlfcn.h>
#include <errno.h>
#include <fcntl.h>
#include <limits.h>
#include <pthread.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>
#include <sys/socket.h>
#include <sys/stat.h>
#include <sys/un.h>
#include <time.h>
#include <unistd.h>

#include "winstub.h"

#define INVALID_HANDLE_VALUE ((HANDLE)(intptr_t)-1)
#define WAIT_TIMEOUT 258
#define WAIT_FAILED 0xFFFFFFFFU
#define INFINITE 0xFFFFFFFFU

/* OSVERSIONINFOEXA: Mono marshals CharSet.Auto strings as ANSI, so the "A" layout is the one
   passed (szCSDVersion is 128 bytes). */
struct osversioninfoexa {
	DWORD dwOSVersionInfoSize;
	DWORD dwMajorVersion;
	DWORD dwMinorVersion;
	DWORD dwBuildNumber;
	DWORD dwPlatformId;
	char szCSDVersion[128];
	uint16_t wServicePackMajor;
	uint16_t wServicePackMinor;
	uint16_t wSuiteMask;
	uint8_t wProductType;
	uint8_t wReserved;
};

/* Windows 10 answers 6.2.9200 to a program without a compatibility manifest, as these are. */
EXPORT BOOL GetVersionExA(struct osversioninfoexa *info)
{
	DWORD size;

	if (!info || (info->dwOSVersionInfoSize != sizeof *info &&
		      info->dwOSVersionInfoSize != offsetof(struct osversioninfoexa, wServicePackMajor))) {
		set_last_error(ERROR_INVALID_PARAMETER);
		return FALSE;
	}
	size = info->dwOSVersionInfoSize;
	memset(info, 0, size);
	info->dwOSVersionInfoSize = size;
	info->dwMajorVersion = 6;
	info->dwMinorVersion = 2;
	info->dwBuildNumber = 9200;
	info->dwPlatformId = 2;          /* VER_PLATFORM_WIN32_NT */
	if (size == sizeof *info) {
		info->wSuiteMask = 0x0100;   /* VER_SUITE_SINGLEUSERTS */
		info->wProductType = 1;      /* VER_NT_WORKSTATION */
	}
	return TRUE;
}

/* ---- libraries: "NAME.dll" is the stand-in libNAME.so beside the programs ---- */

EXPORT HANDLE LoadLibraryA(const char *lpFileName)
{
	char name[256], path[PATH_MAX + 300];
	const char *base;
	size_t i, n;
	HANDLE h;

	if (!lpFileName) {
		set_last_error(ERROR_INVALID_PARAMETER);
		return NULL;
	}
	base = strrchr(lpFileName, '\\');
	base = base ? base + 1 : lpFileName;
	n = strlen(base);
	if (n > 4 && strcasecmp(base + n - 4, ".dll") == 0)
		n -= 4;
	if (n >= sizeof name)
		n = sizeof name - 1;
	for (i = 0; i < n; i++)
		name[i] = (char)tolower((unsigned char)base[i]);
	name[n] = 0;
	snprintf(path, sizeof path, "%s/lib%s.so", lib_dir(), name);
	h = dlopen(path, RTLD_NOW);
	if (!h)
		set_last_error(ERROR_MOD_NOT_FOUND);
	return h;
}

EXPORT void *GetProcAddress(HANDLE hModule, const char *lpProcName)
{
	void *f = hModule && lpProcName ? dlsym(hModule, lpProcName) : NULL;

	if (!f)
		set_last_error(ERROR_PROC_NOT_FOUND);
	return f;
}

EXPORT BOOL FreeLibrary(HANDLE hModule)
{
	if (!hModule || dlclose(hModule) != 0) {
		set_last_error(ERROR_INVALID_HANDLE);
		return FALSE;
	}
	return TRUE;
}

/* Reached through GetProcAddress. The firmware is UEFI: a variable that is not there is
   ERROR_ENVVAR_NOT_FOUND (a legacy BIOS would answer ERROR_INVALID_FUNCTION). */
EXPORT DWORD GetFirmwareEnvironmentVariableW(const void *lpName, const void *lpGuid, void *pBuffer, DWORD nSize)
{
	(void)lpName, (void)lpGuid, (void)pBuffer, (void)nSize;
	set_last_error(ERROR_ENVVAR_NOT_FOUND);
	return 0;
}

/* ---- handles and events ---- */

struct event {
	struct obj o;
	int manual;
	int signaled;
};

static pthread_mutex_t event_lock = PTHREAD_MUTEX_INITIALIZER;
static pthread_cond_t event_changed = PTHREAD_COND_INITIALIZER;

EXPORT BOOL CloseHandle(HANDLE hObject)
{
	return obj_close(hObject);
}

EXPORT HANDLE CreateEventA(void *lpEventAttributes, BOOL bManualReset, BOOL bInitialState, const char *lpName)
{
	struct event *e = obj_new(OBJ_EVENT, sizeof *e);

	(void)lpEventAttributes, (void)lpName;
	if (!e) {
		set_last_error(ERROR_NOT_ENOUGH_MEMORY);
		return NULL;
	}
	e->manual = bManualReset;
	e->signaled = bInitialState;
	return e;
}

static BOOL set_event_state(HANDLE h, int signaled)
{
	struct event *e = obj_get(h, OBJ_EVENT);

	if (!e) {
		set_last_error(ERROR_INVALID_HANDLE);
		return FALSE;
	}
	pthread_mutex_lock(&event_lock);
	e->signaled = signaled;
	pthread_cond_broadcast(&event_changed);
	pthread_mutex_unlock(&event_lock);
	return TRUE;
}

EXPORT BOOL SetEvent(HANDLE hEvent)
{
	return set_event_state(hEvent, 1);
}

EXPORT BOOL ResetEvent(HANDLE hEvent)
{
	return set_event_state(hEvent, 0);
}

EXPORT DWORD WaitForMultipleObjects(DWORD nCount, HANDLE *lpHandles, BOOL bWaitAll, DWORD dwMilliseconds)
{
	struct timespec until;
	DWORD i, result = WAIT_TIMEOUT;

	if (!lpHandles || nCount == 0 || nCount > 64) {
		set_last_error(ERROR_INVALID_PARAMETER);
		return WAIT_FAILED;
	}
	for (i = 0; i < nCount; i++) {
		if (!obj_get(lpHandles[i], OBJ_EVENT)) {
			set_last_error(ERROR_INVALID_HANDLE);
			return WAIT_FAILED;
		}
	}
	clock_gettime(CLOCK_REALTIME, &until);
	until.tv_sec += dwMilliseconds / 1000;
	until.tv_nsec += (long)(dwMilliseconds % 1000) * 1000000;
	if (until.tv_nsec >= 1000000000) {
		until.tv_sec++;
		until.tv_nsec -= 1000000000;
	}
	pthread_mutex_lock(&event_lock);
	for (;;) {
		DWORD ready = 0, first = nCount;

		for (i = 0; i < nCount; i++) {
			if (((struct event *)lpHandles[i])->signaled) {
				ready++;
				if (first == nCount)
					first = i;
			}
		}
		if (bWaitAll ? ready == nCount : ready > 0) {
			for (i = bWaitAll ? 0 : first; i < (bWaitAll ? nCount : first + 1); i++)
				if (!((struct event *)lpHandles[i])->manual)
					((struct event *)lpHandles[i])->signaled = 0;
			result = bWaitAll ? 0 : first;
			break;
		}
		if (dwMilliseconds == INFINITE)
			pthread_cond_wait(&event_changed, &event_lock);
		else if (pthread_cond_timedwait(&event_changed, &event_lock, &until) != 0)
			break;
	}
	pthread_mutex_unlock(&event_lock);
	return result;
}

EXPORT void *LocalFree(void *hMem)
{
	free(hMem);
	return NULL;
}

/* ---- power, session, process ---- */

struct system_power_status {
	uint8_t ACLineStatus, BatteryFlag, BatteryLifePercent, SystemStatusFlag;
	int32_t BatteryLifeTime, BatteryFullLifeTime;
};

/* On AC power, with no system battery. */
EXPORT BOOL GetSystemPowerStatus(struct system_power_status *s)
{
	if (!s) {
		set_last_error(ERROR_INVALID_PARAMETER);
		return FALSE;
	}
	s->ACLineStatus = 1;
	s->BatteryFlag = 128;
	s->BatteryLifePercent = 255;
	s->SystemStatusFlag = 0;
	s->BatteryLifeTime = -1;
	s->BatteryFullLifeTime = -1;
	return TRUE;
}

/* Returns the thread's previous state; ES_CONTINUOUS (0x80000000) keeps the new one. */
EXPORT DWORD SetThreadExecutionState(DWORD esFlags)
{
	static __thread DWORD state = 0x80000000U;
	DWORD previous = state;

	if (esFlags & 0x80000000U)
		state = esFlags;
	return previous;
}

/* A user is logged on at the console, in session 1. */
EXPORT DWORD WTSGetActiveConsoleSessionId(void)
{
	return 1;
}

/* A 64-bit process on 64-bit Windows. */
EXPORT BOOL IsWow64Process(HANDLE hProcess, BOOL *Wow64Process)
{
	(void)hProcess;
	if (!Wow64Process) {
		set_last_error(ERROR_INVALID_PARAMETER);
		return FALSE;
	}
	*Wow64Process = FALSE;
	return TRUE;
}

/* ---- files and named pipes ----
 * A file name is a file of this machine. "\\.\pipe\NAME" is a named pipe: a Unix socket that
 * keeps message boundaries (SOCK_SEQPACKET) in /tmp/.winstub-pipes, reachable from every
 * process; the instances a server creates under one name share its listening socket. Any other
 * "\\.\" device is not on this machine. Overlapped calls finish on a thread of their own, which
 * sets the event of the OVERLAPPED; GetOverlappedResult gives the handle's last result. */


#define PIPE_DIR "/tmp/.winstub-pipes"
#define ERROR_BROKEN_PIPE 109
#define ERROR_SEM_TIMEOUT 121
#define ERROR_NO_DATA 232
#define ERROR_PIPE_CONNECTED 535
#define ERROR_IO_INCOMPLETE 996

struct overlapped {
	uintptr_t Internal, InternalHigh;
	DWORD Offset, OffsetHigh;
	HANDLE hEvent;
};

struct listener {
	char path[108];
	int fd, users;
	struct listener *next;
};

/* A file or a pipe end; shared with the thread of a pending call. */
struct stream {
	int refs;
	int is_pipe;
	int fd;                       /* the file, or the connected pipe */
	struct listener *listener;    /* a server instance's listening socket */
	int pending;                  /* an overlapped call has not finished */
	DWORD bytes, error;           /* the last call's result */
	pthread_cond_t done;
};

struct file {
	struct obj o;
	struct stream *s;
};

static pthread_mutex_t stream_lock = PTHREAD_MUTEX_INITIALIZER;
static struct listener *listeners;

static void stream_release(struct stream *s)
{
	pthread_mutex_lock(&stream_lock);
	if (--s->refs == 0) {
		if (s->fd >= 0)
			close(s->fd);
		if (s->listener && --s->listener->users == 0) {
			struct listener **l;

			for (l = &listeners; *l != s->listener; l = &(*l)->next)
				;
			*l = s->listener->next;
			close(s->listener->fd);
			unlink(s->listener->path);
			free(s->listener);
		}
		pthread_cond_destroy(&s->done);
		free(s);
	}
	pthread_mutex_unlock(&stream_lock);
}

static void file_close(struct obj *o)
{
	struct stream *s = ((struct file *)o)->s;

	pthread_mutex_lock(&stream_lock);
	if (s->fd >= 0)
		shutdown(s->fd, SHUT_RDWR); /* ends a pending read */
	pthread_mutex_unlock(&stream_lock);
	stream_release(s);
}

static struct file *new_file(int fd, struct listener *listener, int is_pipe)
{
	struct file *f = obj_new(OBJ_FILE, sizeof *f);

	f->s = calloc(1, sizeof *f->s);
	f->s->refs = 1;
	f->s->is_pipe = is_pipe;
	f->s->fd = fd;
	f->s->listener = listener;
	pthread_cond_init(&f->s->done, NULL);
	f->o.close = file_close;
	return f;
}

/* "\\.\pipe\NAME" to its socket's address; 0 for another name. */
static int pipe_address(const char *name, struct sockaddr_un *addr)
{
	char *p;

	if (!name || strncasecmp(name, "\\\\.\\pipe\\", 9) != 0)
		return 0;
	memset(addr, 0, sizeof *addr);
	addr->sun_family = AF_UNIX;
	snprintf(addr->sun_path, sizeof addr->sun_path, PIPE_DIR "/%s", name + 9);
	for (p = addr->sun_path + sizeof PIPE_DIR; *p; p++)
		*p = *p == '\\' || *p == '/' ? '_' : (char)tolower((unsigned char)*p);
	return 1;
}

static int pipe_connect(const struct sockaddr_un *addr, DWORD *error)
{
	int fd = socket(AF_UNIX, SOCK_SEQPACKET | SOCK_CLOEXEC, 0);

	if (fd >= 0 && connect(fd, (const struct sockaddr *)addr, sizeof *addr) == 0)
		return fd;
	*error = errno == EAGAIN ? ERROR_PIPE_BUSY : ERROR_FILE_NOT_FOUND;
	if (fd >= 0)
		close(fd);
	return -1;
}

EXPORT HANDLE CreateFileA(const char *lpFileName, DWORD dwDesiredAccess, DWORD dwShareMode, void *lpSecurityAttributes,
			  DWORD dwCreationDisposition, DWORD dwFlagsAndAttributes, HANDLE hTemplateFile)
{
	static const int create[] = { 0, O_CREAT | O_EXCL, O_CREAT | O_TRUNC, 0, O_CREAT, O_TRUNC };
	struct sockaddr_un addr;
	DWORD error = ERROR_FILE_NOT_FOUND;
	int fd, flags;
	char *path, *c;

	(void)dwShareMode, (void)lpSecurityAttributes, (void)dwFlagsAndAttributes, (void)hTemplateFile;
	if (pipe_address(lpFileName, &addr)) {
		fd = pipe_connect(&addr, &error);
		if (fd < 0) {
			set_last_error(error);
			return INVALID_HANDLE_VALUE;
		}
		return new_file(fd, NULL, 1);
	}
	if (!lpFileName || strncmp(lpFileName, "\\\\.\\", 4) == 0 || dwCreationDisposition < 1 || dwCreationDisposition > 5) {
		set_last_error(lpFileName ? ERROR_FILE_NOT_FOUND : ERROR_INVALID_PARAMETER);
		return INVALID_HANDLE_VALUE; /* no such device on this machine */
	}
	flags = (dwDesiredAccess & 0x40000000U) ? ((dwDesiredAccess & 0x80000000U) ? O_RDWR : O_WRONLY) : O_RDONLY;
	path = strdup(lpFileName);
	for (c = path; *c; c++)
		if (*c == '\\')
			*c = '/';
	fd = open(path, flags | create[dwCreationDisposition] | O_CLOEXEC, 0666);
	free(path);
	if (fd < 0) {
		set_last_error(errno == EEXIST ? 80 : errno == EACCES ? ERROR_ACCESS_DENIED : ERROR_FILE_NOT_FOUND);
		return INVALID_HANDLE_VALUE;
	}
	return new_file(fd, NULL, 0);
}

EXPORT HANDLE CreateNamedPipeA(const char *lpName, DWORD dwOpenMode, DWORD dwPipeMode, DWORD nMaxInstances,
			       DWORD nOutBufferSize, DWORD nInBufferSize, DWORD nDefaultTimeOut, void *lpSecurityAttributes)
{
	struct sockaddr_un addr;
	struct listener *l;

	(void)dwOpenMode, (void)dwPipeMode, (void)nMaxInstances, (void)nOutBufferSize, (void)nInBufferSize;
	(void)nDefaultTimeOut, (void)lpSecurityAttributes;
	if (!pipe_address(lpName, &addr)) {
		set_last_error(ERROR_INVALID_PARAMETER);
		return INVALID_HANDLE_VALUE;
	}
	pthread_mutex_lock(&stream_lock);
	for (l = listeners; l && strcmp(l->path, addr.sun_path) != 0; l = l->next)
		;
	if (!l) {
		DWORD error;
		int probe;

		mkdir(PIPE_DIR, 01777);
		probe = pipe_connect(&addr, &error);
		if (probe >= 0) { /* another process serves this name */
			close(probe);
			pthread_mutex_unlock(&stream_lock);
			set_last_error(ERROR_ACCESS_DENIED);
			return INVALID_HANDLE_VALUE;
		}
		unlink(addr.sun_path);
		l = calloc(1, sizeof *l);
		strcpy(l->path, addr.sun_path);
		l->fd = socket(AF_UNIX, SOCK_SEQPACKET | SOCK_CLOEXEC, 0);
		if (l->fd < 0 || bind(l->fd, (struct sockaddr *)&addr, sizeof addr) != 0 || listen(l->fd, 16) != 0) {
			if (l->fd >= 0)
				close(l->fd);
			free(l);
			pthread_mutex_unlock(&stream_lock);
			set_last_error(ERROR_ACCESS_DENIED);
			return INVALID_HANDLE_VALUE;
		}
		l->next = listeners;
		listeners = l;
	}
	l->users++;
	pthread_mutex_unlock(&stream_lock);
	return new_file(-1, l, 1);
}

/* An overlapped call: run on a thread, then record the result and set the event. */
struct async_call {
	struct stream *s;
	HANDLE event;
	int op;                       /* 0 accept, 1 read */
	void *buffer;
	DWORD size;
};

static void *run_async(void *arg)
{
	struct async_call *a = arg;
	struct stream *s = a->s;
	DWORD bytes = 0, error = ERROR_SUCCESS;

	if (a->op == 0) {
		int fd = accept4(s->listener->fd, NULL, NULL, SOCK_CLOEXEC);

		if (fd < 0)
			error = ERROR_BROKEN_PIPE;
		pthread_mutex_lock(&stream_lock);
		s->fd = fd;
		pthread_mutex_unlock(&stream_lock);
	} else {
		ssize_t n = recv(s->fd, a->buffer, a->size, 0);

		if (n <= 0)
			error = ERROR_BROKEN_PIPE;
		else
			bytes = (DWORD)n;
	}
	pthread_mutex_lock(&stream_lock);
	s->bytes = bytes;
	s->error = error;
	s->pending = 0;
	pthread_cond_broadcast(&s->done);
	pthread_mutex_unlock(&stream_lock);
	if (a->event)
		SetEvent(a->event);
	stream_release(s);
	free(a);
	return NULL;
}

static BOOL start_async(struct stream *s, struct overlapped *ov, int op, void *buffer, DWORD size)
{
	struct async_call *a = calloc(1, sizeof *a);
	pthread_t t;

	a->s = s;
	a->event = ov->hEvent;
	a->op = op;
	a->buffer = buffer;
	a->size = size;
	if (a->event)
		ResetEvent(a->event);
	pthread_mutex_lock(&stream_lock);
	s->refs++;
	s->pending = 1;
	pthread_mutex_unlock(&stream_lock);
	if (pthread_create(&t, NULL, run_async, a) != 0) {
		s->pending = 0;
		stream_release(s);
		free(a);
		set_last_error(ERROR_NOT_ENOUGH_MEMORY);
		return FALSE;
	}
	pthread_detach(t);
	set_last_error(ERROR_IO_PENDING);
	return FALSE;
}

/* A call that finished at once: its result, and the event set as Windows sets it. */
static BOOL finished(struct stream *s, struct overlapped *ov, DWORD bytes, DWORD error, DWORD *out)
{
	s->bytes = bytes;
	s->error = error;
	if (out)
		*out = bytes;
	if (ov && ov->hEvent)
		SetEvent(ov->hEvent);
	if (error) {
		set_last_error(error);
		return FALSE;
	}
	return TRUE;
}

EXPORT BOOL ConnectNamedPipe(HANDLE hNamedPipe, struct overlapped *lpOverlapped)
{
	struct file *f = obj_get(hNamedPipe, OBJ_FILE);
	int fd;

	if (!f || !f->s->listener) {
		set_last_error(ERROR_INVALID_HANDLE);
		return FALSE;
	}
	if (f->s->fd >= 0) {
		set_last_error(ERROR_PIPE_CONNECTED);
		return FALSE;
	}
	if (lpOverlapped)
		return start_async(f->s, lpOverlapped, 0, NULL, 0);
	fd = accept4(f->s->listener->fd, NULL, NULL, SOCK_CLOEXEC);
	f->s->fd = fd;
	return finished(f->s, NULL, 0, fd < 0 ? ERROR_BROKEN_PIPE : ERROR_SUCCESS, NULL);
}

EXPORT BOOL DisconnectNamedPipe(HANDLE hNamedPipe)
{
	struct file *f = obj_get(hNamedPipe, OBJ_FILE);

	if (!f || !f->s->listener) {
		set_last_error(ERROR_INVALID_HANDLE);
		return FALSE;
	}
	pthread_mutex_lock(&stream_lock);
	if (f->s->fd >= 0)
		close(f->s->fd);
	f->s->fd = -1;
	pthread_mutex_unlock(&stream_lock);
	return TRUE;
}

EXPORT BOOL ReadFile(HANDLE hFile, void *lpBuffer, int nNumberOfBytesToRead, int *lpNumberOfBytesRead,
		     struct overlapped *lpOverlapped)
{
	struct file *f = obj_get(hFile, OBJ_FILE);
	ssize_t n;

	if (!f || f->s->fd < 0 || nNumberOfBytesToRead < 0) {
		set_last_error(f ? ERROR_BROKEN_PIPE : ERROR_INVALID_HANDLE);
		return FALSE;
	}
	if (lpOverlapped && f->s->is_pipe)
		return start_async(f->s, lpOverlapped, 1, lpBuffer, (DWORD)nNumberOfBytesToRead);
	n = read(f->s->fd, lpBuffer, (size_t)nNumberOfBytesToRead);
	return finished(f->s, lpOverlapped, n > 0 ? (DWORD)n : 0, n < 0 ? ERROR_BROKEN_PIPE : ERROR_SUCCESS,
			(DWORD *)lpNumberOfBytesRead);
}

/* The last argument is an OVERLAPPED or NULL (both overloads). */
EXPORT BOOL WriteFile(HANDLE hFile, const void *lpBuffer, int nNumberOfBytesToWrite, int *lpNumberOfBytesWritten,
		      struct overlapped *lpOverlapped)
{
	struct file *f = obj_get(hFile, OBJ_FILE);
	ssize_t n;

	if (!f || nNumberOfBytesToWrite < 0) {
		set_last_error(ERROR_INVALID_HANDLE);
		return FALSE;
	}
	if (f->s->fd < 0) {
		set_last_error(ERROR_NO_DATA);
		return FALSE;
	}
	n = f->s->is_pipe ? send(f->s->fd, lpBuffer, (size_t)nNumberOfBytesToWrite, MSG_NOSIGNAL)
			  : write(f->s->fd, lpBuffer, (size_t)nNumberOfBytesToWrite);
	return finished(f->s, lpOverlapped, n > 0 ? (DWORD)n : 0, n < 0 ? ERROR_NO_DATA : ERROR_SUCCESS,
			(DWORD *)lpNumberOfBytesWritten);
}

EXPORT BOOL GetOverlappedResult(HANDLE hFile, struct overlapped *lpOverlapped, int *lpNumberOfBytesTransferred, BOOL bWait)
{
	struct file *f = obj_get(hFile, OBJ_FILE);
	DWORD bytes, error;

	(void)lpOverlapped;
	if (!f) {
		set_last_error(ERROR_INVALID_HANDLE);
		return FALSE;
	}
	pthread_mutex_lock(&stream_lock);
	while (f->s->pending && bWait)
		pthread_cond_wait(&f->s->done, &stream_lock);
	bytes = f->s->bytes;
	error = f->s->pending ? ERROR_IO_INCOMPLETE : f->s->error;
	pthread_mutex_unlock(&stream_lock);
	if (lpNumberOfBytesTransferred)
		*lpNumberOfBytesTransferred = (int)bytes;
	if (error) {
		set_last_error(error);
		return FALSE;
	}
	return TRUE;
}

/* TRUE when a server has the pipe; no pipe of that name is ERROR_FILE_NOT_FOUND. */
EXPORT BOOL WaitNamedPipeA(const char *lpNamedPipeName, int nTimeOut)
{
	struct sockaddr_un addr;
	struct stat st;

	(void)nTimeOut;
	if (!pipe_address(lpNamedPipeName, &addr)) {
		set_last_error(ERROR_INVALID_PARAMETER);
		return FALSE;
	}
	if (stat(addr.sun_path, &st) != 0 || !S_ISSOCK(st.st_mode)) {
		set_last_error(ERROR_FILE_NOT_FOUND);
		return FALSE;
	}
	return TRUE;
}

/* Connects, writes one message, reads the answer, closes. */
EXPORT BOOL CallNamedPipeA(const char *lpNamedPipeName, const void *lpInBuffer, int nInBufferSize, void *lpOutBuffer,
			   int nOutBufferSize, int *lpBytesRead, int nTimeOut)
{
	struct sockaddr_un addr;
	DWORD error = ERROR_FILE_NOT_FOUND;
	struct timespec start, now;
	ssize_t n;
	int fd;

	if (!pipe_address(lpNamedPipeName, &addr) || nInBufferSize < 0 || nOutBufferSize < 0) {
		set_last_error(ERROR_INVALID_PARAMETER);
		return FALSE;
	}
	clock_gettime(CLOCK_MONOTONIC, &start);
	while ((fd = pipe_connect(&addr, &error)) < 0 && error == ERROR_PIPE_BUSY) {
		clock_gettime(CLOCK_MONOTONIC, &now);
		if (nTimeOut >= 0 && (now.tv_sec - start.tv_sec) * 1000 + (now.tv_nsec - start.tv_nsec) / 1000000 > nTimeOut) {
			error = ERROR_SEM_TIMEOUT;
			break;
		}
		usleep(10000);
	}
	if (fd < 0) {
		set_last_error(error);
		return FALSE;
	}
	n = send(fd, lpInBuffer, (size_t)nInBufferSize, MSG_NOSIGNAL);
	if (n >= 0)
		n = recv(fd, lpOutBuffer, (size_t)nOutBufferSize, 0);
	close(fd);
	if (lpBytesRead)
		*lpBytesRead = n > 0 ? (int)n : 0;
	if (n < 0) {
		set_last_error(ERROR_BROKEN_PIPE);
		return FALSE;
	}
	return TRUE;
}
