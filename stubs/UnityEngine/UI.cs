/*
 * Stand-in for the game engine's UI components (UnityEngine.UI): texts, images and buttons. The host
 * reads them as the screen would show them and clicks the buttons.
 */
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        float fill = 1;

        public float fillAmount { get { return fill; } set { fill = Math.Clamp(value, 0, 1); } }
    }

    public class Button : Component
    {
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            event Action listeners;

            public void AddListener(Action call)
            {
                listeners += call;
            }

            public void Invoke()
            {
                if (listeners != null) listeners();
            }
        }
    }
}
