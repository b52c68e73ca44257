/*
 * Stand-in for KARDI3.dll, the driver of the KARDI3 recorder, so that the device code runs
 * without the recorder. Only the calls the program makes are here. A simulated recorder
 * answers at this machine's loopback addresses (127.x.x.x) only: 8 channels at 1000 Hz,
 * 100 nV per unit, channel k a 50 uV sine at k Hz. Started, it hands out the frames that
 * have come due since the start: ChannelsCount ints and a frame counter each.
 * Built on Linux as KARDI3.dll.so, a name .NET tries for "KARDI3.dll".
 */
#include <arpa/inet.h>
#include <math.h>
#include <stdint.h>
#include <string.h>
#include <time.h>

#define K3_ERR_OK 0
#define K3_ERR_PROCESS -2
#define K3_ERR_NO -3
#define K3_ERR_PARAM -6
#define SLOTS 8
#define CHANNELS 8
#define DISCR_TIME_NS 1000000u
#define RESOLUTION_NV 100u

typedef struct { int16_t wYear, wMonth, wDayOfWeek, wDay, wHour, wMinute, wSecond, wMilliseconds; } SYSTEMTIME;

typedef struct
{
    uint32_t Type, SerNum;
    SYSTEMTIME Date;
    uint32_t ChannelsCount, Resolution, DiscrTime;
    int32_t reserved[7];
} t_K3DeviceParam;

typedef struct { int open, running; struct timespec start; uint64_t sent; } slot_t;

static slot_t slots[SLOTS];

static slot_t *find(uint32_t id)
{
    return id >= 1 && id <= SLOTS && slots[id - 1].open ? &slots[id - 1] : 0;
}

int K3DeviceOpenIp(const char *address, uint32_t *id)
{
    struct in_addr ip;
    if (!address || !id) return K3_ERR_PARAM;
    if (inet_pton(AF_INET, address, &ip) != 1 || (ntohl(ip.s_addr) >> 24) != 127) return K3_ERR_NO;
    for (uint32_t i = 0; i < SLOTS; i++)
        if (!slots[i].open)
        {
            memset(&slots[i], 0, sizeof(slot_t));
            slots[i].open = 1;
            *id = i + 1;
            return K3_ERR_OK;
        }
    return K3_ERR_NO;
}

int K3DeviceClose(uint32_t *id)
{
    slot_t *s = id ? find(*id) : 0;
    if (!s) return K3_ERR_NO;
    s->open = 0;
    *id = 0;
    return K3_ERR_OK;
}

int K3GetDeviceParam(uint32_t id, t_K3DeviceParam *param)
{
    if (!find(id)) return K3_ERR_NO;
    memset(param, 0, sizeof(*param));
    param->Type = 3;
    param->SerNum = id;
    param->ChannelsCount = CHANNELS;
    param->Resolution = RESOLUTION_NV;
    param->DiscrTime = DISCR_TIME_NS;
    return K3_ERR_OK;
}

int K3MonitorStart(uint32_t id, uint32_t hpf)
{
    slot_t *s = find(id);
    if (!s) return K3_ERR_NO;
    clock_gettime(CLOCK_MONOTONIC, &s->start);
    s->sent = 0;
    s->running = 1;
    return K3_ERR_OK;
}

int K3Stop(uint32_t id)
{
    slot_t *s = find(id);
    if (!s) return K3_ERR_NO;
    s->running = 0;
    return K3_ERR_OK;
}

/* size: the buffer's bytes in, the bytes written out; UINT32_MAX when not monitoring. */
int K3GetData(uint32_t id, void *data, uint32_t *size)
{
    slot_t *s = find(id);
    struct timespec now;
    if (!s || !s->running)
    {
        *size = UINT32_MAX;
        return s ? K3_ERR_PROCESS : K3_ERR_NO;
    }
    clock_gettime(CLOCK_MONOTONIC, &now);
    uint64_t elapsed = (uint64_t)(now.tv_sec - s->start.tv_sec) * 1000000000u + now.tv_nsec - s->start.tv_nsec;
    uint64_t frames = elapsed / DISCR_TIME_NS - s->sent;
    uint64_t room = *size / ((CHANNELS + 1) * sizeof(int32_t));
    if (frames > room) frames = room;
    int32_t *out = data;
    for (uint64_t f = 0; f < frames; f++, s->sent++)
    {
        double t = s->sent * (DISCR_TIME_NS / 1e9);
        for (int k = 0; k < CHANNELS; k++)
            *out++ = (int32_t)lround(50000.0 / RESOLUTION_NV * sin(2 * M_PI * (k + 1) * t));
        *out++ = (int32_t)s->sent;
    }
    *size = (uint32_t)(frames * (CHANNELS + 1) * sizeof(int32_t));
    return K3_ERR_OK;
}
