using UnityEngine;
using System.Collections;

public class Toy : MonoBehaviour
{

	/// <summary>
	/// Time to Destroy the toy if should_Destroy is on...
	/// </summary>
	[SerializeField]
	private int selfDestroyTime;

	/// <summary>
	/// Bool for destroying the toy after selfDestroyTime for Reusability of Toy Prefabs...
	/// </summary>
	[SerializeField]
	private bool should_Destroy;

	/// <summary>
	/// NPC toDistract.
	/// </summary>
	private WayPointMovement npcToDistract;

	void OnEnable()
	{
		// Restarts on every enable, so a pooled toy checks again each time it is thrown.
		StartCoroutine(CheckDistract());

		if (should_Destroy)
		{
			Invoke("SelfDestroy", selfDestroyTime);
		}
	}

	IEnumerator CheckDistract()
	{
		yield return new WaitForSeconds(0.5f);

		// Polls every 0.5 seconds until the toy is moving slower than 1 unit per second, then
		// distracts at the rest point.
		if (GetComponent<Rigidbody>().velocity.magnitude > 1.0f)
		{
			StartCoroutine(CheckDistract());
		}
		else
		{
			// With no NPC having touched the toy's trigger, the landing distracts nobody.
			if (npcToDistract != null)
			{
				npcToDistract.Distract(transform.position);
			}
		}
	}

	void SelfDestroy()
	{
		Destroy(gameObject);
	}

	void OnTriggerEnter(Collider CollidingObj)
	{
		if (CollidingObj.tag == Constant.TAG.NPC)
		{
			// Keeps only the first NPC that entered; later ones are ignored.
			if (npcToDistract == null)
			{
				npcToDistract = CollidingObj.GetComponent<WayPointMovement>();
			}
		}
	}
}
