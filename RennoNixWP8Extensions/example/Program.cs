/*
 * Each call is followed by a line that names it, so if a call throws, the last printed line shows
 * how far the run got.
 */
using System;
using RennoNix.WP8Extensions;

// Calls each member of the library once and prints what came back.
public static class Program
{
	public static void Main()
	{
		Dialogs.MessageBox("Title", "Message");
		Console.WriteLine("Dialogs.MessageBox: returned");
		Extras.ShowRateReminder("Rate", "Do you like the game?");
		Console.WriteLine("Extras.ShowRateReminder: returned");
		// The handler is added before the purchase, so an event raised during PurchaseProduct is
		// printed.
		IAP.ProductPurchased += id => Console.WriteLine("IAP.ProductPurchased: " + id);
		IAP.PurchaseProduct("product");
		Console.WriteLine("IAP.PurchaseProduct: returned");
		// The purchase state is read after buying, for the same product id.
		Console.WriteLine("IAP.IsPurchased: " + IAP.IsPurchased("product"));
		LiveTiles.SetFlipTile("Title", 1, "Back", "Content", "Wide", "small.png", "tile.png", "wide.png", "back.png", "wideback.png");
		Console.WriteLine("LiveTiles.SetFlipTile: returned");
		MediaPlayer.Play("music.mp3");
		Console.WriteLine("MediaPlayer.Play: returned");
		Tasks.ShareStatus("status");
		Console.WriteLine("Tasks.ShareStatus: returned");
		Tasks.ShareLink("Title", "http://example.com", "message");
		Console.WriteLine("Tasks.ShareLink: returned");
		Tasks.MarketplaceReview();
		Console.WriteLine("Tasks.MarketplaceReview: returned");
		Tasks.MarketplaceDetail();
		Console.WriteLine("Tasks.MarketplaceDetail: returned");
		Tasks.MarketplaceSearch("term");
		Console.WriteLine("Tasks.MarketplaceSearch: returned");
	}
}
