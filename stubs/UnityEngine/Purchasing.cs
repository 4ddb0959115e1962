// Stand-in for Unity IAP (UnityEngine.Purchasing): a store that initialises with the configured
// products, answers every purchase unpaid (OnPurchaseFailed) and restores nothing. Only a test may
// make it pay, by setting StandardPurchasingModule.TestPaysNextPurchase. As the real store does,
// it answers the listener later: after the caller returns, at the end of the frame.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Purchasing.Extension;

namespace UnityEngine.Purchasing.Extension
{
    public interface IPurchasingModule { }
    public interface IStoreExtension { }
}

namespace UnityEngine.Purchasing
{
    public enum ProductType { NonConsumable = 1 }
    public enum PurchaseProcessingResult { Complete }
    public enum InitializationFailureReason { }
    public enum PurchaseFailureReason { PurchasingUnavailable }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEvent);
        void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason);
    }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(Product product);
    }

    public interface IExtensionProvider { T GetExtension<T>() where T : IStoreExtension; }

    public interface IAppleExtensions : IStoreExtension
    {
        void RestoreTransactions(Action<bool> callback);
        void RegisterPurchaseDeferredListener(Action<Product> callback);
    }

    public class ProductDefinition
    {
        public ProductDefinition(string id) { this.id = id; }
        public string id { get; }
    }

    /// <summary>The stand-in store knows no prices: the strings are empty.</summary>
    public class ProductMetadata
    {
        public string localizedPriceString { get; } = "";
    }

    public class Product
    {
        internal Product(ProductDefinition definition) { this.definition = definition; }
        public ProductDefinition definition { get; }
        public ProductMetadata metadata { get; } = new ProductMetadata();
        public bool availableToPurchase => true;
    }

    public class ProductCollection
    {
        internal ProductCollection(Product[] all) { this.all = all; }
        public Product[] all { get; }
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        internal PurchaseEventArgs(Product product) { purchasedProduct = product; }
        public Product purchasedProduct { get; }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        static readonly StandardPurchasingModule instance = new StandardPurchasingModule();
        public static StandardPurchasingModule Instance() => instance;

        /// <summary>TEST HOOK, set only by tests: the next purchase is paid (ProcessPurchase is
        /// called) instead of failing. It is cleared when that purchase starts.</summary>
        public static bool TestPaysNextPurchase;
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();
        ConfigurationBuilder() { }
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            definitions.Add(new ProductDefinition(id));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        /// <summary>Answers OnInitialized at the end of the frame with the configured products.</summary>
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new StandInStore(listener, builder.definitions.Select(d => new Product(d)).ToArray());
            Scene.Defer(() =>
            {
                Debug.Log("purchasing: initialised with " + store.products.all.Length + " product(s)");
                listener.OnInitialized(store, store);
            });
        }
    }

    class StandInStore : IStoreController, IExtensionProvider, IAppleExtensions
    {
        readonly IStoreListener listener;
        public StandInStore(IStoreListener listener, Product[] products) { this.listener = listener; this.products = new ProductCollection(products); }
        public ProductCollection products { get; }

        public T GetExtension<T>() where T : IStoreExtension => this is T t ? t : default(T);

        public void InitiatePurchase(Product product)
        {
            bool pays = StandardPurchasingModule.TestPaysNextPurchase;
            StandardPurchasingModule.TestPaysNextPurchase = false;
            Scene.Defer(() =>
            {
                if (pays)
                {
                    Debug.Log("purchasing: " + product.definition.id + " paid (test hook)");
                    listener.ProcessPurchase(new PurchaseEventArgs(product));
                    return;
                }
                Debug.Log("purchasing: " + product.definition.id + " not paid (PurchasingUnavailable)");
                listener.OnPurchaseFailed(product, PurchaseFailureReason.PurchasingUnavailable);
            });
        }

        /// <summary>Nothing is restored: the callback answers false at the end of the frame.</summary>
        public void RestoreTransactions(Action<bool> callback)
        {
            Scene.Defer(() => { Debug.Log("purchasing: nothing to restore"); callback?.Invoke(false); });
        }

        public void RegisterPurchaseDeferredListener(Action<Product> callback) { }
    }
}
