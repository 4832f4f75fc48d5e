// Stand-in for the Unity engine's UI (UnityEngine.UI): a text and a button, each printing one line
// when it changes.
using System;

namespace UnityEngine.UI {
    public class Text : Component {
        string value = "";

        public string text {
            get => value;
            set {
                if (this.value != value)
                    Console.WriteLine("text " + name + ": " + value);
                this.value = value;
            }
        }
    }

    public class Button : Component {
        bool on = true;

        public bool interactable {
            get => on;
            set {
                if (on != value)
                    Console.WriteLine("button " + name + ": " + (value ? "on" : "off"));
                on = value;
            }
        }
    }
}
