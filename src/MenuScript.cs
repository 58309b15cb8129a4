/*
 * Handles a menu button. Each frame it shows the stored best score in mskore. On a press it
 * raycasts from Camera2 and acts only if the hit object has this object's name.
 */
using System;
using UnityEngine;
using Boo.Lang.Runtime;

[Serializable]
public class MenuScript : MonoBehaviour
{
	public tlacitka TentoKnoflik = tlacitka.NovaHra;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		((TextMesh)GameObject.Find("mskore").GetComponent(typeof(TextMesh))).text = RuntimeServices.op_Addition("", PlayerPrefs.GetInt("JB-MaxSkore"));
		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			var raycastHit = default(RaycastHit);
			var ray = GameObject.Find("Camera2").camera.ScreenPointToRay(UnityEngine.Input.mousePosition);
			if (UnityEngine.Physics.Raycast(ray, out raycastHit))
			{
				if (raycastHit.transform.name == name)
				{
					switch (TentoKnoflik)
					{
					case tlacitka.NovaHra:
						// Undoes Menu's game-over state: restarts time, moves Camera2 to Camera4
						// and clears zamceno.
						Time.timeScale = 1;
						GameObject.Find("Camera2").transform.position = GameObject.Find("Camera4").transform.position;
						((Menu)GameObject.Find("Camera2").GetComponent(typeof(Menu))).zamceno = false;
						break;
					case tlacitka.SdiletSkore:
						break;
					case tlacitka.Ukoncit:
						Application.Quit();
						break;
					}
				}
			}
		}
	}
}
