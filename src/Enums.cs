/// <summary>
/// Carousel order: Tiger is the like character, Prisoner the video character, and from index 3
/// on characters are bought with coins.
/// </summary>
public enum CharacterType {
    Hero,
    Tiger,
    Prisoner,
    Knight,
    Pharaoh
}

public enum CollectibleItemType {
    Empty,
    Bomb,
    BigBomb,
    Pickaxe,
    Magnet,
    Sword,
    Ankh
}

public enum LevelState {
    Locked,
    Unlocked
}

public enum OfferType {
    None,
    Characters,
    Gems,
    Life
}

public enum GameStateType {
    InMenu,
    InGame
}

/// <summary>
/// The twenty treasures, in the board's order.
/// </summary>
public enum AchievementType {
    Treasure1, Treasure2, Treasure3, Treasure4, Treasure5,
    Treasure6, Treasure7, Treasure8, Treasure9, Treasure10,
    Treasure11, Treasure12, Treasure13, Treasure14, Treasure15,
    Treasure16, Treasure17, Treasure18, Treasure19, Treasure20
}
