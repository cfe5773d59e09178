/*
 * Reacts when the rocketWeasel or the weight hits the button while its animation is idle: it lets
 * the chain move on and plays buttonPressed. The static isButtonHit flag, set by ActivateObject,
 * is shared by every button and cleared on Awake and while a level is loading.
 */
using UnityEngine;
using System;
using Boo.Lang;

[Serializable]
public class buttonController : MonoBehaviour {
    public GameObject  buttonClick;
    public static bool  isButtonHit;

    public void  Awake (){
        if (isButtonHit)
           isButtonHit = false;
    }

    public void  OnCollisionEnter ( Collision other  ){
        if ((other.gameObject.name=="rocketWeasel") && (!(animation.isPlaying)))
        {
            characterController.passedToNextLink = true;
            animation.Play("buttonPressed");
        }
        if ((other.gameObject.name=="weight") && (!(animation.isPlaying)))
        {
            characterController.passedToNextLink = true;
            animation.Play("buttonPressed");
        }
    }

    public void  ActivateObject (){
        buttonClick.audio.Play();
        isButtonHit = true;
    }

    public void  Update (){
        if (Application.isLoadingLevel)
           isButtonHit = false;
    }
}
