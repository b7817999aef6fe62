// Stand-in for Unity's Animator: it keeps its bool parameters; its states and the events of their
// clips come from the controller that the host supplies. When the controller's parameter calls
// for the other state, the state changes and its clip plays at once: the clip's start event, then
// its end event, are sent to the object.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;

		private readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();
		private string state;

		public bool GetBool(string name)
		{
			bool value;
			return parameters.TryGetValue(name, out value) && value;
		}

		public void SetBool(string name, bool value)
		{
			parameters[name] = value;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(state);
		}

		// no transitions are played: there is never a next state
		public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo(null);
		}

		internal void Tick()
		{
			RuntimeAnimatorController controller = runtimeAnimatorController;
			if (controller == null)
			{
				return;
			}
			string wanted = GetBool(controller.parameter) ? controller.stateWhenTrue : controller.stateWhenFalse;
			if (state == null)
			{
				state = controller.stateWhenFalse;
			}
			if (wanted != state)
			{
				state = wanted;
				gameObject.SendMessage(controller.clipStartEvent);
				gameObject.SendMessage(controller.clipEndEvent);
			}
		}
	}
}
