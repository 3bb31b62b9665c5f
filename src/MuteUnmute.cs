/*
 * Toggles this object's AudioSource mute and swaps which of the two buttons is visible, so only
 * the button for the opposite action shows.
 */
using UnityEngine;
using UnityEngine.UI;

public class MuteUnmute : MonoBehaviour
{
    public GameObject mute_button;
    public GameObject unmute_button;

    public void Mute()
    {
        gameObject.GetComponent<AudioSource>().mute = true;
        mute_button.SetActive(false);
        unmute_button.SetActive(true);
    }

    public void UnMute()
    {
        gameObject.GetComponent<AudioSource>().mute = false;
        mute_button.SetActive(true);
        unmute_button.SetActive(false);
    }
}
