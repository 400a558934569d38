/*
 * Replays a timed sequence of VFX steps on each enable: the first StepsAmount steps are hidden,
 * then shown after their start delay, and when only part of the array is used their emission also
 * stops after their end time.
 */
using System.Collections;
using Lorrorio.Core;
using UnityEngine;

[System.Serializable]
public class Step
{
    public GameObject StepVFX;
    [Tooltip("Delay before we start this step.")]
    public float StepStart = 0.0f;
    [Tooltip("In case the effect doesn't use all the steps, particle will stop emmiting after that amount of time.")]
    public float StepEnd = 1.0f;

    private ParticleSystem[] _Ps;
    private bool _isInit = false;

    public void Init()
    {
        // Caches every ParticleSystem under the VFX, inactive ones included, because the VFX
        // object is deactivated before it starts.
        _Ps = StepVFX.GetComponentsInChildren<ParticleSystem>(true);
    }

    public void StartSystem()
    {
        StepVFX.SetActive(true);
        EnableEmission();
    }

    public void StopSystem()
    {
        DisableEmission();
    }

    public bool IsInit
    {
        get
        {
            return _isInit;
        }
        set
        {
            _isInit = value;
        }
    }

    private void EnableEmission()
    {
        for (int i = 0; i < _Ps.Length; ++i)
        {
            _Ps[i].enableEmission = true;
        }
    }
    private void DisableEmission()
    {
        for (int i = 0; i < _Ps.Length; ++i)
        {
            _Ps[i].enableEmission = false;
        }
    }
}

public class FactionsSteps : MonoBehaviour
{
    public Step[] Steps;
    public int StepsAmount = 1;
    
    void OnEnable()
    {
        // Asking for more steps than exist aborts the whole sequence before any step is touched.
        if (StepsAmount > Steps.Length)
        {
            return;
        }

        for (int i = 0; i < Steps.Length; ++i)
        {
            if (Steps[i].StepVFX == null)
            {
                continue;
            }

            // IsInit limits the particle lookup to the first enable; later enables reuse the
            // cached array.
            if (!Steps[i].IsInit)
            {
                Steps[i].Init();
                Steps[i].IsInit = true;
            }

            // Every step with a VFX object is hidden here, so steps past StepsAmount stay hidden.
            Steps[i].StepVFX.SetActive(false);

            if (Steps[i].StepVFX != null && StepsAmount > i)
            {
                StartCoroutine(StartStep(Steps[i], Steps[i].StepStart));
            }

            // Both delays count from this enable, so StepStart 0.5 and StepEnd 1.0 give about 0.5
            // seconds of emission.
            if (i < StepsAmount && StepsAmount < Steps.Length)
            {
                StartCoroutine(StopStep(Steps[i], Steps[i].StepEnd));
            }
        }
    }

    void OnDisable()
    {
        StopCoroutine("StartStep");
        StopCoroutine("StopStep");
    }

    IEnumerator StartStep(Step theStep, float delay)
    {
        yield return new WaitForSeconds(delay);

        theStep.StartSystem();
    }
    
    IEnumerator StopStep(Step theStep, float delay)
    {
        yield return new WaitForSeconds(delay);

        theStep.StopSystem();
    }
}
