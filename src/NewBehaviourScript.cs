using UnityEngine;

/// <summary>
/// Escape hides obj and brings in panel 0 through PanelManege.
/// </summary>
public class NewBehaviourScript : MonoBehaviour
{
    public GameObject obj;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            obj.SetActive(false);
            PanelManege.instance.BringIn(0);
        }
    }
}
