/*
 * Spawns short-lived copies of a particle prefab through the static Instance. Clouds places each
 * copy 0.2 above the given point at z = -1, and instantiate schedules it for destruction after its
 * start lifetime.
 */
using UnityEngine;

public class SpecialEffectsHelper : MonoBehaviour {
	//make it an instance
	public static SpecialEffectsHelper Instance;
	public ParticleSystem cloudEffect;
	Quaternion rot;


	//singles
	void Awake() {
		if (Instance != null) {
			Debug.LogError("Multiple instances of SpecialEffectsHelper!");
		}
		Instance = this;
	}

	void Start () {
		// Cached once so every spawned copy takes the prefab's rotation; Clouds relies on this
		// having run.
		rot = cloudEffect.transform.rotation;
	}

	//effects
	public void Clouds(Vector2 position) {
		Vector3 newpos = new Vector3(position.x, position.y + 0.2f,-1);
		this.instantiate(cloudEffect, newpos);
	}

	//Instantiate a Particle system from prefab
	ParticleSystem instantiate(ParticleSystem prefab, Vector3 position) {
		ParticleSystem newParticleSystem = Instantiate(
			prefab, position, rot) as ParticleSystem;

		Destroy(newParticleSystem.gameObject, newParticleSystem.startLifetime);
		return newParticleSystem;
	}
}
