/*
 * On completing its action, logs a tutorial event, shows the dog toys tutorial and enables its HUD
 * button.
 */
using UnityEngine;

public class DogToysCollection : Tool
{
    [SerializeField]
    private GameObject DogToysTutorial;

    public override void OnActionCompleted()
    {
        GA_Manager.LogDesignEvent("Tutorial:Level4:Step1");
        DogToysTutorial.SetActive(true);
        hud.EnableDogToysBtn();
    }
}
