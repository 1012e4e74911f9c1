/*
 * Contract for a type that renders itself as a URL fragment through GetUrl.
 */
namespace ValraTix
{
    public interface UrlElement
    {
        string GetUrl();
    }
}
