// Stand-in for an animator controller, an engine asset that the host supplies: a bool parameter
// switches between two states, and each state's clip sends one event at its start and one at its end.
namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
		public string parameter;
		public string stateWhenTrue;
		public string stateWhenFalse;
		public string clipStartEvent;
		public string clipEndEvent;
	}
}
