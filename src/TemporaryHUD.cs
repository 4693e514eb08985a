/*
 * Shows or hides one assigned image object on request; Start and Update do nothing.
 */
using UnityEngine;
using UnityEngine.UI;


public class TemporaryHUD : MonoBehaviour
{
	public GameObject image;

	void Start()
	{
	}//Start() ENDS

	void Update()
	{
	}

	public void EnableImage()
	{
		image.SetActive(true);
	}

	public void DisableImage()
	{
		image.SetActive(false);
	}
}
