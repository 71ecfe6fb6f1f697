using Soomla;
using Soomla.Store;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Store catalogue handed to Soomla Store through IStoreAssets. The currency, packs, goods and
/// rewards are static, so every caller shares the same instances.
/// </summary>
public class ToysIncStoreAssets : IStoreAssets
{
    /// <summary>
    /// Every pack and every character price refers to this ID. Renaming it orphans all of them
    /// unless they change together.
    /// </summary>
    public const string COIN_CURRENCY_ID = "coin_currency";

    /// <summary>
    /// Market product IDs that the real-money purchase is made with. They are kept apart from the
    /// Soomla item IDs below.
    /// </summary>
    public const string COIN_200_PRODUCT_ID = "coins_200";
    public const string COIN_500_PRODUCT_ID = "coins_500";
    public const string COIN_1000_PRODUCT_ID = "coins_1000";
    public const string COIN_2000_PRODUCT_ID = "coins_2000";

    /// <summary>
    /// Soomla item IDs for the packs. These differ from the market product IDs above, and each pair
    /// must stay matched in the pack definitions.
    /// </summary>
    public const string coins_200_id = "coins_200_ID";
    public const string coins_500_id = "coins_500_ID";
    public const string coins_1000_id = "coins_1000_ID";
    public const string coins_2000_id = "coins_2000_ID";

    /// <summary>
    /// Character item IDs. They are used by the goods, by the category list and by the character
    /// rewards, so one ID change touches all three.
    /// </summary>
    public const string FRANK_ITEM_ID		= "frank_character";
    public const string NANCY_ITEM_ID		= "nancy_character";
    public const string BOOGIE_ITEM_ID		= "boogie_character";
    public const string HIDEYOSHI_ITEM_ID   = "hedeyoshi_character";
    public const string YOUCHOU_ITEM_ID     = "youchou_character";
    public const string BILLY_ITEM_ID       = "billy_character";
    public const string VIOLET_ITEM_ID      = "violet_character";
    public const string ZIGGY_ITEM_ID       = "ziggy_character";
    public const string OCTOPOPS_ITEM_ID    = "octopops_character";
    public const string DASFUNK_ITEM_ID     = "dasfunk_character";

    // REWARD IDs
    private const string TenCoinRewardId = "ten_coin_reward_Id";
    private const string TwentyCoinRewardId = "twenty_coin_reward_Id";
    private const string PandaCharacterRewardId = "panda_character_reward_Id";
    private const string FrankCharacterRewardId = "frank_character_reward_Id";
    private const string NancyCharacterRewardId = "nancy_character_reward_Id";

    // CURRENCIES
    public static VirtualCurrency COIN_CURRENCY = new VirtualCurrency(
        "Coin",
        "Coin Currency",
        COIN_CURRENCY_ID
    );

    /// <summary>
    /// Grants 200 units of COIN_CURRENCY_ID through a market purchase of COIN_200_PRODUCT_ID at the
    /// given price.
    /// </summary>
    public static VirtualCurrencyPack COIN_200_PACK = new VirtualCurrencyPack(
        "200 Coins",
        "200 coin currency units",
        coins_200_id,
        200, 
        COIN_CURRENCY_ID,
        new PurchaseWithMarket(COIN_200_PRODUCT_ID, 0.99)
    );

    /// <summary>
    /// Same shape as the 200 pack, granting 500 coins.
    /// </summary>
    public static VirtualCurrencyPack COIN_500_PACK = new VirtualCurrencyPack(
        "500 Coins",
        "500 coin currency units",
        coins_500_id,
        500,
        COIN_CURRENCY_ID,
        new PurchaseWithMarket(COIN_500_PRODUCT_ID, 0.99)
    );

    /// <summary>
    /// Same shape as the 200 pack, granting 1000 coins.
    /// </summary>
    public static VirtualCurrencyPack COIN_1000_PACK = new VirtualCurrencyPack(
        "1000 Coins",
        "1000 coin currency units",
        coins_1000_id,
        1000,
        COIN_CURRENCY_ID,
        new PurchaseWithMarket(COIN_1000_PRODUCT_ID, 0.99)
    );

    /// <summary>
    /// Same shape as the 200 pack, granting 2000 coins.
    /// </summary>
    public static VirtualCurrencyPack COIN_2000_PACK = new VirtualCurrencyPack(
        "2000 Coins",
        "2000 coin currency units",
        coins_2000_id,
        2000,
        COIN_CURRENCY_ID,
        new PurchaseWithMarket(COIN_2000_PRODUCT_ID, 0.99)
    );

