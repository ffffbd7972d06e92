/*
 * A handle that accepts one item. If the knapsack can use and remove item ID, it plays a sound,
 * grants item 1015, sets a tip, shrinks to zero, then opens and restores its scale, and saves at
 * once. Without the item, each click swaps between two sprites, plays a click sound and shows the
 * key dialog. On load with saving on, a stored 1 re-applies the tip and the opening.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class HandleTrigger : BaseTrigger
{
    public Sprite[] spriteArray;
    public AudioClip clickClip;
    private Image image;
    public string key;

    private void Awake()
    {
        if (GameManager.save)
        {
            Load();
        }
    }

    private void Start()
    {
        image = GetComponent<Image>();
    }
    protected override void OnClick()
    {
        if (Knapsack.Instance.UseAndDestroy(ID))
        {
            AudioManager.Instance.GetPlay(Clip, transform.position, 0.5f);
            Knapsack.Instance.AddItemById(1015);
            TipsManager.Instance.SetTipsById(tipsID);
            // Raycasts stay off during the 0.5 second shrink, so clicks cannot reach the handle
            // until the tween completes and turns them back on.
            GetComponent<Image>().raycastTarget = false;

            transform.DOScale(0, 0.5f).OnComplete(() =>
            {
                GetComponent<Image>().raycastTarget = true;
                BaseOpen();
                transform.localScale = new Vector3(1, 1, 1);
            });



            Save();//装备扳手后直接保存
        }
        else
        {
            if (image.sprite == spriteArray[0])
            {
                image.sprite = spriteArray[1];
            }
            else
            {
                image.sprite = spriteArray[0];
            }
            AudioManager.Instance.GetPlayByAudioClip(clickClip);
            Dialog.Instance.ShowDialogByKey(key);
        }
    }

    protected override void OnOpen()
    {

    }

    protected override void Load()
    {
        int i = PlayerPrefs.GetInt("Trigger" + gameObject.name + ID);
        if (i == 1)
        {
            TipsManager.Instance.SetTipsById(tipsID);
            BaseOpen();
        }
    }



}
