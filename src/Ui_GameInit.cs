/*
 * Loading screen panel. Awake caches the slider and the two help-text labels. Init picks the
 * captions for matchmaking or plain loading and toggles the slider, and ChangeSlider sets its
 * progress.
 */
using UnityEngine;
using UnityEngine.UI;

internal class Ui_GameInit : AUIBase
{
    [SerializeField]
    private Slider slider;


    private Text loadTitle;
    private Text loadText;
    [SerializeField]
    private GameObject Loading;
    private void Awake()
    {
        // The slider is found among children, inactive ones included, and this replaces any
        // reference set in the Inspector.
        slider = GetComponentInChildren<Slider>(true);
        loadTitle = transform.Find("LoadImage/LoadTitle").GetComponent<Text>();
        loadText = transform.Find("LoadImage/LoadText").GetComponent<Text>();
    }

    // Use this for initialization

    private void Start()
    {
        ADM aDM = new ADM();
        BDS bDS = new BDS();
        CSG cSG = new CSG();
        DBL dBL = new DBL();
        EXL eXL = new EXL();
        FGO fGO = new FGO();
        GOG gOG = new GOG();
        HFL hFL = new HFL();
        IBM iBM = new IBM();
        JBT jBT = new JBT();
        KIT kIT = new KIT();
        LOL lOL = new LOL();
        MO mO = new MO();
        NB nB = new NB();
        OBD oBD = new OBD();
        PDG pDG = new PDG();
        QSP qSP = new QSP();
        RPG rPG = new RPG();
        SML sML = new SML();
        UBL uBL = new UBL();

    }

    /// <summary>
    /// matching selects the matchmaking caption and shows the progress slider; otherwise it shows the
    /// loading caption and hides the slider.
    /// </summary>
    public void Init(bool matching)
    {
        InternationalizationFit(matching);
    }
    
    /// <summary>
    /// Callers drive progress directly, and the Slider clamps the value to its own min and max.
    /// </summary>
    public void ChangeSlider(float value)
    {
        slider.value = value;
    }

    private void InternationalizationFit(bool matching)
    {

        if (matching)
        {
            ShowSlider(matching);
            // Both language captions are always set, and the CN and EN children under Loading are
            // looked up again on every call.
            Loading.transform.Find("CN").GetComponent<Text>().text = "匹配中...";
            Loading.transform.Find("EN").GetComponent<Text>().text = "matching...";
        }
        else
        {
            ShowSlider(matching);
            Loading.transform.Find("CN").GetComponent<Text>().text = "加载中...";
            Loading.transform.Find("EN").GetComponent<Text>().text = "Loading...";
        }
        // Help text is English when translation is on and Chinese otherwise, independent of matching.
        if (SDKTool.Instance.IsTranslate())
        {
            loadTitle.text = "Walkthrough";
            loadText.text = "Swallowing all the things you see";
        }
        else
        {
            loadTitle.text = "游戏攻略";
            loadText.text = "碾碎看到的所有东西";
        }
    }

    private void ShowSlider(bool sw)
    {
        // Hiding the slider keeps its value, so a later matching call shows the last progress that
        // was set.
        slider.gameObject.SetActive(sw);
    }
}
