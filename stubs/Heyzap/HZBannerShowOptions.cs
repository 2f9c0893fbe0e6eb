// Stand-in for the Heyzap ad SDK's banner show options: position ("top" or "bottom") and tag.
namespace Heyzap
{
	public class HZBannerShowOptions : HZShowOptions
	{
		public string Position = "bottom";
	}
}
