using UnityEngine;

public class ApplyVaccine : Tool
{
    public override void OnActionCompleted()
    {
        // Keep the base call so Tool's own completion handling still runs.
        base.OnActionCompleted();
        Debug.Log("Vaccine Applied");
    }
    // Start is called before the first frame update
    protected override void Start()
    {
        base.Start();
    }

    // Update is called once per frame
    void Update()
    {
      
    }
}
