// Replacement for Soomla Store (Soomla, Soomla.Store): a small working store over PlayerPrefs. Its
// market billing is a stand-in that answers unpaid; only a test's own call sets BillingPays.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla
{
	public abstract class Reward
	{
	}
}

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

	public static class StoreEvents
	{
		public static Action OnSoomlaStoreInitialized;
		public static Action OnBillingSupported;
		public static Action OnBillingNotSupported;
		public static Action<VirtualCurrency, int, int> OnCurrencyBalanceChanged;
		public static Action<PurchasableVirtualItem> OnItemPurchaseStarted;
		public static Action<PurchasableVirtualItem, string> OnItemPurchased;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseStarted;
		public static Action<PurchasableVirtualItem, string, Dictionary<string, string>> OnMarketPurchase;
		public static Action<PurchasableVirtualItem> OnMarketPurchaseCancelled;
		public static Action<int> OnUnexpectedStoreError;
	}

	public static class SoomlaStore
	{
		public static bool BillingPays;
		static Dictionary<string, VirtualItem> items = new Dictionary<string, VirtualItem>();

		public static void Initialize(IStoreAssets storeAssets)
		{
			items = storeAssets.GetCurrencies().Concat<VirtualItem>(storeAssets.GetCurrencyPacks()).Concat(storeAssets.GetGoods())
				.ToDictionary(item => item.ItemId);
			Debug.Log("[Soomla Store] started: " + storeAssets.GetCurrencies().Length + " currencies, " + storeAssets.GetCurrencyPacks().Length
				+ " packs, " + storeAssets.GetGoods().Length + " goods, " + storeAssets.GetCategories().Length + " categories");
			StoreEvents.OnBillingSupported?.Invoke();
			StoreEvents.OnSoomlaStoreInitialized?.Invoke();
		}

		internal static VirtualItem Item(string itemId)
		{
			if(!items.TryGetValue(itemId, out VirtualItem item))
				throw new VirtualItemNotFoundException(itemId);
			return item;
		}
	}

	public static class StoreInventory
	{
		public static void GiveItem(string itemId, int amount)
		{
			SoomlaStore.Item(itemId).Give(amount);
		}

		public static void BuyItem(string itemId)
		{
			((PurchasableVirtualItem)SoomlaStore.Item(itemId)).Buy("");
		}
	}

	public class VirtualItemNotFoundException : Exception
	{
		public VirtualItemNotFoundException(string itemId) : base("No virtual item has the id " + itemId)
		{
		}
	}

	public class VirtualItem
	{
		public string Name;
		public string ItemId;

		public VirtualItem(string name, string description, string itemId)
		{
			Name = name;
			ItemId = itemId;
		}

		/// <summary>
		/// Balances are plain PlayerPrefs ints under "balance:" plus the item id, so
		/// PlayerPrefs.DeleteAll clears them; Soomla keeps its own storage instead.
		/// </summary>
		internal int Balance { get { return PlayerPrefs.GetInt("balance:" + ItemId); } }

		internal virtual void Give(int amount)
		{
			int balance = Balance + amount;
			PlayerPrefs.SetInt("balance:" + ItemId, balance);
			if(this is VirtualCurrency currency)
				StoreEvents.OnCurrencyBalanceChanged?.Invoke(currency, balance, amount);
		}
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId)
		{
		}
	}

	public abstract class PurchasableVirtualItem : VirtualItem
	{
		internal PurchaseType purchaseType;

		protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId)
		{
			this.purchaseType = purchaseType;
		}

		public bool CanAfford()
		{
			return purchaseType.CanAfford();
		}

		public void Buy(string payload)
		{
			// A lifetime good already owned is not bought again.
			if(this is LifetimeVG && Balance > 0)
				return;
			StoreEvents.OnItemPurchaseStarted?.Invoke(this);
			purchaseType.Buy(this, payload);
		}
	}

	public class VirtualCurrencyPack : PurchasableVirtualItem
	{
		int currencyAmount;
		string currencyItemId;

		public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount, string currencyItemId, PurchaseType purchaseType)
			: base(name, description, itemId, purchaseType)
		{
			this.currencyAmount = currencyAmount;
			this.currencyItemId = currencyItemId;
		}

		internal override void Give(int amount)
		{
			SoomlaStore.Item(currencyItemId).Give(currencyAmount * amount);
		}
	}

	public abstract class VirtualGood : PurchasableVirtualItem
	{
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType)
		{
		}
	}

	/// <summary>Owned once: giving it again does not stack.</summary>
	public class LifetimeVG : VirtualGood
	{
		public LifetimeVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType)
		{
		}

		internal override void Give(int amount)
		{
			base.Give(Math.Min(amount, 1 - Balance));
		}
	}

	public abstract class PurchaseType
	{
		internal abstract bool CanAfford();
		internal abstract void Buy(PurchasableVirtualItem item, string payload);
	}

	public class PurchaseWithMarket : PurchaseType
	{
		string productId;

		/// <summary>
		/// The price is dropped; nothing in this stub reads it.
		/// </summary>
		public PurchaseWithMarket(string productId, double price)
		{
			this.productId = productId;
		}

		internal override bool CanAfford()
		{
			return true;
		}

		internal override void Buy(PurchasableVirtualItem item, string payload)
		{
			StoreEvents.OnMarketPurchaseStarted?.Invoke(item);
			if(!SoomlaStore.BillingPays)
			{
				Debug.Log("[Soomla Store] billing answered unpaid: " + productId);
				StoreEvents.OnMarketPurchaseCancelled?.Invoke(item);
				return;
			}
			StoreEvents.OnMarketPurchase?.Invoke(item, payload, new Dictionary<string, string>());
			item.Give(1);
			StoreEvents.OnItemPurchased?.Invoke(item, payload);
		}
	}

	public class PurchaseWithVirtualItem : PurchaseType
	{
		string targetItemId;
		int amount;

		public PurchaseWithVirtualItem(string targetItemId, int amount)
		{
			this.targetItemId = targetItemId;
			this.amount = amount;
		}

		internal override bool CanAfford()
		{
			return SoomlaStore.Item(targetItemId).Balance >= amount;
		}

		/// <summary>
		/// No balance check: the amount is taken whatever the balance, where Soomla throws
		/// InsufficientFundsException and takes nothing.
		/// </summary>
		internal override void Buy(PurchasableVirtualItem item, string payload)
		{
			SoomlaStore.Item(targetItemId).Give(-amount);
			item.Give(1);
			StoreEvents.OnItemPurchased?.Invoke(item, payload);
		}
	}

	public class VirtualItemReward : Reward
	{
		/// <summary>
		/// Every argument is dropped, so a reward built here grants nothing, unlike Soomla's, which
		/// keeps its item and amount.
		/// </summary>
		public VirtualItemReward(string rewardId, string name, string associatedItemId, int amount)
		{
		}
	}

	public class VirtualCategory
	{
		/// <summary>
		/// The name and item ids are dropped; only the count of categories is used, in the start
		/// log.
		/// </summary>
		public VirtualCategory(string name, List<string> goodItemIds)
		{
		}
	}
}
