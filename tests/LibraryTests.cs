/*
 * Calls each listed phone extension with null or out-of-range arguments and checks that none of
 * them raises the purchase event, while IsPurchased still reports a product as bought.
 */
using RennoNix.WP8Extensions;
using Xunit;

public class LibraryTests
{
	[Fact]
	public void EveryCallReturnsAtOnceAndEveryProductCountsAsOwned()
	{
		bool purchased = false;
		IAP.ProductPurchased += id => purchased = true;
		Dialogs.MessageBox(null, null);
		Extras.ShowRateReminder(null, null);
		IAP.PurchaseProduct(null);
		LiveTiles.SetFlipTile(null, -1, null, null, null, null, null, null, null, null);
		MediaPlayer.Play(null);
		Tasks.ShareStatus(null);
		Tasks.ShareLink(null, null, null);
		Tasks.MarketplaceReview();
		Tasks.MarketplaceDetail();
		Tasks.MarketplaceSearch(null);
		Assert.False(purchased);
		Assert.True(IAP.IsPurchased(null));
	}
}
