/*
 * Slides a horizontal strip of pages one step left or right with iTween, and can sweep a
 * RectTransform off to the right with a coroutine. Right_Side and Left_Side read parent's anchored
 * x and find which resting band it lies in. They then tween parent to the world x of the matching
 * step object over 0.5 s. A position outside every band, including one caught mid-tween, does
 * nothing.
 */
using UnityEngine;
using System.Collections;

public class movement : MonoBehaviour {
	public GameObject parent;
	public GameObject step1,step2,step3,step4,step0;
	private float timeOfTravel = 5.0f;
	private float currentTime,normalizedValue;
	 public RectTransform rectTransform;
	bool isSlider;
	// Use this for initialization

	void Start () 
	{
		 isSlider = false;
	
	}
	
	 /// <summary>
	 /// currentTime grows five times faster than real time, so the 5-unit travel finishes in about
	 /// one second. Lerp restarts from the current position each frame, so the motion eases out
	 /// toward x 2000 instead of moving at constant speed. The counters and isSlider are then reset
	 /// for the next run.
	 /// </summary>
	 IEnumerator LerpObject(float value)
    {
      while (currentTime <= timeOfTravel)
      {
          Debug.Log("called");

        currentTime += Time.deltaTime * 5;
        normalizedValue = currentTime / timeOfTravel;
        rectTransform.anchoredPosition = Vector3.Lerp(new Vector2(rectTransform.anchoredPosition.x,rectTransform.anchoredPosition.y), new Vector2(2000,rectTransform.anchoredPosition.y), normalizedValue);
        yield return null;

        }
        normalizedValue = 0;
        currentTime = 0;
        isSlider = false;
    }

	public void Right_Side()
	{
		// Right bands: about 1500 goes to step1, 665–672 to step2, -15 to -20 to step3, and -805
		// to -820 to step4. For example, at x 670 the second band matches and parent moves to
		// step2.
		if(parent.GetComponent<RectTransform>().anchoredPosition.x>= 1490 && parent.GetComponent<RectTransform>().anchoredPosition.x<= 1510)
		{
		iTween.MoveTo(parent,new Vector2(step1.transform.position.x,parent.transform.position.y), 0.5f);
			
		}
		else if(parent.GetComponent<RectTransform>().anchoredPosition.x>= 665 && parent.GetComponent<RectTransform>().anchoredPosition.x<= 672)
		{
		iTween.MoveTo(parent,new Vector2(step2.transform.position.x,parent.transform.position.y), 0.5f);
			
		}
		else if(parent.GetComponent<RectTransform>().anchoredPosition.x<= -15 && parent.GetComponent<RectTransform>().anchoredPosition.x>= -20)
		{
		iTween.MoveTo(parent,new Vector2(step3.transform.position.x,parent.transform.position.y), 0.5f);
			
		}
		else if(parent.GetComponent<RectTransform>().anchoredPosition.x<= -805 && parent.GetComponent<RectTransform>().anchoredPosition.x>= -820)
		{
		iTween.MoveTo(parent,new Vector2(step4.transform.position.x,parent.transform.position.y), 0.5f);
			
		}
	}

	public void Left_Side()
	{
		// Left bands are wider: -1630 to -1700 goes to step3, -750 to -850 to step2, -5 to -25 to
		// step1, and 600 to 800 to step0.
		if(parent.GetComponent<RectTransform>().anchoredPosition.x<= -1630 && parent.GetComponent<RectTransform>().anchoredPosition.x>= -1700)
		{
		iTween.MoveTo(parent,new Vector2(step3.transform.position.x,parent.transform.position.y), 0.5f);
			
		}
		else if(parent.GetComponent<RectTransform>().anchoredPosition.x<= -750 && parent.GetComponent<RectTransform>().anchoredPosition.x>= -850)
		{
		iTween.MoveTo(parent,new Vector2(step2.transform.position.x,parent.transform.position.y), 0.5f);
			
		}
		else if(parent.GetComponent<RectTransform>().anchoredPosition.x<= -5 && parent.GetComponent<RectTransform>().anchoredPosition.x>= -25)
		{
		iTween.MoveTo(parent,new Vector2(step1.transform.position.x,parent.transform.position.y), 0.5f);
			
		}
		else if(parent.GetComponent<RectTransform>().anchoredPosition.x>= 600 && parent.GetComponent<RectTransform>().anchoredPosition.x<= 800)
		{
		iTween.MoveTo(parent,new Vector2(step0.transform.position.x,parent.transform.position.y), 0.5f);
			
		}
	}

	// Update is called once per frame
	void Update ()
	{
			
	}

	

}
