/*
 * Button that opens the current special offer and shows its remaining time. It deactivates itself
 * when there is no offer or the offer can no longer apply. Once inactive, Update stops running, so
 * the icon stays hidden.
 */
using UnityEngine;

public class SpecialOfferIcon : Button
{
    [Header("Prefabs")]
    public TextLabel offerTime;

	void Start()
	{
        OnPressed += delegate
        {
            GameState.Instance.OpenSpecialOfferDialog();
        };

        if (GameState.Instance.currentOffer == OfferType.None)
        {
            SetInactive();
        }
    }

	void Update()
	{
        if (GameState.Instance.currentOffer != OfferType.None)
        {
            offerTime.Text = Utils.SecondsToTime((int)GameState.Instance.currentOfferTime, true);

            // The offer no longer applies when it is a gems offer and endless double gems is
            // already owned, or a characters offer and all characters are unlocked.
            if ((Player.EndlessDoubleGems && GameState.Instance.currentOffer == OfferType.Gems) ||
               (GameState.Instance.currentOffer == OfferType.Characters && Player.CharactersUnlocked == Units.CharactersTotal))
            {
                SetInactive();
            }
        }
        else
        {
            SetInactive();
        }
	}

    void SetInactive()
    {
        gameObject.SetActive(false);
    }
}
