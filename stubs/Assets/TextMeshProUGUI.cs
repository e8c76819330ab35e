// Replacement for TextMeshPro's UI text (TMPro.TextMeshProUGUI): holds the text it shows.
using UnityEngine;

namespace TMPro
{
    public class TextMeshProUGUI : MonoBehaviour
    {
        public string text = "";
    }
}
