/*
 * Builds every screen of the game in code. Registrar maps each scene name to a builder, and
 * Engine.Cargar runs that builder when the level loads, after removing every object whose root is
 * not kept. Each builder creates objects with Objeto, adds engine and game components, and fills
 * the scripts' inspector fields, including arrays and references between objects. Cargar raises
 * its construyendo count while a builder runs and wakes the root objects only afterwards, so Awake
 * waits until every field set here is in place.
 */
using UnityEngine;

// The game's scenes as the engine's scene files hold them: objects, names, tags, components, prefabs and inspector values.
public static class Escenas
{
	public const string Primera = "LogoBrinovo";

	/// <summary>
	/// Must run before Engine.Start. Cargar calls Scenes[nivel]() directly, so a level name with no
	/// entry here, whether it comes from Start or from Application.LoadLevel, throws
	/// KeyNotFoundException. Assigning through the indexer means a name registered twice keeps the
	/// later builder.
	/// </summary>
	public static void Registrar()
	{
		Engine.Scenes[Primera] = Logo;
		Engine.Scenes["presentacion1"] = Presentacion;
		Engine.Scenes["Bicicletas"] = Bicicletas;
		Engine.Scenes["PlayerSelect"] = PlayerSelect;
		Engine.Scenes["Juego1"] = Juego;
		Engine.Scenes["GameResults"] = GameResults;
	}

	/// <summary>
	/// The tag is set in the initializer, and the object hangs under padre when one is given. With
	/// the defaults the object is a root, which Cargar wakes directly once the builder returns.
	/// </summary>
	static GameObject Objeto(string nombre, GameObject padre = null, string tag = "Untagged")
	{
		var go = new GameObject(nombre) { tag = tag };
		if (padre != null) go.transform.parent = padre.transform;
		return go;
	}

	static GameObject Objeto(string nombre, Vector3 posicion, Quaternion rotacion)
	{
		GameObject go = Objeto(nombre);
		go.transform.position = posicion;
		go.transform.rotation = rotacion;
		return go;
	}

	/// <summary>
	/// These assets carry only a name. GUI.DrawTexture records image.name in Engine.Textures, so
	/// this name is what the host sees drawn.
	/// </summary>
	static Texture Tex(string nombre) => new Texture { name = nombre };

	static Texture[] Texs(params string[] nombres) => System.Array.ConvertAll(nombres, Tex);

	static AudioClip Clip(string nombre) => new AudioClip { name = nombre };

	/// <summary>
	/// Gives n white entries. new Color[n] only fixes the length and ConvertAll replaces each
	/// element, so Colores(3) yields three Color.white values.
	/// </summary>
	static Color[] Colores(int n) => System.Array.ConvertAll(new Color[n], c => Color.white);

	// Every screen's camera looks at the plane z = 0 from +z.
	static GameObject Camara()
	{
		// Turning 180 degrees about y maps local +z to world -z and local +x to world -x, so
		// screen right lies toward world left. Traced through Camera.ScreenPointToRay, a point at
		// x = 1024, y = 384 gives a local direction of about (0.77, 0, 1). That becomes (-0.77, 0,
		// -1) in world space and meets z = 0 after 100 units, at x ≈ -77.
		GameObject camara = Objeto("Main Camera", new Vector3(0, 0, 100), Quaternion.Euler(0, 180, 0));
		camara.tag = "MainCamera";
		camara.AddComponent<Camera>();
		return camara;
	}

	static void Logo()
	{
		GameObject camara = Camara();
		camara.AddComponent<ScreenTransition1>();
		camara.AddComponent<ScreenLogoBrinovo>();
		camara.AddComponent<LogoBrinovo1>().logoBrinovo = Tex("logoBrinovo");

		// Only this builder creates PlayerData, GameData and AudioController. Cargar removes any
		// object whose root lacks conservar, so these objects reach later scenes only if that flag
		// is set on them.
		Objeto("PlayerData", null, "PlayerData").AddComponent<PlayerData1>();

		GameObject gameData = Objeto("GameData", null, "GameData");
		gameData.AddComponent<GameData1>();
		gameData.AddComponent<NetworkView>();
		gameData.AddComponent<Chat1>().GS_ButtonChat = new GUISkin();

		GameObject audio = Objeto("AudioController", null, "AudioController");
		AudioController1 ac1 = audio.AddComponent<AudioController1>();
		// Music and sound effects get two separate sources on one object, so each can play and
		// stop on its own. Which field gets which source is fixed by these two assignments, not by
		// component order.
		ac1.audioSourceMusic = audio.AddComponent<AudioSource>();
		ac1.audioSourceFX = audio.AddComponent<AudioSource>();
		ac1.musicTrack = new[] { Clip("musicaMenu"), Clip("musicaPlayerSelect"), Clip("musicaJuego") };
		ac1.soundFX = new[] { Clip("fxClick"), Clip("fxSelect"), Clip("fxCuenta") };
	}

