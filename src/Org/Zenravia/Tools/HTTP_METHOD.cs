/*
 * Names the two HTTP verbs; PrepareRequest uses each name as the request method.
 */
namespace Org.Zenravia.Tools
{
    public enum HTTP_METHOD
    {
        GET,
        POST
    }
}
