// Stand-in for Unity IAP (UnityEngine.Purchasing) and Game Center (UnityEngine.SocialPlatforms),
// written for this game; there is no store and no sign-in service. The store initialises with the
// products it is given and declines every purchase; the local user is never signed in.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
    public enum ProductType
    {
        Consumable = 0,
        NonConsumable = 1,
    }

    public enum PurchaseProcessingResult
    {
        Complete = 0,
    }

    public enum PurchaseFailureReason
    {
        UserCancelled = 3,
        Unknown = 7,
    }

    public enum InitializationFailureReason
    {
        PurchasingUnavailable = 0,
    }

    public class ProductDefinition
    {
        public string id { get; private set; }
        public ProductType type { get; private set; }

        internal ProductDefinition(string id, ProductType type)
        {
            this.id = id;
            this.type = type;
        }
    }

    public class Product
    {
        public ProductDefinition definition { get; private set; }

        internal Product(ProductDefinition definition)
        {
            this.definition = definition;
        }
    }

    public class PurchaseEventArgs
    {
        public Product purchasedProduct { get; private set; }

        internal PurchaseEventArgs(Product purchasedProduct)
        {
            this.purchasedProduct = purchasedProduct;
        }
    }

    public interface IStoreListener
    {
        void OnInitialized(IStoreController controller, IExtensionProvider extensions);
        void OnInitializeFailed(InitializationFailureReason error);
        void OnPurchaseFailed(Product i, PurchaseFailureReason p);
        PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
    }

    public interface IStoreController
    {
        void InitiatePurchase(string productId);
    }

    public interface IStoreExtension
    {
    }

    public interface IExtensionProvider
    {
        T GetExtension<T>() where T : IStoreExtension;
    }

    public interface IAppleExtensions : IStoreExtension
    {
        void RegisterPurchaseDeferredListener(Action<Product> callback);
        void RestoreTransactions(Action<bool> callback);
    }

    public class StandardPurchasingModule
    {
        public static StandardPurchasingModule Instance()
        {
            return new StandardPurchasingModule();
        }
    }

    public class ConfigurationBuilder
    {
        internal readonly List<ProductDefinition> products = new List<ProductDefinition>();

        public static ConfigurationBuilder Instance(StandardPurchasingModule module)
        {
            return new ConfigurationBuilder();
        }

        public ConfigurationBuilder AddProduct(string id, ProductType type)
        {
            products.Add(new ProductDefinition(id, type));
            return this;
        }
    }

    public static class UnityPurchasing
    {
        public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
        {
            var store = new Store(listener, builder.products);
            // Initialisation succeeds during this call, with the one Store acting as both
            // controller and extension provider. Unity IAP reports OnInitialized or
            // OnInitializeFailed later, once the store has answered.
            listener.OnInitialized(store, store);
        }
    }

    /// <summary>
    /// A store that knows its products and answers every purchase as failed, the player being
    /// unpaid; restoring finds nothing.
    /// </summary>
    internal class Store : IStoreController, IExtensionProvider, IAppleExtensions
    {
        private readonly IStoreListener listener;
        private readonly List<ProductDefinition> products;

        internal Store(IStoreListener listener, List<ProductDefinition> products)
        {
            this.listener = listener;
            this.products = products;
        }

        public void InitiatePurchase(string productId)
        {
            ProductDefinition definition = products.FirstOrDefault(p => p.id == productId);
            Debug.Log("Store: purchase of " + productId + " declined");
            // Every purchase ends in OnPurchaseFailed during this call, so ProcessPurchase is
            // never reached. A listed id is reported as UserCancelled, and an unlisted one as
            // Unknown with a Consumable definition made on the spot. A real store calls
            // ProcessPurchase once payment succeeds.
            listener.OnPurchaseFailed(new Product(definition ?? new ProductDefinition(productId, ProductType.Consumable)),
                definition == null ? PurchaseFailureReason.Unknown : PurchaseFailureReason.UserCancelled);
        }

        public T GetExtension<T>() where T : IStoreExtension
        {
            return (T)(object)this;
        }

        public void RegisterPurchaseDeferredListener(Action<Product> callback)
        {
        }

        public void RestoreTransactions(Action<bool> callback)
        {
            // Answers false at once, whereas Unity IAP's Apple restore calls back only after
            // asking the App Store.
            callback(false);
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface IUserProfile
    {
        string userName { get; }
        string id { get; }
    }

    public interface ILocalUser : IUserProfile
    {
        bool authenticated { get; }
        bool underage { get; }
        IUserProfile[] friends { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface IScore
    {
        long value { get; }
        int rank { get; }
    }

    public interface ILeaderboard
    {
        string id { get; set; }
        IScore localUserScore { get; }
        IScore[] scores { get; }
        void LoadScores(Action<bool> callback);
    }

    public interface IAchievement
    {
    }

    public interface IAchievementDescription
    {
    }

    /// <summary>
    /// The local player, never signed in: authentication answers false on the next frame.
    /// </summary>
    internal class LocalUser : ILocalUser
    {
        public string userName
        {
            get { return string.Empty; }
        }

        public string id
        {
            get { return "0"; }
        }

        public bool authenticated
        {
            get { return false; }
        }

        public bool underage
        {
            get { return false; }
        }

        public IUserProfile[] friends
        {
            get { return new IUserProfile[0]; }
        }

        public void Authenticate(Action<bool> callback)
        {
            Engine.Later(() =>
            {
                Debug.Log("Social: sign-in refused");
                callback(false);
            });
        }
    }

    internal class Leaderboard : ILeaderboard
    {
        public string id { get; set; }
        public IScore localUserScore { get; private set; }

        public IScore[] scores
        {
            get { return new IScore[0]; }
        }

        public void LoadScores(Action<bool> callback)
        {
            callback(false);
        }
    }
}

namespace UnityEngine
{
    public static class Social
    {
        private static readonly SocialPlatforms.ILocalUser user = new SocialPlatforms.LocalUser();

        public static SocialPlatforms.ILocalUser localUser
        {
            get { return user; }
        }

        public static SocialPlatforms.ILeaderboard CreateLeaderboard()
        {
            return new SocialPlatforms.Leaderboard();
        }

        public static void ShowLeaderboardUI()
        {
            // Only logs, where Unity opens the platform's leaderboard view.
            Debug.Log("Social: leaderboard shown");
        }

        public static void ShowAchievementsUI()
        {
            Debug.Log("Social: achievements shown");
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            callback(false);
        }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            callback(false);
        }
    }
}
