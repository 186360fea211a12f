/*
 * Stand-in for the document camera's native SDK library (CamSDK.dll on Windows).
 * The real library drives the camera hardware and is its licence authority; neither is rebuilt
 * here. This stand-in only lists three fixed devices (a main, a deputy and a certificate head)
 * with their formats, resolutions, names, VID and PID, so that the library's own code can run.
 * It always refuses the licence: starting the SDK, opening a camera and every call that needs
 * an authorized camera answer SDK_Result_LackAuthorized, and no frame is ever delivered.
 * Built by the test project with the machine's gcc (libCamSDK.so). CamShow.exe needs CamSDK.dll
 * beside it; MinGW-w64's 64-bit gcc builds it there, the command is in the README.
 */
#include <stdlib.h>
#include <string.h>
#ifdef _WIN32
#include <objbase.h>
#endif

#define SDK_SUCCESS 0
#define SDK_LACK_AUTHORIZED 1
#define SDK_NOT_SUPPORT 3

typedef struct
{
    const char *name;
    int type; /* 0 main, 1 deputy, 2 certificate */
    const char *vid;
    const char *pid;
    const char *formats[2];
    int resolutions[2][3][2];
} Device;

static const Device devices[] = {
    {"Document Camera Main", 0, "0AC8", "3610", {"MJPG", "YUY2"},
     {{{2592, 1944}, {1920, 1080}, {640, 480}}, {{1280, 720}, {800, 600}, {640, 480}}}},
    {"Deputy", 1, "0AC8", "3611", {"MJPG", "YUY2"},
     {{{1280, 720}, {640, 480}, {320, 240}}, {{640, 480}, {320, 240}, {160, 120}}}},
    {"IDCard", 2, "0AC8", "3612", {"MJPG", "YUY2"},
     {{{1600, 1200}, {800, 600}, {640, 480}}, {{800, 600}, {640, 480}, {320, 240}}}},
};

#define DEVICE_COUNT ((int)(sizeof(devices) / sizeof(devices[0])))
#define FORMAT_COUNT 2
#define RESOLUTION_COUNT 3

static int valid(int index) { return index >= 0 && index < DEVICE_COUNT; }

/* The library's licence check: there is no camera licence here, so it always fails. */
int InitializeCamera(void) { return SDK_LACK_AUTHORIZED; }
int DisposeCamera(void) { return SDK_SUCCESS; }

int GetDeviceCount(int *count)
{
    *count = DEVICE_COUNT;
    return SDK_SUCCESS;
}

const char *GetDeviceName(int index) { return valid(index) ? devices[index].name : NULL; }

int GetDeviceType(int index, int *type)
{
    if (!valid(index)) return SDK_NOT_SUPPORT;
    *type = devices[index].type;
    return SDK_SUCCESS;
}

int GetDevVid(int index, char *vid)
{
    if (!valid(index)) return SDK_NOT_SUPPORT;
    strcpy(vid, devices[index].vid);
    return SDK_SUCCESS;
}

int GetDevPid(int index, char *pid)
{
    if (!valid(index)) return SDK_NOT_SUPPORT;
    strcpy(pid, devices[index].pid);
    return SDK_SUCCESS;
}

int GetDeviceVideoFormatCount(int index, int *count)
{
    if (!valid(index)) return SDK_NOT_SUPPORT;
    *count = FORMAT_COUNT;
    return SDK_SUCCESS;
}

/* The caller's marshaller frees a returned string, so it is a fresh copy (CoTaskMemFree on Windows). */
char *GetDeviceVideoFormatName(int index, int format)
{
    if (!valid(index) || format < 0 || format >= FORMAT_COUNT) return NULL;
#ifdef _WIN32
    const char *name = devices[index].formats[format];
    return strcpy(CoTaskMemAlloc(strlen(name) + 1), name);
#else
    return strdup(devices[index].formats[format]);
#endif
}

int GetDeviceResolutionCount(int index, int format, int *count)
{
    if (!valid(index) || format < 0 || format >= FORMAT_COUNT) return SDK_NOT_SUPPORT;
    *count = RESOLUTION_COUNT;
    return SDK_SUCCESS;
}

int GetDeviceResolution(int index, int format, int resolution, int *width, int *height)
{
    if (!valid(index) || format < 0 || format >= FORMAT_COUNT || resolution < 0 || resolution >= RESOLUTION_COUNT)
        return SDK_NOT_SUPPORT;
    *width = devices[index].resolutions[format][resolution][0];
    *height = devices[index].resolutions[format][resolution][1];
    return SDK_SUCCESS;
}

