/// <summary>
/// Game ids. A room's GroupId is its game id, so the mini games take the values of their groups.
/// </summary>
public enum EGame
{
    None = 0,
    TLMN = 1,
    Phom = 2,
    Sam = 3,
    XocDia = 4,
    BaCay = 5,
    Chan = 6,
    TaiXiu = 7,
    MiniPoker = 8,
    Wheel = 9,
    XoSo = 10,
    ChickenFeed = 12,
    MauBinh = 13,
    Lieng = 16,
    XiTo = 18,
    Poker = 19,
    BauCua = 21,
    Roulette = 23,
    TayDuKy = 24,
    TamQuoc = 25
}

/// <summary>
/// Scene names: LoadLevel loads the scene named after the member. 14 and 15 are left free, since
/// LoadLevel remaps those raw values.
/// </summary>
public enum ESceneName
{
    Login = 0,
    Hall = 1,
    Lobby = 2,
    GameplayTLMN = 3,
    GameplayPhom = 4,
    GameplayXocDia = 5,
    GameplayBauCua = 6,
    GameplayRoulette = 7,
    GameplayBaCay = 8,
    GameplayChickenFeed = 9,
    GameplaySam = 10,
    GameplayMauBinh = 11,
    GameplayXiTo = 12,
    GameplayLieng = 13,
    GameplayChan = 16,
    GameplayPoker = 17
}
