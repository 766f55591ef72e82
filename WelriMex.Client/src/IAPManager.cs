/*
 * Wraps Unity IAP for consumable products. SetProducts stores the product list and starts store
 * initialization, and the store reports back through this singleton's IStoreListener methods.
 * OnInitialized keeps the controller and extension provider; IsInitialized, GetMetaData and both
 * Purchase overloads depend on them. A purchase result reaches callers in two ways: the static
 * ProcessPurchaseEvent and PurchaseFailedEvent, and a single pending callback that the
 * three-argument Purchase sets. Display prices come from per-currency fields of
 * WelriMex.Logic.IAPData or from strings saved in PlayerPrefs.
 */
using WelriMex.Logic;
using System;
using System.Collections.Generic;
using PelbeLor.Library;
using UnityEngine;
using UnityEngine.Purchasing;

public class IAPManager : TMonoSingleton<IAPManager>, IStoreListener
{
    /// <summary>
    /// Products固有値
    /// </summary>
    private ConfigurationBuilder m_builder;
    /// <summary>
    /// グローバルデータの入っているリスト
    /// </summary>
    private List<IAPData> m_iapDataList;
    /// <summary>
    /// 初期化完了後の処理
    /// </summary>
    private Action m_initlaizeDone;
    /// <summary>
    /// 決済用のクラスで固有値を使って初期化すると使うようになるっぽい
    /// </summary>
    private IStoreController m_storeController;
    /// <summary>
    /// 決済用のスクラス
    /// </summary>
    private IExtensionProvider m_extensionProvider;

    /// <summary>
    /// 購入処理のコールバック
    /// アイテム付与できる場合
    ///    trueで、PurchaseEventArgsを指定
    ///    error情報はstring.Empty
    /// アイテム付与できない場合
    ///    falseで、PurchaseEventArgsは渡さない
    ///    errorに、理由を記述
    /// </summary>
    private Action<bool, PurchaseEventArgs, string> m_currentCallback;

    /// <summary>
    /// 購入成功時の処理を外部に伝達するirytion．
    /// </summary>
    public static event Action<PurchaseEventArgs> ProcessPurchaseEvent;

    /// <summary>
    /// 購入失敗時の処理を外部に伝達するirytion. EscapeCode にて PurchaseProduct が実行される場合に使用される．
    /// </summary>
    public static event Action<string, PurchaseFailureReason> PurchaseFailedEvent;

    /// <summary>
    /// 初期化処理
    /// </summary>
    public override void Initialize() { }

    /// <summary>
    /// Products固有値のセット
    /// </summary>
    /// <param name="iapDataList"></param>
    public void SetProducts(List<IAPData> iapDataList)
    {
        m_iapDataList = iapDataList;

        // The list stored above is also what Reinitialize reads, so SetProducts has to run first.
        UnityPurchasingInitialize();
    }

    public void UnityPurchasingInitialize()
    {
        // A new ConfigurationBuilder is created only while no controller is held. Once a
        // controller exists, the existing builder is reused.
        if (m_storeController == null)
        {
            m_builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        }

        for (int i = 0; i < m_iapDataList.Count; i++)
        {
            // Every product is registered as Consumable, whatever its IAPData.type holds.
            m_builder.AddProduct(m_iapDataList[i].productId, ProductType.Consumable);
        }

        // Initialization completes asynchronously, through OnInitialized or OnInitializeFailed on
        // this listener.
        UnityPurchasing.Initialize(this, m_builder);
    }

    public void Reinitialize(Action initializeDone)
    {
        // The stored action runs once from OnInitialized and is then cleared. OnInitializeFailed
        // does not run it.
        m_initlaizeDone = initializeDone;

        if (m_storeController == null)
        {
            m_builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        }

        for (int i = 0; i < m_iapDataList.Count; i++)
        {
            m_builder.AddProduct(m_iapDataList[i].productId, ProductType.Consumable);
        }

        UnityPurchasing.Initialize(this, m_builder);
    }

