/*
 * Shows only the child whose name matches the scene name and hides every other child. ChangeScene
 * does this under BlackMask: it starts the fade to black, and a coroutine waits until the screen
 * is fully black before swapping. BlackMask then fades back on its own.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// The scenes are its children.
/// </summary>
public class ScenesManager : MonoBehaviour
{
    public static ScenesManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void ChangeSceneNoMask(string sceneName)
    {
        foreach (Transform scene in transform)
        {
            // A name that matches no child leaves every scene hidden.
            scene.gameObject.SetActive(scene.name == sceneName);
        }
    }

    /// <summary>
    /// Swaps the scene under full black.
    /// </summary>
    public void ChangeScene(string sceneName)
    {
        BlackMask.Instance.ShowAndHide();
        StartCoroutine(Change(sceneName));
    }

    IEnumerator Change(string sceneName)
    {
        yield return new WaitUntil(BlackMask.Instance.IsBlock);
        ChangeSceneNoMask(sceneName);
    }
}
