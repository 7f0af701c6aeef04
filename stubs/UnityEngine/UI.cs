// Stand-in for Unity's UI parts (UnityEngine.UI), written for this project: only what a player
// would see of each.
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Toggle : Behaviour
    {
        public bool isOn;
    }
}
