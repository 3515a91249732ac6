/*
 * Builds a jagged bolt as particle positions between two transforms. Every GetParticles call
 * reshapes it. GetNewTargetPoints makes a broken line of breaking vertices, with inner ones placed
 * at random along the start–end ray and jittered by error. GetNewTargetPositions then spreads
 * particleCount points along that line, each jittered by noise, and UpdateParticles writes them
 * into the array given by SetParticles.
 */
using UnityEngine;

public class Lightning : MonoBehaviour {
    public int particleCount;    
    public Transform startPoint;
    public Transform endPoint;

    public float error;
    public float noise;

    public int breaking;

    private Particle[] particles;
    
    private Vector3[] subPoints;

    
    void OnDrawGizmos() {
        Gizmos.color = Color.blue;
        Gizmos.DrawLine(startPoint.position, endPoint.position); 
    }

    public Particle[] GetParticles() {
        UpdateTargetPositions();
        UpdateParticles();
        return particles; 
    }

    public void SetParticles(Particle[] p) {
        // The clone keeps this bolt's particles apart from the caller's array.
        this.particles = (Particle[])p.Clone();
    }

    void UpdateParticles() {
        for(int i = 0; i < particles.Length; i++) {
            // Needs particles to have no more entries than particleCount, since subPoints holds
            // exactly particleCount points.
            particles[i].position = subPoints[i];
            particles[i].color = Color.white;
            particles[i].energy = 1;
        }
    }

    void UpdateTargetPositions() 
    {
        subPoints = GetNewTargetPositions (
            GetNewTargetPoints (
                startPoint.position, 
                endPoint.position, 
                breaking
            ),
            particleCount
        );

    }

    Vector3[] GetNewTargetPositions(Vector3[] points, int particleCount)
    {
        // Длина луча
        float rayDistance = 0;
		
        // Length of each segment between consecutive vertices.
        float[] distance = new float[points.Length-1];

        for(int i = 1; i < points.Length; i++) {
            distance[i-1] = (points[i] - points[i-1]).magnitude; 
            rayDistance += distance[i-1];            
        }

        float averageDistance = rayDistance / (particleCount-1);

        int k = 0;
        int x = 0;

        Ray r = new Ray(Vector3.zero, Vector3.zero);

        Vector3[] subPoints = new Vector3[particleCount];

        for (int i = 0; i < particleCount; i++)
        {

            if (x < 0)
            {
                x = 0;
            }

            // Once the current segment's count runs down to 0, moves to the next segment. x
            // becomes how many spacings fit in it; a segment of 5 with spacing 2 gives x = 2, so
            // it gets three particles. The ray restarts at that segment's first vertex.
            if (k < points.Length - 1 && x == 0)
            {
                k++;

                x = Mathf.FloorToInt(distance[k - 1] / averageDistance);
                r = new Ray(points[k - 1], points[k] - points[k - 1]);
            }

            // Particles go from x spacings down to 0, filling each segment from its far end back
            // toward its start. After the last segment, x goes negative and is reset to 0, so any
            // remaining particles sit at that segment's start.
            subPoints[i] = r.GetPoint(averageDistance * x--) + Noise();
	        
        }

        return subPoints;
    }



    Vector3[] GetNewTargetPoints(Vector3 startPoint, Vector3 endPoint, int breaking)
    {
        // Разбитая линия
        Vector3[] points = new Vector3[breaking];

        // Построим луч маленьких линий от старта до конца
        Ray ray = new Ray(startPoint, endPoint - startPoint);


        // разбиваем луч на равные по длине линии
        //Длина луча
        float rayDistance = (endPoint - startPoint).magnitude;

        float lastPointDistance = 0;


        points[0] = startPoint;

        // Each inner vertex is placed past the previous one along the ray, so the vertices stay
        // ordered from start to end.
        for (int i = 1; i < breaking - 1; i++)
        {
            points[i] = GetNextPoint(ray, lastPointDistance, rayDistance, out lastPointDistance);
        }

        points[breaking - 1] = endPoint;


        // возвращаем разбитую линию
        return points;	 
    }

    Vector3 GetNextPoint(Ray ray, float lastDistance, float distance, out float lDistance) {
        // Picks a distance between lastDistance + error and distance - error, or the midpoint of
        // the two when that range is empty. For example, last 0, length 10 and error 1 give a
        // value in [1, 9].
        lDistance = lastDistance + error < distance - error ? Random.Range (lastDistance + error, distance - error) : (distance + lastDistance) / 2f ;
        return ray.GetPoint(lDistance) + Random.insideUnitSphere * error;

    }

    Vector3 Noise() {
        return Random.insideUnitSphere * noise;
    }

}
