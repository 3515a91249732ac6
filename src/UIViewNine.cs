/*
 * Turns the sixteen-vertex mesh from MeshBuilder.CreatePolyNine into a resizable nine-slice panel
 * by rewriting its vertex positions and UVs in place. Init must run first, since it adds the
 * components and the mesh that every other member edits. Setting size keeps the borders and
 * stretches the middle row and column. Setting border keeps the outer size and moves the inner
 * edges. Vertices are found through MeshBuilder.BLOCKS, and a mesh without exactly sixteen
 * vertices or UVs reads as zero and ignores writes.
 */
using UnityEngine;

/// <summary>
/// Нарезка на 9 квадратов. 
/// Растягивает на указанный размер, но не ниже задоного предела.
/// Если размер больше заданного предела, то последний рамстягивается бесконечно
/// </summary>
public class UIViewNine : UIElement
{
    private MeshRenderer uiMeshRenderer;
    private MeshFilter uiMeshFilter;

    public UIViewNine()
    {
    }

    public MeshRenderer meshRenderer
    {
        get
        {
            // Caches the GetComponent lookup on first use; while no component exists, the lookup
            // repeats on every call.
            return uiMeshRenderer != null ? uiMeshRenderer : uiMeshRenderer = gameObject.GetComponent<MeshRenderer>();
        }
    }

    public MeshFilter meshFilter
    {
        get
        {
            return uiMeshFilter != null ? uiMeshFilter : uiMeshFilter = gameObject.GetComponent<MeshFilter>();
        }
    }

    public Rect uv
    {
        //			u ^v			4   5   6 7
        //			|				|	|	|
        //			---> u			2	3   4	5
        //			0 1 2 3			|	|	|
        //			8 9 10 11		0	1	2		3
        //			12 13 14 15		3

        get
        {
            var uVs = meshFilter.sharedMesh.uv;

            // Inverse of the setter: y comes back as 1 minus the top row's v, and height as the v
            // span from vertex 8 to vertex 6.
            return uVs.Length == 16 ? new Rect(uVs[8].x,
                1f - uVs[1].y,
                uVs[6].x - uVs[8].x,
                uVs[6].y - uVs[8].y) : new Rect();
        }
        set
        {
            if (meshFilter.sharedMesh.uv.Length == 16)
            {
                var uVs = meshFilter.sharedMesh.uv;
                // Texture columns are equal thirds of the rect, whatever the border widths:
                // Rect(0, 0, 0.5, 0.5) puts the four vertex columns, left to right, at u = 0, 1/6,
                // 1/3 and 0.5.
                uVs[0].x = uVs[1].x = uVs[8].x = uVs[9].x = value.x;
                uVs[2].x = uVs[3].x = uVs[10].x = uVs[11].x = value.x + value.width / 3;
                uVs[4].x = uVs[5].x = uVs[12].x = uVs[13].x = value.x + value.width * 2 / 3;
                uVs[6].x = uVs[7].x = uVs[14].x = uVs[15].x = value.x + value.width;

                // Rect y counts from the texture top, so each row stores 1 minus its offset; the
                // same rect gives the rows, bottom to top, v = 0.5, 2/3, 5/6 and 1.
                uVs[8].y = uVs[11].y = uVs[13].y = uVs[15].y = 1f - (value.y + value.height);
                uVs[9].y = uVs[10].y = uVs[12].y = uVs[14].y = 1f - (value.y + value.height * 2 / 3);
                uVs[0].y = uVs[3].y = uVs[5].y = uVs[7].y = 1f - (value.y + value.height / 3);
                uVs[1].y = uVs[2].y = uVs[4].y = uVs[6].y = 1f - value.y;

                // Mesh.uv hands out a copy, so edits take effect only once the array is written
                // back.
                meshFilter.sharedMesh.uv = uVs;
            }
        }
    }

