// The host's part of the start: builds the levels MenuPrincipal and Escena_0 in code, as Unity
// loads them from their scenes, and names them to the host so that Application.LoadLevel finds
// them. Escena_1 belongs to the full version and is not in this build. Art is a blank placeholder:
// a texture or a sound is only a name.
using UnityEngine;

/// <summary>
/// The two builders only add objects and set fields. Host runs one at the start of the Step after
/// Application.LoadLevel names it. By then it has cleared the previous level's objects, coroutines
/// and labels, and its printing stays silenced during the build, so nothing set here prints a line.
/// </summary>
public static class Escenas
{
	/// <summary>
	/// This is the step length passed to Host.Step: a wait of 1 second runs Math.Round(1 / Frame) =
	/// 60 steps.
	/// </summary>
	public const float Frame = 1 / 60f;

	/// <summary>
	/// This must run before the first Application.LoadLevel, which only queues names already in
	/// Host.levels. Escena_1 is never added, so loading it prints that it is not in this build.
	/// </summary>
	public static void Registrar()
	{
		Host.levels["MenuPrincipal"] = MenuPrincipal;
		Host.levels["Escena_0"] = Escena_0;
	}

	/// <summary>
	/// The four pictures share x 540..740 and stack down the screen. With the origin at the bottom
	/// left, BotonEscena0 at y 420..500 is the top one and Cargando at y 40..100 the bottom one.
	/// </summary>
	static void MenuPrincipal()
	{
		var menu = Objeto("Menu", Vector3.zero).AddComponent<EscenaMenuInicio>();
		// The menu's own source is left enabled; a disabled AudioSource prints nothing for
		// PlayOneShot.
		Audio(menu.gameObject, "click", 0.5f, true);
		menu.boton_escena_0 = Imagen("BotonEscena0", new Rect(540, 420, 200, 80));
		menu.boton_escena_1 = Imagen("BotonEscena1", new Rect(540, 300, 200, 80));
		menu.boton_salir = Imagen("BotonSalir", new Rect(540, 180, 200, 80));
		menu.gui_loading = Imagen("Cargando", new Rect(540, 40, 200, 60)).gameObject;
		// The loading picture starts inactive, so GameObject.Find skips it until it is activated.
		menu.gui_loading.SetActive(false);
	}

