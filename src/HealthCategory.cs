/// <summary>
/// Health categories: ManuallySetMax is zero, followed by five numbered categories.
/// </summary>
public enum HealthCategory
{
	ManuallySetMax,
	Category1,
	Category2,
	Category3,
	Category4,
	Category5
}
