// Stand-in for Unity's engine API: Text, Image and InputField.
namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class InputField : Behaviour
    {
        internal static InputField focused;
        bool selectAllOnType;
        string value = "";

        public Text textComponent;
        public Image image;

        // Mirrored into textComponent, which shows it.
        public string text
        {
            get => value;
            set
            {
                this.value = value;
                if (textComponent != null)
                {
                    textComponent.text = value;
                }
            }
        }

        // Focuses the field and selects all of it, so that typing replaces its text.
        public void ActivateInputField()
        {
            focused = this;
            selectAllOnType = true;
        }

        internal void Type(string typed)
        {
            text = selectAllOnType ? typed : text + typed;
            selectAllOnType = false;
        }
    }
}
