// Stand-ins for TextMesh Pro's texts; DOTween and Unity's UI are used only as namespaces.
using UnityEngine;

namespace TMPro
{
    public class TextMeshPro : Component
    {
        public string text;
    }

    public class TextMeshProUGUI : TextMeshPro { }
}

namespace DG.Tweening { }

namespace UnityEngine.UI { }