    public override void Destroy()
    {
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEventArgs)
    {
        if (m_currentCallback != null)
        {
            // The pending callback fires before the static event and is cleared. A later purchase
            // therefore does not reach an earlier caller.
            m_currentCallback(true, purchaseEventArgs, string.Empty);
            m_currentCallback = null;
        }

        // The static event fires for every processed purchase, even when no callback is pending.
        sendProcessPurchaseEvent(purchaseEventArgs);

        // Returning Complete marks the transaction finished at once, so any granting has to happen
        // in the callback or event handlers above.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason purchaseFailureReason)
    {
        // On failure the static event fires before the callback, the reverse of the success order.
        // The callback receives the reason's enum name as its error text.
        sendPurchaseFailedEvent(product.definition.id, purchaseFailureReason);

        if (m_currentCallback != null)
        {
            m_currentCallback(false, null, purchaseFailureReason.ToString());
            m_currentCallback = null;
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        // Holding both objects makes IsInitialized return true.
        m_storeController = controller;
        m_extensionProvider = extensions;

        if (m_initlaizeDone != null)
        {
            m_initlaizeDone();
            m_initlaizeDone = null;
        }
    }

    /// <summary>
    /// 指定したカレンシーコードがサポートエリアか確認
    /// </summary>
    /// <param name="currencyCode"></param>
    /// <returns></returns>
    public bool IsCurrencyCodeSupported(string currencyCode)
    {
        // 現在サポートエリアは、アメリカ、日本、台湾、中国
        return currencyCode == "USD" || currencyCode == "JPY" || currencyCode == "CNY" || currencyCode == "TWD";
    }

    /// <summary>
    /// 簡易金額取得 通常通貨表示「5$」等はこれを確認するのでなく、IAPProductsData内。
    /// 簡易対応のため、購入ボタンへのattachなどを行っておらず直接呼び出して使用。
    /// </summary>
    /// <param name="iapData"></param>
    /// <param name="currencyCode"></param>
    /// <returns></returns>
    public string GetPriceString(WelriMex.Logic.IAPData iapData, string currencyCode)
    {
        // USD, and any unknown code such as "EUR", give price_en. JPY, CNY and TWD map to their
        // own fields.
        if (currencyCode == "USD")
        {
            return iapData.price_en;
        }
        else if (currencyCode == "JPY")
        {
            return iapData.price_jp;
        }
        else if (currencyCode == "CNY")
        {
            return iapData.price_cn;
        }
        else if (currencyCode == "TWD")
        {
            return iapData.price_tw;
        }

        return iapData.price_en;
    }

    public bool IsInitialized()
    {
        return m_storeController != null && m_extensionProvider != null;
    }

    /// <summary>
    /// 通常は無いはずの金額が取得できなかった場合のための簡易保存（PlayerPrefs）
    /// </summary>
    /// <param name="id"></param>
    /// <param name="priceString"></param>
    public void SavePriceString(string id, string priceString)
    {
        PlayerPrefs.SetString(string.Format("pricestring_{0}", id), priceString);
    }

    public string LoadPriceString(string id, WelriMex.Logic.IAPData iapData)
    {
        // Reads the key written by SavePriceString, e.g. "pricestring_gem01" for id "gem01". It
        // falls back to price_en when nothing was saved.
        return PlayerPrefs.GetString(string.Format("pricestring_{0}", id), iapData.price_en);
    }

    /// <summary>
    /// 必要データの取り出し。
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public ProductMetadata GetMetaData(string id)
    {
        // Returns null both before initialization and for an id the store does not know.
        if (!IsInitialized()) return null;

        if (m_storeController.products.WithID(id) != null)
        {
            return m_storeController.products.WithID(id).metadata;
        }

        return null;
    }

    /// <summary>
    /// 購入処理
    /// </summary>
    /// <param name="id"></param>
    /// <param name="payload"></param>
    public void Purchase(string id, string payload)
    {
        if (!IsInitialized())
        {
            // This overload reports failures only through PurchaseFailedEvent. It uses Unknown
            // when not initialized or when the id is not found, and ProductUnavailable when the
            // product cannot be bought.
            sendPurchaseFailedEvent(id, PurchaseFailureReason.Unknown);
            return;
        }

        Product newProduct = m_storeController.products.WithID(id);

        if (newProduct != null)
        {
            if (newProduct.availableToPurchase)
            {
                // The outcome arrives later through ProcessPurchase or OnPurchaseFailed.
                m_storeController.InitiatePurchase(newProduct, payload);
            }
            else
            {
                sendPurchaseFailedEvent(newProduct.definition.id, PurchaseFailureReason.ProductUnavailable);
            }
        }
        else
        {
            sendPurchaseFailedEvent(id, PurchaseFailureReason.Unknown);
        }
    }

    private void sendProcessPurchaseEvent(PurchaseEventArgs purchaseEventArgs)
    {
        if (ProcessPurchaseEvent != null)
        {
            ProcessPurchaseEvent(purchaseEventArgs);
        }
    }

    private void sendPurchaseFailedEvent(string productID, PurchaseFailureReason purchaseFailureReason)
    {
        if (PurchaseFailedEvent != null)
        {
            PurchaseFailedEvent(productID, purchaseFailureReason);
        }
    }

    /// <summary>
    /// 購入処理 + 購入結果を受け取るコールバックのセット
    /// </summary>
    /// <param name="id"></param>
    /// <param name="payload"></param>
    /// <param name="callback"></param>
    public void Purchase(string id, string payload, Action<bool, PurchaseEventArgs, string> callback)
    {
        // The callback is stored before any check, so the early failures below and the later store
        // results all reach it. A new call replaces any earlier pending callback. The
        // early-failure paths invoke it directly, so it is expected to be non-null.
        m_currentCallback = callback;

        if (!IsInitialized())
        {
            // 初期化に失敗している場合
            m_currentCallback(false, null, "Is not Initialized.");
            return;
        }

        Product newProduct = m_storeController.products.WithID(id);

        if (newProduct != null)
        {
            if (newProduct.availableToPurchase)
            {
                // ProcessPurchase or OnPurchaseFailed will invoke the stored callback and then
                // clear it.
                m_storeController.InitiatePurchase(newProduct, payload);
            }
            else
            {
                // 入手できない場合（未設定・配信停止など）
                m_currentCallback(false, null, "Is not available to purchase.");
            }
        }
        else
        {
            // 入手できない場合（未設定・配信停止など）
            m_currentCallback(false, null, "ProductID is invalid.");
        }
    }

    /// <summary>
    /// 商品ごとのデータ
    /// </summary>
    public struct IAPData
    {
        /// <summary>
        /// 商品管理に必要な様々なIDを固有値として文字列化。
        /// 大文字・小文字を区別。
        /// 固有値違いは、同じものでもアイテム二重付与が可能。
        /// </summary>
        public string productId;

        /// <summary>
        /// プロダクトの種類
        /// 消費型・非消費型・定期購読型
        /// </summary>
        public ProductType type;
    }
}

/// <summary>
/// Serializable lets Unity serialization include the three public fields.
/// </summary>
[Serializable]
public class IAPPurchaseData
{
    public PurchasePlatformType type;
    public string productId;
    public string developerPayload;
}
