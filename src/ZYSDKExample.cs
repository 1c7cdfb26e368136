/*
 * Drives ZYTools from a scene. Awake initializes the SDK and the ad SDK, then attaches handlers
 * that write status text to a UI Text. OnDestroy removes the same handlers. The public
 * parameterless methods can be bound to UI button clicks, and each one forwards to a single
 * ZYTools call.
 */
using UnityEngine;
using UnityEngine.UI;

public class ZYSDKExample : MonoBehaviour {

    public ZYTools zyTools;

    public string zyKey;
    public string appId;

    public Text outputText;

    void Awake()
    {
        // In the editor both init calls return at once, so the handlers are attached, but of the
        // actions here only the review-status check writes any output.
        zyTools.Init(zyKey, "iOS", appId);
        zyTools.InitAdsdk();

        zyTools.kOnGetParamBack += OnGetParamSuccess;
        zyTools.kOnRateBlock += OnRateSuccess;
        zyTools.kOnBigPicClose += OnBigPicAdClose;
        zyTools.kOnGetParamError += OnGetParamError;
    }

    void OnDestroy()
    {
        // Removes the same method groups that were added; otherwise the ZYTools delegate fields
        // would keep references to this destroyed component.
        zyTools.kOnGetParamBack -= OnGetParamSuccess;
        zyTools.kOnRateBlock -= OnRateSuccess;
        zyTools.kOnBigPicClose -= OnBigPicAdClose;
        zyTools.kOnGetParamError -= OnGetParamError;
    }

    void OnGetParamError(string errorMessage)
    {
        this.outputText.text = "在线参数错误";
        Debug.Log("在线参数错误：" + errorMessage);
    }

    void OnGetParamSuccess(string msg)
    {
        this.outputText.text = "初始化成功";
        Debug.Log("在线参数：" + msg);
    }

    void OnRateSuccess()
    {
        this.outputText.text = "评论成功";
    }

    void OnBigPicAdClose()
    {
        this.outputText.text = "开屏广告已关闭";
    }

    public void OnZYSDKShowBigPicButtonClicked()
    {
        zyTools.ShowBigPic();
    }

    public void OnZYSDKShowTriangleAdButtonClicked()
    {
        zyTools.ShowAdTriangle();
    }

    public void OnZYSDKHideTriangleAdButtonClicked()
    {
        zyTools.HideAdTriangle();
    }

    public void OnZYSDKShowCircleAdButtonClicked()
    {
        zyTools.ShowAdCircle();
    }

    public void OnZYSDKHideCircleAdButtonClicked()
    {
        zyTools.HideAdCircle();
    }

    public void OnZYSDKReviewPortButtonClicked() {
        zyTools.ReviewPort();
    }

    public void OnZYSDKRateButtonClicked() {
        // ZYTools inserts its own object name and a fixed package name string around these five
        // texts before the native call.
        zyTools.RateWithTip("玩的开心吗？", "良心游戏不容易，给个好评暖暖心？", "好嘞！", "不去！", "评论成功！");
    }

    public void OnZYSDKCheckSecondReviewButtonClicked() {
        // ZYTools invokes this callback synchronously with false on both its editor and device
        // paths, so the not-in-review text is the one shown.
        zyTools.CheckSecondReviewStatus(delegate(bool isReviewStatus) {
            if (isReviewStatus) {
                this.outputText.text = "当前处于复查状态";
            } else {
                this.outputText.text = "当前不处于复查状态";
            }
        });
    }
}
