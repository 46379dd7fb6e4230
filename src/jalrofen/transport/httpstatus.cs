/*
 * HTTP status codes as an enum; only ok (200) is named.
 */
namespace jalrofen.transport
{
    enum httpstatus
    {
        ok = 200,
    }
}
