/*
 * Models a laser in memory: SetPower stores the requested level, and ReadPower and LastReadPower
 * both echo it back. TurnOn and TurnOff only set LaserStatus.
 */
namespace ClassLib_HW
{
    public class clsLaserBase
    {
        protected int m_TargetPower = 0;
        public virtual int TargetPower
        {
            get { return this.m_TargetPower; }
        }

        public virtual TLaserStat LaserStatus
        {
            get;
            protected set;
        }
        public clsLaserBase()
        {
        }

        public virtual bool SetPower(int percent)
        {
            bool result = true;
            m_TargetPower = percent;
            return result;
        }

        public virtual int  LastReadPower
        {
            get
            {
                return TargetPower;
            }
            // Assignments are discarded; the getter always reflects TargetPower.
            protected set { }
        }

        public virtual bool ReadPower(out int actualPower)
        {
            actualPower = this.TargetPower;
            return true;
        }

        public virtual void TurnOff()
        {
            LaserStatus= TLaserStat.OFF;
        }

        public virtual void TurnOn()
        {
            LaserStatus = TLaserStat.ON;
        }
    }
}
