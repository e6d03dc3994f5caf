/*
 * Drives one networked player ship in a wrapping 2D arena. It handles steering and thrust input,
 * weapon switching and firing, heat and health, ship-to-ship collisions, and area damage from
 * enemy black holes and flamethrowers. The owning client reads input each frame and integrates
 * velocity and position. State changes that every peer must see go out as buffered RPCs on the
 * ship's networkView. Damage, deaths and kills are decided only on the server, which sends the
 * resulting health and activation RPCs to all peers. Start must run before anything else, because
 * it resolves every scene object and child node the other methods use.
 */
using UnityEngine;
using System;
using UnityScript.Lang;
[Serializable()]
public class Nave1 : MonoBehaviour {
    private Controller1 controller;
    private Camera1 Camara1;
    public PlayerData1 pd1;
    public GameData1 gd1;
    public AudioController1 ac1;
    /// <summary>
    /// Ship variant. The value 2 purges the propulsion particles on each screen wrap and on each
    /// thrust start.
    /// </summary>
    public int tipoNave = -1;
    /// <summary>
    /// Compared with PlayerType.human and PlayerType.bot to choose whether Update steers from the
    /// keyboard or from the bot's axis.
    /// </summary>
    public String tipoControl = "";
    public Bot1 bot;
    public int playerNumber;
    public String playerName = "";
    public int numeroKills = 0;
    
    private ParticleSystem particulasPropulsion;
    private Light luzPropulsion1;
    private bool propulsando = false;
    
    public Vector3 velocidad;
    private float velocidadAngular = 0;
    private Vector3 aceleracion = Vector3.zero;
    private Vector3 aceleracionInfluencias = Vector3.zero;
    
    private Vector3 velocidadPostImpacto;
    private float atenuacionPostImpacto = 0.6f;
    private float damageImpacto = 0.15f;
    private bool impactoNave = false;
    /// <summary>
    /// Declared but not read anywhere in this class.
    /// </summary>
    private int numeroImpactosConNaveActivos = 0;
    
    /// <summary>
    /// Indexed by the other ship's playerNumber, so it holds entries for player numbers 0 to 2.
    /// Each entry is the Time.time before which a new collision with that ship is ignored.
    /// </summary>
    public float[] timerInhibicionColisionNave;
    private float tiempoInhibicionColisionNave = 1;
    
    /// <summary>
    /// Displayed health eases toward nivelVidaDest each frame. Only the server lowers
    /// nivelVidaDest, and it sends the new value to all peers through FijarNivelVidaDest.
    /// </summary>
    public float nivelVida = 1.0f;
    public float nivelVidaDest = 1.0f;
    
    /// <summary>
    /// Heat works the same way. At 0.8 or above, Disparar refuses to fire. The target cools by 0.2
    /// per second, so a target of 0.8 falls to 0 in 4 seconds.
    /// </summary>
    public float nivelCalentamiento;
    public float nivelCalentamientoDest;
    private float enfriamiento = 0.2f;
    
    /// <summary>
    /// Divisor applied by Hit to incoming damage while this ship is a meteor. A hit of 0.3 becomes
    /// 0.15.
    /// </summary>
    private float resistenciaMeteoro = 2.0f;
    /// <summary>
    /// Multiplier on collision damage when the other ship is a meteor.
    /// </summary>
    private float damageMeteor = 5;
    
    /// <summary>
    /// Peak pull, in units per second squared, from a black-hole enemy at zero distance. It decays
    /// exponentially with the radius below it.
    /// </summary>
    private float atraccionBlackHole = 150;
    private float radioAtraccionBlackHole = 90;
    /// <summary>
    /// Enemy black holes closer than this deal damageBlackHole on each check, every
    /// tiempoDamageBlackHole seconds.
    /// </summary>
    private float radioDamageBlackHole = 10;
    private float damageBlackHole = 0.1f;
    private float tiempoDamageBlackHole = 0.15f;
    private float timerDamageBlackHole;
    
    private float tiempoDamageFlamethrower = 0.15f;
    private float timerDamageFlamethrower;
    /// <summary>
    /// Half-width, in degrees, of the flame cone measured from the enemy's forward axis. Combined
    /// with radioDamageFlamethrower it limits where flames hurt.
    /// </summary>
    private float anguloDamageFlamethrower = 22.5f;
    private float radioDamageFlamethrower = 30;
    private float damageFlamethrower = 0.3f;
    public bool lanzallamasActivo = false;
    

    public String armaSeleccionada = "";
    public String descripcionArmaSeleccionada = "";
    
    public GameObject fxExplosion;
    public GameObject fxHit1;
    
