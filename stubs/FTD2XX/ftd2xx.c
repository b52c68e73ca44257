/*
 * Stand-in for the FTDI D2XX driver (FTD2XX.dll) that 004_GardeVexFTDI calls through DllImport.
 * It is not a driver and not a device: it emulates one device at index 0 so that the device code
 * runs without hardware. The device takes the framed commands of ExProtocol
 * (CB 34 H C Lh Ll Sh Sl payload[L]; S = payload sum, H = -(C+Lh+Ll+Sh+Sl)), drops a frame whose
 * checks fail, and answers each good one with a frame of the same command that carries the
 * command's payload back, or the one byte 0x80 ("ready") when the command had none.
 * Only the entry points the code calls are here. Handles are small numbers, because the code keeps
 * them in 32-bit values. Built with the machine's C compiler (see FTD2XX.targets).
 */
#include <stdint.h>
#include <string.h>

enum { FT_OK = 0, FT_INVALID_HANDLE = 1, FT_DEVICE_NOT_FOUND = 2, FT_DEVICE_NOT_OPENED = 3,
       FT_INVALID_PARAMETER = 6 };
#define FT_LIST_NUMBER_ONLY 0x80000000u
#define FRAME_MAX (8 + 65535)

static uint32_t open_handle;      /* 0: the device is closed */
static uint32_t next_handle = 1;
static unsigned char latency = 16;
static unsigned char to_host[2 * FRAME_MAX];   /* reply bytes waiting for FT_Read */
static uint32_t to_host_len;
static unsigned char from_host[2 * FRAME_MAX]; /* written bytes not yet a whole frame */
static uint32_t from_host_len;

static int valid(uint32_t h) { return h != 0 && h == open_handle; }

static void reply(unsigned char cmd, const unsigned char *payload, uint32_t len)
{
    static const unsigned char ready = 0x80;
    unsigned char *f = to_host + to_host_len;
    uint32_t sum = 0, i;
    if (len == 0) { payload = &ready; len = 1; }
    for (i = 0; i < len; i++) sum += payload[i];
    f[0] = 0xCB; f[1] = 0x34; f[3] = cmd;
    f[4] = (unsigned char)(len >> 8); f[5] = (unsigned char)len;
    f[6] = (unsigned char)(sum >> 8); f[7] = (unsigned char)sum;
    f[2] = (unsigned char)-(f[3] + f[4] + f[5] + f[6] + f[7]);
    memcpy(f + 8, payload, len);
    to_host_len += 8 + len;
}

/* Takes every whole frame from the written bytes; bytes before a CB 34 start are skipped. */
static void device_takes_frames(void)
{
    while (from_host_len >= 8) {
        unsigned char *f = from_host;
        uint32_t len, sum = 0, i, used;
        if (f[0] != 0xCB || f[1] != 0x34) { used = 1; goto consume; }
        len = (uint32_t)f[4] << 8 | f[5];
        if (from_host_len < 8 + len) return;
        for (i = 0; i < len; i++) sum += f[8 + i];
        if ((unsigned char)(f[2] + f[3] + f[4] + f[5] + f[6] + f[7]) == 0 &&
            (sum & 0xFFFF) == ((uint32_t)f[6] << 8 | f[7]) &&
            to_host_len + 8 + (len ? len : 1) <= sizeof to_host)
            reply(f[3], f + 8, len);
        used = 8 + len;
    consume:
        memmove(from_host, from_host + used, from_host_len - used);
        from_host_len -= used;
    }
}

int FT_ListDevices(void *arg1, void *arg2, uint32_t flags)
{
    (void)arg2;
    if (!(flags & FT_LIST_NUMBER_ONLY) || arg1 == 0) return FT_INVALID_PARAMETER;
    *(uint32_t *)arg1 = 1;
    return FT_OK;
}

