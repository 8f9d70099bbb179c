/*
 * The namespace of small tools that DailyRewardModule imports; the code uses none of its tools.
 */
using UnityEngine;

namespace MTools
{
	public static class TimeTools
	{
	}
}
