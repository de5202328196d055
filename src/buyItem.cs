/*
 * Sets up in-app purchasing for six one-time items and reacts when a purchase completes. In Start,
 * a buyItem component subscribes its handlers to store events and then initializes the store with
 * the iappItems asset set. Once the store is initialized, the goods list is copied into a static
 * field. On a completed purchase, the item id decides whether to write a "Level" string to
 * PlayerPrefs and refresh the shop, or to set "Ad" to 0.
 */
using Soomla.Store;
using System.Collections.Generic;
using UnityEngine;

public class buyItem : MonoBehaviour 
{
    /// <summary>
    /// Stays null until the store-initialized handler assigns StoreInfo.Goods to it.
    /// </summary>
    public static List<VirtualGood> NonConsumableItems = null;

    void Start ()
    {
        // Subscribing before the Initialize call below puts the handlers in place for any event
        // raised during initialization.
        StoreEvents.OnSoomlaStoreInitialized += onSoomlaStoreInitialized;
        StoreEvents.OnCurrencyBalanceChanged += onCurrencyBalanceChanged;
        StoreEvents.OnUnexpectedStoreError += onUnexpectedStoreError;
        StoreEvents.OnItemPurchased += onPurchasedComplete;

        SoomlaStore.Initialize(new iappItems());
    }

    public void onSoomlaStoreInitialized()
    {
        NonConsumableItems = StoreInfo.Goods;
    }

    public void onPurchasedComplete(VirtualItem purchasedVirtualItem, string item)
    {
        // Compares against the iappItems id constants; an id with no matching case does nothing.
        switch (purchasedVirtualItem.ItemId)
        {
            // Each planet stores the level it unlocks (for example "jupiter" stores "Level_3") and
            // then re-runs OnEnable on the first shop object found.
            case iappItems.MarsPlanet:
                PlayerPrefs.SetString("Level", "Level_2");
                FindObjectOfType<shop>().OnEnable();
                break;

            case iappItems.JupiterPlanet:
                PlayerPrefs.SetString("Level", "Level_3");
                FindObjectOfType<shop>().OnEnable();
                break;

            case iappItems.SaturanPlanet:
                PlayerPrefs.SetString("Level", "Level_4");
                FindObjectOfType<shop>().OnEnable();
                break;

            case iappItems.UranusPlanet:
                PlayerPrefs.SetString("Level", "Level_5");
                FindObjectOfType<shop>().OnEnable();
                break;

            case iappItems.NaptunePlanet:
                PlayerPrefs.SetString("Level", "Level_6");
                FindObjectOfType<shop>().OnEnable();
                break;

            // Sets "Ad" to 0; the planet cases never touch this key.
            case iappItems.Noad:
                PlayerPrefs.SetInt("Ad", 0);
                break;
        }
    }

    /// <summary>
    /// Empty body; iappItems defines no currencies.
    /// </summary>
    public void onCurrencyBalanceChanged(VirtualCurrency virtualCurrency, int balance, int amountAdded)
    {
    }

    public void onUnexpectedStoreError(int errorCode)
    {
        // Only logs the code, so no saved state changes on an error.
        Debug.Log("error with code: " + errorCode);
    }

    public void PurchaseItem(string itemId)
    {
        // itemId should be one of the iappItems id constants.
        StoreInventory.BuyItem(itemId);
    }
}

/// <summary>
/// Asset set passed to SoomlaStore.Initialize: six goods, with empty currency, pack and category
/// lists.
/// </summary>
public class iappItems : IStoreAssets {
		public int GetVersion() {
			return 0;
		}

		public VirtualCurrency[] GetCurrencies() {
			return new VirtualCurrency[]{};
		}

		/// <summary>
		/// NOAdItem comes first, followed by the five planets.
		/// </summary>
		public VirtualGood[] GetGoods() {
			return new VirtualGood[] {NOAdItem, PlanetMarsItem, PlanetJupiterItem, PlanetSaturanItem, PlanetUranusItem,PlanetNaptuneItem};
		}

		public VirtualCurrencyPack[] GetCurrencyPacks() {
			return new VirtualCurrencyPack[] {};
		}

		public VirtualCategory[] GetCategories() {
			return new VirtualCategory[]{};
		}

        /// <summary>
        /// Each id is used as both the item id and the market product id of its good below, and as
        /// a case label in onPurchasedComplete.
        /// </summary>
        public const string MarsPlanet = "mars";
        public const string JupiterPlanet = "jupiter";
        public const string SaturanPlanet = "saturan";
        public const string UranusPlanet = "uranus";
        public const string NaptunePlanet = "naptune";
        public const string Noad = "noad";


     /// <summary>
     /// Every good is a LifetimeVG bought through the market at 0.99.
     /// </summary>
     public static VirtualGood PlanetMarsItem = new LifetimeVG("Planet Mars", "Buy Planet Mars", MarsPlanet, new PurchaseWithMarket(MarsPlanet, 0.99));
     public static VirtualGood PlanetJupiterItem = new LifetimeVG("Planet Jupiter", "Buy Planet Jupiter", JupiterPlanet, new PurchaseWithMarket(JupiterPlanet, 0.99));
     public static VirtualGood PlanetSaturanItem = new LifetimeVG("Planet Saturan", "Buy Planet Saturan", SaturanPlanet, new PurchaseWithMarket(SaturanPlanet, 0.99));
     public static VirtualGood PlanetUranusItem = new LifetimeVG("Planet Uranus", "Buy Planet Uranus", UranusPlanet, new PurchaseWithMarket(UranusPlanet, 0.99));
     public static VirtualGood PlanetNaptuneItem = new LifetimeVG("Planet Naptune", "Buy Planet Naptune", NaptunePlanet, new PurchaseWithMarket(NaptunePlanet, 0.99));
    public static VirtualGood NOAdItem = new LifetimeVG("No Ad", "Remove Ads", Noad, new PurchaseWithMarket(Noad, 0.99));
    }
