/*
 * Slides a three-page panel between anchored x positions 0, -1000 and -2000 and highlights the
 * matching dot. LeftProcess and RightProcess read the current x, pick the neighbouring page and
 * start LerpObject. isSlider blocks new moves until the coroutine finishes, since every move
 * shares currentTime.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class LevelPanel : MonoBehaviour
{
	private int init = 0;

	public GameObject PanelParent;
	public GameObject[] Dot;
	public Sprite Colorfull;
	public Sprite black;

	float currentTime = 0;
	float normalizedValue;
	public RectTransform rectTransform;
	/// <summary>
	/// True while a slide runs; each path that starts no slide sets it back to false.
	/// </summary>
	bool isSlider = false;
    // Total time to translate
    private float timeOfTravel = 5;

    void Start()
    {
        isSlider = false;
    }

    public void LeftProcess()
	{
        if (!isSlider)
        {
            isSlider = true;
            // Only positions near a page count: x from -950 to -1050 goes to 0, and x from -1900
            // to -2100 goes to -1000. For example, x = -500 matches neither, so nothing moves.
            if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x < -50f)
			{
				if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= -950f && PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= -1050)
				{
					StartCoroutine(LerpObject(0));
					Dot[0].GetComponent<Image>().sprite = Colorfull;
					Dot[1].GetComponent<Image>().sprite = black;
					Dot[2].GetComponent<Image>().sprite = black;
				}
				else
				{
					if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= -1900 && PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= -2100)
					{
						StartCoroutine(LerpObject(-1000));
						Dot[0].GetComponent<Image>().sprite = black;
						Dot[1].GetComponent<Image>().sprite = Colorfull;
						Dot[2].GetComponent<Image>().sprite = black;
					}
					else
					{
						isSlider = false;
					}
				}
			}
			else
			{
				isSlider = false;
			}
		}
	}

	public void RightProcess()
	{
        if (!isSlider)
        {
            isSlider = true;
            // From near 0 (-50 to 100) the panel goes to -1000, and from near -1000 it goes to
            // -2000; at -2000 there is no page further right.
            if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= -50f && PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= 100)
			{
				StartCoroutine(LerpObject(-1000));
				Dot[1].GetComponent<Image>().sprite = Colorfull;
				Dot[0].GetComponent<Image>().sprite = black;
				Dot[2].GetComponent<Image>().sprite = black;
			}
			else
			{
                if (PanelParent.GetComponent<RectTransform>().anchoredPosition.x <= -950f && PanelParent.GetComponent<RectTransform>().anchoredPosition.x >= -1050)
                {
                    StartCoroutine(LerpObject(-2000));
                    Dot[2].GetComponent<Image>().sprite = Colorfull;
                    Dot[1].GetComponent<Image>().sprite = black;
                    Dot[0].GetComponent<Image>().sprite = black;
                }
                else
                {
                    isSlider = false;
                }
			}
		}
	}

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Each frame moves the panel a fraction of the remaining distance toward value. currentTime
    /// grows five times faster than real time, so after about one second normalizedValue reaches 1
    /// and the clamped Lerp lands on the target.
    /// </summary>
    private IEnumerator LerpObject(float value)
    {
        while (currentTime <= timeOfTravel)
        {
            Debug.Log("hhh");
            currentTime += Time.deltaTime * 5;
            normalizedValue = currentTime / timeOfTravel; // we normalize our time 

            rectTransform.anchoredPosition = Vector3.Lerp(new Vector2(rectTransform.anchoredPosition.x, rectTransform.anchoredPosition.y), new Vector2(value, rectTransform.anchoredPosition.y), normalizedValue);
            yield return null;
        }
        // Resetting the shared timers lets the next slide start from zero.
        normalizedValue = 0;
        currentTime = 0;
        isSlider = false;
    }


}
