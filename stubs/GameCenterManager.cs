// Stand-in for the Game Center plugin's manager component (GameCenterManager). In the plugin it
// receives the native callbacks; the project only instantiates the prefab that carries it, so
// the component has nothing more to do here.
using UnityEngine;

public class GameCenterManager : MonoBehaviour
{
}
