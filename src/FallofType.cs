/// <summary>
/// Falloff kinds with explicit values from 0 to 100, declared out of numeric order.
/// </summary>
public enum FallofType 
{
	Linear0 = 0,
	Constant = 100,
	Linear10 = 10,
	Linear50 = 50,
	Linear75 = 75,
	Linear90 = 90,
	Linear20 = 20,
	Linear30 = 30,

}
