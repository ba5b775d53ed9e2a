// Stand-in for Prime31's GoogleIAB (Google Play in-app billing plugin for Android). There is no
// store here and the client answers unpaid: in the plugin, results come back through
// GoogleIABManager events, which src never subscribes to, so a purchase never completes, an
// inventory query reports nothing owned, and there is nothing to consume.
namespace Prime31
{
    public static class GoogleIAB
    {
        /// <summary>Asks the store what the user owns of SKUS: nothing is ever reported.</summary>
        public static void queryInventory(string[] skus) { }

        /// <summary>Starts buying SKU: no payment happens, so no purchase is ever reported.</summary>
        public static void purchaseProduct(string sku, string developerPayload) { }

        /// <summary>Uses up an owned SKU: nothing is owned, so nothing happens.</summary>
        public static void consumeProduct(string sku) { }
    }
}
