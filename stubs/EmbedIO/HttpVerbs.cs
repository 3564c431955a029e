// Stand-in for the EmbedIO web server library (not served for net48): HttpVerbs, the verbs the project's
// [Route] attributes use.
namespace EmbedIO
{
    public enum HttpVerbs
    {
        Get,
        Post,
        Put,
        Delete,
    }
}