    private GameObject modeloNave;
    private Transform puntoDisparo;
    public GameObject malla1;
    public Proyectil1 proyectil1;
    public LaserBeam1 laserBeam1;
    public Misil1 misil1;
    public Bandera1 bandera1;
    /// <summary>
    /// Flag instance created in Start and parented to this ship. It is shown only while the weapon
    /// is OutOfAmmo and the fire key has been pressed.
    /// </summary>
    private Bandera1 bandera;
    private bool banderaOn = false;
    
    public GameObject meteor;
    public ParticleSystem propulsionMeteor;
    
    public GameObject blackHole;
    public ParticleSystem propulsionBlackHole;
    
    public Lanzallamas1 lanzallamas;
    
    public AudioSource audioNave;
    private float volumenInicialAudioNave;
    public AudioSource audioSourceBlackHole;
    public AudioSource audioSourceCalavera;
    public AudioSource audioSourceLanzallamas;
    public AudioClip audioExplosion;
    public AudioClip audioHit;
    public AudioClip audioDisparo;
    public AudioClip audioDisparoLaser;
    public AudioClip audioBlackHole;
    public AudioClip audioCalavera;
    
    /// <summary>
    /// Seconds a destroyed ship stays hidden before Update calls Activar(true) to respawn it.
    /// </summary>
    private float tiempoInactivoExplosion = 4;
    private float timerExplosion;
    private bool activa = true;
    
    /// <summary>
    /// RefreshEnemigas rebuilds the enemy list once per this many seconds, so ships that join or
    /// leave are picked up with up to one second of delay.
    /// </summary>
    private float tiempoRefreshEnemigas = 1;
    private float timerRefreshEnemigas;
    
    /// <summary>
    /// Speed cap applied after each frame's integration. It also sets the respawn speed, which is
    /// one fifth of this value.
    /// </summary>
    public static float velocidadMaxima = 75;
    public static float velocidadAngularMaxima = 4;
    
    public static float aceleracionMagnitud = 80;
    
    /// <summary>
    /// Every tagged ship other than this one, including inactive ones. Each user checks Activa()
    /// itself.
    /// </summary>
    public UnityScript.Lang.Array listaNavesEnemigas = null;
    
    /// <summary>
    /// Resolves the controller, camera, data and audio objects by name or tag. It also caches the
    /// child nodes under modelo1, so those objects must exist in the scene and prefab.
    /// </summary>
    public virtual void Start() {
        controller = ((Controller1)(GameObject.Find("Controller").GetComponent(typeof(Controller1))));
        Camara1 = ((Camera1)(GameObject.Find("Main Camera").GetComponent(typeof(Camera1))));
        pd1 = ((PlayerData1)(GameObject.FindGameObjectWithTag("PlayerData").GetComponent(typeof(PlayerData1))));
        gd1 = ((GameData1)(GameObject.FindGameObjectWithTag("GameData").GetComponent(typeof(GameData1))));
        ac1 = ((AudioController1)(GameObject.FindGameObjectWithTag("AudioController").GetComponent(typeof(AudioController1))));
        luzPropulsion1 = ((Light)((this.transform.Find("modelo1/LuzPropulsion1")).gameObject.GetComponent(typeof(Light))));
        this.luzPropulsion1.gameObject.SetActive(false);
        puntoDisparo = this.transform.Find("modelo1/PuntoDisparo");
        particulasPropulsion = ((ParticleSystem)((this.transform.Find("modelo1/Propulsion")).gameObject.GetComponent(typeof(ParticleSystem))));
        modeloNave = (this.transform.Find("modelo1")).gameObject;
        volumenInicialAudioNave = audioNave.volume;
        // Scales the engine volume by the global FX volume, with 0.7 as the reference level. At
        // mainFXVolume 0.7 the clip plays at its authored volume, and at 0.35 it plays at half.
        audioNave.volume = ((volumenInicialAudioNave * ac1.mainFXVolume) / 0.7f);
        // Sized for three player numbers, because OnTriggerEnter indexes this array by
        // playerNumber.
        timerInhibicionColisionNave = new float[] {0, 0, 0};
        bandera = (Bandera1)Instantiate(bandera1, puntoDisparo.position, this.transform.rotation);
        bandera.transform.parent = this.gameObject.transform;
        listaNavesEnemigas = new UnityScript.Lang.Array();
        // Must follow the flag instantiation, because SeleccionarArma sends a message to bandera.
        SeleccionarArma("DisparoNormal");
    }
    
    [RPC()]
    public virtual void Inicializar(int pNumber, String pName, String tControl) {
        playerNumber = pNumber;
        playerName = pName;
        tipoControl = tControl;
    }
    
