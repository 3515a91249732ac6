/*
 * Fires its spear on shot and puts it back at rest on reload.
 */
using UnityEngine;

public class Speargun : AObject
{
	public Spear spear;

	public void shot()
	{
		spear.Fly();
	}

	public void reload()
	{
		spear.Return();
	}
}
