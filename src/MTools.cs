using UnityEngine;

namespace MTools
{
	public static class TimeTools
	{
	}
}
