/*
 * Defines an in-app purchase backend: it is initialized with product ids, can buy or restore
 * purchases, and reports items, purchases, cancels and errors through events.
 */
using System;
using UnityEngine;




public interface IAppPurchase {
	event Action<ItemInformation[]> OnInitializationComplete;
	event Action<string> OnInitializationError;
	
	event Action<PurchaseInformation> OnItemPurchased;
	event Action OnItemPurchasingCancel;
	event Action<string> OnItemPurchasingError;
	
	void Initialize(string[] ids);
	void RestorePurchases();
	void Buy(string id);
	
	ItemInformation[] Items{get;set;}
	bool IsInitialized{get;set;}
}
