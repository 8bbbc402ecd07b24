/*
 * Stand-in for the native media engine vie_voe_api.dll (camera, microphone, screen capture and the connection to
 * the multi-party media server) that the client's MultiplayerAV/Media/MediaWorker calls. A plain stand-in: one camera
 * ("Stand-in camera", 640x480 at 15 frames, no picture) and one microphone (no sound); every call succeeds. A
 * connect answers, as the engine does, with AV_EVENT_CONNECT (success) through the MEDIA_RECV_CB given to
 * AVInitialize, from another thread a moment later. Devices and requests get channel numbers that differ from
 * process to process, since each client runs its own engine. Mono finds it as libvie_voe_api.so beside the client.
 */
#include <pthread.h>
#include <stdint.h>
#include <string.h>
#include <unistd.h>

typedef void (*MEDIA_RECV_CB)(int eventType, uint32_t data, uint8_t success);
typedef void (*USB_CAM_CB)(int eventType, const char *deviceID);

#define AV_EVENT_CONNECT 1

typedef struct { uint32_t width, height, maxRate; } VideoCapbility;
typedef struct { int capid, viecapid, type; } tDesktop;

static MEDIA_RECV_CB media_cb;
static int mic_volume = 200, speaker_volume = 200;
static uint32_t next_id;
static pthread_mutex_t lock = PTHREAD_MUTEX_INITIALIZER;

static uint32_t new_id(void)
{
    uint32_t id;
    pthread_mutex_lock(&lock);
    if (next_id == 0)
        next_id = (uint32_t)(getpid() % 100000) * 1000 + 1;
    id = next_id++;
    pthread_mutex_unlock(&lock);
    return id;
}

uint8_t AVInitialize(MEDIA_RECV_CB callback, USB_CAM_CB usbcall)
{
    (void)usbcall;
    media_cb = callback;
    return 1;
}

void AVRelease(void) { media_cb = 0; }

static void *report_connect(void *arg)
{
    uint32_t session = (uint32_t)(uintptr_t)arg;
    usleep(100 * 1000);
    if (media_cb)
        media_cb(AV_EVENT_CONNECT, session, 1);
    return 0;
}

uint32_t AVConnect(const char *ip, uint32_t port, int type)
{
    pthread_t t;
    uint32_t session = new_id();
    (void)ip; (void)port; (void)type;
    if (pthread_create(&t, 0, report_connect, (void *)(uintptr_t)session) == 0)
        pthread_detach(t);
    return session;
}

uint8_t AVDisconnect(uint32_t sessionID, int type) { (void)sessionID; (void)type; return 1; }

void AVSetMicVolume(int volume) { mic_volume = volume; }
int AVGetMicVolume(void) { return mic_volume; }
void AVSetSpeakerVolume(int volume) { speaker_volume = volume; }
int AVGetSpeakerVolume(void) { return speaker_volume; }

int AVGetVideoDevNum(void) { return 1; }
int AVGetVoiceDevNum(void) { return 1; }

static uint8_t copy_name(int index, char *buffer, const char *name)
{
    if (index != 0 || buffer == 0)
        return 0;
    strcpy(buffer, name); /* the callers' buffers hold 128 bytes */
    return 1;
}

uint8_t AVGetVideoDevInfoC_Sharp(int index, char *deviceName, char *deviceID)
{
    return copy_name(index, deviceName, "Stand-in camera") && copy_name(index, deviceID, "stand-in-camera-0");
}

uint8_t AVGetVoiceDevInfo(int deviceIndex, char *deviceName) { return copy_name(deviceIndex, deviceName, "Stand-in microphone"); }

int AVGetVideoAblityNum(int deviceIndex) { return deviceIndex == 0 ? 1 : 0; }

int AVGetVideoAblity(int deviceIndex, int index, VideoCapbility *info)
{
    if (deviceIndex != 0 || index != 0 || info == 0)
        return -1;
    info->width = 640;
    info->height = 480;
    info->maxRate = 15;
    return 0;
}

uint32_t AVOpenCameraEx(const char *deviceID, uint32_t width, uint32_t height, uint32_t rate, void *window)
{
    (void)deviceID; (void)width; (void)height; (void)rate; (void)window;
    return new_id();
}

void AVCloseCamera(int deviceIndex, uint32_t channelID) { (void)deviceIndex; (void)channelID; }

uint32_t AVOpenScreen(tDesktop *info, void *window, int type)
{
    (void)window; (void)type;
    if (info)
        info->viecapid = 0;
    return new_id();
}

void AVCloseScreen(int nDevIndex, uint32_t uChannelID) { (void)nDevIndex; (void)uChannelID; }

uint32_t AVOpenMic(int deviceIndex) { (void)deviceIndex; return new_id(); }

void AVCloseMic(uint32_t channelID) { (void)channelID; }

uint8_t AVRequestVideo(uint32_t channelID, void *window) { (void)channelID; (void)window; return 1; }
void AVRefuseVideo(uint32_t channelID) { (void)channelID; }
uint8_t AVRequestVoice(uint32_t channelID) { (void)channelID; return 1; }
void AVRefuseVoice(uint32_t channelID) { (void)channelID; }
void AVAudioMute(uint32_t channelID, int mute) { (void)channelID; (void)mute; }
uint8_t AVChangeWin(uint32_t videoChannelID, void *win, uint8_t local) { (void)videoChannelID; (void)win; (void)local; return 1; }
void AVTrackPlay(int mute) { (void)mute; }
