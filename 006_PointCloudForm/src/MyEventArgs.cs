/*
 * Carries a mouse position, an image scale and a mouse-button code as event data. Each value is a
 * plain field behind a get/set property with no range checks, so handlers read whatever the raiser
 * last assigned.
 */
using System;

namespace PointCloudForm
{
    /// <summary>
    /// Event data with mouse coordinates, image scale and mouse button
    /// </summary>
    public class MyEventArgs : EventArgs
    {
        private int xPos;
        private int yPos;
        /// <summary>
        /// Holds 1.0f unless the raiser sets ImgScale.
        /// </summary>
        private float imgScale = 1.0f;
        /// <summary>
        /// Stays -1 unless the raiser assigns Mouse_button_type.
        /// </summary>
        private int mouse_button_type = -1;


        public int XPos
        {
            get 
            {
                return xPos;
            }
            set 
            {
                xPos = value;
            }
        }
        public int YPos
        {
            get
            {
                return yPos;
            }
            set 
            {
                yPos = value;
            }
        }
        public float ImgScale
        {
            get
            {
                return imgScale;
            }
            set
            {
                imgScale = value;
            }
        }
        public int Mouse_button_type
        {
            get
            {
                return mouse_button_type;
            }
            set
            {
                mouse_button_type = value;
            }
        }
    }
}
