/*
 * Defines four save kinds: a new story, an addition that continues or finishes, or a suggestion.
 */
namespace PelneNor
{
	public enum SaveStoryType
	{
		NewStory,
		AddAndContinue,
		AddAndFinish,
		AddSuggestion
	}
}
