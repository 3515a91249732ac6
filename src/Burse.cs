/*
 * Keeps the player's coin balance on one persistent object and writes it to PlayerPrefs under
 * Constants.BURSE after each change. Spending and adding first reload from storage while the
 * in-memory balance is zero. Loading and adding clamp the balance to Constants.current.burseSize,
 * so a Constants object must exist in the scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Burse : MonoBehaviour
{	
	public enum FishBucks { smallpack = 5, usualpack = 12, bigpack = 20 };
	
	[SerializeField] private int fishBucks;
	
	private static Burse burse;
	
	public static Burse current
	{
		get
		{
			// Looks for a scene instance first and creates one only when none exists, so callers
			// never get null.
			if(burse == null)
			{
				burse = GameObject.FindObjectOfType(typeof(Burse)) as Burse;
			}
			
			if(burse == null)
			{
				burse = new GameObject("Bursue").AddComponent<Burse>();				
			}
			
			return burse;
		}
	}
	
	private void Awake()
	{
		DontDestroyOnLoad(this);
	}
	
	private void OnDestroy()
	{
		burse = null;
	}
	
	public static IList<FishBucks> GetFishBucks()
	{
		List<FishBucks> fishBuckses = new List<FishBucks>();
		
		fishBuckses.Add(FishBucks.smallpack);
		fishBuckses.Add(FishBucks.usualpack);
		fishBuckses.Add(FishBucks.bigpack);
		
		return fishBuckses;
	}
	
	public bool GetSomeMoney(int money)
	{
		if(fishBucks == 0)
		{
			fishBucks = load();
		}
		
		// A refused spend leaves both the balance and storage unchanged.
		if(fishBucks < money)
			return false;
		
		fishBucks-=money;
		save(fishBucks);
		return true;
	}
	
	public int ShowMoney()
	{
		if(fishBucks == 0)
		{
			return load();	
		}
		return fishBucks;
	}
	
	public void AddSomeMoney(int money)
	{
		if(fishBucks == 0)
		{
			fishBucks = load();
		}
		
		// With the default bounds of 0 to 99999, a balance of 99990 plus 20 is stored as 99999.
		fishBucks = Mathf.Clamp(fishBucks + money, Mathf.FloorToInt(Constants.current.burseSize.x), Mathf.FloorToInt(Constants.current.burseSize.y));
		save(fishBucks);
	}

	private void save(int fishBucks)
	{
		PlayerPrefs.SetString(Constants.BURSE, fishBucks.ToString());
	}
	
	private int load()
	{
		if(PlayerPrefs.HasKey(Constants.BURSE))
		{
			// int.Parse throws if the stored text is not an integer.
			fishBucks = Mathf.Clamp(int.Parse(PlayerPrefs.GetString(Constants.BURSE)), Mathf.FloorToInt(Constants.current.burseSize.x), Mathf.FloorToInt(Constants.current.burseSize.y));
		}
		else
		{
			fishBucks = 0;
		}
		
		return fishBucks;
	}
}
