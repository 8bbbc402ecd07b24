/*
 * Stands in for TcpFileTransfer.dll, the native library of the client's direct (LAN) file transfer that the client's
 * Business/TCPFileManage/TCPFileManager.cs calls by P/Invoke. It really sends one file over TCP from one client
 * (the sender, TcpSenderInfo) to another (the receiver, TcpReceiverInfo), with the entry points and the callbacks
 * the code registers:
 *
 *   receiver: GetTcpInstance, StartTcp (listens; each connection goes to the socket callback), StartListenerCmdThread
 *             (reads the sender's file announcement and reports it: name, size, sender, file id), StartRecvFileThread
 *             and Accept (saves the file, reporting progress), Cancel (refuses or stops), CloseSocket.
 *   sender:   GetTcpInstance, Connect (the connected callback gets the socket), ChoseFile and SendFile (announce the
 *             file), StartWaitForSendFileThread (sends the file once accepted, reporting progress), CloseSocket.
 *   both:     Send, Recv (plain socket I/O), DeleteTcpInstrance.
 *
 * Progress callbacks use the codes the managed side expects: below 100 while running, exactly 100 when done, -1 when
 * the other side cancelled (or refused), -2 when the connection broke. A socket closed or cancelled here reports
 * nothing more. Between two stand-ins the connection carries: 'F' + the file's announcement, then 'A' (accept) or
 * 'C' (cancel) from the receiver, then the file's bytes, then 'D' (done) from the receiver; 'C' may come at any time.
 * Paths given in Windows form (backslashes) are used with slashes. Mono finds it through the client's dllmap.
 */
#include <errno.h>
#include <netdb.h>
#include <netinet/in.h>
#include <poll.h>
#include <pthread.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/types.h>
#include <unistd.h>
#include <arpa/inet.h>

typedef void (*SocketCallBack)(uint32_t socket, void *tcp);
typedef void (*ConnectedCallBack)(uint32_t socket);
typedef void (*RecvCallBack)(const char *content);
typedef void (*SendFilePercent)(float percent, uint32_t allSize, uint32_t curSize);
typedef void (*RecvFilePercent)(float percent, int64_t allSize, int64_t curSize);
typedef void (*RecvFileInfo)(const char *fileName, int64_t fileSize, const char *senderJid, const char *fileGuid);

#define MAX_FD 65536
#define CHUNK 65536

typedef struct {
    int listener;
    SocketCallBack on_socket;
    int sock; /* the sender's connection */
    char path[4096];
    char jid[512];
    char guid[256];
} Tcp;

/* per socket: 1 once closed or cancelled here (no more callbacks) */
static volatile char done_here[MAX_FD];

static int stopped(int fd)
{
    return fd < 0 || fd >= MAX_FD || done_here[fd];
}

static void fresh(int fd)
{
    if (fd >= 0 && fd < MAX_FD)
        done_here[fd] = 0;
}

static void unix_path(char *path)
{
    for (char *p = path; *p; p++)
        if (*p == '\\')
            *p = '/';
}

static int send_all(int fd, const void *data, size_t len)
{
    const char *p = data;
    while (len > 0) {
        ssize_t n = send(fd, p, len, MSG_NOSIGNAL);
        if (n < 0 && errno == EINTR)
            continue;
        if (n <= 0)
            return -1;
        p += n;
        len -= (size_t)n;
    }
    return 0;
}

static int recv_all(int fd, void *data, size_t len)
{
    char *p = data;
    while (len > 0) {
        ssize_t n = recv(fd, p, len, 0);
        if (n < 0 && errno == EINTR)
            continue;
        if (n <= 0)
            return -1;
        p += n;
        len -= (size_t)n;
    }
    return 0;
}

static int send_str(int fd, const char *s)
{
    uint16_t len = (uint16_t)strlen(s);
    return send_all(fd, &len, 2) || send_all(fd, s, len);
}

static char *recv_str(int fd)
{
    uint16_t len;
    if (recv_all(fd, &len, 2))
        return NULL;
    char *s = calloc(1, (size_t)len + 1);
    if (recv_all(fd, s, len)) {
        free(s);
        return NULL;
    }
    return s;
}

static pthread_t start(void *(*fn)(void *), void *arg)
{
    pthread_t t;
    pthread_create(&t, NULL, fn, arg);
    pthread_detach(t);
    return t;
}

void *GetTcpInstance(void)
{
    Tcp *tcp = calloc(1, sizeof(Tcp));
    tcp->listener = -1;
    tcp->sock = -1;
    return tcp;
}

/* ---------------- receiver ---------------- */

static void *accept_loop(void *arg)
{
    Tcp *tcp = arg;
    int listener = tcp->listener;
    for (;;) {
        int fd = accept(listener, NULL, NULL);
        if (fd < 0) {
            if (errno == EINTR || errno == ECONNABORTED)
                continue;
            return NULL;
        }
        fresh(fd);
        if (tcp->on_socket)
            tcp->on_socket((uint32_t)fd, tcp);
    }
}

