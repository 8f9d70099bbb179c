using UnityEngine;


/// <summary>
/// Lets callers replace the text of the button's serialized label.
/// </summary>
public class ValvorioButton : MonoBehaviour
{
	[SerializeField] private UIButton button;
	[SerializeField] private UILabel label;

	public void setLabel (string _labelText)
	{
		label.text = _labelText;
	}
}
