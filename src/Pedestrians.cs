/*
 * Moves a pedestrian or a ghost car around the waypoints under PathGroup and counts walkers in
 * pedestrian boxes by renaming those boxes. Start builds the waypoint list. Update turns toward
 * the current waypoint every frame, moves only when ifGhostcar is set, and advances the index on
 * arrival. The trigger callbacks rename PBox-tagged objects, and AIMove's sensors read those names
 * to decide whether to stop.
 */
using System.Collections.Generic;
using UnityEngine;

public class Pedestrians : MonoBehaviour
{
    public List<Transform> transformsWayPoints = null;
    public Transform PathGroup;
    private Transform _me;
    public int intAICounter;
    public float distFrompath;
    public bool ifGhostcar;
    public float xvalue;
    public float yvalue;
    public float zvalue;

    // Use this for initialization
    void Start()
    {
        if (!_me) { _me = transform; }
        #region AI waypoints
        Transform[] pathTransform = PathGroup.GetComponentsInChildren<Transform>();
        transformsWayPoints = new List<Transform>();
        for (int i = 0; i < pathTransform.Length; i++)
        {
            if (pathTransform[i] != PathGroup)
            {
                transformsWayPoints.Add(pathTransform[i]);
            }
        }
        #endregion
    }

    // Update is called once per frame
    void Update()
    {
        // Only the ghost car moves here, at a fixed 5 units per second; otherwise this script
        // changes rotation only, never position.
        if (ifGhostcar)
        {
            float step = 5f * Time.deltaTime;
            transform.position = Vector3.MoveTowards
                (transform.position, transformsWayPoints[intAICounter].position, step);
        }

        _me.rotation = Quaternion.Slerp(_me.rotation,
            Quaternion.LookRotation(transformsWayPoints[intAICounter].position * Time.deltaTime - _me.position * Time.deltaTime), Time.deltaTime * 2f);
        _me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);

        // Uses the same flattened, local-space arrival test as AIMove, with distFrompath as the
        // arrival radius.
        Vector3 targetDir = transform.InverseTransformPoint(new Vector3(transformsWayPoints[intAICounter].position.x, transform.position.y, transformsWayPoints[intAICounter].position.z));
        if (targetDir.magnitude <= distFrompath)
        {
            intAICounter++;
            if (intAICounter >= transformsWayPoints.Count)
            {
                intAICounter = 0;

                // When the index wraps, a ghost car jumps to the local position (xvalue, yvalue,
                // zvalue), so each lap starts from the same spot instead of driving back from the
                // last waypoint.
                if (ifGhostcar)
                {
                    Vector3 pos = gameObject.transform.localPosition;
                    pos.x = xvalue;
                    pos.y = yvalue;
                    pos.z = zvalue;
                    gameObject.transform.localPosition = pos;
                }
            }
        }

    }

    /// <summary>
    /// The box name counts walkers inside: PNo for none, PYes for one, and one more "Yes" for each
    /// further walker. AIMove stops for any name but PNo.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag == "PBox")
        {
            if (col.gameObject.name == "PNo")
            {
                col.gameObject.name = "PYes";
            }
            else if (col.gameObject.name.StartsWith("PYes"))
            {
                col.gameObject.name += "Yes";
            }
        }
    }

    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag == "PBox")
        {
            // Removes one trailing Yes: PYesYesYes becomes PYesYes, and PYesYes becomes PYes. A
            // box whose name matches neither pattern is left unchanged on both enter and exit.
            if (col.gameObject.name.StartsWith("PYesYes"))
            {
                col.gameObject.name = col.gameObject.name.Remove(col.gameObject.name.Length - 3);
            }
            else if (col.gameObject.name == "PYes")
            {
                col.gameObject.name = "PNo";
            }
        }
    }
}
