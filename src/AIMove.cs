/*
 * Drives a vehicle around a loop of waypoints and halts it while short raycasts ahead hit a
 * blocking object. Start collects the waypoints under PathGroup and schedules Sensors every half
 * second. Sensors only sets the five Stop flags. LateUpdate reads those flags each frame to choose
 * the speed, spin the tyres, move and turn toward the current waypoint, and advance the index. A
 * trigger named Destroyer removes the vehicle when DestroyMe is set.
 */
using System.Collections.Generic;
using UnityEngine;

public class AIMove : MonoBehaviour
{
    /// <summary>
    /// Start fills this from PathGroup's descendants in hierarchy order, replacing any value set in
    /// the inspector.
    /// </summary>
    public List<Transform> transformsWayPoints = null;
    public Transform PathGroup;
    /// <summary>
    /// LateUpdate overwrites this every frame with 0 or 8, so an inspector value only affects the
    /// first frame's step.
    /// </summary>
    public float speed;
    private Transform _me;
    /// <summary>
    /// Index of the current target waypoint; it wraps to 0 after the last one.
    /// </summary>
    public int intAICounter;
    public GameObject gobjTyre1;
    public GameObject gobjTyre2;
    public GameObject gobjTyre3;
    public GameObject gobjTyre4;
    public GameObject gobjTyre5;
    public GameObject gobjTyre6;
    /// <summary>
    /// When false, gobjTyre5 and gobjTyre6 are never touched and may be left unassigned.
    /// </summary>
    public bool sixTyres;

    /// <summary>
    /// Ray geometry: rays start frontSensorstartpoint ahead of the pivot and are raised by
    /// sensorPlace on world Y. Side rays are offset by frontSensorSideDist, angled rays are turned
    /// by frontSensorAngle degrees, and every ray reaches sensorLength.
    /// </summary>
    public float sensorLength = 5f;
    public float frontSensorstartpoint = 4.19f;
    public float frontSensorSideDist = 1.28f;
    public float frontSensorAngle = 30f;
    public float sensorPlace = 0f;
    /// <summary>
    /// There is one flag per ray. Sensors sets each flag, and it holds until Sensors runs again;
    /// any true flag stops the vehicle.
    /// </summary>
    private bool Stop1;
    private bool Stop2;
    private bool Stop3;
    private bool Stop4;
    private bool Stop5;
    private bool TyresRotating;
    /// <summary>
    /// Arrival radius: once the flattened distance to the current waypoint is at most this, the
    /// next waypoint becomes the target.
    /// </summary>
    public float distFrompath;
    public bool DestroyMe;
    void Start()
    {
        TyresRotating = true;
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
        // Sensors first runs 0.1 s after Start and then every 0.5 s, so a stop or restart can lag
        // a detection by up to half a second.
        InvokeRepeating("Sensors", .1f, .5f);
    }

