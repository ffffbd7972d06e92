/*
 * Counts clicks on the trigger, accepting at most one every three seconds. On the third accepted
 * click since the object was last enabled, it shows a hidden ring and tweens it to local Y 0,
 * unless the knapsack already holds item 1016.
 */
using UnityEngine;
using DG.Tweening;

public class ClosestoolTrigger : BaseTrigger
{
    private float timer;
    private int index;

    private GameObject ring;


    private void Start()
    {
        ring = transform.Find("ringmask/ring").gameObject;
    }

    private void Update()
    {
        timer -= Time.deltaTime;
    }

    private void OnEnable()
    {
        index = 0;
    }

    //如果执行了送指环步骤，点击无效
    protected override void OnClick()
    {
        // Update counts timer down each frame, so a click only counts once timer is below zero; an
        // accepted click sets it back to 3 seconds.
        if (timer < 0)
        {
            timer = 3f;
            AudioManager.Instance.GetPlayByName("马桶冲水");
            index++;
            if (index == 3)
            {
                if (Knapsack.Instance.FindItemById(1016))
                {
                    return;
                }

                ring.SetActive(true);
                ring.transform.DOLocalMoveY(0, 1f);
            }
        }

    }
}
