// Stand-in for the billing service (Soomla.Store): the store knows the goods that it is given,
// and the market answers unpaid, so nothing is bought. Only a test's own call sets Market.paid.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public class VirtualItem
	{
		public string ItemId;
	}

	public class VirtualGood : VirtualItem
	{
	}

	public class LifetimeVG : VirtualGood
	{
		public string Name, Description;
		public PurchaseWithMarket PurchaseType;

		public LifetimeVG(string name, string description, string itemId, PurchaseWithMarket purchaseType)
		{
			Name = name;
			Description = description;
			ItemId = itemId;
			PurchaseType = purchaseType;
		}
	}

	public class PurchaseWithMarket
	{
		public string ProductId;
		public double Price;

		public PurchaseWithMarket(string productId, double price)
		{
			ProductId = productId;
			Price = price;
		}
	}

	public class VirtualCurrency : VirtualItem
	{
	}

	public class VirtualCurrencyPack : VirtualItem
	{
	}

	public class VirtualCategory
	{
	}

	public static class StoreEvents
	{
		public static Action OnSoomlaStoreInitialized;
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
		public static Action<int> OnUnexpectedStoreError;
		public static Action<VirtualItem, string> OnItemPurchased;
	}

	public static class StoreInfo
	{
		public static List<VirtualGood> Goods;
	}

	public static class SoomlaStore
	{
		public static void Initialize(IStoreAssets assets)
		{
			StoreInfo.Goods = assets.GetGoods().ToList();
			StoreEvents.OnSoomlaStoreInitialized?.Invoke();
		}
	}

	/// <summary>The market that charges for a purchase: it answers unpaid.</summary>
	public static class Market
	{
		public static bool paid;
	}

	public static class StoreInventory
	{
		public const int ItemNotFound = 1;

		public static void BuyItem(string itemId)
		{
			VirtualGood good = StoreInfo.Goods?.FirstOrDefault(g => g.ItemId == itemId);
			// An unknown id raises the store error event here, while Soomla's BuyItem throws
			// VirtualItemNotFoundException.
			if (good == null)
				StoreEvents.OnUnexpectedStoreError?.Invoke(ItemNotFound);
			else if (!Market.paid)
				Debug.Log("Market: " + itemId + " not paid");
			else
				StoreEvents.OnItemPurchased?.Invoke(good, "");
		}
	}
}
