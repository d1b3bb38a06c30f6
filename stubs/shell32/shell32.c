/* Stand-in for the Windows shell32.dll under Mono on Linux, for ShellExecute, with which ChrCalib
 * opens a data or method file in the program registered for its type (stubs/Native.targets maps
 * shell32.dll to this library). No program is registered here for those types: it answers as
 * Windows does then, with an error code of 32 or less and nothing started. */
#include <stdlib.h>
#include <string.h>
#include <unistd.h>

#define ERROR_FILE_NOT_FOUND 2
#define SE_ERR_NOASSOC 31

long ShellExecute(int window, const char *verb, const char *file, const char *parameters,
                  const char *folder, int show)
{
    char *path, *c;
    int found;
    if (!file)
        return ERROR_FILE_NOT_FOUND;
    path = strdup(file);
    for (c = path; *c; c++)
        if (*c == '\\')
            *c = '/';
    found = access(path, F_OK) == 0;
    free(path);
    return found ? SE_ERR_NOASSOC : ERROR_FILE_NOT_FOUND;
}
