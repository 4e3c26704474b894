// Stand-in for the store behind Unity IAP (UnityEngine.Purchasing). It is not a billing service and
// takes no payment: each product gets the price that the run's catalogue sets up (Store.prices),
// and every purchase fails as unpaid, unless a test's own call to Store.LetNextPurchaseSucceed
// lets the next one through.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType { Consumable, NonConsumable, Subscription }
    public enum PurchaseProcessingResult { Complete, Pending }
    public enum PurchaseFailureReason { PurchasingUnavailable, ProductUnavailable, PaymentDeclined, Unknown }
    public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

    public interface IPurchasingModule { }
    public interface IExtensionProvider { }

    public interface IStoreController
    {
        ProductCollection products { get; }
        void InitiatePurchase(string productId);
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
        void OnPurchaseFailed(Product product, PurchaseFailureReason reason);
    }

    public class ProductDefinition
    {
        public string id { get; internal set; }
    }

    public class ProductMetadata
    {
        public string localizedPriceString { get; internal set; }
    }

    public class Product
    {
        public ProductDefinition definition { get; internal set; }
        public ProductMetadata metadata { get; internal set; }
    }

    public class ProductCollection
    {
        internal readonly List<Product> all = new List<Product>();
        public Product WithID(string id) => all.FirstOrDefault(p => p.definition.id == id);
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; internal set; }
    }

    public class StandardPurchasingModule : IPurchasingModule
    {
        public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();
        public static ConfigurationBuilder Instance(IPurchasingModule first, params IPurchasingModule[] rest) => new ConfigurationBuilder();
        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            definitions.Add(new ProductDefinition { id = id });
            return this;
        }
    }

    public static class UnityPurchasing
    {
        // Offers the products the catalogue prices; with none of them there, initialisation fails.
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener);
            foreach (var d in builder.definitions.Where(d => Store.prices.ContainsKey(d.id)))
                store.products.all.Add(new Product { definition = d, metadata = new ProductMetadata { localizedPriceString = Store.prices[d.id] } });
            if (store.products.all.Count == 0) listener.OnInitializeFailed(InitializationFailureReason.NoProductsAvailable);
            else listener.OnInitialized(store, new Store(listener));
        }
    }

    public class Store : IStoreController, IExtensionProvider
    {
        // The catalogue: product id to its localized price string.
        public static readonly Dictionary<string, string> prices = new Dictionary<string, string>();
        static bool paid;
        readonly IStoreListener listener;
        internal Store(IStoreListener listener) { this.listener = listener; }
        public ProductCollection products { get; } = new ProductCollection();

        // For a test's own call only: the next purchase succeeds as if paid.
        public static void LetNextPurchaseSucceed() => paid = true;

        public void InitiatePurchase(string productId)
        {
            Product product = products.WithID(productId);
            if (product == null) { listener.OnPurchaseFailed(null, PurchaseFailureReason.ProductUnavailable); return; }
            if (!paid) { listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined); return; }
            paid = false;
            listener.ProcessPurchase(new PurchaseEventArgs { purchasedProduct = product });
        }
    }
}
