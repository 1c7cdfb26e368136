/*
 * Wraps a native Android class through AndroidJavaClass static calls and passes the SDK's replies
 * on to public C# delegate fields. Every public method returns early, or returns false or an empty
 * string, when running in the editor. Init and the rating calls pass this GameObject's name to the
 * native class, and the private relay methods invoke the matching delegate field only when a
 * handler is attached.
 */
using UnityEngine;

public class ZYTools : MonoBehaviour {

    public delegate void GetParamBackEvent(string msg);
    public delegate void GetParamErrorEvent(string errorMsg);
    public delegate void GetAdGiftEvent(string msg);
    public delegate void RateBlockEvent();
    public delegate void BigPicCloseEvent();
    public delegate void BigPicOpenEvent();
    public delegate void CheckSecondReviewStatusCallback(bool isReviewStatus);

    /// <summary>
    /// A new AndroidJavaClass is built from this Java class name on every native call; none is
    /// cached.
    /// </summary>
    private const string SdkClassName = "com.garnoto.zysdk.unity.ZYSDKU3D";

    /// <summary>
    /// These are public fields, not events, so any holder can assign, clear or invoke them; the
    /// example attaches handlers with +=.
    /// </summary>
    public GetParamBackEvent kOnGetParamBack;
    public GetParamErrorEvent kOnGetParamError;
    public GetAdGiftEvent kOnGetAdGift;
    public RateBlockEvent kOnRateBlock;
    /// <summary>
    /// Both rate-tip fields reuse the parameterless RateBlockEvent type.
    /// </summary>
    public RateBlockEvent kOnRateTipOkBlock;
    public RateBlockEvent kOnRateTipCancelBlock;
    public BigPicCloseEvent kOnBigPicClose;
    public BigPicOpenEvent kOnBigPicOpen;

    /// <summary>
    /// The null check matters because invoking a delegate with no handlers attached throws.
    /// </summary>
    void GetParamBack(string msg)
    {
        if (kOnGetParamBack != null)
        {
            this.kOnGetParamBack(msg);
        }
    }

    void GetParamError(string errorMsg)
    {
        if (kOnGetParamError != null) {
            this.kOnGetParamError(errorMsg);
        }
    }

    void GetAdGift(string msg)
    {
        if (kOnGetAdGift != null) {
            this.kOnGetAdGift(msg);
        }
    }

    void RateBlock() {
        if (this.kOnRateBlock != null) {
            this.kOnRateBlock();
        }
    }

    void RateTipOkBlock() {
        if (this.kOnRateTipOkBlock != null) {
            this.kOnRateTipOkBlock();
        }
    }

    void RateTipCancelBlock() {
        if (this.kOnRateTipCancelBlock != null) {
            this.kOnRateTipCancelBlock();
        }
    }

    void BigPicOpen() {
        if (this.kOnBigPicOpen != null)
        {
            this.kOnBigPicOpen();
        }
    }

    void BigPicClose() {
        if (this.kOnBigPicClose != null)
        {
            this.kOnBigPicClose();
        }
    }

    /// <summary>
    /// A private event, raised only by OnSecondReviewCallback once the native reply has been
    /// parsed.
    /// </summary>
    event CheckSecondReviewStatusCallback kCheckSecondReviewStatusCallback;

    void OnSecondReviewCallback(string isReviewStatusStr) {
        // bool.Parse accepts only true or false text, ignoring case and surrounding whitespace, so
        // "True" gives true; any other text throws FormatException, and null throws
        // ArgumentNullException.
        bool isReviewStatus = bool.Parse(isReviewStatusStr);
        if (this.kCheckSecondReviewStatusCallback != null) {
            this.kCheckSecondReviewStatusCallback(isReviewStatus);
        }
    }

    public void ReviewPort() {
        if (Application.isEditor) {
            return;
        }
    }
    /// <summary>
    /// Passes this.name, the GameObject's name, to the native Init, ahead of the key and channel.
    /// </summary>
    public void Init(string zykey, string zyChannel, string appId) {
        if (Application.isEditor)
        {
            return;
        }
        // CallStatic calls a static Java method by name with the given arguments; a wrong name or
        // argument list shows up only at runtime, as a Java-side exception.
        AndroidJavaClass sdkClass = new AndroidJavaClass(SdkClassName);
        sdkClass.CallStatic("Init", this.name, zykey, zyChannel);
    }

