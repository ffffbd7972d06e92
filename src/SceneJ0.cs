/*
 * On each enable, resets the handle and turns it to -60 degrees over two seconds, then plays a
 * sound and loads scene s2.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SceneJ0 : MonoBehaviour
{
    public GameObject handle;
    private void OnEnable()
    {
        handle.transform.rotation = Quaternion.identity;
        handle.transform.DORotate(new Vector3(0, 0, -60), 2).OnComplete(()=> 
        {
            AudioManager.Instance.GetPlayByName("开门");
            ScenesManager.Instance.ChangeScene("s2");
        });
    }
}
