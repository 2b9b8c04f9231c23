/*
 * Destroys a non-looping particle effect's object once its last particles can have faded, at
 * duration plus start lifetime (for example 1 s + 0.5 s gives 1.5 s). Looping systems stay in
 * place.
 */
using UnityEngine;

[System.Serializable]
public class particlesDestroy : MonoBehaviour
{
 private ParticleSystem thisParticleSystem;
 // Use this for initialization
 void Start()
 {
      thisParticleSystem = (ParticleSystem) GetComponent(typeof(ParticleSystem));

      if(!thisParticleSystem.loop)
          Destroy(gameObject,thisParticleSystem.duration + thisParticleSystem.startLifetime);
 }
}
