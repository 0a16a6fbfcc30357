/*
 * Shows the stats of one character type. Assigning characterType asks CharacterAbilities for that
 * type's hearts, item count, ability and name, and copies them into the labels. The item icon is
 * hidden when the character has no item; otherwise it is switched to the sprite for the known item
 * kinds.
 */
using UnityEngine;

public class CharacterTypeBar : MonoBehaviour {

    public TextLabel characterName;
    public TextLabel numberOfHearts;
    public TextLabel numberOfItems;
    public TextLabel abilityName;
    public tk2dSprite itemIcon;

    private CharacterType _characterType;
    /// <summary>
    /// One instance is reused; SetupFor overwrites its values on every type change.
    /// </summary>
    private CharacterAbilities abilities = new CharacterAbilities();

    public CharacterType characterType {
        get {
            return _characterType;
        } set {
            _characterType = value;
            abilities.SetupFor(_characterType);
            numberOfHearts.Text = string.Format("{0}", abilities.numberOfHearts);
            numberOfItems.Text = string.Format("{0}", abilities.numberOfItems);
            abilityName.Text = abilities.abilityName;
            characterName.Text = abilities.characterName;
            // Item types missing from the switch below leave the icon visible with whatever sprite
            // it showed before.
            itemIcon.gameObject.SetActive(abilities.item != CollectibleItemType.Empty);
            switch (abilities.item) {
                case CollectibleItemType.Bomb:
                    itemIcon.SetSprite("bombIcon");
                    break;
                case CollectibleItemType.BigBomb:
                    itemIcon.SetSprite("bigBombIcon");
                    break;
                case CollectibleItemType.Pickaxe:
                    itemIcon.SetSprite("pickaxeIcon");
                    break;
                case CollectibleItemType.Magnet:
                    itemIcon.SetSprite("magnetIcon");
                    break;
                case CollectibleItemType.Sword:
                    itemIcon.SetSprite("swordIcon");
                    break;
                case CollectibleItemType.Ankh:
                    itemIcon.SetSprite("ankhIcon");
                    break;
            }
        }
    }
}
