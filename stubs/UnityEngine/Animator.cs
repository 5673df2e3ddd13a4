// Stand-in for the Unity engine: keeps the values it is given, so the host can show them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        private Dictionary<string, object> parameters = new Dictionary<string, object>();

        public IReadOnlyDictionary<string, object> Parameters => parameters;

        public void SetFloat(string name, float value)
        {
            parameters[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            parameters[name] = value;
        }

        public void SetTrigger(string name)
        {
            parameters[name] = "triggered";
        }

        internal override Component Clone(GameObject owner)
        {
            Animator clone = (Animator)base.Clone(owner);
            clone.parameters = new Dictionary<string, object>(parameters);
            return clone;
        }
    }
}
