using UnityEngine;

public class AlvoliaDestroyEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Removes the whole GameObject, not just this component.
    /// </summary>
    public void DestroyAnimation()
    {
        Destroy(this.gameObject);
    }
}
