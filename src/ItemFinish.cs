using MoreMountains.CorgiEngine;
using UnityEngine;

public class ItemFinish : ButtonActivated {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// Runs the base activation first, then reports the level as won.
    /// </summary>
    public override void TriggerButtonAction()
    {
        base.TriggerButtonAction();
        GameScreen.Instance.setWin();
    }
}
