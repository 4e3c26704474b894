/*
 * Registers two products with Unity IAP at Awake, and once the store initializes keeps its
 * controller and copies both localized prices into statics. ProcessPurchase grants by product id,
 * all powers through the linked panel and 50000 VQ into GlobalVariables, then saves and reports
 * the purchase complete.
 */
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The store's two offers on Unity IAP: all powers (non-consumable) and 50000 VQ (consumable).
/// It fills the prices the power-up panel shows, and grants a purchase only when the store reports
/// it complete.
/// </summary>
public class InAppPurchase : MonoBehaviour, IStoreListener {
	public const string allPowers = "all_powers";
	public const string vq50000 = "vq_50000";
	public static string powerupPrice = "";
	public static string vqPrice = "";
	public PowerUpPanelScript powerUpPanel;
	/// <summary>
	/// Stays null until OnInitialized runs, and Buy checks it, so a purchase asked before
	/// initialization, or after a failed one, is dropped without notice.
	/// </summary>
	IStoreController storeController;

	void Awake () {
		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		builder.AddProduct (allPowers, ProductType.NonConsumable);
		builder.AddProduct (vq50000, ProductType.Consumable);
		UnityPurchasing.Initialize (this, builder);
	}

	public void BuyAllPowers () {
		Buy (allPowers);
	}

	public void BuyVq () {
		Buy (vq50000);
	}

	void Buy (string productId) {
		if (storeController != null) {
			storeController.InitiatePurchase (productId);
		}
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions) {
		storeController = controller;
		powerupPrice = controller.products.WithID (allPowers).metadata.localizedPriceString;
		vqPrice = controller.products.WithID (vq50000).metadata.localizedPriceString;
	}

	public void OnInitializeFailed (InitializationFailureReason error) {
		Debug.Log ("Store not available: " + error);
	}

	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs e) {
		if (e.purchasedProduct.definition.id == allPowers) {
			powerUpPanel.BuyPowerUps ();
		}
		if (e.purchasedProduct.definition.id == vq50000) {
			GlobalVariables.vq += 50000;
		}
		// Saves after either grant, and also for an id that matches neither.
		GlobalVariables.Save2 ();
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed (Product product, PurchaseFailureReason reason) {
		Debug.Log ("Purchase failed: " + reason);
	}
}
