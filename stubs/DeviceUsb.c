/*
 * Stand-in for the device library dlls\DeviceUsb.dll: a plain simulation of USB devices, not a driver.
 * The devices are described by the text file that DOWNLOADER_DEVICES names, one per line:
 *     id|drive|name|type|chip id|chip version|bond key in hex
 * (lines starting with # are skipped; text is ASCII). The file is read again on every call, so the
 * list can change between calls. Each open handle keeps its device's state, and every answer is
 * computed from the description and the requests received. Each request is appended to the file that
 * DOWNLOADER_DEVICE_LOG names, as: handle number, command, then the bytes in hex.
 * Mono maps the DLL name to this library through Downloader.exe.config.
 */
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define TEXT_SIZE 64
#define INFO_SIZE 256 /* UTF-16 units the caller's info buffer must hold */
#define STATUS_SIZE 14

enum { CMD_RESET = 0x101, CMD_REBOOT, CMD_START, CMD_STOP, CMD_ENTER_UPGRADE, CMD_EXIT_UPGRADE,
       CMD_BIND, CMD_WRITE, CMD_READ, CMD_STATUS };

static const char *state_names[] = { "Ready", "Reset", "Rebooted", "Running", "Stopped", "Upgrade" };

typedef struct {
    int id;
    char drive[TEXT_SIZE], name[TEXT_SIZE], type[TEXT_SIZE];
    int32_t chip_id, chip_version;
    uint8_t key[TEXT_SIZE];
    int key_length;
} device_t;

typedef struct {
    device_t device;
    int number, state, bound, code;
    uint32_t received, requests;
} session_t;

static device_t devices[64];
static int sessions_opened;

static void field(char **cursor, char *out)
{
    char *end = strchr(*cursor, '|');
    size_t length = end ? (size_t)(end - *cursor) : strcspn(*cursor, "\r\n");
    if (length >= TEXT_SIZE)
        length = TEXT_SIZE - 1;
    memcpy(out, *cursor, length);
    out[length] = 0;
    *cursor = end ? end + 1 : *cursor + strlen(*cursor);
}

/* Reads the description file; gives the number of devices. */
static int load(void)
{
    const char *path = getenv("DOWNLOADER_DEVICES");
    FILE *file = path ? fopen(path, "r") : NULL;
    char line[512], text[TEXT_SIZE];
    int count = 0;
    if (!file)
        return 0;
    while (count < 64 && fgets(line, sizeof line, file)) {
        device_t *d = &devices[count];
        char *cursor = line;
        if (line[0] == '#' || line[0] == '\n' || line[0] == '\r')
            continue;
        memset(d, 0, sizeof *d);
        field(&cursor, text);
        d->id = (int)strtol(text, NULL, 0);
        field(&cursor, d->drive);
        field(&cursor, d->name);
        field(&cursor, d->type);
        field(&cursor, text);
        d->chip_id = (int32_t)strtoul(text, NULL, 0);
        field(&cursor, text);
        d->chip_version = (int32_t)strtoul(text, NULL, 0);
        field(&cursor, text);
        for (d->key_length = 0; text[2 * d->key_length] && text[2 * d->key_length + 1]; d->key_length++)
            sscanf(text + 2 * d->key_length, "%2hhx", &d->key[d->key_length]);
        count++;
    }
    fclose(file);
    return count;
}

static void narrow(const uint16_t *wide, char *out)
{
    int i = 0;
    for (; wide && wide[i] && i < TEXT_SIZE - 1; i++)
        out[i] = (char)wide[i];
    out[i] = 0;
}

static int widen(const char *text, uint16_t *out, int size)
{
    int i = 0;
    for (; text[i] && i < size - 1; i++)
        out[i] = (uint8_t)text[i];
    out[i] = 0;
    return i;
}

static device_t *find_by_id(int id)
{
    int count = load();
    for (int i = 0; i < count; i++)
        if (devices[i].id == id)
            return &devices[i];
    return NULL;
}

static device_t *find_by_drive(const uint16_t *drive)
{
    char text[TEXT_SIZE];
    int count = load();
    narrow(drive, text);
    for (int i = 0; i < count; i++)
        if (strcmp(devices[i].drive, text) == 0)
            return &devices[i];
    return NULL;
}

