/*
 * Keeps the last LED state; TurnOn and TurnOff go through the virtual SetLed so subclasses can
 * drive hardware.
 */
namespace ClassLib_HW
{
    public class clsLEDBase
    {
        protected TLEDStat ledStat;
        public TLEDStat LedStat
        {
            get { return ledStat; }
        }

        public virtual void SetLed(TLEDStat stat)
        {
            ledStat = stat;
        }
        public void TurnOff()
        {
            this.SetLed(TLEDStat.LED_OFF);
        }
        public void TurnOn()
        {
            this.SetLed(TLEDStat.LED_ON);
        }
    }
}
