/*
 * Gallery variant of ObjectivesItem whose weight setter scales the background square and places
 * the count label at its lower-right corner.
 */
using UnityEngine;

public class GalleryItem : ObjectivesItem {
    public float minSize=0.6f;
    public float maxSize=0.65f;
    private readonly float sqrt2=2.828427f;

    public float weight {
        set {
            // For example, weight 0.62 gives a 0.62 square and a label offset of 0.62/2.828427,
            // about 0.219, right and down; values outside minSize..maxSize are clamped.
            float size=Mathf.Clamp(value,minSize,maxSize);
            uivBack.size=new Vector2(size,size);
            size/=sqrt2;
            uitvCount.transform.localPosition=new Vector3(size,-size,uitvCount.transform.localPosition.z);
        }
    }

    public override Object Copy () {
        // Reuses the base copy's GameObject and children and adds a GalleryItem beside its
        // ObjectivesItem component, carrying over references, type and size limits.
        ObjectivesItem item=(ObjectivesItem)base.Copy();
        GalleryItem result=item.gameObject.AddComponent<GalleryItem>();
        result.uivBack=item.uivBack;
        result.uitvCount=item.uitvCount;
        result.fishUIInfo=item.fishUIInfo;
        result.type=item.type;
        result.minSize=minSize;
        result.maxSize=maxSize;
        return result;
    }
}
