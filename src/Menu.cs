/*
 * Runs a single-lane swipe game on the Kulicka object. Each frame, unless the PlPa PlayPause
 * component is stopped, it shows the score counters and reads a horizontal mouse drag that moves
 * pozice between 1 and 3. It then plays the clip for that pozice from the shared time cas, so lane
 * changes keep the ball's progress. When cas passes 0.95 the round is scored against
 * kulicka.barva, and a new round starts with a new random barva and a little more speed. Five
 * misses end the game, save the best score and set zamceno; MenuScript clears zamceno again.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class Menu : MonoBehaviour
{
	public int xko = 0;
	public bool doleva = false;
	public bool doprava = false;
	/// <summary>
	/// Lane index from 1 to 3: 1 plays clip cervena, 2 plays zelena and 3 plays modra. Every round
	/// starts at 2.
	/// </summary>
	public int pozice = 2;
	public float cas = 0f;
	/// <summary>
	/// Speed for the current clip. It grows by 0.002 each round and is set to 0.4 at game over.
	/// </summary>
	public float rychlost = 0.1f;
	public int spravne;
	public int spatne;
	public Material zelena;
	public Material cervena;
	public Material modra;
	/// <summary>
	/// Set at game over. While it is set, releasing the button does not clear PrstNaDispleji.
	/// </summary>
	public bool zamceno;
	public bool PrstNaDispleji = false;
	public GoogleAnalyticsV3 googleAnalytics;

	public virtual void Sdilet()
	{
	}

	public virtual void Start()
	{
		GameObject.Find("Kulicka").animation.Play("zelena");
		((kulicka)GameObject.Find("Kulicka").GetComponent(typeof(kulicka))).barva = UnityEngine.Random.Range(1, 4);
		switch (((kulicka)GameObject.Find("Kulicka").GetComponent(typeof(kulicka))).barva)
		{
		case 1:
			GameObject.Find("Kulicka").renderer.material = cervena;
			break;
		case 2:
			GameObject.Find("Kulicka").renderer.material = zelena;
			break;
		case 3:
			GameObject.Find("Kulicka").renderer.material = modra;
			break;
		}
		googleAnalytics.LogScreen("Main Menu");
	}

	public virtual void Update()
	{
		if (!((PlayPause)GameObject.Find("PlPa").GetComponent(typeof(PlayPause))).zastaveno)
		{

			((TextMesh)GameObject.Find("spravne").GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition("", spravne);
			((TextMesh)GameObject.Find("spatne").GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition("", spatne);

			if (UnityEngine.Input.GetMouseButtonDown(0))
			{
				// Press position; a lane move is measured from this point until the finger is
				// lifted or a move is made.
				xko = (int)UnityEngine.Input.mousePosition.x;
                PrstNaDispleji = true;
			}
			
			// Reads the time of the clip that is currently playing before pozice can change, so
			// the clip chosen below resumes from the same point.
			switch (pozice)
			{
			case 1:
				cas = GameObject.Find("Kulicka").animation["cervena"].time;
				break;
			case 2:
				cas = GameObject.Find("Kulicka").animation["zelena"].time;
				break;
			case 3:
				cas = GameObject.Find("Kulicka").animation["modra"].time;
				break;
			}
			if (UnityEngine.Input.GetMouseButtonUp(0) && !zamceno)
            {
                PrstNaDispleji = false;
            }
            if (PrstNaDispleji)
            {
                doleva = false;
                doprava = false;

                // Drags count only while cas is between 0.2 and 0.9.
                if (cas > 0.2f && cas < 0.9f)
                {
                    // A drag must pass 40 pixels. Example: press at x=500, now 455, and 500 > 495,
                    // so the lane moves left.
                    if (xko > UnityEngine.Input.mousePosition.x + 40 && PrstNaDispleji)
                    {
                        doleva = true;
                    }
                    else doleva = false;
                    if (xko < UnityEngine.Input.mousePosition.x - 40 && PrstNaDispleji)
                    {
                        doprava = true;
                    }
                    else doprava = false;


                    if (doleva)
                    {
                        if (pozice > 1)
                        {
                            pozice--;
                            // Clearing the flag limits one press to one lane step. A further step
                            // needs a new press.
                            PrstNaDispleji = false;
                        }
                    }
                    if (doprava)
                    {
                        if (pozice < 3)
                        {
                            pozice++;
                            PrstNaDispleji = false;
                        }
                    }

                    doleva = false;
                    doprava = false;
                }
            }
            else
            {
                doleva = false;
                doprava = false;
            }
			switch (pozice)
			{
			case 1:
				GameObject.Find("Kulicka").animation.Play("cervena");
				GameObject.Find("Kulicka").animation["cervena"].time = cas;
				GameObject.Find("Kulicka").animation["cervena"].speed = rychlost;
				break;
			case 2:
				GameObject.Find("Kulicka").animation.Play("zelena");
				GameObject.Find("Kulicka").animation["zelena"].time = cas;
				GameObject.Find("Kulicka").animation["zelena"].speed = rychlost;
				break;
			case 3:
				GameObject.Find("Kulicka").animation.Play("modra");
				GameObject.Find("Kulicka").animation["modra"].time = cas;
				GameObject.Find("Kulicka").animation["modra"].speed = rychlost;
				break;
			}
			if (spatne == 5)
			{
				GameObject.Find("Camera2").transform.position = GameObject.Find("Camera3").transform.position;
				// A timeScale of 0 freezes the animation, so cas stops growing until NovaHra sets
				// it back to 1.
				Time.timeScale = 0;
				((TextMesh)GameObject.Find("skore").GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition("", spravne);
				if (spravne > PlayerPrefs.GetInt("JB-MaxSkore")) PlayerPrefs.SetInt("JB-MaxSkore", spravne);
				spatne = 0;
				spravne = 0;
				pozice = 2;
				rychlost = 0.4f;

				zamceno = true;
				
			}
			// Logged on every frame while zamceno stays set.
			if (zamceno)googleAnalytics.LogScreen("HRA - Pauza");
			if (!(cas > 0.95f))
			{
				return;
			}
			// A hit means the lane reached at the end of the round equals the ball's barva.
			if (pozice == ((kulicka)GameObject.Find("Kulicka").GetComponent(typeof(kulicka))).barva)
			{
				spravne++;
			}
			else
			{
				spatne++;
			}
			pozice = 2;
			GameObject.Find("Kulicka").animation.Play("zelena");
			((kulicka)GameObject.Find("Kulicka").GetComponent(typeof(kulicka))).barva = UnityEngine.Random.Range(1, 4);
			switch (((kulicka)GameObject.Find("Kulicka").GetComponent(typeof(kulicka))).barva)
			{
			case 1:
				GameObject.Find("Kulicka").renderer.material = cervena;
				break;
			case 2:
				GameObject.Find("Kulicka").renderer.material = zelena;
				break;
			case 3:
				GameObject.Find("Kulicka").renderer.material = modra;
				break;
			}
			cas = 0f;
			// Resets the zelena clip, because pozice is back at 2 and the next frame plays that
			// clip from cas.
			GameObject.Find("Kulicka").animation["zelena"].time = cas;
			// Example: starting from 0.4, ten rounds give 0.42.
			rychlost += 0.002f;
			googleAnalytics.LogScreen(RuntimeServices.op_Addition("HRA - Skore: ", spravne));
		}
	}
}
