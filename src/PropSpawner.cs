using UnityEngine;

public class PropSpawner : MonoBehaviour {

    public GameObject prefab;

    public PropSpawner(){}

    //Calling in AWAKE, since everything word get called to early
    public void Awake ()
    {
        GameObject variant=(GameObject)GameObject.Instantiate(  prefab, this.transform.position, this.transform.rotation ); //create variant
        variant.transform.parent=this.transform;        
        GameObject.Destroy(this); // destroy this spawner component
    }
}
