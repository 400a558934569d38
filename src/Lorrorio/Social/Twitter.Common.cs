/*
 * Opens a prefilled tweet by building a Twitter web intent URL and handing it to
 * Application.OpenURL.
 */
namespace Lorrorio.Social
{
    using UnityEngine;
    
    
    public abstract class Twitter
    {
        
        private const string kAddress = "http://twitter.com/intent/tweet";
        
        protected Twitter()
        {
        }
        
        public static void Tweet(string text, string linkUrl, string related, string language)
        {
            // Text and language are always added, even when empty; each value is URL-escaped so
            // that spaces or an & in the text cannot break the query.
            string str = (("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL(text)) + "&lang=" + WWW.EscapeURL(language));
            // The url and related parameters are appended only when they are non-empty.
            if (!string.IsNullOrEmpty(linkUrl))
            {
                str = (str + "&url=" + WWW.EscapeURL(linkUrl));
            }
            if (!string.IsNullOrEmpty(related))
            {
                str = (str + "&related=" + WWW.EscapeURL(related));
            }
            Application.OpenURL(str);
        }
    }
}
