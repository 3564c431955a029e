// Stand-in for the EmbedIO web server library (not served for net48): HttpListenerMode. Only the EmbedIO mode
// (the library's own listener) is used, and that is the only listener this stand-in has.
namespace EmbedIO
{
    public enum HttpListenerMode
    {
        EmbedIO,
    }
}