	/// <summary>
	/// The town: the camera looks along +z from above; the cars stand in a row at z 15, each
	/// facing its own errands further up the road, and the AI car drives a loop to the right.
	/// </summary>
	static void Escena_0()
	{
		// GameLogic, CambioCoche and MostrarFPS share one object, so each can reach the others
		// with GetComponent.
		var logica = Objeto("GameLogic", Vector3.zero);
		var juego = logica.AddComponent<GameLogic>();
		logica.AddComponent<CambioCoche>();
		logica.AddComponent<MostrarFPS>();
		// Rect(1180, 620, 80, 80) puts the exit button in the top right corner of the 1280×720
		// screen, 20 pixels from both edges (1180 + 80 = 1260, 620 + 80 = 700).
		juego.boton_salir = Imagen("BotonSalir", new Rect(1180, 620, 80, 80));

		var contenedor = Objeto("ContenedorCamara", new Vector3(150, 0, 0));
		// The container is turned before the camera is parented to it. Parenting, position and
		// rotation are all set in world terms, so the camera still stands at (150, 60, 0) facing
		// +z, with a local rotation that undoes this 90°.
		contenedor.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
		var camara = Objeto("CamaraPrincipal", new Vector3(150, 60, 0), contenedor, "MainCamera");
		// A pitch of 60° down from height 60 meets the ground 60 / tan 60° = 60 / 1.732 = 34.64
		// ahead along z, which is where PuntoCamara is placed.
		camara.transform.rotation = Quaternion.Euler(new Vector3(60, 0, 0));
		camara.AddComponent<Camera>();
		var seguimiento = camara.AddComponent<Camara>();
		seguimiento.contenedor_camara = contenedor;
		// The ground point at the middle of the screen.
		seguimiento.transform_relativo_camara = Objeto("PuntoCamara", new Vector3(150, 0, 34.64f)).transform;

		// Both sounds sit on their own objects and are left enabled, with clip lengths of 2 and 1
		// seconds.
		Audio(Objeto("SonidoHappy", Vector3.zero), "aplauso", 2, true);
		Audio(Objeto("SonidoPito", Vector3.zero), "pito", 1, true);
		// The box is centred 0.5 below its object and is 1 tall, so its top face is the ground at
		// y 0. It spans x 45..305 and z -100..200, which covers every position set in this level.
		Caja(Objeto("Carretera", new Vector3(175, 0, 50), null, "Carretera"), new Vector3(0, -0.5f, 0), new Vector3(260, 1, 300), false);

		// The cars stand 15 apart, from x 90 to 180. The stores, collectibles, garden and fire
		// below reuse these x values, so each lies straight ahead along +z of one car.
		var riego = Coche("CocheRiego", 90);
		var tractor = Coche("CocheTractor", 105);
		var seguridad = Coche("CocheSeguridad", 120);
		var flores = Coche("CocheFlores", 135);
		var caramelos = Coche("CocheCaramelos", 150);
		// CocheAmbulancia is built like the others but is not put in array_coches, which holds the
		// other six in x order.
		Coche("CocheAmbulancia", 165);
		var bombero = Coche("CocheBombero", 180);
		juego.array_coches = new[] { riego, tractor, seguridad, flores, caramelos, bombero };

		// Both jets hang 2 above their car as its children, so they move with it; both get
		// distance 15 and turn speed 3.
		var chorro_bombero = Chorro("ChorroBombero", bombero);
		var agua_fuego = chorro_bombero.AddComponent<ChorroAguaBombero>();
		agua_fuego.coche = bombero;
		agua_fuego.chorro_agua = Particulas("ChorroBombero.Agua", chorro_bombero).gameObject;
		agua_fuego.distancia_minima_activar_chorro = 15;
		agua_fuego.velocidad_rotacion = 3;
		var chorro_riego = Chorro("ChorroRiego", riego);
		var agua_huerto = chorro_riego.AddComponent<ChorroAguaRiego>();
		agua_huerto.coche = riego;
		agua_huerto.chorro_agua = Particulas("ChorroRiego.Agua", chorro_riego).gameObject;
		agua_huerto.distancia_minima_activar_chorro = 15;
		agua_huerto.velocidad_rotacion = 3;

		Recolectable("Moneda1", TipoObjeto.Moneda, new Vector3(120, 0, 40), "moneda");
		Recolectable("Flor1", TipoObjeto.Flor, new Vector3(135, 0, 40), "flor");
		Recolectable("Caramelo1", TipoObjeto.Caramelo, new Vector3(150, 0, 40), "caramelo");
		Almacen("AlmacenHuerto", TipoAlmacen.Huerto, 105);
		Almacen("Banco", TipoAlmacen.Banco, 120);
		Almacen("Floristeria", TipoAlmacen.Flores, 135);
		Almacen("TiendaCaramelos", TipoAlmacen.Caramelos, 150);

		// Fuego1 has no collider. Its flame child starts inactive and its one particle system
		// starts with emission off.
		var fuego = Objeto("Fuego1", new Vector3(180, 0, 60), null, "Fuego").AddComponent<Fuego>();
		fuego.llama = Objeto("Fuego1.Llama", fuego.transform.position, fuego.gameObject);
		fuego.llama.SetActive(false);
		fuego.array_particulas_felicidad_1 = new[] { Particulas("Fuego1.Felicidad", fuego.gameObject) };

		var huerto = Objeto("Huerto1", new Vector3(105, 0, 44), null, "Huerto").AddComponent<Huerto>();
		// Three vegetables stand 6 apart along z, at 38, 44 and 50, around the garden's own z of
		// 44. Each is a trigger collectible built like the coin.
		huerto.array_elementos_huerto = new[]
		{
			Recolectable("Verdura1", TipoObjeto.Verdura, new Vector3(105, 0, 38), "verdura"),
			Recolectable("Verdura2", TipoObjeto.Verdura, new Vector3(105, 0, 44), "verdura"),
			Recolectable("Verdura3", TipoObjeto.Verdura, new Vector3(105, 0, 50), "verdura"),
		};
		huerto.textura_huerto_vacio = Textura("vacio");
		huerto.textura_huerto_normal = Textura("normal");
		// Rect(20, 600, 100, 100) covers y 600..700 from the bottom, which puts the garden icon in
		// the top left corner.
		huerto.gui_texture_huerto = Imagen("IconoHuerto1", new Rect(20, 600, 100, 100));
		huerto.gui_texture_huerto.texture = huerto.textura_huerto_normal;

		var ruta = new Waypoint[4];
		Vector3[] puntos = { new Vector3(215, 0, 20), new Vector3(245, 0, 20), new Vector3(245, 0, 100), new Vector3(215, 0, 100) };
		// The four waypoints make a rectangle, x 215..245 and z 20..100, to the right of the cars.
		for (int i = 0; i < ruta.Length; i++) ruta[i] = Objeto("Waypoint" + (i + 1), puntos[i]).AddComponent<Waypoint>();
		// The modulo closes the loop: Waypoint4 (i = 3) gets ruta[4 % 4], which is Waypoint1.
		for (int i = 0; i < ruta.Length; i++) ruta[i].next = ruta[(i + 1) % ruta.Length];
		// Unlike the player cars, CocheIA has no tag, no EstadoCoche and no sound.
		var coche_ia = Objeto("CocheIA", puntos[0]);
		Controlador(coche_ia);
		var ia = coche_ia.AddComponent<CocheIA>();
		ia.velocidad = 8;
		ia.velocidad_rotacion = 3;
		ia.active_character = true;
		// The car starts on Waypoint1, but its active waypoint is Waypoint2, so its first leg runs
		// from (215, 0, 20) to (245, 0, 20) along +x.
		ia.waypoint_activo = ruta[1];

		Objeto("Molino", new Vector3(230, 0, 130)).AddComponent<Rotor>().velocidad_rotacion = 90;
	}