int FT_Open(uint32_t index, uint32_t *handle)
{
    if (index != 0) return FT_DEVICE_NOT_FOUND;
    if (open_handle != 0) return FT_DEVICE_NOT_OPENED;
    open_handle = next_handle++;
    to_host_len = from_host_len = 0;
    *handle = open_handle;
    return FT_OK;
}

int FT_Close(uint32_t h)
{
    if (!valid(h)) return FT_INVALID_HANDLE;
    open_handle = 0;
    return FT_OK;
}

int FT_Write(uint32_t h, const void *buf, uint32_t n, uint32_t *written)
{
    if (!valid(h)) return FT_INVALID_HANDLE;
    if (n > sizeof from_host - from_host_len) n = sizeof from_host - from_host_len;
    memcpy(from_host + from_host_len, buf, n);
    from_host_len += n;
    *written = n;
    device_takes_frames();
    return FT_OK;
}

int FT_Read(uint32_t h, void *buf, uint32_t n, uint32_t *returned)
{
    if (!valid(h)) return FT_INVALID_HANDLE;
    if (n > to_host_len) n = to_host_len;
    memcpy(buf, to_host, n);
    memmove(to_host, to_host + n, to_host_len - n);
    to_host_len -= n;
    *returned = n;
    return FT_OK;
}

int FT_GetStatus(uint32_t h, uint32_t *rx, uint32_t *tx, uint32_t *events)
{
    if (!valid(h)) return FT_INVALID_HANDLE;
    *rx = to_host_len; *tx = 0; *events = 0;
    return FT_OK;
}

int FT_Purge(uint32_t h, uint32_t mask)
{
    if (!valid(h)) return FT_INVALID_HANDLE;
    if (mask & 1) to_host_len = 0;
    if (mask & 2) from_host_len = 0;
    return FT_OK;
}

int FT_SetLatencyTimer(uint32_t h, unsigned char ms)
{
    if (!valid(h)) return FT_INVALID_HANDLE;
    latency = ms;
    return FT_OK;
}

int FT_GetLatencyTimer(uint32_t h, unsigned char *ms)
{
    if (!valid(h)) return FT_INVALID_HANDLE;
    *ms = latency;
    return FT_OK;
}

int FT_GetDeviceInfo(uint32_t h, int *type, uint32_t *id, char *serial, char *description, uint32_t unused)
{
    (void)unused;
    if (!valid(h)) return FT_INVALID_HANDLE;
    *type = 0;
    *id = 0;
    strcpy(serial, "STANDIN0");
    strcpy(description, "FTD2XX stand-in device");
    return FT_OK;
}

/* Port settings: the emulated device takes them and ignores them. */
static int setting(uint32_t h) { return valid(h) ? FT_OK : FT_INVALID_HANDLE; }
int FT_ResetDevice(uint32_t h) { return setting(h); }
int FT_SetBaudRate(uint32_t h, uint32_t baud) { (void)baud; return setting(h); }
int FT_SetDataCharacteristics(uint32_t h, unsigned char bits, unsigned char stop, unsigned char parity)
{ (void)bits; (void)stop; (void)parity; return setting(h); }
int FT_SetFlowControl(uint32_t h, unsigned short mode, unsigned char xon, unsigned char xoff)
{ (void)mode; (void)xon; (void)xoff; return setting(h); }
int FT_SetChars(uint32_t h, unsigned char ev, unsigned char evOn, unsigned char err, unsigned char errOn)
{ (void)ev; (void)evOn; (void)err; (void)errOn; return setting(h); }
int FT_SetEventNotification(uint32_t h, uint32_t mask, void *arg) { (void)mask; (void)arg; return setting(h); }
int FT_SetTimeouts(uint32_t h, uint32_t rx, uint32_t tx) { (void)rx; (void)tx; return setting(h); }
int FT_SetDtr(uint32_t h) { return setting(h); }
int FT_ClrDtr(uint32_t h) { return setting(h); }
int FT_SetRts(uint32_t h) { return setting(h); }
int FT_ClrRts(uint32_t h) { return setting(h); }
