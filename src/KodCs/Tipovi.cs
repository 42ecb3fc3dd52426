/// <summary>
/// Declares shared enums, constant ID strings and a grid coordinate struct used across the games.
/// Most enums give explicit values, and several list members out of numeric order. Conversions
/// between ints and these types therefore follow the numbers, not the declaration order.
/// </summary>
public enum CollectItems
{
    None = 0,
    Item1 = 1,
    Item2 = 2,
    Item3 = 3,
    Item4 = 4,
    Item5 = 5,
    Item6 = 6
}

/// <summary>
/// Starts at 1, so default(CollectStars) is 0, a value with no named member.
/// </summary>
public enum CollectStars
{
    STAR_1 = 1,
    STARS_2 = 2,
    STARS_3 = 3
}

/// <summary>
/// Holds the same constant as TestKlasaGoogle; both are plain compile-time strings.
/// </summary>
public static class Drugaaaaaaaaa
{
    public const string achievement_eating_chicken = "ACHIEVEMENT_ID_EATING_CHICKEN";
}

public enum FindSeparating
{
    NONE = 0,
    HORIZONTAL = 1,
    VERTICAL = 2
}

/// <summary>
/// Values run from 0 to 17 without gaps, so any int in that range casts to a named state.
/// </summary>
public enum GameState
{
    Map = 0,
    PrepareGame = 1,
    PrepareBoosts = 2,
    Playing = 3,
    Highscore = 4,
    GameOver = 5,
    Pause = 6,
    PreWinAnimations = 7,
    Win = 8,
    WaitForPopup = 9,
    WaitAfterClose = 10,
    BlockedGame = 11,
    Tutorial = 12,
    PreTutorial = 13,
    WaitForPotion = 14,
    PreFailed = 15,
    PreFailedBomb = 16,
    RegenLevel = 17
}

/// <summary>
/// None is 0 and the ingredients are 1 to 4, so the default value is None.
/// </summary>
public enum Ingredients
{
    None = 0,
    Ingredient1 = 1,
    Ingredient2 = 2,
    Ingredient3 = 3,
    Ingredient4 = 4
}

/// <summary>
/// NONE is 0, which makes it the default for uninitialised fields.
/// </summary>
public enum ItemsTypes
{
    NONE = 0,
    VERTICAL_STRIPPED = 1,
    HORIZONTAL_STRIPPED = 2,
    PACKAGE = 3,
    CHOCOBOMB = 4,
    INGREDIENT = 5,
    BOMB = 6
}

public enum LIMIT
{
    MOVES = 0,
    TIME = 1
}

public enum Painter_BrushMode
{
    PAINT = 0,
    DECAL = 1
}

/// <summary>
/// Desno is 0 and Levo is 1 here, the reverse of the Normalno values in TipParceta, so a direction
/// cannot be cast straight to a piece type.
/// </summary>
public enum SmerKretanja
{
    Desno = 0,
    Levo = 1,
    Gore = 2,
    Dole = 3
}

public enum SquareTypes
{
    NONE = 0,
    EMPTY = 1,
    BLOCK = 2,
    WIREBLOCK = 3,
    SOLIDBLOCK = 4,
    DOUBLESOLIDBLOCK = 5,
    DOUBLEBLOCK = 6,
    UNDESTROYABLE = 7,
    THRIVING = 8
}

public enum StateOfTheGame
{
    NotStarted = 0,
    Active = 1,
    Paused = 2,
    Revival = 3,
    GameOver = 4,
    ClickDisabled = 5,
    Unpausing = 6
}

public enum Target
{
    SCORE = 0,
    COLLECT = 1,
    ITEMS = 2,
    BLOCKS = 3,
    CAGES = 4,
    BOMBS = 5
}

public static class TestKlasaGoogle
{
    public const string achievement_eating_chicken = "ACHIEVEMENT_ID_EATING_CHICKEN";
}

/// <summary>
/// ParceTableExpert.UkljuciDeo maps these values to child indices by name, not by number.
/// PraznoPolje (28) sits between the tail pieces and Hrana, which shifts the food entries up by
/// one.
/// </summary>
public enum TipParceta
{
    NormalnoLevo = 0,
    NormalnoDesno = 1,
    NormalnoGore = 2,
    NormalnoDole = 3,
    Krivina1 = 4,
    Krivina2 = 5,
    Krivina3 = 6,
    Krivina4 = 7,
    PojedenoLevo = 8,
    PojedenoDesno = 9,
    PojedenoGore = 10,
    PojedenoDole = 11,
    PojedenoKrivina1 = 12,
    PojedenoKrivina2 = 13,
    PojedenoKrivina3 = 14,
    PojedenoKrivina4 = 15,
    GlavaDesno = 16,
    GlavaLevo = 17,
    GlavaGore = 18,
    GlavaDole = 19,
    GlavaPojedenoDesno = 20,
    GlavaPojedenoLevo = 21,
    GlavaPojedenoGore = 22,
    GlavaPojedenoDole = 23,
    RepDesno = 24,
    RepLevo = 25,
    RepGore = 26,
    RepDole = 27,
    /// <summary>
    /// PraznoPolje clears the cell in ParceTableExpert instead of showing a sprite.
    /// </summary>
    PraznoPolje = 28,
    Hrana = 29,
    HranaSpec1Levo = 30,
    HranaSpec1Desno = 31,
    HranaSpec2Levo = 32,
    HranaSpec2Desno = 33,
    HranaSpec3Levo = 34,
    HranaSpec3Desno = 35,
    HranaSpec4Levo = 36,
    HranaSpec4Desno = 37,
    HranaSpec5Levo = 38,
    HranaSpec5Desno = 39
}

