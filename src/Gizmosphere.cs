/*
 * An empty component; attaching it adds no behaviour or data.
 */
using UnityEngine;

public class Gizmosphere : MonoBehaviour {

}
