/*
 * Picks the waypoints for a fish that roams between map zones. The strategy keeps a queue of path
 * points. Each time its delay callback runs while the rally point reports near, it moves the next
 * point into the rally point. When the queue is empty, it first asks Map.GetPath for a fresh path
 * toward a random zone other than the current one. OptimalPointOnMap gives another kind of target:
 * the zone that holds the fewest fish.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class WalkAriundStrategy : FishMovementStrategy
{
    private LinkedList<Vector3> points = null;

    public WalkAriundStrategy(RallyPoint rallyPoint) : base(rallyPoint)
    {
        points = new LinkedList<Vector3>();
        // Passing a null timer skips the nearness check, so the rally point already holds its
        // first waypoint when construction finishes.
        OnDelayEnded(null, 0);
    }

    protected override void OnDelayEnded(Timer t, float deltaTime)
    {
        if (!rallyPoint.isNear() && t != null)
        {
            return;
        }

        // Keeps requesting paths until Map.GetPath returns a non-empty array; null and empty
        // results are thrown away.
        while (points.Count == 0)
        {
            Vector3[] tmpPoints = Map.GetPath(
                rallyPoint.ownerTransform.position,
                RandomPointOnMap(rallyPoint.ownerTransform.position));
            if (tmpPoints == null || tmpPoints.Length == 0)
            {
                continue;
            }
            points = new LinkedList<Vector3>(
                tmpPoints);
        }

        rallyPoint.position = points.First.Value;
        points.RemoveFirst();
    }

    public static Vector3 RandomPointOnMap(Vector3 from)
    {
        Zone[] zones = Map.Zones();
        bool everyZoneHoldsFrom = Array.TrueForAll(zones, z => z.isContain(from));
        while (true)
        {
            int index = UnityEngine.Random.Range(0, zones.Length);
            // Zones that contain the start point are skipped while some zone does not hold from;
            // when every zone holds it, any zone's point is returned.
            if (zones[index].isContain(from) && !everyZoneHoldsFrom)
            {
                continue;
            }
            return zones[index].point;
        }
    }

    public static Vector3 OptimalPointOnMap(Vector3 from)
    {
        Zone[] zones = Map.Zones();
        ArrayList fishList = new ArrayList(Population.current.fishes);
        
        int[] zonesFishCount = new int[zones.Length];
        for (int i = 0; i < zones.Length; ++i)
        {
            Zone zone = zones[i];
            foreach (Fish fish in fishList)
            {
                if (zone.isContain(fish.position))
                {
                    ++zonesFishCount[i];
                }
            }
        }

        int fishCount = LocationConfig.current.preysCount + LocationConfig.current.predatorsCount;
        int index = 0;
        for (int i = 0; i < zonesFishCount.Length; ++i)
        {
            // The starting minimum is the configured preys plus predators count, and a zone wins
            // only with strictly fewer fish. Ties keep the lower index, and index 0 is the result
            // when no zone beats the start value.
            if (zonesFishCount[i] < fishCount)
            {
                fishCount = zonesFishCount[i];
                index = i;
            }
        }
        return zones[index].point;
    }
}
