/*
 * Hides the bee swarm object at start. When the rocketWeasel hits the hive, it shows the swarm and
 * plays its beeSwarm animation.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class beehiveController : MonoBehaviour {
    public GameObject  beeHiveAnim;
    private GameObject  thisBeehive;

    public void  Start (){
        thisBeehive = gameObject;
        beeHiveAnim.active=false;
        print("its a hit");
    }

    public void  OnCollisionEnter ( Collision other  ){
        if (other.gameObject.name=="rocketWeasel")
        {
            beeHiveAnim.active=true;
            beeHiveAnim.animation.Play("beeSwarm");
        }
    }
}