	/// <summary>A player car at z 15: eyes for each state, a state icon that follows it, controls and engine sound off.</summary>
	static GameObject Coche(string nombre, float x)
	{
		// Every car, CocheAmbulancia included, is tagged Player.
		var coche = Objeto(nombre, new Vector3(x, 0, 15), null, "Player");
		Controlador(coche);
		var estado = coche.AddComponent<EstadoCoche>();
		// Both eye objects are children placed at the car's position; only the normal one is
		// active at the start.
		estado.ojos_normal = Objeto(nombre + ".OjosNormal", coche.transform.position, coche);
		estado.ojos_averiado = Objeto(nombre + ".OjosAveriado", coche.transform.position, coche);
		estado.ojos_averiado.SetActive(false);
		// The icon's rectangle starts all zero and the icon is hidden; GUIObjetos is given the car
		// as its target.
		var icono = Imagen(nombre + ".Icono", new Rect());
		icono.gameObject.AddComponent<GUIObjetos>().target = coche;
		estado.gui_estado = icono.gameObject;
		estado.gui_estado.SetActive(false);
		var control = coche.AddComponent<ControlPlayer>();
		control.velocidad = 10;
		control.velocidad_rotacion = 5;
		// While disabled, ControlPlayer is neither started nor updated, because the host sends
		// Start and Update only to enabled scripts on active objects.
		control.enabled = false;
		Audio(coche, "motor", 1, false);
		return coche;
	}

