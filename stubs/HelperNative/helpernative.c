/*
 * Stands in for the two functions of Windows' own kernel32.dll that IMPP.Helper (UtilsFile)
 * calls to see whether a file is in use before deleting or zipping it: _lopen and CloseHandle.
 * Mapped in IMPP.Helper.dll.config with Mono's dllmap.
 *
 * _lopen opens the file for reading and writing (a Windows path's backslashes read as '/') and
 * gives the descriptor, or -1 (HFILE_ERROR) when it cannot be opened; CloseHandle closes it.
 * Linux has no share modes, so a file another program holds open is not reported as in use.
 */
#include <fcntl.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

intptr_t _lopen(const char *pathName, int readWrite)
{
    char *path = strdup(pathName);
    int fd;
    (void)readWrite;
    if (path == NULL)
        return -1;
    for (char *p = path; *p; p++)
        if (*p == '\\')
            *p = '/';
    fd = open(path, O_RDWR);
    free(path);
    return fd;
}

int CloseHandle(intptr_t handle)
{
    return handle >= 0 && close((int)handle) == 0;
}
