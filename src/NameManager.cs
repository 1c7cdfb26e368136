/*
 * Creates and tracks one floating name tag per ball, keyed by the ball. A tag gets a flag sprite
 * chosen from the ball's region and shows the ball's name; the player's tag shows the saved name.
 * Other managers read names back through GetName.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using System.Collections.Generic;

public class NameManager : MonoBehaviour
{
    private static NameManager instance;


    public static NameManager Instance
    {
        get
        {
            return instance;
        }
    }


    [SerializeField]
    private GameObject item;

    internal Dictionary<Ball, ANameTitle> NameList = new Dictionary<Ball, ANameTitle>();

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }



    internal ANameTitle AddNameTitle(Ball ball)
    {

        if (!NameList.ContainsKey(ball))
        {
        ANameTitle nametitle = GameObject.Instantiate(item, transform).GetComponent<ANameTitle>();
        // Flag index is china 0, japan 1, south_Korea 2, and west_Country a random 2 to 11, since
        // the int Random.Range excludes 12. The sprite is loaded from Resources under Flags/ with
        // that number.
        int flagIndex;
        switch (ball.Area)
        {
            case AreaCountry.china:
                flagIndex = 0;
                break;
            case AreaCountry.japan:
                flagIndex = 1;
                break;
            case AreaCountry.south_Korea:
                flagIndex = 2;
                break;
            case AreaCountry.west_Country:
                flagIndex = Random.Range(2, 12);
                break;
            default:
                flagIndex = 0;
                break;
        }

        nametitle.gameObject.SetActive(true);
        Debug.Log(flagIndex + "/" + ball.Name);

        Sprite flag = Resources.Load<Sprite>("Flags/" + flagIndex.ToString());
      // The tag prefab needs a child named Area with an Image, and a Text somewhere below it.
      nametitle. transform.Find("Area").GetComponent<Image>().sprite = flag;
        nametitle.GetComponentInChildren<Text>().text = ball.Name;
        NameList.Add(ball, nametitle);

        UpdateMyTips(ball);

        if (ball == GameMain.Instance.Player)
            NameList[ball].GetComponentInChildren<Text>().text = GameSave.Instance.SaveName;

        return nametitle;
        }

        NameList[ball].GetComponentInChildren<Text>().text = GameSave.Instance.SaveName;
        return NameList[ball];

    }

    internal void UpdateMyTips(Ball ball)
    {
        if (NameList.ContainsKey(ball))
        {
            NameList[ball].UpdatePos(ball);
        }
    }

    internal void RemoveNameTitle(Ball ball)
    {
        // A ball with no tag makes the lookup throw; the exception is caught, so the call does
        // nothing.
        try
        {
            Destroy(NameList[ball].gameObject);
            NameList.Remove(ball);

        }
        catch
        {

        }

    }


    public void DeletAll()
    {

        // Destroy only schedules removal, so the dictionary is unchanged during the loop and is
        // cleared afterwards.
        foreach (Ball ball in NameList.Keys)
        {
            Destroy(NameList[ball].gameObject);
        }
        NameList.Clear();
    }

    public void PlayerNameUpdate()
    {
        NameList[GameMain.Instance.Player].GetComponentInChildren<Text>().text = GameSave.Instance.SaveName;
    }

    internal string GetName(Ball ball)
    {
        // Untagged balls give an empty string, which the leaderboard then shows as a blank name.
        if (NameList.ContainsKey(ball))
        {
            return NameList[ball].GetComponentInChildren<Text>().text;
        }
        return string.Empty;
    }
}
