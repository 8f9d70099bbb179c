/*
 * Holds one player's state and builds their character and on-screen controller. createCharacter
 * spawns the PlayerCharacter resource facing left at the latest room's PlayerSpawnPoint, or at its
 * PowerupSpawner when there is none. createController then builds a ControllerGroup placed by
 * player index and player count and hands it to the character, so it expects createCharacter to
 * have run first. The destroy methods remove each piece and clear its field.
 */
using UnityEngine;

public class Player
{
	public bool plays;
	public int playerIndex = -1;
	public ControllerGroup controllerGroup;
	public GameObject keyboardController;
	public GameObject character;
	
	public EntityTransform controllerTransform = PlayingStateUILayout.ControllerGroupTransformsIpad[0];
	
	public void createCharacter()
	{
		plays = true;
		Transform playerSpawnTransform = null;
		
		Room room = Room.getLatestRoom();
		
		PlayerSpawnPoint spawnPoint = room.gameObject.GetComponentInChildren<PlayerSpawnPoint>();
		if (spawnPoint != null)		playerSpawnTransform = spawnPoint.transform;
		
		//set spawn position based on room
		if (playerSpawnTransform == null)
		{
			//spawnpoint not set, place on top of powerupspawns
			PowerupSpawner spawner = room.gameObject.GetComponentInChildren<PowerupSpawner>();
			playerSpawnTransform = spawner.transform;
		}
		
		GameObject characterPrefab = Resources.Load( "Characters/PlayerCharacter") as GameObject;
		
		character = (GameObject) Object.Instantiate( characterPrefab, 
		                                            playerSpawnTransform.position, 
		                                            Quaternion.LookRotation( Vector3.left));
		
		character.name = "Character" + playerIndex;
	}

	public void destroyCharacter()
	{
		if( character == null)
			return;
		
		Object.Destroy( character);
		character = null;
	}
	
	public void createController()
	{
		// An existing controller is kept, so repeated calls do nothing.
		if (controllerGroup != null)	return;
		
		EntityTransform controllerTransform;
		// Screens with a scale factor below 1 use the iPhone layout table. The slot is playerIndex
		// + playerCount - 1, so with two players, indices 0 and 1 take slots 1 and 2.
		if (Lantalin.screenScaleFactor < 1)		controllerTransform = PlayingStateUILayout.ControllerGroupTransformsIphone[playerIndex + GameModule.instance.playerCount - 1]; 
		else		controllerTransform = PlayingStateUILayout.ControllerGroupTransformsIpad[playerIndex + GameModule.instance.playerCount - 1];
		
		controllerGroup = new ControllerGroup(controllerTransform, true);
		
		if (controllerGroup == null || character == null)	return;
		
		controllerGroup.character = character.GetComponent<PlayerCharacter>();
		character.SendMessage("setController", controllerGroup, SendMessageOptions.DontRequireReceiver); 
		
		createKeyboardController();
	}
	
	public void createKeyboardController()
	{
	}
	
	public void destroyController()
	{
		if( controllerGroup == null)
			return;
		
		controllerGroup.destroyController();
		controllerGroup = null;
		
		if( keyboardController != null)
			Object.Destroy( keyboardController);
	}
}
