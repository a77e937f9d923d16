namespace Talmenix.Flowers
{
    public class BoomColor
    {
        private float red;
        private float green;
        private float blue;

        public BoomColor(float redColor, float greenColor, float blueColor)
        {
            // Multiplying by 0.004 maps 0–255 to about 0–1.02, so 250 gives 1.0 and 255 gives
            // 1.02, slightly above 1.
            red = redColor * 0.004f;
            green = greenColor * 0.004f;
            blue = blueColor * 0.004f;
        }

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
