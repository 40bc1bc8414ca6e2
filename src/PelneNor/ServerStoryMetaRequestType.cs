/*
 * Defines five request kinds: best or recent completed, started by me, participated by me, main
 * menu.
 */
namespace PelneNor
{
	public enum ServerStoryMetaRequestType
	{
		BestCompleted,
		RecentCompleted,
		StartedByMe,
		ParticipatedByMe,
		MainMenu
	}
}