    public void InitAdsdk() {
        if (Application.isEditor) {
            return;
        }
        AndroidJavaClass sdkClass = new AndroidJavaClass(SdkClassName);
        sdkClass.CallStatic("InitAdSdk");
    }

    /// <summary>
    /// Returns whatever string the native GetParamOf gives for key, or an empty string in the
    /// editor.
    /// </summary>
    public string GetParamOf(string key) {
        if (Application.isEditor) {
            return string.Empty;
        }
        AndroidJavaClass sdkClass = new AndroidJavaClass(SdkClassName);
        return sdkClass.CallStatic<string>("GetParamOf", key);
    }

    /// <summary>
    /// In the editor this reports false, meaning rating is unavailable.
    /// </summary>
    public bool IsCanRate() {
        if (Application.isEditor) {
            return false;
        }
        AndroidJavaClass sdkClass = new AndroidJavaClass(SdkClassName);
        return sdkClass.CallStatic<bool>("IsCanRate");
    }

    public void RateWithTip(string title, string message, string yesButton, string noButton, string rateSuccessMessage) {
        if (Application.isEditor) {
            return;
        }
        AndroidJavaClass sdkClass = new AndroidJavaClass(SdkClassName);
        // A fixed package name string is placed between the button labels and the success message,
        // so the Java method receives seven arguments.
        sdkClass.CallStatic("RateWithTip", this.name, title, message, yesButton, noButton, "com.bbk.appstore", rateSuccessMessage);
    }

    public void RateWithUrl(string rateSuccessMessage) {
        if (Application.isEditor) {
            return;
        }
        AndroidJavaClass sdkClass = new AndroidJavaClass(SdkClassName);
        sdkClass.CallStatic("RateWithUrl", this.name, rateSuccessMessage);
    }

    public void ShowAdCircle() {
        if (Application.isEditor) {
            return;
        }
        AndroidJavaClass sdkClass = new AndroidJavaClass(SdkClassName);
        // Passes three fixed floats that callers cannot change.
        sdkClass.CallStatic("ShowAdCircle", 0.8f, 0.85f, 1f);
    }

    public void HideAdCircle() {
        if (Application.isEditor) {
            return;
        }
        AndroidJavaClass sdkClass = new AndroidJavaClass(SdkClassName);
        sdkClass.CallStatic("HideAdCircle");
    }

    public void ShowAdTriangle() {
        if (Application.isEditor) {
            return;
        }
        AndroidJavaClass sdkClass = new AndroidJavaClass(SdkClassName);
        // Passes one fixed float that callers cannot change.
        sdkClass.CallStatic("ShowAdTriangle", 1f);
    }

    public void HideAdTriangle() {
        if (Application.isEditor) {
            return;
        }
        AndroidJavaClass sdkClass = new AndroidJavaClass(SdkClassName);
        sdkClass.CallStatic("HideAdTriangle");
    }

    public void ShowBigPic() {
        if (Application.isEditor) {
            return;
        }
        AndroidJavaClass sdkClass = new AndroidJavaClass(SdkClassName);
        sdkClass.CallStatic("ShowBigPic");
    }

    /// <summary>
    /// Unity calls this when the app gains or loses focus; only gaining focus sends OnResume to the
    /// native class, and losing focus sends nothing.
    /// </summary>
    void OnApplicationFocus(bool focus) {
        if (Application.isEditor) {
            return;
        }
        if (focus) {
            AndroidJavaClass sdkClass = new AndroidJavaClass(SdkClassName);
            sdkClass.CallStatic("OnResume");
        }
    }

    /// <summary>
    /// Both branches call the callback synchronously with false when it is not null, and neither
    /// makes a native call, so with a null callback the method does nothing.
    /// </summary>
    public void CheckSecondReviewStatus(CheckSecondReviewStatusCallback callback) {
        if (Application.isEditor) {
            if (callback != null) {
                callback(false);
            }
            return;
        }

        if (callback != null) {
            callback(false);
        }
    }
}
