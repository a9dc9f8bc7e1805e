/*
 * Buy saves hatIndex as the hat preference, then refreshes the canvas hats.
 */
using UnityEngine;

public class shopItems : MonoBehaviour
{
    public int hatIndex;

    public void Buy()
    {
        PlayerPrefs.SetInt("hat", hatIndex);
        canvasmanager.Instance.SetHats();
    }
}
