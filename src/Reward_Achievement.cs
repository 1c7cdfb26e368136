/// <summary>
/// Carries one reward's id, name, value, type and description, set together by InitRewardData after
/// the empty constructor leaves them at defaults. ReachedReward passes the reward itself to
/// GameMain.Instance.OnreachedAchievementReward.
/// </summary>
public class Reward_Achievement : IReward
{
    //奖励数量
    private int mRewardValue;
    //奖励类型
    private IRewardType mRewardType;
    //奖励描述
    private string mDescription;
    //成就名（Id）
    private string mRewardName;
    //成就ID
    private int id;

    public Reward_Achievement()
    {

    }


    //成就名
    public string RewardName
    {
        get { return mRewardName; }
    }

    public int Value
    {
        get { return mRewardValue; }
    }

    public IRewardType RewardType
    {
        get { return mRewardType; }
    }

    public string Description
    {
        get
        {
            return mDescription;
        }
    }
    public int ID
    {
        get { return id; }
    }

    /// <summary>
    /// Parameters bind by position, so the first argument becomes ID and the third becomes Value.
    /// </summary>
    public void InitRewardData(int aId,string aRewardName, int aValue, IRewardType rewardType, string aDescription)
    {
        mRewardName = aRewardName;
        mRewardType = rewardType;
        mRewardValue = aValue;
        mDescription = aDescription;
        id = aId;

    }

    public void ReachedReward()
    {
        UnityEngine.Debug.Log("开始领取");
        GameMain.Instance.OnreachedAchievementReward(this);
    }
}
