/*
 * A collectible that, on interaction, hides itself, plays an optional sound, adds its keyValue to
 * the inventory, and turns an optional related particle off and a target particle on.
 */
using UnityEngine;

public class DressCollection : Intractable
{
    public AudioSource collectAudio;

    public GameObject relatedParticle;

    public GameObject targetParticle;

    bool isPlayerInRange = false;


	public override void Interact()
	{
		this.gameObject.SetActive(false);
		if (collectAudio) 
		{
		collectAudio.Play();
		}

		inventoryManager.AddKeyToInventory(keyValue);

        if (relatedParticle)
        {
            relatedParticle.SetActive (false);
        }

        if (targetParticle)
        {
            targetParticle.SetActive(true);
        }
        
	}
}
