/*
 * Placed as a child of a room. On Start it may queue a power-up, then spawns the next queued
 * instruction, if any, at its own position and parents the result to the room. The power-up
 * prefabs sit in a static ShuffleBag that the first spawner loads lazily and clearObjects resets.
 * Without a Room on the parent it only logs a warning.
 */
using UnityEngine;

/**
 * this thing is supposed to be utterly dumb.
 * */
public class PowerupSpawner : MonoBehaviour
{
    public static bool powerupsEnabled = false;

    private static ShuffleBag<GameObject> powerupObjects;
    private int myRoomNumber;    

    protected virtual void Start()
    {        
        Room attachedRoom = transform.parent.GetComponent<Room>();

        if (attachedRoom == null)
        {
            Debug.LogWarning("I hope you're designing a room, 'cause this must not happen during play.");
            return;
        }
        myRoomNumber = attachedRoom.roomNumber;

        if (powerupObjects == null)
        {
            LoadObjects();
        }

		// Power-ups are queued only after powerupsEnabled has been turned on elsewhere.
		if ( isPowerupRoom() && powerupsEnabled )
        {           
            SpawnQueue.push(new PowerupSpawnInstruction(powerupObjects.getNext()));
        }

        // The queue is FIFO and takes one instruction per spawner, so what spawns here may be an
        // earlier instruction rather than the power-up just pushed.
        if (SpawnQueue.hasNext())
        {
            GameObject spawned = SpawnQueue.getNext().getObject(transform.position, Quaternion.identity);
            if (spawned != null) spawned.transform.parent = transform.parent;
        }
    }

    public static void LoadObjects()
    {
        powerupObjects = null;

        powerupObjects = new ShuffleBag<GameObject>(3);
        powerupObjects.Add((GameObject)Resources.Load("Collectables/Disco"), 1);
        powerupObjects.Add((GameObject)Resources.Load("Collectables/TimeStop"), 1);
        powerupObjects.Add((GameObject)Resources.Load("Collectables/PowerupSpeed"), 1);
    }

    private bool isPowerupRoom()
    {
        // Every third room except room 0 qualifies, so rooms 3, 6 and 9 do.
        if (myRoomNumber % 3 == 0 && myRoomNumber != 0)
        {
            return true;
        }
    
        return false;
    }

    public static void clearObjects()
    {
        powerupObjects = null;
    }
}
