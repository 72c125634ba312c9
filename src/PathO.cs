/*
 * Draws a route in the Scene view. Each gizmo pass rebuilds path from this object's descendants in
 * hierarchy order and joins consecutive points with RayColor lines.
 */
using System.Collections.Generic;
using UnityEngine;

public class PathO : MonoBehaviour
{

    public List<Transform> path;
    public Color RayColor = Color.white;

    void OnDrawGizmos()
    {
        Gizmos.color = RayColor;

        Transform[] pathTransform = transform.GetComponentsInChildren<Transform>();

        path = new List<Transform>();

        for (int j = 0; j < pathTransform.Length; j++)
        {
            if (pathTransform[j] != transform)
            {
                path.Add(pathTransform[j]);
            }
        }

        for (int i = 0; i < path.Count; i++)
        {
            Vector3 position = path[i].position;
            // The first point gets no wire sphere, because only points with a predecessor are
            // drawn.
            if (i > 0)
            {

                Vector3 previous = path[i - 1].position;

                Gizmos.DrawLine(previous, position);
                Gizmos.DrawWireSphere(position, 0.9f);
            }
        }
    }


}
