/*
 * The base of the T3D buttons: a Button3D whose release reaches them through onButtonRelease.
 */
public class T3DButton : Button3D
{
	protected virtual void onButtonRelease()
	{
	}

	protected override void onButtonReleased( Button3D _button )
	{
		onButtonRelease();
	}
}
