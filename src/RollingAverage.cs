namespace pongxbox
{
    //class to calculate a rolling average
    class RollingAverage
    {
        private float[] sampleValues;
        private int sampleCount;
        private float valueSum;
        private int currentPosition;

        public RollingAverage(int sampleCount)
        {
            sampleValues = new float[sampleCount];
        }

        public void AddValue(float newValue)
        {
            //update value sum, add current value to sample array
            valueSum -= sampleValues[currentPosition];
            valueSum += newValue;
            sampleValues[currentPosition] = newValue;

            //update current position
            currentPosition++;
            // Stops growing once the buffer is full, so early averages divide by values added so
            // far: 2 values in a 10-slot buffer divide by 2.
            if (currentPosition > sampleCount)
                sampleCount = currentPosition;

            //if last position, recalculate sample sum
            if (currentPosition >= sampleValues.Length)
            {
                currentPosition = 0;

                // Resumming once per wrap keeps float rounding from accumulating through repeated
                // subtract and add.
                valueSum = 0;
                foreach (float f in sampleValues)
                    valueSum += f;
            }

        }

        public float AverageValue
        {
            get
            {
                if (sampleCount == 0)
                    return 0;
                return valueSum / sampleCount;
            }
        }
    }
}
