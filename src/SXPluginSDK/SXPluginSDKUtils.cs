/*
 * Holds the Java class names the manager looks up, and turns a position into integer pixel
 * coordinates measured from the top-left.
 */
using UnityEngine;
using UnityEngine.UI;

namespace SXPluginSDK
{
    public static class SXPluginSDKUtils
    {
        public const string UnityActivityClassName = "com.unity3d.player.UnityPlayer";
        public const string SXPluginSDKClassName = "com.sx.pluginsdk.SXPluginSDK";

        public static Vector2Int GetCustomBannerPosition(Vector2 worldPos, Camera camera = null)
        {
            Vector2Int screenPos = Vector2Int.zero;
            Vector2 _pos = worldPos;
            // Without a camera, worldPos is taken as screen coordinates already.
            if (camera)
                _pos = camera.WorldToScreenPoint(worldPos);
            // Unity's screen y runs up from the bottom, so it is flipped and truncated: with a
            // height of 1920, a y of 200.7 becomes 1719.
            screenPos.Set((int)_pos.x, (int)(Screen.height - _pos.y));
            return screenPos;
        }
    }
}
