/*
 * Fades a CanvasGroup's alpha a little each frame toward a target, where 1 is fully black and 0 is
 * clear. Show and Hide set the target and speed through Fade. ShowAndHide fades to black, and once
 * alpha reaches 1, Update starts the half-second fade back. IsBlock reports full black, and
 * ScenesManager waits on it. Blocking clicks is set apart from the alpha.
 */
using UnityEngine;

/// <summary>
/// A full-screen black cover. Show uncovers the picture, Hide covers it.
/// </summary>
public class BlackMask : MonoBehaviour
{
    public static BlackMask Instance;
    private CanvasGroup cg;
    private float target;
    private float speed;
    private bool uncoverWhenBlack;

    private void Awake()
    {
        Instance = this;
        cg = gameObject.AddComponent<CanvasGroup>();
        cg.alpha = 0;
        cg.blocksRaycasts = false;
    }

    private void Update()
    {
        float step = speed * Time.deltaTime;
        // This moves alpha by at most one step toward the target and never past it. For example,
        // Hide(0.5f) gives speed 2, so at 0.02 s a frame alpha rises 0.04 a frame and reaches 1
        // after 25 frames.
        cg.alpha = cg.alpha < target ? System.Math.Min(target, cg.alpha + step) : System.Math.Max(target, cg.alpha - step);
        if (uncoverWhenBlack && IsBlock())
        {
            // Show goes through Fade, which clears uncoverWhenBlack, so the uncover starts only
            // once.
            Show(0.5f);
        }
    }

    public void Show(float time = 0)
    {
        Fade(0, time);
    }

    public void Hide(float time)
    {
        Fade(1, time);
    }

    /// <summary>
    /// Covers the screen fully, then uncovers it.
    /// </summary>
    public void ShowAndHide()
    {
        Fade(1, 0.5f);
        uncoverWhenBlack = true;
    }

    public bool IsBlock()
    {
        return cg.alpha >= 1;
    }

    public void StopInteractable()
    {
        cg.blocksRaycasts = true;
    }

    public void RestoreInteractable()
    {
        cg.blocksRaycasts = false;
    }

    private void Fade(float alpha, float time)
    {
        target = alpha;
        // A time of zero or less gives speed 0 and sets alpha at once below, so Update then keeps
        // it there.
        speed = time > 0 ? 1 / time : 0;
        uncoverWhenBlack = false;
        if (time <= 0)
        {
            cg.alpha = alpha;
        }
    }
}