int StartTcp(Tcp *tcp, const char *host, uint16_t port, SocketCallBack callBack)
{
    struct sockaddr_in addr;
    memset(&addr, 0, sizeof addr);
    addr.sin_family = AF_INET;
    addr.sin_port = htons(port);
    if (host == NULL || inet_pton(AF_INET, host, &addr.sin_addr) != 1)
        addr.sin_addr.s_addr = htonl(INADDR_ANY);
    int fd = socket(AF_INET, SOCK_STREAM, 0);
    if (fd < 0)
        return 0;
    int one = 1;
    setsockopt(fd, SOL_SOCKET, SO_REUSEADDR, &one, sizeof one);
    if (bind(fd, (struct sockaddr *)&addr, sizeof addr) || listen(fd, 16)) {
        close(fd);
        return 0;
    }
    tcp->listener = fd;
    tcp->on_socket = callBack;
    start(accept_loop, tcp);
    return 1;
}

typedef struct {
    int fd;
    RecvFileInfo on_info;
} CmdJob;

static void *cmd_thread(void *arg)
{
    CmdJob *job = arg;
    char kind;
    char *name = NULL, *jid = NULL, *guid = NULL;
    int64_t size;
    if (recv_all(job->fd, &kind, 1) == 0 && kind == 'F' && recv_all(job->fd, &size, 8) == 0
        && (name = recv_str(job->fd)) && (jid = recv_str(job->fd)) && (guid = recv_str(job->fd))
        && !stopped(job->fd) && job->on_info)
        job->on_info(name, size, jid, guid);
    free(name);
    free(jid);
    free(guid);
    free(job);
    return NULL;
}

void StartListenerCmdThread(Tcp *tcp, uint32_t listener, RecvFileInfo fileInfoCallBack)
{
    (void)tcp;
    CmdJob *job = calloc(1, sizeof(CmdJob));
    job->fd = (int)listener;
    job->on_info = fileInfoCallBack;
    start(cmd_thread, job);
}

typedef struct {
    int fd;
    int64_t size;
    char path[4096];
    RecvFilePercent on_percent;
} RecvJob;

static void *recv_thread(void *arg)
{
    RecvJob *job = arg;
    int fd = job->fd;
    int64_t got = 0;
    char *buf = malloc(CHUNK);
    FILE *file = fopen(job->path, "wb");
    int ok = file != NULL;
    float last = -1;
    while (ok && got < job->size) {
        size_t want = job->size - got < CHUNK ? (size_t)(job->size - got) : CHUNK;
        ssize_t n = recv(fd, buf, want, 0);
        if (n < 0 && errno == EINTR)
            continue;
        if (n <= 0 || fwrite(buf, 1, (size_t)n, file) != (size_t)n) {
            ok = 0;
            break;
        }
        got += n;
        float percent = (float)(got * 100.0 / job->size);
        if (percent >= 100)
            percent = 99.9f;
        if (percent - last >= 1 && !stopped(fd) && job->on_percent) {
            last = percent;
            job->on_percent(percent, job->size, got);
        }
    }
    if (file)
        fclose(file);
    if (ok) {
        char d = 'D';
        send_all(fd, &d, 1);
        if (!stopped(fd) && job->on_percent)
            job->on_percent(100, job->size, got);
    } else {
        if (file)
            remove(job->path);
        if (!stopped(fd) && job->on_percent)
            job->on_percent(-2, job->size, got);
    }
    free(buf);
    free(job);
    return NULL;
}

void StartRecvFileThread(Tcp *tcp, uint32_t socket, int64_t fileSize, const char *fileName, RecvFilePercent percentCallBack)
{
    (void)tcp;
    RecvJob *job = calloc(1, sizeof(RecvJob));
    job->fd = (int)socket;
    job->size = fileSize;
    snprintf(job->path, sizeof job->path, "%s", fileName ? fileName : "");
    unix_path(job->path);
    job->on_percent = percentCallBack;
    start(recv_thread, job);
}

void Accept(Tcp *tcp, uint32_t socket)
{
    (void)tcp;
    char a = 'A';
    send_all((int)socket, &a, 1);
}

void Cancel(Tcp *tcp, uint32_t socket)
{
    (void)tcp;
    char c = 'C';
    if (socket < MAX_FD)
        done_here[socket] = 1;
    send_all((int)socket, &c, 1);
}

/* ---------------- sender ---------------- */

int Connect(Tcp *tcp, const char *host, uint16_t port, ConnectedCallBack callBack)
{
    struct sockaddr_in addr;
    memset(&addr, 0, sizeof addr);
    addr.sin_family = AF_INET;
    addr.sin_port = htons(port);
    if (host == NULL || inet_pton(AF_INET, host, &addr.sin_addr) != 1)
        return 0;
    int fd = socket(AF_INET, SOCK_STREAM, 0);
    if (fd < 0)
        return 0;
    if (connect(fd, (struct sockaddr *)&addr, sizeof addr)) {
        close(fd);
        return 0;
    }
    fresh(fd);
    tcp->sock = fd;
    if (callBack)
        callBack((uint32_t)fd);
    return 1;
}