    /// <summary>
    /// Each frame, the owner reads thrust and steering while the ship is active, and every peer
    /// sums black-hole pull. Then velocity and position are integrated, the ship wraps at the
    /// controller's screen rectangle, health and heat are smoothed, and the timed refresh,
    /// black-hole and flamethrower checks run.
    /// </summary>
    public virtual void Update() {
        if (activa) {
            // Only the owning peer reads input. On the other peers, acceleration and angular
            // velocity arrive through OnSerializeNetworkView.
            if (this.networkView.isMine) {
                // Thrust and fire key edges are sent as buffered RPCs, so they are not read before
                // the controller starts the game. Steering is read regardless of that.
                if (tipoControl == PlayerType.human) {
                    if (controller.juegoIniciado) {
                        if (Input.GetKeyDown("up")) {
                            this.networkView.RPC("activarPropulsion", RPCMode.AllBuffered, new System.Object[] {
								true});
                        }
                        if (Input.GetKeyUp("up")) {
                            this.networkView.RPC("activarPropulsion", RPCMode.AllBuffered, new System.Object[] {
								false});
                        }
                        if (Input.GetKeyDown("space")) {
                            this.networkView.RPC("Disparar", RPCMode.AllBuffered, new System.Object[0]);
                        }
                        if (Input.GetKeyUp("space")) {
                            this.networkView.RPC("FinalizarDisparo", RPCMode.AllBuffered, new System.Object[0]);
                        }
                    }
                    velocidadAngular = (Input.GetAxis("Horizontal") * velocidadAngularMaxima);
                }
                else {
                    if (tipoControl == PlayerType.bot) {
                        velocidadAngular = (bot.horizontalInputAxis * velocidadAngularMaxima);
                    }
                }
                // Thrust is always applied along the ship's forward axis, with fixed magnitude 80.
                if (propulsando) {
                    aceleracion = (this.transform.forward * aceleracionMagnitud);
                }
                else {
                    aceleracion = Vector3.zero;
                }
            }
            // Each active black-hole enemy adds 150·e^(−d/90) toward itself. At d = 0 this is 150,
            // and at d = 90 it is about 55.
            aceleracionInfluencias = Vector3.zero;
            foreach (Nave1 n1 in listaNavesEnemigas) {
                if ((n1.Activa() && (n1.armaSeleccionada == "BlackHole"))) {
                    Vector3 dist = (n1.transform.position - this.transform.position);
                    float aceleracionEnFuncionDeDistancia = (atraccionBlackHole * Mathf.Exp(((-dist.magnitude) / radioAtraccionBlackHole)));
                    aceleracionInfluencias += dist.normalized * aceleracionEnFuncionDeDistancia;
                }
            }
        }
        // Only x and y are integrated, and z is forced to zero to keep the ship on the play plane.
        velocidad.x = (velocidad.x + (((aceleracion.x + aceleracionInfluencias.x)) * Time.deltaTime));
        velocidad.y = (velocidad.y + (((aceleracion.y + aceleracionInfluencias.y)) * Time.deltaTime));
        velocidad.z = 0;
        // Rescales velocity to the cap while keeping its direction. For example, (90, 0, 0) has
        // magnitude 90 and becomes (75, 0, 0).
        if (!(Vector3.Magnitude(velocidad) <= velocidadMaxima)) {
            velocidad = (Vector3.Normalize(velocidad) * velocidadMaxima);
        }
        this.transform.Translate((velocidad * Time.deltaTime), Space.World);
        // Turns radians per second into degrees. The constant is about 180/π, so at the maximum of
        // 4 the ship turns about 229 degrees per second around its local x axis.
        this.transform.Rotate(((new Vector3(-57.3000f, 0, 0)) * velocidadAngular) * Time.deltaTime);
        if ((controller != null)) {
            // Wraps by one full width. A ship past xMin reappears near xMax, and one past xMax
            // reappears near xMin. After wrapping, meteors and variant-2 ships purge their
            // particles.
            if (((this.transform.position.x < controller.rectLimitesPantalla.xMin)) || (!(this.transform.position.x <= controller.rectLimitesPantalla.xMax))) {
                if (!(this.transform.position.x >= controller.rectLimitesPantalla.xMin)) {
                    float offset1 = (this.transform.position.x + controller.rectLimitesPantalla.width);
                    Vector3 t1 = this.transform.position;
                    t1.x = offset1;
                    this.transform.position = t1;
                }
                else {
                    float offset2 = (this.transform.position.x - controller.rectLimitesPantalla.width);
                    Vector3 t2 = this.transform.position;
                    t2.x = offset2;
                    this.transform.position = t2;
                }
                if ((tipoNave == 2)) {
                    purgarPropulsion();
                }
                if ((armaSeleccionada == "Meteor")) {
                    purgarPropulsion();
                }
            }
            if (((this.transform.position.y < controller.rectLimitesPantalla.yMin)) || (!(this.transform.position.y <= controller.rectLimitesPantalla.yMax))) {
                if (!(this.transform.position.y >= controller.rectLimitesPantalla.yMin)) {
                    float offset3 = (this.transform.position.y + controller.rectLimitesPantalla.height);
                    Vector3 t3 = this.transform.position;
                    t3.y = offset3;
                    this.transform.position = t3;
                }
                else {
                    float offset4 = (this.transform.position.y - controller.rectLimitesPantalla.height);
                    Vector3 t4 = this.transform.position;
                    t4.y = offset4;
                    this.transform.position = t4;
                }
                if ((tipoNave == 2)) {
                    purgarPropulsion();
                }
                if ((armaSeleccionada == "Meteor")) {
                    purgarPropulsion();
                }
            }
        }
        // Respawns once the inactive period set in Activar(false) has passed. Every peer does this
        // locally, without an RPC.
        if ((!activa && (!(Time.time <= timerExplosion)))) {
            Activar(true);
        }
        // Frame-rate-dependent easing. With a 0.016-second frame, health covers about 1.6 percent
        // of the gap to its target each frame, and heat about 4.8 percent.
        nivelVida = Mathf.Lerp(nivelVida, nivelVidaDest, (Time.deltaTime * 1));
        nivelCalentamiento = Mathf.Lerp(nivelCalentamiento, nivelCalentamientoDest, (Time.deltaTime * 3));
        nivelCalentamientoDest -= (enfriamiento * Time.deltaTime);
        if (!(nivelCalentamientoDest >= 0)) {
            nivelCalentamientoDest = 0;
        }
        if ((!(Time.time <= timerRefreshEnemigas))) {
            timerRefreshEnemigas = (Time.time + tiempoRefreshEnemigas);
            RefreshEnemigas();
        }
        // The black-hole check runs on its own schedule, every 0.15 seconds. Damage is decided
        // only on the server, and only while the ship is active and the game has started.
        if ((!(Time.time <= timerDamageBlackHole))) {
            timerDamageBlackHole = (Time.time + tiempoDamageBlackHole);
            if ((activa && Network.isServer && controller.juegoIniciado)) {
                CheckHitBlackHole();
            }
        }
        if ((!(Time.time <= timerDamageFlamethrower))) {
            timerDamageFlamethrower = (Time.time + tiempoDamageFlamethrower);
            if ((activa && Network.isServer && controller.juegoIniciado)) {
                CheckHitFlamethrower();
                // While the flamethrower is held, heat rises by 0.1 per check, capped at 1. That
                // is about 0.67 per second against 0.2 of cooling. Reaching 0.8 forces the fire to
                // stop on all peers.
                if (((armaSeleccionada == "Flamethrower") && (lanzallamasActivo == true))) {
                    float nuevoNvlCalentamientoDest = (nivelCalentamientoDest + 0.1f);
                    if ((nuevoNvlCalentamientoDest > 1)) {
                        nuevoNvlCalentamientoDest = 1;
                    }
                    this.networkView.RPC("FijarNivelCalentamientoDest", RPCMode.AllBuffered, new System.Object[] {
						nuevoNvlCalentamientoDest});
                    if ((nivelCalentamiento >= 0.8f)) {
                        this.networkView.RPC("FinalizarDisparo", RPCMode.AllBuffered, new System.Object[0]);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Handles contact with another ship. Both ships' normal velocity components are swapped and
    /// damped. Damage is applied on the server, and repeats with the same ship are suppressed for
    /// one second. Black-hole ships take no part.
    /// </summary>
    public virtual void OnTriggerEnter(Collider collider) {
        if (activa && controller.juegoIniciado && collider.tag == "Nave") {
            Nave1 nave1 = this;
            Nave1 nave2 = (Nave1)collider.GetComponent(typeof(Nave1));
            if (nave1.armaSeleccionada != "BlackHole" && (nave2.armaSeleccionada != "BlackHole")) {
                // Skips contact if this ship touched the same opponent less than
                // tiempoInhibicionColisionNave seconds ago.
                if (!(Time.time <= timerInhibicionColisionNave[nave2.playerNumber])) {
                    Vector3 pos1 = new Vector3();
                    Vector3 pos2 = new Vector3();
                    Vector3 direction = new Vector3();
					Vector3 vel1 = new Vector3();
					Vector3 vel2 = new Vector3();
					Vector3 resVel1 = new Vector3();
					Vector3 resVel2 = new Vector3();
					Vector3 resVelProj1 = new Vector3();
					Vector3 resVelProj2 = new Vector3();
					pos1 = nave1.transform.position;
					pos2 = nave2.transform.position;
					vel1 = nave1.velocidad;
					vel2 = nave2.velocidad;
                    // The unit line between the two centres. Velocities are split into a component
                    // along this line and the remainder.
                    direction = Vector3.Normalize(pos2-pos1); //Direccion de pos1 a pos2
                    resVelProj1 = Vector3.Dot(vel1, direction) * direction; //Proyeccion de vel1 y vel2 en el eje direction
                    // The two negations cancel, so this is also a plain projection of vel2 on the
                    // direction.
                    resVelProj2 = (-Vector3.Dot(vel2, -direction)) * direction;
                    resVel1 = vel1 - resVelProj1; //Velocidad menos su proyeccion en la direccion
                    resVel2 = vel2 - resVelProj2;
                    // Both ships receive this trigger. Only the one with the higher playerNumber
                    // writes the new velocities, so the exchange happens once. It sends the other
                    // ship its velocity through FijarVelocidad and sets its own directly. Each
                    // keeps its tangential part, takes the other's normal part, and both are
                    // scaled by 0.6.
                    if ((nave1.playerNumber > nave2.playerNumber)) {
                        nave2.networkView.RPC("FijarVelocidad", RPCMode.AllBuffered, new System.Object[] {
							((resVel2 + resVelProj1) * atenuacionPostImpacto)});
                        nave1.FijarVelocidad(((resVel1 + resVelProj2) * atenuacionPostImpacto));
                    }
                    if (Network.isServer) {
                        float damage = 0;
                        // Damage grows with the relative normal speed. A closing speed of 150
                        // gives 0.15, and a meteor opponent multiplies that by 5, to 0.75.
                        damage = (((resVelProj1 - resVelProj2).magnitude / 150) * damageImpacto);
                        if ((nave2.armaSeleccionada == "Meteor")) {
                            damage *= damageMeteor;
                        }
                        this.networkView.RPC("Hit", RPCMode.AllBuffered, new System.Object[] {
							damage, 
							nave2.playerNumber});
                        if ((armaSeleccionada == "Meteor")) {
                            gd1.ContarSpecialHit(playerNumber);
                        }
                    }
                    // Set on every peer that processed the contact, including clients that did not
                    // apply damage.
                    timerInhibicionColisionNave[nave2.playerNumber] = (Time.time + tiempoInhibicionColisionNave);
                }
            }
        }
    }
    
    [RPC()]
    public virtual void FijarVelocidad(Vector3 v) {
        velocidad = v;
    }
    
    [RPC()]
    public virtual void FijarNivelVidaDest(float nVD) {
        nivelVidaDest = nVD;
    }
    
    [RPC()]
    public virtual void FijarNivelCalentamientoDest(float nCD) {
        nivelCalentamientoDest = nCD;
    }
    
    [RPC()]
    public virtual void Hit(float damage, int playerNumberAtaque) {
        if (controller.juegoIniciado) {
            GameObject hitFX = (GameObject)Instantiate(fxHit1, this.transform.position + new Vector3(0, 0, 0), this.transform.rotation);
            hitFX.transform.parent = this.transform;
            audioNave.PlayOneShot(audioHit, ((0.3f * ac1.mainFXVolume) / 0.7f));
            if ((Network.isServer && activa)) {
                float nuevoNvlVida = 0;
                // Meteor resistance is applied to each kind of damage that goes through Hit.
                // Damage of 0.75 becomes 0.375.
                if (armaSeleccionada == "Meteor") {
                    damage /= resistenciaMeteoro;
                }
                nuevoNvlVida = (nivelVidaDest - damage);
                if ((nuevoNvlVida < 0)) {
                    nuevoNvlVida = 0;
                }
                this.networkView.RPC("FijarNivelVidaDest", RPCMode.AllBuffered, new System.Object[] {
					nuevoNvlVida});
                if (!(nuevoNvlVida > 0.0050f)) {
                    this.networkView.RPC("Activar", RPCMode.AllBuffered, new System.Object[] {
						false});
                    this.networkView.RPC("Explotar", RPCMode.AllBuffered, new System.Object[0]);
                    gd1.ContarDeath(playerNumber);
                    gd1.ContarKill(playerNumberAtaque);
                }
            }
        }
    }
    
    [RPC()]
    public virtual void recogerCalavera(String tipo) {
        nivelCalentamientoDest = 0;
        SeleccionarArma(tipo);
        audioSourceCalavera.PlayOneShot(audioCalavera, ((2 * ac1.mainFXVolume) / 0.7f));
    }
    
    [RPC()]
    public virtual void activarPropulsion(bool st) {
        if (!st) {
            if (propulsando) {
                propulsando = false;
                // A meteor keeps its jet running and changes only its start speed, 50 when idle
                // and 150 when thrusting.
                if (armaSeleccionada == "Meteor") {
                    propulsionMeteor.startSpeed = 50;
                }
                else {
                    if (armaSeleccionada == "BlackHole") {
                        propulsionBlackHole.Stop();
                    }
                    else {
                        particulasPropulsion.Stop();
                        this.luzPropulsion1.gameObject.SetActive(false);
                    }
                }
                audioNave.Stop();
            }
        }
        else {
            if (!propulsando) {
                propulsando = true;
                if (armaSeleccionada == "Meteor") {
                    propulsionMeteor.startSpeed = 150;
                    purgarPropulsion();
                }
                else {
                    if (armaSeleccionada == "BlackHole") {
                        propulsionBlackHole.Play();
                    }
                    else {
                        if ((tipoNave == 2)) {
                            purgarPropulsion();
                        }
                        particulasPropulsion.Play();
                        this.luzPropulsion1.gameObject.SetActive(true);
                    }
                }
                audioNave.Play();
            }
        }
    }
    
    /// <summary>
    /// Disables and re-enables the particle object for the current form, meteor or normal.
    /// </summary>
    public virtual void purgarPropulsion() {
        if (armaSeleccionada == "Meteor") {
            propulsionMeteor.gameObject.SetActive(false);
            propulsionMeteor.gameObject.SetActive(true);
        }
        else {
            particulasPropulsion.gameObject.SetActive(false);
            particulasPropulsion.gameObject.SetActive(true);
        }
    }
    
    [RPC()]
    public virtual void Activar(bool st) {
        if (!st) {
            velocidadAngular = 0;
            modeloNave.SetActive(false);
            particulasPropulsion.Stop();
            this.luzPropulsion1.gameObject.SetActive(false);
            propulsando = false;
            ((SphereCollider)this.GetComponent(typeof(SphereCollider))).enabled = false;
            audioNave.Stop();
            bandera.SendMessage("ActivarBandera", false);
            banderaOn = false;
            activa = false;
            timerExplosion = (Time.time + tiempoInactivoExplosion);
        }
        else {
            // The ship respawns moving at 15 in its previous direction of travel.
            velocidad = (Vector3.Normalize(velocidad) * velocidadMaxima) / 5;
            modeloNave.SetActive(true);
            ((SphereCollider)this.GetComponent(typeof(SphereCollider))).enabled = true;
            nivelVida = 1.0f;
            nivelVidaDest = 1.0f;
            nivelCalentamiento = 0;
            nivelCalentamientoDest = 0;
            SeleccionarArma("DisparoNormal");
            activa = true;
        }
    }
    
    /// <summary>
    /// Stores the weapon and its description, then switches the visible form: the meteor model, the
    /// black-hole model, or the standard mesh. It also sets the collider radius, 4.4 for a meteor
    /// and 2.7 otherwise.
    /// </summary>
    public virtual void SeleccionarArma(String tipo) {
        armaSeleccionada = tipo;
        descripcionArmaSeleccionada = BuscarDescripcionArma(armaSeleccionada);
        // Only OutOfAmmo keeps the flag's current state. Every other weapon lowers it.
        if ((tipo != "OutOfAmmo")) {
            banderaOn = false;
            bandera.SendMessage("ActivarBandera", false);
        }
        // Switching to any weapon other than the flamethrower turns the flame and its sound off.
        if ((tipo != "Flamethrower")) {
            lanzallamas.ActivarLlama(false);
            lanzallamasActivo = false;
            audioSourceLanzallamas.Stop();
        }
        // Becoming a meteor also fully restores health.
        if (tipo == "Meteor") {
            malla1.SetActive(false);
            meteor.SetActive(true);
            blackHole.SetActive(false);
            particulasPropulsion.Stop();
            this.luzPropulsion1.gameObject.SetActive(false);
            propulsionMeteor.gameObject.SetActive(true);
            propulsionBlackHole.gameObject.SetActive(false);
            ((SphereCollider)this.GetComponent(typeof(SphereCollider))).radius = 4.4f;
            nivelVida = 1.0f;
            nivelVidaDest = 1.0f;
        }
        else {
            if (tipo == "BlackHole") {
                malla1.SetActive(false);
                meteor.SetActive(false);
                blackHole.SetActive(true);
                particulasPropulsion.Stop();
                this.luzPropulsion1.gameObject.SetActive(false);
                propulsionMeteor.gameObject.SetActive(false);
                propulsionBlackHole.gameObject.SetActive(true);
                ((SphereCollider)this.GetComponent(typeof(SphereCollider))).radius = 2.7f;
                audioSourceBlackHole.PlayOneShot(audioBlackHole, ((1 * ac1.mainFXVolume) / 0.7f));
            }
            else {
                malla1.SetActive(true);
                meteor.SetActive(false);
                blackHole.SetActive(false);
                propulsionMeteor.gameObject.SetActive(false);
                propulsionBlackHole.gameObject.SetActive(false);
                ((SphereCollider)this.GetComponent(typeof(SphereCollider))).radius = 2.7f;
            }
        }
    }
    
    /// <summary>
    /// Returns the description of the first item whose tipo matches. It returns null if there is no
    /// controller or no match.
    /// </summary>
    public virtual String BuscarDescripcionArma(String aS) {
        if ((controller != null)) {
            foreach (ItemPonderado ip in controller.listaPonderadaItemsCalavera) {
                if ((ip.tipo == aS)) {
                    return ip.descripcion;
                }
            }
        }
        return null;
    }
    
    public virtual bool Activa() {
        return activa;
    }
    
    [RPC()]
    public virtual void Explotar() {
        GameObject expFX = (GameObject)Instantiate(fxExplosion, this.transform.position, this.transform.rotation);
        expFX.transform.parent = this.transform;
        audioNave.PlayOneShot(audioExplosion, ((2 * ac1.mainFXVolume) / 0.7f));
        Camara1.SendMessage("Shake", 0.5f);
    }
    
    [RPC()]
    public virtual void Disparar() {
        float nuevoNvlCalentamiento = 0;
        float nuevoNvlCalentamientoDest = 0;
        if ((!(nivelCalentamiento >= 0.8f))) {
            if (armaSeleccionada == "DisparoNormal") {
                Proyectil1 proyectil = (Proyectil1)Instantiate(proyectil1, puntoDisparo.position, this.transform.rotation);
                if (Network.isServer) {
                    gd1.ContarShot(playerNumber);
                }
                audioNave.PlayOneShot(audioDisparo, ((1.5f * ac1.mainFXVolume) / 0.7f));
                proyectil.nave = this;
                nuevoNvlCalentamiento = 0.05f;
            }
            else {
                if (armaSeleccionada == "LaserBeam") {
                    LaserBeam1 laser = (LaserBeam1)Instantiate(laserBeam1, puntoDisparo.position, this.transform.rotation);
                    if (Network.isServer) {
                        gd1.ContarShot(playerNumber);
                    }
                    audioNave.PlayOneShot(audioDisparoLaser, ((1.5f * ac1.mainFXVolume) / 0.7f));
                    laser.nave = this;
                    laser.transform.parent = this.gameObject.transform;
                    nuevoNvlCalentamiento = 0.1f;
                }
                else {
                    if (armaSeleccionada == "HeatSeeker") {
                        if (Network.isServer) {
                            // The missile is created once through Network.Instantiate on the
                            // server, unlike the bullet and laser, which each peer creates
                            // locally.
                            Misil1 HSproyectil = (Misil1)Network.Instantiate(misil1, puntoDisparo.position, this.transform.rotation, 0);
                            HSproyectil.Inicializar(this);
                        }
                        if (Network.isServer) {
                            gd1.ContarShot(playerNumber);
                        }
                        audioNave.PlayOneShot(audioDisparo, ((1.5f * ac1.mainFXVolume) / 0.7f));
                        nuevoNvlCalentamiento = 0.15f;
                    }
                    else {
                        // Raises the flag on the first press only, and banderaOn blocks repeats
                        // until the weapon changes.
                        if (armaSeleccionada == "OutOfAmmo") {
                            if (!banderaOn) {
                                bandera.SendMessage("ActivarBandera", true);
                                banderaOn = true;
                            }
                        }
                        else {
                            if (armaSeleccionada == "Flamethrower") {
                                lanzallamas.ActivarLlama(true);
                                lanzallamasActivo = true;
                                audioSourceLanzallamas.Play();
                            }
                        }
                    }
                }
            }
            // Example: with a target of 0.78, a laser shot gives 0.88. The clamp at 1 only matters
            // near the top.
            nuevoNvlCalentamientoDest = (nivelCalentamientoDest + nuevoNvlCalentamiento);
            if ((nuevoNvlCalentamientoDest > 1)) {
                nuevoNvlCalentamientoDest = 1;
            }
            this.networkView.RPC("FijarNivelCalentamientoDest", RPCMode.AllBuffered, new System.Object[] {
				nuevoNvlCalentamientoDest});
        }
    }
    
    [RPC()]
    public virtual void FinalizarDisparo() {
        if (armaSeleccionada == "Flamethrower") {
            lanzallamas.ActivarLlama(false);
            lanzallamasActivo = false;
            audioSourceLanzallamas.Stop();
        }
    }
    
    /// <summary>
    /// The owner writes position, rotation, velocity, angular velocity and acceleration. Receivers
    /// overwrite their local state with these values. Reads must follow the same order as writes.
    /// </summary>
    public virtual void OnSerializeNetworkView(BitStream stream, NetworkMessageInfo info) {
        if (stream.isWriting) {
            Vector3 posicion = this.transform.position;
            Quaternion rotacion = this.transform.rotation;
            Vector3 velocidadActual = velocidad;
            Vector3 aceleracionActual = aceleracion;
            float velocidadAngularActual = velocidadAngular;
            stream.Serialize(ref posicion);
            stream.Serialize(ref rotacion);
            stream.Serialize(ref velocidadActual);
            stream.Serialize(ref velocidadAngularActual);
            stream.Serialize(ref aceleracionActual);
        }
        else {
            Vector3 posicion = Vector3.zero;
            Quaternion rotacion = Quaternion.identity;
            Vector3 velocidadActual = new Vector3();
            Vector3 aceleracionActual = new Vector3();
            float velocidadAngularActual = 0;
            stream.Serialize(ref posicion);
            stream.Serialize(ref rotacion);
            stream.Serialize(ref velocidadActual);
            stream.Serialize(ref velocidadAngularActual);
            stream.Serialize(ref aceleracionActual);
            this.transform.position = posicion;
            this.transform.rotation = rotacion;
            velocidad = velocidadActual;
            aceleracion = aceleracionActual;
            velocidadAngular = velocidadAngularActual;
        }
    }
    
    /// <summary>
    /// Returns the first tagged ship with the given player number, or null if there is none.
    /// </summary>
    public virtual Nave1 BuscarNavePorPlayerNumber(int pN) {
        foreach (GameObject go in GameObject.FindGameObjectsWithTag("Nave")) {
            Nave1 nave = (Nave1)go.GetComponent(typeof(Nave1));
            if ((nave.playerNumber == pN)) {
                return nave;
            }
        }
        return null;
    }
    
    /// <summary>
    /// Rebuilds the enemy list from every object tagged Nave, leaving out the one with this ship's
    /// playerNumber.
    /// </summary>
    public virtual void RefreshEnemigas() {
        listaNavesEnemigas.Clear();
        foreach (GameObject go in GameObject.FindGameObjectsWithTag("Nave")) {
            Nave1 n1 = (Nave1)go.GetComponent(typeof(Nave1));
            if ((n1.playerNumber != playerNumber)) {
                listaNavesEnemigas.Push(n1);
            }
        }
    }
    
    /// <summary>
    /// Server only. Each active black-hole enemy within 10 units hits this ship for 0.1 per check,
    /// credited to that enemy. At one check per 0.15 seconds, that is about 0.67 per second before
    /// meteor resistance.
    /// </summary>
    public virtual void CheckHitBlackHole() {
        foreach (Nave1 n1 in listaNavesEnemigas) {
            if ((n1.Activa() && (n1.armaSeleccionada == "BlackHole"))) {
                Vector3 dist = (n1.transform.position - this.transform.position);
                if (!(dist.magnitude >= radioDamageBlackHole)) {
                    this.networkView.RPC("Hit", RPCMode.AllBuffered, new System.Object[] {
						damageBlackHole, 
						n1.playerNumber});
                    if (Network.isServer) {
                        gd1.ContarSpecialHit(n1.playerNumber);
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// Server only. An enemy with its flame on hurts this ship if this ship is within 30 units and
    /// within 22.5 degrees of the enemy's forward axis.
    /// </summary>
    public virtual void CheckHitFlamethrower() {
        foreach (Nave1 n1 in listaNavesEnemigas) {
            if ((n1.Activa() && (n1.armaSeleccionada == "Flamethrower"))) {
                if ((n1.lanzallamasActivo == true)) {
                    Vector3 dist = (this.transform.position - n1.transform.position);
                    float magnitude = dist.magnitude;
                    if ((!(magnitude >= radioDamageFlamethrower) && (!(Mathf.Abs(Vector3.Angle(n1.transform.forward, dist)) >= anguloDamageFlamethrower)))) {
                        // Damage falls linearly with distance, from 0.6 at contact to 0 at 30
                        // units. At 15 units it is 2·0.3·(1 − 0.5) = 0.3.
                        float damage = ((2 * damageFlamethrower) * (1 - (magnitude / radioDamageFlamethrower)));
                        this.networkView.RPC("Hit", RPCMode.AllBuffered, new System.Object[] {
							damage, 
							n1.playerNumber});
                        if (Network.isServer) {
                            gd1.ContarSpecialHit(n1.playerNumber);
                        }
                    }
                }
            }
        }
    }
}
