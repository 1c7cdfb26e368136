/*
 * Animates collected coins flying to a counter. CreatGold takes coins from a spare list or clones
 * the template, then readies a paused tween toward the target. Update then releases one queued
 * coin every 0.1 seconds, and each finished tween adds one to the displayed number.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class GoldMgr : MonoBehaviour
{
    private static GoldMgr instance;

    public List<GameObject> UseGold = new List<GameObject>();
    public List<GameObject> UnGold = new List<GameObject>();

    [SerializeField]
    private GameObject item;
    [SerializeField]
    private RectTransform target;
    [SerializeField]
    private Text goldText;

    public static GoldMgr Instance
    {
        get
        {
            return instance;
        }
    }
    private float starTime;
    bool StartRemoveGold;

    void Awake()
    {
        if (instance == null)
        {
            instance = this;

        }
    }

    void Start()
    {

    }
    /// <summary>
    /// Coins still queued when the panel was hidden go back to the spare list, their unplayed
    /// tweens killed, and the counter restarts from the saved diamond count.
    /// </summary>
    void OnEnable()
    {
        if (UseGold.Count > 0)
        {
            for (int i = 0; i < UseGold.Count; i++)
            {
                UseGold[i].GetComponent<RectTransform>().DOKill();
                UnGold.Add(UseGold[i]);
            }
            UseGold.Clear();
        }
        goldText.text = GameSave.Instance.DiamondCount + "";

    }
    void OnDisable()
    {

    }
    void Update()
    {
        if (StartRemoveGold) //抛金币  收金币部分
        {
            if (UseGold.Count != 0)
            {
                if (Time.time - starTime > 0.1f)
                {
                    starTime = Time.time;
                    GameObject coin = UseGold[0];
                    // Plays the paused tween prepared in CreatGold; it was built with auto-kill
                    // off so it is still there to play.
                    coin.GetComponent<RectTransform>().DOPlay();
                    Debug.Log(goldText.text);
                    UseGold.RemoveAt(0);
                    UnGold.Add(coin);
                }
            }
            else
            {
                StartRemoveGold = false;
            }
        }
    }

    public void CreatGold(int count)
    {
        for (int i = 0; i < count; i++)
        {
            GameObject coin;
            if (UnGold.Count > 0)
            {
                coin = UnGold[0];
                UnGold.RemoveAt(0);
                UseGold.Add(coin);
            }
            else
            {
                coin = GameObject.Instantiate(item, transform);
                UseGold.Add(coin);
            }
            coin.SetActive(true);
            RectTransform rect = coin.GetComponent<RectTransform>();
            // A reused coin still flying lands first, adding its gold, and its old tweens go.
            rect.DOKill(true);
            // Each coin restarts at the template's anchored position, so reused coins fly from the
            // same spot.
            rect.anchoredPosition3D = item.GetComponent<RectTransform>().anchoredPosition3D;
            Vector2 pos = target.position;
            Tweener tween = rect.DOMove(pos, 0.5f);
            tween.Pause();
            //取消Kill
            tween.SetAutoKill(false);
            //绑定代理方法 动画播放完成后刷新变量数据
            tween.OnComplete(AddGold);
            coin.transform.SetAsLastSibling();
        }

        // Example: CreatGold(5) queues five coins. They launch about 0.1 seconds apart, and the
        // counter has risen by five once the last tween ends, around a second later.
        MoveRemoveGold();

    }
    public void MoveRemoveGold()
    {
        StartRemoveGold = true;
        starTime = Time.time;
    }
    private void AddGold()
    {
        // Relies on the counter text always holding a whole number, as set in OnEnable and here.
        goldText.text = (int.Parse(goldText.text) + 1).ToString();
    }


}
