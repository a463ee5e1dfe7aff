/* Stand-in for the native overlay library RTKSMSMDisplayClient.dll, a renderer: it draws nothing.
   It keeps the size given to SetTarget and hands out blank frames of that size; 0 is success. */
#include <stdint.h>
#include <string.h>

static int s_width, s_height;

intptr_t Init(void) { return 0; }
intptr_t Start(void) { return 0; }
intptr_t Stop(void) { return 0; }
intptr_t OnPaint(void) { return 0; }

intptr_t SetTarget(void *hWnd, void *parentHWnd, int width, int height)
{
    s_width = width;
    s_height = height;
    return 0;
}

intptr_t GetCurrentImageBytes(int *puBytes)
{
    *puBytes = s_width * s_height * 4;
    return 0;
}

intptr_t GetCurrentImage(int *puWidth, int *puHeight, void *pImageData)
{
    *puWidth = s_width;
    *puHeight = s_height;
    memset(pImageData, 0, (size_t)s_width * s_height * 4);
    return 0;
}