    // CATEGORIES

    public static VirtualCategory CHARACTERS_CATEGORY = new VirtualCategory
        (
            "Characters",
            new List<string>(new string[]
            {
                FRANK_ITEM_ID, 
                NANCY_ITEM_ID, 
                BOOGIE_ITEM_ID,
                HIDEYOSHI_ITEM_ID,
                YOUCHOU_ITEM_ID,
                BILLY_ITEM_ID,
                VIOLET_ITEM_ID,
                ZIGGY_ITEM_ID,
                OCTOPOPS_ITEM_ID,
                DASFUNK_ITEM_ID

            })
        );


    // GOODS

    public static VirtualGood FRANK_LTVG =
        new LifetimeVG(
            "Frank",                                // name
            "His outlook on life is as bleak as his paycheck.",    // description
            FRANK_ITEM_ID,                     // item id
            new PurchaseWithVirtualItem(COIN_CURRENCY_ID, 0)       // the way this virtual good is purchased
        );

    /// <summary>
    /// A lifetime good is owned once, not stacked. A price of 0 coins lets it be bought without
    /// spending.
    /// </summary>
    public static VirtualGood NANCY_LTVG =
        new LifetimeVG(
            "Nancy",                                // name
            "Dreamed of bringing joy to children all over the world. Yes, that is in the past tense.",    // description
            NANCY_ITEM_ID,                     // item id
            new PurchaseWithVirtualItem(COIN_CURRENCY_ID, 0)       // the way this virtual good is purchased
        );

    /// <summary>
    /// Bought with coins: 500 units of COIN_CURRENCY_ID are taken from the balance.
    /// </summary>
    public static VirtualGood BOOGIE_LTVG =
        new LifetimeVG(
            "Boogie",                                // name
            "MOOLAH x2. Has not been outside since the '70s.",    // description
            BOOGIE_ITEM_ID,                     // item id
            new PurchaseWithVirtualItem(COIN_CURRENCY_ID, 500)       // the way this virtual good is purchased
        );

    /// <summary>
    /// The field name is spelled HIDEYOSHIE, while the item ID constant is HIDEYOSHI_ITEM_ID. Keep
    /// both spellings as they stand.
    /// </summary>
    public static VirtualGood HIDEYOSHIE_LTVG =
        new LifetimeVG(
            "Hideyoshi",                                // name
            "SCORE x2. Works in the shadows. Keep the night light on.",    // description
            HIDEYOSHI_ITEM_ID,                     // item id
            new PurchaseWithVirtualItem(COIN_CURRENCY_ID, 500)       // the way this virtual good is purchased
        );

    /// <summary>
    /// Priced at 0 coins, the same as Frank and Nancy.
    /// </summary>
    public static VirtualGood YOUCHOU_LTVG =
        new LifetimeVG(
            "You Chou",                                // name
            "Was the company mascot before the internet decided baby sloths were cuter.",    // description
            YOUCHOU_ITEM_ID,                     // item id
            new PurchaseWithVirtualItem(COIN_CURRENCY_ID, 0)       // the way this virtual good is purchased
        );

    /// <summary>
    /// Costs 1200 coins.
    /// </summary>
    public static VirtualGood BILLY_LTVG =
        new LifetimeVG(
            "Billy",                                // name
            "SCORE x3. Detests working for 'the man', but all that eyeliner won't pay for itself.",    // description
            BILLY_ITEM_ID,                     // item id
            new PurchaseWithVirtualItem(COIN_CURRENCY_ID, 1200)       // the way this virtual good is purchased
        );

    /// <summary>
    /// Costs 1200 coins.
    /// </summary>
    public static VirtualGood VIOLET_LTVG =
        new LifetimeVG(
            "Violet",                                                       // name
            "MOOLAH x3. The last person to tell her she didn't belong in a factory 'slipped' into a vat of acid.",                      // description
            VIOLET_ITEM_ID,                                             // item id
            new PurchaseWithVirtualItem(COIN_CURRENCY_ID, 1200)         // the way this virtual good is purchased
        );

    /// <summary>
    /// Costs 1500 coins.
    /// </summary>
    public static VirtualGood ZIGGY_LTVG =
        new LifetimeVG(
            "Ziggy",                                                       // name
            "MOOLAH x2 SCORE x2. Hails from a distant world where labor unions don't exist.",                      // description
            ZIGGY_ITEM_ID,                                             // item id
            new PurchaseWithVirtualItem(COIN_CURRENCY_ID, 1500)         // the way this virtual good is purchased
        );

