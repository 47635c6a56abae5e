using UnityEngine;

public class PopupEffect : MonoBehaviour 
{
    public iTween.EaseType scaleEaseType = iTween.EaseType.easeInElastic;
    public float timeScale = 1f;
	// Use this for initialization
	void OnEnable()
	{
            // Resets to zero scale on every enable, so the grow animation replays each time the
            // popup is shown.
            gameObject.transform.localScale = new Vector3(0, 0, 1);
            iTween.ScaleTo(gameObject, iTween.Hash("x", 1f, "y", 1f, "time", timeScale, "easetype", scaleEaseType, "islocal", true));
        
        
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
