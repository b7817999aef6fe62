// Stand-in for Unity's AnimatorStateInfo.
namespace UnityEngine
{
	public struct AnimatorStateInfo
	{
		private readonly string name;

		public AnimatorStateInfo(string name)
		{
			this.name = name;
		}

		public bool IsName(string name)
		{
			return this.name == name;
		}
	}
}
