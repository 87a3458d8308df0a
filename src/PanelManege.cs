/*
 * Singleton that switches between screens kept as its own child objects and owns the game's audio
 * sources. Start publishes the instance, hides every child and shows initialScene, so instance is
 * null for other scripts until this Start has run. BringIn shows one child by index and hides the
 * previous one; the named view methods pass fixed indices and toggle SpaPanel. The issound
 * preference starts or stops all four sources. Each PlayOneshot method reuses a single source, so
 * a new clip cuts off the clip still playing there.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelManege : MonoBehaviour
{
	public int CurrentScene=-1, initialScene;

	public static PanelManege instance;
	public GameObject LevelParent;
    public AudioSource bg, other, other1, other2;
    public AudioClip bgMusic, spark;
    public GameObject GameOverScene,scene2,SpaPanel;
	
    private void Start()
    {
        instance = this;
        for (int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).gameObject.SetActive(false);
        }

		
			other2.loop = true;
			BringIn(initialScene);
			bg.clip = bgMusic;
			bg.loop = true;
		
			
			// A stored issound of 0, which is also GetInt's default when the key is missing, means
			// sound on.
			if(PlayerPrefs.GetInt("issound")==0)
				instance.playSound();
			else
				instance.stopSound();

		
    }

	public void RateUs()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.princesswedding");
	}
	
    public void SparkProcess()
    {
        PlayOneshot(spark);
    }
	public void BringIn(int SceneNo)
	{
		// A CurrentScene of -1 means nothing is shown yet; asking for the scene already shown does
		// nothing.
		if(CurrentScene==SceneNo)
			return;
        if (CurrentScene > -1)
        {
			
            transform.GetChild(CurrentScene).gameObject.SetActive(false);
        }
		CurrentScene=SceneNo;

        transform.GetChild(SceneNo).gameObject.SetActive(true);
	}

public void LevelDirect()
{
	BringIn(1); 
	LevelParent.SetActive(true);
}
	public void stopSound()
	{
		bg.Stop();
		other.Stop();
		other1.Stop();
		other2.Stop();
	}

	public void playSound()
	{
		bg.Play();
		other.Play();
		other1.Play();
		other2.Play();
	}

	public void PlayOneshot(AudioClip ac)
	{
		other.clip = ac;
		other.Play();

	}

    public void PlayOneshot1(AudioClip ac)
    {
        other1.clip = ac;
        // Integer Random.Range excludes the upper bound, so it draws 0–4 and the clip plays on one
        // call in five; the clip is still assigned on the calls where it does not play.
        if (Random.Range(0, 5) == 3)
        {
            other1.Play();
        }
    }

    public void PlayOneshot2(AudioClip ac)
    {
        other2.clip = ac;
        other2.Play();

    }
    public void PlayOneshot2_Stop()
    {
        other2.Stop();
    }

	public void moreApps()
	{
	Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stickerapp&hl=en");
	}

	public void SpaScreen()
	{
    BringIn(3);
	SpaPanel.SetActive(true);
	}

	public void DressupView()
	{
	 BringIn(4);
	 SpaPanel.SetActive(false);
	}

public void MackUpScreen()
	{
	 BringIn(2);
	 SpaPanel.SetActive(false);
	}

public void MainView()
	{
	 BringIn(0);
	 SpaPanel.SetActive(false);
	}

	public void LevelView()
	{
	BringIn(1);
	 SpaPanel.SetActive(false);
	}
}
