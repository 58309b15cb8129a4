/*
 * Switches pause when PlPa is clicked through a Camera2 raycast. It swaps the material, sets
 * timeScale to 0 or 1 and flips zastaveno, which Menu.Update checks.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayPause : MonoBehaviour
{
	public bool zastaveno;
	public Material Zastaveno;
	public Material Spusteno;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
		if (UnityEngine.Input.GetMouseButtonDown(0))
		{
			var raycastHit = default(RaycastHit);
			var ray = GameObject.Find("Camera2").camera.ScreenPointToRay(UnityEngine.Input.mousePosition);
			if (UnityEngine.Physics.Raycast(ray, out raycastHit))
			{
				if (raycastHit.transform.name == "PlPa")
				{
					if (!zastaveno)
					{
						renderer.material = Zastaveno;
						Time.timeScale = 0;
					}
					else
					{
						renderer.material = Spusteno;
						Time.timeScale = 1;
					}
					zastaveno = !zastaveno;
				}
			}
		}
	}
}
