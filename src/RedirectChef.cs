using UnityEngine;

public class RedirectChef : MonoBehaviour
{
	public GameObject point1;

	public GameObject point2;

	private GameObject temp;
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void OnTriggerEnter(Collider collision_obj)
	{
		if(collision_obj.gameObject.tag == Constant.TAG.PLAYER)
		{
			// The move runs 10 seconds after entry; each player entry schedules another call, and
			// moving point1 onto point2 again has no further effect.
			Invoke("ReplacePoints", 10);
		}
	}

	private void ReplacePoints()
	{
		point1.transform.position = point2.transform.position;
	}
}
