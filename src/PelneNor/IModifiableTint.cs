/*
 * Interface for any object whose tint can be changed through one method that takes a Color.
 */
using UnityEngine;

namespace PelneNor
{
	public interface IModifiableTint
	{
		void ChangeColor(Color _color);
	}
}
