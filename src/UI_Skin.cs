/*
 * Skin screen with panels that slide in and out. Each enable rebuilds 30 skin configs: ids 0-1 are
 * free, 2-8 are bought with gold, 9 is the gift, and 10-29 are unlocked by achievements. It fills
 * a reused SkinInfo entry for each id and sizes each category grid. The remove-ads button starts a
 * purchase through PurchaseManager and shows UI_Loading until either callback runs. Exit slides
 * the panels out and then opens UI_GameStart.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

class UI_Skin : AUIBase
{
    /// <summary>
    /// A per-skin record rebuilt on every enable; isUnlock comes from GameSave or from the free
    /// category.
    /// </summary>
    [System.Serializable]
    public class SkinInfoConfig
    {
        public enum SkinType
        {
            None = 0,
            Free,
            Gold,
            Gift,
            Achieve,
        }

        public SkinType skinType;
        public int ID;
        public bool isUnlock;
    }

    private static UI_Skin _instance;

    internal static UI_Skin Instance
    {
        get { return _instance; }
    }

    public SkinInfoConfig[] configs;

    [SerializeField] private RectTransform Up;
    [SerializeField] private RectTransform Down;
    [SerializeField] private Button skinBtn;
    [SerializeField] private Button giftBtn;
    [SerializeField] private Button removeAD;
    [SerializeField] private Button exit;
    [SerializeField] private GameObject scrollView;
    [SerializeField] private Transform content;
    [SerializeField] private Transform SkinRoot_Free;
    [SerializeField] private Transform SkinRoot_Gold;
    [SerializeField] private Transform SkinRoot_Gift;
    [SerializeField] private Transform SkinRoot_Achieve;
    [SerializeField] private Transform SkinRoot_Flag;
    [SerializeField] private Transform SkinRoot_Special;
    [SerializeField] private GameObject clone;
    [SerializeField] private GameObject giftInfo;
    [SerializeField] private int skinCount = 30;
    [SerializeField] private bool isSkin;
    [SerializeField] private PurchaseManager purchaseManager;

    /// <summary>
    /// Entries are instantiated only on the first build, and later builds reuse them by index once
    /// all 30 exist.
    /// </summary>
    private List<GameObject> SkinObjCount = new List<GameObject>();
    private Dictionary<Achievement, GameObject> SkinAchieve = new Dictionary<Achievement, GameObject>();
    private bool lockUI = false;
    /// <summary>
    /// This matches the id that PurchaseManager.ProcessPurchase checks during a restore.
    /// </summary>
    public const string removeID = "123";
    [SerializeField] private Text Gold;
    private Tweener tweenerUp;
    private Tweener tweenerDown;


    private void Awake()
    {
        // Only the first instance becomes the static instance and wires the buttons.
        if (_instance == null)
        {
            _instance = this;
            skinBtn.onClick.AddListener(OpenSkin);
            giftBtn.onClick.AddListener(OpenGift);
            removeAD.onClick.AddListener(RemoveAD);
            exit.onClick.AddListener(Exit);
        }
    }

    private void OnEnable()
    {
        // The PurchaseManager on this same GameObject replaces any value assigned in the
        // inspector.
        purchaseManager = GetComponent<PurchaseManager>();

        // Both tweens are created paused, and DOPlay on each target starts them after the grid is
        // built: Up moves to y -100 and Down to y 860 over 0.8s.
        tweenerUp = Up.DOAnchorPos3D(new Vector3(0, -100, 0), 0.8f);
        tweenerDown = Down.DOAnchorPos3D(new Vector3(0, 860, 0), 0.8f);
        tweenerUp.Pause();
        tweenerDown.Pause();
        InitSkinInfo();
        Up.DOPlay();
        Down.DOPlay();
        GoldUpdate();
    }

    private void Update()
    {
    }


    void InitSkinInfo()
    {
        // Exactly 30 slots are built, and the id ranges below depend on that count.
        configs = new SkinInfoConfig[30];
        Debug.Log(configs.Length);
        Transform parent = content;
        for (int i = 0; i < configs.Length; i++)
        {
            SkinInfoConfig _config = new SkinInfoConfig();
            configs[i] = _config;
            _config.ID = i;

            if (i < 2)
            {
                parent = SkinRoot_Free;
                _config.skinType = SkinInfoConfig.SkinType.Free;
                _config.isUnlock = true;
            }
            else if (i < 9)
            {
                parent = SkinRoot_Gold;
                _config.skinType = SkinInfoConfig.SkinType.Gold;
                //添加持久化，是否购买
                if (GameSave.Instance.GotGoldSkin.IndexOf("," + _config.ID + ",") > -1)
                {
                    // Gold skins count as owned when GotGoldSkin contains the comma-wrapped id
                    // that SkinInfo.Pay writes.
                    _config.isUnlock = true;
                }
            }
            else if (i < 10)
            {
                parent = SkinRoot_Gift;
                _config.skinType = SkinInfoConfig.SkinType.Gift;
            }
            else
            {
                parent = SkinRoot_Achieve;
                _config.skinType = SkinInfoConfig.SkinType.Achieve;
                // Achievement skins are unlocked when CompeleteAchievement contains the
                // comma-wrapped id.
                if (GameSave.Instance.CompeleteAchievement.IndexOf("," + _config.ID + ",") > -1)
                {
                    Debug.Log(_config.ID);
                    _config.isUnlock = true;
                }
            }


            GameObject SkinObj = null;
            // Reuse is indexed by i, so the entry list has to be in id order.
            if (SkinObjCount.Count >= 30) SkinObj = SkinObjCount[i];
            else
            {
                SkinObj = Instantiate(clone, parent);
                SkinObjCount.Add(SkinObj);
            }

            bool isAchieve = _config.skinType == SkinInfoConfig.SkinType.Achieve;

            // These values feed SkinInfo's OnEnable layout and its buttons, and UpdateGold
            // refreshes the balance label after a purchase.
            SkinObj.GetComponent<SkinInfo>().isAchieve = isAchieve;
            SkinObj.GetComponent<SkinInfo>().isUnlock = _config.isUnlock;
            SkinObj.GetComponent<SkinInfo>().ID = _config.ID;
            SkinObj.GetComponent<SkinInfo>().UpdateGold = GoldUpdate;
            if (isAchieve)
            {
                // Skin ids 10 to 29 map to positions 0 to 19 of the sorted achievement list, so
                // the list needs at least 20 entries.
                var skinAchieve = (Achievement)Manager_Achieve.Instance().SortListAchievement()[_config.ID - 10];
                SkinObj.GetComponent<SkinInfo>().unlockPoint = skinAchieve.GetEvent().EventValue;
                SkinObj.GetComponent<SkinInfo>().nowPoint = skinAchieve.NowEvent.EventValue;
                SkinObj.GetComponent<SkinInfo>().instruct = skinAchieve.Description;
            }

            SkinObj.SetActive(true);
            // Screen.width * 1080 / Screen.width is 1080 in integer math. With 340 per row of
            // three, the heights are 340 (2 skins), 1020 (7), 340 (1) and 2380 (20).
            if (i < 2)
                parent.GetComponent<RectTransform>().sizeDelta =
                    new Vector2(Screen.width * 1080 / Screen.width, 340 * Mathf.CeilToInt(2f / 3f));
            else if (i < 9)
                parent.GetComponent<RectTransform>().sizeDelta =
                    new Vector2(Screen.width * 1080 / Screen.width, 340 * Mathf.CeilToInt(7f / 3));
            else if (i < 10)
                parent.GetComponent<RectTransform>().sizeDelta =
                    new Vector2(Screen.width * 1080 / Screen.width, 340 * Mathf.CeilToInt(1f / 3f));
            else
                parent.GetComponent<RectTransform>().sizeDelta =
                    new Vector2(Screen.width * 1080 / Screen.width, 340 * Mathf.CeilToInt(20f / 3f));
            // Cells are 360 wide, a third of 1080, and 300 tall, giving three per row.
            parent.GetComponent<GridLayoutGroup>().cellSize =
                new Vector2(Screen.width * 1080 / Screen.width / 3, 300);
        }
    }



    void OpenSkin()
    {
        isSkin = true;
        ChaneInfo();
    }

    void OpenGift()
    {
        isSkin = false;
        ChaneInfo();
    }

    /// <summary>
    /// Shows either the skin list or the gift panel, never both.
    /// </summary>
    void ChaneInfo()
    {
        scrollView.SetActive(isSkin);
        giftInfo.SetActive(!isSkin);
    }

    void RemoveAD()
    {
        // lockUI stays raised and the loading UI stays open until Success or Failed runs.
        lockUI = true;
        UIManager.Instance.GetUI("UI_Loading", true);
        purchaseManager.success = Success;
        purchaseManager.failed = Failed;
        purchaseManager.OnPurchaseClicked(removeID);
    }

    /// <summary>
    /// Each callback clears lockUI, closes the loading UI and sets the success delegate to null.
    /// </summary>
    void Success(string id)
    {
        lockUI = false;
        UIManager.Instance.CloseUI("UI_Loading");
        purchaseManager.success = null;
    }

    void Failed()
    {
        lockUI = false;
        UIManager.Instance.CloseUI("UI_Loading");
        purchaseManager.success = null;
    }

    void Exit()
    {
        // The slide-out mirrors OnEnable with the y signs reversed; OnExit runs when the Up tween
        // completes.
        tweenerUp = Up.DOAnchorPos3D(new Vector3(0, 100, 0), 0.8f);
        tweenerDown = Down.DOAnchorPos3D(new Vector3(0, -860, 0), 0.8f);
        tweenerUp.Pause();
        tweenerDown.Pause();
        tweenerUp.OnComplete(OnExit);
        Up.DOPlay();
        Down.DOPlay();
    }

    void OnExit()
    {
        // Hiding this screen brings the start UI back.
        gameObject.SetActive(false);
        UIManager.Instance.GetUI("UI_GameStart", true);
        tweenerUp.OnStepComplete(null);
    }
    void GoldUpdate()
    {
        Gold.text = GameSave.Instance.DiamondCount.ToString();
    }

    public void SkinUpdate(int id)
    {
    }
}
