/*
 * Keeps a sound toggle image in step with the "issound" preference, where 0 means on and 1 means
 * off, and starts or stops sound through PanelManege.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicMan : MonoBehaviour
{
    public Image soundimage;

    public Sprite soundon;
    public Sprite soundoff;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        // GetInt gives 0 for a missing key, so sound counts as on until it is first turned off.
        if (PlayerPrefs.GetInt("issound") == 0)
        {
            
        }
        else
        {
            soundimage.sprite = soundoff;
            PanelManege.instance.stopSound();
            soundimage.SetNativeSize();

        }

    }


    public void soundproces(Image soundimage)
    {
        if (PlayerPrefs.GetInt("issound") == 1)
        {
            soundimage.sprite = soundon;
            soundimage.SetNativeSize();
            PanelManege.instance.playSound();
            PlayerPrefs.SetInt("issound", 0);
        }
        else
        {
            soundimage.sprite = soundoff;
            PanelManege.instance.stopSound();
            PlayerPrefs.SetInt("issound", 1);
            soundimage.SetNativeSize();
        }


    }



}
