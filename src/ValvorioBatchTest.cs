/*
 * Empty MonoBehaviour; attaching it adds no behaviour at all.
 */
using UnityEngine;

public class ValvorioBatchTest : MonoBehaviour {

}
