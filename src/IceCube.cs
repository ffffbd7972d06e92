/*
 * Whenever the object is disabled, its Image switches to the foot sprite, so the object reappears
 * with that sprite.
 */
using UnityEngine;
using UnityEngine.UI;


public class IceCube : MonoBehaviour
{
    public Sprite foot;
    public Image image;



    private void Awake()
    {
        image = GetComponent<Image>();
    }


    private void OnDisable()
    {
        image.sprite = foot;
    }

}
