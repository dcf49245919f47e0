// Replacement for the Standard Assets joystick input (UnityStandardAssets.CrossPlatformInput): virtual axes
// by name, set by the host's on-screen joysticks.
using System.Collections.Generic;

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
        public static bool AxisExists(string name) => axes.ContainsKey(name);
        public static void UnRegisterVirtualAxis(string name) => axes.Remove(name);
        public static void SetAxis(string name, float value) => axes[name] = value;
    }
}
