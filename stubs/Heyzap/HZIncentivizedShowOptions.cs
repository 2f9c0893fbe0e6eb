// Stand-in for the Heyzap ad SDK's rewarded-ad show options.
namespace Heyzap
{
	public class HZIncentivizedShowOptions : HZShowOptions
	{
	}
}
