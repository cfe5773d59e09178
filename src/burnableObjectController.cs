/*
 * Lights a lighter when particles hit it and puts it out after timeBeforeSnuffOut seconds. The
 * result is reported through objectActivityController state: active while lit, lose while not lit.
 */
using UnityEngine;
using System;
using Boo.Lang;
using System.Collections;
using System.Collections.Generic;

[Serializable]
public class burnableObjectController : MonoBehaviour {
    public GameObject  lighterBurn;
    public float timeBeforeSnuffOut;
    private GameObject  lighter;
    private bool  lighterIsLit;
    private objectActivityController.objState  thisObjState;

    public void Awake  (){
        // Reads the current state from objectActivityController and sends it straight back before
        // the first Update.
        GetThisObjState();
        SetThisObjState();
        lighter = gameObject;
        lighterIsLit = false;
        lighterBurn.particleEmitter.emit = false;
    }

    public void  Update (){
        ConvertThisObjState();
        if (lighterIsLit)
        {
            StartCoroutine(SnuffLighterOut());
        }
    }

    public void  OnParticleCollision ( GameObject other  ){
        print(other.name);
        // Any particle collision lights it, whatever the source.
        lighterBurn.particleEmitter.emit = true;
        lighterIsLit = true;
    }

    public IEnumerator  SnuffLighterOut (){
        // After the delay, the whole object is deactivated along with its children.
        yield return new WaitForSeconds(timeBeforeSnuffOut);
        lighter.SetActiveRecursively(false);
        lighterIsLit = false;
    }

    private void  GetThisObjState (){
        thisObjState = gameObject.GetComponent<objectActivityController> ().curObjState;
    }

    private void  ConvertThisObjState (){
        // A message is sent only when the state changes, so an unlit lighter reports lose once
        // rather than every frame. For example, if Awake read active, the first Update switches it
        // to lose.
        if ((lighterIsLit && (thisObjState != objectActivityController.objState.active)))
        {
            print("it should be lit");
            thisObjState = objectActivityController.objState.active;
            SetThisObjState();
        }
        else
           if (!(lighterIsLit) && (thisObjState != objectActivityController.objState.lose))
           {
               print("it is not lit");
               thisObjState = objectActivityController.objState.lose;
               SetThisObjState();
           }
    }

    private void  SetThisObjState (){
        gameObject.SendMessage("SetCurrenObjectState", thisObjState);
    }
}
