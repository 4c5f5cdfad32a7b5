/*
 * Static flip-tile entry point taking a count, front and back text, and image paths for each tile
 * size and side.
 */
namespace RennoNix.WP8Extensions
{
    public static class LiveTiles
    {
        public static void SetFlipTile(string title, int count, string backTitle, string backContent, string wideBackContent, string smallBackgroundImage, string backgroundImage, string wideBackgroundImage, string backBackgroundImage, string wideBackBackgroundImage)
        {
        }
    }
}
