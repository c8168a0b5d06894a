/*
 * Stand-in for the request helper library dlls\DeviceRequest.dll. It builds the header of one request
 * and checks it: dg_set_req fills the header and remembers the request, dg_set_reqsta checks the header
 * and payload against it and stores the payload's checksum as the status, dg_clear forgets it.
 * Mono maps the DLL name to this library through Downloader.exe.config.
 */
#include <stdint.h>

typedef struct {
    int32_t command;
    int32_t length;
    int32_t status;
} request_header_t;

static int request_set, request_command, request_length;
static int32_t request_sum;

static int32_t checksum(const uint8_t *data, int length)
{
    int32_t sum = 0;
    for (int i = 0; i < length; i++)
        sum = (sum + data[i]) & 0xFFFF;
    return sum;
}

void dg_clear(void)
{
    request_set = 0;
}

int dg_set_req(request_header_t *header, const uint8_t *data, uint8_t command, int length, int offset, int flags)
{
    (void)flags;
    if (!header || length < 0 || offset < 0 || (length > 0 && !data))
        return -1;
    header->command = command;
    header->length = length;
    header->status = 0;
    request_set = 1;
    request_command = command;
    request_length = length;
    request_sum = checksum(data + offset, length);
    return 0;
}

int dg_set_reqsta(request_header_t *header, const uint8_t *data, int length)
{
    if (!header || !request_set || header->command != request_command || header->length != request_length
        || length != request_length || (length > 0 && !data) || checksum(data, length) != request_sum) {
        if (header)
            header->status = -1;
        return -1;
    }
    header->status = request_sum;
    return 0;
}
