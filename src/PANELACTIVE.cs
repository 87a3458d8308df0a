/*
 * Shows one panel of a set at a time and applies chosen sprites to ten face and accessory images.
 * Each setter writes the sprite's name to PlayerPrefs under its own key and plays a random effect
 * through Sparc. GetDetail runs on every enable, reads those keys back, turns them into indexes
 * and reapplies the sprites. The keys in the setters and in GetDetail must match, including
 * "Lips", "nec" and "earMackup".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PANELACTIVE : MonoBehaviour
{
    public GameObject[] Panels;
    /// <summary>
    /// Locks PanelActtive for one second after each switch; PanelFalse clears it.
    /// </summary>
    public bool isPanel;

    public Image Hijab;
    public Image eyebrow;
    public Image eyelash;
    public Image eyeball;
    public Image eyeshadow;
    public Image eyeliner;
    public Image lips;
    public Image blush;
    public Image nec;
    public Image ear;

    public Sprite[] HijabSprite;
    public Sprite[] eyebrowSprite;
    public Sprite[] eyelashSprite;
    public Sprite[] eyeballSprite;
    public Sprite[] eyeshadowSprite;
    public Sprite[] eyelinerSprite;
    public Sprite[] lipsSprite;
    public Sprite[] blushSprite;
    public Sprite[] necklessv;
    public Sprite[] earings;

    public ParticleSystem spark;

    /// <summary>
    /// One-based numbers read from PlayerPrefs, turned into zero-based indexes in GetDetail.
    /// </summary>
    private int HijabNo;
    private int eyeballNo;
    private int eyelinerNo;
    private int eyeshadowNo;
    private int blushNo;
    private int LipsNo;
    private int eyelashNo;
    private int eyebrowNo;
    private int necNo;
    private int earNo;

    // Use this for initialization
    void Start()
    {
        isPanel = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        GetDetail();
    }
    /// <summary>
    /// Activates Panels[no] and deactivates the rest, so an out-of-range no leaves every panel
    /// hidden. Calls made within one second of the last switch are ignored.
    /// </summary>
    public void PanelActtive(int no)
    {
        if (isPanel == false)
        {
            isPanel = true;
            for (int i = 0; i < Panels.Length; i++)
            {
                if (i != no)
                {
                    Panels[i].SetActive(false);
                }
                else
                {
                    Panels[i].SetActive(true);
                }

            }
            // Started by name; it clears isPanel after one second.
            StartCoroutine("PanelFalse");
        }
    }

    IEnumerator PanelFalse()
    {
        yield return new WaitForSeconds(1f);
        isPanel = false;
    }

    /// <summary>
    /// Unlike the other setters, this one also activates the Hijab object.
    /// </summary>
    public void SetSpriteToHijab(Sprite s)
    {
        Hijab.sprite = s;
        Hijab.gameObject.SetActive(true);
        // GetDetail later parses the sprite's name as a number, so the name decides whether the
        // choice can be restored.
        PlayerPrefs.SetString("Hijab", s.name);
        Sparc();
    }

    public void SetSpriteToeyeball(Sprite s)
    {
        eyeball.sprite = s;
        PlayerPrefs.SetString("eyeball", s.name);
        Sparc();

    }

    public void SetSpriteToeyeliner(Sprite s)
    {
        eyeliner.sprite = s;
        PlayerPrefs.SetString("eyeliner", s.name);
        Sparc();
    }

    public void SetSpriteToeyeshadow(Sprite s)
    {
        eyeshadow.sprite = s;
        PlayerPrefs.SetString("eyeshadow", s.name);
        Sparc();
    }

    public void SetSpriteToblush(Sprite s)
    {
        blush.sprite = s;
        PlayerPrefs.SetString("blush", s.name);
        Sparc();
    }

    public void SetSpriteToLips(Sprite s)
    {
        lips.sprite = s;
        PlayerPrefs.SetString("Lips", s.name);
        Sparc();
    }

    public void SetSpriteToeyelash(Sprite s)
    {
        eyelash.sprite = s;
        PlayerPrefs.SetString("eyelash", s.name);
        Sparc();
    }

    public void SetSpriteToeyebrow(Sprite s)
    {
        eyebrow.sprite = s;
        PlayerPrefs.SetString("eyebrow", s.name);
        Sparc();
    }

    public void SetSpriteToeyeNeckless(Sprite s)
    {
        nec.sprite = s;
        PlayerPrefs.SetString("nec", s.name);
        Sparc();
    }
    public void SetSpriteToereings(Sprite s)
    {
        ear.sprite = s;
        PlayerPrefs.SetString("earMackup", s.name);
        Sparc();
    }
    /// <summary>
    /// Each saved name is parsed as an integer and reduced by one to give an array index. For
    /// example, a saved "3" selects index 2. A slot never saved, or a name that is not a number,
    /// gives -1 and keeps its sprite.
    /// </summary>
    public void GetDetail()
    {
        // TryParse sets the field to 0 whenever parsing fails, including for a key never saved, so
        // the decrement below turns that into -1.
        int.TryParse(PlayerPrefs.GetString("Hijab").ToString(), out HijabNo);
        int.TryParse(PlayerPrefs.GetString("eyeball").ToString(), out eyeballNo);
        int.TryParse(PlayerPrefs.GetString("eyeliner").ToString(), out eyelinerNo);
        int.TryParse(PlayerPrefs.GetString("eyeshadow").ToString(), out eyeshadowNo);
        int.TryParse(PlayerPrefs.GetString("blush").ToString(), out blushNo);
        int.TryParse(PlayerPrefs.GetString("Lips").ToString(), out LipsNo);
        int.TryParse(PlayerPrefs.GetString("eyelash").ToString(), out eyelashNo);
        int.TryParse(PlayerPrefs.GetString("eyebrow").ToString(), out eyebrowNo);
        int.TryParse(PlayerPrefs.GetString("nec").ToString(), out necNo);
        int.TryParse(PlayerPrefs.GetString("earMackup").ToString(), out earNo);

        HijabNo--;
        eyeballNo--;
        eyelinerNo--;
        eyeshadowNo--;
        blushNo--;
        LipsNo--;
        eyelashNo--;
        eyebrowNo--;
        necNo--;
        earNo--;

        // Each index picks from the array for its slot. For example, a saved "1" under "nec" sets
        // nec to necklessv[0].
        if (HijabNo >= 0) Hijab.sprite = HijabSprite[HijabNo];
        if (eyebrowNo >= 0) eyebrow.sprite = eyebrowSprite[eyebrowNo];
        if (eyelashNo >= 0) eyelash.sprite = eyelashSprite[eyelashNo];
        if (eyeballNo >= 0) eyeball.sprite = eyeballSprite[eyeballNo];
        if (eyeshadowNo >= 0) eyeshadow.sprite = eyeshadowSprite[eyeshadowNo];
        if (eyelinerNo >= 0) eyeliner.sprite = eyelinerSprite[eyelinerNo];
        if (LipsNo >= 0) lips.sprite = lipsSprite[LipsNo];
        if (blushNo >= 0) blush.sprite = blushSprite[blushNo];
        if (necNo >= 0) nec.sprite = necklessv[necNo];
        if (earNo >= 0) ear.sprite = earings[earNo];
        Debug.Log(necNo + "Hey aaii");

    }

    /// <summary>
    /// Does nothing while spark is playing. Otherwise Random.Range(0, 3) excludes its upper bound
    /// and gives 0, 1 or 2, choosing "Final", "SpaEffect" or "StarBgParticle". Each is found by
    /// name, so it must be active.
    /// </summary>
    public void Sparc()
    {
        if (spark.isPlaying)
        {

        }
        else
        {
            int randomOption = Random.Range(0, 3);
            if (randomOption == 0)
            {
                GameObject.Find("Final").GetComponent<ParticleSystem>().Play();
            }
            else
            {
                if (randomOption == 1)
                {
                    GameObject.Find("SpaEffect").GetComponent<ParticleSystem>().Play();
                }
                else
                {
                    GameObject.Find("StarBgParticle").GetComponent<ParticleSystem>().Play();
                }
            }

        }
        
    }
}
