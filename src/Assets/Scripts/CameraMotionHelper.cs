using UnityEngine;

/// <summary>
/// Only holds a curve set in the inspector; it has no behaviour.
/// </summary>
public class CameraMotionHelper : MonoBehaviour
{
	public AnimationCurve curve;

    // Use this for initialization
    void Start () {
		
	}
	
    // Update is called once per frame
    void Update () {
		
	}
}
