/*
 * Draws a mirrored shadow of the player. After setInitShadow supplies a Character, each frame
 * copies the player's x, negates its y, and copies its sprite flip, placing the shadow at z 600.
 * setChangeState sets exactly one of three animator booleans for idle, jumping or walking.
 * KillPlayer removes the shadow's GameObject.
 */
using MoreMountains.CorgiEngine;
using UnityEngine;

public class ShadowPlayer : MonoBehaviour {

    #region Singleton
    private static ShadowPlayer instance;
    private Animator animator;
    private Character player;
    private bool isShow=false;
    protected SpriteRenderer _spriteRenderer;
    
    public static ShadowPlayer Instance
    {
        get { return instance; }
    }
    #endregion

    // Use this for initialization
    void Awake () {
        
        if (instance != null)
        {
            Destroy(instance.gameObject);
        }

        instance = this;
        
    }

    // Use this for initialization
    void Start () {
        // The animator and sprite renderer are assigned only here, so later calls depend on Start
        // having run.
        animator = this.GetComponent<Animator>();
        _spriteRenderer = this.GetComponent<SpriteRenderer>();
    }
	
	// Update is called once per frame
	void Update () {
		// isShow becomes true only in setInitShadow, which is also where player gets set.
		if(isShow)
        {
            // Negating y mirrors about y = 0. A player at (4, 2) puts the shadow at (4, -2, 600).
            this.gameObject.transform.position = new Vector3(player.gameObject.transform.position.x, -player.gameObject.transform.position.y, 600);
            _spriteRenderer.flipX = player._spriteRenderer.flipX;
        }
	}

    public void setInitShadow(Character _player)
    {
        player = _player;
        isShow = true;
    }

    public void setChangeState(CharacterStates.MovementStates _state)
    {
        // Any other movement state leaves the three flags as they were.
        if(_state==CharacterStates.MovementStates.Idle)
        {
            animator.SetBool("Idle", true);
            animator.SetBool("Jumping", false);
            animator.SetBool("Walking", false);
        }
        else if (_state == CharacterStates.MovementStates.Jumping)
        {
            animator.SetBool("Jumping", true);
            animator.SetBool("Walking", false);
            animator.SetBool("Idle", false);
        }
        else if (_state == CharacterStates.MovementStates.Walking)
        {
            animator.SetBool("Walking", true);
            animator.SetBool("Idle", false);
            animator.SetBool("Jumping", false);
        }
    }


    public void KillPlayer()
    {
        Destroy(this.gameObject);
    }
}
