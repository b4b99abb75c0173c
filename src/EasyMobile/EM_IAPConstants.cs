using UnityEngine;

namespace EasyMobile
{
    /// <summary>
    /// Generates static constants for all IAP product's IDs so that they can be accessed from code in a convenient way.
    /// </summary>
    public static class EM_IAPConstants
    {
        /// <summary>
        /// Each value must exactly match its store product ID; const values are compiled into
        /// calling code.
        /// </summary>
        public const string Product_45000COINS = "45000COINS";
        public const string Product_100000COINS = "100000COINS";
        public const string Product_4000COINS = "4000COINS";
        public const string Product_9000COINS = "9000COINS";
        public const string Product_20000COINS = "20000COINS";
    }
}
