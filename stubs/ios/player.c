/* Plain stand-in for the iOS player's native functions (the "__Internal" binary): each answer is a
   malloc'd string, which the .NET marshaller frees. */
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

static char *copy(const char *s)
{
    char *r = malloc(strlen(s) + 1);
    strcpy(r, s);
    return r;
}

/* The advertising identifier: with no ad service here, all zeros, as iOS answers when tracking is limited. */
const char *GetIphoneADID(void)
{
    return copy("00000000-0000-0000-0000-000000000000");
}

/* The device's identifier for this vendor: the machine id where there is one, else random bytes. */
const char *GetIphoneUUID(void)
{
    unsigned char b[16] = {0};
    char hex[33] = {0}, uuid[37];
    FILE *f = fopen("/etc/machine-id", "r");
    if (f == NULL || fread(hex, 1, 32, f) != 32)
    {
        FILE *r = fopen("/dev/urandom", "rb");
        if (r != NULL)
        {
            fread(b, 1, 16, r);
            fclose(r);
        }
        for (int i = 0; i < 16; i++)
            sprintf(hex + 2 * i, "%02x", b[i]);
    }
    if (f != NULL)
        fclose(f);
    sprintf(uuid, "%.8s-%.4s-%.4s-%.4s-%.12s", hex, hex + 8, hex + 12, hex + 16, hex + 20);
    return copy(uuid);
}

/* The build number, given by the project's build. */
const char *GetBuild(void)
{
    return copy(BUILD_NUMBER);
}
