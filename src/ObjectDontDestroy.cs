using UnityEngine;

public class ObjectDontDestroy : MonoBehaviour {

    #region Singleton
    private static ObjectDontDestroy instance;
    public static ObjectDontDestroy Instance
    {
        get { return instance; }
    }
    #endregion

    // Use this for initialization
    void Awake () {
        // Only the first instance is kept across scene loads. Later copies are not destroyed but
        // stay with their scene.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }

    }

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
