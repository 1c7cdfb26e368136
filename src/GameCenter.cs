/*
 * Wraps Unity's Social API in a lazily created singleton for sign-in, leaderboard scores and
 * achievement progress. Creating the instance starts authentication. HandleAuthenticated stores
 * the result, informs any registered init callback and loads the leaderboard, whose scores fill
 * Rank, LocalScore and MaxScore. ReportScore uploads a score and reloads the leaderboard on
 * success so those values refresh. Calls that need a signed-in user check
 * Social.localUser.authenticated first.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GameCenterManager
{
	private string LeaderboardId = "BestScore_BlackHole";
	private static GameCenterManager _instance;

	//login Callback
	GameCenterSign signCallBack;
	//leaderboard call back
	UploadLeaderboard uploadScoreCallback;
	//achievement call back
	UploadAchievement upLoadEventCallBack;

	bool GameCenterState = false;
	string userInfo = "";

	GameCenterManager()
	{

	}
	public static GameCenterManager Instance
	{
		get
		{
			if(_instance==null)
			{
				_instance=new GameCenterManager();
				// The first access to Instance starts sign-in asynchronously; Rank and the scores
				// read 0 until the leaderboard has loaded.
				_instance.Init();
			}
			return _instance;
		}
	}
	private long localScore;
	public long LocalScore
	{
		get
		{
			return localScore;
		}
	}
	private long maxScore;
	public long MaxScore
	{
		get
		{
			return maxScore;
		}
	}
	private int rank;
	public int Rank
	{
		get
		{
			return rank;
		}
	}

    ILeaderboard leaderboard;

    void Init () {
		Social.localUser.Authenticate(HandleAuthenticated);
	}
	GameCenterSign InitCallback;
	public void SetGameCenterInitCallBack(GameCenterSign cb)
	{
		InitCallback=cb;
		// If sign-in has already succeeded, the callback fires at once and is dropped; otherwise
		// it is stored for HandleAuthenticated, including after a failed sign-in.
		if(GameCenterState)
		{
			cb(GameCenterState);
			InitCallback=null;
		}
	}
	void HandleAuthenticated (bool success) {
		GameCenterState = success;
		Debug.Log ("*** HandleAuthenticated: success = " + success);

		if (success) {
			userInfo =
				"Username: " + Social.localUser.userName + "\n" +
				"User ID: " + Social.localUser.id + "\n" +
				"IsUnderage: " + Social.localUser.underage;
			Debug.Log ("gamecenter初始化成功");
			Debug.Log (userInfo);
			// Cleared after use so the success path fires the callback only once.
			if(InitCallback!=null)
			{
			   InitCallback(true);
				InitCallback=null;
			}
			leaderboard =Social.CreateLeaderboard ();
			leaderboard.id = LeaderboardId;
			leaderboard.LoadScores (HandLoadleLeaderboard);
        } else {
			if(InitCallback!=null)
			{
				InitCallback(false);
			}
			Debug.Log ("gamecenter初始化失败");
        }
    }
	public void HandLoadleLeaderboard(bool isbool)
	{
		if (isbool) {
            // Rank and LocalScore come from the local user's entry, and scores[0] is read as the
            // top score; with no loaded scores MaxScore keeps its earlier value.
            rank = leaderboard.localUserScore.rank;
            localScore = leaderboard.localUserScore.value;

            if (leaderboard.scores.Length > 0)
            {
                maxScore = leaderboard.scores[0].value;
            }
		}
	}
	/// <summary>
	/// 展示成就界面
	/// </summary>
	public void ShowAchievementsUI () {
        if (Social.localUser.authenticated)
        {
           Social.ShowAchievementsUI ();
        }
    }

	/// <summary>
	/// 展示排行榜界面
	/// </summary>
	public void ShowLeaderboardUI () {
		
		if (Social.localUser.authenticated)
        {
           Social.ShowLeaderboardUI ();
        }
    }

	public void ReportScore (int Score,UploadLeaderboard UploadCallback) {
		// A single field holds the callback, so a second call before the first reply replaces the
		// callback that both replies will use.
		uploadScoreCallback=UploadCallback;
		if (Social.localUser.authenticated) {
			Social.ReportScore(Score, LeaderboardId, HandleScoreReported);
		} else {
			// When not signed in, the caller is told about the failure at once.
			uploadScoreCallback(false);
		}
	}

	void HandleScoreReported (bool success) {
		Debug.Log ("*** HandleScoreReported: success = " + success);

		if (success) {
			uploadScoreCallback(true);
          	// A new leaderboard object is loaded after each successful upload so Rank and the
          	// scores include the new entry.
          	leaderboard =Social.CreateLeaderboard ();
            leaderboard.id = LeaderboardId;
			leaderboard.LoadScores (HandLoadleLeaderboard);

		} else {
			uploadScoreCallback(false);
		}
	}

	/// <summary>
	/// 完成成就进度
	/// </summary>
	/// <param name="number">Number.</param>
	/// <param name="id">Id.</param>
	public void ReportProgress (int number ,string id) {
		if (Social.localUser.authenticated) {

			// When the user is not signed in, the progress is dropped without any callback.
			Social.ReportProgress (id, number, HandleProgressReported);
		}
    }

	void HandleProgressReported (bool success) {
		Debug.Log ("*** HandleProgressReported: success = " + success);

        // With no achievement callback set, the result is only logged.
        if (upLoadEventCallBack == null)
        {
            return;
        }
        if (success)
        {
            upLoadEventCallBack(true);
        }
        else
        {
            upLoadEventCallBack(false);
        }
    }

    void HandleFriendsLoaded (bool success) {
		Debug.Log ("*** HandleFriendsLoaded: success = " + success);

		// Only logs each friend; nothing is stored.
		foreach (var friend in Social.localUser.friends) {
			Debug.Log ("* friend = " + friend);
		}
	}

	void HandleAchievementsLoaded (IAchievement[] achievements) {
		Debug.Log ("* HandleAchievementsLoaded");

		foreach (var achievement in achievements) {
			Debug.Log ("* achievement = " + achievement);
		}
	}

	void HandleAchievementDescriptionsLoaded (IAchievementDescription[] achievementDescriptions) {
		Debug.Log ("*** HandleAchievementDescriptionsLoaded");

		foreach (var achievementDescription in achievementDescriptions) {
			Debug.Log ("* achievementDescription = " + achievementDescription);
		}
	}
}
