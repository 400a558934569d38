/*
 * Emits particles for _delay seconds after each enable, then stops emission; disabling turns
 * emission back on for the next run.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class StopEmissionAfterTime : MonoBehaviour
{
    [SerializeField]
    private float       _delay  = 0.1f;

    private float       _timer = 0.0f;
    private ParticleSystem _particleSystem;

    void OnEnable()
    {
        _timer = _delay;

        _particleSystem = GetComponent<ParticleSystem>();
        _particleSystem.enableEmission = true;
    }

    void Update()
    {
        // With _delay at 0 or below this check never passes and emission stays on.
        if (_timer > 0.0f)
        {
            _timer -= Time.deltaTime;

            if (_timer <= 0.0f)
            {
                _particleSystem.enableEmission = false;
            }
        }
    }

    void OnDisable()
    {
        _particleSystem.enableEmission = true;
    }
}
