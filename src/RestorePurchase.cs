using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Removes itself on every run except the first clean one.
/// </summary>
public class RestorePurchase : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        if (GameVar.firstTimeCleanExec == false)
        {
            Destroy(this.gameObject);
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