	static GameObject Chorro(string nombre, GameObject coche)
	{
		var chorro = Objeto(nombre, coche.transform.position + new Vector3(0, 2, 0), coche);
		Audio(chorro, "agua", 1, false);
		return chorro;
	}

	static ObjetosRecolectables Recolectable(string nombre, TipoObjeto tipo, Vector3 posicion, string sonido)
	{
		var g = Objeto(nombre, posicion);
		// The 2×2×2 trigger is raised 1, so it fills y 0..2 above the object's ground point.
		Caja(g, new Vector3(0, 1, 0), new Vector3(2, 2, 2), true);
		Audio(g, sonido, 1, true);
		var objeto = g.AddComponent<ObjetosRecolectables>();
		objeto.tipo_objeto = tipo;
		objeto.mesh_objeto = Objeto(nombre + ".Malla", posicion, g);
		return objeto;
	}

	/// <summary>A store at z 75 on the road of the car that delivers to it.</summary>
	static void Almacen(string nombre, TipoAlmacen tipo, float x)
	{
		// The 10×4×10 trigger is raised 2, so it fills y 0..4, z 70..80 and x − 5..x + 5.
		var g = Objeto(nombre, new Vector3(x, 0, 75));
		Caja(g, new Vector3(0, 2, 0), new Vector3(10, 4, 10), true);
		var almacen = g.AddComponent<TriggerAlmacen>();
		almacen.tipo_almacen = tipo;
		almacen.array_particulas_felicidad_0 = new[] { Particulas(nombre + ".Felicidad0", g) };
		almacen.array_particulas_felicidad_1 = new[] { Particulas(nombre + ".Felicidad1", g) };
	}

	static GameObject Objeto(string nombre, Vector3 posicion, GameObject padre = null, string tag = "Untagged")
	{
		var g = new GameObject(nombre) { tag = tag };
		// The implicit bool of Object makes a null padre leave the object at the root.
		if (padre) g.transform.parent = padre.transform;
		// This is a world position even under a parent, because the Transform setter converts it
		// through the parent into localPosition.
		g.transform.position = posicion;
		return g;
	}

	static void Controlador(GameObject coche)
	{
		var controlador = coche.AddComponent<CharacterController>();
		controlador.center = new Vector3(0, 1, 0);
		controlador.radius = 1.5f;
	}

	static void Caja(GameObject g, Vector3 centro, Vector3 tamano, bool trigger)
	{
		var caja = g.AddComponent<BoxCollider>();
		caja.center = centro;
		caja.size = tamano;
		caja.isTrigger = trigger;
	}

	static void Audio(GameObject g, string clip, float duracion, bool activo)
	{
		var audio = g.AddComponent<AudioSource>();
		audio.clip = new AudioClip { name = clip, length = duracion };
		// Sources switched off here print no "audio off" line, since printing is silenced during
		// the build.
		audio.enabled = activo;
	}

	static ParticleSystem Particulas(string nombre, GameObject padre)
	{
		var particulas = Objeto(nombre, padre.transform.position, padre).AddComponent<ParticleSystem>();
		// Every particle system in these levels starts with emission off.
		particulas.enableEmission = false;
		return particulas;
	}

	/// <summary>A GUITexture placed by its pixel rectangle alone: position and scale are zero.</summary>
	static GUITexture Imagen(string nombre, Rect rectangulo)
	{
		var imagen = Objeto(nombre, Vector3.zero).AddComponent<GUITexture>();
		// Zero scale and zero position make GetScreenRect equal pixelInset, so the rectangle is
		// plain screen pixels. For example, the exit button Rect(1180, 620, 80, 80) is hit by a
		// pointer at (1200, 650).
		imagen.transform.localScale = Vector3.zero;
		imagen.texture = Textura(nombre);
		imagen.pixelInset = rectangulo;
		return imagen;
	}

	static Texture2D Textura(string nombre) => new Texture2D(1, 1) { name = nombre };
}
