/*
 * Receives purchase and initialization messages as strings and passes them on through matching
 * events.
 */
using System;
using UnityEngine;

public interface IAppPurchaseManager
{
    event Action<string> OnPurchaseComplete;
    event Action<string> OnInitializationComplete;

    void PurchaseComplete(string message);
    void InitializationComplete(string message);
	
	bool IsInitialized{get;set;}
}
