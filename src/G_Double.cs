/*
 * Plays a reward popup. StartShow darkens the backdrop, sets the label text, starts both
 * animations and launches a coroutine. That coroutine cycles six star sprites through three colour
 * patterns every half second while the object stays active.
 */
using UnityEngine;
using System.Collections;

public class G_Double : MonoBehaviour 
{
    public GameObject Black;
    public UILabel Lb_Src;
    public UISprite[] S_Star = new UISprite[6];
    public Animation Ani_ItemBg;
    public Animation Ani_Double;

    private Color32 colorRed = new Color32(250, 80, 25, 255);
    private Color32 colorOrg = new Color32(250, 153, 30, 255);

	public void StartShow()
	{
        Black.SetActive(true);
        ToolKit.SetStrByID(549, Lb_Src);

        Ani_ItemBg.Play();
        Ani_Double.Play();
        StartCoroutine(StarColor());
	}

    /// <summary>
    /// One pass takes 1.5 s and rotates white, red and orange. Stars are paired 0 with 5, 1 with 4
    /// and 2 with 3, so the pattern stays mirrored. activeSelf is checked once per full pass, and
    /// deactivating the object also halts its coroutines.
    /// </summary>
    IEnumerator StarColor()
    {
        while (this.gameObject.activeSelf)
        {
            yield return new WaitForSeconds(0.5f);

            S_Star[0].color = Color.white;
            S_Star[1].color = colorRed;
            S_Star[2].color = colorOrg;
            S_Star[3].color = colorOrg;
            S_Star[4].color = colorRed;
            S_Star[5].color = Color.white;

            yield return new WaitForSeconds(0.5f);

            S_Star[0].color = colorOrg;
            S_Star[1].color = Color.white; 
            S_Star[2].color = colorRed;
            S_Star[3].color = colorRed;
            S_Star[4].color = Color.white;
            S_Star[5].color = colorOrg; 

            yield return new WaitForSeconds(0.5f);

            S_Star[0].color = colorRed;
            S_Star[1].color = colorOrg;
            S_Star[2].color = Color.white;
            S_Star[3].color = Color.white;
            S_Star[4].color = colorOrg;
            S_Star[5].color = colorRed;
        }
    }
}
