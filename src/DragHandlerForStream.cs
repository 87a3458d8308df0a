/*
 * Moves UI tools with the pointer and runs a chain of stages chosen by the dragged object's name.
 * A "Stream" drag counts drag events, "Pimple_Remover" hides the pimples it passes over,
 * "SV_tweezers" hides eyebrow areas and switches their pieces to dynamic physics, and the two
 * cucumber plates are placed over "Left" and "Right". OnBeginDrag stores the start position and
 * parent, OnDrag moves the object and checks what the pointer is over, and OnEndDrag puts the
 * object back. When a stage completes, its check plays effects, opens the next tool to raycasts,
 * pulses that tool and disables this component; the plates lead to EndScene instead.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class DragHandlerForStream : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler, IPointerDownHandler
{
    /// <summary>
    /// Static, so it is shared by every instance; it is cleared when a drag ends and when a stage
    /// completes.
    /// </summary>
    public static GameObject itemBeingDragged;
    /// <summary>
    /// Parent the object had before OnBeginDrag. OnEndDrag and the completion checks reparent back
    /// to it, so they rely on OnBeginDrag having run first.
    /// </summary>
    public static GameObject DraggedObjectParent;

    /// <summary>
    /// World position recorded at drag start and restored when the drag ends or a stage completes.
    /// </summary>
    private Vector3 startPosition;

    /// <summary>
    /// Temporary parent the object sits under for the length of a drag.
    /// </summary>
    public GameObject CDraggedObjectParent;
    /// <summary>
    /// Indexed by the hit object's name, "0" to "5"; CheckAllPimpleRemove reads all six entries.
    /// </summary>
    public GameObject[] pimple;
    private Image COBJ;
    public Canvas canvas1;

    public ParticleSystem steam;

    public Image Mask1;

    public Image PimpleRemover;

    public Image PinkTowel;

    public Image pinkbrush;

    public Image brush2;

    public ParticleSystem StreamParticales;

    public AudioClip WowPimpleGone;

    public AudioClip streamclip;

    public AudioClip cucumberclip;

    public AudioClip pimpleclip;
    public AudioClip eybroclip;

    /// <summary>
    /// Its rotation is copied onto the cucumber plates when their drag ends.
    /// </summary>
    public Image Rot;

    public ParticleSystem Partical;

    /// <summary>
    /// Counts OnDrag calls of the "Stream" object across separate drags; only StreamProcess resets
    /// it, on completion.
    /// </summary>
    int StreamCount = 0;


    public GameObject tweezers;

    public GameObject CucumberPlate1;

    public GameObject CucumberPlate2;

    public GameObject CucumberPlate;

    public GameObject useCucumberPlate2;

    public GameObject useCucumberPlate1;

    public GameObject EyeDust1;

    public GameObject EyeDust2;

    public GameObject Parent;

    private int value;

    /// <summary>
    /// Each R/L part array holds the pieces switched to a dynamic Rigidbody2D when the matching
    /// eyebrow area is touched.
    /// </summary>
    public GameObject[] R_ebroPart1;

    public GameObject[] R_ebroPart2;
    public GameObject[] L_ebroPart1;
    public GameObject[] L_ebroPart2;

    /// <summary>
    /// Four entries, one per eyebrow area, in the order ReyePart1, ReyePart2, LeyePart1, LeyePart2;
    /// EraseAibroDust waits for all four to be inactive.
    /// </summary>
    public GameObject[] eybro;

    public void Start()
    {


    }
    #region <Start drag and drop>

    public void OnBeginDrag(PointerEventData eventData)
    {
        itemBeingDragged = this.gameObject;
        startPosition = transform.position;
        DraggedObjectParent = this.transform.parent.gameObject;
        // The original parent is kept in the static field so that the end of the drag, or a
        // completed stage, can restore it.
        this.transform.parent = CDraggedObjectParent.transform;
        if (this.transform.name == "Stream")
        {
            


            // Particles and stream audio run for the whole drag; OnEndDrag stops both.
            StreamParticales.Play();
            PanelManege.instance.PlayOneshot2(streamclip);
        }

        if (this.transform.name == "CucumberPlate1")
        {
            this.transform.Rotate(new Vector3(0f, 0f, 0f));

        }

        if (this.transform.name == "CucumberPlate2")
        {
            this.transform.Rotate(new Vector3(0f, 0f, 0f));

        }
    }    
    #endregion

    #region <---- Dragging Event---->
    public void OnDrag(PointerEventData eventData)
    {

        // In overlay mode canvas world positions are screen pixels, so the mouse position can be
        // assigned directly; the canvas is set back to camera mode right after.
        canvas1.renderMode = RenderMode.ScreenSpaceOverlay;

        if (this.transform.name == "Pimple_Remover")
        {


            // The remover is drawn 120 pixels right of the pointer (80 for the tweezers below);
            // the hit checks further down still use what lies under the pointer.
            transform.position = new Vector2(Input.mousePosition.x + 120, Input.mousePosition.y);
        }
        else
        if (this.transform.name == "SV_tweezers")
        {

            transform.position = new Vector2(Input.mousePosition.x + 80, Input.mousePosition.y);
        }




        else
        {
            transform.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        }

        canvas1.renderMode = RenderMode.ScreenSpaceCamera;
        GetComponent<CanvasGroup>().blocksRaycasts = true;
        Debug.Log(eventData.pointerCurrentRaycast.gameObject?.name);

        Debug.Log(eventData.pointerCurrentRaycast.gameObject?.name);

        if (this.transform.name == "Stream")
        {
            Debug.Log("kkkndknvknv m ");
                // Runs on every OnDrag call, one per pointer move during the drag, so each call
                // advances the stream counter.
                StreamProcess();


                

                
        }


        if (this.transform.name == "Pimple_Remover")
        {
            Debug.Log("kkkndknvknv m ");
            // Null when nothing is under the pointer; then no branch below matches.
            string hitName = eventData.pointerCurrentRaycast.gameObject?.name;


            // Each branch hides the hit object, stops it taking raycasts, hides the pimple whose
            // index is the hit name and then checks for completion. For example, passing over an
            // object named "3" hides pimple[3].
            if (hitName == "0")
            {
                eventData.pointerCurrentRaycast.gameObject.SetActive(false);
                eventData.pointerCurrentRaycast.gameObject.GetComponent<Image>().raycastTarget = false;
                pimple[int.Parse(hitName)].SetActive(false);
                PanelManege.instance.PlayOneshot(pimpleclip);
                CheckAllPimpleRemove();
            }
            else if (hitName == "1")
            {
                eventData.pointerCurrentRaycast.gameObject.SetActive(false);
                eventData.pointerCurrentRaycast.gameObject.GetComponent<Image>().raycastTarget = false;
                pimple[int.Parse(hitName)].SetActive(false);
                PanelManege.instance.PlayOneshot(pimpleclip);
                CheckAllPimpleRemove();
            }
            else if (hitName == "2")
            {
                eventData.pointerCurrentRaycast.gameObject.SetActive(false);
                eventData.pointerCurrentRaycast.gameObject.GetComponent<Image>().raycastTarget = false;
                pimple[int.Parse(hitName)].SetActive(false);
                PanelManege.instance.PlayOneshot(pimpleclip);
                CheckAllPimpleRemove();
            }
            else if (hitName == "3")
            {
                eventData.pointerCurrentRaycast.gameObject.SetActive(false);
                eventData.pointerCurrentRaycast.gameObject.GetComponent<Image>().raycastTarget = false;
                pimple[int.Parse(hitName)].SetActive(false);
                PanelManege.instance.PlayOneshot(pimpleclip);
                CheckAllPimpleRemove();
            }
            else if (hitName == "4")
            {
                eventData.pointerCurrentRaycast.gameObject.SetActive(false);
                eventData.pointerCurrentRaycast.gameObject.GetComponent<Image>().raycastTarget = false;
                pimple[int.Parse(hitName)].SetActive(false);
                PanelManege.instance.PlayOneshot(pimpleclip);
                CheckAllPimpleRemove();
            }
            else if (hitName == "5")
            {
                eventData.pointerCurrentRaycast.gameObject.SetActive(false);
                eventData.pointerCurrentRaycast.gameObject.GetComponent<Image>().raycastTarget = false;
                pimple[int.Parse(hitName)].SetActive(false);
                PanelManege.instance.PlayOneshot(pimpleclip);
                CheckAllPimpleRemove();
            }



        }

        if (this.transform.name == "SV_tweezers")
        {
            Debug.Log("+" + eventData.pointerCurrentRaycast.gameObject?.name);

            // Touching an eyebrow area hides its eybro entry and makes every piece in its part
            // array dynamic. EraseAibroDust runs first and may end the stage, but the pieces are
            // still released in this same call.
            if (eventData.pointerCurrentRaycast.gameObject?.name == "ReyePart1")
            {
                   eybro[0].SetActive(false);
                EraseAibroDust();
                Debug.Log(R_ebroPart1.Length);
                

                for (int i = 0; i < R_ebroPart1.Length; i++)
                {
                    R_ebroPart1[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                }
                PanelManege.instance.PlayOneshot(eybroclip);


            }



           else if (eventData.pointerCurrentRaycast.gameObject?.name == "ReyePart2")
            {
                eybro[1].SetActive(false);
                EraseAibroDust();
                Debug.Log(R_ebroPart2.Length);

                for (int i = 0; i < R_ebroPart2.Length; i++)
                {
                    R_ebroPart2[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                }
                PanelManege.instance.PlayOneshot(eybroclip);
            }
            //LEft

            else if (eventData.pointerCurrentRaycast.gameObject?.name == "LeyePart1")
            {
                eybro[2].SetActive(false);
                EraseAibroDust();
                Debug.Log(L_ebroPart1.Length);

                for (int i = 0; i < L_ebroPart1.Length; i++)
                {
                    L_ebroPart1[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                }
                PanelManege.instance.PlayOneshot(eybroclip);
            }

            else if (eventData.pointerCurrentRaycast.gameObject?.name == "LeyePart2")
            {
                eybro[3].SetActive(false);
                EraseAibroDust();
                Debug.Log(L_ebroPart2.Length);

                for (int i = 0; i < L_ebroPart2.Length; i++)
                {
                    L_ebroPart2[i].GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
                }
                PanelManege.instance.PlayOneshot(eybroclip);


            }

        }

        if (this.transform.name == "CucumberPlate1")
        {
                // The plate counts as placed once the pointer is over "Left" during the drag; the
                // plate is then swapped for useCucumberPlate1.
                if (eventData.pointerCurrentRaycast.gameObject?.name == "Left")
                {
                    CucumberPlate1.SetActive(false);
                    useCucumberPlate1.SetActive(true);
                    CheckAllCucumberPlate();
                    PanelManege.instance.PlayOneshot(cucumberclip);
                }
        }

        if(this.transform.name == "CucumberPlate2")
        {
            if (eventData.pointerCurrentRaycast.gameObject?.name == "Right")
            {
                useCucumberPlate2.SetActive(true);
                CucumberPlate2.SetActive(false);
                CheckAllCucumberPlate();
                PanelManege.instance.PlayOneshot(cucumberclip);
            }
        }  

    }
    #endregion

    #region <Drap Drop function End>
    /// <summary>
    /// Undoes OnBeginDrag: it clears the shared reference, restores position and parent and stops
    /// the second audio channel. DraggedObjectParent must already have been set by OnBeginDrag.
    /// </summary>
    public void OnEndDrag(PointerEventData eventData)
    {

        itemBeingDragged = null;
        transform.position = startPosition;
        this.transform.parent = DraggedObjectParent.transform;
        PanelManege.instance.PlayOneshot2_Stop();
        if (this.transform.name == "Stream")
        {
            
            StreamParticales.Stop();

        }




        if (this.transform.name == "CucumberPlate1")
        {
            // Plates go back with Rot's rotation, not the rotation they had when picked up.
            this.transform.rotation = Rot.transform.rotation;
            
        }

        if (this.transform.name == "CucumberPlate2")
        {
            this.transform.rotation = Rot.transform.rotation;
            
        }
    }    
#endregion

    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log(eventData.pointerCurrentRaycast.gameObject.name);
    }


    /// <summary>
    /// Completes on the call where the count passes 100, the 101st drag event, even when that is
    /// spread over several drags. For example, 60 events in one drag and 41 in the next finish the
    /// stage.
    /// </summary>
    public void StreamProcess()
    {
        StreamCount += 1;
        
            if (StreamCount > 100)
            {
                PanelManege.instance.SparkProcess();
                PanelManege.instance.PlayOneshot2_Stop();
            GameObject.Find("StarBgParticle").GetComponent<ParticleSystem>().Play();
                PanelManege.instance.SparkProcess();
                PimpleRemover.GetComponent<Image>().raycastTarget = true ;
                // Hands over to the pimple remover, which starts taking raycasts and pulses in
                // scale.
                StartCoroutine(ObjectZoom(PimpleRemover));
                // Position and parent are restored here because, once this component is disabled,
                // the EventSystem stops sending it drag events, OnEndDrag included. Turning off
                // raycastTarget keeps the object from being picked up again.
                itemBeingDragged = null;
                GetComponent<Image>().raycastTarget = false ;
                transform.position = startPosition;
                this.transform.parent = DraggedObjectParent.transform;
                this.gameObject.GetComponent<DragHandlerForStream>().enabled = false;
                StreamCount = 0;
            StreamParticales.Stop();

        }


        
    }

    /// <summary>
    /// Runs after each plate placement; the stage ends only when both used plates are active in the
    /// hierarchy.
    /// </summary>
    public void CheckAllCucumberPlate()
    {
        if (useCucumberPlate1.activeInHierarchy && useCucumberPlate2.activeInHierarchy)
        {
            PanelManege.instance.SparkProcess();
            PanelManege.instance.PlayOneshot2_Stop();
            GameObject.Find("SpaEffect").GetComponent<ParticleSystem>().Play();
            PanelManege.instance.SparkProcess();
            // GameObject.Find returns only active objects, so both masks must still be active at
            // this point.
            GameObject.Find("pouch_mask_L").SetActive(false);
            GameObject.Find("pouch_mask_R").SetActive(false);
            // EndScene is called by name two seconds later.
            Invoke("EndScene",2f);
            itemBeingDragged = null;
            transform.position = startPosition;
            this.transform.parent = DraggedObjectParent.transform;
            CucumberPlate1.GetComponent<Image>().raycastTarget = false;
            CucumberPlate2.GetComponent<Image>().raycastTarget = false;
            
            
        }
    }

    /// <summary>
    /// Final step: enables the zoom component on "SpaZoom", makes both used plates fully
    /// transparent (a zero colour, alpha included) and plays the "Final" particles.
    /// </summary>
    void EndScene()
    {
        GameObject.Find("SpaZoom").GetComponent<ObjectZoom2>().enabled = true;
        Debug.Log("hey");
        Debug.Log("hey1");
        useCucumberPlate1.GetComponent<Image>().color = new Vector4(0f, 0f, 0f, 0f);
        useCucumberPlate2.GetComponent<Image>().color = new Vector4(0f, 0f, 0f, 0f);
        GameObject.Find("Final").GetComponent<ParticleSystem>().Play();
        PanelManege.instance.SparkProcess();
        PanelManege.instance.PlayOneshot2_Stop();
    }

    /// <summary>
    /// Pulses the image's scale between 1.2 and 1 four times with iTween. Each tween start is
    /// followed by a 0.3 second wait, which comes to about 2.1 seconds in all.
    /// </summary>
    IEnumerator ObjectZoom(Image obj)
    {
        COBJ = obj;
        iTween.ScaleTo(obj.gameObject, new Vector3(1.2f, 1.2f, 1.2f), .3f);
        yield return new WaitForSeconds(.3f);
        iTween.ScaleTo(obj.gameObject, new Vector3(1, 1f, 1f), .3f);

        yield return new WaitForSeconds(.3f);
        iTween.ScaleTo(obj.gameObject, new Vector3(1.2f, 1.2f, 1.2f), .3f);
        yield return new WaitForSeconds(.3f);
        iTween.ScaleTo(obj.gameObject, new Vector3(1, 1f, 1f), .5f);
        yield return new WaitForSeconds(.3f);
        iTween.ScaleTo(obj.gameObject, new Vector3(1.2f, 1.2f, 1.2f), .3f);
        yield return new WaitForSeconds(.3f);
        iTween.ScaleTo(obj.gameObject, new Vector3(1, 1f, 1f), .3f);
        yield return new WaitForSeconds(.3f);
        iTween.ScaleTo(obj.gameObject, new Vector3(1.2f, 1.2f, 1.2f), .3f);
        yield return new WaitForSeconds(.3f);
        iTween.ScaleTo(obj.gameObject, new Vector3(1.0f, 1.0f, 1.0f), .3f);
    }

    #region Check pimple Remove
    /// <summary>
    /// Called after each pimple hit; it completes only when all six pimple entries are inactive,
    /// then opens the tweezers and disables this component.
    /// </summary>
    public void CheckAllPimpleRemove()
    {
        
        if (pimple[0].activeInHierarchy == false  && pimple[1].activeInHierarchy == false && pimple[2].activeInHierarchy == false && pimple[3].activeInHierarchy == false && pimple[4].activeInHierarchy == false && pimple[5].activeInHierarchy == false )
        {
            
          
            GameObject.Find("StarBgParticle").GetComponent<ParticleSystem>().Play();
            PanelManege.instance.SparkProcess();
            PanelManege.instance.PlayOneshot2_Stop();
            PanelManege.instance.PlayOneshot1(WowPimpleGone);
            tweezers.GetComponent<Image>().raycastTarget = true;
            StartCoroutine(ObjectZoom(tweezers.GetComponent<Image>()));
            itemBeingDragged = null;
            transform.position = startPosition;
            this.transform.parent = DraggedObjectParent.transform;
            this.gameObject.GetComponent<DragHandlerForStream>().enabled = false;
            


        }
    }

    /// <summary>
    /// Called after each eyebrow hit; when all four eybro entries are inactive, it opens both
    /// cucumber plates to raycasts and pulses CucumberPlate.
    /// </summary>
    public void EraseAibroDust()
    {
        if (eybro[0].activeInHierarchy == false && eybro[1].activeInHierarchy == false && eybro[2].activeInHierarchy == false && eybro[3].activeInHierarchy == false)
        {

            GameObject.Find("SpaEffect").GetComponent<ParticleSystem>().Play();
            PanelManege.instance.SparkProcess();
            PanelManege.instance.PlayOneshot2_Stop();
            // Started by name; it delays the panel animation by one second.
            StartCoroutine("PanelEffect");

            CucumberPlate1.GetComponent<Image>().raycastTarget = true;
            CucumberPlate2.GetComponent<Image>().raycastTarget = true;
            StartCoroutine(ObjectZoom(CucumberPlate.GetComponent<Image>()));
            
            itemBeingDragged = null;
            transform.position = startPosition;
            this.transform.parent = DraggedObjectParent.transform;
            this.gameObject.GetComponent<DragHandlerForStream>().enabled = false;
        }
    }

    /// <summary>
    /// Enables Parent's Animator just long enough for the "isForth" trigger; DisableAnimator turns
    /// it off two seconds later.
    /// </summary>
    IEnumerator PanelEffect()
    {
        yield return new WaitForSeconds(1f);
        Parent.GetComponent<Animator>().enabled = true ;
        Parent.GetComponent<Animator>().SetTrigger("isForth");
        StartCoroutine(DisableAnimator());
    }

    IEnumerator DisableAnimator()
    {
        yield return new WaitForSeconds(2f);
        Parent.GetComponent<Animator>().enabled = false;
    }

    #endregion
}
