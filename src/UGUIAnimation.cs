using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class UGUIAnimation : MonoBehaviour
{
    public Sprite[] spriteArray = new Sprite[0];
    public float interval = 0.05f;

    /// <summary>
    /// Plays the frames once on the Image beside it.
    /// </summary>
    public void DoAnim()
    {
        StartCoroutine(Play());
    }

    IEnumerator Play()
    {
        Image image = GetComponent<Image>();
        foreach (var sprite in spriteArray)
        {
            image.sprite = sprite;
            yield return new WaitForSeconds(interval);
        }
    }
}
