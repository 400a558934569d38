/*
 * Drives a region's Animator and fading meshes: Initialize stores the lock state, each enable
 * pushes it to the isLocked flag, StartUnlockAnimation fires the unlock trigger, and
 * OnUnlockAnimationEnded sends a message when called.
 */
using System.Collections;
using System.Collections.Generic;
using Lorrorio.SabersEdge.Events;
using GalaSoft.MvvmLight.Messaging;
using UnityEngine;

public class UIRegionOverviewComponent : MonoBehaviour
{
    [SerializeField] private List<MeshRenderer> _fadingRenderers;
    
    private Animator _animator;
    private bool _isLocked;

    public void Initialize(bool isLocked)
    {
        _animator = GetComponent<Animator>();
        _isLocked = isLocked;
    }

    private void OnEnable()
    {
        StartCoroutine(SetLocked(_isLocked));
    }

    public void SetOpacity(float opacity)
    {
        if (_fadingRenderers != null)
        {
            foreach (MeshRenderer meshRenderer in _fadingRenderers)
            {
                // Only the alpha of each renderer's material colour changes; the colour channels
                // are kept.
                Color color = meshRenderer.material.color;
                color.a = opacity;
                meshRenderer.material.color = color;
            }
        }
    }

    /// <summary>
    /// After setting the flag, the animator is disabled for one frame and then enabled again.
    /// </summary>
    private IEnumerator SetLocked(bool locked)
    {
        if (_animator != null)
        {
            _animator.SetBool("isLocked", locked);
            _animator.enabled = false;
            yield return null;
            _animator.enabled = true;
        }
    }

    public void StartUnlockAnimation()
    {
        // Cleared here so a later enable keeps the region unlocked.
        _isLocked = false;
        if (_animator != null)
        {
            _animator.SetTrigger("unlock");
        }
    }

    public void OnUnlockAnimationEnded()
    {
        Messenger.Default.Send(new OnRegionUnlockedAnimEndedEvent());
    }
}
