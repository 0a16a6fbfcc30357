using UnityEngine;

/// <summary>
/// The player's character in a level: it walks along the axis given and places its item.
/// </summary>
public class Character : MonoBehaviour {
    /// <summary>
    /// Coins for each character by index; the first three are never bought.
    /// </summary>
    public static readonly int[] Prices = { 0, 0, 0, 500, 1000 };

    private const float Speed = 100.0f;

    private static Character _instance;

    private float direction;
    private int items;
    private CharacterAbilities abilities = new CharacterAbilities();

    public static Character Instance {
        get {
            return _instance;
        }
    }

    public static bool IsCreated {
        get {
            return _instance != null;
        }
    }

    void Awake() {
        _instance = this;
        abilities.SetupFor(Player.CurrentCharacter);
        items = abilities.numberOfItems;
    }

    void Update() {
        transform.localPosition += new Vector3(direction * Speed * Time.deltaTime, 0.0f, 0.0f);
    }

    /// <summary>
    /// Walks right for a positive axis, left for a negative one.
    /// </summary>
    public void MoveDirection(float axis) {
        direction = axis;
    }

    public void Stop() {
        direction = 0.0f;
    }

    /// <summary>
    /// Places one of its items where it stands, while it has any.
    /// </summary>
    public void UseItem() {
        if (items > 0 && abilities.item != CollectibleItemType.Empty) {
            items--;
            GameObject item = Instantiate(Resources.Load<GameObject>("Prefabs/Items/" + abilities.item));
            item.transform.position = transform.position;
        }
    }
}
