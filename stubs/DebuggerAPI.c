/*
 * DebuggerAPI.c - a stand-in of the USB debugger's native library (the "DebuggerAPI" of
 * src/DllDebuggerAPI.cs), a device, for building and trying the program without the hardware.
 * Written from the program's calls. It models one debugger with one motor-driver chip behind
 * it: 256 registers, the 1024-byte flash and the status block, all in memory.
 *
 *   Linux:   cc -shared -fPIC -O2 -o libDebuggerAPI.so stubs/DebuggerAPI.c -lpthread
 *   Windows: gcc -shared -o DebuggerAPI.dll stubs/DebuggerAPI.c   (or: cl /LD stubs/DebuggerAPI.c)
 *
 * Conventions: cdecl; BOOL results are int 0/1; strings are char*; pass-through and status
 * calls return 0 on success and 1 on a refused request.
 * Flash reads 0x01 when erased, so the I2C-enable byte 0x6E reads 1 after an erase.
 */
#include <stdint.h>
#include <string.h>

#ifdef _WIN32
#include <windows.h>
#define API __declspec(dllexport)
static CRITICAL_SECTION g_cs;
BOOL WINAPI DllMain(HINSTANCE hInst, DWORD dwReason, LPVOID pvReserved)
{
    if (dwReason == DLL_PROCESS_ATTACH) InitializeCriticalSection(&g_cs);
    else if (dwReason == DLL_PROCESS_DETACH) DeleteCriticalSection(&g_cs);
    return TRUE;
}
#define LOCK() EnterCriticalSection(&g_cs)
#define UNLOCK() LeaveCriticalSection(&g_cs)
#define SLEEP_MS(n) Sleep(n)
#else
#include <pthread.h>
#include <unistd.h>
#define API __attribute__((visibility("default")))
static pthread_mutex_t g_mx = PTHREAD_MUTEX_INITIALIZER;
#define LOCK() pthread_mutex_lock(&g_mx)
#define UNLOCK() pthread_mutex_unlock(&g_mx)
#define SLEEP_MS(n) usleep((n) * 1000)
#endif

#define REG_NUM 384
#define FLASH_SIZE 1024
#define FLASH_ERASED 0x01
#define POLL_DELAY_MS 5

typedef struct
{
    uint8_t byRegisterNum;
    uint32_t adwRegAdd[REG_NUM];
    uint32_t adwRegVal[REG_NUM];
} S_PreReg;

typedef struct
{
    char tszDevSN[64];
    uint16_t wHubIndex;
    uint16_t wPortIndex;
} S_DevMapInfo;

typedef struct
{
    uint8_t byStatusBuf[64];
} S_ByteArrayDef;

typedef void (*PFN_GPL32DownloaderCallback)(int i32Status);

static const char *const g_szSerial = "STANDIN-0001";
static int g_bStarted;                 /* state below set up on first use */
static int g_bSelected;                /* SelectDevice done, not plugged out */
static PFN_GPL32DownloaderCallback g_pfnCallback;
static uint8_t g_byOptCode, g_byOptType;
static uint8_t g_abyReg[256];
static uint8_t g_abyFlash[FLASH_SIZE];

/* Chip reset: registers to their power-on values; the flash keeps its content. */
static void ChipReset(void)
{
    memset(g_abyReg, 0, sizeof(g_abyReg));
    g_abyReg[0x01] = 0x02;             /* chip ID */
}

static void Enter(void)
{
    LOCK();
    if (!g_bStarted)
    {
        ChipReset();
        memset(g_abyFlash, FLASH_ERASED, sizeof(g_abyFlash));
        g_bStarted = 1;
    }
}

/* Motor model: running (4) while the speed command in 0x02/0x03 is nonzero, else idle (0). */
static uint16_t SpeedCmd(void) { return (uint16_t)(g_abyReg[0x02] << 8 | g_abyReg[0x03]); }
static uint8_t MotorStatus(void) { return SpeedCmd() ? 4 : 0; }

/* ---- device list ---- */

API int DLL_GPL32DownloaderEnumerateDevices(void) { return 1; }

API int DLL_GPL32DownloaderGetDeviceCount(void) { return 1; }

API int DLL_GPL32DownloaderGetDeviceSerial(int i32Idx, char *pszSN)
{
    if (i32Idx != 0) return 0;
    strcpy(pszSN, g_szSerial);
    return (int)strlen(g_szSerial);
}

API int DLL_GPDwnLibGetUSBPortInfoByIdx(int i32Idx, S_DevMapInfo *pInfo)
{
    if (i32Idx != 0) return 0;
    memset(pInfo, 0, sizeof(*pInfo));
    strcpy(pInfo->tszDevSN, g_szSerial);
    pInfo->wHubIndex = 1;
    pInfo->wPortIndex = 1;
    return 1;
}

API int DLL_GPL32DownloaderSelectDevice(const char *pszSN)
{
    Enter();
    g_bSelected = (pszSN != NULL && strcmp(pszSN, g_szSerial) == 0);
    int bRet = g_bSelected;
    UNLOCK();
    return bRet;
}

API int DLL_GPL32DownloadPlugOutDevice(uint16_t wHub, uint16_t wPort, const char *pszSN)
{
    (void)wHub; (void)wPort;
    Enter();
    if (pszSN != NULL && strcmp(pszSN, g_szSerial) == 0) g_bSelected = 0;
    UNLOCK();
    return 1;
}

