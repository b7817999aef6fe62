// Stand-in for Unity's AudioListener: the ears of the scene, and the master volume.
namespace UnityEngine
{
	public class AudioListener : Behaviour
	{
		public static float volume = 1f;
	}
}
