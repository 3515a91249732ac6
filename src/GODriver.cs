/*
 * Moves a target transform along ElementPath points. Awake snaps the target to the starting node
 * and creates a Bezier position interpolator and a rotation interpolator. MoveToPoint builds the
 * destination's point list and starts it from the target's current position. If both interpolators
 * accept their input, it runs a timer whose rate drives interpolation on each tick. When time is
 * up, the target lands on the end point, node becomes the destination, and MoveStopped fires.
 */
using UnityEngine;
using System;

public class GODriver : MonoBehaviour {
    public IMoveInterp move;
    public IMoveInterp rot;
    public Transform target;
    public ElementPath node;
    private ElementPath nextNode;

    public Transform currentNode {
        get {
            return node.transform;
        }
    }
    public event Action<GODriver> MoveStopped;

	
    private void Awake () {
        target.position=node.transform.position;
        target.forward=node.transform.forward;
        move=new BezierCurvesInterp();
        rot=new TargetRotInterp(target);
    }

    public void MoveToPointImmediately (ElementPath path) {
        target.transform.position=path.transform.position;
        target.transform.rotation=path.transform.rotation;
    }

    public void MoveToPoint (ElementPath path,float time) {
        Vector3[] nPath=GetPath(path);
        if(nPath==null||nPath.Length==0) {
            nPath=new Vector3[1];
        }
        // The first point is overwritten with the target's current position, so the curve starts
        // where the target is; for example, a reversed path [node, n0, parent] becomes [target,
        // n0, parent].
        nPath[0]=target.position;
        if(move.Init(nPath)&&rot.Init(new Vector3[] { nextNode.transform.forward })) {
            var timer=Timer.Create<LateTimer>(gameObject);
            timer.SetTime(time);
            timer.OnTick+=OnTimerTick;
            // Both interpolators are sampled at 1 to land exactly on the final point and facing,
            // and then the timer is stopped.
            timer.OnTimeIsUp+=t => {
                target.position=move.PathInterpolation(1);
                target.forward=rot.PathInterpolation(1);
                node=nextNode;
                if(MoveStopped!=null) {
                    MoveStopped(this);
                }
                t.Stop();
            };
        }
    }

    private void OnTimerTick (Timer lt,float deltaTime) {
        float rate=lt.rate;
        target.position=move.PathInterpolation(rate);
        target.forward=rot.PathInterpolation(rate);
    }

    private Vector3 CalcForward (Vector3 p) {
        Vector3 result=p-transform.position;
        result.y=0;
        return Vector3.Normalize(result);
    }

    private Vector3[] GetPath (ElementPath ePath) {
        // When the destination's name matches the current node's parent, the current node's own
        // path is walked backwards, from the node back to that parent.
        if(currentNode.parent.name==ePath.name) {
            nextNode=ePath;
            Vector3[] result=new Vector3[node.path.Length];
            // The path is copied before reversing so the stored node.path stays unchanged.
            Array.Copy(node.path,result,node.path.Length);
            Array.Reverse(result);
            return result;
        }
        nextNode=ePath;
        // Cloned for the same reason, because MoveToPoint overwrites element 0.
        return nextNode.path==null?null:(Vector3[])nextNode.path.Clone();
    }
}
