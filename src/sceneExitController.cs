/*
 * Removes this object with a puff effect when the game reaches the win state, or when it collides
 * with the object named hoovesSpriteAndAnimation or ball01(Clone).
 */
using System;
using Boo.Lang;
using UnityEngine;

[Serializable]
public class sceneExitController : MonoBehaviour
{
    public GameObject exitPuff;

    private GameObject thisActor;

    public virtual void Start()
    {
        thisActor = base.gameObject;
    }

    public virtual void Update()
    {
        // Deactivating the object stops its Update, so the win puff spawns once.
        if (gameStates.gameState == gameStates.player.win)
        {
            UnityEngine.Object.Instantiate(exitPuff, base.transform.position, Quaternion.identity);
            thisActor.SetActiveRecursively(false);
        }
    }

    public virtual void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.name == "hoovesSpriteAndAnimation")
        {
            Instantiate(exitPuff, base.transform.position, Quaternion.identity);
            thisActor.SetActiveRecursively(false);
            return ;
        }
        if (other.gameObject.name == "ball01(Clone)")
        {
            Instantiate(exitPuff, base.transform.position, Quaternion.identity);
            thisActor.SetActiveRecursively(false);
            return ;
        }
    }
}
