/*
 * Holds the once-per-session LAUNCH funnel and sets the Firebase analytics user id.
 */
using Firebase.Analytics;

namespace Skeleton
{
	public class Metrics
	{
		public static Funnel m_launchFunnel = new Funnel("LAUNCH", true, false);


		public Metrics ()
		{
		}


		public static void SetUserId (string _userId)
		{
			FirebaseAnalytics.SetUserId (_userId);
		}
	}
}
