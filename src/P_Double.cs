/*
 * Forwards a show request to the G_Double component on the assigned object.
 */
using UnityEngine;

public class P_Double : MonoBehaviour
{
	public GameObject pDouble;

	public void ShowDouble()
	{
		pDouble.GetComponent<G_Double>().StartShow();
	}
}
