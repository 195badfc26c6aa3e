// Stand-in for the vehicle physics package: holds what the scripts read and set, and simulates nothing.
using UnityEngine;
namespace EVP
{
public class VehicleController : MonoBehaviour {
	// The car's forward (z) velocity.
	public float speed {
		get { return GetComponent<Rigidbody>().velocity.z; }
	}
	public void ResetVehicle(){
		GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
	}
}
public class VehicleDamage : MonoBehaviour {
	public bool m_repairing;
	public void ProcessRepair(){
	}
}
public class VehicleCameraController : MonoBehaviour {
	public int view;
	public void ChangeCamView(){
		view++;
	}
}
public class VehicleStandardInput {
	public static bool TiltControl;
}
}
