using UnityEngine;
using DG.Tweening;

/// <summary>
/// Script Name: PanelGameMode.cs
/// Script Function:
///     Show panel convert mode 
/// </summary>

public class PanelGameMode : MonoBehaviour
{
    private static PanelGameMode instance;
    private Vector3 posCurrent;
    private Transform trans;

    public static PanelGameMode Instance
    {
        get
        {
            if (instance == null)
            {
                instance = FindObjectOfType<PanelGameMode>();
            }
            return instance;
        }
    }

    void Awake()
    {
        trans = transform;
        posCurrent = trans.position;
    }
    
    /// <summary>
    /// Show this instance.
    /// </summary>
    public void Show(Vector3 position)
    {
        this.gridGameMode.transform.localPosition = new Vector3(0, -500, 0);
        this.gridGameMode.transform.DOLocalMoveY(-280, 0.5f);
    }

    public void Hide()
    {
    }

    /// <summary>
    /// Ons the click casule mode.
    /// </summary>
    public void OnClickCasule() 
    {
        GameSharedPref.SetCurrentMode(1);
        Application.LoadLevel(Constants.UPGRADE_SCENE);
    }

    /// <summary>
    /// Ons the click tough mode.
    /// </summary>
    public void OnClickTough()
    {
        GameSharedPref.SetCurrentMode(2);
        Application.LoadLevel(Constants.UPGRADE_SCENE);
    }

    /// <summary>
    /// Ons the click heroic mode.
    /// </summary>
    public void OnClickHeroic()
    {
        GameSharedPref.SetCurrentMode(3);
        Application.LoadLevel(Constants.UPGRADE_SCENE);
    }

    public UIGrid gridGameMode;
}
