using UnityEngine;

/// <summary>
/// Positions every particle by hand on the CPU and pushes them with SetParticles. Nebula particles
/// fill the first part of the array and stars follow.
/// </summary>
[System.Serializable]
public class GalaxyGenerator01 : MonoBehaviour {
	
	// Settings of my script to simulate a galaxy with more easily.
	// Ajustes de mi script para simular una galaxia con más facilidad.
	public float scale = 1f;                 //Galaxia enana o colosal?
	public int numberOfNebulaParticles = 25; // General number of particles of clouds. N°1
	public int numberOfStarsParticles = 25;  // General number of particles of stars.  N°2
	public int numberOfArms = 2;			// Number of spiral arms.
	public float galaxyRadius = 1f;          // Defines the Radius of the galaxy.
	public float nebulaLifeTime = 10;		// Life time of clouds.	
	public float starsLifeTime = 10;
	
	// Array that has the color gradient.
	public Gradient gradientNebula;
	public Gradient gradientStars;
	
	public float startNebulaSize = 0.5f;
	public AnimationCurve nebulaSize = AnimationCurve.Linear(0, 0, 1, 1);
	public float nebulaSizeVariation = 1f;
	public float nebulaVariation = 0.1f;
	
	public float startStarsSize = 0.1f;
	public AnimationCurve starsSize = AnimationCurve.Linear(0, 1, 1, 1);
	public float starsSizeVariation = 1f;
	public float starsVariation = 0.1f;
		
	public float startCentripetalAttraction = 0.306f;
	public AnimationCurve centripetalAttraction = AnimationCurve.Linear(0, 1, 1, 1.3f);
	public float startAngularVelocity = 1;
	public float angularAcceleration;
	
	// Time that takes to the program has to take positions of new.
	public float dataRefreshInterval = 0.1f;
	
	// Typical counter.
	private float dataRefreshTimer;
	
	// Array has the  random displacements for most aesthetics.
	private ParticleSystem.Particle[] pointsGalaxy;
	private Vector3[] randomProportionalDisplacement;
	
