/// <summary>
/// Declares plain enumerations with explicit values; in AreaCountry and UnlockType None is 4 rather
/// than 0, so an unassigned field of either type holds the first member, not None.
/// </summary>
public enum AreaCountry {
    china = 0,
    japan = 1,
    south_Korea = 2,
    west_Country = 3,
    None = 4,
}

/// <summary>
/// Neither member is 0, so a default GameModel value matches no named member.
/// </summary>
public enum GameModel {
    ScreenClick = 1,
    ScreenJoystick = 2,
}

public enum IEventType {
    None = 0,
    TimeCount = 1,
    PlayeGameCOunt = 2,
    FirstCount = 3,
    PlayerLevel = 4,
    KillCount = 5,
}

public enum IRewardType {
    Skin = 0,
}

public enum Tables {
    ball = 0,
    Marker = 1,
}

public enum UnlockType {
    PayDiamond = 0,
    LookVideo = 1,
    ShareInternet = 2,
    RateApp = 3,
    None = 4,
    CarSeries = 5,
    ColorSeries = 6,
}
