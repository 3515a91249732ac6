/*
 * UI entry showing a fish type's count over a background. Copy builds an independent duplicate
 * under a new GameObject with this item's pose and layer. The duplicate gets a new background view
 * that matches the original's material, UVs, pose, size, name and layer. It also gets an
 * instantiated count label and, when present, a copied fish info block. The copy carries the type
 * but not itemCount.
 */
using UnityEngine;

public class ObjectivesItem : UIElement {
    public Fish.Type type;
    public FishUIInfo fishUIInfo;
    public UITextView uitvCount;
    public UIView uivBack;
    public string itemCount;

    public virtual Object Copy () {
        UIView uivResult=Create<UIView>();
        // Assigning sharedMaterial makes the new view use the same material as the original rather
        // than a separate instance.
        uivResult.meshRenderer.sharedMaterial=uivBack.meshRenderer.sharedMaterial;
        uivResult.uv=uivBack.uv;
        uivResult.transform.rotation=uivBack.transform.rotation;
        uivResult.transform.position=uivBack.transform.position;
        uivResult.size=uivBack.size;
        uivResult.name=uivBack.name;
        uivResult.gameObject.layer=uivBack.gameObject.layer;

        ObjectivesItem objectivesItem=new GameObject(name).AddComponent<ObjectivesItem>();
        objectivesItem.transform.position=transform.position;
         objectivesItem.transform.rotation=transform.rotation;
        objectivesItem.gameObject.layer=gameObject.layer;
        objectivesItem.uivBack=uivResult;
         
        objectivesItem.uivBack.transform.parent=objectivesItem.transform;
        objectivesItem.uitvCount=(UITextView)Instantiate(uitvCount,uitvCount.transform.position,uitvCount.transform.rotation);
        objectivesItem.uitvCount.transform.parent=objectivesItem.transform;
        objectivesItem.uitvCount.gameObject.layer=uitvCount.gameObject.layer;
        // fishUIInfo is optional, and the copy leaves it null when the original has none.
        if(fishUIInfo!=null) {
            objectivesItem.fishUIInfo=(FishUIInfo)fishUIInfo.Copy();
            objectivesItem.fishUIInfo.transform.parent=objectivesItem.transform;
        }
        objectivesItem.type=type;
        return objectivesItem;
    }
}