	public virtual void Start (){
		int i = 0;
		int j = 0;
		
		// Recount of the general particles of galaxy.
		pointsGalaxy = new ParticleSystem.Particle[numberOfNebulaParticles+numberOfStarsParticles];
		// Parallel to pointsGalaxy. Indices below numberOfNebulaParticles are nebula, the rest are
		// stars.
		randomProportionalDisplacement = new Vector3[numberOfNebulaParticles+numberOfStarsParticles];
		
		
		// Formula that helps to sketch a nice spiral. (l1 = r(sec(phi))*e**(phi*cot(alpha)))
		
		int numberOfNebulaPArms = (int)(numberOfNebulaParticles/numberOfArms);
		// "j" is the spiral arm.
		for (j=0;j<numberOfArms;j++){
			// Arm j owns indices perArm*j up to perArm*(j+1), and the last arm also takes the
			// remainder. With 25 particles and 2 arms, perArm is 12, arm 0 gets 0..11 and arm 1
			// gets 12..24. numberOfArms must be at least 1, because integer division by zero
			// throws.
			i=numberOfNebulaPArms*j;
			for(;i<(j == numberOfArms-1 ? numberOfNebulaParticles : numberOfNebulaPArms*(j+1));i++){
				pointsGalaxy[i].startLifetime = nebulaLifeTime;
				// Staggers initial ages across each arm so particles are spread along one life
				// cycle. With life 10, perArm 12 and offset 3, the lifetime is 2.5.
				pointsGalaxy[i].lifetime = nebulaLifeTime*(1f*(i-numberOfNebulaPArms*j))/(1f*numberOfNebulaPArms);
				
				// Each component is in [0, variation*size], for example up to 0.05 with the
				// defaults 0.1 and 0.5. It is later multiplied by the radius, so the jitter stays
				// proportional.
				randomProportionalDisplacement[i] = new Vector3(Random.value, Random.value, Random.value)*nebulaVariation*startNebulaSize;
			}
			
		}
		
		
		int numberOfStarsPArms = (int)(numberOfStarsParticles/numberOfArms);
		// Star loops count from zero within their own block and add ns to reach their slot after
		// the nebula.
		int ns = numberOfNebulaParticles;
		for (j=0;j<numberOfArms;j++){
			i=numberOfStarsPArms*j;
			for(;i<(j == numberOfArms-1 ? numberOfStarsParticles : numberOfStarsPArms*(j+1));i++){
				pointsGalaxy[i + ns].startLifetime = starsLifeTime;
				pointsGalaxy[i + ns].lifetime = starsLifeTime*(1f*(i-numberOfStarsPArms*j))/(1f*numberOfStarsPArms);
				
				randomProportionalDisplacement[i + ns] = new Vector3(Random.value, Random.value, Random.value)*starsVariation*startStarsSize;
			}
		}
	}
	public virtual void Update (){
		int i = 0;
		
		// I refresh the data of stars only in a time determinated. It increases performance
		// Actualizo los datos de los planetas solo en un tiempo determinado. Aumenta el rendimiento
		if(Time.time > dataRefreshTimer) {
			// Pasado el tiempo determinado vuelve a actualizar los datos y calcula  el proximo intervalo de tiempo
			dataRefreshTimer = Time.time + dataRefreshInterval;
			CalculateParticlesData();
		}
		
		for(i=0 ; i< numberOfNebulaParticles ; i++) {
			// Decrease lifetime and return it if goes below zero.
			pointsGalaxy[i].lifetime -= Time.deltaTime;
			if (pointsGalaxy[i].lifetime < 0) {
				// Adding startLifetime instead of resetting keeps the overshoot, so the particle's
				// phase in the cycle is not lost. A reborn particle gets a new displacement.
				pointsGalaxy[i].lifetime += pointsGalaxy[i].startLifetime;
				randomProportionalDisplacement[i] = new Vector3(Random.value, Random.value, Random.value)*nebulaVariation*startNebulaSize;
			}
			// Update position using velocity
			pointsGalaxy[i].position += pointsGalaxy[i].velocity * Time.deltaTime;
		}
		
		int ns = numberOfNebulaParticles;
		
		for(i=ns ; i< numberOfStarsParticles+ns ; i++) {
			// Decrease lifetime and return it if goes below zero.
			pointsGalaxy[i].lifetime -= Time.deltaTime;
			if (pointsGalaxy[i].lifetime < 0) {
				pointsGalaxy[i].lifetime += pointsGalaxy[i].startLifetime;
				randomProportionalDisplacement[i] = new Vector3(Random.value, Random.value, Random.value)*starsVariation*startStarsSize;
			}
			// Update position using velocity
			pointsGalaxy[i].position += pointsGalaxy[i].velocity * Time.deltaTime;
		}
		
		// Set the particles using all what we obtain.
		particleSystem.SetParticles(pointsGalaxy, pointsGalaxy.Length);
	}
	
