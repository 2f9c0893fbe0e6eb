// Stand-in for the Heyzap ad SDK's show options: the ad tag.
namespace Heyzap
{
	public class HZShowOptions
	{
		public string Tag = AdStore.DefaultTag;
	}
}
