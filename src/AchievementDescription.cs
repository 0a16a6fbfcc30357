using UnityEngine;

public class AchievementDescription : TextLabel {
    /// <summary>
    /// Names the treasure, greyed while locked.
    /// </summary>
    public void Set(AchievementType type, bool locked) {
        Text = type.ToString();
        Color = locked ? Color.gray : Color.white;
    }
}
