/*
 * Totals the count and weight of the fish caught and turns the weight into scores. It works
 * through one shared instance that current finds in the scene or makes.
 */
using UnityEngine;

// One per dive: it lives in the dive's scene and goes with it.
public class Statistic : MonoBehaviour
{
	private static Statistic statistic;
	
	private int count;
	private float weightValue;
	
	public static Statistic current
	{
		get
		{
			if(statistic == null)
			{
				statistic = GameObject.FindObjectOfType(typeof(Statistic)) as Statistic;
			}
			
			if(statistic == null)
			{
				statistic = new GameObject("Statistic").AddComponent<Statistic>();
			}
			
			return statistic;
		}
	}
	
	public float weight
	{
		get { return weightValue; }
	}
	
	public Result result
	{
		// A snapshot: catches added later do not change a Result already taken.
		get { return new Result(count, weightValue, Level.current.type); }
	}
	
	private void OnDestroy()
	{
		// Lets the next read of current find or make a fresh instance, with zero totals.
		statistic = null;
	}
	
	public void Add(Fish fish)
	{
		count++;
		weightValue += fish.weight;
	}
	
	public int CalcScore()
	{
		// Whole units of weight, rounded down: 12.7 gives 12.
		return Mathf.FloorToInt(weightValue);
	}
	
	public int FBCalcScore()
	{
		// Double the score: a weight of 12.7 gives 24.
		return 2 * CalcScore();
	}
	
	public class Result
	{
		public readonly int count;
		public readonly float weight;
		public readonly Level.Type location;
		
		public Result(int count, float weight, Level.Type location)
		{
			this.count = count;
			this.weight = weight;
			this.location = location;
		}
	}
}
