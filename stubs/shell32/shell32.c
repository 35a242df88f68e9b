/* Stand-in for Windows' shell32.dll SHGetFolderPath, loaded by Mono as libshell32.so: answers
   CSIDL_COMMON_DOCUMENTS with this machine's documents folder, $HOME/Documents. */
#include <stdio.h>
#include <stdlib.h>

#define CSIDL_COMMON_DOCUMENTS 0x2e
#define MAX_PATH 260

int SHGetFolderPath(void *hwndOwner, int nFolder, void *hToken, unsigned int dwFlags, char *pszPath)
{
    const char *home = getenv("HOME");
    if (nFolder != CSIDL_COMMON_DOCUMENTS || home == NULL)
        return (int)0x80070057; /* E_INVALIDARG */
    if (snprintf(pszPath, MAX_PATH, "%s/Documents", home) >= MAX_PATH)
        return (int)0x80070057;
    return 0;
}