    void LateUpdate()
    {
        // Uses the speed chosen in the previous frame, because the Stop check below runs after the
        // move.
        float step = speed * Time.deltaTime;
        // MoveTowards never overshoots, so when the step exceeds the remaining distance the
        // vehicle lands exactly on the waypoint.
        transform.position = Vector3.MoveTowards
            (transform.position, transformsWayPoints[intAICounter].position, step);

        // Both points are scaled by the same deltaTime, so the look direction equals target minus
        // position. A slerp factor of 2*deltaTime turns the body gradually instead of snapping.
        _me.rotation = Quaternion.Slerp(_me.rotation,
            Quaternion.LookRotation(transformsWayPoints[intAICounter].position * Time.deltaTime - _me.position * Time.deltaTime), Time.deltaTime * 2f);
        // Keeps only the heading, so the body stays level even when waypoints differ in height.
        _me.eulerAngles = new Vector3(0, _me.eulerAngles.y, 0);
        if (Stop1 || Stop2 || Stop3 || Stop4 || Stop5)
        {
            speed = 0f;
            TyresRotating = false;
        }
        else
        {
            speed = 8f;
            TyresRotating = true;
        }

        if (TyresRotating)
        {
            // Tyres spin 500 degrees per second about their own X axis, and only while the vehicle
            // is moving.
            gobjTyre1.transform.Rotate(Time.deltaTime * 500, 0, 0);
            gobjTyre2.transform.Rotate(Time.deltaTime * 500, 0, 0);
            gobjTyre3.transform.Rotate(Time.deltaTime * 500, 0, 0);
            gobjTyre4.transform.Rotate(Time.deltaTime * 500, 0, 0);
            if (sixTyres)
            {
                gobjTyre5.transform.Rotate(Time.deltaTime * 500, 0, 0);
                gobjTyre6.transform.Rotate(Time.deltaTime * 500, 0, 0);
            }
        }

        // The waypoint is moved to the vehicle's height and converted to local space, so only
        // horizontal distance counts, scaled by the transform. Example: with distFrompath 2, a
        // waypoint 1.5 units away horizontally but 3 units higher counts as reached.
        Vector3 targetDir = transform.InverseTransformPoint(new Vector3(transformsWayPoints[intAICounter].position.x, transform.position.y, transformsWayPoints[intAICounter].position.z));
        if (targetDir.magnitude <= distFrompath)
        {
            intAICounter++;
            // After the last waypoint the index returns to 0, so the path is a closed loop. An
            // empty list makes the indexing above throw, so PathGroup needs at least one child.
            if (intAICounter >= transformsWayPoints.Count)
            {
                intAICounter = 0;
            }
        }
    }
    /// <summary>
    /// Casts five rays: straight ahead from the centre, right and left start points, plus one
    /// angled ray from each side point. Each ray sets its own flag, which is true only when its
    /// nearest hit is tagged Traffic, Red, Player or Yellow, or has a name starting with PYes.
    /// </summary>
    void Sensors()
    {
        Vector3 sensorStart = Vector3.zero;

        RaycastHit hit;

        // A positive angle about the up axis turns toward the right. front3f is cast from the
        // right start point and front4f from the left.
        Vector3 front3f = Quaternion.AngleAxis(frontSensorAngle, transform.up) * transform.forward;
        Vector3 front4f = Quaternion.AngleAxis(-frontSensorAngle, transform.up) * transform.forward;
        sensorStart = transform.position;
        sensorStart += transform.forward * frontSensorstartpoint;
        sensorStart.y += sensorPlace;


        // Raycast reports only the nearest collider, so a nearer non-matching hit clears the flag
        // just as a miss does.
        if (Physics.Raycast(sensorStart, transform.forward, out hit, sensorLength))
        {
            // PYes, PYesYes and so on are the names Pedestrians gives a PBox while walkers are inside it.
            if (hit.transform.tag == "Traffic" || hit.transform.tag == "Red" || hit.transform.tag == "Player" || hit.transform.tag == "Yellow" || hit.transform.name.StartsWith("PYes"))
            {
                Debug.DrawLine(sensorStart, hit.point, Color.blue);
                Stop1 = true;
            }
            else
            {
                Stop1 = false;
            }
        }
        else
        {
            Stop1 = false;
        }
        // Shifts the start point to the right side; both the straight and the angled right rays
        // use it.
        sensorStart += transform.right * frontSensorSideDist;
        if (Physics.Raycast(sensorStart, transform.forward, out hit, sensorLength))
        {
            if (hit.transform.tag == "Traffic" || hit.transform.tag == "Red" || hit.transform.tag == "Player" || hit.transform.tag == "Yellow" || hit.transform.name.StartsWith("PYes"))
            {
                Debug.DrawLine(sensorStart, hit.point, Color.blue);
                Stop2 = true;
            }
            else
            {
                Stop2 = false;

            }
        }
        else
        {
            Stop2 = false;
        }
        if (Physics.Raycast(sensorStart, front3f, out hit, sensorLength))
        {
            if (hit.transform.tag == "Traffic" || hit.transform.tag == "Red" || hit.transform.tag == "Player" || hit.transform.tag == "Yellow" || hit.transform.name.StartsWith("PYes"))
            {
                Debug.DrawLine(sensorStart, hit.point, Color.blue);
                Stop3 = true;
            }
            else
            {
                Stop3 = false;

            }
        }
        else
        {
            Stop3 = false;
        }

        // Rebuilds the start point from the pivot, then shifts it left for the two left rays.
        sensorStart = transform.position;
        sensorStart += transform.forward * frontSensorstartpoint;
        sensorStart.y += sensorPlace;
        sensorStart -= transform.right * frontSensorSideDist;
        if (Physics.Raycast(sensorStart, transform.forward, out hit, sensorLength))
        {
            if (hit.transform.tag == "Traffic" || hit.transform.tag == "Red" || hit.transform.tag == "Player" || hit.transform.tag == "Yellow" || hit.transform.name.StartsWith("PYes"))
            {
                Debug.DrawLine(sensorStart, hit.point, Color.blue);
                Stop4 = true;
            }
            else
            {
                Stop4 = false;
            }
        }
        else
        {
            Stop4 = false;
        }

        if (Physics.Raycast(sensorStart, front4f, out hit, sensorLength))
        {
            if (hit.transform.tag == "Traffic" || hit.transform.tag == "Red" || hit.transform.tag == "Player" || hit.transform.tag == "Yellow" || hit.transform.name.StartsWith("PYes"))
            {
                Debug.DrawLine(sensorStart, hit.point, Color.blue);
                Stop5 = true;
            }
            else
            {
                Stop5 = false;

            }
        }
        else
        {
            Stop5 = false;
        }




    }

    /// <summary>
    /// Removal needs both the exact name Destroyer and DestroyMe set; vehicles without the flag
    /// pass through.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {

        if (col.gameObject.name == "Destroyer" && DestroyMe == true)
        {
            Destroy(gameObject);
        }
    }
}
