/*
 * HTTP verbs; HttpRequest sends each member's name as the method string.
 */
namespace Lorrorio.Http
{
    public enum HttpMethod
    {
        GET,
        POST,
        PUT,
        DELETE
    }
}
