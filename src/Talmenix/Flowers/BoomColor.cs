/*
 * Holds a color as three float channels: the constructor takes 0–255 values and stores them scaled
 * to 0–1, and the properties read and write the stored values directly.
 */
namespace Talmenix.Flowers
{
    public class BoomColor
    {
        private float red;
        private float green;
        private float blue;

        public BoomColor(float redColor, float greenColor, float blueColor)
        {
            // Dividing by 255 maps 0–255 to 0–1.
            red = redColor / 255f;
            green = greenColor / 255f;
            blue = blueColor / 255f;
        }

        /// <summary>
        /// Setters store the value as given, without the 255 scaling.
        /// </summary>
        public float Red
        {
            get { return red; }
            set { red = value; }
        }
        public float Green
        {
            get { return green; }
            set { green = value; }
        }
        public float Blue
        {
            get { return blue; }
            set { blue = value; }
        }
    }
}