int ChoseFile(Tcp *tcp, const char *name, const char *senderJid, const char *fileGuid)
{
    snprintf(tcp->path, sizeof tcp->path, "%s", name ? name : "");
    unix_path(tcp->path);
    snprintf(tcp->jid, sizeof tcp->jid, "%s", senderJid ? senderJid : "");
    snprintf(tcp->guid, sizeof tcp->guid, "%s", fileGuid ? fileGuid : "");
    return access(tcp->path, R_OK) == 0 ? 0 : -1;
}

static int64_t file_size(const char *path)
{
    FILE *file = fopen(path, "rb");
    if (!file)
        return -1;
    fseek(file, 0, SEEK_END);
    int64_t size = ftell(file);
    fclose(file);
    return size;
}

int SendFile(Tcp *tcp)
{
    int64_t size = file_size(tcp->path);
    if (size < 0 || tcp->sock < 0)
        return -1;
    const char *name = strrchr(tcp->path, '/');
    name = name ? name + 1 : tcp->path;
    char f = 'F';
    if (send_all(tcp->sock, &f, 1) || send_all(tcp->sock, &size, 8) || send_str(tcp->sock, name)
        || send_str(tcp->sock, tcp->jid) || send_str(tcp->sock, tcp->guid))
        return -1;
    return 0;
}

typedef struct {
    int fd;
    char path[4096];
    SendFilePercent on_percent;
} SendJob;

static void report(SendJob *job, float percent, int64_t all, int64_t cur)
{
    if (!stopped(job->fd) && job->on_percent)
        job->on_percent(percent, (uint32_t)all, (uint32_t)cur);
}

/* a command waiting from the receiver, without blocking: 0 if none */
static char pending_command(int fd)
{
    struct pollfd p = { fd, POLLIN, 0 };
    char c = 0;
    if (poll(&p, 1, 0) > 0 && recv(fd, &c, 1, MSG_DONTWAIT) != 1)
        c = 'E';
    return c;
}

static void *send_thread(void *arg)
{
    SendJob *job = arg;
    int fd = job->fd;
    int64_t size = file_size(job->path), sent = 0;
    char c;
    if (recv_all(fd, &c, 1)) {
        report(job, -2, size, 0);
    } else if (c != 'A') {
        report(job, -1, size, 0);
    } else {
        FILE *file = fopen(job->path, "rb");
        char *buf = malloc(CHUNK);
        float last = -1;
        c = 0;
        while (file && sent < size) {
            c = pending_command(fd);
            if (c)
                break;
            size_t n = fread(buf, 1, CHUNK, file);
            if (n == 0 || send_all(fd, buf, n)) {
                c = pending_command(fd);
                if (!c)
                    c = 'E';
                break;
            }
            sent += n;
            float percent = (float)(sent * 100.0 / size);
            if (percent >= 100)
                percent = 99.9f;
            if (percent - last >= 1) {
                last = percent;
                report(job, percent, size, sent);
            }
        }
        if (file)
            fclose(file);
        free(buf);
        if (!file)
            report(job, -2, size, sent);
        else if (c == 0 && recv_all(fd, &c, 1))
            c = 'E';
        if (file)
            report(job, c == 'D' ? 100 : c == 'C' ? -1 : -2, size, sent);
    }
    free(job);
    return NULL;
}

void StartWaitForSendFileThread(Tcp *tcp, SendFilePercent sendFilePercent)
{
    SendJob *job = calloc(1, sizeof(SendJob));
    job->fd = tcp->sock;
    snprintf(job->path, sizeof job->path, "%s", tcp->path);
    job->on_percent = sendFilePercent;
    start(send_thread, job);
}

/* ---------------- both ---------------- */

int Send(Tcp *tcp, uint32_t socket, const char *buff, int len, int flag)
{
    (void)tcp;
    return (int)send((int)socket, buff, (size_t)len, flag | MSG_NOSIGNAL);
}

int Recv(Tcp *tcp, uint32_t socket, const char *buff, int len, int flag, RecvCallBack callBack)
{
    (void)tcp;
    (void)buff;
    if (len <= 0)
        return 0;
    char *content = calloc(1, (size_t)len + 1);
    int n = (int)recv((int)socket, content, (size_t)len, flag);
    if (n > 0 && callBack)
        callBack(content);
    free(content);
    return n;
}

void CloseSocket(Tcp *tcp, uint32_t socket)
{
    int fd = (int)socket;
    if (fd <= 0 || fd >= MAX_FD || done_here[fd] == 2)
        return;
    done_here[fd] = 2;
    shutdown(fd, SHUT_RDWR);
    close(fd);
    if (tcp && tcp->sock == fd)
        tcp->sock = -1;
}

void DeleteTcpInstrance(Tcp *tcp)
{
    if (!tcp)
        return;
    if (tcp->listener >= 0) {
        shutdown(tcp->listener, SHUT_RDWR);
        close(tcp->listener);
    }
    if (tcp->sock >= 0)
        CloseSocket(tcp, (uint32_t)tcp->sock);
    free(tcp);
}
