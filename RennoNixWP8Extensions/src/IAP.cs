/*
 * Static in-app purchase API: a purchase call, an event carrying a product id, and a purchased
 * query that returns true for any id.
 */
using System;

namespace RennoNix.WP8Extensions
{
    public static class IAP
    {
        public static event Action<string> ProductPurchased; 

        public static void PurchaseProduct(string productId) 
        {
        }

        public static bool IsPurchased(string productId) 
        {
            return true;
        }
    }
}
