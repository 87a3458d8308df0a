/*
 * Drives a three-step face-care sequence with draggable UI tools. A brush over the face fades a
 * mask in, a shower over the face fades it out while water drops appear, and a towel then fades
 * the drops away. One class serves all tools and picks each tool's behaviour from its GameObject
 * name. A drag reparents the tool and makes it follow the mouse; on release the tool returns to
 * its saved position and parent. When a step completes, it plays effects through
 * PanelManege.instance, makes the next tool raycastable and pulses it, then disables its own
 * component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class DragHandlerfortheardtool : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler,IPointerDownHandler
{
	/// <summary>
	/// Shared by every instance: set at drag start and cleared at drag end or when a step
	/// completes.
	/// </summary>
	public static GameObject itemBeingDragged;
	/// <summary>
	/// Static, so the most recent drag to begin decides which parent the tool is returned to on
	/// release or completion.
	/// </summary>
	public static GameObject DraggedObjectParent;
    /// <summary>
    /// World position captured at drag start and restored on release or step completion.
    /// </summary>
    private Vector3 startPosition;
    public GameObject CDraggedObjectParent;
   

   
    Image COBJ;
    
    public Canvas canvas1;
	
    /// <summary>
    /// Mask1's alpha is the progress meter: the brush raises it and the shower lowers it.
    /// </summary>
    public Image Mask1,shower1,PinkTowel,pinkbrush;

    public ParticleSystem Shower1,waterdrops;
	
    public AudioClip Scrubclip,shwerVolume,towelwipe;

	/// <summary>
	/// Water drops whose alpha the shower raises and the towel lowers.
	/// </summary>
	public Image Drop1,Drop2,Drop3;

public ParticleSystem Partical;
public GameObject Parent;

		public GameObject Stream;

  public void Start()
  {
     // Only the brush is pulsed here; each later tool is pulsed when the step before it completes.
     StartCoroutine(ObjectZoom(pinkbrush));
  }
	
	public void OnBeginDrag(PointerEventData eventData)
	{
	    itemBeingDragged = gameObject;
		startPosition = transform.position;
		DraggedObjectParent = transform.parent.gameObject;
		
		
		// Assigning transform.parent keeps the world position, so the tool stays in place until
		// OnDrag moves it.
		transform.parent=CDraggedObjectParent.transform;		


		// Start effects are chosen by GameObject name, so a renamed object loses its sound and
		// particles.
		if(transform.name=="Shower")
		{
            Shower1.Play();
            PanelManege.instance.PlayOneshot2(shwerVolume);    
		}
		if(transform.name=="Towel")
		{
            PanelManege.instance.PlayOneshot2(towelwipe);    
		}
		
		if(transform.name=="Mask_Brush_3")
		{
			PanelManege.instance.PlayOneshot2(Scrubclip);
		}

	}

	public void OnDrag(PointerEventData eventData)
	{		
			// Overlay mode makes world units equal screen pixels, so the mouse's pixel coordinates
			// can be assigned directly; camera mode is restored right after.
			canvas1.renderMode = RenderMode.ScreenSpaceOverlay;
        	transform.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
       		canvas1.renderMode = RenderMode.ScreenSpaceCamera;
		    GetComponent<CanvasGroup>().blocksRaycasts =true;

		    Debug.Log(eventData.pointerCurrentRaycast.gameObject?.name);
		    Debug.Log(eventData.pointerCurrentRaycast.gameObject?.name);

		


		// Brush and shower act only while the pointer's current raycast hit is named Face; the
		// towel acts anywhere.
		if(transform.name=="Mask_Brush_3")
		{
			if(eventData.pointerCurrentRaycast.gameObject?.name=="Face")
			{
				Debug.Log("kkkndknvknv m ");
				fillalphaformask1();
			}
		}

		
		if(transform.name=="Shower")
		{
			if(eventData.pointerCurrentRaycast.gameObject?.name=="Face")
			{
				Debug.Log("kkkndknvknv m ");
				Erasefillalphaformask1();
			}
		}
		if(transform.name=="Towel")
		{
           EraseWaterDrops();
		}
		
		
		}
		
		/// <summary>
		/// Restores the position and parent saved in OnBeginDrag and stops the drag sound and the
		/// shower particles.
		/// </summary>
		public void OnEndDrag(PointerEventData eventData)
		{
		  
			itemBeingDragged = null;
		transform.position=startPosition;
		transform.parent=DraggedObjectParent.transform;
        PanelManege.instance.PlayOneshot2_Stop();
        if(transform.name=="Shower")
		{
            Shower1.Stop();
		}
		}

    public void OnPointerDown(PointerEventData eventData)
    {
         Debug.Log(eventData.pointerCurrentRaycast.gameObject.name);
    }
/// <summary>
/// Each call raises Mask1's alpha by 0.05, so from 0 it takes about 19 Face hits to pass 0.9. At
/// that point the spark plays, the shower becomes raycastable and pulses, and this tool snaps home
/// and disables its component.
/// </summary>
public void fillalphaformask1()
{
	
	Color tempcolor=Mask1.GetComponent<Image>().color;
	tempcolor.a += 0.05f;
	Mask1.GetComponent<Image>().color=tempcolor;

		if(Mask1.color.a > 0.9f)
		{
			PanelManege.instance.SparkProcess();
			PanelManege.instance.PlayOneshot2_Stop();
			GameObject.Find("SpaEffect").GetComponent<ParticleSystem>().Play();
			shower1.GetComponent<Image>().raycastTarget=true;
			
			StartCoroutine(ObjectZoom(shower1));
			itemBeingDragged = null;
			transform.position=startPosition;
			transform.parent=DraggedObjectParent.transform;
			gameObject.GetComponent<DragHandlerfortheardtool>().enabled=(false);
		}
}

 /// <summary>
 /// Alternates obj between scale 1.2 and 1 four times, waiting 0.3 s per step, so the final shrink
 /// starts 2.1 s after the first grow.
 /// </summary>
 IEnumerator ObjectZoom(Image obj)
 {
		COBJ = obj;
		iTween.ScaleTo(obj.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.3f);
		yield return new WaitForSeconds(0.3f);
		iTween.ScaleTo(obj.gameObject, new Vector3(1f, 1f, 1f), 0.3f);
		yield return new WaitForSeconds(0.3f);
		iTween.ScaleTo(obj.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.3f);
		yield return new WaitForSeconds(0.3f);
		iTween.ScaleTo(obj.gameObject, new Vector3(1f, 1f, 1f), 0.5f);
		yield return new WaitForSeconds(0.3f);
		iTween.ScaleTo(obj.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.3f);
		yield return new WaitForSeconds(0.3f);
		iTween.ScaleTo(obj.gameObject, new Vector3(1f, 1f, 1f), 0.3f);
		yield return new WaitForSeconds(0.3f);
		iTween.ScaleTo(obj.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.3f);
		yield return new WaitForSeconds(0.3f);
		iTween.ScaleTo(obj.gameObject, new Vector3(1f, 1f, 1f), 0.3f);
 }

/// <summary>
/// Raises all three drops' alpha by 0.03 per call, so water builds as the shower clears the mask.
/// </summary>
public void IncreaseWater()
{
	
	Color color=Drop1.GetComponent<Image>().color;
	color.a += 0.03f;
	Drop1.GetComponent<Image>().color=color;


	Color colorDrop2=Drop2.GetComponent<Image>().color;
	colorDrop2.a += 0.03f;
	Drop2.GetComponent<Image>().color=colorDrop2;

	
	Color colorDrop3=Drop3.GetComponent<Image>().color;
	colorDrop3.a += 0.03f;
	Drop3.GetComponent<Image>().color=colorDrop3;
}
/// <summary>
/// Returns true without changing anything once Drop1's alpha is at or below 0. Otherwise it lowers
/// Drop1 by 0.01 and the other drops by 0.03, so completion depends on Drop1 alone: at alpha 0.6 it
/// takes 60 towel drag events.
/// </summary>
public bool DecreaseWater()
{
	Debug.Log("use towl");
	Color color=Drop1.GetComponent<Image>().color;
	
	if(color.a <= 0f)
	return true;
	
	color.a -=0.01f;
	Drop1.GetComponent<Image>().color=color;

	Color colorDrop2=Drop2.GetComponent<Image>().color;
	colorDrop2.a -= 0.03f;
	Drop2.GetComponent<Image>().color=colorDrop2;

	
	Color colorDrop3=Drop3.GetComponent<Image>().color;
	colorDrop3.a -= 0.03f;
	Drop3.GetComponent<Image>().color=colorDrop3;
	return false;
}






/// <summary>
/// Each Face hit adds water and lowers Mask1's alpha by 0.05, so a mask at 0.95 clears in 19 calls.
/// At zero the towel is unlocked and pulsed, and this tool is retired like the brush.
/// </summary>
public void Erasefillalphaformask1()
{
	IncreaseWater();
	
	Color tempcolor=Mask1.GetComponent<Image>().color;
	tempcolor.a -= 0.05f;
	Mask1.GetComponent<Image>().color=tempcolor;

		if(Mask1.color.a <= 0f)
		{
			PanelManege.instance.SparkProcess();
			PanelManege.instance.PlayOneshot2_Stop();
			GameObject.Find("SpaEffect").GetComponent<ParticleSystem>().Play();
			Shower1.Stop();
			PinkTowel.GetComponent<Image>().raycastTarget=true;
			StartCoroutine(ObjectZoom(PinkTowel));
			itemBeingDragged = null;
			transform.position=startPosition;
			transform.parent=DraggedObjectParent.transform;
			gameObject.GetComponent<DragHandlerfortheardtool>().enabled=(false);
		}
}

/// <summary>
/// On completion it plays the star particles, starts PanelEffect by name and unlocks Stream, then
/// disables this tool.
/// </summary>
public void EraseWaterDrops()
{
	if(DecreaseWater())
	{
		PanelManege.instance.SparkProcess();
		PanelManege.instance.PlayOneshot2_Stop();
		GameObject.Find("StarBgParticle").GetComponent<ParticleSystem>().Play();
			StartCoroutine("PanelEffect");
		
			PinkTowel.GetComponent<Image>().raycastTarget=true;
			itemBeingDragged = null;
			transform.position=startPosition;
			transform.parent=DraggedObjectParent.transform;
			
			Stream.GetComponent<Image>().raycastTarget=true;
			gameObject.GetComponent<DragHandlerfortheardtool>().enabled=(false);
	}

}


	IEnumerator DisableAnimator()
    {
	yield return new WaitForSeconds(2.0f);
	Parent.GetComponent<Animator>().enabled=false;

	}

/// <summary>
/// Waits 1s, fires the "isThird" animation, then DisableAnimator switches the Animator off again
/// 2s later.
/// </summary>
IEnumerator PanelEffect()
{		
	yield return new WaitForSeconds(1.0f);	
	Parent.GetComponent<Animator>().enabled=true;	
	Parent.GetComponent<Animator>().SetTrigger("isThird");
	StartCoroutine(DisableAnimator());
}
}
