// Stand-in for the Unity engine's sound, animation, camera and art components, written from the
// scripts' calls. Nothing is heard or drawn: sounds print a line, art is a blank placeholder.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }

    public class Texture : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        public void Play() { Host.Print("sound: " + name); }
        public void Stop() { }
        public void Pause() { }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            Host.Print("sound: " + clip.name);
        }
    }

    public enum WrapMode { Default, Once, Loop }

    public class Animation : Behaviour
    {
        public WrapMode wrapMode;
        public string clip;

        public void CrossFade(string animation) { clip = animation; }
        public void Stop() { clip = null; }
    }

    public class Camera : Behaviour
    {
    }

    public class Renderer : Behaviour
    {
    }
}
