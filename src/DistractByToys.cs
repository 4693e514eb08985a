/*
 * Starts a throw by firing the "Throw" animator trigger; ThrowToy spawns a random toy prefab at
 * the throw point and applies an impulse along the player's forward direction.
 */
using System.Collections.Generic;
using UnityEngine;

public class DistractByToys : MonoBehaviour
{
    [SerializeField]
    private float toyThrowPower;
    [SerializeField]
    private Transform player;
    public Transform PositionForThrowToys;
    public List<GameObject> ToysToThrow;

    private Animation_Controller anim_controller;

    public void DistractGuardsUsingToys(Animation_Controller ac)
    {
        anim_controller = ac;
        anim_controller.SetTriggerOfAnimator("Throw");
    }

    private void ThrowToy()
    {
        // The integer Random.Range excludes its upper bound, so every list index can be chosen.
        GameObject currToy = Instantiate(ToysToThrow[Random.Range(0, ToysToThrow.Count)]);
        currToy.name = "Toy";
        currToy.transform.position = PositionForThrowToys.position;
        currToy.GetComponent<Rigidbody>().AddForce(player.forward * toyThrowPower, ForceMode.Impulse);
    }
}
