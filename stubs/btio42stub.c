/* Stand-in for Windows' USB HID calls (kernel32, setupapi, user32) and for the BTIO42
 * board, so that btio42 Client runs under Mono on Linux. Only the entry points that
 * Module1 declares. The board is attached while the state file named by BTIO42_DEVICE
 * exists and names a PID; its inputs are read afresh from that file at every ReadFile.
 * State file lines: "PID 2928", "I1 1" .. "I42 0", "AD1 512" .. "AD8 0", "S1 1" .. "S40 0". */
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define ERROR_FILE_NOT_FOUND 2
#define ERROR_INVALID_HANDLE 6
#define ERROR_INVALID_DATA 13
#define ERROR_INVALID_PARAMETER 87
#define ERROR_INSUFFICIENT_BUFFER 122
#define ERROR_NO_MORE_ITEMS 259
#define ERROR_INVALID_USER_BUFFER 1784
#define ERROR_DEVICE_NOT_CONNECTED 1167
#define GENERIC_READ 0x80000000u
#define GENERIC_WRITE 0x40000000u
#define DIGCF_DEVICEINTERFACE 0x10u
#define SPDRP_HARDWAREID 1u
#define REG_MULTI_SZ 7u
#define REPORT_SIZE 65

typedef uint16_t WCHAR;
typedef struct { uint32_t d1; uint16_t d2, d3; uint8_t d4[8]; } GUID;
typedef struct { uint32_t cbSize; GUID InterfaceClassGuid; uint32_t Flags; uintptr_t Reserved; } SP_DEVICE_INTERFACE_DATA;
typedef struct { uint32_t cbSize; GUID ClassGuid; uint32_t DevInst; uintptr_t Reserved; } SP_DEVINFO_DATA;
typedef struct { uint32_t cbSize; WCHAR DevicePath[1]; } SP_DEVICE_INTERFACE_DETAIL_DATA_W;
typedef struct { uint32_t dbcc_size, dbcc_devicetype, dbcc_reserved; GUID dbcc_classguid; WCHAR dbcc_name[1]; } DEV_BROADCAST_DEVICEINTERFACE_W;

static const GUID hid_guid = { 0x4d1e55b2, 0xf16f, 0x11cf, { 0x88, 0xcb, 0x00, 0x11, 0x11, 0x00, 0x00, 0x30 } };

struct board { char pid[32]; int in[43], ad[9], s[41]; };

enum kind { FREE, FILE_HANDLE, DEVICE_SET, NOTIFICATION };
struct object { enum kind kind; uint32_t access; int count; char pid[32]; };

static __thread uint32_t last_error;
static struct object objects[64];
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;
static int board_mode;

static int fail(uint32_t error)
{
	last_error = error;
	return 0;
}

static void *fail_handle(uint32_t error, void *invalid)
{
	last_error = error;
	return invalid;
}

/* Reads the state file; returns 1 while the board is attached. */
static int read_board(struct board *b)
{
	const char *path = getenv("BTIO42_DEVICE");
	FILE *f = path ? fopen(path, "r") : NULL;
	char name[32], value[32];
	int n;
	memset(b, 0, sizeof *b);
	if (!f)
		return 0;
	while (fscanf(f, "%31s %31s", name, value) == 2) {
		if (strcmp(name, "PID") == 0)
			strcpy(b->pid, value);
		else if (sscanf(name, "AD%d", &n) == 1 && n >= 1 && n <= 8)
			b->ad[n] = atoi(value);
		else if (sscanf(name, "I%d", &n) == 1 && n >= 1 && n <= 42)
			b->in[n] = atoi(value);
		else if (sscanf(name, "S%d", &n) == 1 && n >= 1 && n <= 40)
			b->s[n] = atoi(value);
	}
	fclose(f);
	return b->pid[0] != 0;
}

/* Reads the state file; returns 1 while the board that a handle was opened on is attached. */
static int read_board_of(const char *pid, struct board *b)
{
	return read_board(b) && strcmp(b->pid, pid) == 0;
}

static void device_path(const char *pid, char *path)
{
	sprintf(path, "\\\\?\\hid#vid_04d8&pid_%s#btio42#{4d1e55b2-f16f-11cf-88cb-001111000030}", pid);
}

