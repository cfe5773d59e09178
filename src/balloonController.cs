/*
 * Floats a balloon upward at 2 units per second along its local up direction during play. Once its
 * state is active, it reports that state to its own components and deactivates itself along with
 * its children.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class balloonController : MonoBehaviour {
    public objectActivityController.objState  thisObjState;
    private GameObject  thisBalloon;

    public void  Start (){
        thisBalloon = gameObject;
    }

    public void  Update (){
        ConvertThisObjState();
        if (gameStates.gameState == gameStates.player.play)
            thisBalloon.transform.Translate(Vector3.up * (Time.deltaTime * 2));
    }

    private void  ConvertThisObjState (){
        if (thisObjState == objectActivityController.objState.active)
        {
            thisObjState = objectActivityController.objState.active;
            SetThisObjState();
            gameObject.SetActiveRecursively(false);
        }
    }

    private void  SetThisObjState (){
        gameObject.SendMessage("SetCurrenObjectState", thisObjState);
    }
}
