/*
 * Android notification options set to powers of two, so they can be combined with bitwise OR.
 */
namespace Batch
{
	public enum AndroidNotificationType {
		None    = 0,
		Sound   = 0x1,
		Vibrate = 0x2,
		Lights  = 0x4,
		Alert   = 0x8
	}
}
