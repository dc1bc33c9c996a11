// Stand-in of Unity's CrossPlatformInput kit (the on-screen joystick): the host sets each axis, the scripts read it.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static float GetAxis(string name) => axes.TryGetValue(name, out var value) ? value : 0;
        public static void SetAxis(string name, float value) => axes[name] = value;
    }
}
