/// <summary>
/// Declares game-wide enumerations for the store build, distribution edition, sound effects and
/// product version, plus two delegate types with no parameters and no return value.
/// </summary>
public enum AndroidVersion
{
    Google = 0,
    Amazon = 1,
    Nook = 2,
    samsung = 3,
}

public enum OtherVersion
{
    normal = 0,
    wildtangent = 1,
    kidzplace = 2,
    WindowsRT = 3,
    w7partner = 4,
}

public enum Sound
{
    fxClick = 0,
    badselection = 1,
    foundword = 2,
    failedgame = 3,
    wongame = 4,
    carscreech = 5,
}

public enum Version
{
    demo = 0,
    Lite = 1,
    full = 2,
}

public delegate void LoadingLevelDelegate();

public delegate void PauseMenuDelegate();
