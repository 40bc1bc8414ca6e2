/*
 * Defines four keyboard result values: text changed or not changed, done, or cancelled.
 */
namespace PelneNor
{
	public enum EditTextKeyboardResult
	{
		TextChanged,
		TextNotChanged,
		Done,
		Cancelled
	}
}
