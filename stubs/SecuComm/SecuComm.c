/* Stand-in for SecuComm.dll, whose CommDecode 012 uses to decode the U8 application server's
 * date reply. No decoder is written: the target stays empty and the result is false, so the
 * server date counts as unreadable and the service-period check refuses. */
int CommDecode(const char *source, char *target)
{
    (void)source;
    if (target)
        target[0] = '\0';
    return 0;
}
