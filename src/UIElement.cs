/*
 * Base of every UI element. It wraps a GameObject on the UI layer and stores depth in the local z
 * coordinate. It caches transform access, maps the show flag to the object's active state,
 * attaches child elements and clones itself through Instantiate. Create<T> builds a new GameObject
 * on LAYER, adds T and calls Init.
 */
using System;
using System.Runtime;
using UnityEngine;

/// <summary>
/// Basic class for all elements for UIManager.
/// </summary>
public abstract class UIElement : MonoBehaviour, ICloneable
{
    private const float RATIO = 1000.0f;
    private const float DEPTH = 1.0f;
    // Need for keep layer manager independent.
    public const int LAYER = 8;

    /// <summary>
    /// Create instance of T and initialize it.
    /// </summary>
    /// <returns>Instance of T.</returns>
    public static T Create<T>() where T : UIElement
    {
        T element = new GameObject() { layer = LAYER }.AddComponent<T>();
        element.Init();
        return element;
    }

    /// <summary>
    /// Enable element or disable it.
    /// </summary>
    public virtual bool show
    {
        // The this != null check uses Unity's overloaded equality, so a destroyed element reads as
        // hidden instead of throwing when gameObject is read.
        get { return this != null && gameObject.active; }
        // SetActiveRecursively switches this object and all its children together.
        set { gameObject.SetActiveRecursively(value); }
    }

    /// <summary>
    /// Depth of element. Set it to change depth.
    /// </summary>
    /// <remarks>
    /// Depth's -1 is closest to viewer.
    /// </remarks>
    public int depth
    {
        get
        {
            // Depth maps to local z as z = depth / 1000 + 1, so depth -1 is z 0.999 and depth 0 is
            // z 1. Reading rounds back, so z 1.0034 gives 3.
            return Mathf.RoundToInt(
                (uiTransform.localPosition.z - DEPTH) * RATIO
                );
        }

        set
        {
            Vector3 vector = uiTransform.localPosition;
            uiTransform.localPosition = new Vector3(vector.x, vector.y,
                                                    value / RATIO + DEPTH);
        }
    }

    /// <summary>
    /// Filled on first use by uiTransform and reused after that.
    /// </summary>
    private Transform goTransform = null;
    /// <summary>
    /// Transform of element.
    /// </summary>
    /// <remarks>
    /// Try to use position, scale and rotation.
    /// </remarks>
    protected Transform uiTransform
    {
        get
        {
            return goTransform != null ?
                goTransform :
                goTransform = transform;
        }
    }

    /// <summary>
    /// Position of UIElement.
    /// </summary>
    /// <remarks>
    /// Instead use non relative transform.
    /// </remarks>
    public Vector3 position
    {
        get { return uiTransform.position; }
        set { uiTransform.position = value; }
    }

    /// <summary>
    /// Rotation of UIElement.
    /// </summary>
    /// <remarks>
    /// Instead use non relative transform.
    /// </remarks>
    public Quaternion rotation
    {
        get { return uiTransform.rotation; }
        set { uiTransform.rotation = value; }
    }

    /// <summary>
    /// Scale of UIElement.
    /// </summary>
    /// <remarks>
    /// Instead use non relative transform.
    /// </remarks>
    public Vector3 scale
    {
        get { return uiTransform.localScale; }
        set { uiTransform.localScale = value; }
    }

    /// <summary>
    /// Initialize UIElement.
    /// </summary>
    /// <remarks>
    /// Should be only called on create.
    /// </remarks>
    public virtual void Init()
    {
        // Names the GameObject after its runtime type, for example UIButton.
        name = GetType().ToString();
    }

    /// <summary>
    /// Append child element.
    /// </summary>
    /// <param name="element">Child element.</param>
    public virtual void AddElement(UIElement element)
    {
        // The child takes this element's world position and rotation before it is parented, so it
        // sits at the parent's origin, lined up with it.
        element.transform.position = transform.position;
        element.transform.rotation = transform.rotation;
        element.transform.parent = transform;
    }

    /// <summary>
    /// Clone this object.
    /// </summary>
    /// <returns>Clone of this object.</returns>
    public virtual object Clone()
    {
        // Instantiate adds a clone suffix to the name, so the name is set back to match this
        // element; the layer is copied too.
        UIElement clone = (UIElement)UnityEngine.Object.Instantiate(this, transform.position, rotation);
        clone.name = name;
        clone.gameObject.layer = gameObject.layer;
        return clone;
    }
}