	static void Presentacion()
	{
		GameObject camara = Camara();
		camara.AddComponent<ScreenTransition1>();
		camara.AddComponent<PantallaPresentacion1>();

		GameObject titulo = Objeto("Presentacion1");
		titulo.AddComponent<Presentacion1>();
		GameObject texto = Objeto("PresentacionText1");
		texto.AddComponent<PresentacionText1>();
		GameObject luz1 = Objeto("Luz1");
		luz1.AddComponent<Light>();
		luz1.AddComponent<LuzFadeOn1>();
		GameObject luz2 = Objeto("Luz2");
		luz2.AddComponent<Light>();
		luz2.AddComponent<LuzFadeOn2>();
		Controller2 controller = Objeto("Controller2").AddComponent<Controller2>();
		controller.tituloPresentacion = new[] { titulo, texto };
		controller.fxPresentacion = new[] { luz1, luz2 };
		// These four are deactivated after being handed to Controller2. Engine.Vivo needs
		// activeInHierarchy and Despertar skips inactive objects, so they get no Awake, Start,
		// Update or OnGUI until something activates them, while Controller2 still holds them.
		foreach (GameObject go in new[] { titulo, texto, luz1, luz2 }) go.SetActive(false);

		Objeto("LiebreAstronauta1").AddComponent<LiebreAstronauta1>();
		Objeto("LiebreAstronauta2").AddComponent<LiebreAstronauta2>();
		Objeto("LiebreAstronauta3").AddComponent<LiebreAstronauta3>();
		Objeto("Cosmos1").AddComponent<Cosmos1>();
		GameObject galaxia = Objeto("GalaxyGenerator01");
		galaxia.AddComponent<ParticleSystem>();
		galaxia.AddComponent<GalaxyGenerator01>();
	}

	static void Bicicletas()
	{
		GameObject camara = Camara();
		camara.AddComponent<ScreenTransition1>();
		PantallaBicicletas1 pb1 = camara.AddComponent<PantallaBicicletas1>();
		MenuPrincipal menu = camara.AddComponent<MenuPrincipal>();
		menu.GS_Button1 = new GUISkin();
		menu.GS_Button2 = new GUISkin();
		menu.texCandado = Tex("texCandado");
		menu.colorTexto = Colores(2);
		camara.AddComponent<BarraBotonesInf>();

		pb1.bicicletas = new[] { Objeto("Bicicleta1"), Objeto("Bicicleta2") };
		foreach (GameObject bicicleta in pb1.bicicletas) bicicleta.AddComponent<Animator>();
		GameObject ovni = Objeto("OVNI1");
		pb1.Ovni1 = ovni.AddComponent<OVNI1>();
		pb1.Ovni1.ovnis = new[] { Objeto("Ovni1", ovni).AddComponent<ParticleSystem>(), Objeto("Ovni2", ovni).AddComponent<ParticleSystem>() };

		// The camera sits at z = 100 looking toward -z. Edificios (z = -20), Arboles (z = -10) and
		// Auto1 (z = -5) therefore lie 120, 110 and 105 units away, back to front in that order.
		Objeto("Edificios", new Vector3(0, 0, -20), Quaternion.identity).AddComponent<PantallaBicicletasMover1>();
		Objeto("Arboles", new Vector3(15, 0, -10), Quaternion.identity).AddComponent<PantallaBicicletasMover1>();
		GameObject auto = Objeto("Auto1", new Vector3(0, 0, -5), Quaternion.Euler(0, -90, 0));
		auto.AddComponent<PantallaBicicletasMoverAuto1>();
		Objeto("Rueda1", auto).AddComponent<PantallaBicicletasRotarRuedaAuto1>();
		Objeto("Rueda2", auto).AddComponent<PantallaBicicletasRotarRuedaAuto1>();
		GameObject luzBicicleta = Objeto("ParpadeoLuzBicicleta");
		luzBicicleta.AddComponent<Renderer>();
		luzBicicleta.AddComponent<ParpadeoLuzBicicleta>();
		GameObject semaforo = Objeto("ParpadeoLuzSemaforo");
		semaforo.AddComponent<Light>();
		semaforo.AddComponent<ParpadeoLuzSemaforo>();
	}