static void *open_device(const device_t *device)
{
    session_t *session;
    if (!device)
        return NULL;
    session = calloc(1, sizeof *session);
    session->device = *device;
    session->number = ++sessions_opened;
    return session;
}

static int info(const device_t *d, int state, uint16_t *buffer)
{
    char text[INFO_SIZE];
    snprintf(text, sizeof text, "Id=%d;Name=%s;Type=%s;Version=%d;Status=%s", d->id, d->name, d->type,
             d->chip_version, state_names[state]);
    return buffer ? widen(text, buffer, INFO_SIZE) : -1;
}

static void put32(uint8_t *out, uint32_t value)
{
    for (int i = 0; i < 4; i++)
        out[i] = (uint8_t)(value >> (8 * i));
}

static void log_request(const session_t *session, int command, const uint8_t *input, int length)
{
    const char *path = getenv("DOWNLOADER_DEVICE_LOG");
    FILE *file = path ? fopen(path, "a") : NULL;
    if (!file)
        return;
    fprintf(file, "%d %d ", session->number, command);
    for (int i = 0; input && i < length; i++)
        fprintf(file, "%02x", input[i]);
    fprintf(file, "\n");
    fclose(file);
}

int deviceUsb_GetAllDevice(void)
{
    return load();
}

int deviceUsb_GetScanDevID(int index)
{
    return index >= 0 && index < load() ? devices[index].id : -1;
}

uint16_t *deviceUsb_GetDevName(int index)
{
    uint16_t *name;
    if (index < 0 || index >= load())
        return NULL;
    name = malloc(TEXT_SIZE * sizeof *name);
    widen(devices[index].name, name, TEXT_SIZE);
    return name;
}

int deviceUsb_GetDevIDByDrv(const uint16_t *drive)
{
    device_t *device = find_by_drive(drive);
    return device ? device->id : -1;
}

void *deviceUsb_Open(int id)
{
    return open_device(find_by_id(id));
}

void *deviceUsb_OpenByDrv(const uint16_t *drive)
{
    return open_device(find_by_drive(drive));
}

void deviceUsb_Close(void *handle)
{
    free(handle);
}

int deviceUsb_GetInfoByID(int id, uint16_t *buffer)
{
    device_t *device = find_by_id(id);
    return device ? info(device, 0, buffer) : -1;
}

int deviceUsb_GetInfo(void *handle, uint16_t *buffer)
{
    session_t *session = handle;
    return session ? info(&session->device, session->state, buffer) : -1;
}

/* Gives the number of bytes taken or answered, or -1 when the device refuses the request. */
int deviceUsb_Request(void *handle, int command, const uint8_t *input, int input_length, uint8_t *output,
                      int output_length)
{
    session_t *session = handle;
    uint8_t answer[STATUS_SIZE];
    int result = input_length, answer_length = 0;
    if (!session || input_length < 0 || (input_length > 0 && !input))
        return -1;
    log_request(session, command, input, input_length);
    session->requests++;
    session->received += (uint32_t)input_length;
    if (command >= CMD_RESET && command <= CMD_EXIT_UPGRADE)
        session->state = command == CMD_EXIT_UPGRADE ? 0 : command - CMD_RESET + 1;
    else if (command == CMD_BIND) {
        session->bound = input_length == session->device.key_length
                         && memcmp(input, session->device.key, (size_t)input_length) == 0;
        result = session->bound ? 0 : -1;
    } else if (command == CMD_READ) {
        put32(answer, (uint32_t)session->device.chip_id);
        put32(answer + 4, (uint32_t)session->device.chip_version);
        answer_length = 8;
    } else if (command == CMD_STATUS) {
        put32(answer, (uint32_t)session->code);
        answer[4] = (uint8_t)session->state;
        answer[5] = (uint8_t)session->bound;
        put32(answer + 6, session->received);
        put32(answer + 10, session->requests);
        answer_length = STATUS_SIZE;
    }
    if (answer_length) {
        result = answer_length < output_length ? answer_length : output_length;
        if (output && result > 0)
            memcpy(output, answer, (size_t)result);
    }
    session->code = result < 0 ? result : 0;
    return result;
}
