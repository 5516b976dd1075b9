/* Stand-in for POS_CIDR.dll, the OjeSegal USB caller-id device library: reports the library with no
   device attached (0 lines), keeps the registered event callback, and has nothing to save or play.
   Built as libPOS_CIDR.so, which Mono loads for DllImport("POS_CIDR.dll"). */
#include <stdint.h>

typedef void (*cidr_callback)(int line, const uint16_t *msg);

static cidr_callback registered_callback;
static int registered_mask;
static uint16_t info[64];

int CIDR_RegisterEvent(cidr_callback callback, int mask)
{
    registered_callback = callback;
    registered_mask = mask;
    return 0;
}

int CIDR_SaveLine(int line, const uint16_t *fileName, const uint16_t *param)
{
    return 0;
}

int CIDR_PlayLine(int line)
{
    return 0;
}

const uint16_t *CIDR_Info(void)
{
    const char *text = "POS_CIDR stand-in\r\nno device\r\nLines: 0\r\n";
    int i = 0;
    for (; text[i]; i++)
        info[i] = (uint16_t)text[i];
    info[i] = 0;
    return info;
}
