/*
 * Steps through a set of mirror images on left clicks. The first two clicks move from image 0 to 1
 * and then to 2, and the second click starts Show, a timed sequence that goes to image 3 and then
 * back to image 0 behind the black mask. After that, clicks switch to image 1 and show the keyed
 * dialog if image 1 is already showing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class Mirror : MonoBehaviour, IPointerClickHandler
{
    public GameObject[] mirrorArray;
    public AudioClip clip;
    public AudioClip mirrorclip;
    bool isfirst = true;
    public string key;
    public void OnPointerClick(PointerEventData eventData)
    {
        if (eventData.button == PointerEventData.InputButton.Left)
        {
            if (isfirst)
            {
                // Finds the first active image, hides it and shows the next one. An index of 1
                // means this click moved from image 1 to image 2.
                for (int i = 0; i < mirrorArray.Length; i++)
                {
                    if (mirrorArray[i].activeSelf)
                    {
                        mirrorArray[i].SetActive(false);
                        mirrorArray[i + 1].SetActive(true);
                        if (i == 1)
                        {
                            StartCoroutine(Show());
                        }
                        break;
                    }
                }
            }
            else
            {
                if (mirrorArray[1].activeSelf)
                {
                    Dialog.Instance.ShowDialogByKey(key);
                }
                mirrorArray[0].SetActive(false);
                mirrorArray[1].SetActive(true);
            }
        }
    }

    /// <summary>
    /// Resets only images 0 and 1 and leaves isfirst unchanged, so re-enabling the object after the
    /// sequence does not replay it.
    /// </summary>
    private void OnEnable()
    {
        mirrorArray[0].SetActive(true);
        mirrorArray[1].SetActive(false);
    }

    IEnumerator Show()
    {
        isfirst = false;
        BlackMask.Instance.StopInteractable();
        AudioManager.Instance.GetPlayByAudioClip(clip);
        AudioManager.Instance.GetPlayByAudioClip(mirrorclip);
        yield return new WaitForSeconds(1.5f);
        //第二张图
        mirrorArray[2].SetActive(false);
        mirrorArray[3].SetActive(true);
        AudioManager.Instance.GetPlayByAudioClip(mirrorclip);
        yield return new WaitForSeconds(1.5f);
        BlackMask.Instance.ShowAndHide();
        yield return new WaitUntil(BlackMask.Instance.IsBlock);
        mirrorArray[0].SetActive(true);
        mirrorArray[3].SetActive(false);
        BlackMask.Instance.RestoreInteractable();
    }
}
