/*
 * Holds plain data types with no behaviour beyond field assignment: a set of default settings and
 * two records that pair a call with the exchange fields of a Sprint or a Sweepstakes contact.
 */
using System.Windows.Forms;

namespace IambicMaster
{
    public class IambicMasterDefaults
    {
        /// <summary>
        /// ModeIndex and LengthIndex start at zero; the on/off options below are kept as the
        /// strings "True" and "False", not as bool.
        /// </summary>
        public int ModeIndex, LengthIndex;
        public int Speed = 25;
        public string Call = "UNKNOWN";
        public string Echo = "True";
        public string PortName = "";
        /// <summary>
        /// The strings "Iambic B", "500 Hz" and "Normal" match entries of Winkeyer.KeyModes,
        /// SidetoneFrequencies and UltimaticPriorities, whose setters look values up with
        /// Array.IndexOf.
        /// </summary>
        public string KeyMode = "Iambic B";
        public string SidetoneFrequency = "500 Hz";
        public string UltimaticPriority = "Normal";
        public string KeyOut1Enable = "False";
        public string KeyOut2Enable = "False";
        public string SidetoneEnable = "True";
        public string PTTEnable = "False";
        public string PaddleSwap = "False";
        public string AutoSpace = "False";
        public string ContestSpacing = "True";
    }

    public class SprintOp
    {
        public string Call;
        public string Name;
        public string Qth;

        public SprintOp(string call, string name, string qth)
        {
            Call = call;
            Name = name;
            Qth = qth;
        }
    }

    public class SweepstakesOp
    {
        public string Call;
        public string Precedence;
        public string Check;
        public string Section;

        public SweepstakesOp(string call, string pr, string ck, string sec)
        {
            Call = call;
            Precedence = pr;
            Check = ck;
            Section = sec;
        }

    }
}