static void *new_object(enum kind kind, uint32_t access, int count, const char *pid)
{
	void *handle = NULL;
	pthread_mutex_lock(&lock);
	for (int i = 0; i < 64 && !handle; i++) {
		if (objects[i].kind == FREE) {
			objects[i].kind = kind;
			objects[i].access = access;
			objects[i].count = count;
			strcpy(objects[i].pid, pid);
			handle = (void *)(uintptr_t)(4 * (i + 1));
		}
	}
	pthread_mutex_unlock(&lock);
	return handle;
}

/* The slot of a handle of that kind, or NULL; call with the lock held. */
static struct object *slot(void *handle, enum kind kind)
{
	uintptr_t i = (uintptr_t)handle / 4 - 1;
	return (uintptr_t)handle % 4 == 0 && i < 64 && objects[i].kind == kind ? &objects[i] : NULL;
}

/* Copies the object behind a handle; returns 0 when the handle is not of that kind. */
static int get_object(void *handle, enum kind kind, struct object *copy)
{
	struct object *object;
	pthread_mutex_lock(&lock);
	object = slot(handle, kind);
	if (object)
		*copy = *object;
	pthread_mutex_unlock(&lock);
	return object != NULL;
}

static int free_object(void *handle, enum kind kind)
{
	struct object *object;
	pthread_mutex_lock(&lock);
	object = slot(handle, kind);
	if (object)
		object->kind = FREE;
	pthread_mutex_unlock(&lock);
	return object ? 1 : fail(ERROR_INVALID_HANDLE);
}

uint32_t GetLastError(void)
{
	return last_error;
}

void *CreateFileW(const WCHAR *name, uint32_t access, uint32_t share, void *security, uint32_t creation, uint32_t flags, void *template_file)
{
	struct board b;
	char path[128];
	size_t i = 0;
	void *handle;
	if (!read_board(&b))
		return fail_handle(ERROR_FILE_NOT_FOUND, (void *)-1);
	device_path(b.pid, path);
	while (path[i] && name[i] == (WCHAR)path[i])
		i++;
	if (path[i] || name[i])
		return fail_handle(ERROR_FILE_NOT_FOUND, (void *)-1);
	handle = new_object(FILE_HANDLE, access, 0, b.pid);
	last_error = 0;
	return handle;
}

int CloseHandle(void *handle)
{
	return free_object(handle, FILE_HANDLE);
}

static int open_report(void *handle, uint32_t access, uint32_t size, struct object *file)
{
	if (!get_object(handle, FILE_HANDLE, file) || !(file->access & access))
		return fail(ERROR_INVALID_HANDLE);
	if (size != REPORT_SIZE)
		return fail(ERROR_INVALID_USER_BUFFER);
	return 1;
}

int WriteFile(void *handle, const uint8_t *buffer, uint32_t size, uint32_t *written, void *overlapped)
{
	struct object file;
	struct board b;
	if (!open_report(handle, GENERIC_WRITE, size, &file))
		return 0;
	if (!read_board_of(file.pid, &b))
		return fail(ERROR_DEVICE_NOT_CONNECTED);
	board_mode = buffer[1];
	*written = REPORT_SIZE;
	return 1;
}

int ReadFile(void *handle, uint8_t *buffer, uint32_t size, uint32_t *read, void *overlapped)
{
	struct object file;
	struct board b;
	if (!open_report(handle, GENERIC_READ, size, &file))
		return 0;
	usleep(1000);
	if (!read_board_of(file.pid, &b))
		return fail(ERROR_DEVICE_NOT_CONNECTED);
	memset(buffer, 0, REPORT_SIZE);
	for (int n = 1; n <= 42; n++)
		if (b.in[n] && !(board_mode == 1 && n >= 29))
			buffer[1 + (n - 1) / 8] |= 1 << ((n - 1) % 8);
	for (int n = 1; n <= 8; n++) {
		int value = b.ad[n] < 0 ? 0 : b.ad[n] > 1023 ? 1023 : b.ad[n];
		buffer[7 + 2 * (n - 1)] = value & 0xff;
		buffer[8 + 2 * (n - 1)] = value >> 8;
	}
	for (int n = 1; n <= 40; n++)
		if (b.s[n] && board_mode == 1)
			buffer[23 + (n - 1) / 8] |= 1 << ((n - 1) % 8);
	*read = REPORT_SIZE;
	return 1;
}

