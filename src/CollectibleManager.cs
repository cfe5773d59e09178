/*
 * Each frame, polls a static flag; once it is set, logs a message, spawns a cloud copy at the
 * Collectible's position and rotation and a particle system at the spawn marker, then clears the
 * flag.
 */
using UnityEngine;

public class CollectibleManager : MonoBehaviour
{
    GameObject CloudQuestCollectible;
    public GameObject CloudPrefab;
    public GameObject Collectible;
    public ParticleSystem ParticleSystem;
    public GameObject ParticleSpawnLocation;

    private bool Found;
    private bool SpawnedCollectible;

    void Start()
    {
        Found = true;
        SpawnedCollectible = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Clearing the flag after spawning means one set yields one spawn; with several managers,
        // only the first to run that frame sees true.
        if (PropInteractivityController.Found == true)
        {
            CollectibleFound();
            ShowCollectible();
            PlayParticle();
            PropInteractivityController.Found = false;
        }
    }

    static void CollectibleFound()
    {
        Debug.Log("Found");
    }

    private void ShowCollectible()
    {
        // Only the newest cloud stays referenced here; earlier copies remain in the scene.
        CloudQuestCollectible = Instantiate(CloudPrefab, Collectible.transform.position, Collectible.transform.rotation);
        CloudQuestCollectible.SetActive(true);
    }

    private void PlayParticle()
    {
        ParticleSystem system = Instantiate(ParticleSystem, ParticleSpawnLocation.transform.position, ParticleSpawnLocation.transform.rotation);
        ParticleController particleControls = system.GetComponent<ParticleController>();
    }
}
