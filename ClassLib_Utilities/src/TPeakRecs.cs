namespace ClassLib_Utilities
{
    /// <summary>
    /// One peak found by the peaks report: apex position and height, start and end indices,
    /// area, area normalised by position, intensity-weighted centre and its spread in percent.
    /// </summary>
    public struct TPeakRecs
    {
        public int pos;
        public int height;
        public int start;
        public int end;
        public double area;
        public double norm_area;
        public double avgPos;
        public double pcntCV;
    }
}
