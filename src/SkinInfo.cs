/*
 * One entry in the skin grid. It shows an unlocked skin that can be selected, a gold price button,
 * or an achievement button with progress. UI_Skin fills in ID, isUnlock, isAchieve and the
 * progress fields. OnEnable then sets up the buttons and loads the sprite from "Skin/" plus ID.
 * Buying subtracts the price from the diamond balance, records the id in GameSave.GotGoldSkin and
 * switches the entry to its unlocked layout.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkinInfo : MonoBehaviour
{
    internal bool isAchieve;

    [SerializeField] private Button Skin;
    [SerializeField] private Button achieve;
    [SerializeField] private Button gold;
    [SerializeField] private GameObject show;

    private GameObject skinBall;

    public bool isUnlock; //是否已经解锁

    public string instruct; //解锁条件说明

    public int unlockPoint; //达成条件需要的分数
    public int ID;
    public int nowPoint; //已达到的分数
    public GameEvent UpdateGold;

    private void Awake()
    {
        gold.onClick.AddListener(Pay);
        skinBall = GameObject.Find("TempScene/Ball");
    }

    private void OnEnable()
    {
        // Only IDs 2 to 8, the gold-priced skins, show the price button, and only while they are
        // still locked.
        if (ID < 9 && ID > 1)
            gold.gameObject.SetActive(!isUnlock);
        Unlockinfo();
        Skin.GetComponent<Image>().sprite = Resources.Load<Sprite>("Skin/" + ID);
    }

    private void Pay()
    {
        // The price is read from the button's label text, so the label must hold an integer;
        // buying is refused when it exceeds DiamondCount.
        if (int.Parse(gold.GetComponentInChildren<Text>().text) > GameSave.Instance.DiamondCount)
        {
            var tips = (UI_Tips)UIManager.Instance.GetUI("UI_Tips", true);
            tips.ShowText("金币不足");
        }
        else
        {
            GameSave.Instance.DiamondCount -= int.Parse(gold.GetComponentInChildren<Text>().text);
            var tips = (UI_Tips)UIManager.Instance.GetUI("UI_Tips", true);
            tips.ShowText("解锁成功");
            if (UpdateGold != null) UpdateGold();
            // Ids are wrapped in commas so that ",2," does not match inside ",12,". Adding 5 to
            // ",3," gives ",3,,5,", and each entry still keeps its own commas.
            if (GameSave.Instance.GotGoldSkin.IndexOf("," + ID + ",") <= -1)
            {
                Debug.Log(GameSave.Instance.GotGoldSkin + "+++++++++++++++++++++++++++++++++++++++++++++");
                GameSave.Instance.GotGoldSkin += "," + ID + ",";
                Debug.Log(GameSave.Instance.GotGoldSkin + "+++++++++++++++++++++++++++++++++++++++++++++");
            }

            isUnlock = true;
            Unlockinfo();
            show.SetActive(true);
        }
    }

    private void ChangeSkin()
    {
        GameSave.Instance.ChangeSkinId = ID;
        show.SetActive(false);
        SkinChangeManager.Instance.ChangeSkin(skinBall, SkinChangeManager.Instance.GetSkin(ID));
    }

    private void Unlockinfo()
    {
        // When unlocked, only the skin button stays visible, and clicking it stores ChangeSkinId
        // and applies the skin to the ball found in Awake.
        if (isUnlock)
        {
            Debug.Log(isUnlock + string.Empty + ID);
            Skin.gameObject.SetActive(isUnlock);
            gold.gameObject.SetActive(!isUnlock);
            achieve.gameObject.SetActive(!isUnlock);
            show.SetActive(!isUnlock);
            //运行时绑定事件

            Skin.onClick.AddListener(ChangeSkin);
        }
        else if (isAchieve)
        {
            achieve.onClick.AddListener(OpenAchievement);
        }
        else
        {
            Skin.gameObject.SetActive(true);
            achieve.gameObject.SetActive(true);
        }
    }

    private void OpenAchievement()
    {
        var uiAchieve = (UISelectAchieve)UIManager.Instance.GetUI("UI_Achieve", true);
        // The float cast keeps the fraction, so 3 of 10 points gives 0.3 and "3/10"; an
        // unlockPoint of 0 yields Infinity or NaN instead of throwing.
        var per = (float)nowPoint / unlockPoint;
        var progressText = $"{nowPoint}/{unlockPoint}";
        uiAchieve.Select(instruct, per, progressText, Resources.Load<Sprite>("Skin/" + ID));
    }
}
