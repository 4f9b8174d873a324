/*
 * Marks a unit with a bobbing arrow. InitData scales enemy units by 1.45 on x and y, spawns the
 * arrow prefab as a child at local y 10, and starts MyArrowMove. That coroutine moves the arrow
 * between about y 10 and 12 while timeScale stays above 0.
 */
using UnityEngine;
using System.Collections;

public class Mod_Target : MonoBehaviour
{
	//====public參數====
	public GameObject ObjArrow;

	// Use this for initialization
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update () 
    {
	}
	
	//====init Function====
	public void InitData()
	{
		Vector3 ArrowPos = new Vector3(0, 10f, 0);
		//----Enemy Scale大小調整
		if(gameObject.tag == "EnemyArmy")
		{
            // Scale is multiplied from its current value, so a second InitData call compounds it
            // and adds a second arrow.
            transform.localScale = new Vector3 (transform.localScale.x*1.45f, transform.localScale.y*1.45f, 1);
		}
		//----Obj生成----
		ObjArrow = Instantiate(Resources.Load("Sfx/Prefab/PF_Arrow"), ArrowPos, gameObject.transform.rotation) as GameObject;
		ObjArrow.transform.parent = gameObject.transform;
		ObjArrow.transform.localPosition = ArrowPos;
		StartCoroutine("MyArrowMove");
	}
	//==Target Item 移動Function==
	IEnumerator MyArrowMove()
	{
		bool bIsUp = false;
		// The loop ends for good once timeScale reaches 0, for example on pause, and nothing shown
		// restarts it.
		while(Time.timeScale>0)
		{
            if (bIsUp)
            {
                // The arrow moves 0.015 every 0.01 s, and direction flips only after it passes 12
                // or 10, so it slightly overshoots each bound.
                ObjArrow.transform.Translate(new Vector3(0, 0.015f, 0));
                if (ObjArrow.transform.localPosition.y > 12f)
                    bIsUp = false;
            }
            else
            {
                ObjArrow.transform.Translate(new Vector3(0, -0.015f, 0));
                if (ObjArrow.transform.localPosition.y < 10f)
                    bIsUp = true;
            }
			yield return new WaitForSeconds(0.01f);
		}
	}
}
