/*
 * Static sharing and marketplace entry points: status and link sharing, plus parameterless review
 * and detail calls and a search by term.
 */
namespace RennoNix.WP8Extensions
{
    public static class Tasks
    {
        public static void ShareStatus(string status)
        {
        }

        public static void ShareLink(string title, string url, string message)
        {
        }

        public static void MarketplaceReview()
        {
        }

        public static void MarketplaceDetail()
        {
        }

        public static void MarketplaceSearch(string term)
        {
        }
    }
}
