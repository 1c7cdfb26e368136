/*
 * Unity IAP store listener that registers the product ids, starts the purchase flow and forwards
 * results to the success and failed delegates. OnEnable starts initialization when the network is
 * reachable. Unity IAP then calls OnInitialized or OnInitializeFailed, and the controller and
 * extensions are kept in static fields. Purchases are started with OnPurchaseClicked. Restores go
 * through the Apple extension, and HandleRestored sets isRestore, which ProcessPurchase reads.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class PurchaseManager : MonoBehaviour, IStoreListener {

    /// <summary>
    /// These handles are static, so they are shared by every PurchaseManager and stay set after
    /// this component is disabled.
    /// </summary>
    static IStoreController m_Controller;
    static IAppleExtensions m_AppleExtensions;
    private static IExtensionProvider m_ExtensionProvider;
    static bool PurchaseAvailable=true;
    /// <summary>
    /// Despite its name, this flag is set true only when IAP initialization succeeds and false when
    /// it fails.
    /// </summary>
    public static bool InternetAvailable=false;
    
    public string[] idList;
    public string removeadsId;
    
    /// <summary>
    /// Awake overwrites this each time, so the most recently awakened component is the one
    /// referenced.
    /// </summary>
    public static PurchaseManager instance;
    public delegate void BuySuccess(string str);//购买成功委托
    public delegate void BuyFailed();

    public BuySuccess success;
    public BuyFailed failed;

    public bool isRestore=false;
    void Awake()
    {
            instance = this;
    }

    void OnEnable()
    {
        // With no reachability, initialization is skipped and PurchaseAvailable is cleared.
        if(Application.internetReachability==NetworkReachability.NotReachable)
        {
            PurchaseAvailable = false;
        }
        else
        {
            PurchaseAvailable = true;
            // Each enable retries initialization until one attempt has succeeded.
            if (InternetAvailable==false)
            {
                InitUnityPurchase();
            }
        }
    }

    //初始化unityPurchase
    public void InitUnityPurchase()
    {
            var m_builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
            // Every id in idList is registered as consumable, and removeadsId is registered on its
            // own as non-consumable.
            for (int i = 0; i < idList.Length; i++)
            {
                //自己设置sdk内部道具类型  订阅  一存等
                //为自己添加道具
                m_builder.AddProduct(idList[i], ProductType.Consumable);
            }
            m_builder.AddProduct(removeadsId, ProductType.NonConsumable);
            // Initialization is asynchronous; the outcome arrives later in OnInitialized or
            // OnInitializeFailed on this listener.
            UnityPurchasing.Initialize(this, m_builder);
    }
    /// <summary>
    /// 判断初始化
    /// </summary>
    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        //获取到control和extensions（unityPuchase为我们做好的迭代接口）          
            m_Controller = controller;//这个变量负责发起支付
            m_ExtensionProvider = extensions;//获取拓展扩展器


            // Deferred purchases, which are waiting for approval, are reported to OnDeferred.
            m_AppleExtensions = extensions.GetExtension<IAppleExtensions>();
            m_AppleExtensions.RegisterPurchaseDeferredListener(OnDeferred);
            InternetAvailable = true;
        Debug.Log("IAP初始化成功");
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        InternetAvailable = false;
        if (error == InitializationFailureReason.PurchasingUnavailable)
        {
            print("手机设置了禁止APP内购");
        }
        Debug.Log("IAP初始化失败");
    }

    public void OnPurchaseFailed(Product item, PurchaseFailureReason r)
    {
        //监听支付失败
        print("购买失败");
        if (failed != null)
        {
            failed.Invoke();
        }
    }

    //购买成功回调 e = 成功购买的道具
    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        Debug.Log("购买成功");
        if (success!=null)
        {
            // The success delegate receives the product id, and it runs for restored transactions
            // as well as new purchases.
            success(e.purchasedProduct.definition.id);
        }
        Debug.Log("当前商品id: " + e.purchasedProduct.definition.id);
        Debug.Log("是否可以恢复购买: "+isRestore);

        if(isRestore)
        {
            // During a restore, only a product with id "123" clears the isRestore flag.
            if("123".Equals(e.purchasedProduct.definition.id))
            {
                Debug.Log("恢复购买,去除广告");
                isRestore = false;
            }
        }
        // Complete tells Unity IAP the transaction is finished, so it is not delivered again.
        return PurchaseProcessingResult.Complete;
    }

    private void OnDeferred(Product item)
    {
        //等待支付时触发
        print("网速慢");
    }

   
    /// <summary>
    /// 点击发起购买---购买按钮
    /// </summary>
    /// <param name="ButtonId"> 商品ID</param>
    public void OnPurchaseClicked(string ButtonId)
    {
        //调用购买
        Debug.Log("发起购买");
        // m_Controller is set only in OnInitialized, so this requires initialization to have
        // succeeded.
        m_Controller.InitiatePurchase(ButtonId);
    }
    //加载购买是否成功
    bool IsInitialized()
    {
        return (m_Controller != null && m_ExtensionProvider != null);
    }
    //通过调用按钮恢复购买
    public void OnRestore()
    {
        // In the editor no restore request is made; only the success message is logged.
        if (Application.platform == RuntimePlatform.OSXEditor ||
            Application.platform == RuntimePlatform.WindowsEditor)
        {
            Debug.Log("Restore success!");
        }
        else
        {
            Debug.Log("触发恢复");
            RestorePurchases();
        }
    }
    /// <summary>
    /// 从IOS的Store恢复交易信息  
    /// 1.购买成功，但进行收据验证之前退出应用
    /// 2.收据验证失败时
    /// 3.收据验证连接超时
    /// 购买成功后必须进行验证，但或许会失败
    /// 导致购买信息仍存在于Store中，所以购买时必须恢复
    /// </summary>
    public void RestorePurchases()
    {
        // Restoring requires both the controller and the extension provider from OnInitialized.
        if (!IsInitialized())
        {
            Debug.Log("没出初始化");
            return;
        }

        // Restores run only on iPhone and macOS players; other platforms just log the platform.
        if (Application.platform == RuntimePlatform.IPhonePlayer ||
            Application.platform == RuntimePlatform.OSXPlayer)
        {
            Debug.Log("发起恢复请求");
            IAppleExtensions apple = m_ExtensionProvider.GetExtension<IAppleExtensions>();

            apple.RestoreTransactions(HandleRestored);
        }
        else
        {
            Debug.Log("恢复购买失败. 不支持这个平台. 当前平台 = " + Application.platform);
        }
    }

    private void HandleRestored(bool result)
    {
        if(result)
        {
            Debug.Log("返回状态为:true");
            // Sets the flag that ProcessPurchase checks before it clears it for product "123".
            isRestore = true;
            Debug.Log("Restore success!");
        }
        else
        {
            Debug.Log("Restore Failed!");
        }
    }
}
