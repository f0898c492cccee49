// Plain stand-in for the Unity packages that the game's scripts use: UnityEngine.UI, UnityEngine.Tilemaps,
// TextMesh Pro (TMPro) and Cinemachine, written from their calls. They keep their state; nothing is drawn.
namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.Tilemaps
{
    public class TilemapRenderer : Behaviour
    {
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text = "";
    }
}

namespace Cinemachine
{
    public struct LensSettings
    {
        public float OrthographicSize;
    }

    public class CinemachineVirtualCamera : UnityEngine.Behaviour
    {
        public LensSettings m_Lens;
    }
}
