/*
 * The UI_Achieve panel: shows what unlocks an achievement skin, how far the player is, as a bar and
 * as "now/target", and the skin's picture.
 */
using UnityEngine;
using UnityEngine.UI;

class UISelectAchieve : AUIBase
{
    [SerializeField]
    private Text description;
    [SerializeField]
    private Image progressBar;
    [SerializeField]
    private Text progressText;
    [SerializeField]
    private Image skin;

    public void Select(string instruct, float progress, string progressInfo, Sprite sprite)
    {
        description.text = instruct;
        progressBar.fillAmount = progress;
        progressText.text = progressInfo;
        skin.sprite = sprite;
    }
}
