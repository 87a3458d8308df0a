/*
 * Dresses a character through a set of Image slots. Button handlers put a chosen sprite on a slot,
 * save the sprite's name in PlayerPrefs under that slot's key, and start a particle effect. Each
 * time the object is enabled, GetDetail reads those keys back and picks entries from the matching
 * sprite arrays. PanelActtive shows one panel at a time and ignores further calls until a
 * one-second coroutine unlocks it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class scene1 : MonoBehaviour {
	public GameObject[] Panels;
	/// <summary>
	/// True while panel switching is locked; set by PanelActtive and cleared one second later by
	/// PanelFalse.
	/// </summary>
	public bool isPanel;

	public Image Hijab;
	public Image bag;
	public Image shoes;
	public Image nec;
	public Image dress;
	public Image eyebrow;
	public Image eyelash;
	public Image eyeball;
	public Image eyeshadow;
	public Image eyeliner;
	public Image lips;
	public Image blush;
	public Sprite[] HijabSprite;
	public Sprite[] eyebrowSprite;
	public Sprite[] eyelashSprite;
	public Sprite[] eyeballSprite;
	public Sprite[] eyeshadowSprite;
	public Sprite[] eyelinerSprite;
	public Sprite[] lipsSprite;
	public Sprite[] blushSprite;
	public Sprite[] bagSprite;
	public Sprite[] shoesSprite;
	public Sprite[] necSprite;
	public Sprite[] dressSprite;
	public ParticleSystem spark;
	/// <summary>
	/// Saved choices parsed from PlayerPrefs and shifted to zero-based array indices by GetDetail.
	/// </summary>
	private int HijabNo,eyeballNo,
	eyelinerNo,eyeshadowNo,blushNo,
	LipsNo,eyelashNo,eyebrowNo,DressNo,bagNo,necNo,shoesNo;
	// Use this for initialization
	void Start () {
		isPanel = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}

	/// <summary>
	/// Unity calls OnEnable before Start and again on every re-enable, so saved choices are
	/// reapplied on each activation.
	/// </summary>
	void OnEnable()
	{
		GetDetail ();
	}
	


	/// <summary>
	/// Shows the panel at index no and hides every other one; a no outside the array hides them
	/// all.
	/// </summary>
	public void PanelActtive(int no){

		if (!isPanel) {
			isPanel=true;


			for (int a=0; a<Panels.Length; a++) {
				if(a==no){
					Panels[a].SetActive(true);
				}
				else
				{
					Panels[a].SetActive(false);
				}
			}

			// Until this coroutine ends, repeated calls fall through the isPanel check, so a
			// second click within one second switches nothing.
			StartCoroutine ("PanelFalse");


		}
	}

	IEnumerator PanelFalse(){
		yield return new WaitForSeconds (1f);
		isPanel = false;
	}

	public void SetSpriteToHijab(Sprite s){

		Hijab.sprite = s;
	
		// Only the hijab setter reactivates its slot's GameObject; the other setters just swap the
		// sprite.
		Hijab.gameObject.SetActive (true);

		// Saving the sprite's name matters because GetDetail turns it back into an index: a sprite
		// named "3" reloads as HijabSprite[2].
		PlayerPrefs.SetString ("Hijab", s.name);

		Sparc ();
		
	}
public void SetSpriteTodress(Sprite s){
		
		dress.sprite = s;

		PlayerPrefs.SetString ("dress", s.name);

		Sparc ();
		
	}

public void SetSpriteTobag(Sprite s){
		
		bag.sprite = s;
		
		PlayerPrefs.SetString ("bag", s.name);
	
		Sparc ();
		
	}


public void SetSpriteTonec(Sprite s){
		
		nec.sprite = s;

		PlayerPrefs.SetString ("nec", s.name);

		Sparc ();
		
	}

public void SetSpritshoes(Sprite s){
		
		shoes.sprite = s;
		
		PlayerPrefs.SetString ("shoes", s.name);

		Sparc ();
		
	}
	
	
	/// <summary>
	/// Reloads saved choices by parsing each stored sprite name as a number and using number minus
	/// one as the array index, so sprite "3" maps to index 2. A missing key or non-numeric name
	/// parses to 0, giving index -1, and that slot keeps its sprite.
	/// </summary>
	public void GetDetail(){
		int.TryParse(PlayerPrefs.GetString ("Hijab").ToString (),out HijabNo);

		int.TryParse(PlayerPrefs.GetString ("eyeball").ToString (),out eyeballNo);
		
		int.TryParse(PlayerPrefs.GetString ("eyeliner").ToString (),out eyelinerNo);
		
		int.TryParse(PlayerPrefs.GetString ("eyeshadow").ToString (),out eyeshadowNo);
		
		int.TryParse(PlayerPrefs.GetString ("blush").ToString (),out blushNo);
		
		int.TryParse(PlayerPrefs.GetString ("Lips").ToString (),out LipsNo);
		
		int.TryParse(PlayerPrefs.GetString ("eyelash").ToString (),out eyelashNo);

		int.TryParse(PlayerPrefs.GetString ("eyebrow").ToString (),out eyebrowNo);
		
		int.TryParse(PlayerPrefs.GetString ("dress").ToString (),out DressNo);
		int.TryParse(PlayerPrefs.GetString ("bag").ToString (),out bagNo);

		int.TryParse(PlayerPrefs.GetString ("nec").ToString (),out necNo);

		int.TryParse(PlayerPrefs.GetString ("shoes").ToString (),out shoesNo);

		HijabNo--;
		
		eyeballNo--;
		
		eyelinerNo--;
		
		eyeshadowNo--;
		
		blushNo--;
		
		LipsNo--;
		
		eyelashNo--;
		
		eyebrowNo--;
		
		DressNo--;
		bagNo--;
		necNo--;
		
		shoesNo--;

		// Only a non-negative index replaces the sprite that is already assigned in the scene.
		if (HijabNo >= 0) Hijab.sprite = HijabSprite [HijabNo];


		if (eyebrowNo >= 0) eyebrow.sprite = eyebrowSprite [eyebrowNo];

		if (eyelashNo >= 0) eyelash.sprite = eyelashSprite [eyelashNo];

		if (eyeballNo >= 0) eyeball.sprite = eyeballSprite [eyeballNo];
		
		if (eyeshadowNo >= 0) eyeshadow.sprite= eyeshadowSprite [eyeshadowNo];
		
		if (eyelinerNo >= 0) eyeliner.sprite = eyelinerSprite [eyelinerNo];

		if (LipsNo >= 0) lips.sprite= lipsSprite [LipsNo];

		if (blushNo >= 0) blush.sprite= blushSprite [blushNo];

		if (DressNo >= 0) dress.sprite= dressSprite [DressNo];

		if (bagNo >= 0) bag.sprite = bagSprite [bagNo];

		if (shoesNo >= 0) shoes.sprite = shoesSprite [shoesNo];

		if (necNo >= 0) nec.sprite = necSprite [necNo];

		// Prints necNo after the decrement, so it shows -1 when nothing usable was saved.
		Debug.Log ("Necl"+necNo.ToString ());


	}
	
	public void Sparc(){

		// Only spark's state is checked; while it plays, no new effect starts, even if one of the
		// three named effects is already running.
		if (spark.isPlaying) {

			
		}
		else
		{

			// The int overload of Random.Range excludes its maximum, so randomOption is 0, 1 or 2,
			// one per named effect below.
			int randomOption= Random.Range(0,3);

			if(randomOption==0){
				
				// GameObject.Find looks up an active object by name on each call rather than
				// keeping a reference.
				GameObject.Find("Final").GetComponent<ParticleSystem>().Play();
			}
			else if(randomOption==1)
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