public enum TipPrefs
{
    FLOATING = 0,
    INTEGER = 1,
    STRINGTYPE = 2
}

public enum TipSobe
{
    Dnevna = 0,
    Kuhinja = 1,
    Kupatilo = 2,
    Spavaca = 3,
    DressUpMali = 4,
    DressUpVeliki = 5
}

/// <summary>
/// soba is 2 and Freeform is 1, so declaration order differs from numeric order; Enum.GetValues
/// returns them sorted by value.
/// </summary>
public enum TipSviranja
{
    Memory = 0,
    soba = 2,
    Freeform = 1
}

/// <summary>
/// Joyland is 9 and EndlessTheme is 8, so the last declared member is not the largest value.
/// </summary>
public enum TypeOfBackground
{
    MystickForest = 0,
    Garden = 1,
    Swamp = 2,
    Undredwater = 3,
    Jungle = 4,
    IceAge = 5,
    Mars = 6,
    SpookyCastle = 7,
    Joyland = 9,
    EndlessTheme = 8
}

/// <summary>
/// Tip1 to Tip7 map to 0 to 6, one less than the digit in each name.
/// </summary>
public enum TypeOfChicken
{
    Tip1 = 0,
    Tip2 = 1,
    Tip3 = 2,
    Tip4 = 3,
    Tip5 = 4,
    Tip6 = 5,
    Tip7 = 6
}

public enum TypeOfDressElement
{
    DressFurs = 0,
    DressOutfits = 1,
    DressEyes = 2,
    DressEyeglasses = 3,
    DressHats = 4,
    DressCostumes = 5,
    LivingCarpets = 6,
    LivingGameConsoles = 7,
    LivingPEasel = 8,
    LivingWallpapers = 9,
    LivingFloors = 10,
    KitchenWallpapers = 11,
    KitchenTablecloth = 12,
    KitchenFridges = 13,
    KitchenWindows = 14,
    KitchenDesks = 15,
    BathroomWallpapers = 16,
    BathroomTillings = 17,
    BathroomCarpets = 18,
    BathroomDoors = 19,
    BathroomMirrors = 20,
    BathroomToilets = 21,
    BedroomWallpapers = 22,
    BedroomSheets = 23,
    BedroomLamps = 24,
    BedroomBeds = 25,
    BedroomClosets = 26,
    BedroomWallDecors = 27,
    ColoringBooks = 28
}

public enum TypeOfExternalData
{
    MiniGame = 0,
    StoreGame = 1
}

/// <summary>
/// NormalCounting is 3 and UnlimitedLevel is 2; code that casts a stored int relies on these
/// numbers.
/// </summary>
public enum TypeOfLevel
{
    ReachNumberLevel = 0,
    TimedLevel = 1,
    NormalCounting = 3,
    UnlimitedLevel = 2
}

public enum TypeOfRevival
{
    WatchingVideo = 0,
    LikeOnFacebook = 1,
    FollowOnTwitter = 2,
    TweetOnTwitter = 3,
    InviteGoogle = 4,
    Subscribe = 5,
    Share = 6,
    ProVersion = 7
}

public enum VrstaPokazivaca
{
    Klik = 0,
    SvajpNaGore = 1,
    ManikirPolish = 2,
    ManikirStickerDrag = 3,
    ManikirRingDrag = 4
}

/// <summary>
/// Grid coordinate pair; as a struct it is copied on assignment and defaults to (0, 0).
/// </summary>
public struct poljeMatrice
{
    public int x;
    public int y;
}

/// <summary>
/// String keys for leaderboards and achievements, grouped in one static class for lookup by
/// constant name.
/// </summary>
public static class testIds
{
    public const string leaderboard_panda_vs_elly = "LEADERBOARD_ID_PANDA_VS_ELLY";
    public const string achievement_play_panda_vs_elly_50_times = "ACHIEVEMENT_ID_PANDA_VS_ELLY_50";
    public const string leaderboard_snake_game = "LEADERBOARD_ID_SNAKE_GAME";
    public const string leaderboard_jelly_smash = "LEADERBOARD_ID_JELLY_SMASH";
    public const string achievement_play_catch_the_food_50_times = "ACHIEVEMENT_ID_CATCH_THE_FOOD_50";
    public const string leaderboard_panda_vs_spikes = "LEADERBOARD_ID_PANDA_VS_SPIKES";
    public const string leaderboard_jumping_panda = "LEADERBOARD_ID_JUMPING_PANDA";
    public const string leaderboard_catch_the_food = "LEADERBOARD_ID_CATCH_THE_FOOD";
    public const string achievement_play_snake_game_50_times = "ACHIEVEMENT_ID_SNAKE_GAME_50";
    public const string leaderboard_flappy_panda = "LEADERBOARD_ID_FLAPPY_PANDA";
    public const string achievement_play__panda_vs_spikes_50_times = "ACHIEVEMENT_ID_PANDA_VS_SPIKES_50";
    public const string achievement_play_jumping_panda_50_times = "ACHIEVEMENT_ID_JUMPING_PANDA_50";
}
