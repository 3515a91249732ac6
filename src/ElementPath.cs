/*
 * Builds a world-space point list that runs from the parent's position through each pathNode to
 * this object's own position. The list is refreshed on Awake and whenever editor gizmos draw.
 * Awake also removes any Camera on the object.
 */
using UnityEngine;

public class ElementPath : MonoBehaviour {
    public Vector3[] path;
    public GameObject[] pathNode;
	
    private void Awake () {
        UpdatePath();
        Camera cam=GetComponent<Camera>();
        if(cam!=null) {
            Destroy(cam);
        }
    }

    private void OnDrawGizmosSelected () {
        Gizmos.color=Color.red;
        UpdatePath();
        if(path.Length>1) {
            for(int i=1; i<path.Length; i++) {
                Gizmos.DrawLine(path[i-1],path[i]);
                Gizmos.DrawSphere(path[i],5.0f);
            }
        }
        Gizmos.DrawSphere(transform.position,10);
        Gizmos.color=Color.yellow;
        Gizmos.DrawRay(transform.position,transform.forward*100);
    }

    private void UpdatePath () {
        // The array is reallocated only on a length change. It requires a parent and non-null
        // pathNode entries; for example, three nodes give five points: parent, nodes 0 to 2, then
        // this object.
        if(path==null||path.Length!=2+pathNode.Length) {
            path=new Vector3[2+pathNode.Length];
        }
        path[0]=transform.parent.position;
        path[path.Length-1]=transform.position;
        for(int i=0; i<pathNode.Length; i++) {
            path[i+1]=pathNode[i].transform.position;
        }
    }
}
