/*
 * A textured quad element. Init builds its mesh through MeshBuilder. The uv and size properties
 * read and rewrite the four vertices of the shared mesh directly, in the order bottom left, top
 * left, top right, bottom right, and both setters do nothing unless the mesh has exactly four.
 * Clone does not instantiate; it creates a fresh view and copies material, UV, size, transform,
 * name and layer into it.
 */
using System;
using System.Runtime;
using UnityEngine;

/// <summary>
/// UIElement with texture.
/// </summary>
public class UIView : UIElement
{
    private MeshRenderer uiMeshRenderer = null;
    private MeshFilter uiMeshFilter = null;
    
    public bool uvAnimation = false;
    public Vector2 animationVector;
    public bool swipeUV = false;

    public MeshRenderer meshRenderer
    {
        get
        {
            return uiMeshRenderer != null ?
                uiMeshRenderer :
                uiMeshRenderer = gameObject.GetComponent<MeshRenderer>();
        }
    }

    public MeshFilter meshFilter
    {
        get
        {
            return uiMeshFilter != null ?
                uiMeshFilter :
                uiMeshFilter = gameObject.GetComponent<MeshFilter>();
        }
    }

    /// <summary>
    /// UV offset of texture.
    /// </summary>
    public Rect uv
    {
        get
        {
            // Mesh Builder forms mesh in order: bottom left, top left, top right, bottom right.
            Vector2[] uvSet = meshFilter.sharedMesh.uv;
            // The rect's y is measured from the top of the texture, so V is flipped. Corners with
            // V from 0 to 0.5 read back as y 0.5 with height 0.5; a mesh without four UVs reads as
            // an empty rect.
            return uvSet.Length == 4 ?
                new Rect(uvSet[0].x, 1.0f - uvSet[1].y, uvSet[2].x - uvSet[0].x,
                         uvSet[2].y - uvSet[0].y) :
                default(Rect);
        }

        set
        {
            // Mesh Builder forms mesh in order: bottom left, top left, top right, bottom right.
            if (meshFilter.sharedMesh.uv.Length == 4)
            {
                Vector2[] uvSet = meshFilter.sharedMesh.uv;
                uvSet[0].x = uvSet[1].x = value.x;
                // Writing Rect(0.25, 0.5, 0.25, 0.5) sets U from 0.25 to 0.5 and V from 1 - 1 = 0
                // to 1 - 0.5 = 0.5.
                uvSet[0].y = uvSet[3].y = 1.0f - (value.y + value.height);
                uvSet[1].y = uvSet[2].y = 1.0f - value.y;
                uvSet[2].x = uvSet[3].x = value.x + value.width;
                // Mesh.uv returns a copy, so the edited array has to be assigned back. Because it
                // is the shared mesh, any other filter using the same mesh sees the change.
                meshFilter.sharedMesh.uv = uvSet;
            }
        }
    }

    /// <summary>
    /// Size of view.
    /// </summary>
    public Vector2 size
    {
        get
        {
            // Mesh Builder forms mesh in order: bottom left, top left, top right, bottom right.
            Vector3[] vertices = meshFilter.sharedMesh.vertices;
            // Width runs from the bottom-left x to the top-right x, and height from the
            // bottom-left y to the top-left y. A mesh without four vertices reads as zero.
            return vertices.Length == 4 ?
                new Vector2(vertices[2].x - vertices[0].x,
                            vertices[1].y - vertices[0].y) :
                Vector2.zero;
        }

        set
        {
            // An unchanged size skips both the mesh rewrite and the bounds recalculation.
            if (size == value)
            {
                return;
            }

            Vector3[] vertices = meshFilter.sharedMesh.vertices;
            if (vertices.Length != 4)
            {
                return;
            }

            // Vertices are rebuilt centred on the origin, so size (2, 1) puts x at plus or minus 1
            // and y at plus or minus 0.5.
            vertices[0].x = vertices[1].x = -value.x / 2.0f;
            vertices[2].x = vertices[3].x = value.x / 2.0f;
            vertices[0].y = vertices[3].y = -value.y / 2.0f;
            vertices[1].y = vertices[2].y = value.y / 2.0f;
            meshFilter.sharedMesh.vertices = vertices;
            // Bounds are recalculated so the renderer's bounds, which buttons and touch pads use
            // for ray hit tests, follow the new size.
            meshFilter.sharedMesh.RecalculateBounds();
        }
    }

    /// <summary>
    /// Create wrap for mesh.
    /// </summary>
    public override void Init()
    {
        base.Init();
        MeshBuilder.CreatePolygon(gameObject);
    }

    /// <summary>
    /// Change UV of view by shifting UV coordinates.
    /// </summary>
    /// <param name="vector">Shift vector in uv coordinates.</param>
    private void SetUVOffset(Vector2 vector)
    {
        // Shifts all four UV coordinates by the same vector, which moves the texture window
        // without resizing it.
        if (meshFilter.sharedMesh.uv.Length == 4)
        {
            Vector2[] uvSet = meshFilter.sharedMesh.uv;
            for (int i = 0; i < uvSet.Length; ++i)
            {
                uvSet[i] += vector;
            }
            meshFilter.sharedMesh.uv = uvSet;
        }
    }

    public override object Clone()
    {
        return CreateUIViewOptionsCopy<UIView>();
    }

    /// <summary>
    /// Create copy with view options.
    /// </summary>
    /// <typeparam name="T">Type of UIView.</typeparam>
    /// <returns>Copy.</returns>
    /// <remarks>
    /// View options: material, size, uv offset, rotation, position, name, layer.
    /// </remarks>
    protected T CreateUIViewOptionsCopy<T>() where T: UIView
    {
        // Create<T> runs Init on the clone. The uv and size copies below go through their setters,
        // so they take effect only when the clone's mesh has four vertices.
        T clone = Create<T>();
        clone.meshRenderer.material = meshRenderer.sharedMaterial;
        clone.uv = uv;
        clone.transform.rotation = transform.rotation;
        clone.transform.position = transform.position;
        clone.size = size;
        clone.name = name;
        clone.gameObject.layer = gameObject.layer;
        return clone;
    }
}
