/*
 * Posts the result through the set publisher, but only when the target is a posting screen, and
 * first puts that screen in its waiting state. Handlers on both the posted and failed events
 * report the outcome to the screen. After the first outcome they remove all four subscriptions.
 */
using UnityEngine;

public class PostDecorator : Decorator 
{
	PostingController mcPostingController;
	
	[SerializeField]
	Publisher publisherValue;
	
	public Publisher publisher
	{
		set
		{
			publisherValue = value;
		}
	}
	
	protected override void Job (MenuController mc)
	{
		if(!(mc is PostingController))
			return;
		
		mcPostingController = mc as PostingController;
		
		mcPostingController.Wait();
		RegisterPublisher(publisherValue);
		publisherValue.PostResult(Statistic.current.result);
	}
	
	void RegisterPublisher(Publisher p)
	{
		p.onFailed += OnFailed;
		p.onFailed += UnregisterPublisher;
		p.onPosted += OnPosted;
		p.onPosted += UnregisterPublisher;
	}
	
	void UnregisterPublisher(Publisher p)
	{
		p.onFailed -= OnFailed;
		p.onFailed -= UnregisterPublisher;
		p.onPosted -= OnPosted;
		p.onPosted -= UnregisterPublisher;
	}
	
	void OnPosted (Publisher p)
	{
		mcPostingController.Success();
	}
	
	void OnFailed (Publisher p)
	{
		mcPostingController.Failed();
	}
}
