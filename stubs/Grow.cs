// Stand-in for Grow (Grow.Highway, Grow.Insights, Grow.Sync, Grow.Gifting), analytics and sync
// servers: not rebuilt. Each Initialize only says it started.
using UnityEngine;

namespace Grow.Highway
{
	public static class GrowHighway
	{
		public static void Initialize()
		{
			Debug.Log("[Grow] Highway started");
		}
	}
}

namespace Grow.Insights
{
	public static class GrowInsights
	{
		public static void Initialize()
		{
			Debug.Log("[Grow] Insights started");
		}
	}
}

namespace Grow.Sync
{
	public static class GrowSync
	{
		public static void Initialize(bool suppressErrorLogs, bool enableConsoleLogs)
		{
			Debug.Log("[Grow] Sync started");
		}
	}
}

namespace Grow.Gifting
{
	public static class GrowGifting
	{
		public static void Initialize()
		{
			Debug.Log("[Grow] Gifting started");
		}
	}
}
