// Stand-in for Unity's UI components: they hold what the scripts write and show nothing.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
    }

    public class InputField : Behaviour
    {
        public string text = "";

        public bool isFocused { get; private set; }

        public void ActivateInputField()
        {
            isFocused = true;
        }
    }
}
