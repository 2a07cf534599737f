// Stand-in for the engine's web request (UnityEngine.WWW): there is no network here, so a request
// contacts nothing and is done at once with an error and no text.
namespace UnityEngine
{
    public class WWW
    {
        public WWW(string url)
        {
        }

        public bool isDone
        {
            get { return true; }
        }

        public string error
        {
            get { return "no network"; }
        }

        public string text
        {
            get { return ""; }
        }
    }
}
