/*
 * Hands out per-renderer material copies so that an interface subtree can be recoloured without
 * touching other objects that use the same materials. Awake stores the instance as current, and
 * UIFade requires it before its first fade. GetMaterials gives every renderer that shares an
 * original material the same single copy. It returns that mapping so later calls can reuse it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// <para>Данный класс отвечает за ресурсы рендеринга в UI </para>
/// </summary>
public class MaterialManager : MonoBehaviour
{
    private static MaterialManager uiMaterialManager;

    public MaterialManager()
    {
    }

    public static MaterialManager current
    {
        get
        {
            return uiMaterialManager;
        }
    }

    private void Awake()
    {
        uiMaterialManager = this;
    }

    public List<Pair> GetMaterials(GameObject go, List<Pair> materials)
    {
        // The caller's list is copied, never modified; null starts an empty mapping.
        var pairs = materials == null ? new List<Pair>() : new List<Pair>(materials);

        foreach (var r in go.GetComponentsInChildren<Renderer>(true))
        {
            var sharedMat = r.sharedMaterial;
            if (sharedMat == null)
            {
                continue;
            }

            var sharedID = sharedMat.GetInstanceID();
            // Example: three renderers share one material. The first creates a copy through
            // Renderer.material, and the other two are given that same copy.
            var foundMaterial = GetByID(pairs, sharedID);
            if (foundMaterial != null)
            {
                r.material = foundMaterial;
                continue;
            }
            pairs.Add(new Pair(sharedID, r.material));
        }
        return pairs;
    }

    private Material GetByID(List<Pair> list, int id)
    {
        foreach (var p in list)
        {
            if (p.sharedID == id)
            {
                return p.material;
            }
        }
        return null;
    }

    public void SetSharedMaterial(GameObject go)
    {
        foreach (var r in go.GetComponentsInChildren<Renderer>(true))
        {
            r.material = r.sharedMaterial;
        }
    }

    public class Pair
    {
        /// <summary>
        /// Instance ID of the original shared material that the copy was made from.
        /// </summary>
        public int sharedID;
        public Material material;

        public Pair(int id, Material mat)
        {
            this.sharedID = id;
            this.material = mat;
        }
    }
}
