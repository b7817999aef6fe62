// Stand-in for Heyzap's banner options: where the banner shows.
namespace Heyzap
{
	public class HZBannerShowOptions
	{
		public const string POSITION_TOP = "top";
		public const string POSITION_BOTTOM = "bottom";

		public string Position = POSITION_BOTTOM;
	}
}
