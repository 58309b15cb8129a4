// Does the Unity player's part, which Unity can't do here: Nacti makes the objects that the scripts
// look up, and Main plays them from touches typed on standard input, one frame of 1/60 s a line.
using System;
using UnityEngine;

public static class Scena
{
	/// <summary>
	/// The order matters: lane or colour n uses klipy[n - 1], as Obrazovka and the tests read it.
	/// </summary>
	public static readonly string[] klipy = { "cervena", "zelena", "modra" };

	/// <summary>
	/// Begins again from a clean state with the game's objects, laid out as the README shows.
	/// </summary>
	public static Menu Nacti()
	{
		// GameObject.Find returns the first object of a name, so objects left from an earlier call
		// are cleared here; Reset also restores the time scale, isPlaying and the PlayerPrefs
		// cache.
		Engine.Reset();
		var kamera = new GameObject("Camera2");
		kamera.AddComponent<Camera>();
		var menu = kamera.AddComponent<Menu>();
		menu.cervena = new Material { name = "cervena" };
		menu.zelena = new Material { name = "zelena" };
		menu.modra = new Material { name = "modra" };
		menu.googleAnalytics = kamera.AddComponent<GoogleAnalyticsV3>();
		new GameObject("Camera3");
		// Obrazovka reports the game view when Camera2 stands at this x.
		new GameObject("Camera4").transform.position = new Vector3(1000, 0, 0);
		var kulicka = new GameObject("Kulicka");
		kulicka.AddComponent<kulicka>();
		kulicka.AddComponent<Renderer>();
		var animace = kulicka.AddComponent<Animation>();
		foreach (var klip in klipy)
		{
			animace.AddClip(new AnimationClip(), klip);
		}
		foreach (var text in new[] { "skore", "mskore", "spravne", "spatne" })
		{
			new GameObject(text).AddComponent<TextMesh>();
		}
		var plpa = Predmet("PlPa", 1380, 740);
		var playPause = plpa.AddComponent<PlayPause>();
		playPause.Zastaveno = new Material { name = "Zastaveno" };
		playPause.Spusteno = new Material { name = "Spusteno" };
		plpa.AddComponent<Renderer>().material = playPause.Spusteno;
		Predmet("NovaHra", 240, 500).AddComponent<MenuScript>().TentoKnoflik = tlacitka.NovaHra;
		Predmet("SdiletSkore", 240, 400).AddComponent<MenuScript>().TentoKnoflik = tlacitka.SdiletSkore;
		Predmet("Ukoncit", 240, 300).AddComponent<MenuScript>().TentoKnoflik = tlacitka.Ukoncit;
		return menu;
	}

	/// <summary>
	/// A tappable 200×80 box centred on (x, y) at z 10. ScreenPointToRay adds the touch to the
	/// camera's position, so with Camera2 at the origin a tap at (240, 500) hits NovaHra, and PlPa
	/// at x 1380 needs the camera at x 1000.
	/// </summary>
	static GameObject Predmet(string name, float x, float y)
	{
		var predmet = new GameObject(name);
		predmet.transform.position = new Vector3(x, y, 10);
		predmet.AddComponent<BoxCollider>().size = new Vector3(200, 80, 1);
		return predmet;
	}

	public static string Text(string name) => ((TextMesh)GameObject.Find(name).GetComponent(typeof(TextMesh))).text;

	/// <summary>
	/// One line of what the screen shows.
	/// </summary>
	public static string Obrazovka()
	{
		var kamera = GameObject.Find("Camera2");
		var menu = (Menu)kamera.GetComponent(typeof(Menu));
		var kulicka = GameObject.Find("Kulicka");
		// Only lanes 1 to 3 have a clip; any other pozice shows time 0.
		var cas = menu.pozice is >= 1 and <= 3 ? kulicka.animation[klipy[menu.pozice - 1]].time : 0;
		return $"{(kamera.transform.position.x == GameObject.Find("Camera4").transform.position.x ? "hra" : "skore")}"
			+ $" pozice {menu.pozice} barva {((kulicka)kulicka.GetComponent(typeof(kulicka))).barva} cas {cas:0.000}"
			+ $" spravne {Text("spravne")} spatne {Text("spatne")} skore {Text("skore")} mskore {Text("mskore")}"
			+ $" PlPa {GameObject.Find("PlPa").renderer.material.name} analytika \"{menu.googleAnalytics.lastScreen}\"";
	}

	public static void Main()
	{
		Nacti();
		string radek;
		while (Application.isPlaying && (radek = Console.ReadLine()) != null)
		{
			// A line is either wait n, which runs n frames with the touch held still, or a word
			// and x y: down presses, up releases, and any other word just moves the touch.
			var slova = radek.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (slova.Length == 0)
			{
				continue;
			}
			// Read before the frames so that wait keeps the touch where the last line left it.
			var prst = Input.mousePosition;
			if (slova[0] == "wait")
			{
				for (var i = int.Parse(slova[1]); i > 0; i--)
				{
					Engine.Frame(false, false, prst.x, prst.y);
				}
			}
			else
			{
				Engine.Frame(slova[0] == "down", slova[0] == "up", int.Parse(slova[1]), int.Parse(slova[2]));
			}
			// Written after each line, wait included.
			Console.WriteLine(Obrazovka());
		}
	}
}