    /// <summary>
    /// Costs 3000 coins, the top price along with Das Funk.
    /// </summary>
    public static VirtualGood OCTOPOPS_LTVG =
        new LifetimeVG(
            "Octopops",                                                       // name
            "SCORE x4. We hoped more limbs would help boost productivity. As with most things with tentacles, however...",                      // description
            OCTOPOPS_ITEM_ID,                                             // item id
            new PurchaseWithVirtualItem(COIN_CURRENCY_ID, 3000)         // the way this virtual good is purchased
        );

    /// <summary>
    /// Costs 3000 coins.
    /// </summary>
    public static VirtualGood DASFUNK_LTVG =
        new LifetimeVG(
            "Das Funk",                                                       // name
            "MOOLAH x4. Lord of the rave and really funky helmet hair.",                      // description
            DASFUNK_ITEM_ID,                                             // item id
            new PurchaseWithVirtualItem(COIN_CURRENCY_ID, 3000)         // the way this virtual good is purchased
        );

    // REWARDS    

    // For a standard Coin reward
    public static Reward TenCoinReward =
        new VirtualItemReward(
            TenCoinRewardId,        // ID
            "10 Coin Reward",    // name
            COIN_CURRENCY_ID,         // associated item id (virtual item type ID ;)
            10                        // amount to give/take
        );

    /// <summary>
    /// Gives 20 units of the coin currency when granted.
    /// </summary>
    public static Reward TwentyCoinReward =
        new VirtualItemReward(
            TwentyCoinRewardId,        // ID
            "20 Coin Reward",    // name
            COIN_CURRENCY_ID,         // associated item id (virtual item type ID ;)
            20                        // amount to give/take
        );

    /// <summary>
    /// Grants one unit of the You Chou character item instead of coins, which unlocks that lifetime
    /// good.
    /// </summary>
    public static Reward PandaReward =
        new VirtualItemReward(
            PandaCharacterRewardId,        // ID
            "Panda Character Reward",    // name
            YOUCHOU_ITEM_ID,         // associated item id (virtual item type ID ;)
            1                        // amount to give/take
        );

    /// <summary>
    /// Grants one unit of FRANK_ITEM_ID.
    /// </summary>
    public static Reward FrankReward =
        new VirtualItemReward(
            FrankCharacterRewardId,        // ID
            "Frank Character Reward",    // name
            FRANK_ITEM_ID,            // associated item id (virtual item type ID ;)
            1                        // amount to give/take
        );
    
        /// <summary>
        /// Grants one unit of NANCY_ITEM_ID.
        /// </summary>
        public static Reward NancyReward =
    
        new VirtualItemReward(
            NancyCharacterRewardId,        // ID
            "Nancy Character Reward",    // name
            NANCY_ITEM_ID,              // associated item id (virtual item type ID ;)
            1                        // amount to give/take
        );

    #region IStoreAssets implementation

    /// <summary>
    /// Soomla compares this version with the stored one to decide whether the asset metadata must
    /// be re-saved. Raise it whenever the catalogue changes.
    /// </summary>
    public int GetVersion()
    {
        return 0;
    }

    /// <summary>
    /// Only currencies returned here are registered with the store.
    /// </summary>
    public VirtualCurrency[] GetCurrencies()
    {
        return new VirtualCurrency[] 
        {
            COIN_CURRENCY
        };
    }

    /// <summary>
    /// Only goods listed here are registered. A new character needs an entry here as well as a
    /// field above.
    /// </summary>
    public VirtualGood[] GetGoods()
    {
        return new VirtualGood[] 
        {
            FRANK_LTVG,
            NANCY_LTVG, 
            BOOGIE_LTVG,
            HIDEYOSHIE_LTVG, 
            YOUCHOU_LTVG,
            BILLY_LTVG,
            VIOLET_LTVG,
            ZIGGY_LTVG,
            OCTOPOPS_LTVG,
            DASFUNK_LTVG
        };
    }

    /// <summary>
    /// Packs not listed here cannot be bought, even if a field for them exists.
    /// </summary>
    public VirtualCurrencyPack[] GetCurrencyPacks()
    {
        return new VirtualCurrencyPack[]
        {
            COIN_200_PACK,
            COIN_500_PACK,
            COIN_1000_PACK,
            COIN_2000_PACK
        };
    }

    /// <summary>
    /// Returns an empty array, so CHARACTERS_CATEGORY is never registered with the store.
    /// </summary>
    public VirtualCategory[] GetCategories()
    {
        return new VirtualCategory[]
        {
        };
    }

    #endregion
}
