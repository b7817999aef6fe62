// Stand-in for Unity's MonoBehaviour: the base of the game's scripts. Coroutines and invokes run
// in the host's frame loop.
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Host.StartCoroutine(this, routine);
		}

		public void StartCoroutine(string methodName)
		{
			Host.StartCoroutine(this, (IEnumerator)Host.Call(this, methodName, null));
		}

		public void Invoke(string methodName, float time)
		{
			Host.Invoke(this, methodName, time, 0f);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Host.Invoke(this, methodName, time, repeatRate);
		}
	}
}
