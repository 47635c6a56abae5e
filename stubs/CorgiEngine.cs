// Stand-in for the Corgi Engine (MoreMountains.CorgiEngine), the platformer engine, which no registry
// serves: only the members that the game's scripts call. Whoever plays the game moves the character
// and makes the engine's calls.
using UnityEngine;

namespace MoreMountains.CorgiEngine
{
    public class Character : MonoBehaviour
    {
        public SpriteRenderer _spriteRenderer;
    }

    public class CharacterStates
    {
        public enum MovementStates
        {
            Idle,
            Walking,
            Jumping
        }
    }

    public class ButtonActivated : MonoBehaviour
    {
        public virtual void TriggerButtonAction()
        {
        }
    }

    public class SoundManager
    {
        private static SoundManager instance;
        public bool MusicOn = true;
        public bool SfxOn = true;

        public static SoundManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SoundManager();
                }
                return instance;
            }
        }

        public void PlayBackgroundMusic()
        {
            Debug.Log("Background music playing");
        }

        public void StopBackgroundMusic()
        {
            Debug.Log("Background music stopped");
        }
    }
}
