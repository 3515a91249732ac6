/*
 * Builds the quad and nine-slice meshes for the interface, adding a MeshRenderer and a MeshFilter
 * to the target and assigning it a new mesh. Each BLOCKS row lists one quad as bottom-left,
 * top-left, top-right, bottom-right. Rows run left to right from the bottom row (blocks 0–2) up to
 * the top row (6–8). UIViewNine depends on this exact order to find corners and edges when
 * resizing.
 */
using UnityEngine;

/// <summary>
/// Вспомогательный класс для создания меша разной формы
/// </summary>
public class MeshBuilder
{
    #region Поля
    //--------------------------------------------------------------------------
    //
    //		Variables
    //
    //		u ^v			4   5   6 7
    //		|				|	|	|
    //		---> u			2	3   4	5
    //		0 1 2 3			|	|	|
    //		8 9 10 11		0	1	2		3
    //		12 13 14 15		3

    public static int[][] BLOCKS = new int[][]{
				new int[] { 8, 9, 10, 11 },
				new int[] { 11, 10, 12, 13 },
				new int[] { 13, 12, 14, 15 },

				new int[] { 9, 0, 3, 10 },
				new int[] { 10, 3, 5, 12 },
				new int[] { 12, 5, 7, 14 },

				new int[]{ 0, 1, 2, 3 },
				new int[]{ 3, 2, 4, 5 },
				new int[]{ 5, 4, 6, 7 }
			};

    /// <summary>
    /// Draws the polygon.
    /// </summary>
    /// <param name="obj">Object.</param>
    public static void CreatePolygon(GameObject obj)
    {
        obj.AddComponent<MeshRenderer>();
        MeshFilter filter = obj.AddComponent<MeshFilter>();

        Mesh mesh = new Mesh();

        mesh.vertices = new Vector3[]{
					new Vector3(-0.1f, -0.1f, 0f),
					new Vector3(-0.1f, 0.1f, 0f),
					new Vector3(0.1f, 0.1f, 0f),
					new Vector3(0.1f, -0.1f, 0f)
				};
        mesh.uv = new Vector2[]{
					new Vector2(0f, 0f),
					new Vector2(0f, 1f),
					new Vector2(1f, 1f),
					new Vector2(1f, 0f)
				};
        // A 0.2-unit square centred on the origin; both triangles wind clockwise when viewed from
        // -z, which Unity treats as the front face.
        mesh.triangles = new int[] { 0, 1, 2, 2, 3, 0 };

        mesh.RecalculateNormals();
        mesh.RecalculateBounds();

        filter.mesh = mesh;
    }

    /// <summary>
    /// Lays out a 0.6-unit square of nine 0.2-unit cells centred on the origin, using sixteen
    /// shared vertices.
    /// </summary>
    public static void CreatePolyNine(GameObject obj)
    {
        obj.AddComponent<MeshRenderer>();
        MeshFilter filter = obj.AddComponent<MeshFilter>();

        Mesh mesh = new Mesh();

        //			u ^v			4   5   6 7
        //			|				|	|	|
        //			---> u			2	3   4	5
        //			0 1 2 3			|	|	|
        //			8 9 10 11		0	1	2		3
        //			12 13 14 15		3

        mesh.vertices = new Vector3[]{
					new Vector3(-0.3f, 0.1f, 0f),
					new Vector3(-0.3f, 0.3f, 0f),
					new Vector3(-0.1f, 0.3f, 0f),
					new Vector3(-0.1f, 0.1f, 0f),

					new Vector3(0.1f, 0.3f, 0f),
					new Vector3(0.1f, 0.1f, 0f),
					new Vector3(0.3f, 0.3f, 0f),
					new Vector3(0.3f, 0.1f, 0f),
					
					new Vector3(-0.3f, -0.3f, 0f),
					new Vector3(-0.3f, -0.1f, 0f),
					new Vector3(-0.1f, -0.1f, 0f),
					new Vector3(-0.1f, -0.3f, 0f),

					new Vector3(0.1f, -0.1f, 0f),
					new Vector3(0.1f, -0.3f, 0f),
					new Vector3(0.3f, -0.1f, 0f),
					new Vector3(0.3f, -0.3f, 0f)
				};

        // All sixteen of these values are overwritten whenever UIViewNine.uv is set.
        mesh.uv = new Vector2[]{
					new Vector2(0f, 0f),
					new Vector2(0f, 1f),
					new Vector2(0f, 1f),
					new Vector2(0f, 0f),

					new Vector2(0f, 1f),
					new Vector2(0f, 0f),
					new Vector2(1f, 1f),
					new Vector2(1f, 0f),

					new Vector2(0f, 0f),
					new Vector2(0f, 0f),
					new Vector2(0f, 0f),
					new Vector2(0f, 0f),

					new Vector2(0f, 0f),
					new Vector2(0f, 0f),
					new Vector2(1f, 0f),
					new Vector2(1f, 0f)
				};

        // Two triangles per quad, in the same order as BLOCKS, each quad as a, b, c then c, d, a.
        // Corner quads own all sixteen vertices and the edge and centre quads reuse them, so 16
        // vertices serve nine quads instead of 36.
        mesh.triangles = new int[] { 
					0, 1, 2, 2, 3, 0,
					3, 2, 4, 4, 5, 3,
					5, 4, 6, 6, 7, 5,
					9, 0, 3, 3, 10, 9,
					10, 3, 5, 5, 12, 10,
					12, 5, 7, 7, 14, 12,
					8, 9, 10, 10, 11, 8,
					11, 10, 12, 12, 13, 11,
					13, 12, 14, 14, 15, 13
				};

        mesh.RecalculateNormals();
        mesh.RecalculateBounds();

        // Each call makes a fresh mesh, so panels built this way share no geometry and resizing
        // one leaves the others unchanged.
        filter.mesh = mesh;
    }
    #endregion
}
