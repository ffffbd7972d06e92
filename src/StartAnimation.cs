/*
 * Runs the opening sequence as one coroutine. Input is blocked, two dialog stages each wait for a
 * click, and black-mask transitions cover the moves to scene j2-1 and then to s0, where input is
 * restored. Update records clicks in nowNext, which each stage clears before it waits.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Video;

public class StartAnimation : MonoBehaviour
{
    public static StartAnimation Instance;
    GameObject ceiling;
    private void Awake()
    {
        Instance = this;
        ceiling = transform.Find("ceiling").gameObject;
    }

    /// <summary>
    /// 显示开始动画
    /// </summary>
    public void ShowStartAnimation()
    {
        StartCoroutine(Show());
    }
    bool nowNext;
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            nowNext = true;
        }
    }

    bool NowNext()
    {
        return nowNext;
    }
    IEnumerator Show()
    {
        ceiling.SetActive(true);
        BlackMask.Instance.StopInteractable();
        BlackMask.Instance.Show();
        Dialog.Instance.ShowDialogByKeyDontHide("ZM5");
        nowNext = false;
        //开始动画
        yield return new WaitForSeconds(1.5f);
        yield return new WaitUntil(NowNext);
        //出现遮罩
        BlackMask.Instance.ShowAndHide();
        // The scene change runs only once IsBlock returns true.
        yield return new WaitUntil(BlackMask.Instance.IsBlock);
        ceiling.SetActive(false);
        ScenesManager.Instance.ChangeSceneNoMask("j2-1");
        Dialog.Instance.ShowDialogByKeyDontHide("ZM4");
        nowNext = false;
        yield return new WaitForSeconds(1.5f);
        yield return new WaitUntil(NowNext);
        Dialog.Instance.Hide();
        BlackMask.Instance.ShowAndHide();
        yield return new WaitUntil(BlackMask.Instance.IsBlock);
        ScenesManager.Instance.ChangeSceneNoMask("s0");
        BlackMask.Instance.RestoreInteractable();
    }
}
