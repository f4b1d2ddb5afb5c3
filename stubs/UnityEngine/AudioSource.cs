// Stand-in for Unity's AudioSource: it keeps the clip to play, and plays no sound.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;

        /// <summary>
        /// Nothing sounds here.
        /// </summary>
        public void Play()
        {
        }
    }
}
