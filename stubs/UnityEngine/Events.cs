/*
 * Stand-in for the Unity engine's events (a host that is not rebuilt): only the members that the
 * app calls.
 */
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private UnityAction mListeners;

        public void AddListener(UnityAction pCall)
        {
            mListeners += pCall;
        }

        public void Invoke()
        {
            mListeners?.Invoke();
        }
    }
}
