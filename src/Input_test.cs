/*
 * Binds an InputField to the saved nickname: enabling shows GameSave.SaveName, and leaving the
 * field stores the text unless it is empty, in which case the saved name stays as it was.
 */
using UnityEngine;
using UnityEngine.UI;

public class Input_test : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        transform.GetComponent<InputField>().onValueChanged.AddListener(Changed_Value);
        transform.GetComponent<InputField>().onEndEdit.AddListener(End_Value);
    }
    private void OnEnable()
    {
        transform.GetComponent<InputField>().text = GameSave.Instance.SaveName;
    }
    //输入
    public void Changed_Value(string inp)
    {
        Debug.Log("正在输入:" + inp);
    }
    //离开焦点
    public void End_Value(string inp)
    {
        if (inp != string.Empty)
        {
            GameSave.Instance.SaveName = inp;
        }
        else
        {
            inp = GameSave.Instance.SaveName;
        }
        Debug.Log("文本内容:" + inp);
    }
}
