// Stand-in for Unity's Caching: there is no download cache here to clean.
namespace UnityEngine
{
	public static class Caching
	{
		public static bool CleanCache()
		{
			return true;
		}
	}
}