void *SetupDiGetClassDevsW(const GUID *guid, const WCHAR *enumerator, void *parent, uint32_t flags)
{
	struct board b;
	int present = read_board(&b) && (flags & DIGCF_DEVICEINTERFACE) && memcmp(guid, &hid_guid, sizeof *guid) == 0;
	void *set = new_object(DEVICE_SET, 0, present, b.pid);
	last_error = 0;
	return set;
}

int SetupDiDestroyDeviceInfoList(void *set)
{
	return free_object(set, DEVICE_SET);
}

int SetupDiEnumDeviceInterfaces(void *set, SP_DEVINFO_DATA *device, const GUID *guid, uint32_t index, SP_DEVICE_INTERFACE_DATA *data)
{
	struct object devices;
	if (!get_object(set, DEVICE_SET, &devices))
		return fail(ERROR_INVALID_HANDLE);
	if (data->cbSize != sizeof *data)
		return fail(ERROR_INVALID_USER_BUFFER);
	if (index >= (uint32_t)devices.count || memcmp(guid, &hid_guid, sizeof *guid) != 0)
		return fail(ERROR_NO_MORE_ITEMS);
	data->InterfaceClassGuid = hid_guid;
	data->Flags = 1;
	data->Reserved = index;
	return 1;
}

static int fill_device(SP_DEVINFO_DATA *device)
{
	if (device) {
		if (device->cbSize != sizeof *device)
			return fail(ERROR_INVALID_USER_BUFFER);
		device->DevInst = 1;
	}
	return 1;
}

int SetupDiGetDeviceInterfaceDetailW(void *set, SP_DEVICE_INTERFACE_DATA *data, SP_DEVICE_INTERFACE_DETAIL_DATA_W *detail, uint32_t size, uint32_t *required, SP_DEVINFO_DATA *device)
{
	struct object devices;
	char path[128];
	uint32_t needed;
	if (!get_object(set, DEVICE_SET, &devices) || data->Reserved >= (uintptr_t)devices.count)
		return fail(ERROR_INVALID_PARAMETER);
	device_path(devices.pid, path);
	needed = sizeof(uint32_t) + (strlen(path) + 1) * sizeof(WCHAR);
	if (required)
		*required = needed;
	if (detail && detail->cbSize != sizeof *detail)
		return fail(ERROR_INVALID_USER_BUFFER);
	if (!detail || size < needed)
		return fail(ERROR_INSUFFICIENT_BUFFER);
	for (size_t i = 0; i <= strlen(path); i++)
		detail->DevicePath[i] = path[i];
	return fill_device(device);
}

int SetupDiGetDeviceRegistryPropertyW(void *set, SP_DEVINFO_DATA *device, uint32_t property, uint32_t *type, uint8_t *buffer, uint32_t size, uint32_t *required)
{
	struct object devices;
	char id[64];
	size_t length;
	if (!get_object(set, DEVICE_SET, &devices) || devices.count == 0 || !device || device->DevInst != 1)
		return fail(ERROR_INVALID_PARAMETER);
	if (property != SPDRP_HARDWAREID)
		return fail(ERROR_INVALID_DATA);
	length = sprintf(id, "HID\\VID_04D8&PID_%s", devices.pid) + 2;
	if (required)
		*required = length * sizeof(WCHAR);
	if (type)
		*type = REG_MULTI_SZ;
	if (!buffer || size < length * sizeof(WCHAR))
		return fail(ERROR_INSUFFICIENT_BUFFER);
	id[length - 1] = 0;
	for (size_t i = 0; i < length; i++)
		((WCHAR *)buffer)[i] = (uint8_t)id[i];
	return 1;
}

void *RegisterDeviceNotificationW(void *recipient, DEV_BROADCAST_DEVICEINTERFACE_W *filter, uint32_t flags)
{
	if (!recipient || !filter || filter->dbcc_size < sizeof *filter || filter->dbcc_devicetype != 5)
		return fail_handle(ERROR_INVALID_PARAMETER, NULL);
	last_error = 0;
	return new_object(NOTIFICATION, 0, 0, "");
}
