/* Stand-in for Windows Installer's msi.dll: prints what Session.Log logs, as ASCII. */
#include <stdio.h>

static unsigned int fields;
static char text[1024];

int MsiCreateRecord(unsigned int count)
{
    fields = count;
    text[0] = 0;
    return 2;
}

unsigned int MsiRecordGetFieldCount(int record)
{
    return fields;
}

unsigned int MsiRecordSetString(int record, unsigned int field, const unsigned short *value)
{
    int length = 0;
    for (; value && *value && length < 1023; value++)
    {
        text[length++] = *value < 0x80 ? *value : '?';
    }
    text[length] = 0;
    return 0;
}

int MsiProcessMessage(int session, unsigned int type, int record)
{
    printf("%s\n", text);
    fflush(stdout);
    return 0;
}

unsigned int MsiCloseHandle(int handle)
{
    return 0;
}
