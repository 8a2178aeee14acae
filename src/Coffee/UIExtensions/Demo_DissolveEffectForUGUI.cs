/*
 * Sets Unity's global time scale: 0.5 halves all scaled time.
 */
using UnityEngine;

namespace Coffee.UIExtensions
{
    public class Demo_DissolveEffectForUGUI : MonoBehaviour
    {
        public void SetTimeScale(float scale)
        {
            Time.timeScale = scale;
        }
    }
}