/* The stand-in has no downloads, so the callback is kept but never called. */
API int DLL_GPL32DownloaderInitialize(const char *pszErrFile, const char *pszConfFile, PFN_GPL32DownloaderCallback pfn)
{
    (void)pszErrFile; (void)pszConfFile;
    Enter();
    g_pfnCallback = pfn;
    int bRet = g_bSelected;
    UNLOCK();
    return bRet;
}

/* ---- chip access ---- */

API int DLL_GPLB32SetOptType(uint8_t byOptCode, uint8_t byOptType)
{
    Enter();
    g_byOptCode = byOptCode;
    g_byOptType = byOptType;
    UNLOCK();
    return 1;
}

/* n register pairs adwRegAdd[i]/adwRegVal[i]: read or write. */
static int RegPairs(int bRead, S_PreReg *p)
{
    uint32_t i;
    for (i = 0; i < p->byRegisterNum; i++)
    {
        if (p->adwRegAdd[i] > 0xFF) return 1;
        if (bRead) p->adwRegVal[i] = g_abyReg[p->adwRegAdd[i]];
        else g_abyReg[p->adwRegAdd[i]] = (uint8_t)p->adwRegVal[i];
    }
    return 0;
}

/* One flash block: entry 0 holds start address and length, the data sits in adwRegVal[1..len].
 * The option pair picks the operation: (5|6,5) read, (0x85,5) write, (0x28,5) erase. */
static int FlashBlock(uint8_t byCmd, S_PreReg *p)
{
    uint32_t i, dwAdd = p->adwRegAdd[0], dwLen = p->adwRegVal[0];
    if (dwAdd + dwLen > FLASH_SIZE) return 1;
    if (byCmd == 1 && g_byOptCode == 0x28)
    {
        memset(g_abyFlash + dwAdd, FLASH_ERASED, dwLen);
        return 0;
    }
    if (dwLen > REG_NUM - 1) return 1;
    for (i = 0; i < dwLen; i++)
    {
        if (byCmd == 0) p->adwRegVal[i + 1] = g_abyFlash[dwAdd + i];
        else g_abyFlash[dwAdd + i] = (uint8_t)p->adwRegVal[i + 1];
    }
    return 0;
}

/* Code 0 reads and 1 writes (registers, or a flash block in block mode), 3 reports slave ID and
 * comm status (0: target answers), 4 writes registers or resets the chip with (5,5), 7 is a
 * command the model accepts. */
static int PassThrough(uint8_t byCmd, S_PreReg *p)
{
    int bBlock = g_byOptType == 5 && (g_byOptCode == 5 || g_byOptCode == 6 ||
                                      g_byOptCode == 0x28 || g_byOptCode == 0x85);
    if (!g_bSelected) return 1;
    switch (byCmd)
    {
    case 0:
    case 1:
        return bBlock ? FlashBlock(byCmd, p) : RegPairs(byCmd == 0, p);
    case 3:
        p->adwRegVal[0] = g_abyReg[0x36];
        p->adwRegVal[1] = 0;
        return 0;
    case 4:
        if (g_byOptCode == 5)
        {
            ChipReset();
            return 0;
        }
        return RegPairs(0, p);
    case 7:
        return 0;
    default:
        return 1;
    }
}

API int DLL_FT8215CmdPassThrough(uint8_t byCmd, S_PreReg *p)
{
    Enter();
    int iRet = PassThrough(byCmd, p);
    UNLOCK();
    return iRet;
}

API int DLL_GPLB32CmdPassThrough(uint8_t byCmd, S_PreReg *p)
{
    return DLL_FT8215CmdPassThrough(byCmd, p);
}

/* Kind 2: speed command word; kind 44: status block; kind 1: motor status. Big-endian words. */
API int DLL_GPLB32DownloaderGetNandID(const char *pszSN, uint32_t dwSize, S_ByteArrayDef *pBuf, int i32Kind)
{
    uint32_t dwNeed = (i32Kind == 1 || i32Kind == 2 || i32Kind == 44) ? (uint32_t)i32Kind : 0;
    int iRet = 1;
    if (i32Kind == 44) SLEEP_MS(POLL_DELAY_MS);
    Enter();
    if (g_bSelected && dwNeed != 0 && dwSize >= dwNeed && dwNeed <= sizeof(pBuf->byStatusBuf) &&
        pszSN != NULL && strcmp(pszSN, g_szSerial) == 0)
    {
        uint16_t wSpeed = (uint16_t)(SpeedCmd() >> 1);
        memset(pBuf->byStatusBuf, 0, dwNeed);
        if (i32Kind == 2)
        {
            pBuf->byStatusBuf[0] = g_abyReg[0x02];
            pBuf->byStatusBuf[1] = g_abyReg[0x03];
        }
        else
        {
            pBuf->byStatusBuf[0] = MotorStatus();
            if (i32Kind == 44)
            {
                pBuf->byStatusBuf[4] = (uint8_t)(wSpeed >> 8);
                pBuf->byStatusBuf[5] = (uint8_t)wSpeed;
            }
        }
        iRet = 0;
    }
    UNLOCK();
    return iRet;
}
