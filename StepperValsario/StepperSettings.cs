/*
 * Holds stepper settings, saves them as XML to a file in the working directory, turns frequencies
 * into positions and packs everything into a CAV_USAGE struct. The constructor allocates
 * eight-slot position and frequency arrays. ConvertFreqToPosn fills position from frequency, and
 * AdjustOffset then shifts those positions. To_Cav_USAGE copies the first eight positions and the
 * cav fields into the struct.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace StepperValsario
{
    public class StepperSettings
    {
        public int nrepcl = 32;
        
        public bool bUseMotor;
        public bool bUsePosition;
        public int iSoundID;
        public int[] position;
        public int[] frequency;
        public int nrepfp;
        public int attempts;

        public CAV_USAGE_Settings cav;
        public bool SaveAppSettings()
        {

            StreamWriter writer = null;
            XmlSerializer serializer = null;
            try
            {
                // Serializes every public field, including the nested cav struct; passing false to
                // StreamWriter overwrites any existing file instead of appending.
                serializer = new XmlSerializer(typeof(StepperSettings));
                writer = new StreamWriter("StepperValsario.settings", false);
                serializer.Serialize(writer, this);
            }
            catch (Exception ex)
            {
                // Errors are shown to the user and returned as false rather than thrown.
                MessageBox.Show(ex.Message);
                return false;
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
            return true;
        }

        /// <summary>
        /// Copies every field, with the eight positions into the fixed position buffer.
        /// </summary>
        public unsafe CAV_USAGE To_Cav_USAGE()
        {
            CAV_USAGE cav_usage = new CAV_USAGE();

            cav_usage.at = cav.at;
            cav_usage.dc = cav.dc;
            cav_usage.fs = cav.fs;
            cav_usage.nCav = cav.nCav;
            cav_usage.npts = cav.npts;
            cav_usage.nrep = cav.nrep;
            cav_usage.styp = cav.styp;
            cav_usage.thl = cav.thl;
            cav_usage.ths = cav.ths;
            cav_usage.wd = cav.wd;
            cav_usage.mp = cav.mp;
            cav_usage.mp_trans = cav.mp_trans;
            // Reads indexes 0 to 7, so position must hold at least eight entries.
            for (int i = 0; i < 8; i++)
                cav_usage.position[i] = position[i];

            return cav_usage;
        }

        public StepperSettings()
        {
            bUsePosition = true;
            position = new int[8];
            frequency = new int[8];

        }
        int FreqToPosn(int ifreq, double m, double c)
        {
            // Zero or negative frequencies map to position 0, which also avoids dividing by zero.
            if ( ifreq <= 0 )
                 return 0;

            // For example, ifreq 17308 gives dGHz 1.0; with m 100 and c 5 the result is 105.
            double dGHz = 17308d/ifreq;
            // The int cast truncates toward zero, so 105.9 becomes 105.
            return (int)(( m*dGHz + c ));
        }
        public void ConvertFreqToPosn(double m, double c)
        {
           
            // The loop is bounded by frequency's length, so position must be at least as long.
            for (int i = 0; i < frequency.Length; i++ )
            { 
                position[i] = FreqToPosn(frequency[i], m, c);
            }
        }
        public void AdjustOffset(int offset)
        {
            for (int i = 0; i < frequency.Length; i++)
            {
                // Subtracts offset from each position; the loop is bounded by frequency.Length, so
                // the two arrays must be the same size.
                position[i] = position[i] - offset;
            }
        }
    }
}
