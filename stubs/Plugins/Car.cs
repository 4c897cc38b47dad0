// Stand-in for the standard car asset's components. The game only switches them on and off;
// the engine stand-in moves the cars (the host's pos, rot and vel commands).
using UnityEngine;

public class CarController : MonoBehaviour { }
public class CarAudio : MonoBehaviour { }
public class CarUserControl : MonoBehaviour { }
