/*
 * Watches the player car's speed, collisions and trigger contacts, and reports driving-rule events
 * to the one MyGameManager found in Awake. Update compares the floored speed with the latest
 * speed-limit tag to report overspeeding, and turns the number of overlapped parking-bay triggers
 * (up to four) into a fill gauge and a mission-complete check. OnTriggerEnter maps trigger tags
 * and names to manager calls, and some triggers are deactivated after their call. OnTriggerExit
 * reverses bay counts and re-arms the stop and yield checks, and OnTriggerStay looks for a halt
 * inside stop, yield, parking and named zones. Crash reports are gated by a flag that is set 3 s
 * after Start and again 2 s after each report.
 */
using UnityEngine;

public class DrivingRules : MonoBehaviour {

	MyGameManager GMObj;

	// Use this for initialization
	void Awake () {
		// Looked up once, before Start, so every handler below shares this single manager
		// reference.
		GMObj = GameObject.FindObjectOfType(typeof(MyGameManager)) as MyGameManager;
	}
	void Start() {
		// CrashBool starts false, so collisions in the first 3 seconds report no accident.
		Invoke ("TrueCrashBool", 3f);
	}
	
	// Update is called once per frame
	int CurrentSpeed;
	int CurrentSpeed2;

	void Update () {
	
		CurrentSpeed2 = Mathf.FloorToInt(this.gameObject.GetComponent<RCC_CarControllerV3>().speed);
		// Overspeeding means more than 10 over the limit: with targetSpeed 50, a speed of 61
		// reports and 60 does not. The flag then blocks further reports until speed drops back to
		// 50 or below.
		if (CurrentSpeed2 > targetSpeed + 10 && overSpeedingBool) {
			GMObj.OverSpeedFunction (); overSpeedingBool = false;
		}
		if(CurrentSpeed2 <= targetSpeed) {
			overSpeedingBool = true;
		}
	
		// parkingStatus counts the bay triggers the car overlaps, so dividing by 4 gives the gauge
		// fraction, e.g. 3 bays give 0.75. Lerp with deltaTime*5 eases the gauge toward that value
		// instead of jumping, and the gauge is touched only in scene index 1.
		parkingSignStatus = parkingStatus/4;
		if(Application.loadedLevel == 1) {
			GMObj.ParkingSign.fillAmount = Mathf.Lerp (GMObj.ParkingSign.fillAmount,parkingSignStatus,Time.deltaTime*5);
		}
		CurrentSpeed = Mathf.FloorToInt(this.gameObject.GetComponent<RCC_CarControllerV3>().speed);
		// Completion needs the floored speed at 0 or below, so any speed under 1 counts, with all
		// four bay triggers overlapped. Clearing the flag makes the window open once.
		if (CurrentSpeed <= 0 && parkingStatus == 4 && MissionCompleteBool) {
			GMObj.CompleteWindow (); MissionCompleteBool = false;
		}
	}
	/// <summary>
	/// One-shot guards for the stop and yield checks in OnTriggerStay, re-armed when the car leaves
	/// those zones.
	/// </summary>
	bool StopOneTime = true;
	bool YieldOneTime = true;
	bool CrashBool;
	void OnCollisionEnter(Collision col) {
		// Any collision except with a "Bracker"-tagged object counts as an accident while armed.
		// Re-arming only after 2 seconds keeps one impact from reporting repeatedly.
		if(col.gameObject.tag != "Bracker" && CrashBool) {
			GMObj.Accident (); CrashBool = false; Invoke ("TrueCrashBool", 2);
		}
	}
	public void TrueCrashBool() {
		CrashBool = true;
	}
	/// <summary>
	/// 1000 acts as "no limit" until a speed-limit trigger sets a real value.
	/// </summary>
	int targetSpeed = 1000;
	bool overSpeedingBool = true;
	bool OneTime = true;
	/// <summary>
	/// Each check is a separate if, so a trigger whose name and tag both match gets both calls.
	/// Triggers deactivated with SetActive(false) stop firing while inactive.
	/// </summary>
	void OnTriggerEnter(Collider col) {
	
		if(col.gameObject.name == "ID") {
			GMObj.IndicatorBoolDisablerFunc ();
		}
		//////////////TrafficSigns/////////////////
		if(col.gameObject.tag == "DoubleLine") {
			GMObj.DoubleLineFunction ();
		}
		if(col.gameObject.tag == "Enter") {
			GMObj.EnterFromHere (); col.gameObject.SetActive (false);
		}
		if(col.gameObject.tag == "DoNotEnter") {
			GMObj.DonotEnter (); col.gameObject.SetActive (false);
		}
		if(col.gameObject.tag == "UTF") {
			GMObj.UTFFunc (); col.gameObject.SetActive (false);
		}
		if(col.gameObject.tag == "UTNF") {
			GMObj.UTNFFunc (); col.gameObject.SetActive (false);
		}
		if(col.gameObject.tag == "UTI") {
			GMObj.UTIFunction ();
		}
		if(col.gameObject.tag == "RT") {
			GMObj.RTFUnnc (); col.gameObject.SetActive (false);
		}
		if(col.gameObject.tag == "NRT") {
			GMObj.NRTFUnnc (); col.gameObject.SetActive (false);
		}
		if(col.gameObject.tag == "NRTI") {
			GMObj.NRTIFunction ();
		}
		if(col.gameObject.tag == "NP") {
			GMObj.NPIFuntion ();
		}
		if(col.gameObject.tag == "RO") {
			GMObj.RSFFunct (); col.gameObject.SetActive (false);
		}
		if(col.gameObject.tag == "OW") {
			GMObj.RSFFunct (); col.gameObject.SetActive (false);
		}
		if(col.gameObject.tag == "OWN") {
			GMObj.RSNFFunct (); col.gameObject.SetActive (false);
		}
		if(col.gameObject.tag == "DNP") {
			GMObj.RSNFFunct (); col.gameObject.SetActive (false);
		}
		if(col.gameObject.tag == "RSNF") {
			GMObj.RSNFFunct (); col.gameObject.SetActive (false);
		}
		if(col.gameObject.tag == "KRNF") {
			GMObj.RSNFFunct ();
		}
		if(col.gameObject.tag == "DHI") {
			GMObj.DHIFUBNC ();
		}
		if(col.gameObject.tag == "ROI") {
			GMObj.ROInstruction ();
		}
		if(col.gameObject.tag == "SRI") {
			GMObj.SRIFucntion ();
		}
		if(col.gameObject.tag == "LO") {
			GMObj.RSFFunct (); col.gameObject.SetActive (false);
		}
		if(col.gameObject.tag == "LOI") {
			GMObj.LOInstruction ();
		}
		if(col.gameObject.tag == "SORI") {
			GMObj.SORInstruction ();
		}
		if(col.gameObject.tag == "BTR") {
			GMObj.BTRInstruction ();
		}
		if(col.gameObject.tag == "BLTRI") {
			GMObj.BLTRIFunct ();
		}
		if(col.gameObject.tag == "SSI") {
			GMObj.SSIFunc ();
		}
		if(col.gameObject.tag == "RoundI") {
			GMObj.RoundIFunction ();
		}
		if(col.gameObject.tag == "P1B") {
			GMObj.P1B ();
		}
		if(col.gameObject.tag == "P2B") {
			GMObj.P2B ();
		}
		if(col.gameObject.tag == "P3B") {
			GMObj.P3B ();
		}
		if(col.gameObject.tag == "P4B") {
			GMObj.P4B ();
		}
		if(col.gameObject.tag == "P5B") {
			GMObj.P5B ();
		}
		if(col.gameObject.tag == "P6B") {
			GMObj.P6B ();
		}
		if(col.gameObject.tag == "RCI") {
			GMObj.RoadClosedFunction ();
		}
		if(col.gameObject.tag == "RUCI") {
			GMObj.RoadUCFunction ();
		}
		if(col.gameObject.tag == "OWI") {
			GMObj.OneWayFunction ();
		}
		if(col.gameObject.tag == "SBI") {
			GMObj.SBIFUNC ();
		}
		if(col.gameObject.tag == "PI") {
			GMObj.PedIFunc ();
		}
		if(col.gameObject.tag == "SZI") {
			GMObj.SZIFUNC ();
		}
		if(col.gameObject.tag == "SLI") {
			GMObj.SLIFunc ();
		}
		if(col.gameObject.tag == "KRI") {
			GMObj.KRIFUNC ();
		}
		if(col.gameObject.tag == "KLI") {
			GMObj.KLIFUNC ();
		}
		if(col.gameObject.tag == "DPI") {
			GMObj.DPIFUNC ();
		}
		if(col.gameObject.tag == "QLI") {
			GMObj.QLIFUNC ();
		}
		if(col.gameObject.tag == "PWCI") {
			GMObj.PWCIFUNC ();
		}
		if(col.gameObject.name == "IndicatorI") {
			GMObj.IndicatorIFunc ();
		}
		if(col.gameObject.tag == "P7B") {
			GMObj.P7B ();
		}
		if(col.gameObject.tag == "P8B") {
			GMObj.P8B ();
		}
		if(col.gameObject.tag == "P9B") {
			GMObj.P9B ();
		}
		if(col.gameObject.tag == "P1") {
			GMObj.P1 ();
		}
		if(col.gameObject.tag == "P2") {
			GMObj.P2 ();
		}
		if(col.gameObject.tag == "P3") {
			GMObj.P3 ();
		}
		if(col.gameObject.name.StartsWith("PYes")) {
			GMObj.RSNFFunct();
		}
		if(col.gameObject.tag == "PAS1") {
			GMObj.PAS1();
		}
		if(col.gameObject.tag == "PAS2") {
			GMObj.PAS2();
		}
		if(col.gameObject.tag == "PAS3") {
			GMObj.PAS3();
		}
		if(col.gameObject.tag == "PAS4") {
			GMObj.PAS4();
		}
		if(col.gameObject.tag == "PAS5") {
			GMObj.PAS5();
		}
		if(col.gameObject.tag == "PAS6") {
			GMObj.PAS6();
		}
		if(col.gameObject.tag == "PAS7") {
			GMObj.PAS7();
		}
		if(col.gameObject.name == "OAT") {
			GMObj.OFFALLTRAFFIC();
		}
		if(col.gameObject.name == "OAAT") {
			GMObj.OFFALLTRAFFIC2();
		}
		if(col.gameObject.name == "OAAT3") {
			GMObj.OFFALLTRAFFIC3();
		}
		if(col.gameObject.name == "OAAAF") {
			GMObj.TAS4();
		}
		if(col.gameObject.name == "OAAAAF") {
			GMObj.Caller();
		}
		if(col.gameObject.name == "TestTraffic") {
			GMObj.OnTestTraffic();
		}
		if(col.gameObject.name == "OnAllTraffic") {
			GMObj.OnAllTraffic();
		}
		if(col.gameObject.name == "ParkInReverse") {
			GMObj.ParkinReverse();
		}
		
		// Only these seven tag strings reach int.Parse, so the parse always gets a valid number.
		// The new limit applies from the next Update.
		if(col.gameObject.tag == "30" || col.gameObject.tag == "40" || col.gameObject.tag == "50" || col.gameObject.tag == "60" || col.gameObject.tag == "70" || col.gameObject.tag == "80" || col.gameObject.tag == "100") {
			targetSpeed = int.Parse(col.gameObject.tag);
		}
		/////////////////End//////////////////////
	
		///////////////////Parking////////////////
		if(col.gameObject.tag == "1") {
			// Each bay tag adds one to the count. The first bay hit also detaches the object at
			// path AngleParking/Plane from its parent, and OneTime limits that to once per
			// component.
			parkingStatus++;
			GMObj.ParkingSignBack.SetActive (true);
			if(OneTime) {
				GameObject.Find ("AngleParking/Plane").transform.SetParent(null);
				OneTime = false;
			}
		}
		if(col.gameObject.tag == "2") {
			parkingStatus++;
			GMObj.ParkingSignBack.SetActive (true);
			if(OneTime) {
				GameObject.Find ("AngleParking/Plane").transform.SetParent(null);
				OneTime = false;
			}
		}
		if(col.gameObject.tag == "3") {
			parkingStatus++;
			GMObj.ParkingSignBack.SetActive (true);
			if(OneTime) {
				GameObject.Find ("AngleParking/Plane").transform.SetParent(null);
				OneTime = false;
			}
		}
		if(col.gameObject.tag == "4") {
			parkingStatus++;
			GMObj.ParkingSignBack.SetActive (true);
			if(OneTime) {
				GameObject.Find ("AngleParking/Plane").transform.SetParent(null);
				OneTime = false;
			}
		}
		/////////////////End///////////////////////
	}
	/// <summary>
	/// Leaving a bay trigger undoes its count, so parkingStatus tracks the bays overlapped right
	/// now. Leaving a stop or yield zone re-arms its one-shot check.
	/// </summary>
	void OnTriggerExit(Collider col) {
		if(col.gameObject.name == "ID") {
			GMObj.IndicatorBoolEnablerFunc ();
		}
		if(col.gameObject.tag == "Stop") {
			GMObj.StopFunctionExit (); StopOneTime = true;
		}
		if(col.gameObject.tag == "Yield") {
			GMObj.YieldFunctionExit (); YieldOneTime = true;
		}
		// Light calls fire on exit, once the car has passed through the signal zone, so the colour
		// is judged at that moment.
		if(col.gameObject.tag == "Red") {
			GMObj.RedLightFunc();
		}
		if(col.gameObject.tag == "Green" || col.gameObject.tag == "Yellow") {
			GMObj.GreenLightFunc();
		}
		if(col.gameObject.tag == "1") {
			parkingStatus--;
		}
		if(col.gameObject.tag == "2") {
			parkingStatus--;
		}
		if(col.gameObject.tag == "3") {
			parkingStatus--;
		}
		if(col.gameObject.tag == "4") {
			parkingStatus--;
		}
	}
	void OnTriggerStay(Collider col) {
		// Any "Parking"-tagged zone except the one named AngleParking completes the mission on a
		// stop, without needing the four-bay count.
		if(col.gameObject.tag == "Parking" && col.gameObject.name != "AngleParking") {
			CurrentSpeed = Mathf.FloorToInt(this.gameObject.GetComponent<RCC_CarControllerV3>().speed);
			if (CurrentSpeed <= 0 && MissionCompleteBool) {
				GMObj.CompleteWindow (); MissionCompleteBool = false;
			}
		}
		if(col.gameObject.tag == "Stop") {
			if(StopOneTime) {
				CurrentSpeed = Mathf.FloorToInt(this.gameObject.GetComponent<RCC_CarControllerV3>().speed);
				// A stop needs a full halt (floored speed 0 or below), while a yield only needs
				// slowing to 20 or below. Each reports once until exiting the zone re-arms it.
				if(CurrentSpeed <= 0) {
					GMObj.StopFunctionStay (); StopOneTime = false;
				}
			}
		}
		if(col.gameObject.tag == "Yield") {
			if(YieldOneTime) {
				CurrentSpeed = Mathf.FloorToInt(this.gameObject.GetComponent<RCC_CarControllerV3>().speed);
				if(CurrentSpeed <= 20) {
					GMObj.YieldFunctionStay (); YieldOneTime = false;
				}
			}
		}
		if(col.gameObject.name == "DNEI0" || col.gameObject.name == "DNEI1") {
			CurrentSpeed = Mathf.FloorToInt(this.gameObject.GetComponent<RCC_CarControllerV3>().speed);
			if(CurrentSpeed <= 0) {
				// The zone is deactivated first, then its name is passed so the manager can tell
				// which of the two was reached.
				col.gameObject.SetActive(false);
				GMObj.InstructionParkingFunctionDonotEnter (col.gameObject.name);
			}
		}
	}
	/// <summary>
	/// Shared by Update and OnTriggerStay, so whichever path completes first opens the window, and
	/// neither opens it again.
	/// </summary>
	bool MissionCompleteBool = true;
	float Timer;
	float parkingStatus;
	float parkingSignStatus;
}
