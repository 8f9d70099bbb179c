using UnityEngine;

public class AndroidBackButton : MonoBehaviour {
}
