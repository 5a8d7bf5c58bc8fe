/*
 * Stand-in for the IP video device SDK that the device manager calls (NetworkSDevices.dll and
 * networkssl.dll, which cannot be had): a plain native library with the exports the code calls.
 * It reports the devices named in its settings file DeviceSDK.devices, beside the library (none
 * when there is no such file), and takes a login for one of them, whose stream addresses it then
 * hands back. It finds nothing on the network. On Linux it is loaded as kernel32.dll too, and
 * answers GlobalLock, GlobalUnlock and GlobalFree for the blocks it hands out, which are fixed
 * memory as GlobalAlloc(GMEM_FIXED) gives on Windows: the handle is the block's address.
 * DeviceSDK.csproj builds it with the machine's C compiler on Linux; on Windows nothing is built.
 */
#define _GNU_SOURCE
#include <dlfcn.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define EXPORT __attribute__((visibility("default")))

#pragma pack(push, 1)
/* MicsStructs.DeviceInfo */
typedef struct { char ipaddress[20]; char brand[64]; char model[64]; int port; } DeviceInfo;
/* MyString */
typedef struct { int i; char str[260]; } MyString;
#pragma pack(pop)
/* MPoint */
typedef struct { int size; void *pt; } MPoint;

/* One line of the settings file: address port maker model [user password main-stream sub-stream] */
typedef struct { char ip[20]; int port; char brand[64]; char model[64]; char user[64]; char pwd[64]; char main[260]; char sub[260]; } Device;

static DeviceInfo *list; /* the device list of the last search */
static Device logged; /* the device of the last login that passed */

static FILE *open_settings(void)
{
    Dl_info info;
    char path[4096] = "";
    if (dladdr((void *)open_settings, &info) && info.dli_fname)
        snprintf(path, sizeof path, "%s", info.dli_fname);
    char *slash = strrchr(path, '/');
    snprintf(slash ? slash + 1 : path, sizeof path - (slash ? slash + 1 - path : 0), "DeviceSDK.devices");
    return fopen(path, "r");
}

/* The next device of the file; 0 at its end. Blank lines and lines starting with # are skipped. */
static int next_device(FILE *f, Device *d)
{
    char line[1024];
    while (fgets(line, sizeof line, f)) {
        memset(d, 0, sizeof *d);
        if (line[0] == '#')
            continue;
        if (sscanf(line, "%19s %d %63s %63s %63s %63s %259s %259s", d->ip, &d->port, d->brand, d->model,
                   d->user, d->pwd, d->main, d->sub) >= 4)
            return 1;
    }
    return 0;
}

EXPORT void *GlobalLock(void *handle)
{
    return handle;
}

EXPORT int GlobalUnlock(void *handle)
{
    (void)handle;
    return 0;
}

EXPORT void *GlobalFree(void *handle)
{
    free(handle);
    return NULL;
}

/* The devices of the settings file, as DeviceInfo entries one after another in a block. */
EXPORT int GetEncoderList(MPoint *deviceInfo)
{
    Device d;
    int count = 0;
    FILE *f = open_settings();
    if (f) {
        while (next_device(f, &d))
            count++;
        rewind(f);
    }
    deviceInfo->size = count;
    deviceInfo->pt = NULL;
    if (count == 0) {
        if (f)
            fclose(f);
        return 0;
    }
    list = calloc(count, sizeof(DeviceInfo));
    for (int i = 0; i < count && next_device(f, &d); i++) {
        memcpy(list[i].ipaddress, d.ip, sizeof list[i].ipaddress);
        memcpy(list[i].brand, d.brand, sizeof list[i].brand);
        memcpy(list[i].model, d.model, sizeof list[i].model);
        list[i].port = d.port;
    }
    fclose(f);
    deviceInfo->pt = list;
    return count;
}

EXPORT int FreeMemoryDate(void)
{
    list = GlobalFree(list);
    return 1;
}

/* True when a device of the settings file has this address, port, user and password. */
EXPORT int CheckPermission(const char *ip, const char *user, const char *pwd, int port)
{
    Device d;
    FILE *f = open_settings();
    memset(&logged, 0, sizeof logged);
    if (!f)
        return 0;
    while (next_device(f, &d)) {
        if (strcmp(d.ip, ip) == 0 && d.port == port && strcmp(d.user, user) == 0 && strcmp(d.pwd, pwd) == 0) {
            logged = d;
            break;
        }
    }
    fclose(f);
    return logged.ip[0] != '\0';
}

static int copy_stream(MyString *mystr, const char *stream)
{
    memset(mystr, 0, sizeof *mystr);
    snprintf(mystr->str, sizeof mystr->str, "%s", stream);
    mystr->i = (int)strlen(mystr->str);
    return mystr->i;
}

/* The main stream of the device of the last login that passed; empty after none. */
EXPORT int GetNewRTSPAddress(MyString *mystr)
{
    return copy_stream(mystr, logged.main);
}

/* Its sub stream. */
EXPORT int GetNewRTSPAddressSub(MyString *mystr)
{
    return copy_stream(mystr, logged.sub);
}
