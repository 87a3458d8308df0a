/*
 * Drives a three-stage face-cleaning drag sequence on a UI canvas: a brush raises Mask1's alpha, a
 * shower lowers it again while building up water drops and fading the dust, and a towel fades the
 * drops away. Each drag callback picks its branch from the dragged object's name ("PinkBrush",
 * "PinkShower", "Towel"), so one script serves several tools. OnBeginDrag records the start
 * position and original parent, which OnEndDrag and each stage-completion branch use to put the
 * tool back. Finishing a stage makes the next tool's image a raycast target, pulses it with
 * ObjectZoom, and disables this component on the finished tool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class DragHandler : MonoBehaviour,IBeginDragHandler,IDragHandler,IEndDragHandler,IPointerDownHandler 
{
    /// <summary>
    /// Static, so every DragHandler instance shares it; set on drag start and cleared on drag end
    /// or stage completion.
    /// </summary>
    public static GameObject itemBeingDragged;
    /// <summary>
    /// Static; holds the parent the tool had before OnBeginDrag moved it, and is read back whenever
    /// the tool is returned.
    /// </summary>
    public static GameObject DraggedObjectParent;
    /// <summary>
    /// Captured on drag start and restored on drag end or stage completion, so the tool snaps back
    /// to its slot.
    /// </summary>
    Vector3 startPosition;
    public GameObject CDraggedObjectParent;
    Image COBJ;
    public Canvas canvas1;
    public Image Mask1;
    public Image shower1;
    public Image PinkTowel;
    public Image pinkbrush;
    public Image brush2;
    public ParticleSystem Shower1;
    public ParticleSystem waterdrops;
    public Image Dus1;
    public AudioClip Scrubclip;
    public AudioClip shwerVolume;
    public AudioClip towelwipe;
    public ParticleSystem Partical;
    public Image Drop1;
   public Image Drop2;
    public Image Drop3;
    public GameObject Parent;
    public GameObject obrush2;
    // Use this for initialization
    public void Start()
    {

        // Pulses the brush image at startup, before any drag has happened.
        StartCoroutine(ObjectZoom(pinkbrush));
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        itemBeingDragged = gameObject;
      
       startPosition = transform.position;
        // Must run before the reparent below, otherwise the original parent is lost and cannot be
        // restored in OnEndDrag.
        DraggedObjectParent = transform.parent.gameObject;
        transform.parent = CDraggedObjectParent.transform;

        // The shower's particles and sound start here; they are stopped again in OnEndDrag or when
        // the shower stage completes.
        if (transform.name == "PinkShower")
        {
            Shower1.Play();
            PanelManege.instance.PlayOneshot2(shwerVolume);
        }
        if (transform.name == "PinkBrush")
        {
            PanelManege.instance.PlayOneshot2(Scrubclip);
        }

    }
    public void OnDrag(PointerEventData eventData)
    {
        // The canvas is switched to overlay while the tool is set to the raw mouse pixel position,
        // then straight back to camera space within the same call.
        canvas1.renderMode = RenderMode.ScreenSpaceOverlay;
        transform.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        canvas1.renderMode = RenderMode.ScreenSpaceCamera;
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        // Brush progress happens only on drag events whose pointer raycast lands on an object
        // named Face, one fillalphaformask1 step per event.
        if (transform.name == "PinkBrush")
        {
            // pointerCurrentRaycast.gameObject is null when nothing is under the pointer.
            if (eventData.pointerCurrentRaycast.gameObject?.name == "Face")
            {
                Debug.Log("kkkndknvknv m ");
                fillalphaformask1();

            }
        }
        if (transform.name == "PinkShower")
        {
            if (eventData.pointerCurrentRaycast.gameObject?.name == "Face")
            {
                Debug.Log("kkkndknvknv m ");
                Erasefillalphaformask1();

            }
        }
        // The towel has no Face check: every towel drag event, wherever the pointer is, plays the
        // wipe clip and runs one drying step.
        if (transform.name == "Towel")
        {
            PanelManege.instance.PlayOneshot2(towelwipe);
            EraseWaterDrops();
        }
      }
    public void OnEndDrag(PointerEventData eventData)
    {
        itemBeingDragged = null;
        transform.position = startPosition;
        transform.parent = DraggedObjectParent.transform;
        if (transform.name == "PinkBrush")
        {
            PanelManege.instance.PlayOneshot2_Stop();
        }
        if (transform.name == "PinkShower")
        {
            Shower1.Stop();
            PanelManege.instance.PlayOneshot2_Stop();
        }

        // Runs for every tool, so brush and shower hit this stop a second time after their own
        // branches.
        PanelManege.instance.PlayOneshot2_Stop();
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log(eventData.pointerCurrentRaycast.gameObject.name);

    }
    /// <summary>
    /// Each call plays the scrub clip and adds 0.04 to Mask1's alpha; starting from 0, the 23rd
    /// call reaches 0.92 and passes the 0.9 threshold, which completes the brush stage.
    /// </summary>
    public  void fillalphaformask1()
    {
        PanelManege.instance.PlayOneshot2(Scrubclip);
        var tempcolor = Mask1.GetComponent<Image>().color;
        tempcolor.a +=0.04f;
        Mask1.GetComponent<Image>().color = tempcolor;
        if (Mask1.color.a > 0.9f)
        {
            PanelManege.instance.SparkProcess();
            PanelManege.instance.PlayOneshot2_Stop();
            GameObject.Find("SpaEffect").GetComponent<ParticleSystem>().Play();
            // Makes the shower image hittable by raycasts, which is how the next tool is enabled
            // for use.
            shower1.GetComponent<Image>().raycastTarget = true;
            StartCoroutine(ObjectZoom(shower1));
            itemBeingDragged = null;
            // The tool is returned here as well as in OnEndDrag, because this component is
            // disabled next and a disabled component gets no further drag callbacks.
            transform.position = startPosition;
            transform.parent = DraggedObjectParent.transform;
            gameObject.GetComponent<DragHandler>().enabled = false;

        }
    }

    /// <summary>
    /// Alternates the image's scale between 1.2 and 0.8 four times, starting the next tween every
    /// 0.3 s, about 2.1 s in all; it ends at 0.8 scale.
    /// </summary>
    IEnumerator ObjectZoom(Image obj)
    {
        COBJ = obj;
        iTween.ScaleTo(obj.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.3f);
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(obj.gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.3f);
        yield return new WaitForSeconds(0.3f);

        iTween.ScaleTo(obj.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.3f);
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(obj.gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.5f);
        yield return new WaitForSeconds(0.3f);

        iTween.ScaleTo(obj.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.3f);
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(obj.gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.3f);
        yield return new WaitForSeconds(0.3f);

        iTween.ScaleTo(obj.gameObject, new Vector3(1.2f, 1.2f, 1.2f), 0.3f);
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(obj.gameObject, new Vector3(0.8f, 0.8f, 0.8f), 0.3f);

    }
    /// <summary>
    /// Called once per shower step, so the drops gain 0.05 alpha each while the mask fades by 0.04.
    /// </summary>
    public void IncreaseWater()
    {
        var color = Drop1.GetComponent<Image>().color;
        color.a += 0.05f;
        Drop1.GetComponent<Image>().color = color;
        var colorDrop2 = Drop2.GetComponent<Image>().color;
        colorDrop2.a += 0.05f;
        Drop2.GetComponent<Image>().color = colorDrop2;
        var colorDrop3 = Drop3.GetComponent<Image>().color;
        colorDrop3.a += 0.05f;
        Drop3.GetComponent<Image>().color = colorDrop3;
    }
    /// <summary>
    /// Returns true only once Drop1's alpha is already 0 or less, checked before subtracting, so
    /// the call that brings it to 0 still returns false and the next one returns true. Drop1 falls
    /// 0.02 per call while Drop2 and Drop3 fall 0.03, so from alpha 1 Drop1 takes about 50 calls
    /// and the other two reach 0 sooner.
    /// </summary>
    public bool DecreaseWater()
    {
     
        var color = Drop1.GetComponent<Image>().color;
        if (color.a <= 0)
        {
            return true;
        }

        Debug.Log("use towl");
      
        color.a -= 0.02f;
        Drop1.GetComponent<Image>().color = color;
        var colorDrop2 = Drop2.GetComponent<Image>().color;
        colorDrop2.a -= 0.03f;
        Drop2.GetComponent<Image>().color = colorDrop2;
        var colorDrop3 = Drop3.GetComponent<Image>().color;
        colorDrop3.a -= 0.03f;
        Drop3.GetComponent<Image>().color = colorDrop3;
        return false;
    }
    /// <summary>
    /// Shower step: adds water, then lowers Mask1 alpha by 0.04 and Dus1 by 0.03; from the 0.92 the
    /// brush stage ends on, about 23 steps bring the mask to 0.
    /// </summary>
    public void Erasefillalphaformask1()
    {
        IncreaseWater();

        var tempcolor = Mask1.GetComponent<Image>().color;
        var dustcolor = Dus1.GetComponent<Image>().color;
        dustcolor.a -=0.03f;
        tempcolor.a -=0.04f;
        Mask1.GetComponent<Image>().color = tempcolor;
        Dus1.GetComponent<Image>().color = dustcolor;

        // Completion: stops the shower's particles and sound, unlocks and pulses the towel,
        // returns the shower and disables this component.
        if (Mask1.color.a <= 0)
        {
            PanelManege.instance.PlayOneshot2_Stop();
            GameObject.Find("StarBgParticle").GetComponent<ParticleSystem>().Play();
            PanelManege.instance.SparkProcess();

            Shower1.Stop();
           PinkTowel.GetComponent<Image>().raycastTarget = true;
          
            StartCoroutine(ObjectZoom(PinkTowel));
            itemBeingDragged = null;
            transform.position = startPosition;
            transform.parent = DraggedObjectParent.transform;
            gameObject.GetComponent<DragHandler>().enabled = false;
        }
    }
    public void EraseWaterDrops()
    {
        Debug.Log("ha ha a ha ");
      bool dry=  DecreaseWater();
      // Lowered by 10 on every towel drag event, whether or not the drops are already dry.
      waterdrops.emissionRate -= 10;
        Debug.Log(waterdrops.emissionRate);
        if (dry)
        {
            GameObject.Find("SpaEffect").GetComponent<ParticleSystem>().Play();
            PanelManege.instance.PlayOneshot2_Stop();
            PanelManege.instance.SparkProcess();
            // The Animator is enabled only for the 2 s that DisableAnimator waits before
            // switching it back off.
            Parent.GetComponent<Animator>().enabled = true;
            obrush2.GetComponent<Image>().raycastTarget = true;
            Parent.GetComponent<Animator>().SetTrigger("isFirst");
            StartCoroutine(DisableAnimator());

            PinkTowel.GetComponent<Image>().raycastTarget = true;
            // Brush2 is pulsed as the next tool once the towel stage is done.
            StartCoroutine(ObjectZoom(brush2));
            itemBeingDragged = null;
            transform.position = startPosition;
            transform.parent = DraggedObjectParent.transform;
            gameObject.GetComponent<DragHandler>().enabled = false;
        }
    }
    /// <summary>
    /// Waits 2 s after the "isFirst" trigger, then turns Parent's Animator off.
    /// </summary>
    IEnumerator DisableAnimator()
    {
        yield return new WaitForSeconds(2);
        Parent.GetComponent<Animator>().enabled = false;
    }
    
}
