// Stand-in for the Etcetera plugin's Android manager component (EtceteraAndroidManager). In the
// plugin it receives the native callbacks; the project only instantiates the prefab that carries
// it, so the component has nothing more to do here.
using UnityEngine;

public class EtceteraAndroidManager : MonoBehaviour
{
}