	static void PlayerSelect()
	{
		GameObject camara = Camara();
		camara.AddComponent<ScreenTransition1>();
		ControllerPlayerSelect controller = camara.AddComponent<ControllerPlayerSelect>();
		ElementosGUIplayerSelect elementos = camara.AddComponent<ElementosGUIplayerSelect>();
		camara.AddComponent<NetworkView>();
		camara.AddComponent<FPS>();

		elementos.ListaColores = Colores(5);
		elementos.texBotonSelect = Tex("texBotonSelect");
		elementos.texBotonStart = Tex("texBotonStart");
		elementos.texBotonStartGray = Tex("texBotonStartGray");

		controller.Position1 = Objeto("Position1", new Vector3(0, -10, -20), Quaternion.identity);
		controller.nave = new Nave2[3];
		controller.naveGris = new Nave2[3];
		for (int i = 0; i < 3; i++)
		{
			// All six ships start at (0, -10, 0). Nave2 stores its start position in Start and
			// writes it back every Update, so they stay put unless pos0 changes.
			controller.nave[i] = Objeto("Nave" + (i + 1), new Vector3(0, -10, 0), Quaternion.identity).AddComponent<Nave2>();
			controller.naveGris[i] = Objeto("NaveGris" + (i + 1), new Vector3(0, -10, 0), Quaternion.identity).AddComponent<Nave2>();
		}
	}

	static void Juego()
	{
		Camara().AddComponent<Camera1>();

		// Proyectil1.Start finds this object by the name Controller and reads its Controller1, so
		// renaming it leaves every projectile without a controller.
		GameObject objeto = Objeto("Controller");
		Controller1 controller = objeto.AddComponent<Controller1>();
		objeto.AddComponent<ScreenTransition1>();
		// Index 0 is texGo, and index k is texCuenta k for k = 1 to 3.
		objeto.AddComponent<pantallaJuego1CuentaRegresiva>().texCuenta = Texs("texGo", "texCuenta1", "texCuenta2", "texCuenta3");
		ElementosGUI elementos = objeto.AddComponent<ElementosGUI>();
		objeto.AddComponent<FPS>();
		objeto.AddComponent<NetworkView>();

		elementos.controller = controller;
		elementos.texBarraCalentamiento = Texs("texCalentamiento1", "texCalentamiento2", "texCalentamiento3");
		elementos.texAvatarNave = Texs("texAvatarNave1", "texAvatarNave2", "texAvatarNave3");
		elementos.texNombreNave = Texs("texNombreNave1", "texNombreNave2", "texNombreNave3");
		elementos.colorTextoNave = Colores(3);

		// The ships fly in the plane z = 0 and turn about their local x axis; each starts facing away from the others.
		controller.spawnPosition1 = Objeto("SpawnPosition1", new Vector3(-40, 0, 0), Quaternion.Euler(180, 90, 0));
		controller.spawnPosition2 = Objeto("SpawnPosition2", new Vector3(40, 20, 0), Quaternion.Euler(0, 90, 0));
		controller.spawnPosition3 = Objeto("SpawnPosition3", new Vector3(0, -30, 0), Quaternion.Euler(90, 90, 0));

		// Prefabs for the ships' effects and weapons. Engine.Clonar maps only the hierarchy being
		// cloned, and Mapear returns any Object outside it unchanged, so copies of a ship keep
		// pointing at these same prefabs.
		GameObject explosion = Prefab("Explosion");
		GameObject hit = Prefab("Hit");
		Proyectil1 proyectil = Prefab("Proyectil1").AddComponent<Proyectil1>();
		// Engine.Triggers fires OnTriggerEnter when the distance between centres is below the sum
		// of the radii. A projectile (1) meets a ship (2.7) under 3.7 units, a laser (10) under
		// 12.7 and a missile (1.5) under 4.2.
		proyectil.gameObject.AddComponent<SphereCollider>().radius = 1;
		LaserBeam1 laser = Prefab("LaserBeam1").AddComponent<LaserBeam1>();
		laser.gameObject.AddComponent<SphereCollider>().radius = 10;
		Misil1 misil = Prefab("Misil1").AddComponent<Misil1>();
		misil.gameObject.AddComponent<NetworkView>();
		misil.gameObject.AddComponent<SphereCollider>().radius = 1.5f;
		GameObject banderaObjeto = Prefab("Bandera1");
		banderaObjeto.AddComponent<Animator>();
		Bandera1 bandera = banderaObjeto.AddComponent<Bandera1>();
		bandera.malla = Objeto("malla", banderaObjeto);

		GameObject[] naves = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// Proyectil1 checks for this tag before counting a hit.
			GameObject nave = naves[i] = Prefab("Nave" + (i + 1), "Nave");
			Nave1 n = nave.AddComponent<Nave1>();
			nave.AddComponent<NetworkView>();
			nave.AddComponent<SphereCollider>().radius = 2.7f;
			n.tipoNave = i;
			n.audioNave = nave.AddComponent<AudioSource>();
			n.audioSourceBlackHole = nave.AddComponent<AudioSource>();
			n.audioSourceCalavera = nave.AddComponent<AudioSource>();
			n.audioSourceLanzallamas = nave.AddComponent<AudioSource>();
			n.fxExplosion = explosion;
			n.fxHit1 = hit;
			n.proyectil1 = proyectil;
			n.laserBeam1 = laser;
			n.misil1 = misil;
			n.bandera1 = bandera;

			// modelo and its children, together with Meteor and BlackHole, are inside the ship's
			// hierarchy. Clonar therefore points malla1, lanzallamas, meteor and both propulsion
			// systems at the clone's own objects.
			GameObject modelo = Objeto("modelo1", nave);
			Objeto("LuzPropulsion1", modelo).AddComponent<Light>();
			Objeto("PuntoDisparo", modelo).transform.position = new Vector3(0, 0, 3);
			Objeto("Propulsion", modelo).AddComponent<ParticleSystem>();
			n.malla1 = Objeto("Malla", modelo);
			GameObject lanzallamas = Objeto("Lanzallamas", modelo);
			lanzallamas.AddComponent<ParticleSystem>();
			n.lanzallamas = lanzallamas.AddComponent<Lanzallamas1>();
			n.meteor = Objeto("Meteor", nave);
			n.propulsionMeteor = Objeto("PropulsionMeteor", n.meteor).AddComponent<ParticleSystem>();
			n.blackHole = Objeto("BlackHole", nave);
			n.propulsionBlackHole = Objeto("PropulsionBlackHole", n.blackHole).AddComponent<ParticleSystem>();
		}
		controller.nave1 = naves[0];
		controller.nave2 = naves[1];
		controller.nave3 = naves[2];

