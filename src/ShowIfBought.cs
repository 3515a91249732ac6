/*
 * Activates the root object only when the given scene's location has been bought.
 */
using UnityEngine;

public class ShowIfBought  : Decorator 
{
	public Level.Type scene;
	public GameObject root;
	
	protected override void Job (MenuController mc)
	{
		root.SetActiveRecursively(Level.current.GetBoughtLocations()[scene]);
	}
}
