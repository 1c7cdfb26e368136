/*
 * Holds a singleton MonoBehaviour that loads the achievement config on Start. When IsStart is set
 * it also builds an ApplicationStateMachine and advances it every frame by Time.deltaTime. In the
 * editor, keys wipe the saved preferences or add diamonds. On pause it stores a timestamp. On
 * resume after more than 10 seconds away it asks AndroidSDK for an interstitial ad.
 */
using System;
using StateMachines;
using StateMachines.Application;
using UnityEngine;

public class ApplicationMain:MonoBehaviour
{
    public static ApplicationMain Instance;
    private ApplicationStateMachine stateMachine;

    public bool IsStart;

    [Range(0, 10000)]
    public float PowerFoodRedius = 10000;
    [Range(1, 500)]
    public float PowerFoodLength = 500;
    [Range(0, 10000)]
    public float PowerRunAwayRedius = 10000;
    [Range(1, 500)]
    public float PowerRunAwayLength = 500;
    [Range(0, 1000)]
    public float PowerRedius = 1000;
    [Range(1, 10000)]
    public float PowerDistance = 10000;
    [SerializeField]
    public float RadiusGradeScale = 0.8f; //估计小球实际碰撞范围后乘以这个参数作为碰撞半径;
    // Use this for initialization
    void Awake()
    {
        // The first instance to wake keeps the static slot, and later ones leave it unchanged.
        if (Instance == null)
        {
            Instance = this;
        }
    }
    void Start()
    {
        // The achievement config is loaded even when IsStart is false and no state machine is
        // built.
        SetAchier();
        if (IsStart)
        {
            stateMachine = new ApplicationStateMachine();
        }
    }
    
    void SetAchier()
    {
        Config_Achievement.Instance().LoadConfig();
    }
    // Update is called once per frame
    void Update()
    {
        // stateMachine stays null when IsStart was false, so only the editor shortcuts run.
        if (stateMachine != null)
        {
            stateMachine.Update(Time.deltaTime);
        }
        // Delete wipes every saved preference, and Space adds 500 diamonds, in the editor only.
        if (Application.isEditor && Input.GetKeyDown(KeyCode.Delete))
        {
            PlayerPrefs.DeleteAll();
        }
        if(Application.isEditor && Input.GetKeyDown(KeyCode.Space))
        {
            GameSave.Instance.DiamondCount += 500;
        }
    }
    DateTime dt = DateTime.Now;
    bool isPause_Android = true;
    /// <summary>
    /// For example, pausing at t and resuming 15 seconds later gives 15 &gt; 10, which shows an
    /// interstitial and resets the timestamp. A 5-second pause shows nothing and leaves the old
    /// timestamp in place.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if (isPause_Android)
        {
            if (pause)
            {
                Debug.Log("挂起");
                dt = DateTime.Now;
            }
            else
            {
                TimeSpan ts = DateTime.Now - dt;
                Debug.Log("挂起时间: " + ts.TotalSeconds);
                if (ts.TotalSeconds > 10)
                {
                    Debug.Log("Android_挂起插屏");
                    AndroidSDK.Instance.CAll_ShowInterstitialAd(null);
                    dt = DateTime.Now;
                }
            }
        }
        else
        {
            Debug.Log("1");
        }
    }

    /// <summary>
    /// Only the exact string "1" changes the flag, and any other value leaves it as it was.
    /// </summary>
    public void OpenPause(string str)
    {
        if (str.Equals("1"))
        {
            isPause_Android = true;
        }
    }

    void GameCenterSignBack(bool isbool)
    {
        
    }

    private void OnApplicationFocus(bool focus)
    {
    }
}
