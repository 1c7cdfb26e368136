/*
 * Captures an image for sharing: a coroutine reads the serialized render texture into a reusable
 * Texture2D, or takes a fallback texture instead, writes it as a PNG into the temporary cache
 * folder, stores the path in imageUrl and then fires a one-shot callback. StartShotScreen stores
 * success and failure callbacks, which ShareCallBack fires once and clears when a result string
 * arrives. Start must run before any capture, because it creates the buffer sized to the render
 * texture. OpenComments opens the store page.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class GALRALOR_Share : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; Instance is null before then.
    /// </summary>
    private static GALRALOR_Share _instance;

    private GameEvent OkShareCallBack;
    private GameEvent FailShareCallBack;
    private GameEvent ShotSuccessCallBAck;

    private int capWidth;
    private int capHeight;

    [SerializeField]
    private Texture2D noShootShare;
    [SerializeField]
    private RenderTexture targettexture;

    [SerializeField]
    private string shareTitle;

    private string imageUrl;

    [SerializeField]
    private string shareUrl; //分享到Twitter的地址，如Apple Store或Google Play上商店的游戏链接

    private Texture2D screenshot;
    public static GALRALOR_Share Instance
    {
        get
        {
            return _instance;
        }
    }

    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// 分享的图片的宽度，默认为屏幕宽度
    /// </summary>
    /// <value></value>
    public int CapWidth
    {
        get
        {
            // The screen size until a width is set.
            return capWidth > 0 ? capWidth : Screen.width;
        }
        set
        {
            capWidth = value;
        }
    }

    private void Start()
    {
        // The buffer is sized to targettexture in ARGB32 without mipmaps, and each capture fills
        // it from the origin.
        screenshot = new Texture2D(targettexture.width, targettexture.height, TextureFormat.ARGB32, false);
    }

    /// <summary>
    /// 分享的图片的高度，默认为屏幕高度
    /// </summary>
    /// <value></value>
    public int CapHeight
    {
        get
        {
            return capHeight > 0 ? capHeight : Screen.height;
        }
        set
        {
            capHeight = value;
        }
    }



    internal void StartShotScreen(GameEvent ok, GameEvent fail, GameEvent shot)
    {
        OkShareCallBack = ok;
        FailShareCallBack = fail;
        ShotSuccessCallBAck = shot;
        // true reads targettexture and ends by calling the given shot callback.
        StartCoroutine(ScreenShot(true));

    }

    internal void StartShotScreen(GameEvent ok, GameEvent fail)
    {
        OkShareCallBack = ok;
        FailShareCallBack = fail;
        ShotSuccessCallBAck = OnShareImage;
        // false writes noShootShare; OnShareImage then finds imageUrl already set and only logs.
        StartCoroutine(ScreenShot(false));
    }

    //截图保存
    IEnumerator ScreenShot(bool ishoot)
    {
        // Waits until rendering for the frame has finished before the pixels are read.
        yield return new WaitForEndOfFrame();

        string ssname = "lastss.png";
        string sspath = Path.Combine(Application.temporaryCachePath, ssname); 

        // The file name is fixed, so each capture replaces the previous file.
        if (File.Exists(sspath))
        {
            File.Delete(sspath);
            Debug.Log(ssname + " deleted first!");
        }

        Texture2D shot = screenshot;
        if (ishoot)
        {
            RenderTexture rt = RenderTexture.active;
            RenderTexture.active = targettexture;
            screenshot.ReadPixels(new Rect(0, 0, targettexture.width, targettexture.height), 0, 0);
            // Restores the previously active render texture so that later rendering is unaffected.
            RenderTexture.active = rt;

        }
        else
        {
            // The serialized fallback texture is written instead; the capture buffer is kept for
            // later shots.
            shot = noShootShare;
        }

        shot.Apply();


        yield return 0;
        byte[] bytes = shot.EncodeToPNG();
        File.WriteAllBytes(sspath, bytes);

        // A non-empty imageUrl stops OnShareImage and OnShareUrl from taking their own screen
        // capture.
        imageUrl = sspath;

        yield return 0;
        if (ShotSuccessCallBAck != null)
        {
            ShotSuccessCallBAck();
            ShotSuccessCallBAck = null;
        }
    }

    /// <summary>
    /// 安卓调用unity的回调
    /// </summary>
    /// <param name="result"></param>
    public void ShareCallBack(string result)
    {
        // Only the exact "Success" with a pending success callback takes this branch; "Success"
        // with no success callback stored goes to the failure callback instead.
        if (string.Equals(result, "Success") && OkShareCallBack != null)
        {
            Debug.Log("分享成功");

            OkShareCallBack();
            OkShareCallBack = null;

        }
        else
        {
            if (FailShareCallBack != null)
            {
                Debug.Log("分享失败");
                FailShareCallBack();
                FailShareCallBack = null;
            }
        }
    }

    /// <summary>
    /// 分享图片，没有截图时先截屏
    /// </summary>
    public void OnShareImage()
    {
        Debug.Log("打开分享");
        // Captures only when no path exists yet; once any capture has set imageUrl, later calls
        // reuse that path.
        if (string.IsNullOrEmpty(imageUrl))
        {
            ScreenCapture.CaptureScreenshot(Application.persistentDataPath + "/Screenshot.png");//在persistent目录下自动创建Screenshot.png文件并将截图数图片数据写入文件
            imageUrl = Application.persistentDataPath + "/Screenshot.png";
            Debug.Log("*****截屏");
        }
    }

    public void OnShareUrl()
    {

        Debug.Log("打开分享");

        if (string.IsNullOrEmpty(imageUrl))
        {
            ScreenCapture.CaptureScreenshot(Application.persistentDataPath + "/Screenshot.png");//在persistent目录下自动创建Screenshot.png文件并将截图数图片数据写入文件
            imageUrl = Application.persistentDataPath + "/Screenshot.png";
            Debug.Log("*****截屏");
        }
    }

    /// <summary>
    /// 跳转到应用市场去给评论  
    /// </summary>
    /// <param name="appId">应用ID(如果是 android 则传入报名，如果是ios则传入APPID）</param>
    public void OpenComments(string appId)
    {
        if (appId != null)
        {
            Application.OpenURL(Application.platform == RuntimePlatform.Android ? "market://details?id=" + appId : "itms-apps://itunes.apple.com/app/id" + appId);
        }
    }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.R))
        {
            // The stored callbacks stay as they are, so a shot callback still pending from
            // StartShotScreen fires after this capture.
            StartCoroutine(ScreenShot(true));
        }
    }
}
