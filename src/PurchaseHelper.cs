/*
 * Runs the store side of the one lifetime purchase through Unity IAP. InitializePurchasing
 * registers the product, and OnInitialized then keeps the controller and extension provider in
 * static fields and silently restores earlier purchases on Apple platforms. BuyLifetimeProduct
 * starts a purchase. The store answers through ProcessPurchase, which makes the user premium, or
 * through OnPurchaseFailed, which shows a popup. Popups always come from slot 0 of the list that
 * CreatePopup fills and are removed from it once shown.
 */
using UnityEngine;
using UnityEngine.Events;
using System;
using UnityEngine.Purchasing;
using UnityEngine.Purchasing.Extension;

/// <summary>
/// Handles in-app purchases
/// </summary>
public class PurchaseHelper : Singleton<PurchaseHelper>, IStoreListener
{
    /// <summary>
    /// Returns the same product id on every platform.
    /// </summary>
    private static string GETProductIdByPlatform()
    {
        return "com.jaldevel.products.lifetime";
    }

    /// <summary>
    /// The single product registered with the store and compared against in ProcessPurchase.
    /// </summary>
    private readonly string lifetimeProductId = GETProductIdByPlatform();

    IAppleExtensions m_AppleExtensions;
    /// <summary>
    /// Static, so the store connection outlives any one instance and is shared by all of them.
    /// </summary>
    private static IStoreController m_StoreController;
    private static IExtensionProvider m_StoreExtensionProvider;

    /// <summary>
    /// Set only after a purchase has actually been started, so ProcessPurchase can tell a purchase
    /// made now from one the store delivers again on restore or at startup.
    /// </summary>
    public bool isActualPurchase = false;

    /// <summary>
    /// Gear numbers listed as free; the comment beside each entry names the gear.
    /// </summary>
    public static readonly int[] freeGears = new int[]{
        0,   //Bit Crusher (Free)
        13,  //Dampen Fuzz Pedal Model (Free)
        18,  //EQ Pedal(Free)
        28,  //Flangum X Pedal(Free)
        38,  //Full Blast Pedal(Free)
        47,  //Metalhead Pedal (Free)
        50,  //Noise Gate Pedal (Free)
        51,  //Octaver Pedal (Free)
        52,  //OD-808 Pedal (Free)
        53,  //Overdrive Pedal (Free)
        54,  //Phase Shifter Pedal(Free)
        55,  //Pitch Shifter Pedal(Free)
        56,  //Reverb Pedal (Free)
        57,  //ROAD's Room Stereo Pedal(Free)
        58,  //Single Looper (Free)
        59,  //Sustainer Pedal (Free)
        60,  //Tape Delay Pedal(Free)
        61,  //Amp Blackface (Free)
        62,  //Amp Clean Deluxe (Free)
        63,  //Amp Tweed (Free)
        64,  //Amp Bassman PreBass Left (Free)
        65   //Amp Bassman PreBass Right (Free)
    };

    public void BuyLifetimeProduct()
    {
        MakePurchaseWithProductId(lifetimeProductId);
    }