    public Vector2 size
    {
        //			u ^v			4   5   6 7
        //			|				|	|	|
        //			---> u			2	3   4	5
        //			0 1 2 3			|	|	|
        //			8 9 10 11		0	1	2		3
        //			12 13 14 15		3

        get
        {
            var v = meshFilter.sharedMesh.vertices;

            // Measured from block 0's bottom-left vertex to block 2's bottom-right and to block
            // 7's top-left; the initial mesh gives 0.6 by 0.6.
            return v.Length == 16 ? new Vector2(v[MeshBuilder.BLOCKS[2][3]].x - v[MeshBuilder.BLOCKS[0][0]].x,
                v[MeshBuilder.BLOCKS[7][1]].y - v[MeshBuilder.BLOCKS[0][0]].y) : Vector2.zero;
        }
        set
        {
            if (size != value)
            {
                var vertices = meshFilter.sharedMesh.vertices;
                if (vertices.Length == 16)
                {
                    var sectionSize = Vector2.zero;

                    // Half of the middle width left after both borders: size.x 1 with border.x 0.2
                    // gives 0.3, so the outer edges sit at ±0.5 and the inner edges at ±0.3.
                    sectionSize.x = (value.x - border.x * 2) / 2;
                    // Unity's Clamp turns a negative value into 0 here, so a size below twice the
                    // border collapses the middle and the panel stays two borders wide.
                    sectionSize.x = Mathf.Clamp(sectionSize.x, 0, sectionSize.x);
                    sectionSize.y = (value.y - border.y * 2) / 2;
                    sectionSize.y = Mathf.Clamp(sectionSize.y, 0, sectionSize.y);

                    // The mesh stays centred on the origin. Only corner blocks 0, 2, 6 and 8 are
                    // written, because together they hold all sixteen vertices that the edge and
                    // centre quads share.
                    vertices[MeshBuilder.BLOCKS[0][0]].y = vertices[MeshBuilder.BLOCKS[0][3]].y = vertices[MeshBuilder.BLOCKS[2][0]].y = vertices[MeshBuilder.BLOCKS[2][3]].y = -sectionSize.y - border.y;
                    vertices[MeshBuilder.BLOCKS[0][1]].y = vertices[MeshBuilder.BLOCKS[0][2]].y = vertices[MeshBuilder.BLOCKS[2][1]].y = vertices[MeshBuilder.BLOCKS[2][2]].y = -sectionSize.y;

                    vertices[MeshBuilder.BLOCKS[6][0]].y = vertices[MeshBuilder.BLOCKS[6][3]].y = vertices[MeshBuilder.BLOCKS[8][0]].y = vertices[MeshBuilder.BLOCKS[8][3]].y = sectionSize.y;
                    vertices[MeshBuilder.BLOCKS[6][1]].y = vertices[MeshBuilder.BLOCKS[6][2]].y = vertices[MeshBuilder.BLOCKS[8][1]].y = vertices[MeshBuilder.BLOCKS[8][2]].y = sectionSize.y + border.y;

                    vertices[MeshBuilder.BLOCKS[0][0]].x = vertices[MeshBuilder.BLOCKS[0][1]].x = vertices[MeshBuilder.BLOCKS[6][0]].x = vertices[MeshBuilder.BLOCKS[6][1]].x = -sectionSize.x - border.x;
                    vertices[MeshBuilder.BLOCKS[0][2]].x = vertices[MeshBuilder.BLOCKS[0][3]].x = vertices[MeshBuilder.BLOCKS[6][2]].x = vertices[MeshBuilder.BLOCKS[6][3]].x = -sectionSize.x;

                    vertices[MeshBuilder.BLOCKS[2][0]].x = vertices[MeshBuilder.BLOCKS[2][1]].x = vertices[MeshBuilder.BLOCKS[8][0]].x = vertices[MeshBuilder.BLOCKS[8][1]].x = sectionSize.x;
                    vertices[MeshBuilder.BLOCKS[2][2]].x = vertices[MeshBuilder.BLOCKS[2][3]].x = vertices[MeshBuilder.BLOCKS[8][2]].x = vertices[MeshBuilder.BLOCKS[8][3]].x = sectionSize.x + border.x;

                    // Vertices are also a copy; bounds are recalculated after the write-back so
                    // that culling sees the new extents.
                    meshFilter.sharedMesh.vertices = vertices;
                    meshFilter.sharedMesh.RecalculateBounds();
                }
            }
        }
    }

    public Vector2 border
    {
        //			u ^v			4   5   6 7
        //			|				|	|	|
        //			---> u			2	3   4	5
        //			0 1 2 3			|	|	|
        //			8 9 10 11		0	1	2		3
        //			12 13 14 15		3

        get
        {
            var v = meshFilter.sharedMesh.vertices;

            // Read from block 0 only, 0.2 by 0.2 initially; the other corners are not consulted.
            return v.Length == 16 ? new Vector2(v[MeshBuilder.BLOCKS[0][3]].x - v[MeshBuilder.BLOCKS[0][0]].x,
                v[MeshBuilder.BLOCKS[0][1]].y - v[MeshBuilder.BLOCKS[0][0]].y) : Vector2.zero;
        }
        set
        {
            if (border != value)
            {
                var vertices = meshFilter.sharedMesh.vertices;
                if (vertices.Length == 16)
                {
                    var b = Vector2.zero;
                    // Capped at half the size so that inner edges can meet but never cross: at
                    // size 0.6, a request of 0.5 becomes 0.3.
                    b.x = Mathf.Clamp(value.x, 0, size.x / 2);
                    b.y = Mathf.Clamp(value.y, 0, size.y / 2);

                    // Outer edges stay put and only inner edges move, measured inward from the
                    // outer bottom and from the outer top (vertex 1).
                    vertices[MeshBuilder.BLOCKS[0][1]].y = vertices[MeshBuilder.BLOCKS[0][2]].y = vertices[MeshBuilder.BLOCKS[2][1]].y = vertices[MeshBuilder.BLOCKS[2][2]].y = vertices[MeshBuilder.BLOCKS[0][0]].y + b.y;
                    vertices[MeshBuilder.BLOCKS[6][0]].y = vertices[MeshBuilder.BLOCKS[6][3]].y = vertices[MeshBuilder.BLOCKS[8][0]].y = vertices[MeshBuilder.BLOCKS[8][3]].y = vertices[MeshBuilder.BLOCKS[6][1]].y - b.y;

                    vertices[MeshBuilder.BLOCKS[0][3]].x = vertices[MeshBuilder.BLOCKS[0][2]].x = vertices[MeshBuilder.BLOCKS[6][3]].x = vertices[MeshBuilder.BLOCKS[6][2]].x = vertices[MeshBuilder.BLOCKS[0][0]].x + b.x;
                    vertices[MeshBuilder.BLOCKS[2][0]].x = vertices[MeshBuilder.BLOCKS[2][1]].x = vertices[MeshBuilder.BLOCKS[8][0]].x = vertices[MeshBuilder.BLOCKS[8][1]].x = vertices[MeshBuilder.BLOCKS[2][3]].x - b.x;

                    meshFilter.sharedMesh.vertices = vertices;
                    meshFilter.sharedMesh.RecalculateBounds();
                }
            }
        }
    }

    public override void Init()
    {
        base.Init();
        // Builds the mesh, 0.6 wide with 0.2 borders, after the base initialisation.
        MeshBuilder.CreatePolyNine(gameObject);
    }
}
