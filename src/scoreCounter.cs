/*
 * Handles hits on a target: when a non-trigger collider enters this object's trigger, it marks the
 * next of three score slots and raises the chickenPop pitch. It then spawns feathers and dust,
 * plays the sound and hides itself. The hit count lives in scoreSubController.totalTargetsAquired,
 * shared by all targets, and each target's Start resets it to 0 and the pitch to 1.
 */
using System;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class scoreCounter : MonoBehaviour
{
    public Transform featherExplosion;

    public Transform dustCloud;

    public Transform camPos;

    public static int chickenCount;

    public virtual void Start()
    {
        scoreSubController.totalTargetsAquired = 0;
        int index = (int)soundController.soundsD["chickenPop"];
        GameObject[] sounds = soundController.sounds;
        sounds[RuntimeServices.NormalizeArrayIndex(sounds, index)].audio.pitch = 1f;
    }

    public virtual void TargetAquired()
    {
        // Only the first three hits fill curMetaScore, at the count before this hit; later hits
        // only raise the pitch. Pitch climbs 0.2 per hit from the 1 set in Start: 1.2, 1.4, 1.6
        // and on.
        if (scoreSubController.totalTargetsAquired < 3)
        {
            bool[] curMetaScore = scoreSubController.curMetaScore;
            curMetaScore[RuntimeServices.NormalizeArrayIndex(curMetaScore, scoreSubController.totalTargetsAquired)] = true;
            int index = (int)soundController.soundsD["chickenPop"];
            GameObject[] sounds = soundController.sounds;
            sounds[RuntimeServices.NormalizeArrayIndex(sounds, index)].audio.pitch = soundController.sounds[RuntimeServices.NormalizeArrayIndex(soundController.sounds, (int)soundController.soundsD["chickenPop"])].audio.pitch + 0.2f;
            return ;
        }
        if (scoreSubController.totalTargetsAquired >= 3)
        {
            int index = (int)soundController.soundsD["chickenPop"];
            GameObject[] sounds = soundController.sounds;
            sounds[RuntimeServices.NormalizeArrayIndex(sounds, index)].audio.pitch = soundController.sounds[RuntimeServices.NormalizeArrayIndex(soundController.sounds, (int)soundController.soundsD["chickenPop"])].audio.pitch + 0.2f;
            return ;
        }
    }

    public virtual void PlayTargetParticles()
    {
        UnityEngine.Object.Instantiate(featherExplosion, base.transform.position, Quaternion.identity);
        // Dust spawns one unit lower in Z than the target.
        UnityEngine.Object.Instantiate(dustCloud, new Vector3(base.transform.position.x, base.transform.position.y, base.transform.position.z - 1f), Quaternion.identity);
    }

    public virtual void PlayTargetSounds()
    {
        // The sound is placed at the target's X and Y but at the camera's Z.
        soundController.PlaySound((int)soundController.soundsD["chickenPop"], new Vector3(base.transform.position.x, base.transform.position.y, camPos.position.z));
    }

    public virtual void AdvanceToNextTarget()
    {
        scoreSubController.totalTargetsAquired = scoreSubController.totalTargetsAquired + 1;
    }

    public virtual void OnTriggerEnter(Collider other)
    {
        // Trigger colliders are ignored. TargetAquired must run before AdvanceToNextTarget so it
        // uses the count before this hit: the first hit marks slot 0.
        if (!other.isTrigger)
        {
            TargetAquired();
            PlayTargetParticles();
            PlayTargetSounds();
            AdvanceToNextTarget();
            base.gameObject.active = false;
            return ;
        }
    }
}
