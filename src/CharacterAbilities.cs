/// <summary>
/// What each character starts a level with.
/// </summary>
public class CharacterAbilities {
    public int numberOfHearts;
    /// <summary>
    /// Character.Awake copies this value into its count of items it may place.
    /// </summary>
    public int numberOfItems;
    public string abilityName;
    public string characterName;
    public CollectibleItemType item;

    /// <summary>
    /// Fills every field for the given character; a value outside the five cases leaves the
    /// defaults: zero counts, null names and the Empty item.
    /// </summary>
    public void SetupFor(CharacterType type) {
        switch (type) {
            case CharacterType.Hero:
                Set("HERO", 3, 3, "BOMBER", CollectibleItemType.Bomb);
                break;
            case CharacterType.Tiger:
                Set("TIGER", 3, 2, "MAGNET", CollectibleItemType.Magnet);
                break;
            case CharacterType.Prisoner:
                Set("PRISONER", 2, 3, "DIGGER", CollectibleItemType.Pickaxe);
                break;
            case CharacterType.Knight:
                Set("KNIGHT", 4, 2, "SWORDSMAN", CollectibleItemType.Sword);
                break;
            case CharacterType.Pharaoh:
                Set("PHARAOH", 5, 1, "REBIRTH", CollectibleItemType.Ankh);
                break;
        }
    }

    /// <summary>
    /// Arguments come in the order name, hearts, items, ability, item; for example, Knight gets 4
    /// hearts and 2 items.
    /// </summary>
    void Set(string name, int hearts, int items, string ability, CollectibleItemType startItem) {
        characterName = name;
        numberOfHearts = hearts;
        numberOfItems = items;
        abilityName = ability;
        item = startItem;
    }
}