/* Everything below needs an authorized camera and is refused. */
int OpenCamera(int index, int format, int width, int height) { return SDK_LACK_AUTHORIZED; }
int CloseCamera(int index) { return SDK_LACK_AUTHORIZED; }
int RegisterFrameReceived(int index, void *handler) { return SDK_LACK_AUTHORIZED; }
int RegisterDeviceChanged(void *handler) { return SDK_LACK_AUTHORIZED; }
int SetDeviceVideoFormat(int index, int format) { return SDK_LACK_AUTHORIZED; }
int SetDeviceResolution(int index, int width, int height) { return SDK_LACK_AUTHORIZED; }
int SetCropRectangle(int index, int left, int top, int right, int bottom) { return SDK_LACK_AUTHORIZED; }
int SnapshotCapture(int index, char *path) { return SDK_LACK_AUTHORIZED; }
int SetImageWatermark(int index, const char *content, int position, int fontSize, const char *font, int italic,
                      int underline, int weight, float angle, float transparent, int r, int g, int b, int on)
{
    return SDK_LACK_AUTHORIZED;
}
int camSetImageDenoise(int index, int on) { return SDK_LACK_AUTHORIZED; }
int AutoCropArea(int index, int cropType) { return SDK_LACK_AUTHORIZED; }
int SetAdjust(int index, int type) { return SDK_LACK_AUTHORIZED; }
int SetImageColorStyle(int index, int type) { return SDK_LACK_AUTHORIZED; }
int RotateCapture(int index, int mode) { return SDK_LACK_AUTHORIZED; }
int camSetImageDPI(int index, int x, int y) { return SDK_LACK_AUTHORIZED; }
int camSetImageJPGQuanlity(int index, int quality) { return SDK_LACK_AUTHORIZED; }
int camShowImageSettingWindow(int index) { return SDK_LACK_AUTHORIZED; }
int SetImageFileSign(int index, int on) { return SDK_LACK_AUTHORIZED; }
int CheckImageFileSign(const char *path, int *valid_sign)
{
    *valid_sign = 0;
    return SDK_LACK_AUTHORIZED;
}
int StartAutoCapture(int index, int type, int param, void *handler) { return SDK_LACK_AUTHORIZED; }
int StopAutoCapture(int index) { return SDK_LACK_AUTHORIZED; }
int AutoFocus(int index, int type) { return SDK_LACK_AUTHORIZED; }
int NameByIDCard(int index, int type) { return SDK_LACK_AUTHORIZED; }
int coderNameByBarcode(int index, int on, int left, int top, int right, int bottom) { return SDK_LACK_AUTHORIZED; }
int coderInitBarcoder(void) { return SDK_LACK_AUTHORIZED; }
int coderUnInitBarcoder(void) { return SDK_LACK_AUTHORIZED; }
char *coderRecognizeBarcode(const char *src, int left, int top, int right, int bottom) { return NULL; }
char *coderRecognizeBarcodeByBuffer(const char *src, int w, int h, int size, int left, int top, int right, int bottom)
{
    return NULL;
}
int ocrGetLanguageCount(int *count) { return SDK_LACK_AUTHORIZED; }
int ocrGetLanguageName(int index, char *name) { return SDK_LACK_AUTHORIZED; }
int ocrAddImageFileToOCRList(const char *path) { return SDK_LACK_AUTHORIZED; }
int ocrCombineToFile(const char *path, int language) { return SDK_LACK_AUTHORIZED; }
int InitIDCardOCR(void) { return SDK_LACK_AUTHORIZED; }
int UnInitIDCardOCR(void) { return SDK_LACK_AUTHORIZED; }
char *RecognizeIDCard_OCR(const char *imagePath, const char *headerPath) { return NULL; }
int camUpdataFileHttp(const char *file, const char *url, const char *param, const char *response)
{
    return SDK_LACK_AUTHORIZED;
}
int camUpdataFileFtp(const char *file, const char *ftp, const char *user, const char *password, const char *target)
{
    return SDK_LACK_AUTHORIZED;
}
int camEnableBuzzer(int index, int count, int duration, int interval) { return SDK_LACK_AUTHORIZED; }
int KeyOpenDevice(void) { return SDK_LACK_AUTHORIZED; }
int KeyRegCallBackKeyRecept(void *handler) { return SDK_LACK_AUTHORIZED; }
int KeySetLedState(int state) { return SDK_LACK_AUTHORIZED; }
int KeyCloseDevice(void) { return SDK_LACK_AUTHORIZED; }
