using UnityEngine;

//add this script when you want to randomize the rotation on one of the axises.
public class RandomRotation : MonoBehaviour {

    public GameObject m_spriteObject;  //will be set to your own GameObject if left blank

    //flagged as true is they should be rotated randomly
    public bool rotateX;
    public bool rotateY; 
    public bool rotateZ; 

    private void Start()
    {
        //if you didn't set the object you can just use this GameObject
        if(m_spriteObject == null)
            m_spriteObject = gameObject;
        
        //set these to the object's current rotations so they don't get set unless we want them
        //to be set.
        var x = m_spriteObject.transform.localEulerAngles.x;
        var y = m_spriteObject.transform.localEulerAngles.y;
        var z = m_spriteObject.transform.localEulerAngles.z;
        
        //if one of our axises is flagged to be rotated randomly, randomize it
        if(rotateX)
            x = Random.Range(0f, 360f);
        
        if(rotateY)
            y = Random.Range(0f, 360f);
        
        if(rotateZ)
            z = Random.Range(0f, 360f);
        
        //set the new euler angles
        m_spriteObject.transform.localEulerAngles = new Vector3(x,y,z);
    }
}
