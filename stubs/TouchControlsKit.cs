// Stand-in for TouchControlsKit, the on-screen touch controls (a device's input, not rebuilt): the host sets what
// the player touches.
using System.Collections.Generic;
using UnityEngine;

namespace TouchControlsKit
{
    public enum EAxisType { Horizontal, Vertical }
    public enum EActionEvent { Down }

    public static class TCKInput
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly Dictionary<string, int> downFrames = new Dictionary<string, int>();

        public static float GetAxis(string controllerName, EAxisType axisType)
        {
            return axes.TryGetValue(controllerName + axisType, out float value) ? value : 0;
        }

        /// <summary>Down is true only in the frame the button goes down.</summary>
        public static bool GetAction(string buttonName, EActionEvent actionEvent)
        {
            return downFrames.TryGetValue(buttonName, out int frame) && frame == Time.frameCount;
        }

        /// <summary>For the host: the player holds the control at this value.</summary>
        public static void SetAxis(string controllerName, EAxisType axisType, float value) { axes[controllerName + axisType] = value; }

        /// <summary>For the host: the button goes down in the next frame.</summary>
        public static void Press(string buttonName) { downFrames[buttonName] = Time.frameCount + 1; }

        internal static void Clear()
        {
            axes.Clear();
            downFrames.Clear();
        }
    }
}
