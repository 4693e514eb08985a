/*
 * A collectable that, once interacted with, hops up, drifts halfway toward the player, hides
 * itself, and then may complete the level or point the player's arrow at a new target. Interact
 * starts the Collect coroutine, which calls OnActionCompleted when it ends, so a subclass can
 * override that step.
 */
using UnityEngine;
using System.Collections;

public class Tool : Intractable
{
	public AudioSource collectAudio;
	public GameObject relatedParticle;
	public GameObject targetParticle;
	public bool ShouldLevelCompleteAfterCollection;
	public bool ShouldChangeArrowAfterCollection;
	public Transform arrowTarget;
	// Use this for initialization
	protected override void Start()
	{
		base.Start();
	}

	public override void Interact()
	{
		StartCoroutine(Collect(gameObject));

		if (collectAudio)
		{
			collectAudio.Play();
		}

		hintManager.UpdateHint();

		if (relatedParticle)
		{
			relatedParticle.SetActive(false);
		}
		if (targetParticle)
		{
			targetParticle.SetActive(true);
		}
	}

	public IEnumerator Collect(GameObject collectObj)
	{
		soundMgr.PlaySound(SoundManager.SoundEfect.COLLECTION);
		float distance = Vector3.Distance(player.transform.position, collectObj.transform.position);

		// This is the point halfway along the line from the object to the player: a player 4 units
		// away gives a point 2 units toward them.
		Vector3 targetPoint = collectObj.transform.position + (player.transform.position - collectObj.transform.position).normalized * (distance * 0.5f);

		iTween.MoveTo(collectObj, iTween.Hash("y", collectObj.transform.position.y + 0.5f, "time", 0.5f));
		yield return new WaitForSeconds(0.5f);
		iTween.MoveTo(collectObj, iTween.Hash("position", targetPoint, "time", 0.5f));

		// The wait lasts one second while the second move takes half a second, so the move
		// finishes before the object is hidden.
		yield return new WaitForSeconds(1f);
		collectObj.SetActive(false);
		OnActionCompleted();
	}

	public virtual void ActionOnTap()
	{
	}

	public virtual void OnActionCompleted()
	{
		// for level 3, used in final particle tool element
		if (ShouldLevelCompleteAfterCollection)
		{
			FindObjectOfType<GameManager>().OnLevelComplete();
		}

		if (ShouldChangeArrowAfterCollection)
		{
			playerControler.myArrow.target = arrowTarget;
			if (!arrowTarget.gameObject.activeInHierarchy)
			{
				arrowTarget.gameObject.SetActive(true);
			}
		}
	}

}
