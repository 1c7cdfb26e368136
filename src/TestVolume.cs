using UnityEngine;

public class TestVolume : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Editor helper: logs the mass before and after setting a density of 1, so the second value
    /// follows the collider volume.
    /// </summary>
    [ContextMenu("EstimateVolume")]
    public void EstimateVolume()
    {
        if (GetComponent<Rigidbody>() == null)
        {
            // Adds a Rigidbody if the object has none.
            gameObject.AddComponent<Rigidbody>();
        }
        Rigidbody rg = GetComponent<Rigidbody>();
        Debug.Log("frist"+rg.mass);
        rg.SetDensity(1f);
        Debug.Log("last"+rg.mass);
    }
}
