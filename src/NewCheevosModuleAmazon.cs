/*
 * A module class that declares no members of its own.
 */
using UnityEngine;

public class NewCheevosModuleAmazon : AbstractModule{

	
	
	
}
