/*
 * Empty class with only a parameterless constructor, holding no state.
 */
using UnityEngine;

public class QualityHelper
{
	public QualityHelper()
	{
	}
}
