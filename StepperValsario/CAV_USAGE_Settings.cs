/*
 * Holds the same parameters as CAV_USAGE except the position buffer, in a plain struct that
 * XmlSerializer can write inside StepperSettings.
 */
namespace StepperValsario
{
    public struct CAV_USAGE_Settings
    {
        public int at;
        public int npts;
        public int thl;
        public int ths;
        public int styp;
        public int fs;
        public int nrep;
        public int wd;
        public int nCav;
        public double dc;
        public double mp;
        public string mp_trans;
    }
}
