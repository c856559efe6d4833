/*
 * Registers each of AdsManager's productIds with Unity IAP at Start, consumable or not by its
 * flag, and keeps the store controller once initialization succeeds. BuyProductID starts a
 * purchase by the product's index in that same list, and ProcessPurchase hands the bought id to
 * AdsManager.PurchaseSuccess. AdsManager's productIds must be filled before Start runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The store connection: sells AdsManager's productIds and hands each completed purchase to
/// AdsManager.PurchaseSuccess.
/// </summary>
public class Purchaser : MonoBehaviour, IStoreListener
{
    private static Purchaser _instance;
    public static Purchaser Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<Purchaser>();
            }
            return _instance;
        }
    }

    private IStoreController storeController;

    public Dictionary<string, Product> productsDict = new Dictionary<string, Product>();

    void Awake()
    {
        // Kept across scene loads, so the store connection and productsDict outlive a scene
        // change.
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        foreach (ProductID product in AdsManager.Instance.productIds)
        {
            builder.AddProduct(product.id, product.isConsumable ? ProductType.Consumable : ProductType.NonConsumable);
        }
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// The index counts in AdsManager.productIds, the list Start registered: 0 buys the first
    /// product, and an index past the end throws.
    /// </summary>
    public void BuyProductID(int index)
    {
        // Until OnInitialized runs there is no controller, so a purchase request only logs.
        if (storeController == null)
        {
            Debug.Log("BuyProductID failed: the store is not initialized");
            return;
        }
        storeController.InitiatePurchase(AdsManager.Instance.productIds[index].id);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
        foreach (Product product in controller.products.all)
        {
            // Products are keyed by their id; a repeated id keeps the last one.
            productsDict[product.definition.id] = product;
        }
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Store initialization failed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        AdsManager.Instance.PurchaseSuccess(args.purchasedProduct.definition.id);
        // Complete finishes the transaction at once, so the store does not deliver this purchase
        // again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("Purchase of " + product.definition.id + " failed: " + failureReason);
    }
}
