// Replacement for the Tiny trail renderer: a component the game switches on and off (enabled); it draws nothing.
using UnityEngine;

namespace Tiny
{
    public class Trail : MonoBehaviour
    {
    }
}
