// Stand-in for Realistic Car Controller (not the vehicle physics): holders of the values that the
// game reads and writes. The host sets a car's speed and steer angle, as driving would.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    /// <summary>km/h.</summary>
    public float speed;
    public RCC_WheelCollider FrontRightWheelCollider;
    public bool semiAutomaticGear;
    public bool repairNow;
}

public class RCC_WheelCollider : MonoBehaviour
{
    public WheelCollider wheelCollider => GetComponent<WheelCollider>();
}

public class RCC_Camera : MonoBehaviour
{
    public RCC_CarControllerV3 playerCar;
}

public class RCC_Settings
{
    public static RCC_Settings instance { get; } = new RCC_Settings();
    public float gyroSensitivity;
    public float UIButtonSensitivity;
    public bool useSteeringWheelForSteering;
    public bool useAccelerometerForSteering;
}

public class RCC_UIDashboardButton : MonoBehaviour
{
    public bool pressed;
    public void OnClicked() => pressed = !pressed;
}

public class RCC_UIController : MonoBehaviour { }
public class RCC_UISteeringWheelController : MonoBehaviour { }

public class RCC_MobileButtons : MonoBehaviour
{
    public RCC_UIController gasButton, brakeButton, leftButton, rightButton;
    public RCC_UISteeringWheelController steeringWheel;
}

public class RCC_PhotonDemo : MonoBehaviour
{
    public RCC_CarControllerV3[] selectableVehicles;
}

public class RCC_PhotonManager : MonoBehaviour
{
    void Start() => PhotonNetwork.ConnectUsingSettings();
    public void PhotonDiscom() => PhotonNetwork.Disconnect();
}
