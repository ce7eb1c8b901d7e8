using UnityEngine;

/// <summary>
/// Script Name: TowerSound.cs
/// Script Function:
///     Music of the main game scene.
/// </summary>
public class TowerSound : MonoBehaviour
{
    private static TowerSound instance;

    public static TowerSound Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<TowerSound>();
            }
            return instance;
        }
    }

    public void PlayMusic()
    {
        SoundManager.Instance.PlayMusic(Constants.GAME_MUSIC);
    }
}