	// Cálculo de datos de parámetros de partículas.
	public virtual void CalculateParticlesData (){
		int i;
		float phiParticle;
		float particleLifeRatio;
		float angularVelocity;
		float armAngle;
		float angular;
		float spiralParameter;
		float absoluteRadius;
		float x;
		float z;
		
		int numberOfNebulaPArms = (int)(numberOfNebulaParticles/numberOfArms);
		for (int j=0;j<numberOfArms;j++){
			i = numberOfNebulaPArms*j;
			for(;i<(j == numberOfArms-1 ? numberOfNebulaParticles : numberOfNebulaPArms*(j+1));i++){
				
				// Time that particle is on.
				phiParticle = pointsGalaxy[i].startLifetime - pointsGalaxy[i].lifetime;
				// Life left to particle.
				particleLifeRatio = pointsGalaxy[i].lifetime/pointsGalaxy[i].startLifetime;
				// Calculate speed with a constant angular acceleration.
				// Calcular velocidad angular con aceleración angular constante.
				angularVelocity = startAngularVelocity + angularAcceleration*phiParticle;
				// For calculate de angle with respect to the axis x of the realm.
				// Para calcular el ángulo con respecto a el eje x del plano.
				armAngle = 6.283f/numberOfArms*j;
				
				// The general angle.
				angular = armAngle + angularVelocity*phiParticle + 0.5f*angularAcceleration*(phiParticle*phiParticle);
				
				// Determinations of velocity vectors. Determinaciones de los vectores de rapidez.
				// Figure of force centripetal attraction graphic.
				spiralParameter = startCentripetalAttraction*centripetalAttraction.Evaluate(particleLifeRatio);
				// r(Θ) = galaxyRadius * exp(-exFactor*(Θ-parameter)) (It's a logarithmic spiral).
				absoluteRadius = galaxyRadius*Mathf.Exp(-spiralParameter*(angular-armAngle));
				
				absoluteRadius *= scale;
				// Cosine, sine functions determine the position with respect to the axes of the plane.
				// Funciones seno, coseno determinan la posición con respecto a los ejes del plano.
				x = Mathf.Cos(angular);
				z = Mathf.Sin(angular);
		
				
				// Position with respect to the axes of the plane multiplied by the radius absolute determines a specific point in space.
				// Posición con respecto a los ejes del plano multiplicado por radio absoluto determina un punto específico en el espacio.
				pointsGalaxy[i].position = (new Vector3 (x,0,z)+randomProportionalDisplacement[i])*absoluteRadius;
				
				// M an N factors to modulate the speed.
				// Factores M y N para modular la velocidad.
				pointsGalaxy[i].velocity = absoluteRadius*angularVelocity*(spiralParameter*new Vector3(-x,0,-z) + new Vector3(-z,0,x));
				// Color of particle.
				pointsGalaxy[i].color = gradientNebula.Evaluate(particleLifeRatio);
				// Size of particle.
				pointsGalaxy[i].size = startNebulaSize*nebulaSize.Evaluate(particleLifeRatio)*scale;
					
			}
		}
		int ns = numberOfNebulaParticles;
		
		int numberOfStarsPArms = (int)(numberOfStarsParticles/numberOfArms);
		for (int j=0;j<numberOfArms;j++){
			i = numberOfStarsPArms*j;
			// Same model as the nebula loop, using star settings and indices offset by ns.
			for(;i<(j == numberOfArms-1 ? numberOfStarsParticles : numberOfStarsPArms*(j+1));i++){
				// Time that particle is on.
				phiParticle = pointsGalaxy[i + ns].startLifetime - pointsGalaxy[i + ns].lifetime;
				// Time that remains to particle.
				particleLifeRatio = pointsGalaxy[i + ns].lifetime/pointsGalaxy[i + ns].startLifetime;
				// Calculate speed with a constant angular acceleration.
				// Calcular velocidad angular con aceleración angular constante.
				angularVelocity = startAngularVelocity+angularAcceleration*phiParticle;
				// For calculate de angle with respect to the axis x of the realm.
				// Para calcular el ángulo con respecto a el eje x del plano.
				armAngle = 6.283f/numberOfArms*j;
				// The general angle.
				angular = armAngle + angularVelocity*phiParticle + 0.5f*angularAcceleration*(phiParticle*phiParticle);
				
				// Determinations of velocity vectors. Determinaciones de los vectores de rapidez.
				// Figure of force centripetal attraction graphic.
				spiralParameter = startCentripetalAttraction*centripetalAttraction.Evaluate(particleLifeRatio);
				// r(Θ) = galaxyRadius * exp(-exFactor*(Θ-parameter)) (It's a logarithmic spiral)
				absoluteRadius = galaxyRadius*Mathf.Exp(-spiralParameter*(angular-armAngle));
				
				absoluteRadius *= scale;
				// Cosine, sine functions determine the position with respect to the axes of the plane.
				// Funciones seno, coseno determinan la posición con respecto a los ejes del plano.
				x = Mathf.Cos(angular);
				z = Mathf.Sin(angular);
		
				
				// Position with respect to the axes of the plane multiplied by the radius absolute determines a specific point in space.
				// Posición con respecto a los ejes del plano multiplicado por radio absoluto determina un punto específico en el espacio.
				pointsGalaxy[i + ns].position = (new Vector3 (x,0,z)+randomProportionalDisplacement[i + ns])*absoluteRadius;
				
				// M an N factors to modulate the speed.
				// Factores M y N para modular la velocidad.
				pointsGalaxy[i + ns].velocity = absoluteRadius*angularVelocity*(spiralParameter*new Vector3(-x,0,-z) + new Vector3(-z,0,x));
				
				// Color of particle.
				pointsGalaxy[i + ns].color = gradientStars.Evaluate(particleLifeRatio);
						
				// Size of particle.
				pointsGalaxy[i + ns].size = startStarsSize*starsSize.Evaluate(particleLifeRatio)*scale;
		
			}
		}
	}
}
