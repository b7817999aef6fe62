// Stand-in for Unity's Camera: main is the camera tagged MainCamera; its aspect is the screen's.
using System.Linq;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		public float aspect
		{
			get { return (float)Screen.width / Screen.height; }
		}

		public static Camera main
		{
			get { return Host.Running<Camera>().FirstOrDefault(camera => camera.enabled && camera.CompareTag("MainCamera")); }
		}
	}
}
