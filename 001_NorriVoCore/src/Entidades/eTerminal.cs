/*
 * Describes one terminal: the branch it belongs to, its network address or serial port, its entry
 * and exit mode, its type and its state.
 */
namespace NorriVo.Core.Entidades
{
    public class eTerminal
    {
        public int terminalId { get; set; }
        public int gymId { get; set; }
        public int branchId { get; set; }
        public string branchName { get; set; }
        public string ipAddress { get; set; }
        /// <summary>
        /// toExit and forEntryAndExit are independent bools; this class does not stop both from
        /// being true.
        /// </summary>
        public bool toExit { get; set; }
        public bool forEntryAndExit { get; set; }
        public int timeWaitAnswerReplicate { get; set; }
        /// <summary>
        /// terminalType is the numeric id and terminalTypeDescription its text, set separately.
        /// </summary>
        public int terminalType { get; set; }
        public string terminalTypeDescription { get; set; }
        public bool cardMode { get; set; }
        /// <summary>
        /// port is held as a string while speedPort is an int, so a port name and its speed are set
        /// separately.
        /// </summary>
        public string port { get; set; }
        public int speedPort { get; set; }
        public string name { get; set; }
        public bool state { get; set; }
        public bool updateState { get; set; }
        public int dialTypeId { get; set; }
        public string idZona { get; set; }
        public string snTerminal { get; set; }
    }
}
