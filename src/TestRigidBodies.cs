using UnityEngine;

/// <summary>
/// Test all rigidbodies on disable.
/// </summary>
public class TestRigidBodies : MonoBehaviour {

	private Rigidbody m_rigidbody;

	// Use this for initialization
	void Start () {
		m_rigidbody = GetComponent<Rigidbody>();
	}

	void OnBecameInvisible(){
		if(m_rigidbody != null){
			m_rigidbody.Sleep();
		}
	}
}
