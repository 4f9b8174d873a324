/*
 * Raises the object 0.05 per frame for about 60 frames, roughly 3 units, then destroys it and
 * unloads unused assets.
 */
using UnityEngine;
using System.Collections;

public class GhostControl : MonoBehaviour 
{
	void Start () 
    {
        StartCoroutine("UpFly");
	}
	
	void Update () {}

    IEnumerator UpFly()
    {
        float fHigh = 2.4f;
        while (fHigh >= 0)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y + 0.05f, transform.position.z);
            fHigh -= 0.04f;
            yield return new WaitForEndOfFrame();
        }
        Destroy(gameObject);
        Resources.UnloadUnusedAssets();
    }
}