    public void InitializePurchasing()
    {
        // Both the controller and the extension provider are set in OnInitialized, so once that
        // has run, later calls do nothing.
        if (IsInitialized())
        {
            return;
        }
        var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

        // Registered as non-consumable: bought once and kept, which lets restore bring it back.
        builder.AddProduct(lifetimeProductId, ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }

    private bool IsInitialized()
    {
        return m_StoreController != null && m_StoreExtensionProvider != null;
    }

    public string getProductPrice(string id)
    {
        // Gives the localized price once the store is connected; before that, it gives a fixed
        // message instead of a price.
        return m_StoreController?.products != null
            ? m_StoreController.products.WithID(id).metadata.localizedPriceString
            : "The price couldn't be fetched!";
    }

    private void MakePurchaseWithProductId(string productId)
    {
        if (IsInitialized())
        {
            Product product = m_StoreController.products.WithID(productId);

            // The purchase starts only when the store knows the product and offers it; otherwise
            // only a log line is written.
            if (product != null && product.availableToPurchase)
            {
                Debug.Log("Purchasing product asychronously: '" + product.definition.id + "'");
                m_StoreController.InitiatePurchase(product);
                isActualPurchase = true;
            }
            else
            {
                Debug.Log(
                    "MakePurchaseWithProductId: FAIL. Not purchasing product, either is not found or is not available for purchase");
            }
        }
        else
        {
            Debug.Log("MakePurchaseWithProductId FAIL. Not initialized.");
        }
    }

    public void RestorePurchases(bool showPopup)
    {
        // Only iPhone and macOS players take this path; every other platform just logs.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("RestorePurchases started ...");
            // Needs OnInitialized to have set the extension provider. The callback runs later,
            // when the store answers; true means premium is turned on in the engine.
            m_StoreExtensionProvider.GetExtension<IAppleExtensions>().RestoreTransactions((result) =>
            {
                Debug.Log("No purchases are available to be restored.");

                if (!result) {
                    return;
                }

                Managers.AUM.SetEnginePremium(true);
            });
            Debug.Log("The purchases are restored. User is premium now.");
            // This runs without waiting for the restore callback, so the popup appears before the
            // result is known.
            if (showPopup)
            {
                Managers.DVM.CreatePopup();
                DPPopup popup = Managers.DVM.popupsList[0].GetComponent<DPPopup>();
                popup.SetTitle("Restore Purchase Successful");
                popup.SetMessage("Restore Purchase Successful");
                popup.SetButton("Okay");
                popup.Show();
                Managers.DVM.popupsList.Remove(popup.gameObject);
            }
        }
        else
        {
            Debug.Log("RestorePurchases FAIL. Not supported on this platform. Current = " + Application.platform);
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        m_StoreController = controller;
        m_StoreExtensionProvider = extensions;
        m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
        // Deferred purchases, ones waiting for approval, are sent to OnDeferred, which does
        // nothing with them.
        m_AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);
        // Restores quietly at startup, without a popup.
        RestorePurchases(false);
        Debug.Log("IAP helper OnInitialized");
    }

    private void OnDeferred(Product item)
    {
    }

    /// <summary>
    /// The popup shows the failure reason by its enum name.
    /// </summary>
    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Managers.DVM.CreatePopup();
        DPPopup popup = Managers.DVM.popupsList[0].GetComponent<DPPopup>();
        popup.SetTitle("Purchasing system Failure");
        popup.SetMessage("Purchasing system couldn't be initialized. Reaseon: " + error.ToString());
        popup.SetButton("Okay");
        popup.Show();
        Managers.DVM.popupsList.Remove(popup.gameObject);
        Debug.Log("OnInitializeFailed InitializationFailureReason:" + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        // The exact, case-sensitive match means only the lifetime product grants premium.
        if (String.Equals(args.purchasedProduct.definition.id, lifetimeProductId, StringComparison.Ordinal))
        {
            print("PurchaseProcessingResult...");
            // Both premium flags are set whether the purchase is new or restored.
            Singleton<DPBaseUser>.Instance.IsPremium = true;
            Singleton<DPBaseUser>.Instance.IsStorePremium = true;
            // The success popup and the purchase event happen only for a purchase started in this
            // run, not for one delivered again.
            if (isActualPurchase)
            {
                Managers.DVM.CreatePopup();
                if (Managers.DVM.popupsList.Count > 0)
                {
                    DPPopup popup = Managers.DVM.popupsList[0].GetComponent<DPPopup>();
                    popup.SetTitle("Success");
                    popup.SetMessage("Purchase Success");
                    popup.SetButton("Okay");
                    popup.Show();
                    Managers.DVM.popupsList.Remove(popup.gameObject);
                }
                var evt = new SuccessfulStorePurchaseEvent();
                evt.SendEvent();
            }

            Managers.AUM.SetEnginePremium(true);
            // Runs after the premium flags are set, so the gear check sees the user as premium.
            Managers.BSM.checkIfGearPremium();
        }

        // Complete is returned for every product, matching or not, which tells the store the
        // transaction needs no further processing.
        return PurchaseProcessingResult.Complete;
    }

    /// <summary>
    /// Called by the store when a purchase fails; the reason is printed and shown by its enum name.
    /// </summary>
    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        print("failureReason::: " + failureReason);
        Managers.DVM.CreatePopup();
        if (Managers.DVM.popupsList.Count > 0)
        {
            DPPopup popup = Managers.DVM.popupsList[0].GetComponent<DPPopup>();
            popup.SetTitle("Purchase Failed");
            popup.SetMessage("Reason: " + failureReason);
            popup.SetButton("Okay");
            popup.Show();
            Managers.DVM.popupsList.Remove(popup.gameObject);
        }
    }
}
