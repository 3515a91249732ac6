/*
 * Runs this link's job, then passes the same controller to the next decorator in the chain.
 */
using UnityEngine;

public abstract class Decorator : MonoBehaviour 
{
	protected abstract void Job(MenuController mc);
	public Decorator decorator;
	
	public void Run(MenuController mc)
	{
		Job(mc);
		if(decorator != null)
			decorator.Run(mc);
	}
}
