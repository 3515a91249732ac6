/*
 * Saves persistent data whenever the chain reaches this step.
 */
using UnityEngine;

public class SaveDataDecorator : Decorator 
{	
	protected override void Job (MenuController mc)
	{
		DataStorage.save();
	}
}
