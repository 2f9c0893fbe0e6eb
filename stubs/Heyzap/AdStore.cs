// Part of the Heyzap ad SDK stand-in: the ads of one kind fetched per tag. Fetch makes one available
// and reports "available"; showing an available one reports "show" then "hide" and uses it up.
using System;
using System.Collections.Generic;

namespace Heyzap
{
	internal class AdStore
	{
		internal const string DefaultTag = "default";

		internal Action<string, string> listener;
		private readonly HashSet<string> available = new HashSet<string>();
		private readonly bool rewarded;

		internal AdStore(bool rewarded) { this.rewarded = rewarded; }

		internal void Fetch(string tag)
		{
			available.Add(tag);
			Report("available", tag);
		}

		internal bool IsAvailable(string tag) { return available.Contains(tag); }

		internal void Show(string tag)
		{
			if (!available.Remove(tag))
				return;
			Report("show", tag);
			if (rewarded)
				Report("incentivized_result_complete", tag);
			Report("hide", tag);
		}

		private void Report(string state, string tag)
		{
			if (listener != null)
				listener(state, tag);
		}
	}
}
