/*
 * Holds the static CamChangerRight flag true while a collider overlaps this trigger and clears it
 * on exit.
 */
using UnityEngine;

public class camChngerRight : MonoBehaviour {
public static bool CamChangerRight;
	void OnTriggerEnter(Collider other)
	{
		CamChangerRight = true;
	}
	void OnTriggerStay(Collider other){
		CamChangerRight = true;
	}
	void OnTriggerExit(Collider other)
	{
		CamChangerRight = false;
	}
}
