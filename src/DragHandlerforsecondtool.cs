/*
 * Mirrors DragHandler for a second round of the face-cleaning sequence, with the tools named
 * "Mask_Brush_2", "Shower" and "Towel", dust2 as the dust layer, its own step sizes, and the
 * Animator trigger "isSecond". The dragged object's name chooses what each callback does.
 * OnBeginDrag stores the start position and parent, and OnEndDrag and each completion branch use
 * them to return the tool. Completing a stage unlocks and pulses the next tool's image and
 * disables this component.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
public class DragHandlerforsecondtool : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler
{
    /// <summary>
    /// Static, so it is shared by every instance of this class, though not with DragHandler's field
    /// of the same name.
    /// </summary>
    public static GameObject itemBeingDragged;
    public static GameObject DraggedObjectParent;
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
    public GameObject dust2;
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

        StartCoroutine(ObjectZoom(pinkbrush));
    }
    public void OnBeginDrag(PointerEventData eventData)
    {
        // Drag start also plays each tool's sound once, here rather than on every drag event.
        itemBeingDragged = gameObject;

        startPosition = transform.position;
        DraggedObjectParent = transform.parent.gameObject;
        // CDraggedObjectParent becomes the tool's parent for the length of the drag; the old
        // parent is saved first so it can be restored.
        transform.parent = CDraggedObjectParent.transform;

        
        if (transform.name == "Shower")
        {
            Shower1.Play();
            PanelManege.instance.PlayOneshot2(shwerVolume);
        }
        // Unlike DragHandler, the towel clip starts once at drag start instead of on every drag
        // event.
        if (transform.name == "Towel")
        {
            PanelManege.instance.PlayOneshot2(towelwipe);
        }
        if (transform.name == "Mask_Brush_2")
        {
            PanelManege.instance.PlayOneshot2(Scrubclip);
        }

    }
    public void OnDrag(PointerEventData eventData)
    {
        // The render mode is switched to overlay only while the raw mouse pixel position is
        // assigned, then straight back to camera space.
        canvas1.renderMode = RenderMode.ScreenSpaceOverlay;
        transform.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        canvas1.renderMode = RenderMode.ScreenSpaceCamera;
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        Debug.Log(eventData.pointerCurrentRaycast.gameObject?.name);
        Debug.Log(eventData.pointerCurrentRaycast.gameObject?.name);
        // Mask filling happens only while the pointer raycast hits an object named Face; the
        // null-conditional covers frames with nothing under the pointer.
        if (transform.name == "Mask_Brush_2")
        {
            if (eventData.pointerCurrentRaycast.gameObject?.name == "Face")
            {
                Debug.Log("kkkndknvknv m ");
                fillalphaformask1();

            }
        }
        if (transform.name == "Shower")
        {
            if (eventData.pointerCurrentRaycast.gameObject?.name == "Face")
            {
                Debug.Log("kkkndknvknv m ");
                Erasefillalphaformask1();

            }
        }
        // The towel needs no Face hit; each drag event runs one drying step.
        if (transform.name == "Towel")
        {
            EraseWaterDrops();
        }
    }
    public void OnEndDrag(PointerEventData eventData)
    {
        itemBeingDragged = null;
        transform.position = startPosition;
        transform.parent = DraggedObjectParent.transform;

        // Stops whatever tool sound was started in OnBeginDrag.
        PanelManege.instance.PlayOneshot2_Stop();
        
        if (transform.name == "Shower")
        {
            Shower1.Stop();
           
        }
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log(eventData.pointerCurrentRaycast.gameObject.name);

    }
    /// <summary>
    /// Per shower step the three drops gain 0.04 alpha each, while the mask and dust fade by 0.05.
    /// </summary>
    public void IncreaseWater()
    {
        var color = Drop1.GetComponent<Image>().color;
        color.a += 0.04f;
        Drop1.GetComponent<Image>().color = color;
        var colorDrop2 = Drop2.GetComponent<Image>().color;
        colorDrop2.a += 0.04f;
        Drop2.GetComponent<Image>().color = colorDrop2;
        var colorDrop3 = Drop3.GetComponent<Image>().color;
        colorDrop3.a += 0.04f;
        Drop3.GetComponent<Image>().color = colorDrop3;
    }
    /// <summary>
    /// The result depends on Drop1 alone and is checked before subtracting: it returns true only on
    /// the call after Drop1 has already reached 0. Drop1 falls 0.01 per call, Drop2 and Drop3 0.04,
    /// so from alpha 1 Drop1 needs about 100 towel drag events.
    /// </summary>
    public bool DecreaseWater()
    {
        
        var color = Drop1.GetComponent<Image>().color;
        if (color.a <= 0)
        {
            return true;
        }

        
        color.a -= 0.01f;
        Drop1.GetComponent<Image>().color = color;
        var colorDrop2 = Drop2.GetComponent<Image>().color;
        colorDrop2.a -=0.04f;
        Drop2.GetComponent<Image>().color = colorDrop2;
        var colorDrop3 = Drop3.GetComponent<Image>().color;
        colorDrop3.a -=0.04f;
        Drop3.GetComponent<Image>().color = colorDrop3;
        return false;
    }
    /// <summary>
    /// Each brush step adds 0.05 to Mask1's alpha; from 0 it passes 0.9 after roughly 19 steps. No
    /// sound is played here, since the scrub clip started in OnBeginDrag.
    /// </summary>
    public void fillalphaformask1()
    {
        var tempcolor = Mask1.GetComponent<Image>().color;
        tempcolor.a +=0.05f;
        Mask1.GetComponent<Image>().color = tempcolor;
        if (Mask1.color.a > 0.9f)
        {
            PanelManege.instance.SparkProcess();
            PanelManege.instance.PlayOneshot2_Stop();
            GameObject.Find("SpaEffect").GetComponent<ParticleSystem>().Play();
            shower1.GetComponent<Image>().raycastTarget = true;
            StartCoroutine(ObjectZoom(shower1));
            itemBeingDragged = null;
            // The tool is returned here because the component is disabled next and OnEndDrag will
            // then no longer run for this drag.
            transform.position = startPosition;
            transform.parent = DraggedObjectParent.transform;
            gameObject.GetComponent<DragHandlerforsecondtool>().enabled = false;

        }
    }

    /// <summary>
    /// Same pulse timing as DragHandler's version, but alternating between 1.2 and 1, so the image
    /// settles at normal scale.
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
    /// Shower step: adds water, then fades dust2 and Mask1 by 0.05 each; the stage completes once
    /// the mask's alpha reaches 0 or below.
    /// </summary>
    public void Erasefillalphaformask1()
    {
        IncreaseWater();

        var tempcolor = Mask1.GetComponent<Image>().color;
        var dustcolor = dust2.GetComponent<Image>().color;
        dustcolor.a -=0.05f;
        tempcolor.a -=0.05f;
        dust2.GetComponent<Image>().color = dustcolor;
        Mask1.GetComponent<Image>().color = tempcolor;

        // Completion stops the shower particles and sound, unlocks and pulses the towel, and
        // returns the shower.
        if (Mask1.color.a <= 0)
        {
            PanelManege.instance.SparkProcess();
            PanelManege.instance.PlayOneshot2_Stop();
            GameObject.Find("StarBgParticle").GetComponent<ParticleSystem>().Play();
            Shower1.Stop();
     
            PinkTowel.GetComponent<Image>().raycastTarget = true;

            StartCoroutine(ObjectZoom(PinkTowel));
            itemBeingDragged = null;
            transform.position = startPosition;
            transform.parent = DraggedObjectParent.transform;
            gameObject.GetComponent<DragHandlerforsecondtool>().enabled = false;
        }
    }
    /// <summary>
    /// Runs one drying step per towel drag event; when DecreaseWater reports Drop1 dry, it plays
    /// the effects, fires "isSecond", pulses brush2 and unlocks obrush2.
    /// </summary>
    public void EraseWaterDrops()
    {
        if (DecreaseWater())
        {
          
            PanelManege.instance.SparkProcess();
            PanelManege.instance.PlayOneshot2_Stop();
            GameObject.Find("SpaEffect").GetComponent<ParticleSystem>().Play();
            Parent.GetComponent<Animator>().enabled = true;
            Parent.GetComponent<Animator>().SetTrigger("isSecond");

            StartCoroutine(DisableAnimator());
            PinkTowel.GetComponent<Image>().raycastTarget = true;
            StartCoroutine(ObjectZoom(brush2));
            itemBeingDragged = null;
            transform.position = startPosition;
            transform.parent = DraggedObjectParent.transform;
            obrush2.GetComponent<Image>().raycastTarget = true;
            gameObject.GetComponent<DragHandlerforsecondtool>().enabled = false;
        }
    }
    /// <summary>
    /// Turns Parent's Animator off 2 s after it was enabled for the "isSecond" trigger.
    /// </summary>
    IEnumerator DisableAnimator()
    {
        yield return new WaitForSeconds(2);
        Parent.GetComponent<Animator>().enabled = false;
    }

}
