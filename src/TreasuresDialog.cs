/*
 * Achievements dialog. Start fills a 5-by-4 grid with one icon per achievement, each locked or
 * unlocked from GameCenter, and collects their descriptions. A tap anywhere hides all
 * descriptions. The list button closes the dialog with "POSITIVE".
 */
using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;
using TouchScript.Gestures;
using Hive.GameCenter;
using System.Collections.Generic;


public class TreasuresDialog : Dialog
{
    public Transform content;
    public Button closeButton;
    public TapGesture tapToHideAllDescriprions;
    public Button achievementsListButton;


    protected override void Start()
    {
        base.Start();
        // Opening the dialog clears the flag that TreasureChestButton polls for its warning icon.
        Player.HaveNewAchievement = false;

        closeButton.OnPressed += delegate
        {
            Close();
        };

        achievementsListButton.OnPressed += delegate
        {
            Close("POSITIVE");
        };

        tapToHideAllDescriprions.Tapped += delegate
        {
            HideAllDescriprions();
        };

        // The list is static, so it is cleared before refilling to drop entries from an earlier
        // dialog. The null check below skips destroyed ones.
        descriptions.Clear();

        for (int i = 0; i < 5; ++i)
        {
            for (int j = 0; j < 4; ++j)
            {
                // Rows fill in reverse index order: i = 4 (top, y = +2/7 height) holds indexes
                // 0–3, and i = 0 (bottom, y = -2/7 height) holds 16–19. Columns run from x = -1/3
                // to +1/3 of the width.
                int index = j + (4 - i) * 4;
                
                var icon = Instantiate(Resources.Load<AchievementIcon>("Prefabs/UI/achievementIcon"), content);

                icon.transform.localPosition = new Vector3
                (
                    Units.ReferencePixelWidht  * (-1f / 3 + 2f / 9f * j),
                    Units.ReferencePixelHeight * (1f / 7 * i - 2f / 7),    
                    -1f
                );

                icon.type = (AchievementType)index;
                icon.locked = !GameCenter.Achievements[index].Gained;
                icon.column = j;
                icon.description.Set(icon.type, icon.locked);

                descriptions.Add(icon.description);
            }
        }

        HideAllDescriprions();
    }

    private static List<AchievementDescription> descriptions = new List<AchievementDescription>();

    public static void HideAllDescriprions()
    {
        foreach (var d in descriptions)
        {
            if (d != null)
                d.gameObject.SetActive(false);
        }
    }
}
