/*
 * Linearly maps a value from one range onto another, in float and double versions, with clamped
 * variants that limit the result to the output range.
 */
namespace App.Editor
{
    public static class Interpolation
    {
        public static float Interpolate(float x, float in_min, float in_max, float out_min, float out_max)
        {
            try
            {
                // Example: Interpolate(5, 0, 10, 100, 200) gives 100 + 5 * 100 / 10 = 150; inputs
                // outside the input range extrapolate past the output range.
                return out_min + (x - in_min) * (out_max - out_min) / (in_max - in_min);
            }
            catch
            {
                return 0;
            }
        }
        
        public static float InterpolateClamped(float x, float in_min, float in_max, float out_min, float out_max)
        {
            try
            {
                float value = out_min + (x - in_min) * (out_max - out_min) / (in_max - in_min);
                // Clamping treats out_min as the lower bound and out_max as the upper, so it
                // expects out_min <= out_max; a NaN value fails both tests and is returned as is.
                if (out_min > value) return out_min;
                else if (out_max < value) return out_max;
                else return value;
            }
            catch
            {
                return 0;
            }
        }
        
        public static double Interpolate(double x, double in_min, double in_max, double out_min, double out_max)
        {
            try
            {
                return out_min + (x - in_min) * (out_max - out_min) / (in_max - in_min);
            }
            catch
            {
                return 0;
            }
        }

        public static double InterpolateClamped(double x, double in_min, double in_max, double out_min, double out_max)
        {
            try
            {
                double value = out_min + (x - in_min) * (out_max - out_min) / (in_max - in_min);
                if (out_min > value) return out_min;
                else if (out_max < value) return out_max;
                else return value;
            }
            catch
            {
                return 0;
            }
        }
    }
}
