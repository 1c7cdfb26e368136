/// <summary>
/// Declares callback delegate types with no bodies; the generic GameEvent and SDK event forms take
/// one argument, and GameEvent&lt;T, Y&gt; also returns a value of type Y.
/// </summary>
public delegate void AchievementLoad();
public delegate void AndroidSDKGameEvent();
public delegate void AndroidSDKGameEvent<T>(T obj);
public delegate void GameCenterSign(bool isbool);
public delegate void GameEvent();
public delegate void GameEvent<T>(T t);
public delegate Y GameEvent<T, Y>(T t);
public delegate void LeaderboardLoad();
public delegate void SDKGameEvent();
public delegate void SDKGameEvent<T>(T obj);
public delegate void UploadAchievement(bool isbool);
public delegate void UploadLeaderboard(bool isbool);
