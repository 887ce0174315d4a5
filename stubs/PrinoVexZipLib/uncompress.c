/*
 * Stand-in for PrinoVexZipLib.dll, the native zip library that XL2007 calls and
 * that can't be had on this machine. It holds only the one call XL2007 makes,
 * uncompress, and hands the work to zlib. Zip entries hold raw deflate data with
 * no zlib header, so the stream is opened with negative window bits.
 * Built as libPrinoVexZipLib.so, where Mono's DllImport of "PrinoVexZipLib.dll" finds it.
 */
#include <string.h>
/* zlib declares an uncompress of its own (for zlib-wrapped data): keep its name out of the way. */
#define uncompress zlib_uncompress
#include <zlib.h>
#undef uncompress

int uncompress(unsigned char *dest, int *destLen, const unsigned char *source, int sourceLen)
{
    z_stream stream;
    int status;

    memset(&stream, 0, sizeof(stream));
    stream.next_in = (Bytef *)source;
    stream.avail_in = (uInt)sourceLen;
    stream.next_out = dest;
    stream.avail_out = (uInt)*destLen;

    status = inflateInit2(&stream, -MAX_WBITS);
    if (status != Z_OK)
        return status;
    status = inflate(&stream, Z_FINISH);
    *destLen = (int)stream.total_out;
    inflateEnd(&stream);
    return status == Z_STREAM_END ? Z_OK : status;
}
