/*
 * Static media entry point that takes a path string to play.
 */
namespace RennoNix.WP8Extensions
{
    public static class MediaPlayer
    {
        public static void Play(string path)
        {
        }
    }
}
