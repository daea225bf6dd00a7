/*
 * Whether to enable the target before playing; DoNothing is 0, so it is the default.
 */
using UnityEngine;

namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay,
	}
}
