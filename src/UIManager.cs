using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Shows the child panel of that name and hides the others.
    /// </summary>
    public void ChangeShowPanel(string panelName)
    {
        foreach (Transform panel in transform)
        {
            panel.gameObject.SetActive(panel.name == panelName);
        }
    }
}
