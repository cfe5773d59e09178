/*
 * Holds one static flag, shared by all instances, that CollectibleManager reads and clears.
 */
using UnityEngine;

public class PropInteractivityController : MonoBehaviour
{
    public static bool Found;
}