		GameObject recoger = Prefab("FxRecogerCalavera1");
		GameObject[] calaveras = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject calavera = calaveras[i] = Prefab("Calavera" + (i + 1), "Calavera");
			Calavera1 c = calavera.AddComponent<Calavera1>();
			calavera.AddComponent<NetworkView>();
			calavera.AddComponent<SphereCollider>().radius = 2;
			// Each prefab gets its own Material. The Material is not part of the cloned hierarchy,
			// so Mapear leaves it as is, and every Clonar copy of one skull that takes this field
			// shares that prefab's instance.
			c.materialOjos = new Material { name = "ojos" };
			c.colorInicial = Color.white;
			c.fxRecogerCalavera1 = recoger;
		}
		controller.calavera1 = calaveras[0];
		controller.calavera2 = calaveras[1];
		controller.calavera3 = calaveras[2];

		// Bot1 has no collider, tag or network view, so Engine.Triggers never pairs it.
		controller.bot1 = Prefab("Bot1");
		controller.bot1.AddComponent<Bot1>();
	}

	static GameObject Prefab(string nombre, string tag = "Untagged")
	{
		GameObject go = Objeto(nombre, null, tag);
		Engine.Prefab(go);
		return go;
	}

	static void GameResults()
	{
		GameObject camara = Camara();
		camara.AddComponent<ScreenTransition1>();
		ControllerGameResults controller = camara.AddComponent<ControllerGameResults>();
		controller.GS_Button1 = new GUISkin();
		controller.colorPos = Colores(3);
		controller.naves = new[] { Objeto("NaveResultados1"), Objeto("NaveResultados2"), Objeto("NaveResultados3") };
		controller.spawnPosition1 = Objeto("SpawnPosition1", new Vector3(0, 20, 0), Quaternion.identity);
		controller.spawnPosition2 = Objeto("SpawnPosition2", new Vector3(-30, 10, 0), Quaternion.identity);
		controller.spawnPosition2_2 = Objeto("SpawnPosition2_2", new Vector3(30, 10, 0), Quaternion.identity);
		controller.spawnPosition3 = Objeto("SpawnPosition3", new Vector3(30, 5, 0), Quaternion.identity);
	}
}
