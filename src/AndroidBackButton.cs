using UnityEngine;

public class AndroidBackButton : MonoBehaviour {
	public static System.Action onPressCallback;
}
