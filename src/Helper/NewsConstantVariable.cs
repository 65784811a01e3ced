/*
 * Holds the category type key used when querying news categories.
 */
namespace GALREVAN.PortalModules.News.Helper
{
    public static class NewsConstantVariable
    {
        public const string NewCategory = "news-category";
    }
}
