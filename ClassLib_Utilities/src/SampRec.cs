namespace ClassLib_Utilities
{
    /// <summary>
    /// The sample in one capillary of a run: its well and sample ID.
    /// </summary>
    public class SampRec
    {
        public int CapNum;
        public string Well = "";
        public string sampID = "";
    }
}
