// Stand-in for Unity's UI package (UnityEngine.UI): the three components that the scripts use.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        /// <summary>
        /// Unity clamps fillAmount to 0–1; this field doesn't.
        /// </summary>
        public float fillAmount = 1;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}
