using System.Collections;
using UnityEngine;

/// <summary>
/// Shows an image downloaded from a URL in the UITexture it sits on. A new URL (or texture)
/// replaces the one loading, so a late download never overwrites a newer image.
/// </summary>
[RequireComponent(typeof(UITexture))]
public class URLImage : MonoBehaviour
{
    private UITexture _texture;
    private string _url;

    private UITexture Texture
    {
        get
        {
            if (_texture == null)
                _texture = GetComponent<UITexture>();
            return _texture;
        }
    }

    /// <summary>
    /// Shows nothing until the image at url is downloaded; an empty url clears the image.
    /// </summary>
    public void SetURL(string url)
    {
        _url = url;
        Texture.mainTexture = null;

        if (!string.IsNullOrEmpty(url) && gameObject.activeInHierarchy)
            StartCoroutine(Download(url));
    }

    public void SetFromTexture2D(Texture2D texture)
    {
        _url = null;
        Texture.mainTexture = texture;
    }

    private IEnumerator Download(string url)
    {
        WWW www = new WWW(url);
        yield return www;

        if (_url != url)
            yield break;

        if (!string.IsNullOrEmpty(www.error))
            yield break;

        Texture.mainTexture = www.texture;
    }
}
