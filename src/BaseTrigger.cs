/*
 * Base for clickable scene objects. A pointer click goes to the subclass's OnClick. Opening shows
 * every object in toOpen and hides every object in toClose. PlayerPrefs can keep that it opened,
 * under a key built from the object name and ID, and Load replays the opening when that key holds
 * 1.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public abstract class BaseTrigger : MonoBehaviour, IPointerClickHandler
{
    public int ID;
    public int tipsID;
    public AudioClip Clip;
    public GameObject[] toOpen = new GameObject[0];
    public GameObject[] toClose = new GameObject[0];

    public void OnPointerClick(PointerEventData eventData)
    {
        OnClick();
    }

    protected abstract void OnClick();

    protected virtual void OnOpen()
    {
        BaseOpen();
    }

    protected void BaseOpen()
    {
        // toOpen is handled before toClose, so an object listed in both ends hidden.
        foreach (var item in toOpen)
        {
            item.SetActive(true);
        }
        foreach (var item in toClose)
        {
            item.SetActive(false);
        }
    }

    protected virtual void Save()
    {
        // For example, an object named Door with ID 2 uses the key TriggerDoor2.
        PlayerPrefs.SetInt("Trigger" + gameObject.name + ID, 1);
    }

    protected virtual void Load()
    {
        if (PlayerPrefs.GetInt("Trigger" + gameObject.name + ID) == 1)
        {
            BaseOpen();
        }
    }
}
