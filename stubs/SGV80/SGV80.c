/* Stand-in for SGV80.dll, the U8 licence dongle library: 011 calls GetDogType and the dongle
 * web service (030) calls ReadDogInfo. No dongle and no encryption server is ever present here:
 * ReadDogInfo leaves the caller's buffer empty and reports failure, GetDogType reports neither
 * kind of device. Nothing in it can produce licence data. */

/* 1 for an encryption server, 0 for a dongle; -1: none found. */
int GetDogType(void)
{
    return -1;
}

/* Writes the dongle's "barcode;customer==serverid;dogid" text into the caller's 512-character
 * buffer; with no dongle the buffer stays empty and the result is non-zero. */
int ReadDogInfo(char *buffer)
{
    if (buffer)
        buffer[0] = '\0';
    return -1;
}
