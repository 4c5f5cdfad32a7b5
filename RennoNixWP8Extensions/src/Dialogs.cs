/*
 * Static message-box entry point taking a title and message string.
 */
namespace RennoNix.WP8Extensions
{
    public static class Dialogs
    {
        public static void MessageBox(string title, string message)
        {
        }
    }
}
