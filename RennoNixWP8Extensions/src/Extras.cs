/*
 * Static rate-reminder entry point taking a title and message text.
 */
namespace RennoNix.WP8Extensions
{
    public static class Extras
    {
        public static void ShowRateReminder(string title, string message)
        {
        }
    }
}
