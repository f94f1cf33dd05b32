// Stand-in for Unity's UI module (UnityEngine.UI): the image, text and slider the scripts use.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Color color = Color.white;
        float fill = 1;

        public float fillAmount
        {
            get => fill;
            set => fill = Math.Clamp(value, 0f, 1f);
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        float current;
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();

        /// <summary>
        /// Kept in 0..1; a change calls onValueChanged's listeners.
        /// </summary>
        public float value
        {
            get => current;
            set
            {
                float next = Math.Clamp(value, 0f, 1f);
                if (next != current)
                {
                    current = next;
                    onValueChanged.Invoke(next);
                }
            }
        }
    }
}
