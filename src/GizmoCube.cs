using UnityEngine;

public class GizmoCube : MonoBehaviour {

	public Color color;

	//Class for creating gizmo cubes that mark the drag area
	void OnDrawGizmosSelected() {
       	Gizmos.color = color;
      	Gizmos.DrawCube(transform.position, transform.localScale);
   	}
}
