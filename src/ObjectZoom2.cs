/*
 * Pulses COBJ every time the object is enabled, alternating its scale between (-0.8, 0.8, 1.2) and
 * (-0.6, 0.6, 0.6) four times through iTween and ending on the smaller scale. The negative X keeps
 * the image mirrored horizontally throughout. Start stores the component in the static instance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ObjectZoom2 : MonoBehaviour
{
    public static ObjectZoom2 instance;
    public Image COBJ;
	// Use this for initialization
	void Start ()
    {
        // Start runs after the first OnEnable, so instance is still unset while the first pulse
        // begins.
        instance = this;
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    private void OnEnable()
    {
        // The coroutine runs on this component, so deactivating the object stops the pulse
        // partway.
        StartCoroutine(ObjectZoom1(COBJ));
    }
    /// <summary>
    /// Each of the seven 0.3 s waits starts the next tween, so one pulse lasts about 2.1 s.
    /// </summary>
    static public IEnumerator ObjectZoom1(Image obj)
    {

        iTween.ScaleTo(obj.gameObject, new Vector3(-0.8f, 0.8f, 1.2f), 0.3f);
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(obj.gameObject, new Vector3(-0.6f, 0.6f, 0.6f), 0.3f);
        yield return new WaitForSeconds(0.3f);
     
        iTween.ScaleTo(obj.gameObject, new Vector3(-0.8f, 0.8f, 1.2f), 0.3f);
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(obj.gameObject, new Vector3(-0.6f, 0.6f, 0.6f), 0.3f);
        yield return new WaitForSeconds(0.3f);

        iTween.ScaleTo(obj.gameObject, new Vector3(-0.8f, 0.8f, 1.2f), 0.3f);
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(obj.gameObject, new Vector3(-0.6f, 0.6f, 0.6f), 0.3f);
        yield return new WaitForSeconds(0.3f);

        iTween.ScaleTo(obj.gameObject, new Vector3(-0.8f, 0.8f, 1.2f), 0.3f);
        yield return new WaitForSeconds(0.3f);
        iTween.ScaleTo(obj.gameObject, new Vector3(-0.6f, 0.6f, 0.6f), 0.3f);
    }

}
