// Stand-in for Unity's Animator (plain): keeps its parameters and the last state asked for, plays no clips
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
    }

    public struct AnimatorClipInfo
    {
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public RuntimeAnimatorController runtimeAnimatorController;
        public bool applyRootMotion;
        public float speed = 1f;

        // The state named by the last CrossFade or Play, for tests to read.
        public string CurrentState { get; private set; }

        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { bool v; bools.TryGetValue(name, out v); return v; }

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; floats.TryGetValue(name, out v); return v; }

        // A trigger stays set until reset, since no transition consumes it here.
        public void SetTrigger(string name) { bools[name] = true; }

        public void CrossFade(string stateName, float normalizedTransitionDuration)
        {
            CurrentState = stateName;
        }

        public void Play(string stateName)
        {
            CurrentState = stateName;
        }

        public AnimatorClipInfo[] GetCurrentAnimatorClipInfo(int layerIndex)
        {
            return new AnimatorClipInfo[0];
        }
    }
}

// The project only names this namespace; one type makes it exist for the compiler.
namespace UnityEngine.Animations
{
    public enum Axis
    {
        None = 0,
        X = 1,
        Y = 2,
        Z = 4
    }
}
