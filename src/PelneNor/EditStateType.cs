/*
 * Defines three edit-state values: starting new, continuing one's own, or creating a suggestion.
 */
using UnityEngine;

namespace PelneNor
{
	public enum EditStateType
	{
		StartingNew,
		ContinuingOwn,
		CreatingSuggestion
	}
}
