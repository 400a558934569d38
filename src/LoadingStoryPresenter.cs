/*
 * Shows loading-screen slides, each an image with a localized caption, for a fixed real-time
 * duration. Execute either plays every element in list order or shows one randomly chosen eligible
 * element with the caption hidden, and Done turns true once that sequence ends. Two textures take
 * turns being drawn on top, so every new slide goes on whichever texture is currently underneath.
 * When localization data is not ready yet, a background Task fills in the caption as soon as it
 * becomes available.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Lorrorio.Core;
using Lorrorio.Localization;
using Lorrorio.SabersEdge.Events;
using UnityEngine;

public class LoadingStoryPresenter : MonoBehaviour
{
    [Header("Data")]
    [SerializeField] private List<LoadingStoryElement> _storyElements;
    /// <summary>
    /// Time each slide stays up, measured in real seconds.
    /// </summary>
    [SerializeField] private float _slideTimeInSeconds;

    [Header("UI")]
    [SerializeField] private UIPanel _panel;
    [SerializeField] private UITexture _texture1;
    [SerializeField] private UITexture _texture2;
    [SerializeField] private UILabel _label;

    /// <summary>
    /// Selects which texture is currently on top; it goes 0, 1, 0, and so on with each slide.
    /// </summary>
    private int textureIndex;
    /// <summary>
    /// Caption Task still waiting for localization data; only one is kept, so an older slide's key
    /// cannot overwrite a newer caption.
    /// </summary>
    private Task _localizationTask;

    private bool _done;

    public bool Done
    {
        get { return _done; }
    }

    /// <summary>
    /// True plays every element in order; false shows one random element whose
    /// IgnoreAfterInitialLoading is false.
    /// </summary>
    public void Execute(bool fullStory)
    {
        if(fullStory)
        {
            StartCoroutine(ShowLoadingStory());
        }
        else
        {
            StartCoroutine(ShowRandomElement());
            
        }
    }

    private IEnumerator ShowLoadingStory()
    {
        for (int i = 0; i < _storyElements.Count; i++)
        {
            yield return StartCoroutine(ShowNextElement(_storyElements[i]));
        }

        _done = true;
    }

    private IEnumerator ShowRandomElement()
    {
        _label.gameObject.SetActive(false);

        // Elements marked IgnoreAfterInitialLoading are left out of random picks. With an empty
        // result nothing is shown and Done turns true straight away.
        var usableElements = _storyElements.Where(e => e.IgnoreAfterInitialLoading == false).ToList();
        if(usableElements.Count > 0)
        {
            usableElements.Shuffle();
            yield return StartCoroutine(ShowNextElement(usableElements[0]));
        }

        _done = true;
    }

    private IEnumerator ShowNextElement(LoadingStoryElement element)
    {
        // Example: with textureIndex 0 the new image goes on _texture2 and is raised to depth 1
        // while _texture1 drops to 0; textureIndex becomes 1, so the following slide goes back on
        // _texture1.
        var currentTexture = textureIndex == 0 ? _texture1 : _texture2;
        var nextTexture = textureIndex == 0 ? _texture2 : _texture1;
        textureIndex = (textureIndex + 1) % 2;

        nextTexture.mainTexture = element.Image;
        nextTexture.depth = 1;
        currentTexture.depth = 0;

        if(Localization.Data == null)
        {
            _label.text = string.Empty;

            // Stops the pending caption Task from a previous slide so it cannot later write a
            // stale key.
            if(_localizationTask != null && _localizationTask.Running)
            {
                _localizationTask.Stop();
            }

            _localizationTask = new Task(WaitForLocalizationAndSetString(element.LocalizationKey), true);
        }
        else
        {
            _label.text = Localization.GetString(element.LocalizationKey);
        }

        // Uses realtimeSinceStartup, so the slide length does not depend on Time.timeScale.
        var initialTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup - initialTime < _slideTimeInSeconds)
        {
            yield return null;
        }
    }

    private IEnumerator WaitForLocalizationAndSetString(string key)
    {
        while (Localization.Data == null)
        {
            yield return null;
        }

        _label.text = Localization.GetString(key);
    }

    [Serializable]
    public struct LoadingStoryElement
    {
        public Texture Image;
        public string LocalizationKey;
        public bool IgnoreAfterInitialLoading;
    }
}
