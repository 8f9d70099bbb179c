/*
 * iOS notification options set to powers of two, so they can be combined with bitwise OR.
 */
namespace Batch
{
	public enum IOSNotificationType
	{
		None  = 0,
		Badge = 0x1, 
		Sound = 0x2, 
		Alert = 0x4
	}
}
