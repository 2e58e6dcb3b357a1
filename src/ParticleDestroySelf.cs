using UnityEngine;

public class ParticleDestroySelf : MonoBehaviour
{
    private ParticleSystem particle;
    private void Awake()
    {
        particle = GetComponent<ParticleSystem>();
    }

    void Update()
    {
        // Passing true also counts child particle systems, so the object stays until every child
        // finishes.
        if (!particle.IsAlive(true))
            Destroy(gameObject);
    }

}
